/*
 * On an OnLeftClick message, loads the scene named __DevScene.
 */
using UnityEngine;


public class _DevScene_DevButton : MonoBehaviour {
	void OnLeftClick() {
		Application.LoadLevel("__DevScene");
	}
}
