/*
 * When an object named "toby" enters the trigger, the boulder stops being kinematic so physics
 * moves it, with optional particles and camera shake.
 */
using UnityEngine;

public class L14_bouderTrigger : MonoBehaviour {

    public Rigidbody2D boulder;

    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    public ParticleSystem particles;

    void Awake()
    {
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "toby")
        {
            // Each entry repeats the effects, and the boulder simply stays non-kinematic.
            boulder.isKinematic = false;
            if (particles != null)
                particles.Play();
            if (camShake)
                cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);

        }
    }
}
