/*
 * Kills the player named toby when it enters this trigger, unless the player is hidden. Each death
 * is counted in PlayerPrefs, and from 100 deaths on an achievement is reported on Apple platforms
 * or Android. The player is then either respawned at a spawner object or the scene is reloaded,
 * with every step run by Invoke timers offset from respawnDelay. The controller's isDeath flag is
 * set at death and cleared by several of the timed steps.
 */
using UnityEngine;

public class L20_dogDestroyer : MonoBehaviour {
	public GameObject spawner;
	public GameObject toby;
	private Animator anim;
	private GameObject _GM;
	private GameObject _MainAudioPlayer;
	/// <summary>
	/// Stops one death from being counted several times while the player is still inside or
	/// re-enters the trigger.
	/// </summary>
	private bool isDying;
	private PlayerControllerTouchLayer playerController;

	//camera shake
	private CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;

	public AudioClip deathSound;
	public bool playSawSound;
	public AudioClip sawSound;
	GamecenterController gamecenterController;


	public bool respawnNOrestart = true;
	public float respawnDelay = 1.5f;

	void Awake() {
		if (toby == null) {
			toby = GameObject.Find("toby");
		}
		anim = toby.transform.Find("skeleton").GetComponent<Animator>();
		_GM = GameObject.Find("_GM");
		_MainAudioPlayer = GameObject.Find("_MainAudioPlayer");
		
		
		// Tries three scene object names in turn for the respawn point; if none is found, spawner
		// stays null and only a log message notes it.
		if (spawner == null) {
			spawner = GameObject.Find("PlayerSawSpawner");
			
			if (spawner == null) {
				spawner = GameObject.Find("spawner");
			}
			if (spawner == null) {
				spawner = GameObject.Find("spawner01");
			}
			if (spawner == null) {
				print ("Cant find spawner -> " + name);
			}
		}

		playerController = toby.GetComponent<PlayerControllerTouchLayer> ();
		cameraShaker = Camera.main.GetComponent<CameraEarthquake> ();
		gamecenterController = GameObject.Find ("GamecenterController").GetComponent<GamecenterController> ();
		if (gamecenterController == null) {
			Debug.LogError ("No GamecenterController found!");
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		// A player hidden by the hiding places (isHided) passes through without harm.
		if (isDying == false && other.name == "toby" && playerController.isHided == false) {		
			isDying = true;
			// GetInt returns 0 when the key is missing, so the first death stores 1.
			int deathC = PlayerPrefs.GetInt("deaths");
			deathC++;
			PlayerPrefs.SetInt("deaths", deathC);
			print ("DeathCount: " + deathC);
			// This runs on every death from the 100th onward.
			if (deathC >= 100) {
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS) {
					gamecenterController.ReportAchievement ("grp.toby.0005");
				} else if (Application.platform == RuntimePlatform.Android) {
					gamecenterController.ReportAchievement ("GOOGLE_PLAY_ACHIEVEMENT_ID");
				}
			}

			
			
			if (playSawSound == true) {
				GetComponent<AudioSource>().PlayOneShot(sawSound);
			}
			if (camShake == true) {
				cameraShaker.ShakeCam (camShakeDelay, camShakeStrength, camShakeDrag);
			}
			
			// Clears isDying at respawnDelay + 0.5 s, just after the respawn move at respawnDelay
			// + 0.4 s.
			Invoke ("IsDyingFalse", respawnDelay + 0.5f);
			if (other.name == "toby" && respawnNOrestart == false) {
				print ("RestartLevel");
				AnimSetTriggerDeath();
				RestartLevel();
				
			}
			
			if (other.name == "toby" && respawnNOrestart == true) {
				print ("Respawn");
				Respawn();
			}
		}
	}
	//------------  RESPAWN ------------------
	void Respawn() {	
		// With the default respawnDelay of 1.5, the steps run in this order: death animation now,
		// fade out at 1.5 s, move to the spawner at 1.9 s, isDying cleared at 2.0 s, isDeath
		// cleared again at 2.5 s, fade in at 3.7 s.
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = true;
		
		AnimSetTriggerDeath();
		Invoke ("AnimSetTriggerRespawn", respawnDelay + 1f);
		
		Invoke ("FadeOut", respawnDelay);
		Invoke ("FadeIn",  (respawnDelay + 2.2f));
		Invoke ("MoveTobyToRespawn",  (respawnDelay + 0.4f));

	}
	
	void AnimSetTriggerRespawn() {
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = false;
	}
	
	void AnimSetTriggerDeath() {
		anim.SetTrigger("Death");
	}
	
	void RestartLevel() {
		// Fades out at respawnDelay and reloads the current scene one second later, which is 2.5 s
		// with the default delay.
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = true;
		Invoke ("FadeOut", respawnDelay);
		Invoke ("Restart", (respawnDelay + 1f));
	}
	
	void Restart () {
		Application.LoadLevel (Application.loadedLevelName);
	}
	
	void MoveTobyToRespawn () {
		// Keeps the player's own z, so only x and y come from the spawner.
		toby.transform.position = new Vector3 (spawner.transform.position.x, spawner.transform.position.y, toby.transform.position.z);
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = false;
	}
	
	void IsDyingFalse() {
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = false;
		isDying = false;
	}
	
	void FadeIn() {
		// Also clears isDeath; this is the last timed step of a respawn.
		toby.GetComponent<PlayerControllerTouchLayer>().isDeath = false;
		_GM.GetComponent<Fading>().BeginFade (-1);
	}
	
	void FadeOut() {
		_GM.GetComponent<Fading>().BeginFade (30);
	}
}
