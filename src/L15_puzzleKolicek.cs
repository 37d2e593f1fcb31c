/*
 * A part that slides vertically between two local heights, easing there each frame with Lerp.
 * State 1 is its starting y; state 0 is 0.12 units away. SwitchKolicek picks the target, and
 * values other than 0 and 1 are ignored.
 */
using UnityEngine;

public class L15_puzzleKolicek : MonoBehaviour {

	private float position1;
	private float position0;
	private float targetPosition;
	public float moveSpeed = 1f;
	public int state = 1;
	private int scaleSwitch = 1;

	void Awake () {
		// A negative y scale flips the offset, so a mirrored part moves 0.12 the other way along
		// local y.
		if (transform.localScale.y < 0f) {
			scaleSwitch *= -1;
		}
		position1 = transform.localPosition.y;
		position0 = transform.localPosition.y + 0.12f * scaleSwitch;
		targetPosition = position1;
	}

	void Update () {
		float newPosition = Mathf.Lerp (transform.localPosition.y, targetPosition, Time.deltaTime * moveSpeed);
		var newPos = new Vector3 (transform.localPosition.x, newPosition, transform.localPosition.z);
		transform.localPosition = newPos;
	}

	public void SwitchKolicek (int stat) {
		if (stat == 1) {
			state = 1;
			targetPosition = position1;
		}
		if (stat == 0) {
			state = 0;
			targetPosition = position0;
		}
	}
}
