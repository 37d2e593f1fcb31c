/*
 * Toggles a translucent blue tint on a sprite. Each Fade call flips the target between half-opaque
 * blue and fully transparent, and Update eases the color toward that target only while fade is
 * true.
 */
using UnityEngine;

public class L10_blueBg : MonoBehaviour {
	SpriteRenderer sprRend;
	public bool isVisible = false;
	public bool fade = false;
	Color colBlue;
	Color colInvisible;
	Color colTarget;

	public float fadeSpeed = 1f;
	// Use this for initialization
	void Awake () {
		sprRend = GetComponent<SpriteRenderer> ();
		// Alpha 0.5 makes the tint half transparent. The invisible color reuses the same RGB so
		// that only alpha changes during a fade.
		colBlue = new Color (0, 0.09f, 1, 0.5f);
		colInvisible = new Color (colBlue.r , colBlue.g, colBlue.b, 0f);
		colTarget = colInvisible;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (fade) {
			print (sprRend.color);
			// The lerp closes a fraction of the gap each frame and never lands exactly on the
			// target, so the fade window sets how close the color gets.
			sprRend.color = Color.Lerp (sprRend.color, colTarget, Time.deltaTime * fadeSpeed);
		}
	}
	public void Fade ()
	{
		// Cancelling first makes a repeated call restart the fade window instead of ending it
		// early.
		CancelInvoke ("FadeFalse");
		if (!isVisible) {
			// The fade stays active for 2 / fadeSpeed + 1 seconds, so 3 seconds at a fadeSpeed of
			// 1. After that the color stays where it reached.
			Invoke ("FadeFalse", (2 / fadeSpeed) + 1);
			fade = true;
			isVisible = true;
			colTarget = colBlue;

		} else {
			Invoke ("FadeFalse", (2 / fadeSpeed) + 1);
			fade = true;
			isVisible = false;
			colTarget = colInvisible;
		}
	}

	private void FadeFalse ()
	{
		fade = false;
	}
}
