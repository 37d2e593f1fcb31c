/*
 * When "toby" enters while the avalanche runs, sends each message to its paired object by index
 * and then asks the avalanche to stop.
 */
using UnityEngine;

public class L10_StopAvalTrigger : MonoBehaviour
{
	public L10_avalancheMover02 aval;
	public GameObject[] objects;
	public string[] messages;
	

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "toby" && aval.runAvalanche) {
			// Messages go out only when both arrays have the same non-zero length. The stop
			// request is made either way.
			if (objects.Length > 0  && messages.Length == objects.Length) {
				for (int i = 0; i < objects.Length; i++) {
					objects [i].SendMessage(messages[i]);
				}

			}
			aval.StopAvalanche ();
		}
	}
}
