/*
 * Drives a lever that also moves a light marker. While a collider named "toby" is in the trigger
 * and isPakaActive is true, a USE press from keyboard, touch or Rewired input calls SwitchPaka.
 * SwitchPaka toggles isPakaOn, optionally shakes the camera, plays the AudioSource and sends
 * messageToSend to objectToControl when one is set. Update eases paka_paka toward 40 or 0 degrees
 * on Z and moves paka_svetlo toward paka_svetloPosA or paka_svetloPosB. The trigger callbacks also
 * write the shared _GAME_SETTINGS.isPlayerAroundAnyButton flag.
 */
using UnityEngine;

using Rewired;

public class L04_paka : MonoBehaviour
{
	public GameObject paka_paka;
    public GameObject paka_svetlo;
    public GameObject paka_svetloPosA;
    public GameObject paka_svetloPosB;

	public GameObject _GM;

	public GameObject objectToControl;
	public string messageToSend;

	private Quaternion rotationA = Quaternion.identity;
	private Quaternion rotationB = Quaternion.identity;

	public float pakaSpeed = 5;

	public bool isPakaForOneUse;
	public bool isPakaActive;

	private bool TouchControll;
	private bool isPlayerAround; 
	
	private bool isPakaOn;
	private bool isPakaUsedOnce;
    
    private CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;
	
	public int playerId = 0; // The Rewired player id of this character
    private Player player; // The Rewired Player

	void Start ()
	{
		player = ReInput.players.GetPlayer(playerId);
		TouchControll = _GAME_SETTINGS.touchControll;

		rotationA.eulerAngles = new Vector3(0,0,40);
		rotationB.eulerAngles = new Vector3(0,0,0);
        
        
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();

    }
	
	void Update () 
	{
		// The else-if chain switches at most once per frame. The Rewired check still runs in touch
		// mode whenever the first two branches fail.
		if (!TouchControll && Input.GetButtonDown("USE") && isPlayerAround && isPakaActive)
		{
			SwitchPaka();
		}
		else if (TouchControll && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE")
                
                && isPlayerAround && isPakaActive)
		{
			SwitchPaka();
		}
		else if (player.GetButtonDown("Use") && isPlayerAround && isPakaActive)
        {
            SwitchPaka();
        }
		
		if (!isPakaOn)
		{
				paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationA, Time.deltaTime * pakaSpeed);
                // Lerp and Slerp both use t = deltaTime * pakaSpeed, so the lever and the light
                // ease toward their targets together.
                paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosA.transform.position, Time.deltaTime * pakaSpeed);
            }
		else if (isPakaOn)
		{
				paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationB, Time.deltaTime * pakaSpeed);
                paka_svetlo.transform.position = Vector3.Lerp(paka_svetlo.transform.position, paka_svetloPosB.transform.position, Time.deltaTime * pakaSpeed);
            }

		
	}


	void SwitchPaka()
	{
		if (!isPakaActive)
		{
			return; 
		}

		// One-use levers stop after their first switch; isPakaUsedOnce is set on every switch but
		// read only here.
		if (isPakaForOneUse)
		{
			if (isPakaUsedOnce)
			{
				return;	
			}		
		}
		
		isPakaUsedOnce = true;
		
                if (camShake)
                {
                    cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
                }
                GetComponent<AudioSource>().Play();
                
		if (!isPakaOn)
		{
			isPakaOn = true;
		}
		else if (isPakaOn)
		{
			isPakaOn = false;
		}




		if (objectToControl != null)
		{
			SendMessageToObject();
		}
		
        
		
			
    }
	
	void SendMessageToObject()
	{
		objectToControl.SendMessage(messageToSend);
	}	
	
	
	


	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "toby")	
		{
			isPlayerAround = true;
		}
		
		// Set for any entering collider, not only "toby", and cleared by any exit, so the flag
		// follows the latest trigger event.
		_GAME_SETTINGS.isPlayerAroundAnyButton = true;
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.name == "toby")	
		{
			isPlayerAround = false;
		}
		
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;
	}

	public void SetPakaActive()
	{
		isPakaActive = true;
	}

	
}
