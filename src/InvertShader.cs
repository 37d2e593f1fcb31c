/*
 * Blinks this object's Renderer on and off in a timed burst whenever more than pauseTime seconds
 * have passed since the last burst began.
 */
using UnityEngine;
public class InvertShader : MonoBehaviour {

	public float pauseTime;
	public float flashTime;

	float timeSinceLastFlash;
	// Use this for initialization
	void Awake () {
		timeSinceLastFlash = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		timeSinceLastFlash += Time.deltaTime;

		if(timeSinceLastFlash > pauseTime){
			timeSinceLastFlash = 0;
			Flash();
		}
	
	}

	/// <summary>
	/// Starts on, then toggles at 0.1, 0.15, 0.25 and 0.35 s. It stays on until flashTime + 0.85 s,
	/// blinks once more and ends off at flashTime + 1 s.
	/// </summary>
	void Flash(){
		ShaderOn ();
		Invoke ("ShaderOff", .1f);
		Invoke ("ShaderOn", .150f);
		Invoke ("ShaderOff", .250f);
		Invoke ("ShaderOn", .350f);
		Invoke ("ShaderOff", flashTime +.850f);
		Invoke ("ShaderOn", flashTime + .900f);
		Invoke ("ShaderOff", flashTime + 1f);
	}

	void ShaderOn(){
		GetComponent<Renderer> ().enabled = true;
	}
	void ShaderOff(){
		GetComponent<Renderer> ().enabled = false;
		}
}
