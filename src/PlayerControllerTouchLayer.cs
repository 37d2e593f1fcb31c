using UnityEngine;
using Rewired;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(BoxCollider2D), typeof(Rigidbody2D))]
public class PlayerControllerTouchLayer : MonoBehaviour {


	//Public constans - CUSTOM
	public float maxSpeed=2; 
	public float jumpForce = 300f;
	public float fallForce = 150f;
	public float groundRadius = 0.1f;
	public float targetCamFollowLerpSpeed= 2f;
	public float targetCamFollowLerpDownOffset=7f;
	public float boredTimer=10f;
	
	//Public - settings
	public GameObject _GM;
	public GameObject skeleton;
	public bool facingRight = true;
	
	//Public - Variables
	public bool grounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	public bool isHided;
	public bool isDeath;
	public bool isOnSwingPlatform;
	public bool isPlayerPushingWalkButton;
	public float swingPlatformXvelocity;

	public bool autoRun;

	public int playerId = 0; // The Rewired player id of this character

	private Rewired.Player player; // The Rewired Player
	
	//Controll touch mobil
	bool TouchControl;
	
	//Audio
	public AudioClip jumpAudio;
	public AudioClip[] EmptyUseClips;
	 bool isPlayingEmptyUseClip;

	//Animations Controll - animations
	private Animator anim;
	bool isWalkAnimAllowed;

	//Control Physics
	public float move = 0f;
	private bool isJumpNextDelay=true;
	private float jumpNextDelay=0.5f;
	
	//CameraShaker
	private CameraEarthquake cameraShaker;
	
	//Camera2D
	private Transform targetForCameraFollow;
	Vector2 origTargetForCamFollowPos;

	bool groundedPrevFrame;

	//Animation Control
	bool bored2;

		
	void Awake()
	{
		// Get the Rewired Player for this character
		player = ReInput.players.GetPlayer(playerId);
		
		//Get maincamera CameraEarthQuake component
		cameraShaker = Camera.main.GetComponent<CameraEarthquake> ();
		groundedPrevFrame = true;
		
		//Set origin cameraFollow position
		targetForCameraFollow = this.transform.Find("cameraTobyFollowObject");
		// Rest offset of the camera target, lerped back to each step after the landing dip.
		origTargetForCamFollowPos = targetForCameraFollow.localPosition;
		// Clears the shared near-button flag after 1 s so Use works after a level load.
		Invoke ("IsPlayerAroundAnyObjectFalse", 1f);
		
		// The Inspector value for maxSpeed is overwritten by the game setting.
		maxSpeed = _GAME_SETTINGS.playerMaxSpeed;
		
	}
	void Start()
	{
		// Needs _GM to carry ControllType, and its Awake must have run first.
		TouchControl = _GM.GetComponent<ControllType> ().TouchControllEnabled;

		anim = skeleton.GetComponent<Animator> ();
	}

	//DRAW GIZMOS DEBUG
	void OnDrawGizmos(){
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(groundCheck.position, groundRadius);
	}
	
	void IsPlayerAroundAnyObjectFalse(){
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;
	}
	
	void IsPlayingEmptyUseClipFalse(){
		isPlayingEmptyUseClip = false;
	}
	
	//Audio control
	
	public void PlayJumpAudio()
	{
		 GetComponent<AudioSource>().PlayOneShot(jumpAudio);
	}
	
	//Delayed controlls
	bool isAbleToJump;
	void IsAbleToJumpTrue(){
		isAbleToJump = true;
	}
	void IsAbleToJumpFalse(){
		isAbleToJump = false;
	}
	void IsJumpNextDelayTrue(){
		isJumpNextDelay = true;
	}
	
	//Button moving methods - for mobile
	public void MoveRight()
	{
		move = 1;
		isPlayerPushingWalkButton = true;
	}
	
	public void MoveLeft()
	{
		move = -1;
		isPlayerPushingWalkButton = true;
	}
	
	public void MoveStop()
	{
		move = 0;
		isPlayerPushingWalkButton = false;
	}
	
	public void ButtonUse()
	{

	}
	
