/*
 * A gate that moves between local positions A and B with MoveTowards. GateOpen heads to B at
 * gateSpeedUp; GateClose heads to A at the slower gateSpeedDown. On reaching B, MoveGate turns it
 * back toward A at whatever speed is current. Update sets the audio volume each frame by whether y
 * changed since the last frame.
 */
using UnityEngine;

public class L15_slowGateController : MonoBehaviour {

	public Transform gatePosA;
	public Transform gatePosB;
	public float gateSpeedUp = 0.3f;
	public float gateSpeedDown = 0.1f;
	private float gateSpeed;
	private Vector2 targetPosition;
	private float positionDelta;
	private float lastPosY;

	void Awake () {
		gateSpeed = gateSpeedUp;
		targetPosition = gatePosA.localPosition;
		lastPosY = transform.localPosition.y;
	}

	void Update () {
		positionDelta = Mathf.Abs (transform.localPosition.y - lastPosY);
		lastPosY = transform.localPosition.y;
		// Exact float comparison, so any vertical movement counts as moving; x-only motion counts
		// as still.
		if (positionDelta == 0) {
			GetComponent<AudioSource> ().volume = 0f;
		} else {
			GetComponent<AudioSource> ().volume = 0.7f;
		}
		MoveGate ();
	}

	void MoveGate () {
		// Once at B, the target flips to A but gateSpeed is not changed. After GateOpen, the gate
		// therefore returns at gateSpeedUp.
		if (transform.localPosition == gatePosB.localPosition) {
			targetPosition = gatePosA.localPosition;
		}
		transform.localPosition = Vector2.MoveTowards (transform.localPosition, targetPosition, Time.deltaTime * gateSpeed);
	}

	public void GateOpen () {
		GetComponent<AudioSource> ().volume = 0.7f;
		GetComponent<AudioSource> ().pitch = 1.1f;
		gateSpeed = gateSpeedUp;
		targetPosition = gatePosB.localPosition;
	}

	public void GateClose () {
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().pitch = 0.9f;
		gateSpeed = gateSpeedDown;
		targetPosition = gatePosA.localPosition;
	}
}
