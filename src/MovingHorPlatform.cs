/*
 * Slides platform back and forth between the local positions of posA and posB. The target first
 * switches after startDelay, then every switchDelay seconds.
 */
using UnityEngine;

public class MovingHorPlatform : MonoBehaviour {
	[Header("Public Variables")]
	public Transform platform;

	public Transform posA, posB;
	public ParticleSystem particle1;
	public ParticleSystem particle2;

	[Space(20)]
	[Range(0.1f,10f)]
	public float moveSpeed;
	[Range(0.1f,10f)]
	public float startDelay;
	[Range(0.1f,10f)]
	public float switchDelay;

	Transform targetPos;

	void Awake () {
		// Starting toward posA means the first switch sends the platform to posB.
		targetPos = posA;
		Invoke ("SwitchTarget", startDelay);
	}
	
	void FixedUpdate () {
		platform.localPosition = Vector2.MoveTowards (platform.localPosition, targetPos.localPosition, Time.deltaTime *moveSpeed);
	}

	void SwitchTarget(){
		if(GetComponent<AudioSource>()!=null){
			GetComponent<AudioSource>().Play();
		}

		if(targetPos == posA){ //SET NEW TARGET
			targetPos = posB;
		}else{
			targetPos = posA;
		}

		
		// Particles play only when heading back toward posA, which is every second switch.
		if(targetPos == posA){
			if(particle1 != null){
				particle1.Play();
			}
			
			if(particle2 != null){
				particle2.Play();
			}
		}
		
		Invoke ("SwitchTarget", switchDelay);		
	}
}
