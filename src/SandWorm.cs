/*
 * A one-shot hazard that fires when the object named toby enters the trigger while the worm is
 * ready. It plays the touch sound and particles at once, jumps jumpDelay seconds later, and plays
 * the fall particles 1.2 seconds after the jump. It then stays unready until a cooldown of delay
 * seconds has passed.
 */
using UnityEngine;

public class SandWorm : MonoBehaviour {

	public ParticleSystem particleJump;
	public ParticleSystem particleFall;
	[Range(0.01f,5)]
	public float jumpDelay;
	public ParticleSystem particleTouch;
	public AudioClip wormTouch;
	public AudioClip wormJump;

	[Range(0.01f,10)]
	public float delay = 5;

	Animator anim;
	float timer;
	bool isReady = true;
	
	void Awake () {
		anim = GetComponent<Animator>();
		timer = delay;
	}
	
	void Update () {

		timer -= Time.deltaTime;
		// While the worm is ready, timer keeps falling unused. The touch handler resets it, so the
		// cooldown always lasts a full delay from the touch.
		if( !isReady && timer <= 0f ) {
			timer = delay;
			isReady = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if( other.name == "toby" && isReady ) {
			if( GetComponent<AudioSource>() != null ) {
				GetComponent<AudioSource>().clip = wormTouch;
				GetComponent<AudioSource>().Play();
			}
			if( particleTouch != null )
				particleTouch.Play();
			isReady = false;
			timer = delay;
			Invoke("Jump", jumpDelay);
		}
	}

	void Jump() {
		if( GetComponent<AudioSource>() != null ) {
			GetComponent<AudioSource>().clip = wormJump;
			GetComponent<AudioSource>().Play();
		}
		anim.SetTrigger("jump");
		particleJump.Play();
		// The fall particles are timed from the jump, so they start jumpDelay + 1.2 seconds after
		// the touch.
		Invoke("ParticleFall", 1.2f);
	}

	void ParticleFall() {
		particleFall.Play();
	}
}
