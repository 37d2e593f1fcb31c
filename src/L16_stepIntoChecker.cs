/*
 * Puts Toby into the linked cart when an object named "toby" enters this trigger.
 */
using UnityEngine;

public class L16_stepIntoChecker : MonoBehaviour {

	public L16_cartController mineCart;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			mineCart.StepIntoTheCart ();
		}
	}
}
