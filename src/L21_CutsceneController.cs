/*
 * Runs the final level's three scripted sequences by scheduling named methods with Invoke at fixed
 * offsets, in seconds, from when each sequence starts. The first runs when toby enters this
 * trigger while isCutsceneTriggerActive is set. It locks controls, moves the player, pans the
 * camera over the crown, saw and lever, and hands control back at 20 s. The second and third lock
 * controls and end by loading one of two credits scenes. All clips share this object's
 * AudioSource, so each new clip cuts off the one playing.
 */
using UnityEngine;

public class L21_CutsceneController : MonoBehaviour {
	public Fading _GMFading;
	public Animator towerAnim;
	public Animator kingAnim;
	public Animator sawAnim;
	public Animator sawAnim2;
	private Animator tobyAnim;
	public PlayerControllerTouchLayer tobyController;
	public GameObject controls;
	public Camera2DFollow cameraFollow;
	public cameraSizer camSizer;
	public Transform cutsceneCamFollowTarget;
	public Transform normalCamFollowTarget;
	public GameObject[] evilTobys;

	public bool isCutsceneTriggerActive;

	public Transform tobyTransform;
	public Transform tobyPos1;
	public Transform tobyPos2;

	public GameObject hintRingCrown;
	public GameObject hintRingLever;

	public GameObject invisibleWalls;

	public GameObject evilTobyEnd;
	public GameObject evilTobyEndGood;

	public GameObject towerDustParticles;
	public GameObject towerSmokeParticles;

	public L21_sawController sawController;

	public AudioSource tower;
	public AudioSource musicPlayer;
	public DontDestroyOnLoad _mainPlayerDontDestroy;
	public MainAudioPlayer _mainAudioPlayer;

	public AudioClip crownTake;
	public AudioClip DramaticEvilTheme;
	public AudioClip DramaticGoodTheme;
	public AudioClip KingDies;
	public AudioClip KingLaughs;
	public AudioClip SawDeath;
	public AudioClip TobyEyesRed;

	// Use this for initialization
	void Awake () {
		// The player's animator is on the skeleton child of the controller's object.
		tobyAnim = tobyController.gameObject.transform.Find("skeleton").GetComponent<Animator>();		
	}

	void RunFirstCutscene () {
		_GMFading.fadeSpeed = 1;
		print ("run first cutscene");
		tower.volume = 0;
		TurnControlsOff ();
		FadeOut ();
		// Moving the player and raising the invisible walls happen while the screen is faded out,
		// before the fade in at 1.5 s.
		Invoke ("MoveTobyToPos1", 1f);
		Invoke ("InvisibleWallsOn", 1.2f);
		Invoke ("KingAnimCrown", 1.25f);

		Invoke ("ChangeCamSizeTo2", 1.25f);
		Invoke ("FadeIn", 1.5f);
		Invoke ("ChangeCamTargetToCutScene", 4f);
		Invoke ("ShowHintRingCrown", 6f);

		Invoke ("MoveCamTargetToSaw", 10f);
		Invoke ("MoveCamTargetToLever", 13f);
		Invoke ("ShowHintRingLever", 14f);

		Invoke ("ChangeCamTargetToNormal", 18f);
		Invoke ("EndCutscene", 20f);
	}

	public void RunSecondCutscene () {
		// Controls are not turned back on here; the sequence ends with a fade out at 29 s and the
		// evil credits scene at 32 s.
		print ("run second cutscene");
		TurnControlsOff ();
		Invoke ("FadeOut", 0.1f);
		Invoke ("MoveTobyToPos2", 0.6f);
		Invoke ("FadeIn", 1.4f);

		// KingAnimLaughs schedules PlayKingDies 2 s later, so clips start at 2, 4, 11.5 and 13 s,
		// each replacing the previous one on the shared source.
		Invoke ("KingAnimLaughs", 2f);
		Invoke ("PlayEyesRed", 11.5f);
		Invoke ("TobyIdleCrown", 12f);
		Invoke ("RunEvilTobyEnd", 13f);

		Invoke ("FadeOut", 29f);
		Invoke ("LoadTheEndSceneEvil", 32f);
	}
	
	public void RunThirdCutscene () {
		print ("run third cutscene");
		TurnControlsOff ();
		Invoke ("FadeOut", 0.2f);
		Invoke ("MoveTobyToPos2", 0.6f);
		towerDustParticles.SetActive (false);
		towerSmokeParticles.SetActive (false);
		Invoke ("FadeIn", 1.2f);
		Invoke ("RunSaw", 2f);

		// The saw attack at 2 s comes before the king's death sound and trigger at 4 s, and the
		// good-ending group appears at 9 s.
		Invoke ("KillTheKing", 4);

		Invoke ("RunEvilTobyEndGood", 9);


		Invoke ("FadeOut", 21f);
		Invoke ("LoadTheEndSceneGood", 23f);
	}

