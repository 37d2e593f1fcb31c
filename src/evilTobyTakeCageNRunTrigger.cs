/*
 * On every entry of the object named toby, optionally shakes the camera, plays the AudioSource
 * clip, tells evilToby to TakeCageNRun or RunWithNothing, and plays sound once. After 1 s it sets
 * toby's maxSpeed to 1.2 and the isRunning bool on the skeleton.
 */
using UnityEngine;

public class evilTobyTakeCageNRunTrigger : MonoBehaviour {
	public GameObject evilToby;
	public GameObject toby;
	public GameObject tobySkeleton;
	public bool runWithNothing;
	private AudioSource audio;
	public bool playSound;
	public AudioClip sound;
	private bool isSoundPlayedAlready;

	private CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;

	void Awake () {
		audio = GetComponent<AudioSource>();
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			if (camShake == true && cameraShaker != null) {
				cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
			}

			// Unlike sound, the assigned clip plays again on every entry.
			if (audio != null && audio.clip != null) {
				audio.Play();
			}

			// runWithNothing chooses which evilTobyController method runs.
			if (runWithNothing == false) {
				evilToby.SendMessage("TakeCageNRun");
			} else if (runWithNothing == true) {
				evilToby.SendMessage("RunWithNothing");
			}

			if (audio != null && playSound == true && sound != null && isSoundPlayedAlready == false) {
				isSoundPlayedAlready = true;
				audio.PlayOneShot(sound);
			}

			// Runs on every entry; repeated calls set the same values.
			Invoke("SetTobyAnimationNSpeed", 1);
		}
	}

	void SetTobyAnimationNSpeed() {
		if (toby != null) {
			toby.GetComponent<PlayerControllerTouchLayer>().maxSpeed = 1.2f;
		}
		if (tobySkeleton != null) {
			tobySkeleton.GetComponent<Animator>().SetBool("isRunning", true);
		}
	}
}
