/*
 * Waits timeBeforeFade seconds, then raises the sprite's alpha from 0 by fadeSpeed per second
 * until it reaches 1, keeping its colour channels.
 */
using UnityEngine;

public class LogoFadeIn : MonoBehaviour {
	public SpriteRenderer sprite;
	public float timeBeforeFade = 10.0f;
	
	private float timer;
	public float fadeSpeed = 0.1f;
	private float actualAlpha;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(timer<=timeBeforeFade)
		{
			timer += Time.deltaTime;
		}
		else if(timer > timeBeforeFade)
		{
			FadeIn();
		}
	}
	
	void FadeIn()
	{
		// With fadeSpeed 0.1 the fade lasts about ten seconds after the wait.
		if(actualAlpha<1.0f)
		{
			Color newColor = sprite.color;
			actualAlpha +=Time.deltaTime*fadeSpeed;
			Color newColor2 = new Color(newColor.r,newColor.g,newColor.b,actualAlpha);
			sprite.color = newColor2;
		}
		else
		{
			actualAlpha = 1.0f;
		}
		
	}
}
