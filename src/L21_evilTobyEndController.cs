/*
 * Walks three evilTobyController figures into place when this object starts, then poses them. The
 * goodEnd flag picks the final pose. Each figure has its own speed and timings: StopMoving halts
 * it, the run animation ends a little later, and a later call sets either the worshiping pose or
 * the goodEndIdle trigger. Both branches use the same movement timings and differ only in the pose
 * and when it starts.
 */
using UnityEngine;

public class L21_evilTobyEndController : MonoBehaviour {
	public evilTobyController evilTobyControl;
	public evilTobyController evilTobyControl2;
	public evilTobyController evilTobyControl3;

	public bool goodEnd;

	// Use this for initialization
	void Start () {
		if (goodEnd == true) {
			// First figure: speed -2, stops at 3.5 s, run animation off at 4.4 s, idle at 5 s.
			evilTobyControl.moveSpeed = -2;
			evilTobyControl.moving = true;
			evilTobyControl.anim.SetBool ("run2", true);
			Invoke ("StopMoving", 3.5f);
			Invoke ("StartGoodEndIdle", 5);
			
			
			// Second figure: stops at 5.1 s, run animation off at 5.8 s, idle at 6 s.
			evilTobyControl2.moveSpeed = -1.5f;
			evilTobyControl2.moving = true;
			evilTobyControl2.anim.SetBool ("run2", true);
			Invoke ("StopMoving2", 5.1f);
			Invoke ("StartGoodEndIdle2", 6f);
			
			
			// Third figure: speed 2.2, stops at 2.8 s, run animation off at 3.5 s, idle at 4 s.
			evilTobyControl3.moveSpeed = 2.2f;
			evilTobyControl3.moving = true;
			evilTobyControl3.anim.SetBool ("run2", true);
			Invoke ("StopMoving3", 2.8f);
			Invoke ("StartGoodEndIdle3", 4f);
		} else {
			evilTobyControl.moveSpeed = -2;
			evilTobyControl.moving = true;
			evilTobyControl.anim.SetBool ("run2", true);
			Invoke ("StopMoving", 3.5f);
			// In this branch the poses start one second later than in the good end: at 6, 7 and 5
			// s.
			Invoke ("StartWorshiping", 6f);
			
			evilTobyControl2.moveSpeed = -1.5f;
			evilTobyControl2.moving = true;
			evilTobyControl2.anim.SetBool ("run2", true);
			Invoke ("StopMoving2", 5.1f);
			Invoke ("StartWorshiping2", 7f);
			
			evilTobyControl3.moveSpeed = 2.2f;
			evilTobyControl3.moving = true;
			evilTobyControl3.anim.SetBool ("run2", true);
			Invoke ("StopMoving3", 2.8f);
			Invoke ("StartWorshiping3", 5f);
		}
	}

	void StopMoving () {
		evilTobyControl.moving = false;
		Invoke ("StopAnimRun", 0.9f);
	}

	void StopAnimRun () {
		evilTobyControl.anim.SetBool ("run2", false);
	}

	void StartWorshiping () {
		evilTobyControl.anim.SetBool ("worshiping", true);
	}

	void StopMoving2 () {
		evilTobyControl2.moving = false;
		Invoke ("StopAnimRun2", 0.7f);
	}

	void StopAnimRun2 () {
		evilTobyControl2.anim.SetBool ("run2", false);
	}

	void StartWorshiping2 () {
		evilTobyControl2.anim.SetBool ("worshiping", true);
	}

	void StopMoving3 () {
		evilTobyControl3.moving = false;
		Invoke ("StopAnimRun3", 0.7f);
	}

	void StopAnimRun3 () {
		evilTobyControl3.anim.SetBool ("run2", false);
	}

	void StartWorshiping3 () {
		evilTobyControl3.anim.SetBool ("worshiping", true);
	}

	void StartGoodEndIdle () {
		evilTobyControl.anim.SetTrigger ("goodEndIdle");
	}

	void StartGoodEndIdle2 () {
		evilTobyControl2.anim.SetTrigger ("goodEndIdle");
	}

	void StartGoodEndIdle3 () {
		evilTobyControl3.anim.SetTrigger ("goodEndIdle");
	}
}
