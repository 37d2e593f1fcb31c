/*
 * Sends OpenClose to door02 through SendMessage delay seconds after Start; the method is found by
 * name at run time.
 */
using UnityEngine;

public class L21_elevatorStarter : MonoBehaviour {
	public Door2Controller door02;
	public float delay = 1f;

	// Use this for initialization
	void Start () {
		Invoke ("RunElevator", delay);
	}
	
	void RunElevator () {
		door02.SendMessage ("OpenClose");
	}
}
