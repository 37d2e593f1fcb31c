/*
 * Drives a lever-like switch. While a collider named "toby" is inside this object's trigger and
 * isPakaActive is true, a USE press calls SwitchPaka; the press can come from keyboard input,
 * cross-platform touch input or the Rewired player. SwitchPaka toggles isPakaOn, optionally shakes
 * the camera, plays the attached AudioSource and sends messageToSend to objectToControl. It also
 * fires the Animator "run" trigger and starts the water particles one second later. Update eases
 * paka_paka toward 40 or 80 degrees on Z, following isPakaOn, and colours paka_svetlo by
 * isPakaActive.
 */
using UnityEngine;
using Rewired;

public class L04_cerpadloPaka : MonoBehaviour
{
	public GameObject paka_paka;
	public GameObject paka_svetlo;
	public Color svetloOn;
	public Color svetloOff;
	public ParticleSystem waterParticles;

	public GameObject _GM;

	public GameObject objectToControl;
	public string messageToSend;

	/// <summary>
	/// Off and on target rotations; both start as identity and get their Z angles in Start.
	/// </summary>
	private Quaternion rotationA = Quaternion.identity;
	private Quaternion rotationB = Quaternion.identity;

	public float pakaSpeed = 5;

	public bool isPakaForOneUse;
	public bool isPakaActive;

	private bool TouchControll;
	public bool isPlayerAround; 
	
	private bool isPakaOn;
        
        private bool isPakaUsedOnce;
        private SpriteRenderer pakaSvetloRenderer;
        
        private CameraEarthquake cameraShaker;
        public bool camShake;
        public float camShakeDelay;
        public float camShakeStrength;
        public float camShakeDrag;

        public int playerId = 0; // The Rewired player id of this character
        private Player player; // The Rewired Player

        void Start()
    {
            player = ReInput.players.GetPlayer(playerId);
        TouchControll = _GAME_SETTINGS.touchControll;

            rotationA.eulerAngles = new Vector3(0,0,40);
            rotationB.eulerAngles = new Vector3(0,0,80);
            
            pakaSvetloRenderer = paka_svetlo.GetComponent<SpriteRenderer>();
            pakaSvetloRenderer.color = svetloOn;
			
			cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
        
    }

    
    void Update()
    {
		// The else-if chain switches at most once per frame. The Rewired check still runs in touch
		// mode whenever the first two branches fail.
		if (!TouchControll && Input.GetButtonDown("USE") && isPlayerAround && isPakaActive)
		{
			SwitchPaka();
		}
		else if (TouchControll && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround && isPakaActive)
		{
			SwitchPaka();
		}
		else if (player.GetButtonDown("Use") && isPlayerAround && isPakaActive)
		{
			SwitchPaka();
		}

            // Recoloured every frame, so an outside SetPakaActive call shows on the light at once.
            if (isPakaActive){
                pakaSvetloRenderer.color = svetloOn;
            }
            else
            {
                pakaSvetloRenderer.color = svetloOff;
            }
        

		
		if (!isPakaOn)
		{
				// Slerp with t = deltaTime * pakaSpeed covers a fraction of the remaining angle
				// each frame, so the lever eases out. For example, at 60 fps and speed 5, t is
				// about 0.083.
				paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationA, Time.deltaTime * pakaSpeed);
		}
		else if (isPakaOn)
		{
				paka_paka.transform.rotation = Quaternion.Slerp(paka_paka.transform.rotation, rotationB, Time.deltaTime * pakaSpeed);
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

        	
		SendMessageToObject();
        GetComponent<Animator>().SetTrigger("run");
        // Invoke looks the method up by name, so RunParticleSystem must keep that name for the
        // delayed particles to start.
        Invoke("RunParticleSystem", 1);
        

			
    }
	
	void SendMessageToObject()
	{
		if (objectToControl != null)
		{
			print ("Sent message: --" + messageToSend + "-- to " + objectToControl);
			objectToControl.SendMessage(messageToSend);
		}
		else 
		{
				print ("<color=red>!!! Set an object to send message from</color> " + gameObject + " !!!");
		}
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "toby")	
		{
			isPlayerAround = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.name == "toby")	
		{
			isPlayerAround = false;
		}
	}

	public void RunParticleSystem()
	{
		waterParticles.Play();
	}
	
	public void SetPakaActive()
	{
		isPakaActive = true;
	}


	/// <summary>
	/// Despite its name, this always clears isPlayerAround.
	/// </summary>
	public void SetIsPlayerAround()
	{
		isPlayerAround = false;
	}
	
}
