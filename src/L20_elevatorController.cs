/*
 * Moves this object at moveSpeed units per second toward one of three stops. Each call to
 * RunElevator, or each tick of the trigger field, moves the target along A, B, C and then back to
 * A. position holds the stop as 1, 2 or 3, and a starting value of 0 is treated as stop 1.
 */
using UnityEngine;

public class L20_elevatorController : MonoBehaviour {
	public Transform posA;
	public Transform posB;
	public Transform posC;
	public int position;
	public bool trigger;

	public float moveSpeed = 1;

	private Transform targetPos;

	// Use this for initialization
	void Start () {
		if (position == 0) {
			position = 1;
		}

		if (position == 1) {
			targetPos = posA;
		} else if (position == 2) {
			targetPos = posB;
		} else if (position == 3) {
			targetPos = posC;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (trigger) {
			trigger = false;
			RunElevator();
		}

		// MoveTowards never overshoots, so the elevator settles exactly on the target. Assigning a
		// Vector2 sets the local z to 0.
		transform.localPosition = Vector2.MoveTowards (transform.localPosition, targetPos.localPosition, Time.deltaTime * moveSpeed);
	}

	public void RunElevator() {
		// From stop 3 it wraps to 1, so the cycle runs 1, 2, 3, 1.
		if (position == 3) {
			position = 1;
		} else {
			position++;
		}	

		if (position == 1) {
			targetPos = posA;
		} else if (position == 2) {
			targetPos = posB;
		} else if (position == 3) {
			targetPos = posC;
		}
	}
}
