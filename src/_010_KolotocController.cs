/*
 * Each physics step sets the attached Rigidbody2D's angular velocity to rotateSpeed, negated when
 * directionRight is false.
 */
using UnityEngine;


public class _010_KolotocController : MonoBehaviour {
	public float rotateSpeed = 1f;
	public bool directionRight = true;


	void FixedUpdate () {
		if (directionRight == true) {
			GetComponent<Rigidbody2D>().angularVelocity = rotateSpeed;
		} else {
			GetComponent<Rigidbody2D>().angularVelocity = -rotateSpeed;
		}
	}
}
