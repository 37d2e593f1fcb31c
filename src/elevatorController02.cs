/*
 * A button that any entering collider arms. Entering hides the shadow and shows the hint that
 * matches the control mode read from _GM at Start, and exiting undoes both. While the button is
 * armed, a Rewired Use press or a legacy ButtonDown press sends Switch to controlledObject.
 */
using UnityEngine;

public class elevatorController02 : MonoBehaviour {

	public GameObject buttonShadow;
	public GameObject _GM;

	public GameObject controlledObject;
	public GameObject hintArrow;
	public GameObject hintTouch;

	bool isPlayerAround;

	bool TouchControllEnabled;
	public int playerId = 0; // The Rewired player id of this character
	private Rewired.Player player;

	void Start () {

		player = Rewired.ReInput.players.GetPlayer(playerId);
		TouchControllEnabled = _GM.GetComponent<ControllType>().TouchControllEnabled;
	}
	
	void Update () {

		if(player.GetButtonDown("Use") && isPlayerAround) {
			controlledObject.SendMessage("Switch");

		} else if(Input.GetButtonDown("ButtonDown") && isPlayerAround) {
			controlledObject.SendMessage("Switch");
		}

	}

	/// <summary>
	/// These parameterless trigger handlers do not look at the collider, so any collider counts as
	/// the player.
	/// </summary>
	void OnTriggerEnter2D() {

		isPlayerAround = true;
		LightOnOff(false);
		HintOn();
	}
	void OnTriggerExit2D() {

		isPlayerAround = false;
		LightOnOff(true);
		HintOff();
	}

	void LightOnOff (bool OnOff) {
		buttonShadow.GetComponent<SpriteRenderer>().enabled = OnOff;
		
	}

	/// <summary>
	/// Only one hint belongs to each mode. Because the mode is fixed after Start, HintOff always
	/// clears the same sprite that HintOn showed.
	/// </summary>
	void HintOn () {

		if(!TouchControllEnabled) {
			hintArrow.GetComponent<SpriteRenderer>().enabled = true;
		}

		if(TouchControllEnabled) {
			hintTouch.GetComponent<SpriteRenderer>().enabled = true;
		} 		
	}

	void HintOff () {

		if(!TouchControllEnabled) {
			hintArrow.GetComponent<SpriteRenderer>().enabled = false;
		}

		if(TouchControllEnabled) {
			hintTouch.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

}
