/*
 * ShootArrow fires the bow's shoot trigger and, 1.2 s later, sets arrowTrap.trigger to true.
 */
using UnityEngine;

public class evilToby_bowShot : MonoBehaviour {
	public Animator bowAnim;
	public ArrowTrap arrowTrap;

	public void ShootArrow() {
		Invoke("ArrowTrap", 1.2f);
		bowAnim.SetTrigger("shoot");
	}

	void ArrowTrap() {
		arrowTrap.trigger = true;
	}
}
