using UnityEngine;

/// <summary>
/// On the object "GamecenterController": signs the local player in to the platform's achievement
/// service and reports achievements complete. Reporting one again does no harm.
/// </summary>
public class GamecenterController : MonoBehaviour {

	void Awake () {
		Social.localUser.Authenticate(success => print("Authenticated: " + success));
	}

	public void ReportAchievement(string achievementID) {
		Social.ReportProgress(achievementID, 100.0, success => print("Achievement " + achievementID + " reported: " + success));
	}
}
