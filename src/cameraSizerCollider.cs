/*
 * When the object named toby enters, sends SetCameraSize with newSize to cameraToChangeSize, where
 * cameraSizer handles it.
 */
using UnityEngine;

public class cameraSizerCollider : MonoBehaviour {
	public GameObject cameraToChangeSize;
	public float newSize;


	void Start () {
	}
	
	
	void Update () {
	}


	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			cameraToChangeSize.SendMessage("SetCameraSize", newSize);
		}
	}
}