	//FIXED UPDATE MAIN 
	void FixedUpdate()
	{
		anim.SetBool("facingRight", facingRight);
		
		//CameraFollowLerp
		targetForCameraFollow.localPosition = Vector2.Lerp (targetForCameraFollow.localPosition, origTargetForCamFollowPos, Time.deltaTime * targetCamFollowLerpSpeed);

		//Var FixedUpdate
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		
		//After PLayer touch ground 
		if (grounded) {
			// Allows a jump for 0.4 s after leaving the ground; landing cancels a pending timer.
			CancelInvoke ("IsAbleToJumpFalse");
			IsAbleToJumpTrue();
		} else if(isAbleToJump && !grounded && !IsInvoking("IsAbleToJumpFalse") ){
			Invoke ("IsAbleToJumpFalse", .4f);
		}
		
		
		anim.SetBool("Ground", grounded);
		
		//Animation trigger PLAYER FALL
		if(grounded && !groundedPrevFrame){
			// On the first grounded step, the target dips by targetCamFollowLerpDownOffset (7
			// units by default) for a landing dip.
			targetForCameraFollow.localPosition = new Vector2(targetForCameraFollow.localPosition.x,  targetForCameraFollow.localPosition.y-targetCamFollowLerpDownOffset);
			
			anim.SetTrigger("dopadNaZem");
		}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("toby_fallToGround2")){
			// Clears the landing trigger once a landing, walk or stand state is reached, so a
			// stale trigger does not replay.
			anim.ResetTrigger("dopadNaZem");
		}else if(anim.GetCurrentAnimatorStateInfo(0).IsName("walk") || anim.GetCurrentAnimatorStateInfo(0).IsName("stand")){
			anim.ResetTrigger("dopadNaZem");
		}
		
		
		
		
		
		groundedPrevFrame = grounded;
		
		//Animation -WIND
		if(_GM.GetComponent<WindGenerator>()){
			if(_GM.GetComponent<WindGenerator>().enabled){
				anim.SetBool("isWind",true);
			}else{
				anim.SetBool("isWind",false);
			}
		}
		
		//INPUT CONTROLLS------------------------------

