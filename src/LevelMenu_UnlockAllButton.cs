/*
 * Shows or hides the unlock and reset buttons together from one setting. They write 21 or 1 to the
 * PlayerPrefs key that the level menu reads as its unlocked count, then reload Level_Select.
 */
using UnityEngine;

public class LevelMenu_UnlockAllButton : MonoBehaviour {
	public GameObject unlockAllLevelsButton;
	public GameObject resetAllLevelsButton;
	
	// Use this for initialization
	void Awake () {
		unlockAllLevelsButton.SetActive(_GAME_SETTINGS.showUnlockAllLevelsButton);
		resetAllLevelsButton.SetActive(_GAME_SETTINGS.showUnlockAllLevelsButton);
	}
	
	public void UnlockAllLevels () {
		PlayerPrefs.SetInt("aa21d725xw7a", 21);
		
		Application.LoadLevel("Level_Select");
	}
	
	public void ResetAllLevels () {
		PlayerPrefs.SetInt("aa21d725xw7a", 1);
		
		Application.LoadLevel("Level_Select");
	}
}
