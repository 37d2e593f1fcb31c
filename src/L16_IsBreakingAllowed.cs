/*
 * While Toby is inside this trigger, sets the cart controller's isBreakingAllowed, and clears it
 * when he leaves. The cart only brakes inside this zone.
 */
using UnityEngine;

public class L16_IsBreakingAllowed : MonoBehaviour {

	public L16_cartController cartController;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			cartController.isBreakingAllowed = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.name == "toby") {
			cartController.isBreakingAllowed = false;
		}
	}
}
