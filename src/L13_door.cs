/*
 * Moves a door between two marker positions, either at a constant speed or by easing. OpenDoor
 * plays the sound and particles and toggles the target between the markers, so calls alternate.
 * With returnBack set, it toggles again after returnDelay. Setting the trigger field opens the
 * door on the next Update.
 */
using UnityEngine;

public class L13_door : MonoBehaviour {

    public GameObject posA;
    public GameObject posB;

    private Vector2 positionA;
    private Vector2 positionB;

    private Vector2 targetPosition;

    public float moveSpeed = 1f;
    public float returnDelay = 2f;
    public bool trigger = false;
    public bool returnBack;
    public bool lerpMove = true;
    public ParticleSystem[] particles;

    public float stopAudioAfterDelay;

    float treshold = 0.02f;

    // Use this for initialization
    void Start ()
    {
        positionA = posA.transform.localPosition;
        positionB = posB.transform.localPosition;
        targetPosition = positionA;
    }
	
	// Update is called once per frame
	void Update ()
    {
        MoveDoor();

        if(trigger)
        {
            // Cleared before OpenDoor runs, so setting trigger once opens the door once.
            trigger = false;
            OpenDoor();
        }
    }

    void MoveDoor()
    {
        if(!lerpMove)
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, Time.deltaTime * moveSpeed);

        // Lerp
        else
        {
            // Lerp covers deltaTime times moveSpeed of the remaining gap each frame and never
            // closes it, so the door snaps into place within 0.02. Example: a gap of 1 with
            // moveSpeed 1 and deltaTime 0.02 moves 0.02 and leaves 0.98.
            if (Vector2.Distance(transform.localPosition, targetPosition) > treshold)
            {
                transform.localPosition = Vector2.Lerp(transform.localPosition, targetPosition, Time.deltaTime * moveSpeed);
            }
            else
                transform.localPosition = targetPosition;
            
        }
    }

    void ReturnDoor()
    {
        GetComponent<AudioSource>().Play();
        if (targetPosition == positionA)
            targetPosition = positionB;
        else
            targetPosition = positionA;
    }

    public void OpenDoor()
    {
        GetComponent<AudioSource>().Play();

        // stop audio after
        if(stopAudioAfterDelay > 0)
            Invoke("StopAudio", stopAudioAfterDelay);

        // play particles
        if (particles.Length > 0)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Play();
            }
        }

        // move door
        if (targetPosition == positionA)
            targetPosition = positionB;
        else
            targetPosition = positionA;

        // return back (if true)
        if (returnBack)
        {
            Invoke("ReturnDoor", returnDelay);
        }
    }

    void StopAudio()
    {
        GetComponent<AudioSource>().Stop();
    }

}
