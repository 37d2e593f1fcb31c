/*
 * On each entry of the object named toby, sends TurnBack to evilToby, then plays scarySound after
 * 1 s and sends FadeDarkLayer to every darkLayers entry after 1.7 s; flags let each delayed step
 * run only once.
 */
using UnityEngine;

public class evilTobyTurnBackTrigger : MonoBehaviour {
	public GameObject evilToby;
	public AudioClip scarySound;
	private bool isSoundPlayed;

	private bool isMessageSent;
	public GameObject[] darkLayers;

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			evilToby.SendMessage("TurnBack");
			Invoke("PlayScarySound", 1f);
			Invoke("SendMessageToDarkLayers", 1.7f);
		}
	}


	void PlayScarySound() {
		if (isSoundPlayed == false && scarySound != null) {
			isSoundPlayed = true;
			GetComponent<AudioSource>().PlayOneShot(scarySound);
		}
	}


	void SendMessageToDarkLayers() {
		Debug.Log("test");
		if (isMessageSent == false) {
			isMessageSent = true;
			for (int ii = 0; ii < darkLayers.Length; ii++) {
				darkLayers[ii].SendMessage("FadeDarkLayer");
			}
		}
	}
}
