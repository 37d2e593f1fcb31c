/*
 * Moves two elevators up and down toward heights taken from three marker objects. Only Y follows
 * the target while each elevator keeps its own X, and the second elevator moves at half the speed.
 * ChangeTargetPos plays the attached sound if there is one and switches between two layouts. In
 * one, both elevators aim for posA. In the other, elevator1 aims for posB and elevator2 for posC.
 */
using UnityEngine;

public class L12_elevatorLerp : MonoBehaviour
{
	public GameObject elevator1;
	public GameObject elevator2;
	public GameObject posA;
	public GameObject posB;
	public GameObject posC;
	Vector2 targetPosition1;
	Vector2 targetPosition2;
	Vector2 positionA;
	Vector2 positionB;
	Vector2 positionC;
	public float speed = 1f;

	// Use this for initialization
	void Start ()
	{
		positionA = posA.transform.position;
		positionB = posB.transform.position;
		positionC = posC.transform.position;
		targetPosition1 = positionA;
		targetPosition2 = positionA;
	}
	
	// Update is called once per frame
	void Update ()
	{
		LerpElevators ();
	}

	void LerpElevators()
	{
		// Frame-rate dependent easing. At speed 1 and 60 fps, each frame closes about 1/60 of the
		// remaining vertical gap.
		elevator1.transform.position = Vector2.Lerp (elevator1.transform.position, new Vector2 (elevator1.transform.position.x, targetPosition1.y), speed * Time.deltaTime);
		// Half the rate, so at 60 fps with speed 1 this elevator closes about 1/120 of its gap per
		// frame.
		elevator2.transform.position = Vector2.Lerp (elevator2.transform.position, new Vector2 (elevator2.transform.position.x, targetPosition2.y), (speed / 2) * Time.deltaTime);

	}

	public void ChangeTargetPos()
	{
		if (GetComponent<AudioSource> () != null) {
			GetComponent<AudioSource> ().Play ();
		}

		// The layout is read from elevator1's target alone, since both targets always change
		// together.
		if (targetPosition1 == positionA) {
			targetPosition1 = positionB;
			targetPosition2 = positionC;
		} else {
			targetPosition1 = positionA;
			targetPosition2 = positionA;
		}
	}
}
