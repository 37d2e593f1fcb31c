/*
 * Destroys any object that enters this trigger. When that object is Toby, it first increments the
 * death count stored in PlayerPrefs and reports a platform achievement once the count reaches 100.
 */
using UnityEngine;

public class simpleDestroyer : MonoBehaviour {
    
    private GamecenterController gamecenterController;

    void Awake() {
        gamecenterController = GameObject.Find("GamecenterController").GetComponent<GamecenterController>();
        if (gamecenterController == null) {
            Debug.LogError("No GamecenterController found!");
           
        }
    }

	void OnTriggerEnter2D (Collider2D other  ) {
	
		if ( other.name == "toby" ) {
            int deaths = PlayerPrefs.GetInt("deaths");
            deaths++;
            // Because the check is >=, the achievement is reported on the 100th death and on every
            // death after it. GetInt gives 0 when no count has been stored yet.
            if(deaths >= 100) {
                if (Application.platform == RuntimePlatform.OSXPlayer|| Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.tvOS) {
                    gamecenterController.ReportAchievement ("grp.toby.0005");
                }
                if (Application.platform == RuntimePlatform.Android ) {
                    gamecenterController.ReportAchievement ("ACHIEVEMENT_ID_PLACEHOLDER");
                }
            }
			print ("DeathCount: "+deaths);
                PlayerPrefs.SetInt("deaths", deaths);
		}
		
				
		Destroy(other.gameObject);
	}
	
	
	
}
