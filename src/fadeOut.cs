/*
 * On toby's entry, sends BeginFade to _GM twice: with FadeOutSpeedMultiplyer after delay, and with
 * the negated FadeInSpeedMultiplyer after a later time.
 */
using UnityEngine;

public class fadeOut : MonoBehaviour {
	public GameObject _GM;
	public float delay;
	public int FadeInSpeedMultiplyer;
	public int FadeOutSpeedMultiplyer;


	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			Invoke("FadeOut", delay);
			// The second call comes at delay plus delay divided by FadeInSpeedMultiplyer: delay 2
			// with multiplier 4 gives 2.5 s.
			Invoke("FadeIn", delay + delay / FadeInSpeedMultiplyer);
		}
	}

	void FadeOut() {
		_GM.SendMessage("BeginFade", FadeOutSpeedMultiplyer);
	}

	void FadeIn() {
		_GM.SendMessage("BeginFade", -FadeInSpeedMultiplyer);
	}
}
