/*
 * Toggle handlers for UI that flip the shared _GAME_SETTINGS sound and music flags.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_SoundEffectsSwitcher : MonoBehaviour {
	public Toggle checkboxMusic;
	public Toggle checkboxVolume;


	void Awake () {
	}


	public void AudioSwitchOnOff() {
		if (_GAME_SETTINGS.playSounds == true) {
			_GAME_SETTINGS.playSounds = false;
		} else {
			_GAME_SETTINGS.playSounds = true;
		}
		print(_GAME_SETTINGS.playSounds);

		// Sound is applied by setting the global AudioListener volume to 0 or 1; the music flag is
		// only flipped and printed here.
		if (_GAME_SETTINGS.playSounds == false) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = 1f;
		}
	}


	public void MusicTurnOnOff() {
		if (_GAME_SETTINGS.playMusic == true) {
			_GAME_SETTINGS.playMusic = false;
		} else {
			_GAME_SETTINGS.playMusic = true;
		}
		print(_GAME_SETTINGS.playMusic);
	}
}
