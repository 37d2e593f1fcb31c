/*
 * Turns the brake sound on and off through volume alone (1 or 0), without starting or stopping
 * playback.
 */
using UnityEngine;

public class L16_brakeSoundPlayer : MonoBehaviour {

	public void PlaySound () {
		this.GetComponent<AudioSource> ().volume = 1f;
	}

	public void StopSound () {
		this.GetComponent<AudioSource> ().volume = 0f;
	}

}
