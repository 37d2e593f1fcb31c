/*
 * When a Player-tagged collider first enters, sends one configured message to one object after
 * delay seconds. isMessageSent makes this a one-shot.
 */
using UnityEngine;

public class L16_StepOutOfTheCartTrigger : MonoBehaviour {

	public GameObject objectToSendMessage;
	public string messageToSend;
	public float delay;
	private bool isMessageSent;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.CompareTag ("Player") && !isMessageSent) {
			isMessageSent = true;
			Invoke ("SendMessage", delay);
		}
	}

	/// <summary>
	/// Invoke calls this parameterless method by name. A null target or message skips the send.
	/// </summary>
	void SendMessage () {
		if (objectToSendMessage != null && messageToSend != null) {
			objectToSendMessage.SendMessage(messageToSend);
		}
	}

}
