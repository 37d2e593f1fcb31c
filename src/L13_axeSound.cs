/*
 * Plays the assigned whoosh clip once on this object's AudioSource, on top of any sound already
 * playing.
 */
using UnityEngine;

public class L13_axeSound : MonoBehaviour {

    public AudioClip whooshSound;

	public void PlayWhooshSound()
    {
        GetComponent<AudioSource>().PlayOneShot(whooshSound);
    }
}
