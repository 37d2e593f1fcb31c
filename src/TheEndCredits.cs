/*
 * Scrolls credits. After moveDelay seconds the object moves along its up axis at moveSpeed per
 * second. It is destroyed after destroyDelay seconds, and if enabled the menu scene loads after
 * delay seconds. On start it reports one of two achievements, chosen by goodEnd, unless this is
 * the about screen or Awake found no GamecenterController.
 */
using UnityEngine;

public class TheEndCredits : MonoBehaviour {

	public float moveDelay = 5;
	public float moveSpeed = 1;
	public float destroyDelay = 30;
	public bool goBackToMenuAfterDelay;
	public float delay = 30;
	public bool goodEnd;
	bool isMoving;
	public bool aboutScreen;

	GamecenterController gamecenterController;
	
	void Awake () {

		GameObject go = GameObject.Find("GamecenterController");
		if(go != null) {
			gamecenterController = go.GetComponent<GamecenterController>();
		}
		if(gamecenterController == null) {
			Debug.LogError("No GamecenterController found!");
		}
	}
	
	void Update () {

		if(isMoving) {
			transform.Translate(transform.up*Time.deltaTime*moveSpeed);
		}
	}

	void Start () {

		Invoke("Move", moveDelay);
		// Destroying the object cancels its pending Invokes. If destroyDelay is not later than
		// delay, GoToMenu never runs.
		Destroy(gameObject, destroyDelay);
		if(goBackToMenuAfterDelay && delay != 0) { 
			Invoke("GoToMenu", delay);
		}

		if(gamecenterController != null && aboutScreen == false) {

			if(goodEnd == false) {
				// Apple players and Android use separate IDs, and other platforms report nothing.
				if(Application.platform == RuntimePlatform.IPhonePlayer ||
				   Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
					gamecenterController.ReportAchievement("grp.toby.0003");

				else if(Application.platform == RuntimePlatform.Android)
					gamecenterController.ReportAchievement("ANDROID_ACHIEVEMENT_ID_PLACEHOLDER_1");

			} else {
				if(Application.platform == RuntimePlatform.IPhonePlayer ||
				   Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
					gamecenterController.ReportAchievement("grp.toby.0002");

				else if(Application.platform == RuntimePlatform.Android)
					gamecenterController.ReportAchievement("ANDROID_ACHIEVEMENT_ID_PLACEHOLDER_2");
			}

		}

	}

	void GoToMenu () {
		Application.LoadLevel ("LS_00-00");
	}

	void Move () {
		isMoving = true;
	}

}
