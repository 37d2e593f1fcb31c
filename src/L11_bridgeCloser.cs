/*
 * Sends the configured message to the bridge the first time "toby" enters. isMessageSent blocks
 * repeats until IsMessageSentFalse clears it, and that method is only reachable by name.
 */
using UnityEngine;

public class L11_bridgeCloser : MonoBehaviour {
public GameObject bridge;
public string message;
bool isMessageSent;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "toby" && !isMessageSent) {
			isMessageSent = true;
			bridge.SendMessage (message);
		}
	}

	void IsMessageSentFalse()
	{
		isMessageSent = false;
	}
}
