/*
 * Drops a separate falling-rock animator when "toby" enters. After fallDelay it sets "fall" and
 * can shake the camera, and after fallDelay plus respawnDelay it sets "respawn".
 */
using UnityEngine;

public class L14_fallRockTrigger : MonoBehaviour {

    public Animator fallingRockAnim;

    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    bool isAnimating = false;

    public float fallDelay = 1;
    public float respawnDelay = 2;

    void Awake()
    {
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            // Starts only while the rock's layer 0 is idle, and isAnimating blocks another start
            // for one second after the first.
            if (fallingRockAnim.GetCurrentAnimatorStateInfo(0).IsName("fallingRock_idle") && !isAnimating)
            {
                isAnimating = true;
                Invoke("IsAnimatingFalse", 1f); // I need that the animation fully ends
                Invoke("SetTriggerToFall", fallDelay);
                // With the default values, the fall comes one second after entry and the respawn
                // three seconds after entry.
                Invoke("SetTriggerToRespawn", fallDelay + respawnDelay);
            }
        }
    }


    void IsAnimatingFalse()
    {
        isAnimating = false;
    }

    void SetTriggerToFall()
    {
        fallingRockAnim.SetTrigger("fall");
        if (camShake)
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
    }

    void SetTriggerToRespawn()
    {
        fallingRockAnim.SetTrigger("respawn");
    }
}
