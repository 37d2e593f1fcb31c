/*
 * Menu button logic that plays its sound and then either starts over or continues. StartNewGame
 * zeroes the saved progress value and the creature flags, then loads the first level. StartGame
 * reads the progress value and loads the matching level. A click either shows the new-game prompt
 * or calls StartGame half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class startButton : MonoBehaviour {

	public GameObject _GM;

	public string LevelToLoad;
	public bool StartOverButton;

	public ExitControll exitControll;
	public GameObject newGameText;
	public GameObject _startButton;

	AudioSource audio;
	bool TouchControll;

	// Use this for initialization
	void Start () {
		// Every action method uses this cached AudioSource, so Start must run before any of them.
		audio = GetComponent<AudioSource> ();
		TouchControll = _GAME_SETTINGS.touchControll;

	}
	void Update () {

	}

	//click button
	void OnLeftClick()
	{
		// A start-over button only shows newGameText and hides the start button; otherwise
		// StartGame is called 0.5 s later.
		if(StartOverButton){
			audio.Play ();
			newGameText.SetActive (true);
			_startButton.SetActive (false);
		}else{
			audio.Play ();
			Invoke ("StartGame", .5f);
		}
	}

	//Main action !
	public void StartNewGame()
	{
		audio.Play ();

		// Zeroing this key makes a later StartGame choose the first level.
		PlayerPrefs.SetInt ("aa21d725xw7a", 0);
		// Clears creature1 through creature26, the keys SaveCreature writes.
		for (int i = 1; i <= 26; i++) {
			PlayerPrefs.SetInt ("creature" + i, 0);
		}
		Application.LoadLevel("LS_00-01");
	}

	public void StartGame()
	{
		audio.Play ();
		// GetInt returns 0 for a missing key, which loads LS_00-01, and 1 does the same. Higher
		// values map to one level each; for example, 5 loads LS_04-05. A value outside 0–21 keeps
		// whatever LevelToLoad already holds.
		int int_des = PlayerPrefs.GetInt ("aa21d725xw7a");
		if(int_des == 0) 	LevelToLoad = "LS_00-01";
		if(int_des == 1) 	LevelToLoad = "LS_00-01";
		if(int_des == 2) 	LevelToLoad = "LS_01-02";
		if(int_des == 3) 	LevelToLoad = "LS_02-03";
		if(int_des == 4) 	LevelToLoad = "LS_03-04";
		if(int_des == 5) 	LevelToLoad = "LS_04-05";
		if(int_des == 6) 	LevelToLoad = "LS_05-06";
		if(int_des == 7) 	LevelToLoad = "LS_06-07";
		if(int_des == 8) 	LevelToLoad = "LS_07-08";
		if(int_des == 9) 	LevelToLoad = "LS_08-09";
		if(int_des == 10) 	LevelToLoad = "LS_09-10";
		if(int_des == 11) 	LevelToLoad = "LS_10-11";
		if(int_des == 12) 	LevelToLoad = "LS_11-12";
		if(int_des == 13) 	LevelToLoad = "LS_12-13";
		if(int_des == 14) 	LevelToLoad = "LS_13-14";
		if(int_des == 15) 	LevelToLoad = "LS_14-15";
		if(int_des == 16) 	LevelToLoad = "LS_15-16";
		if(int_des == 17) 	LevelToLoad = "LS_16-17";
		if(int_des == 18) 	LevelToLoad = "LS_17-18";
		if(int_des == 19) 	LevelToLoad = "LS_18-19";
		if(int_des == 20) 	LevelToLoad = "LS_19-20";
		if(int_des == 21) 	LevelToLoad = "LS_20-21";

		Application.LoadLevel (LevelToLoad);
	}
}
