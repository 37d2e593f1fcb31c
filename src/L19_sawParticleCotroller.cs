/*
 * Switches a particle system between a strong setting (emission 1000, start speed 6) and a weak
 * one (300, 2). It can be called directly or by ticking triggerStart or triggerStop, which Update
 * clears after one use.
 */
using UnityEngine;

public class L19_sawParticleCotroller : MonoBehaviour {
	public ParticleSystem particles;
	public bool triggerStart;
	public bool triggerStop;
	// Update is called once per frame
	void Update () {
		if (triggerStart == true) {
			triggerStart = !triggerStart;
			StartParticles();
		}
		
		if (triggerStop == true) {
			triggerStop = !triggerStop;
			StopParticles();
		}
	}
	
	public void StartParticles () {
		particles.emissionRate = 1000;
		particles.startSpeed = 6;
	}
	
	public void StopParticles () {
		particles.emissionRate = 300;
		particles.startSpeed = 2;
	}
}
