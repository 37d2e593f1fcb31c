/*
 * Shows the DevMenu child only when showLevelPicker is on, finding the child by name if it is not
 * assigned.
 */
using UnityEngine;

public class LevelPicker : MonoBehaviour {
	
	public GameObject devMenu;
	
	void Awake() {
		if(devMenu == null)
			devMenu = transform.Find("DevMenu").gameObject;
		
		if(_GAME_SETTINGS.showLevelPicker)
			devMenu.SetActive(true);
		else
			devMenu.SetActive(false);
	}
	
}
