/*
 * Marks the player as hidden while it is inside this trigger and fades this sprite to 60% alpha,
 * then restores the original color on exit. An optional AudioSource plays on both enter and exit.
 */
using UnityEngine;

public class L20_HidingPlaces : MonoBehaviour {
	public PlayerControllerTouchLayer playerController;
	public float fadeSpeed = 2.0f;

	private SpriteRenderer renderer;
	private Color colorA;
	private Color colorB;
	private Color targetColor;

	void Awake() {
		renderer = GetComponent<SpriteRenderer>();
		colorA = renderer.color;
		colorB = colorA;
		colorB.a = 0.6f;
		targetColor = colorA;
	}

	void Update() {
		// Each frame the lerp starts from the current color and closes a fixed share of the
		// remaining gap, so the fade eases out. At fadeSpeed 2 and 60 fps, each frame covers about
		// 3.3% of the gap.
		renderer.color = Color.Lerp(renderer.color, targetColor, Time.deltaTime * fadeSpeed);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "toby") {
			if (GetComponent<AudioSource>() != null) {
				GetComponent<AudioSource>().Play();
			}
			playerController.isHided = true;
			Fade(0);
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if (other.name == "toby") {
			if (GetComponent<AudioSource>() != null) {
				GetComponent<AudioSource>().Play();
			}
			playerController.isHided = false;
			Fade(1);
		}
	}

	void Fade(int fadeDir) {
		// A fadeDir of 0 picks the translucent color; any other value restores the original.
		if (fadeDir == 0) {
			targetColor = colorB;
		} else {
			targetColor = colorA;
		}
	}
}
