/*
 * Moves a child named "Tower" back and forth between two child markers, posA and posB. The target
 * flips every changePosDelay seconds with a sound, and Update pulls the tower toward it each
 * frame.
 */
using UnityEngine;

public class L08_movingTower3 : MonoBehaviour
{
	public AudioClip movingTower01;
	Transform tower;
	Transform target;
	Transform posA;
	Transform posB;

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

		Invoke ("ChangePosition", changePosDelay);
	}

	void Update ()
	{
		// With timeToMove at its default of 1 the tower snaps to the target. Smaller values ease
		// it there by a fixed fraction per frame.
		tower.position = Vector3.Lerp (tower.position, target.position, timeToMove);
	}

	void ChangePosition ()
	{
		GetComponent<AudioSource>().PlayOneShot(movingTower01, 1f);
		// Alternates 1 and 2, so the target goes A, B, A, B and so on.
		if (actualPosition == 2) {
			actualPosition = 1;
		} else {
			actualPosition += 1;
		}
		if (actualPosition == 1) {
			target = posA;
		} else if (actualPosition == 2) {
			target = posB;
		} else {
			print ("error in tower Positionnig");
		}

		Invoke ("ChangePosition", changePosDelay);

	}
}
