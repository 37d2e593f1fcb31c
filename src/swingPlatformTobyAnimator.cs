/*
 * Marks the player as being on a swing platform while Toby is inside this trigger, by setting
 * isOnSwingPlatform on his PlayerControllerTouchLayer on enter and clearing it on exit.
 */
using UnityEngine;

public class swingPlatformTobyAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GetComponent<BoxCollider2D> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			
			other.GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = true;
			
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if (other.name == "toby") {
			
			other.GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = false;
			
		}
	}

}
