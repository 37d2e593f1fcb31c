using UnityEngine;

/// <summary>
/// The game's settings, read and written by the scripts. Touch controls are on for the phone
/// platforms.
/// </summary>
public static class _GAME_SETTINGS {

	public static bool touchControll = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	public static bool isPlayerAroundAnyButton = false;
	public static bool playSounds = true;
	public static bool playMusic = true;
	public static float playerMaxSpeed = 2f;
	public static bool showUnlockAllLevelsButton = false;
	public static bool showLevelPicker = false;
	public static bool showFPScounter = false;
}
