/*
 * An interaction point. While "toby" is inside the trigger, a Use press sends messageToSend to
 * objectToControl, and leaving the trigger sends HidePuzzlePanel to that same object. The Rewired
 * "Use" button is always checked. The touch flag, read once at Start, decides whether the
 * cross-platform "USE" button or the legacy input "USE" button is checked as well.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;
public class L12_puzzleMiniPanel : MonoBehaviour {
	public GameObject _GM;
	public GameObject objectToControl;
	public string messageToSend;

	bool TouchControll;

	bool isPlayerAround;

	public int playerId = 0;
	Player player;

	// Use this for initialization
	void Start () {
		player = ReInput.players.GetPlayer (playerId);
		// Read once at Start, so later changes to the touch setting have no effect here.
		TouchControll = _GM.GetComponent<ControllType> ().TouchControllEnabled;
	}
	
	// Update is called once per frame
	void Update () {
		// Each input path also requires the player to be inside the trigger, so presses elsewhere
		// are ignored.
		if (player.GetButtonDown ("Use") && isPlayerAround == true) {
			SwitchPaka ();
		}else if (TouchControll == true && CrossPlatformInputManager.GetButtonDown ("USE") && isPlayerAround == true) {
			SwitchPaka ();
		} else if (TouchControll == false && Input.GetButtonDown ("USE") && isPlayerAround == true) {
			SwitchPaka ();
		}
	}

	void SwitchPaka()
	{
		// Nothing is sent when objectToControl is unset.
		if (objectToControl != null) {
			
			SendMessageToObject ();
		}
	}

	void SendMessageToObject ()
	{
		objectToControl.SendMessage (messageToSend);
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "toby") {
			isPlayerAround = true;
		}
	}
	void OnTriggerExit2D (Collider2D other)
	{
		// Only the object named "toby" changes this flag.
		if (other.name == "toby") {
			isPlayerAround = false;
			// Walking away closes whatever panel objectToControl shows.
			objectToControl.SendMessage ("HidePuzzlePanel");
		}
	}
}
