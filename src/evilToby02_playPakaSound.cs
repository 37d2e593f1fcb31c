/*
 * PlayPakaSound plays pakaSound once at full volume on the attached AudioSource.
 */
using UnityEngine;

public class evilToby02_playPakaSound : MonoBehaviour {
	public AudioClip pakaSound;
	

	public void PlayPakaSound() {
		GetComponent<AudioSource>().PlayOneShot(pakaSound, 1f);
	}
}
