/*
 * Plays the attached AudioSource when toby enters. With playOnce set, only the first entry plays.
 */
using UnityEngine;

public class Trigger_Audio : MonoBehaviour {

	public bool playOnce;
	bool playedAlready;

	void OnTriggerEnter2D(Collider2D other) {

		if(other.name == "toby" && GetComponent<AudioSource>() != null) {
			if(playOnce && playedAlready) {
				return;
			}
			playedAlready = true;
			GetComponent<AudioSource>().Play();
		}
	}
}
