/*
 * Makes a mole run away when the player enters: the runAway trigger fires, and the audio source
 * switches to the moleRun clip, played once instead of looping.
 */
using UnityEngine;

public class L02_mole02Controller : MonoBehaviour {

    Animator anim;
    public AudioClip moleRun;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
    }
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            anim.SetTrigger("runAway");
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().clip = moleRun;
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Play();
        }
    }
    public void PlayRunSound()
    {
        GetComponent<AudioSource>().Play();

    }
}
