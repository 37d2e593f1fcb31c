/*
 * Plays audioClips[index] once; the Sounds overload uses enum order, so BUTTON is 0 and BUTTONNEW
 * is 1.
 */
using UnityEngine;

public class MainAudioPlayer : MonoBehaviour {

	public enum Sounds { BUTTON, BUTTONNEW }

	public AudioClip[] audioClips;
	
	

	public void PlaySound(int index) {
		GetComponent<AudioSource>().PlayOneShot(audioClips[index]);
	}

	public void PlaySound(Sounds sound) {
		PlaySound((int)sound);
	}
}
