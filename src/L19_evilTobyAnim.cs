/*
 * When animateMoving is set, Awake turns on isLaserTurning on the skeleton child's Animator;
 * otherwise this script does nothing.
 */
using UnityEngine;

public class L19_evilTobyAnim : MonoBehaviour {
	public bool animateMoving;
	private Animator anim;

	void Awake() {
		if (animateMoving == true) {
			anim = transform.Find("skeleton").GetComponent<Animator>();
			anim.SetBool("isLaserTurning", true);
		}
	}

}
