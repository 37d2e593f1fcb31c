using UnityEngine;

public class destroyByTime : MonoBehaviour {
	public float time;


	// Use this for initialization
	void Start () {
		// Counts from Start; a time of 0 removes the object at the end of the frame.
		Destroy(gameObject, time);
	}
}
