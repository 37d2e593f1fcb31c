/*
 * Resets the changePositionAfterLoad preference to 0 as soon as this object wakes in a scene.
 */
using UnityEngine;

public class L21_prefsDeletePos : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		print ("setPrefs respawn 0 -> L21_prefsDeletePos");
		PlayerPrefs.SetInt ("changePositionAfterLoad", 0);
	}	
}
