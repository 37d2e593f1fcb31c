/*
 * Two-state switch that the player toggles with the USE button while standing in its trigger. The
 * button is read from Unity's input manager or the cross-platform touch input, depending on
 * _GAME_SETTINGS.touchControll at start, and otherwise from the Rewired player. Each toggle plays
 * the AudioSource, can shake the camera, and sends messageToSend to objectToControl. Every frame
 * the paka_paka object eases between 0 and -35 degrees about z, and paka_svetlo eases between the
 * two marker positions, to match the on/off state.
 */
using UnityEngine;
using Rewired;

public class paka03Controller : MonoBehaviour {
	public GameObject paka_paka;
	public GameObject paka_svetlo;
	public GameObject paka_svetloPosA;
	public GameObject paka_svetloPosB;

	public GameObject _GM;
	public GameObject objectToControl;
	public string messageToSend;
	public bool isPakaForOneUse;

	public bool isPakaActive;
	private bool TouchControll;

	public bool isPlayerAround;
	private bool isPakaOn;
	private bool isPakaUsedOnce;

	private CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;

	public int playerId = 0; // The Rewired player id of this character
	public float pakaSpeed = 5;

	private Rewired.Player player;
	/// <summary>
	/// Both start as identity and get their z angles in Start: A is 0 degrees and B is -35 degrees.
	/// </summary>
	private Quaternion rotationA = Quaternion.identity;
	private Quaternion rotationB = Quaternion.identity;


	void Start () {
		player = Rewired.ReInput.players.GetPlayer(playerId);

		TouchControll = _GAME_SETTINGS.touchControll;

		rotationA.eulerAngles = new Vector3(0, 0, 0);
		rotationB.eulerAngles = new Vector3(0, 0, -35);

		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
	}
	

	void Update () {
		// The Rewired check runs only when neither the Unity branch nor the touch branch fired, so
		// one frame toggles at most once.
		if (TouchControll == false && Input.GetButtonDown("USE") && isPlayerAround == true && isPakaActive == true) {
			SwitchPaka();
		} else if (TouchControll == true && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround == true && isPakaActive == true) {
			SwitchPaka();
		} else if (player.GetButtonDown("Use") && isPlayerAround == true && isPakaActive == true) {
			SwitchPaka();
		}


		if (isPakaOn == false) {
			// Moving by deltaTime * pakaSpeed covers a fraction of the remaining distance each
			// frame: at 60 FPS with speed 5, about 8 percent.
			paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationA, Time.deltaTime * pakaSpeed);
			paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosA.transform.position, Time.deltaTime * pakaSpeed);
		} else if (isPakaOn == true) {
			paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationB, Time.deltaTime * pakaSpeed);
			paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosB.transform.position, Time.deltaTime * pakaSpeed);
		}
	}


	void SwitchPaka() {
		if (isPakaActive == false) {
			return;
		}

		// On a one-use switch, the first accepted toggle sets isPakaUsedOnce and every later
		// toggle returns here.
		if (isPakaForOneUse == true && isPakaUsedOnce == true) {
			return;
		} else {
			isPakaUsedOnce = true;
		}

		if (camShake == true) {
			// With camShake on, Camera.main must carry a CameraEarthquake.
			cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
		}

		GetComponent<AudioSource>().Play();
		if (isPakaOn == false) {
			isPakaOn = true;
		} else {
			isPakaOn = false;
		}

		SendMessageToObject();
	}


	void SendMessageToObject() {
		// Without a target, only a red warning is logged; the on/off state has already flipped.
		if (objectToControl != null) {
			print("Sent message: --" + messageToSend + "-- to " + objectToControl);
			objectToControl.SendMessage(messageToSend);
		} else {
			print("<color=red>!!! Set an object to send message from</color> " + gameObject + " !!!");
		}
	}


	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			isPlayerAround = true;
		}
		// The shared flag is set on any collider's entry and cleared on any exit, not only toby's.
		_GAME_SETTINGS.isPlayerAroundAnyButton = true;
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.name == "toby") {
			isPlayerAround = false;
		}
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;
	}


	/// <summary>
	/// Until this runs, or isPakaActive is set in the inspector, USE presses are ignored.
	/// </summary>
	public void SetPakaActive() {
		isPakaActive = true;
	}
	public void SetIsPlayerAround() {
		// Clears isPlayerAround, so USE presses are ignored until toby enters the trigger again.
		isPlayerAround = false;
	}
}
