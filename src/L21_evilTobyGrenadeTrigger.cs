/*
 * Sets the grenade controller's throwingGrenadesAnimBool while toby is inside this trigger and
 * clears it on exit.
 */
using UnityEngine;

public class L21_evilTobyGrenadeTrigger : MonoBehaviour {
	public EvilToby_grenadeThrowAnimContr grenadeContr;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			grenadeContr.throwingGrenadesAnimBool = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.name == "toby") {
			grenadeContr.throwingGrenadesAnimBool = false;
		}
	}
}
