/*
 * Cycles a child named "Tower" through three child markers in the order posA, posB, posC and back
 * to posA. The target changes every changePosDelay seconds with a sound, and Update moves the
 * tower toward it each frame.
 */
using UnityEngine;

public class L08_movingTower2 : MonoBehaviour
{
	public AudioClip movingTower01;
	Transform tower;
	Transform target;
	Transform posA;
	Transform posB;
	Transform posC;

	public float timeToMove = 1;
	public float changePosDelay = 1;
	int actualPosition = 1;

	// Use this for initialization
	void Start ()
	{
		tower = transform.Find ("Tower");

		target = transform.Find ("posA");
		posA = transform.Find ("posA");
		posB = transform.Find ("posB");
		posC = transform.Find ("posC");

		Invoke ("ChangePosition", changePosDelay);
	}

	void Update ()
	{
		// A blend factor of 1, the default, snaps the tower to the target. Values below 1 ease it
		// toward the target, and that ease is not scaled by deltaTime.
		tower.position = Vector3.Lerp (tower.position, target.position, timeToMove);
	}

	void ChangePosition ()
	{
		GetComponent<AudioSource>().PlayOneShot(movingTower01, 1f);
		// Wraps 3 back to 1. Because the counter starts at 1, the first switch targets posB.
		if (actualPosition == 3) {
			actualPosition = 1;
		} else {
			actualPosition += 1;
		}
		if (actualPosition == 1) {
			target = posA;
		} else if (actualPosition == 2) {
			target = posB;
		} else if (actualPosition == 3) {
			target = posC;
		} else {
			print ("error in tower Positionnig");
		}

		// The method reschedules itself each time, which keeps the loop going.
		Invoke ("ChangePosition", changePosDelay);

	}
}
