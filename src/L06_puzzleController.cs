/*
 * Moves a highlight over the puzzle buttons with keyboard or gamepad input. Each frame, while the
 * puzzle panel reports it is visible and touch control is off, it reads Rewired and cross-platform
 * input. It steps a 1-based cursor through the buttons array and places the highlight sprite on
 * the selected button. Confirming passes the press to that button's L06_puzzleButton. L06_puzzle
 * writes maxPositionNum here to widen or reset how far the cursor may travel. Back or Jump asks
 * the panel to hide.
 */
using Rewired;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class L06_puzzleController : MonoBehaviour
{
    public ControllType _GM;
    public Transform whiteHint;
    public Transform[] buttons;
    public L18_puzzleShowController puzzle; // отображение кусочков паззла на экране
    public AudioClip puzzleShow;

    public AudioClip buttonSwitch;
    public AudioClip buttonPush;

    // Rewired
    public int playerId = 0; // The Rewired player id of this character
    private Rewired.Player player; // The Rewired Player

    /// <summary>
    /// The cursor is 1-based, so buttons[positionNum - 1] is the highlighted button and index 0 is
    /// reached with positionNum 1.
    /// </summary>
    public int positionNum = 1;
    /// <summary>
    /// Upper bound for the cursor, which wraps between 1 and this value; it must not exceed
    /// buttons.Length, or the highlight lookup leaves the array.
    /// </summary>
    public int maxPositionNum = 1;
    /// <summary>
    /// Counts down each frame, and a move is only accepted once it is below zero. It is then reset
    /// to 0.2 s, so a held stick steps about five times a second, and the first second after Awake
    /// ignores moves.
    /// </summary>
    private float delayTimer = 1.0f;

    void Awake()
    {
        // Initialize the Rewired player
        player = Rewired.ReInput.players.GetPlayer(playerId);

        SpriteRenderer hintImage = whiteHint.GetComponent<SpriteRenderer>();
        // Touch mode hides the highlight sprite; MoveHint also reads no input while _GM reports
        // touch control.
        if (_GAME_SETTINGS.touchControll == true)
        {
            hintImage.enabled = false; // hides white hint if touch controlls enabled
        }
        else
        hintImage.enabled = true;
    }

    void Update()
    {
        delayTimer -= Time.deltaTime;

        MoveHint();
    }

    void MoveHint()
    {
		// Outside this condition the cursor and highlight stay where they are.
		if (puzzle.isPuzzleVisible == true && _GM.TouchControllEnabled == false)
        {
            if (player.GetButtonDown("Use")) // Button 'B'
            {
                PushButton();
            }
            else if (CrossPlatformInputManager.GetButtonDown("USE") == true)
            {
                PushButton();
            }

            // Навигация
            // LEFT
            if (player.GetAxisRaw("Move Horizontal") < -0.5f && delayTimer < 0)
            {
                delayTimer = 0.2f;

                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().clip = buttonSwitch;
                    gameObject.GetComponent<AudioSource>().Play();
                }
                {
                    // Moving left from the first button wraps to the last reachable one, e.g. with
                    // maxPositionNum 5 a cursor at 1 goes to 5.
                    if (positionNum == 1)
                    {
                        positionNum = maxPositionNum;
                    }
                    else
                    {
                        positionNum--;
                    }
                }
            }

            // RIGHT
            if (player.GetAxisRaw("Move Horizontal") > 0.5f && delayTimer < 0)
            {
                delayTimer = 0.2f;

                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().clip = buttonSwitch;
                    gameObject.GetComponent<AudioSource>().Play();
                }

                {
                    // Moving right from the last reachable button wraps back to 1.
                    if (positionNum == maxPositionNum)
                    {
                        positionNum = 1;
                    }
                    else
                    {
                        positionNum++;
                    }
                }
            }
            // Catches a cursor left outside the range after maxPositionNum shrinks, e.g. when
            // L06_puzzle resets it to 1 after a wrong press, a cursor at 7 snaps back to 1.
            if (positionNum > maxPositionNum)
            {
                positionNum = 1;
            }

            // Back and Jump both close the puzzle with the same sound, and the else-if makes a
            // frame with both pressed close it only once.
            if (player.GetButtonDown("Back")) // выход из паззла
            {
                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().clip = puzzleShow;
                    gameObject.GetComponent<AudioSource>().Play();
                }
                print("close Puzzle");
                puzzle.HidePuzzle();
            }
            else if (player.GetButtonDown("Jump"))
            {
                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().clip = puzzleShow;
                    gameObject.GetComponent<AudioSource>().Play();
                }

                print("close Puzzle");
                puzzle.HidePuzzle();
            }

            // Runs on every visible frame, so the highlight follows the cursor even when nothing
            // was pressed.
            whiteHint.position = buttons[positionNum - 1].transform.position; // пересчтывать положение белой подсветки кнопки
        }
    }

    void PushButton() // If puzzle works
    {
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().clip = buttonPush;
            gameObject.GetComponent<AudioSource>().Play();
        }

        // A button without L06_puzzleButton only gets the push sound; one with it takes the same
        // path as a touch press.
        if (buttons[positionNum - 1].gameObject.GetComponent<L06_puzzleButton>() != null) // если кнопка имеет скрипт работы кнопки
        {
            buttons[positionNum - 1].gameObject.GetComponent<L06_puzzleButton>().PushButton();
        }
    }
}
