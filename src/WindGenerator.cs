/*
 * On Start, records the current 2D gravity and sets the isOnSwingPlatform flag of toby's player
 * controller to match stopWalkAnimInWind.
 */
using UnityEngine;

public class WindGenerator : MonoBehaviour {
	private Vector2 origGravity;
	public float WindPower = -3;

	public bool stopWalkAnimInWind = true;


	// Use this for initialization
	void Start () {
		origGravity = Physics2D.gravity;

		if (stopWalkAnimInWind == true) {
			// Requires an object named toby with a PlayerControllerTouchLayer in the scene.
			GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = true;
		} else {
			GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = false;
		}

	}


	void FixedUpdate () {
	}
}
