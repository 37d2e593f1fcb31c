/*
 * A seesaw that rotates about z between 15 and -8 degrees at rotateSpeed degrees per second.
 * MoveHoupacka toggles the target.
 */
using UnityEngine;

public class L18_017_houpackaController : MonoBehaviour {

	private Quaternion rot0;
	private Quaternion rot1;
	private Quaternion targetRot;
	public float rotateSpeed = 15f;

	void Start () {
		rot0.eulerAngles = new Vector3 (0f, 0f, 15f);
		rot1.eulerAngles = new Vector3 (0f, 0f, -8f);
		targetRot = rot0;
	}

	void FixedUpdate () {
		Rotate ();
	}

	public void MoveHoupacka () {
		// Compares the stored target itself, so the toggle always alternates between the two
		// angles.
		if (targetRot == rot0) {
			targetRot = rot1;
		} else {
			targetRot = rot0;
		}
	}

	void Rotate () {
		// Volume is 1 while rotating and drops to 0 once the target is reached.
		if (transform.rotation != targetRot) {
			GetComponent<AudioSource>().volume = 1f;
		} else {
			GetComponent<AudioSource>().volume = 0f;
		}
		transform.rotation = Quaternion.RotateTowards (transform.rotation, targetRot, Time.deltaTime * rotateSpeed);
	}

}
