/*
 * Restarts this object's AudioSource when called, and does nothing if none is attached.
 */
using UnityEngine;

public class L14_fallingRockSound : MonoBehaviour {

	public void PlaySound ()
    {
        if (GetComponent<AudioSource>() != null)
            GetComponent<AudioSource>().Play();
    }
}
