/*
 * Dev menu button: on an OnLeftClick message it plays the attached AudioSource clip if there is
 * one, fires the Push animator trigger, and after delay seconds loads a scene chosen from this
 * GameObject's own name. Names 01 to 21 map to an LS_ scene pairing the previous and current
 * two-digit numbers, Menu maps to LS_00-00, and Test maps to _TESTScene.
 */
using UnityEngine;

public class __DevScene_buttonClick : MonoBehaviour {
	public float delay = 0.5f;


	private string nameOfClickedButton;
	private string newLevelToLoad;
	private Animator anim;

	
	void Start () {
		// Cached here because PlayPushAnimation uses it on every click.
		anim = gameObject.GetComponent<Animator>();
	}


	void PlayPushAnimation() {
		anim.SetTrigger("Push");
	}


	void LoadNewScene() {
		nameOfClickedButton = transform.gameObject.name;
		print(nameOfClickedButton);


		// Example: a button named 07 loads LS_06-07. Any other name leaves newLevelToLoad
		// unchanged, which is null on first use.
		switch (nameOfClickedButton) { // DEV testing buttons
			case "01":
				newLevelToLoad = "LS_00-01";
				break;
			
			case "02":
				newLevelToLoad = "LS_01-02";
				break;
			
			case "03":
				newLevelToLoad = "LS_02-03";
				break;

			case "04":
				newLevelToLoad = "LS_03-04";
				break;
			
			case "05":
				newLevelToLoad = "LS_04-05";
				break;
			
			case "06":
				newLevelToLoad = "LS_05-06";
				break;
			
			case "07":
				newLevelToLoad = "LS_06-07";
				break;
			
			case "08":
				newLevelToLoad = "LS_07-08";
				break;
			
			case "09":
				newLevelToLoad = "LS_08-09";
				break;
			
			case "10":
				newLevelToLoad = "LS_09-10";
				break;
			
			case "11":
				newLevelToLoad = "LS_10-11";
				break;
			
			case "12":
				newLevelToLoad = "LS_11-12";
				break;
			
			case "13":
				newLevelToLoad = "LS_12-13";
				break;
			
			case "14":
				newLevelToLoad = "LS_13-14";
				break;
			
			case "15":
				newLevelToLoad = "LS_14-15";
				break;
			
			case "16":
				newLevelToLoad = "LS_15-16";
				break;
			
			case "17":
				newLevelToLoad = "LS_16-17";
				break;
			
			case "18":
				newLevelToLoad = "LS_17-18";
				break;
			
			case "19":
				newLevelToLoad = "LS_18-19";
				break;
			
			case "20":
				newLevelToLoad = "LS_19-20";
				break;
			
			case "21":
				newLevelToLoad = "LS_20-21";
				break;
			
			case "Menu":
				newLevelToLoad = "LS_00-00";
				break;

			case "Test":
				newLevelToLoad = "_TESTScene";
				break;
		}


		print("New level to load = " + newLevelToLoad);
		Application.LoadLevel(newLevelToLoad);
	}


	void OnLeftClick() {
		if (GetComponent<AudioSource>() != null && GetComponent<AudioSource>().clip != null ) {
			GetComponent<AudioSource>().Play();
		}
		PlayPushAnimation();
		// Deferring the load gives the push animation and sound delay seconds to play before the
		// scene changes.
		Invoke("LoadNewScene", delay);
	}
}
