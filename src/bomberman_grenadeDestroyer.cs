/*
 * Defines only empty Start and Update methods, so attaching it has no effect.
 */
using UnityEngine;

public class bomberman_grenadeDestroyer : MonoBehaviour {
	void Start () {
	}
	

	void Update () {
	}
}
