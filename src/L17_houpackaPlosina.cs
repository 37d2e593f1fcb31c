/*
 * ReleasePlosina starts a coroutine that turns off isKinematic on this body 0.3 s later, so
 * physics starts moving it. Each call starts another coroutine.
 */
using UnityEngine;
using System.Collections;

public class L17_houpackaPlosina : MonoBehaviour {

	public void ReleasePlosina () {
		StartCoroutine (Release ());
	}

	IEnumerator Release () {
		yield return new WaitForSeconds (0.3f);
		print ("test");
		GetComponent<Rigidbody2D> ().isKinematic = false;
	}

}
