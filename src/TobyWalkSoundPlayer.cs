/*
 * Plays a random footstep clip each time PlayWalkSound is called, and avoids playing the same clip
 * twice in a row when there is more than one.
 */
using UnityEngine;

public class TobyWalkSoundPlayer : MonoBehaviour {

	public AudioClip[] walkSounds;
	int prevRandNum;
	int randNum;

	AudioSource audioSource;

	public float volume = 1;
	
	void Awake () {

		audioSource = GetComponent<AudioSource>();
	
	}
	
	void Start () {
		prevRandNum = 0;
	}

	void Update () {

	}

	public void PlayWalkSound () {

		if(walkSounds.Length > 0) {
			randNum = Random.Range(0, walkSounds.Length);

			// A repeat moves to the next clip, or back one if it was the last. For example, with 3
			// clips and a previous clip of 2, a draw of 2 becomes 1. With a single clip the repeat
			// stays.
			if(randNum == prevRandNum && randNum < walkSounds.Length-1) {
				randNum ++;
			}
			else if(randNum == prevRandNum && randNum == walkSounds.Length-1 && randNum > 0) {
				randNum --;
			}	

			prevRandNum = randNum;
			audioSource.PlayOneShot(walkSounds[randNum], volume);
		
		}	
	}
}
