/*
 * While the player controller is disabled, fires the Bored and Bored2 animator triggers in turn
 * whenever the countdown runs out.
 */
using UnityEngine;

public class MenuBoredTimer : MonoBehaviour {

	public float boredTimer=10f;
	bool bored2;

	public PlayerControllerTouchLayer playerController;
	public Animator anim;

	void Awake(){
		//Find controller
		if(playerController == null)
		{
			playerController = GetComponent<PlayerControllerTouchLayer>();
		}
	}


	void Update () {
		SetBoredTimer ();
	}

	/// <summary>
	/// The first trigger waits for the inspector value (10 by default). After that each one waits
	/// 15 s, because both the reset and an enabled controller set the timer to 15.
	/// </summary>
	void SetBoredTimer(){
		if(!playerController.enabled){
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
}
