/*
 * Moves a white hint marker across the puzzle buttons with a gamepad or keyboard while the puzzle
 * is open and touch control is off. Left and right on the Rewired axis step positionNum, a 1-based
 * index into positions that wraps at both ends. A USE press from any of three input sources pushes
 * the matching button, and Jump closes the puzzle and returns control to the player. Input stops
 * once the puzzle reports puzzleOK.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;

public class L03_puzzleHintController : MonoBehaviour
{
    public ControllType _GM;
    public GameObject Puzzle;
    public Transform whiteHint;
    public Transform[] positions;
    public L03_puzzleButton[] buttons;
    public PlayerControllerTouchLayer toby;
    private AudioSource tobyAudio;
    public int positionNum =1;
    L03_puzzle puzzleController;
    float delayTimer = 1f;

    public int playerId = 0;
    private Player player;
	
    void Awake()
    {
        player = ReInput.players.GetPlayer(playerId);

        if (toby == null)
        {
            toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
        }
        tobyAudio = toby.transform.Find("skeleton").GetComponent<AudioSource>();
        puzzleController = Puzzle.GetComponent<L03_puzzle>();
        SpriteRenderer sr = whiteHint.GetComponent<SpriteRenderer>();
        // The marker's sprite is shown only when touch control is off.
        if (_GAME_SETTINGS.touchControll)
        {
            sr.enabled = false;
        }
        else
        {
            sr.enabled = true;
        }
        
    }

    void Update()
    {
        MoveHint();
        delayTimer -= Time.deltaTime;
    }
    
    void MoveHint()
    {
        if(Puzzle.activeSelf ==true)
        {
            if (!_GM.TouchControllEnabled)
            {
                if (puzzleController.puzzleOK)
                {
                    // Once the puzzle is solved, USE, moving and Jump are all ignored and the
                    // marker stays where it is.
                    return;
                }

                if (CrossPlatformInputManager.GetButtonDown("USE"))
                {
                    PushButton();
					
                }
                else if (player.GetButtonDown("Use"))
                {
                    PushButton();
                }
                else if (Input.GetButtonDown("USE"))
                {
                    PushButton();
                }

				// delayTimer, counted down in Update, allows one step per 0.2 s while the stick is
				// held. For example, with four positions, stepping left from 1 goes to 4.
				if (player.GetAxisRaw("Move Horizontal") < -0.5f)
				{
					if (delayTimer < 0)
					{
						delayTimer = 0.2f;
						GetComponent<AudioSource>().Play();
						if (positionNum == 1)
						{
							positionNum = positions.Length;
						}
						else
						{
							positionNum -= 1;
						}
					}
				}
				else if (player.GetAxisRaw("Move Horizontal") > 0.5f)
				{
					if (delayTimer < 0)
					{
						delayTimer = 0.2f;
						GetComponent<AudioSource>().Play();
						if (positionNum == positions.Length)
						{
							positionNum = 1;
						}
						else
						{
							positionNum ++;
						}
					}
				}
                if(player.GetButtonDown("Jump"))
                {
                    print("close Puzzle");
                    Puzzle.SetActive(false);
                    toby.enabled = true;
                    tobyAudio.enabled = true;
                }
                // positionNum is 1-based, hence the minus one here and in PushButton.
                whiteHint.position = positions[positionNum-1].position;
            }
        }
    }

    void PushButton()
    {
        buttons[positionNum -1].PushButton();
    }
}
