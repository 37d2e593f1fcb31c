/*
 * Eases lano1's local position toward posA, or toward posB once SpustitLano has run; that call
 * also opens the linked door. Setting trigger runs SpustitLano once on the next frame.
 * ReleaseLano2 plays the AudioSource and makes lano2 non-kinematic so physics moves it.
 */
using UnityEngine;

public class L04_kyblLanoController : MonoBehaviour {

    public Transform posA;
    public Transform posB;

    public Transform lano1;

    public Door2Controller door;
    public Rigidbody2D lano2;

    Transform targetPos;
	public float moveSpeed = 0.1f;

	public bool trigger;

	void Awake () {

        targetPos = posA;


    }
	
	// Update is called once per frame
	void Update () {

		if (trigger)
		{
			trigger = false;
			SpustitLano();
		}
        
        lano1.localPosition = Vector2.Lerp(lano1.localPosition, targetPos.localPosition, Time.deltaTime * moveSpeed);

    }

    public void SpustitLano()
    {
        targetPos = posB;
        door.OpenDoor();
    }

    public void ReleaseLano2()
    {
        GetComponent<AudioSource>().Play();
        lano2.isKinematic = false;   
    }
}
