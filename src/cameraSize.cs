/*
 * Changes the orthographic camera size by speed per second, using smoothDeltaTime, and clamps the
 * applied size to [minCameraSize, maxCameraSize].
 */
using UnityEngine;

public class cameraSize : MonoBehaviour {

	
	public float speed = 0.3f;
	public float maxCameraSize= 20f;
	public float minCameraSize;
	public bool debugLogs;
	
	private float oldCameraSize;
	private float newCameraSize;
	// Use this for initialization
	void Start () {
		oldCameraSize = GetComponent<Camera>().orthographicSize ;
	}
	
	// Update is called once per frame
	void Update () {
		newCameraSize = oldCameraSize + speed*Time.smoothDeltaTime;
		
		
		// A negative speed shrinks the camera down to minCameraSize instead.
		float cam = Mathf.Clamp(newCameraSize,minCameraSize,maxCameraSize); 
		GetComponent<Camera>().orthographicSize =  cam;
		oldCameraSize = newCameraSize;
		
		
		if(debugLogs) print(cam);
	}
}
