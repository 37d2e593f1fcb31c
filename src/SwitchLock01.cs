/*
 * A lock opened by a key the player carries. Every frame it colours a light: red while toby stands
 * at the locked switch, green once it is unlocked, and neutral otherwise. When the key object on
 * toby's arm is active while toby is inside the trigger, the lock opens. Opening can shake the
 * camera, plays the lock clip, hides the carried key and sends messageToSend to objectToControl.
 * SwitchLock01_Key activates that same key object when it is picked up.
 */
using UnityEngine;

public class SwitchLock01 : MonoBehaviour {

	public GameObject toby;
	public GameObject _GM;

	public Color redColor;
	public Color greenColor;
	public Color nonActiveColor;

	GameObject light;
	public AudioClip switchLock01;

	public GameObject objectToControl;
	public string messageToSend;

	bool TouchControll;

	public bool isLocked = true;
	GameObject tobyKey;

	CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;

	bool isPlayerAround;

	void Start () {

		TouchControll = _GAME_SETTINGS.touchControll;
		light = transform.Find("panel").Find("light").gameObject;

		toby = GameObject.Find("toby");
		// Start needs this exact child path in toby's skeleton. If the path does not match, Find
		// returns null and the .gameObject access throws.
		tobyKey = toby.transform.Find("skeleton/root/telo/bone7/bone8/bone9/slot [ruka2]/ruka/SwitchLock_Key"). gameObject;

		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();

	}

	void Update () {
		ChangeActiveColorOfLight();

		// isLocked limits unlocking to one time, and the key is used up in the process.
		if(tobyKey.activeSelf == true && isPlayerAround && isLocked)  {
			UnlockSwitch();
		}
	}

	void UnlockSwitch () {

		if(camShake) {
			cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
		}
		GetComponent<AudioSource>().PlayOneShot(switchLock01, 0.5f);
		isLocked = false;
		tobyKey.SetActive(false);
		objectToControl.SendMessage(messageToSend);
	}

	void OnTriggerEnter2D(Collider2D other) {

		if(other.name == "toby") {
			isPlayerAround = true;
			_GAME_SETTINGS.isPlayerAroundAnyButton = true;
		}
	}

	void OnTriggerExit2D(Collider2D other) {

		if(other.name == "toby") {
			isPlayerAround = false;
		}
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;

	}

	void ChangeActiveColorOfLight () {
		
		// Being unlocked wins over the player's presence. Once opened, the light stays green.
		if(isPlayerAround && isLocked)  {
			light.GetComponent<SpriteRenderer>().color = redColor;
		} else if (!isLocked) {
			light.GetComponent<SpriteRenderer>().color = greenColor;
		} else {
			light.GetComponent<SpriteRenderer>().color = nonActiveColor;
		}
		
	}

}
