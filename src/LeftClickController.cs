using UnityEngine;

/// <summary>
/// On the main camera: a left click or a tap sends "OnLeftClick" to the 2D collider under it.
/// </summary>
public class LeftClickController : MonoBehaviour {

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			if (hit != null) {
				hit.SendMessage("OnLeftClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
