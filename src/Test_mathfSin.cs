/*
 * Bobs the object vertically around local y 0, using y = sin(time × verticalSpeed) × range and
 * keeping its starting local x.
 */
using UnityEngine;

public class Test_mathfSin : MonoBehaviour {
	public float verticalSpeed = 0f;
	public float range = 0f;
	
	Vector2 tempPosition;

	void Start () {
		tempPosition = transform.localPosition;
	}
	
	void Update () {

		tempPosition.y = Mathf.Sin(Time.time*verticalSpeed)*range;

		// The Vector2 is widened to a Vector3 with z = 0, so local z is reset.
		transform.localPosition = tempPosition;
	}
}
