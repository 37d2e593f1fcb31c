/*
 * Plays this object's AudioSource whenever an object named barrel enters its trigger.
 */
using UnityEngine;

public class L20_splashSoundPlayer : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "barrel") {
			GetComponent<AudioSource>().Play ();
		}
	}
}
