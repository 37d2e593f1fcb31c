/*
 * Plays sound 6 of the main audio player when the body's horizontal speed drops between physics
 * steps while still above 1.1. isPlayedSound blocks repeats for one second.
 */
using UnityEngine;

public class L18_beranidloSoundPlayer : MonoBehaviour {

	public MainAudioPlayer _mainAudioPlayer;
	private float actualVelocity;
	private float prevVelocity;
	private bool isPlayedSound;

	void Awake () {
		// Stores the signed x velocity, while FixedUpdate compares absolute values.
		actualVelocity = GetComponent<Rigidbody2D> ().velocity.x;
		prevVelocity = actualVelocity;
	}

	void FixedUpdate () {
		if (_mainAudioPlayer != null) {
			actualVelocity = Mathf.Abs (GetComponent<Rigidbody2D> ().velocity.x);
			// Example: speed 3 then 2.5 is falling and above 1.1, so the sound plays. A drop from
			// 1.5 to 1.0 does not, because 1.0 is at or below 1.1.
			if (!isPlayedSound && actualVelocity < prevVelocity && actualVelocity > 1.1f) {
				isPlayedSound = true;
				Invoke ("IsPlayedSoundFalse", 1f);
				_mainAudioPlayer.PlaySound (6);
			}
			// Updated every step, so the next comparison always uses the latest speed, even during
			// the one-second block.
			prevVelocity = actualVelocity;
		}
	}

	void IsPlayedSoundFalse () {
		isPlayedSound = false;
	}
}
