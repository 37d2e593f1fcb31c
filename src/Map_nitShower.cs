/*
 * Enables or disables its own ring sprite and the Map_sheet_31 child sprite once, by whether the
 * parent LevelMenu_Button is unlocked. This runs in Start, after Awake has run on the scene's
 * objects, so isUnlocked has already been set there.
 */
using UnityEngine;

public class Map_nitShower : MonoBehaviour {
	
	LevelMenu_Button button;
	SpriteRenderer ringRend;
	SpriteRenderer nitRend;
	
	void Start () {
		button = transform.parent.GetComponent<LevelMenu_Button>();
		ringRend = GetComponent<SpriteRenderer>();
		nitRend = transform.Find("Map_sheet_31").GetComponent<SpriteRenderer>();
		
		if(button.isUnlocked) {
			ringRend.enabled = true;
			nitRend.enabled = true;
		} else {
			ringRend.enabled = false;
			nitRend.enabled = false;
		}
		
	}
	
}
