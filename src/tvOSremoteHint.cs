/*
 * Removes this hint object on every platform except tvOS.
 */
using UnityEngine;

public class tvOSremoteHint : MonoBehaviour {

	void Awake () {

		if (Application.platform != RuntimePlatform.tvOS) {

			Destroy(gameObject);
		}

	}


}
