/*
 * Reports one achievement the first time toby enters the trigger. It uses achievementIDIos on
 * iPhone, macOS and tvOS players and achievementIDAndroid on Android. It then destroys itself, so
 * the report happens once per scene load. On other platforms nothing is reported, but the object
 * is still destroyed.
 */
using UnityEngine;

public class TriggerAchievement : MonoBehaviour {

	GamecenterController gamecenterController;
	public string achievementIDIos;
	public string achievementIDAndroid;

	void Awake () {
		
		gamecenterController = GameObject.Find("GamecenterController")?.GetComponent<GamecenterController>();
		
		// The trigger handler calls through this field without a null check, so on Apple and
		// Android players the GamecenterController object must exist.
		if(gamecenterController == null) {
			Debug.LogError("No GamecenterController found!");
		}
	}

	void OnTriggerEnter2D(Collider2D other) {

		if(other.name == "toby") {

			if(Application.platform == RuntimePlatform.IPhonePlayer ||
			   Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
				gamecenterController.ReportAchievement(achievementIDIos);
			
			else if(Application.platform == RuntimePlatform.Android)
				gamecenterController.ReportAchievement(achievementIDAndroid);

			if(Application.platform == RuntimePlatform.IPhonePlayer ||
			   Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
				print("Reported achievement: "+achievementIDIos);
			
			else if(Application.platform == RuntimePlatform.Android)
				print("Reported achievement: "+achievementIDAndroid);

			Destroy(gameObject);
		}
	}
}
