/*
 * Makes bugs fly off a flower when the player touches it: every entry fires the bugsFly animator
 * trigger and plays its sound.
 */
using UnityEngine;

public class L01_bugFlower : MonoBehaviour {

    Animator anim;
    AudioSource audio;
	
    void Awake()
    {
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
    }

	void OnTriggerEnter2D(Collider2D other)
    {
      if (other.name == "toby")
        {
            anim.SetTrigger("bugsFly");
            audio.Play();
        }

    }
}
