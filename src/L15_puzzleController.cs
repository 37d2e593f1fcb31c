/*
 * Moves a keyboard or gamepad cursor over a row of puzzle buttons while the puzzle panel is shown
 * and touch control is off. Each frame, Update calls MoveHint. MoveHint reads the "USE" button
 * from Rewired, Unity input and CrossPlatformInput to press the selected button. It reads the
 * horizontal axis to change the selection with wraparound, and Jump to close the panel through
 * L15_puzzleShower. The selection is a 1-based index into buttons, and the whiteHint transform is
 * snapped onto that button every frame. PushButton passes the press to the L15_puzzlePosuvnik or
 * L15_puzzleKolecko on the selected button.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;

public class L15_puzzleController : MonoBehaviour {

	public ControllType _GM;
	public Transform whiteHint;
	public Transform[] buttons;
	public L15_puzzleShower puzzle;
	/// <summary>
	/// 1-based index; it must stay within 1..buttons.Length because every read uses
	/// buttons[positionNum - 1].
	/// </summary>
	public int positionNum = 1;
	/// <summary>
	/// Countdown that gates horizontal moves. It starts at 1 second, so axis input just after load
	/// is ignored. After each move it is set to 0.2 s, so holding the stick steps about five times
	/// per second.
	/// </summary>
	private float delayTimer = 1.0f;
	public int playerId = 0;
	private Player player;

	void Awake () {
        // Get the Rewired Player object for this player.
        player = ReInput.players.GetPlayer(playerId);

		SpriteRenderer whiteHintRend = whiteHint.GetComponent<SpriteRenderer>();
		// The hint sprite is only visible when touch control is off.
		if (_GAME_SETTINGS.touchControll == true) {
			whiteHintRend.enabled = false;
		} else {
			whiteHintRend.enabled = true;
		}
	}

	void Update () {
		MoveHint();
		delayTimer -= Time.deltaTime;
	}

	void MoveHint () {
		if (puzzle.isPuzzleShowed && !_GM.TouchControllEnabled) {
            if (player.GetButtonDown("Use")) {
                // The else-if chain gives at most one press per frame, even if several input
                // sources report the button together.
                PushButton();
            } else if (Input.GetButtonDown("USE")) {
				PushButton();
			} else if (CrossPlatformInputManager.GetButtonDown("USE")) {
				PushButton();
			}

            if (player.GetAxisRaw("Move Horizontal") < -0.5f && delayTimer < 0.0f) {
                delayTimer = 0.2f;
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
                // Wraps left. With 4 buttons, moving left from 1 selects 4; moving right from 4
                // (below) selects 1.
                if (positionNum == 1)
                {
                    positionNum = buttons.Length;
                }
                else
                {
                    positionNum--;
                }
            }

            if (player.GetAxisRaw("Move Horizontal") > 0.5f && delayTimer < 0.0f) {
                delayTimer = 0.2f; 
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
                if (positionNum == buttons.Length)
                {
                    positionNum = 1;
                }
                else
                {
                    positionNum++;
                }
            }

            // Jump closes the panel through the shower. Touch control being off is already
            // required by the outer check.
            if (player.GetButtonDown("Jump")) {
                print("close Puzzle");
                puzzle.HidePuzzlePanel();
            }

            whiteHint.position = buttons [positionNum - 1].transform.position;
			if (positionNum == 3) {
				whiteHint.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
			} else {
				whiteHint.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			}
		}
	}

	void PushButton () {
		// Posuvnik is checked before Kolecko. A button with neither component ignores the press.
		if (buttons [positionNum - 1].gameObject.GetComponent<L15_puzzlePosuvnik> () != null) {
			buttons [positionNum - 1].gameObject.GetComponent<L15_puzzlePosuvnik> ().PushButton ();
		} else if (buttons [positionNum - 1].gameObject.GetComponent<L15_puzzleKolecko> () != null) {
			buttons [positionNum - 1].gameObject.GetComponent<L15_puzzleKolecko> ().PushButton ();
		}
	}
}
