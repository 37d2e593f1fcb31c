/*
 * A key pickup. When toby enters without already holding a key, it plays sound index 3 on the main
 * audio player, shows the key on toby's arm that SwitchLock01 watches, and deactivates itself.
 */
using UnityEngine;

public class SwitchLock01_Key : MonoBehaviour {

	GameObject toby;
	GameObject tobyKey;
	GameObject _MainAudioPlayer;

	void Start () {

		toby = GameObject.Find("toby");
		tobyKey = toby.transform.Find("skeleton/root/telo/bone7/bone8/bone9/slot [ruka2]/ruka/SwitchLock_Key").gameObject;
		_MainAudioPlayer = GameObject.Find("_MainAudioPlayer");
	}
	
	void Update () {

	}


	void OnTriggerEnter2D(Collider2D other) {

		// The activeSelf check stops a second pickup while a key is already carried.
		if(other.name == "toby" && tobyKey.activeSelf == false) {
			
			_MainAudioPlayer.GetComponent<MainAudioPlayer>().PlaySound(3);
			tobyKey.SetActive(true);
			gameObject.SetActive(false);

		}
	}
}
