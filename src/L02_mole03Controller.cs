/*
 * Gives other scripts or events public calls that start the mole's run animation, play its run
 * sound, or switch the audio source to the squeek clip.
 */
using UnityEngine;

public class L02_mole03Controller : MonoBehaviour
{

    Animator anim;
    public AudioClip squeek;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
    }

   public void RunAnimation()
    {
        anim.SetTrigger("run");
    }
    public void PlayRunSound()
    {
        GetComponent<AudioSource>().Play();

    }
    public void PlaySqueekSound()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = squeek;
        GetComponent<AudioSource>().Play();
    }
}
