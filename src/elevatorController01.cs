/*
 * A push button. When toby enters the trigger, it plays a proximity sound, hides the button shadow
 * and sets the global near-button flag, and leaving reverses all three. While toby is near, a USE
 * press plays the push clip, sends message to controlledObject and can shake the camera. The press
 * can come from Rewired or legacy input, or failing those from touch input.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class elevatorController01 : MonoBehaviour {

	public GameObject controlledObject;
	public GameObject buttonShadow;
	public GameObject _GM;

	bool isPlayerAround;

	public AudioClip switchPush;
	public AudioClip isAroundSound;

	bool TouchControllEnabled;

	public string message;
	CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	
	public int playerId = 0; // The Rewired player id of this character
	private Rewired.Player player;

	void Start () {
		player = Rewired.ReInput.players.GetPlayer(playerId);

		// Start requires _GM to be assigned and to carry a ControllType component.
		TouchControllEnabled = _GM.GetComponent<ControllType>().TouchControllEnabled;
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
	}
	
	void Update () {

		// Rewired and legacy presses share one branch. The touch branch is reached only when
		// neither fired this frame, so one press never triggers twice.
		if(player.GetButtonDown("Use") || Input.GetButtonDown("USE")) {
			if(isPlayerAround) {
			
				GetComponent<AudioSource>().clip = switchPush;
				GetComponent<AudioSource>().Play();
				controlledObject.SendMessage(message);
				if(camShake) {
					cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
				}
			
			}
		} else if(CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround) {

			GetComponent<AudioSource>().clip = switchPush;
			GetComponent<AudioSource>().Play();
			controlledObject.SendMessage(message);
			if(camShake) {
				cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
			}
			
		}

	}

	void OnTriggerEnter2D(Collider2D other) {

		if(other.name  == "toby") {

			// Enter and exit both swap in isAroundSound, which cuts off a push clip that is still
			// playing.
			GetComponent<AudioSource>().clip = isAroundSound;
			GetComponent<AudioSource>().Play();
			isPlayerAround = true;
			LightOnOff(false);
			_GAME_SETTINGS.isPlayerAroundAnyButton = true;

		}

	}

	void OnTriggerExit2D(Collider2D other) {

		if(other.name  == "toby") {

			GetComponent<AudioSource>().clip = isAroundSound;
			GetComponent<AudioSource>().Play();
			isPlayerAround = false;
			LightOnOff(true);
			_GAME_SETTINGS.isPlayerAroundAnyButton = false;

		}
		
	}

	void LightOnOff (bool OnOff) {
		buttonShadow.GetComponent<SpriteRenderer>().enabled = OnOff;
		
	}
}
