/*
 * On the first entry of the object named toby, tells evilToby to PullLever, optionally plays sound
 * at once, and starts a timed sequence. After 3.5 s it fires the ground-fall animation and shakes
 * the camera, and after 4 s it plays the AudioSource's own clip. The ground-fall step then
 * schedules SendMessages after messagesDelay, RunEarthquake after 0.5 s when mainCameraEarthquake
 * is set, and, after 1 s, the hiding of root and the freezing of evilToby's physics when root is
 * set.
 */
using UnityEngine;

public class evilToby02_playPullLeverTrigger : MonoBehaviour {
	public GameObject evilToby;
	public Animator fallingGroundAnimator;
	public CameraEarthquake mainCameraEarthquake;
	public string[] messagesToSend;
	public GameObject[] objectsToSendMessage;
	public float[] values;
	public float messagesDelay;
	public ParticleSystem part_fallingDust;

	private bool wasMessagesSent;

	public float earthquakeLength = 21.6f;
	private CameraEarthquake cameraShaker;

	public GameObject root;

	public bool playSound;
	public AudioClip sound;
	
	void Awake () {
		// AnimateFallingGround needs Camera.main to carry a CameraEarthquake.
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
		audio = GetComponent<AudioSource>();
	}


	void OnTriggerEnter2D(Collider2D other) {
		// wasMessagesSent limits the whole sequence to one run for this object's lifetime.
		if (other.name == "toby" && wasMessagesSent == false) {
			wasMessagesSent = true;
			evilToby.SendMessage("PullLever");
			Invoke("AnimateFallingGround", 3.5f);
			Invoke("PlaySound", 4f);
			if (audio != null && playSound == true && sound != null) {
				audio.PlayOneShot(sound);
			}
		}
	}

	private AudioSource audio;
	void PlaySound() {
		if (audio == null) {
			return;
		}
		if (audio.clip != null) {
			audio.Play();
		}
	}


	void AnimateFallingGround() {
		if (fallingGroundAnimator != null) {
			fallingGroundAnimator.SetTrigger("groundFall");
		}
		cameraShaker.ShakeCam(3f, 0.05f, 0.001f);

		Invoke("SendMessages", messagesDelay);
		if (mainCameraEarthquake != null) {
			Invoke("RunEarthquake", 0.5f);
		}
		if (root != null) {
			Invoke("SetEvilTobySkeletonToNotActive", 1f);
		}
	}

	void RunEarthquake() {
		print("opravit camera shake !!!");
	}


	void SendMessages() {
		// Messages and targets pair by index, and both arrays must have the same non-zero length
		// or nothing is sent. values is optional per index: a missing or 0 entry sends the message
		// with no argument. Example: values [2, 0] sends the first message with 2 and the second
		// with no argument.
		if (messagesToSend.Length == objectsToSendMessage.Length && objectsToSendMessage.Length > 0) {
			for (int ii = 0; ii < messagesToSend.Length; ii++) {
				if (values.Length > ii && values[ii] != 0f) {
					objectsToSendMessage[ii].SendMessage(messagesToSend[ii], values[ii]);
				} else {
					objectsToSendMessage[ii].SendMessage(messagesToSend[ii]);
				}
			}
		}
	}

	void SetEvilTobySkeletonToNotActive() {
		root.SetActive(false);
		// Making the body kinematic and disabling both of its colliders stops evilToby from
		// falling or colliding once its skeleton is hidden; evilToby needs both collider types.
		evilToby.GetComponent<Rigidbody2D>().isKinematic = true;
		evilToby.GetComponent<BoxCollider2D>().enabled = false;
		evilToby.GetComponent<CircleCollider2D>().enabled = false;
	}
}
