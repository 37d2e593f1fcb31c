using UnityEngine;

public class cloudMover : MonoBehaviour {
	public float speed = 1f;
	public GameObject destroyer;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in the object's local right direction at speed units per second.
		transform.Translate(Vector3.right*speed*Time.deltaTime);
	}
}
