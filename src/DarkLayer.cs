using UnityEngine;

/// <summary>
/// On "FadeDarkLayer" its sprite fades out and stays faded.
/// </summary>
public class DarkLayer : MonoBehaviour {

	public float fadeSpeed = 1f;
	bool isFading;
	SpriteRenderer sprite;

	void Awake () {
		sprite = GetComponent<SpriteRenderer>();
	}

	void FadeDarkLayer () {
		isFading = true;
	}

	void Update () {
		if (isFading) {
			Color color = sprite.color;
			color.a = Mathf.MoveTowards(color.a, 0, Time.deltaTime * fadeSpeed);
			sprite.color = color;
		}
	}
}
