/*
 * When the object named toby enters this trigger, waits delay seconds, then fires the leknuti
 * animator trigger, zeroes Speed, knocks the body up and away from the way toby faces, and
 * disables its controller for 1.6 seconds. With OneUseOnly set, later firings are ignored and this
 * object is destroyed once control returns.
 */
using UnityEngine;

public class Trigger_leknuti : MonoBehaviour {


	public PlayerControllerTouchLayer toby;
	public float delay;


	private Animator tobyAnim;
	private Rigidbody2D tobyRB;
	private AudioSource tobyAudio;


	public bool OneUseOnly = true;
	private bool isFiredAlready;


	void Awake() {
		if (toby == null) {
			toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
		}
		tobyAnim = toby.transform.Find("skeleton").GetComponent<Animator>();
		tobyRB = toby.GetComponent<Rigidbody2D>();
		tobyAudio = toby.GetComponent<AudioSource>();
	}


	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			Invoke("Leknout", delay);
		}
	}


	void Leknout() {
		if (isFiredAlready) {
			return;
		}
		if (OneUseOnly) {
			isFiredAlready = true;
		}

		tobyAnim.SetTrigger("leknuti");
		tobyAnim.SetFloat("Speed", 0);

		// Facing right pushes toward negative x, so the knock-back always goes against the facing
		// direction.
		if (toby.facingRight == true) {
			tobyRB.AddForce(new Vector2(-1000, 600));
		} else {
			tobyRB.AddForce(new Vector2(1000, 600));
		}
		toby.enabled = false;
		Invoke("tobyEnabledTrue", 1.6f);
		toby.PlayJumpAudio();
	}


	void tobyEnabledTrue() {
		toby.enabled = true;
		if (OneUseOnly) {
			Destroy(gameObject);
		}
	}
}
