using UnityEngine;

/// <summary>
/// On toby's child "cameraTobyFollowObject": keeps the camera target at toby's x plus the offset it
/// had at Start, so it does not swap sides when toby turns. The y is left to the player controller.
/// </summary>
public class cameraTobyPositioning : MonoBehaviour {

	Transform toby;
	float offsetX;

	void Start () {
		toby = transform.parent;
		offsetX = transform.position.x - toby.position.x;
	}

	void LateUpdate () {
		transform.position = new Vector3(toby.position.x + offsetX, transform.position.y, transform.position.z);
	}
}
