/*
 * A hazard trigger. When Toby touches it, it plays its sound, starts a timed death-and-respawn
 * sequence and sends the configured messages. Respawn can shake the camera, then triggers the
 * Death animation and uses Invoke to schedule the fade out, the respawn animation, the move to the
 * spawner and the fade in. isDying blocks repeat hits until the sequence is over. With debugOnly
 * set, hits are only logged.
 */
using UnityEngine;

public class L15_spike : MonoBehaviour {

    public GameObject[] objectsToSendMessage;
    public string[] messagesToSend;
    public float[] values;
    public GameObject spawner;
    public bool debugOnly;
    private GameObject toby;
	private Animator anim;
	private GameObject _GM;
	private GameObject _MainAudioPlayer;
	/// <summary>
	/// Set on a hit and cleared respawnDelay + 0.5 s later. With the default 1.5 s, that is 2.0 s.
	/// </summary>
	private bool isDying;
	private CameraEarthquake cameraShaker;

	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	public float respawnDelay = 1.5f;

	/// <summary>
	/// Scene objects are looked up by name once. Toby needs a "skeleton" child with an Animator,
	/// and _GM needs a Fading component.
	/// </summary>
	void Awake () {
		cameraShaker = Camera.main.GetComponent<CameraEarthquake> ();
		toby = GameObject.Find ("toby");
		anim = toby.transform.Find ("skeleton").GetComponent<Animator> ();
		_GM = GameObject.Find ("_GM");
		_MainAudioPlayer = GameObject.Find ("_MainAudioPlayer");
        if (spawner == null)
        {
            spawner = GameObject.Find("spawner");
            if (spawner == null)
            {
                // A missing spawner is only logged here; MoveTobyToRespawn reads it later.
                print("Cant find spawner -> " + this.name);
            }
        }
    }

    void OnTriggerEnter2D (Collider2D other) {
		if (debugOnly) {
			print (other.name + " hit spike!");
		} else {
			if (!isDying && other.name == "toby") {
				if (this.GetComponent<AudioSource> () != null) {
					this.GetComponent<AudioSource> ().Play ();
				}
				isDying = true;
				Invoke ("IsDyingFalse", respawnDelay + 0.5f);
				// Always true here, since the enclosing condition already required the name
				// "toby".
				if (other.name == "toby") {
					Respawn ();
				}
                // Same send rule as elsewhere: arrays of equal, non-zero length, and a non-zero
                // value at index i is passed as the argument.
                if (messagesToSend.Length == objectsToSendMessage.Length && objectsToSendMessage.Length > 0)
                {
                    for (int i = 0; i < messagesToSend.Length; i++)
                    {
                        if (values.Length > i && values[i] != 0)
                        {
                            objectsToSendMessage[i].SendMessage(messagesToSend[i], values[i]);
                        }
                        else
                        {
                            objectsToSendMessage[i].SendMessage(messagesToSend[i]);
                        }
                    }
                }
            }
        }
    }

	void Respawn () {
		if (camShake) {
			cameraShaker.ShakeCam (camShakeDelay, camShakeStrength, camShakeDrag);
		}
		AnimSetTriggerDeath ();
		// With respawnDelay 1.5 the timeline is: fade out at 1.5, respawn trigger at 1.7, move to
		// spawner at 1.9, fade in at 3.7 seconds.
		Invoke ("AnimSetTriggerRespawn", respawnDelay + 0.2f);
		Invoke ("FadeOut", respawnDelay);
		Invoke ("FadeIn", respawnDelay + 2.2f);
		Invoke ("MoveTobyToRespawn", respawnDelay + 0.4f);
	}

	void AnimSetTriggerRespawn () {
		anim.SetTrigger ("respawn");
	}

	void AnimSetTriggerDeath () {
		anim.SetTrigger ("Death");
	}

	void MoveTobyToRespawn () {
		// Takes the spawner's x and y but keeps Toby's own z.
		toby.transform.position = new Vector3 (spawner.transform.position.x, spawner.transform.position.y, toby.transform.position.z);
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = false;
	}

	void IsDyingFalse () {
		isDying = false;
	}

	void FadeIn () {
		_GM.GetComponent<Fading>().BeginFade(-1);
	}

	void FadeOut () {
		_GM.GetComponent<Fading>().BeginFade(30);
	}
}
