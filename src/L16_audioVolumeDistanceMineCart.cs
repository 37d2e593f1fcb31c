/*
 * Each frame, sets this AudioSource's volume from distance: to Toby while his object is active,
 * otherwise to the cart (vozik). Volume is 1 - distance / (15 + addDistance), clamped to
 * 0..maxVolume. With the defaults the span is 5: distance 2 gives 0.6, distance 0 is clamped to
 * 0.7, and 5 or more gives 0.
 */
using UnityEngine;

public class L16_audioVolumeDistanceMineCart : MonoBehaviour {

	public GameObject toby;
	public GameObject vozik;
	public float maxVolume = 0.7f;
	public float addDistance = -10f;

	void Start () {
		SetVolume ();
	}
	
	void Update () {
		SetVolume ();
	}

	void SetVolume () {

		if (!toby.activeSelf) {
			var distanceVozik = Vector2.Distance (vozik.transform.position, transform.position);
			GetComponent<AudioSource>().volume = Mathf.Clamp (1 - (distanceVozik / (15 + addDistance)), 0, maxVolume); 
		} else {
			var distanceToby = Vector2.Distance (toby.transform.position, transform.position);
			GetComponent<AudioSource>().volume = Mathf.Clamp (1 - (distanceToby / (15 + addDistance)), 0, maxVolume); 
		}

	}
}
