/*
 * Disables the platform collider each frame while the object named toby stays in this trigger, and
 * enables it again after toby exits.
 */
using UnityEngine;

public class oneWaycolider : MonoBehaviour {
	public BoxCollider2D platform;
	public bool oneWay;

	void Start () {
	}
	

	void Update () {
		platform.enabled = !oneWay;
	}


	void OnTriggerStay2D(Collider2D other) {
		if (other.name == "toby") {
			oneWay = true;
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.name == "toby") {
			oneWay = false;
		}
	}
}
