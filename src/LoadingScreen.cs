/*
 * Showing turns on screen, vozik and bg; hiding turns off only vozik and bg, so screen stays
 * active. screen and vozik are found by child name when unassigned, but bg is not.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public GameObject screen;
	public GameObject vozik;
	public GameObject bg;
	
	void Awake () {
		if(screen == null)
			screen = transform.Find("Screen").gameObject;
		if(vozik == null)
			vozik = transform.Find("vozik").gameObject;
		
	}
	
	public void ShowLoadingScreen () {
		screen.SetActive(true);
		vozik.SetActive(true);
		bg.SetActive(true);
	}

	public void HideLoadingScreen () {
		vozik.SetActive(false);
		bg.SetActive(false);
		
	}

}
