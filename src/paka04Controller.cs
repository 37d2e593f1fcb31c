/*
 * Drives a lever that the player toggles with USE while standing inside its trigger, easing the
 * handle and its light between two poses and messaging a target object. A switch locks the lever,
 * plays its sound, optionally shakes the camera, flips isPakaOn and sends messageToSend. After
 * returnDelay, ReturnPaka unlocks the lever and flips isPakaOn back without sending a message, so
 * the lever springs back. isPakaActive gates every switch, and the trigger callbacks keep
 * isPlayerAround and a shared settings flag current.
 */
using UnityEngine;

public class paka04Controller : MonoBehaviour{
	
	public GameObject paka_paka;
	public GameObject paka_svetlo;
	public GameObject paka_svetloPosA,paka_svetloPosB;
		
	public GameObject _GM;

	public GameObject objectToControl;
	public string 		messageToSend;
	public bool isPakaActive;
	private bool TouchControll;
	public bool		 isPlayerAround;
	private bool 	isPakaOn;
	
	private CameraEarthquake cameraShaker;

	
	public float pakaSpeed = 5;
	public float returnDelay = 1;
	public bool	camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
		
	Quaternion rotationA = Quaternion.identity;
	Quaternion rotationB = Quaternion.identity;

	public int playerId;
	private Rewired.Player player; 
	
	
	void Start(){	
		
		player = Rewired.ReInput.players.GetPlayer( playerId );
		TouchControll = _GAME_SETTINGS.touchControll;
			
		rotationA.eulerAngles = new Vector3(0, 0, 0);
		// Rotation B tilts the handle 35 degrees clockwise about z, while rotation A leaves it
		// upright.
		rotationB.eulerAngles = new Vector3(0, 0, -35);
	
		cameraShaker = Camera.main.GetComponent<CameraEarthquake> ();
	}
	
	
	
	void Update () {

		if(!TouchControll){
			if(Input.GetButtonDown("USE")  && 	isPlayerAround && isPakaActive) {
				SwitchPaka();
			} 

		}else if (TouchControll){
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround && isPakaActive) {
				SwitchPaka();	
			} 
		}

		// Rewired input is checked on top of the branches above. If two inputs fire in the same
		// frame, the second SwitchPaka returns early because the first one already cleared
		// isPakaActive.
		if (player.GetButtonDown ("Use") && isPlayerAround && isPakaActive) { 
			
			SwitchPaka();
			
		} 

		// rotace a posun pak
		if(!isPakaOn){
			// Slerp and Lerp by deltaTime times pakaSpeed close a fraction of the remaining gap
			// each frame, so the parts ease toward their target instead of moving at a constant
			// speed.
			paka_paka.transform.localRotation = Quaternion.Slerp(paka_paka.transform.localRotation, rotationA,Time.deltaTime * pakaSpeed);
			paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosA.transform.position,Time.deltaTime * pakaSpeed);
			
		}else if(isPakaOn){
			paka_paka.transform.localRotation = Quaternion.Slerp(paka_paka.transform.localRotation, rotationB,Time.deltaTime * pakaSpeed);
			paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosB.transform.position,Time.deltaTime * pakaSpeed);
		}
	}
		
	void SwitchPaka(){


		if(!isPakaActive){
			return;
		}

		isPakaActive = false;
		Invoke("ReturnPaka", returnDelay);
		GetComponent<AudioSource>().Play();
		if (camShake) {
			cameraShaker.ShakeCam (camShakeDelay, camShakeStrength, camShakeDrag);
		}
		
		if(!isPakaOn){
			isPakaOn = true;
		
		}else{
			isPakaOn = false;
			
		}
		
		SendMessageToObject();
	}
	
	void ReturnPaka(){
		
		isPakaActive = true;
		// Toggles isPakaOn back so the lever returns visually, without notifying objectToControl
		// again.
		SwitchPakaWithoutMessage();
	}
	
	void SwitchPakaWithoutMessage(){
		
		
		if(!isPakaOn){
			isPakaOn = true;
			
		}else{
			isPakaOn = false;
			
		}
		
		
	}

	
	private void SendMessageToObject()	{
		

		if (objectToControl != null) {
			print("Sent message: --"+messageToSend+"-- to "+objectToControl);
			objectToControl.SendMessage(messageToSend);
		} else {
			print("<color=red>!!! Set an object to send message from</color> "+gameObject+" !!!");
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {	
		if ( other.name == "toby" ) {
			isPlayerAround = true;
			_GAME_SETTINGS.isPlayerAroundAnyButton = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if ( other.name == "toby") {
			isPlayerAround = false;
			_GAME_SETTINGS.isPlayerAroundAnyButton = false;
		}
	}

	public void SetPakaActive(){

		isPakaActive = true;
	}

	public void SetIsPlayerAround(){

		isPlayerAround = false;
	}
}