		if (!TouchControl && !isDeath) {
			// Keyboard and gamepad read from Rewired; in touch mode, move comes from the
			// MoveRight, MoveLeft and MoveStop buttons.
			move = player.GetAxisRaw("Move Horizontal");
			
			if(autoRun){
				move = 1;
			}
			
			if (move != 0) {
				isPlayerPushingWalkButton = true;
				// Adds the platform's speed to the hero's own, so walking on a moving platform
				// keeps pace.
				if (isOnSwingPlatform) { //If stand on swing platform - take some speed from platform
					GetComponent<Rigidbody2D>().velocity = new Vector2 (move * maxSpeed + swingPlatformXvelocity, GetComponent<Rigidbody2D>().velocity.y);
				} else {
					GetComponent<Rigidbody2D>().velocity = new Vector2 (move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
				}
				
				if (move > 0 && !facingRight) {
					Flip ();
				} else if (move < 0 && facingRight) {
					Flip ();
				}
			} else {
				isPlayerPushingWalkButton = false;
				
				if (!isOnSwingPlatform) {
					// Without input, x velocity is zeroed, or set to the platform's speed so the
					// hero rides along.
					GetComponent<Rigidbody2D>().velocity = new Vector2 (0, GetComponent<Rigidbody2D>().velocity.y); //velocity 0 at X axis
				} else { //If stand on swing platform - give some speed for me in platform
					GetComponent<Rigidbody2D>().velocity = new Vector2 (swingPlatformXvelocity, GetComponent<Rigidbody2D>().velocity.y); //velocity 0 + platform velocity at X axis
				}
			}
		}

		// Both the Rewired and virtual Use buttons are checked; Use is ignored near an interactive
		// button.
		if(player.GetButtonDown("Use") && !_GAME_SETTINGS.isPlayerAroundAnyButton) //TESTING - VIRTUAL USE
		{
			EmptyUse();
		}
		if(CrossPlatformInputManager.GetButtonDown("USE") && !_GAME_SETTINGS.isPlayerAroundAnyButton) //TESTING - VIRTUAL USE
		{
			EmptyUse();
		}


		
		if(TouchControl && !isDeath){ 
			
			if (isOnSwingPlatform) { //If stand on swing platform - take some speed from platform
				GetComponent<Rigidbody2D>().velocity = new Vector2 (move * maxSpeed + swingPlatformXvelocity, GetComponent<Rigidbody2D>().velocity.y);
			} else {// if not stady on platform - normal constat speed for me
				GetComponent<Rigidbody2D>().velocity = new Vector2 (move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
			}

			
			if(move > 0 && !facingRight){
				Flip();
			}else if(move < 0 && facingRight){
				Flip();
			}
		}
		
		// The animator uses absolute horizontal speed and signed vertical speed.
		anim.SetFloat ("Speed", Mathf.Abs (GetComponent<Rigidbody2D>().velocity.x));
		anim.SetFloat ("vSpeed", GetComponent<Rigidbody2D>().velocity.y);
		
		//when stand on platform - and no moving - cancle all others animation mixes !

		if(isOnSwingPlatform && !isPlayerPushingWalkButton){
			isWalkAnimAllowed = false;
		}else{
			isWalkAnimAllowed = true;
		}
		anim.SetBool ("isWalkAnimAllowed", isWalkAnimAllowed);
	}
	
	void EmptyUse(){
		// Only when standing still on the ground. The 0.5 s lock stops overlapping clips.
		if(!isPlayingEmptyUseClip && move == 0 && grounded){ //only when toby is standing and on the ground
			isPlayingEmptyUseClip = true;
			Invoke ("IsPlayingEmptyUseClipFalse", .5f);
			
			anim.SetTrigger ("emptyUse");
			if(EmptyUseClips.Length >0){
				int randomSound = Random.Range(0,EmptyUseClips.Length);
				// Pitch range is 0.90 to 1.05. The pitch persists on the AudioSource for later
				// clips.
				float randomPitch = Random.Range (-.10f, .05f);
				GetComponent<AudioSource>().pitch = 1+randomPitch;
				GetComponent<AudioSource>().PlayOneShot(EmptyUseClips[randomSound],.8f);
			}
		}
	}

	public void Jump(){
		
		// jumpNextDelay (0.5 s) blocks repeated jumps during the grace window.
		if(isJumpNextDelay){
			
			if(isAbleToJump && !isDeath){
					isJumpNextDelay=false;
					Invoke ("IsJumpNextDelayTrue", jumpNextDelay);
					GetComponent<AudioSource>().PlayOneShot(jumpAudio);
					// Ground is cleared at once so the animator leaves its ground state before the
					// next physics check.
					anim.SetBool ("Ground", false);
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
					anim.SetTrigger ("Jump");
			}
		}
		
	}
	
	//UPDATE MAIN
	void Update () {
		//Animate boool = Dead or not
		anim.SetBool ("isDead", isDeath);
		
		//Controll for bored animations
		SetBoredTimer ();
		
		//INPUT CONTROLLS------------------------------
		if (!TouchControl && !isDeath) {
			if(player.GetButtonDown("Jump")){
				Jump();
			}
		}
	}

	void SetBoredTimer(){
		// Counts only while stopped on the ground, then alternates Bored and Bored2 every 15 s.
		// The first trigger comes after the 10 s field default.
		if(GetComponent<Rigidbody2D>().velocity.x == 0 && grounded){
			boredTimer -= Time.deltaTime;
			
		}
		else{
			boredTimer =15;
		}
	
		
	
		
		//random animations BORED
		if (boredTimer <0){
			if(bored2){
				anim.SetTrigger("Bored2");
				bored2 =false;
			}
			else{
				anim.SetTrigger("Bored");
				bored2 = true;
			}
			
			boredTimer =15;
		}
	}
	
	//Flip Obraceni dopredu vpred
	public void Flip(){
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		// Mirrors the whole object, children included, by negating the x scale.
		theScale.x *= -1;
		transform.localScale = theScale;
		
	}
}
