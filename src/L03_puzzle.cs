/*
 * Holds the on/off state of six switches. When CheckCombination finds switches 1, 3 and 6 on and
 * 2, 4 and 5 off, it plays its own sound and sets puzzleOK. One second later it sends
 * messageToSend to controlledObject, enables toby and the AudioSource on toby's skeleton child,
 * shakes the camera if camShake is set, and destroys the puzzle object.
 */
using UnityEngine;

public class L03_puzzle : MonoBehaviour {
	
	public bool button01;
	public bool button02;
	public bool button03;
	public bool button04;
	public bool button05;
	public bool button06;
	
	public bool puzzleOK;
	public GameObject puzzle;
	public GameObject controlledObject;
	public string messageToSend;
	
	CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	
	public PlayerControllerTouchLayer toby;
	private AudioSource tobyAudio;
	
	void Awake() {
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
		if (toby == null)
			toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
		tobyAudio = toby.transform.Find("skeleton").GetComponent<AudioSource>();
	}
	
	
	public void CheckCombination()
	{
		if (button01
			&& button03
			&& button06
		    && (!button02
			&& !button04
			&& !button05) )
		{
			GetComponent<AudioSource>().Play();
			puzzleOK=true;
			Invoke("SendMessage",1.0f);
		}
	}
	
	void SendMessage()
	{
		controlledObject.SendMessage(messageToSend);
		toby.enabled = true;
		tobyAudio.enabled = true;
		if (camShake)
			cameraShaker.ShakeCam(camShakeDelay,camShakeStrength,camShakeDrag); 
		Destroy(puzzle);
	}
}
