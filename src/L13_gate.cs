/*
 * Slides a gate at a constant speed between two marker positions, starting at posA. CloseGate
 * heads for posB with an optional sound, and OpenGate heads back to posA after 0.1 seconds.
 */
using UnityEngine;

public class L13_gate : MonoBehaviour {

    public GameObject posA;
    public GameObject posB;

    public float speed = 1;

    private Vector2 positionA;
    private Vector2 positionB;
    private Vector2 targetPosition;

    // Use this for initialization
    void Start () {
        positionA = posA.transform.localPosition;
        positionB = posB.transform.localPosition;
        targetPosition = positionA;

    }
	
	// Update is called once per frame
	void Update () {
        LerpTransform();
    }

    void LerpTransform()
    {
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, Time.deltaTime * speed);
    }

    public void CloseGate()
    {
        // The AudioSource is optional here, so gates without one still move.
        if (GetComponent<AudioSource>() != null)
            GetComponent<AudioSource>().Play();
        targetPosition = positionB;
    }

    public void OpenGate()
    {
        Invoke("OpenGateDelayed", 0.1f);
    }

    void OpenGateDelayed()
    {
        targetPosition = positionA;
    }

}
