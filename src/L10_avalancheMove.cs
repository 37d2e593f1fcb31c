/*
 * Moves this object to the right at speed units per second once started. It starts by itself when
 * the linked gate reports closed, playing its audio at that moment.
 */
using UnityEngine;

public class L10_avalancheMove : MonoBehaviour
{

	public L04_gateOpen gate;

	public bool runAvalanche = false;
	public float speed = 1;

	public void RunAvalanche ()
	{
		print ("opravit camera shake !!!");
		runAvalanche = true;
		GetComponent<AudioSource> ().Play ();
	}
	// Update is called once per frame
	void Update ()
	{

		// Checking runAvalanche first stops RunAvalanche, and its audio restart, from repeating
		// every frame.
		if (runAvalanche == false && gate.isGateOpen == false) {
			RunAvalanche ();
		}
		if (runAvalanche) {
			transform.Translate (Vector3.right * speed * Time.deltaTime);
		}
	}
}
