/*
 * Moves a press along local x toward 6 in FixedUpdate while runPress is set, and keeps its
 * AudioSource at full volume only while it runs.
 */
using UnityEngine;

public class L15_pressController : MonoBehaviour
{

    public bool runPress = false;
    public float pressSpeed = 0.3f;

    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    public TimedCamShakeDust timedCamShake;


    void Awake()
    {
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }
    void FixedUpdate()
    {
        if (runPress)
        {
            GetComponent<AudioSource>().volume = 1;
            // Vector2.right times 6 is (6, 0), and the press advances pressSpeed units per second
            // until it stops there.
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, Vector2.right * 6, Time.fixedDeltaTime * pressSpeed);    
        }
        else
        {
            // The source is muted here, not stopped.
            GetComponent<AudioSource>().volume = 0;
        }
    }

    public void RunPress()
    {
        runPress = true;

        if (timedCamShake != null)
            timedCamShake.camShake = false;

        if (camShake)
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
    }

    public void StopPress()
    {
        runPress = false;
    }

    public void ResetPosition()
    {
        // After one second, the press stops and snaps back to the local origin.
        Invoke("ResetPos", 1);
    }

    void ResetPos()
    {
        runPress = false; 
        transform.localPosition = Vector2.zero;
    }

}
