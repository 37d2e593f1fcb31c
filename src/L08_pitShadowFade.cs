/*
 * Fades a shadow sprite out when the object named "toby" enters this trigger and back in when it
 * leaves, each change starting after half a second. Every frame the current alpha eases toward the
 * target and is written into the sprite's material color.
 */
using UnityEngine;

public class L08_pitShadowFade : MonoBehaviour
{
	Color tempColor;
	public GameObject shadow;
	float alphaValue = 1f;
	public float actualAlphaValue = 1f;
	public float fadeSpeed =3;
	// Use this for initialization
	void Start ()
	{
		// The color is copied once at start, and only its alpha changes afterwards.
		tempColor = shadow.GetComponent<SpriteRenderer> ().material.color;

	}
	
	// Update is called once per frame
	void Update ()
	{
		FadeShadows ();

	}
	void FadeShadows()
	{
		// Moves a deltaTime-scaled fraction of the remaining gap each frame. At 60 fps with
		// fadeSpeed 3, that is 0.05 of the gap per frame.
		actualAlphaValue = Mathf.Lerp (actualAlphaValue, alphaValue, Time.deltaTime * fadeSpeed);
		tempColor.a = actualAlphaValue;
		shadow.GetComponent<SpriteRenderer> ().material.color = tempColor;
	}

	void ChangeAlphaFade01()
	{
		alphaValue = 1;
	}
	void ChangeAlphaFade00()
	{
		alphaValue = 0;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "toby") {
			// Cancelling the opposite pending change means that after a quick enter and exit, only
			// the most recent one takes effect.
			CancelInvoke ("ChangeAlphaFade01");
			Invoke ("ChangeAlphaFade00", 0.5f);
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.name == "toby") {
			CancelInvoke ("ChangeAlphaFade00");
			Invoke ("ChangeAlphaFade01", 0.5f);
		}
	}


}
