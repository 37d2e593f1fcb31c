using UnityEngine;

public class Fading : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;
	private int drawnDepth=-1000;
	/// <summary>
	/// Starts fully opaque, and Start fades it in.
	/// </summary>
	private float alpha=1.0f;
	private int fadeDir = -1;

	// Use this for initialization
	void Start () {
		BeginFade (-1);
	}
	
	void OnGUI(){
		// OnGUI can run several times per frame, so the fade steps on the repaint event alone.
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// Drawn in front of other GUI elements.
		GUI.depth = drawnDepth;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	/// <summary>
	/// +1 fades to black, −1 fades in. Returns fadeSpeed so callers can time the fade.
	/// </summary>
	public float BeginFade(int direction){
		fadeDir = direction;
		return fadeSpeed;
	}
	
	void OnLevelWasLoaded(){
		BeginFade (-1);
	}
}
