/*
 * Drives a character through the Animator on its skeleton child. The public methods, reached by
 * SendMessage from the trigger scripts, fire animation triggers and can schedule the start of
 * movement and the hiding of the object. Once moving is set, each physics step holds horizontal
 * velocity at moveSpeed and keeps the current vertical velocity.
 */
using UnityEngine;

public class evilTobyController : MonoBehaviour {
	public Animator anim;
	public bool moving;
	public float moveSpeed = 1f;
	public float movingDelay = 0.9f;
	public bool hideEvilTobyAfterDelay;
	public float hideDelay = 2f;
	public string animationName;
	public bool animationKingIdle1;
	public bool animationKingFallen;

	void Awake () {
		// Requires a child named skeleton with an Animator; a non-empty animationName names an
		// Animator bool that is switched on at start.
		anim = transform.Find("skeleton").GetComponent<Animator>();
		if (animationName.Length > 0) {
			transform.Find("skeleton").GetComponent<Animator>().SetBool(animationName, true);
		}
	}
	

	void FixedUpdate () {
		// These bools are applied again every physics step, so turning one on while running takes
		// effect; nothing here ever clears them.
		if (animationKingIdle1 == true) {
			anim.SetBool("kingIdle", true);
		}
		if (animationKingFallen == true) {
			anim.SetBool("kingFallen", true);
		}

		MoveEvilToby();
	}


	void MoveEvilToby () {
		if (moving == false) {
			return;
		}
		GetComponent<Rigidbody2D>().velocity = new Vector2 (1 * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
	}


	public void TurnBack () {
		print("turnBack");
		anim.SetTrigger("turnBack");
	}


	public void TakeCageNRun () {
		print("takeCageNRun");
		anim.SetTrigger("takeCageNRun");
		// TakeCageNRun uses a fixed 0.9 s movement delay, while RunWithNothing uses movingDelay,
		// which also defaults to 0.9.
		Invoke("SetMovingToTrue", 0.9f);
		if (hideEvilTobyAfterDelay == true) {
			Invoke("HideEvilToby", hideDelay);
		}
	}


	public void RunWithNothing () {
		anim.SetTrigger("run");
		Invoke("SetMovingToTrue", movingDelay);
		if (hideEvilTobyAfterDelay == true) {
			Invoke("HideEvilToby", hideDelay);
		}
	}


	void HideEvilToby () {
		gameObject.SetActive(false);
	}


	public void PullLever () {
		anim.SetTrigger("pullLever");
	}

	void SetMovingToTrue() {
		moving = true;
	}
}
