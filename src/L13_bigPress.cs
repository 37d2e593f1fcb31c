/*
 * Drives a press between two marker positions and loops its sound only while it is between them.
 * RunPress sends an optional message (only when the press is at rest), sends the press toward posB
 * and shakes the camera once. ResetPosition waits two seconds, then snaps the press back to posA,
 * tells the gate to close, gives a small shake and re-arms the main shake.
 */
using UnityEngine;

public class L13_bigPress : MonoBehaviour {

    public GameObject posA;
    public GameObject posB;
    public GameObject objectToSendMessage;
    public string messageToSend;
    public GameObject gate;

    public float speed = 1;

    private Vector2 positionA;
    private Vector2 positionB;
    private Vector2 targetPosition;

    private bool isPressRunning = false;

    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    private bool isCamShaking = false;

    void Awake()
    {
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();

    }

	// Use this for initialization
	void Start () {
        // Marker positions are read once in Start, so moving the markers later has no effect.
        positionA = posA.transform.localPosition;
        positionB = posB.transform.localPosition;
        targetPosition = positionA;
	}
	
	// Update is called once per frame
	void Update () {
        LerpTransform();

        // The press counts as running whenever it sits on neither endpoint. MoveTowards lands
        // exactly on the target, so the press stops counting as running when it arrives.
        if (transform.localPosition == (Vector3)positionA || transform.localPosition == (Vector3)positionB)
        {
            isPressRunning = false;
        }
        else
            isPressRunning = true;

        if (isPressRunning && !GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().Play();
        else if (!isPressRunning)
            GetComponent<AudioSource>().Stop();
        
    }

    void LerpTransform()
    {
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, Time.deltaTime * speed);
    }

    public void RunPress()
    {
        // Send message to trigger
        if (objectToSendMessage != null && messageToSend != null && !isPressRunning)
            objectToSendMessage.SendMessage(messageToSend);

        // Move Press
        targetPosition = positionB;

        // Shake Cam
        if (camShake && !isCamShaking)
        {
            // Blocks further shakes from later RunPress calls until ResetPositionDelayed clears
            // the flag.
            isCamShaking = true;
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
        }
    }

    public void ResetPosition()
    {
        Invoke("ResetPositionDelayed", 2);
    }

    void ResetPositionDelayed()
    {
        targetPosition = positionA;
        // Snapping, rather than moving, keeps the press on an endpoint, so no running sound plays
        // on the way back.
        transform.localPosition = positionA;
        gate.SendMessage("CloseGate");
        cameraShaker.ShakeCam(0, 0.01f, 0.005f);
        isCamShaking = false;


    }

}
