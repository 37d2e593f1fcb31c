/*
 * Sets the global playMusic flag from int_des, which is zero here.
 */
using UnityEngine;

public class MusicVolume : MonoBehaviour {

	void Awake () {
		int int_des = 0;
		_GAME_SETTINGS.playMusic = (int_des!=0);
		
		if (int_des!=0) {
			GetComponent<AudioSource> ().volume = 0;
		}
	}
}
