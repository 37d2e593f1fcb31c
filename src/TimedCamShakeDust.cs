/*
 * Repeats a randomized camera shake with dust. The first Shake runs after delayBetweenShakesMin.
 * Each run schedules the next one after a random wait between the minimum and maximum delays, for
 * as long as the object lives. Each run jitters the configured shake values, shakes the camera if
 * camShake is set, and plays the dust particles if they are assigned.
 */
using UnityEngine;

public class TimedCamShakeDust : MonoBehaviour {

	float nextDelay;
	CameraEarthquake cameraShaker;
	float randCamShakeDelay;
	float randCamShakeStrength;
	float randCamShakeDrag;
	
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;

	[Space(10)]

	public float delayBetweenShakesMin;
	public float delayBetweenShakesMax;

	[Space(10)]

	public ParticleSystem dustParticles;
	
	void Awake () {

		nextDelay = delayBetweenShakesMin; // set first delay
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
	}
	
	void Start () {

		Invoke("Shake", delayBetweenShakesMin); // first delay
	
	}


	void Shake () {

		// The delay jitters by ±1. For example, a base of 0.5 can draw −0.5, which is clamped to
		// 0.
		randCamShakeDelay = Random.Range(camShakeDelay-1, camShakeDelay+1);
		if(randCamShakeDelay < 0) {
			randCamShakeDelay = 0;
		}

		randCamShakeStrength = Random.Range(camShakeStrength-0.02f, camShakeStrength+0.02f);
		if(randCamShakeStrength < 0) {
			randCamShakeStrength = 0;
		}

		randCamShakeDrag = Random.Range(camShakeDrag-0.001f, camShakeDrag+0.001f);
		// Drag is kept strictly positive: any draw of 0 or below becomes 0.0005.
		if(randCamShakeDrag <= 0) {
			randCamShakeDrag = 0.0005f;
		}

		if(camShake) {
			cameraShaker.ShakeCam(randCamShakeDelay, randCamShakeStrength, randCamShakeDrag);
		}
		if(dustParticles != null)
			dustParticles.Play();

		nextDelay = Random.Range(delayBetweenShakesMin, delayBetweenShakesMax); // SET NEW DELAY
		Invoke("Shake", nextDelay);
	}
}