	void EndCutscene () {
		ChangeCamTargetToNormal ();
		TurnControlsOn ();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			if (isCutsceneTriggerActive) {
				RunFirstCutscene();
			}
		}
	}

	void TurnControlsOff () {
		// Besides disabling the controller, this zeroes move and sets Speed 0 and Ground true, so
		// the animator is not left with running or airborne values while the player is frozen.
		tobyController.move = 0;
		tobyController.enabled = false;
		tobyAnim.SetFloat ("Speed", 0);
		tobyAnim.SetBool("Ground", true);
		controls.SetActive (false);
	}

	void TurnControlsOn () {
		tobyController.enabled = true;
		controls.SetActive (true);
	}

	void ChangeCamTargetToCutScene () {
		print ("ChangeCamTargetToCutScene");
		cameraFollow.target = cutsceneCamFollowTarget;
		camSizer.SetCameraSize (2);
	}

	void ChangeCamTargetToNormal () {
		print ("ChangeCamTargetToNormal");
		cameraFollow.target = normalCamFollowTarget;
		camSizer.SetCameraSize (3);
	}

	void ChangeCamSizeTo2 () {
		camSizer.SetCameraSize (3);
	}

	void FadeIn() {
		_GMFading.BeginFade (-2);
	}
	
	void FadeOut() {
		_GMFading.BeginFade (2);
	}
	
	void MoveTobyToPos1 () {
		musicPlayer.volume = 0.7f;
		if(!tobyController.facingRight) {
			tobyController.Flip();
		}
		tobyTransform.position = tobyPos1.position;
	}

	public void RemoveEvilTobys () {
		// Sets both saw animators to sawIdle2 and deactivates every entry of evilTobys; with an
		// empty array only the saws change.
		sawAnim.SetBool ("sawIdle2", true);
		sawAnim2.SetBool ("sawIdle2", true);
		for (int i = 0; i < evilTobys.Length; i++) {
			evilTobys[i].SetActive(false);
		}
	}
	
	void KingAnimCrown () {
		kingAnim.SetBool ("kingCrownIdle", true);
	}

	void MoveCamTargetToSaw () {
		// The cutscene camera target moves in local space, first to (3, 2) at 10 s and then to
		// (-1, 1.6) at 13 s. The lever hint ring appears one second after the second move.
		cutsceneCamFollowTarget.localPosition = new Vector2 (3, 2);
	}

	void MoveCamTargetToLever () {
		cutsceneCamFollowTarget.localPosition = new Vector2 (-1, 1.6f);
	}

	void ShowHintRingCrown () {
		hintRingCrown.SetActive (true);
	}

	void ShowHintRingLever () {
		hintRingLever.SetActive (true);
	}

	//--------- SECOND PART -------
	void InvisibleWallsOn () {
		invisibleWalls.SetActive (true);
	}

	void MoveTobyToPos2 () {
		if(!tobyController.facingRight) {
			tobyController.Flip();
		}
		tobyTransform.position = tobyPos2.position;
	}

	void KingAnimLaughs () {
		GetComponent<AudioSource> ().clip = KingLaughs;
		GetComponent<AudioSource> ().Play ();
		// The death clip chained here replaces the laugh clip when it plays.
		Invoke ("PlayKingDies", 2);
		kingAnim.SetTrigger ("kingLaughs");
	}

	void TobyIdleCrown () {
		tobyAnim.SetBool ("idleCrown", true);
	}

	void RunEvilTobyEnd () {
		GetComponent<AudioSource> ().clip = DramaticEvilTheme;
		GetComponent<AudioSource> ().Play ();
		evilTobyEnd.SetActive (true);
	}

	void LoadTheEndSceneGood () {
		Application.LoadLevel ("Level_CreditsGood");
	}

	void LoadTheEndSceneEvil () {
		Application.LoadLevel ("Level_CreditsEvil");
	}

	void PlayEyesRed () {
		GetComponent<AudioSource> ().clip = TobyEyesRed;
		GetComponent<AudioSource> ().Play ();
	}

	void PlayKingDies () {
		GetComponent<AudioSource> ().clip = KingDies;
		GetComponent<AudioSource> ().Play ();
	}

	void RunSaw () {
		sawController.Attack02 ();
	}

	void KillTheKing () {
		GetComponent<AudioSource> ().clip = SawDeath;
		GetComponent<AudioSource> ().Play ();
		// Besides the clip on the local source, this asks the main audio player to play sound 6.
		_mainAudioPlayer.PlaySound (6);
		kingAnim.SetTrigger ("sawDeath");
	}

	void RunEvilTobyEndGood () {
		GetComponent<AudioSource> ().clip = DramaticGoodTheme;
		// The 0.4 volume stays on the shared source for any clip played after this.
		GetComponent<AudioSource> ().volume = 0.4f;
		GetComponent<AudioSource> ().Play ();
		evilTobyEndGood.SetActive (true);
	}
}
