/*
 * Cycles a child named "Tower" through child markers posA, posB, posC and posD, then back to posA.
 * Every changePosDelay seconds ChangePosition plays a sound and picks the next marker, and Update
 * pulls the tower toward the current target each frame.
 */
using UnityEngine;

public class L08_movingTower : MonoBehaviour
{
	public AudioClip movingTower01;
	Transform tower;
	Transform target;
	Transform posA;
	Transform posB;
	Transform posC;
	Transform posD;

	public float timeToMove = 1;
	public float changePosDelay = 1;
	/// <summary>
	/// Starts at 1 to match the initial target posA, so the first switch goes to posB.
	/// </summary>
	int actualPosition = 1;



	// Use this for initialization
	void Start ()
	{
		tower = transform.Find ("Tower");

		target = transform.Find ("posA");
		posA = transform.Find ("posA");
		posB = transform.Find ("posB");
		posC = transform.Find ("posC");
		posD = transform.Find ("posD");

		Invoke ("ChangePosition", changePosDelay);
	}

	void Update ()
	{
		// The blend factor is not scaled by time. With the default of 1 the tower jumps to the
		// target at once, and smaller values ease it in at a pace that depends on frame rate.
		tower.position = Vector3.Lerp (tower.position, target.position, timeToMove);
	}

	void ChangePosition ()
	{
		GetComponent<AudioSource>().PlayOneShot(movingTower01, 1f);
		// Wraps 4 back to 1, giving the loop A, B, C, D, A.
		if (actualPosition == 4) {
			actualPosition = 1;
		} else {
			actualPosition += 1;
		}

		if (actualPosition == 1) {
			target = posA;
		}
		else if (actualPosition == 2) {
			target = posB;
		}
		else if (actualPosition == 3) {
			target = posC;
		}
		else if (actualPosition == 4) {
			target = posD;
		}
		else {
			print ("error in tower Positionnig");
		}

		// Rescheduling itself keeps the cycle running for as long as the component is active.
		Invoke ("ChangePosition", changePosDelay);

	}
}
