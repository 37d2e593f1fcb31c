/*
 * Collapses a platform when "toby" enters. It plays a sound, sets the "shake" trigger and can
 * shake the camera, then sets "fall" after fallDelay seconds.
 */
using UnityEngine;

public class L14_collapsePlatfController : MonoBehaviour {

    Animator anim;

    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    bool isAnimating = false;

    public float fallDelay = 2;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "toby")
        {
            // Reacts only while layer 0 is in the idle state. isAnimating also blocks a second
            // start for one second after the first.
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("L14_collapsPlatf_idle") && !isAnimating)
            {
                isAnimating = true;
                Invoke("IsAnimatingFalse", 1f); // I need that the animation fully ends
                Shake();
                Invoke("Fall", fallDelay);
                

            }
        }
    }


    void Shake()
    {
        // The sound is optional, so platforms without an AudioSource still collapse.
        if (GetComponent<AudioSource>() != null)
            GetComponent<AudioSource>().Play();
        anim.SetTrigger("shake");
        if (camShake)
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
    }

    void IsAnimatingFalse()
    {
        isAnimating = false;
    }

    void Fall()
    {
        anim.SetTrigger("fall");
    }
}
