/*
 * Drives the animator on the child named L21_saw. It fires attack01 two seconds after Awake and
 * then every attackTimer seconds, read afresh each time. Attack02 fires attack02 once when called.
 */
using UnityEngine;

public class L21_sawController : MonoBehaviour {
	public int sawNumber;
	private Animator anim;
	public float attackTimer = 10f;

	// Use this for initialization
	void Awake () {
		anim = transform.Find ("L21_saw").gameObject.GetComponent<Animator> ();
		Invoke ("Attack01", 2f);
	}
	
	void Attack01 () {
		anim.SetTrigger ("attack01");
		Invoke ("Attack01", attackTimer);
	}

	public void Attack02 () {
		anim.SetTrigger ("attack02");
	}
}
