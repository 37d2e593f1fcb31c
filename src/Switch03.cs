/*
 * A toggle switch the player operates while standing inside its trigger. A USE press from legacy
 * input, touch input or the Rewired player flips isSwitchOn and tints the button sprite. It can
 * also shake the camera and send a named message to a target object. The touch setting captured in
 * Awake decides which of the first two input paths is read, and the Rewired path is checked in
 * either mode. A one-use switch ignores every press after the first, apart from the click sound.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Switch03 : MonoBehaviour {

	public GameObject _GM;
	public SpriteRenderer button;
	public Color colorOff;
	public Color colorOn;

	public GameObject objectMessageIsFor;
	public string message;

	public bool isSwitchOn;

	public bool isForOneUseOnly;
	bool isAlreadyUsed;

	bool touchControll;
	bool isPlayerAround;
	CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	public int playerId = 0; // The Rewired player id of this character
	private Rewired.Player player;


	void Awake () {

		player = Rewired.ReInput.players.GetPlayer(playerId);

		if( _GM == null) {
			_GM = GameObject.Find("_GM");
		}

		touchControll = _GAME_SETTINGS.touchControll;

		if(button == null) {
			button = transform.Find("Button").GetComponent<SpriteRenderer>();
		}

		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();

	}

	void Update () {

		// The branches are chained with else-if, so at most one toggle happens per frame even when
		// several input sources report the press together.
		if(!touchControll && Input.GetButtonDown("USE") && isPlayerAround) {
			
			OnOffSwitch();

		}  else if( touchControll && CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround) {
			
			OnOffSwitch();
			
		}  else if ( player.GetButtonDown("Use") && isPlayerAround ) {
			
			OnOffSwitch();
			
		}
	}

	void OnTriggerEnter2D(Collider2D other) {

		if( other.name  == "toby" ) {
			isPlayerAround = true;
		}
		// Unlike isPlayerAround, the shared flag is set for every entering collider and cleared
		// for every exiting one.
		_GAME_SETTINGS.isPlayerAroundAnyButton = true;

	}

	void OnTriggerExit2D(Collider2D other) {

		if( other.name  == "toby" ) {
			isPlayerAround = false;
		}
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;

	}

	void OnOffSwitch() {

		GetComponent<AudioSource>().Play();

		// The sound has already played at this point, so a spent one-use switch still clicks.
		if(isForOneUseOnly && isAlreadyUsed) {
			return;
		}
		isAlreadyUsed = true;

		isSwitchOn = !isSwitchOn;

		if(camShake) {
			cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
		}

		// An empty message skips the SendMessage call.
		if(objectMessageIsFor != null && message.Length > 0) {
			objectMessageIsFor.SendMessage(message);
		}

		if(isSwitchOn) {
			button.color = colorOn;
		} else {
			button.color = colorOff;
		}

	}
}
