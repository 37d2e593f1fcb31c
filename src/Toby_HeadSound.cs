/*
 * Plays this object's audio when any collider other than toby enters its trigger while the
 * assigned player controller reports not grounded, and logs that collider's name.
 */
using UnityEngine;

public class Toby_HeadSound : MonoBehaviour {

	public PlayerControllerTouchLayer tobyController;
	AudioSource aud;

	void Awake () {
		aud = GetComponent<AudioSource>();
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			return;
		}
		
		print(other.name);
		PlaySound();
	}

	void PlaySound () {

		if(aud != null && tobyController.grounded == false) {
			aud.Play();
		}

	}
	
}
