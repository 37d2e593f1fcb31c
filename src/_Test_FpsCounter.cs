/*
 * Shows or hides the FPS text based on _GAME_SETTINGS.showFPScounter, then runs an endless
 * coroutine that counts frames over each frequency interval and writes the rounded rate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _Test_FpsCounter : MonoBehaviour
{
	public int FramesPerSec;
	public Text uiText;
	public float frequency = 0.5f; //How often the FPS updates

	
	void Awake (){
		if (_GAME_SETTINGS.showFPScounter == true) {
			uiText.enabled = true;
		} else {
			uiText.enabled = false;
		}
	}
	

	void Start (){
		StartCoroutine(FPS());
	}
	

	private IEnumerator FPS() {
		for(;;){
			// Capture frame-per-second
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency); //Update every x seconds
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			
			// Display it
			FramesPerSec = Mathf.RoundToInt(frameCount/timeSpan);
			uiText.text = FramesPerSec.ToString() + " FPS";
		}
	}
}
