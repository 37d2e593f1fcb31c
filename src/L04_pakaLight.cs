/*
 * Colours this sprite colorOn while the linked L00_paka reports isPakaActive, and colorOff
 * otherwise, checked every frame.
 */
using UnityEngine;

public class L04_pakaLight : MonoBehaviour {
	
	public Color colorOn;
	public Color colorOff;

	public L00_paka paka;

	SpriteRenderer spriteRend;

	void Awake () {
		
		spriteRend = GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {
		
		if (paka.isPakaActive)
		{
			spriteRend.color = colorOn;
		}
		else
		{
			spriteRend.color = colorOff;
		}

	}
}
