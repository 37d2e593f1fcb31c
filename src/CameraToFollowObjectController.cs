/*
 * Moves this object each frame by the Horizontal and Vertical axes, scaled by speed and frame
 * time. It then moves it again by the device acceleration, with YoffSet taken off the y value.
 * Finally it clamps x into [minX,maxX] and y into [minY,maxY] and keeps z. The gyro is turned off
 * at Start and turned on again five seconds later through Invoke.
 */
using UnityEngine;

public class CameraToFollowObjectController : MonoBehaviour {
	
	public float speedX = 0.1f;
	public float speedY = 0.1f;
	public float minX;
	public float minY;
	
	public float maxX = 3.0f;
	public float maxY = 1.0f;
	
	public float YoffSet;
	
	//for Debug
	public bool debugLogs;
	public bool debugGyroInput;

	// Use this for initialization
	void Start () {
		Input.gyro.enabled = false;
		Invoke("GyroOn",5);
	}
	
	// Update is called once per frame
	void Update () {
		//controls
		float inputX = Input.GetAxis("Horizontal");
		float inputY = Input.GetAxis("Vertical");
		if(debugLogs){
			print("InputX:"+inputX);
			print("InputY:"+inputY);
		}
		Vector3 move = new Vector3(speedX*Time.deltaTime*inputX,speedY*Time.deltaTime*inputY,0);
		transform.Translate(move);
		
		
		//gyroControls
		float inputXw = Input.acceleration.x;
		// YoffSet moves the tilt rest point: with YoffSet 0.5, a y reading of 0.5 gives no
		// vertical movement.
		float inputYw = Input.acceleration.y - YoffSet;
		if(debugGyroInput) { 
			print("GyroX:"+inputXw);
			print("GyroY:"+inputYw);
		}
		
		transform.Translate(inputXw,inputYw,0);
		
		//inputs are clamped
		float x = Mathf.Clamp(transform.position.x,minX,maxX);
		float y = Mathf.Clamp(transform.position.y,minY,maxY);
		
		//new position is applyed
		transform.position = new Vector3(x,y,transform.position.z);
		
		
	} 
	void GyroOn(){
		Input.gyro.enabled = true;
	}
}
