/*
 * Starts the linked avalanche when the object named "toby" enters, unless the avalanche is already
 * running.
 */
using UnityEngine;

public class L10_RunAvalTrigger : MonoBehaviour {
	public L10_avalancheMover02 aval;
	

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "toby" && !aval.runAvalanche) {
			aval.RunAvalanche ();
		}
	}

}
