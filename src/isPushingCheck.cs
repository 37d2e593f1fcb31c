/*
 * Copies overlap with an object named isPushingCollider into the isPushing bool of toby's
 * Animator, setting it on entry and clearing it on exit.
 */
using UnityEngine;

public class isPushingCheck : MonoBehaviour {
	public GameObject toby;
	
	private bool isPushing;
	private Animator anim;


	void Start () {
		anim = toby.GetComponent<Animator>();
	}


	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "isPushingCollider") {
			anim.SetBool("isPushing", true);
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.name == "isPushingCollider") {
			anim.SetBool("isPushing", false);
		}
	}
}
