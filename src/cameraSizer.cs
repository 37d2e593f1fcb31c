/*
 * Eases the attached camera's orthographic size toward the size set by SetCameraSize, which starts
 * as startSize (3.5 if left at 0).
 */
using UnityEngine;

public class cameraSizer : MonoBehaviour {
	public float sizeSpeed;
	public float startSize;

	private float actualCameraSize;


	void Start () {
		if (startSize == 0) {
			startSize = 3.5f;
		}

		if (actualCameraSize == 0) {
			actualCameraSize = startSize;
		}
	}
	

	void Update () {
		// Each frame closes sizeSpeed of the remaining gap: with 0.1, a size of 3.5 moves toward
		// 5.5 by 0.2.
		GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, actualCameraSize, sizeSpeed);
	}


	public void SetCameraSize(float newSize) {
		actualCameraSize = newSize;
	}
}
