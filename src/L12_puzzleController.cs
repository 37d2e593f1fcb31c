/*
 * Lets a gamepad or keyboard player work the puzzle while its panel is shown and touch control is
 * off. Horizontal input moves a white highlight across the buttons with wraparound, Use presses
 * the highlighted button, and Jump closes the panel. positionNum is a 1-based index into buttons.
 * delayTimer limits highlight movement to one step per 0.2 seconds while the stick is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;

public class L12_puzzleController : MonoBehaviour
{
	public ControllType _GM;
	
	public int positionNum = 1;
	
	public L12_puzzleShower PuzzlePanel;
	public Transform whiteHint;
	public L12_puzzleButtonClick[] buttons;
	public int playerId = 0;
	Player player;

	/// <summary>
	/// Starting at 1 second means horizontal input is ignored for the first second.
	/// </summary>
	private float delayTimer = 1f;

	
	
	// Use this for initialization
	void Awake ()
	{
		player = ReInput.players.GetPlayer (playerId);
		SpriteRenderer sprRend = whiteHint.GetComponent<SpriteRenderer> ();
		// The hint sprite is hidden when the global touch setting is on. This is read once, at
		// Awake.
		if (_GAME_SETTINGS.touchControll == true) {
			sprRend.enabled = false;
		} else {
			sprRend.enabled = true;
		}
	}
	void Update ()
	{
		// The timer keeps counting down each frame, and a move happens only once it is below zero.
		delayTimer -= Time.deltaTime;
		MoveHint ();
		
	}
	
	void MoveHint ()
	{
		if (PuzzlePanel.isPuzzleShowed && _GM.TouchControllEnabled == false) {
			// The three input sources are checked in order, and the else-if chain allows at most
			// one press per frame.
			if (player.GetButtonDown ("Use")) {
				PushButton ();
			} else if (Input.GetButtonDown ("USE")) {
				PushButton ();
			} else if (CrossPlatformInputManager.GetButtonDown ("USE")) {
				PushButton ();
			}

			// Raw axis values beyond ±0.5 count as a step, and each step resets the timer to 0.2
			// seconds.
			if (player.GetAxisRaw ("Move Horizontal") < -0.5f && delayTimer < 0f) {
				delayTimer = 0.2f;
				if (GetComponent<AudioSource> () != null) {
					GetComponent<AudioSource>().Play ();
				}
				// Moving left from the first button wraps to the last one; with 4 buttons, 1 goes
				// to 4.
				if (positionNum == 1) {
					positionNum = buttons.Length;
				} else {
					positionNum -= 1;
				}
			}
			if (player.GetAxisRaw ("Move Horizontal") > 0.5f && delayTimer < 0f ) {
				delayTimer = 0.2f;
				if (GetComponent<AudioSource> () != null) {
					GetComponent<AudioSource>().Play ();
				}
				// Moving right from the last button wraps back to 1.
				if (positionNum == buttons.Length) {
					positionNum = 1;
				} else {
					positionNum += 1;
				}
			}
			
			
			if (player.GetButtonDown ("Jump")) {
				print ("close Puzzle");
				PuzzlePanel.HidePuzzlePanel ();
			}
			// positionNum must stay between 1 and buttons.Length, and an empty array makes this
			// index throw.
			whiteHint.position = buttons [positionNum - 1].transform.position;
		}
	}
	
	void PushButton ()
	{
		buttons[positionNum-1].PushButton ();
	}
}
