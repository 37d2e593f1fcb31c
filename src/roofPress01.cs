/*
 * Moves a press between posA and posB. RunPress, which is accepted at most once per second,
 * schedules ChangeTarget after delay to send the press toward posB with a sound, a delayed hit
 * sound and particles. Update then flips the target back to posA once the press reaches posB.
 */
using UnityEngine;

public class roofPress01 : MonoBehaviour {


	public GameObject 	press;
	public GameObject 	posA;
	public GameObject 	posB;
	public float 		speed  = 6;
	public AudioClip[]	audioClips;
	public float		delay;
	public ParticleSystem particles;
	public float 		particleDelay;

	private GameObject 	targetPosition;
	private bool 		isPressReady;

	void Start () {
	
		targetPosition = posA;
		 isPressReady = true;
	}
	

	void Update () {

		// prohodi target position z a na b pri dojeti na cil podle toho jakym smerem se zavazi
		if(press.transform.position == posB.transform.position){

			ChangeTarget();
		}

		press.transform.position = Vector3.MoveTowards(press.transform.position, targetPosition.transform.position, speed * Time.deltaTime);

	}


	void ChangeTarget () {

		if (targetPosition == posA) {
			Invoke("PlayParticles", particleDelay);
			targetPosition = posB;
			GetComponent<AudioSource>().PlayOneShot(audioClips[0]);
			Invoke("PlayHitSound", 0.1f);



		} else {
			targetPosition = posA;
			GetComponent<AudioSource>().PlayOneShot(audioClips[0]);
		}

	}

	public void RunPress() {

		if(isPressReady) {

			isPressReady = false;
			Invoke("IsPressReadyTrue", 1);
			Invoke("ChangeTarget", delay);
		}



	}


	void PlayHitSound () {

		GetComponent<AudioSource>().PlayOneShot (audioClips[1]);


	}

	void IsPressReadyTrue () {

		isPressReady = true;

	}

	void PlayParticles () {

		if (particles != null) {
			
			particles.Play ();
		}

	}



}
