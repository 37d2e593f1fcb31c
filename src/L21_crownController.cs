/*
 * Lets the player take the crown with the Use action while standing in this trigger. The press can
 * come from the Rewired player, from the legacy USE button when touch control is off, or from the
 * cross-platform USE button. Taking the crown hides this sprite, shows the crown on the player,
 * removes the hint rings, deactivates the paka controller and starts the second cutscene one
 * second later.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class L21_crownController : MonoBehaviour {
	private bool isPlayerAround;

	public GameObject _GM;
	private bool touchControll;

	public Transform tobysHead;
	public GameObject tobysCrown;

	public GameObject pakaHintRing;
	public GameObject crownHintRing;
	public paka03Controller pakaController;
	public L21_CutsceneController cutsceneController;


	
	private Rewired.Player player;
	public int playerId;
	
	void Awake(){
		player = Rewired.ReInput.players.GetPlayer(playerId);
		if (_GM == null) {
			_GM = GameObject.Find ("_GM");
		}
		// The control type is read once in Awake, so a later change is not seen here.
		touchControll = _GM.GetComponent<ControllType> ().TouchControllEnabled;
	}

	void Update () {
		// Because the checks form an else-if chain, TakeCrown runs at most once per frame even
		// when several input sources report the press.
		if (player.GetButtonDown("Use") && isPlayerAround) {
			TakeCrown();
		} else if ((touchControll == false) && Input.GetButtonDown ("USE") && isPlayerAround) {
			TakeCrown();
		} else if (CrossPlatformInputManager.GetButtonDown ("USE") && isPlayerAround) {
			TakeCrown ();
		}
	}

	void TakeCrown () {
		print ("takeCrown");
		// The crown is taken once: Update stops, and the cutscene's Invoke still runs.
		enabled = false;
		Invoke ("RunSecondCutscene", 1f);
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		tobysCrown.SetActive (true);

		// Both hint rings are optional, and a null reference is skipped.
		if (pakaHintRing != null) {
			pakaHintRing.SetActive (false);
		}
		if (crownHintRing != null) {
			crownHintRing.SetActive (false);
		}


		pakaController.isPakaActive = false;
	}

	void RunSecondCutscene () {
		cutsceneController.RunSecondCutscene ();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			isPlayerAround = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.name == "toby") {
			isPlayerAround = false;
		}
	}
}
