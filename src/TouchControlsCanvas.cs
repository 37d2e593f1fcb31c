/*
 * Keeps this canvas active only when the global touch-control setting is on.
 */
using UnityEngine;

public class TouchControlsCanvas : MonoBehaviour {

	void Start () {

		if(_GAME_SETTINGS.touchControll) {
			gameObject.SetActive(true);
		} else {
			gameObject.SetActive(false);
		}
	}
}
