/*
 * Drives a lever. The paka_paka object eases its z rotation toward -30 degrees when off and 60
 * when on, and a USE press while the player is in the trigger flips it. Each flip can shake the
 * camera, plays the attached sound and sends one named message to each target object. Other
 * scripts can enable the lever with SetPakaActive, disable it with SetPakaInActive, or flip only
 * its state with OnlySwitchPaka, which skips sound, shake and messages. Every flip sets a flag
 * that blocks later flips when isPakaForOneUse is on.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;

public class L00_paka : MonoBehaviour {
    public GameObject paka_paka;
    public GameObject _GM;
    public GameObject[] objectToControl;
    public string[] messageToSend;
    public bool isPakaForOneUse;
    public bool isPakaActive;
    public bool isPakaInactiveInCart;
    public L16_cartController cartController;
    bool TouchControll;
    bool isPlayerAround;
    bool isPakaOn;
    bool isPakaUsedOnce;
    Vector3 rotationA;
    Vector3 rotationB;
    public float pakaSpeed = 5;
    CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;

    //Rewired player id
    public int playerId = 0;
    private Player player;
	
    void Start () {

        //setup Rewired
        player = ReInput.players.GetPlayer(playerId);

        TouchControll = _GAME_SETTINGS.touchControll;
        rotationA = new Vector3(0, 0, -30);
        rotationB = new Vector3(0, 0, 60);
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
	}
	
	void Update () {

        if (!isPakaOn)
        {
            // LerpAngle takes the shorter way around, so the angle still converges when
            // eulerAngles reports -30 as 330. Each frame closes Time.deltaTime * pakaSpeed of the
            // gap, for example 0.016 * 5 = 8% per frame.
            float pakaZ = Mathf.LerpAngle(paka_paka.transform.eulerAngles.z, rotationA.z, Time.deltaTime * pakaSpeed);

            paka_paka.transform.eulerAngles = new Vector3(0, 0, pakaZ);


        }
        else if (isPakaOn)
        {
            float pakaZ = Mathf.LerpAngle(paka_paka.transform.eulerAngles.z, rotationB.z, Time.deltaTime * pakaSpeed);

            paka_paka.transform.eulerAngles = new Vector3(0, 0, pakaZ);

        }
        // While the player rides the linked cart, input is ignored, but the rotation above has
        // already been updated this frame.
        if (isPakaInactiveInCart)
        {
            if (cartController != null)
            {
                if (cartController.isPlayerInCart)
                {
                    return;
                }
            }
        }

        // Three input sources are checked: Unity's legacy input button when touch is off, the
        // touch layer when touch is on, and Rewired in either case. The else chain allows only one
        // flip per frame.
        if (!TouchControll && Input.GetButtonDown("USE") && isPlayerAround == true && isPakaActive == true)
        {
            SwitchPaka();
        }
        else if (TouchControll && CrossPlatformInputManager.GetButtonDown("USE") && isPlayerAround == true && isPakaActive == true)
        {
            SwitchPaka();
        }
        else if (player.GetButtonDown("Use") && isPlayerAround == true && isPakaActive == true)
        {
            SwitchPaka();
        }

    }
    void SwitchPaka()
    {
        if (!isPakaActive)
        {
            return;
        }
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
        else				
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
        for (int i = 0; i < objectToControl.Length; i ++)

        {
            
            if (objectToControl[i] != null)
            {
                // Message names pair with targets by index, so messageToSend needs at least as
                // many entries as objectToControl.
                objectToControl[i].SendMessage(messageToSend[i]);
               
            }
        }
    }
    public void OnlySwitchPaka()
    {
        if (isPakaForOneUse)
        {
            if (isPakaUsedOnce)
            {
                return;
            }
        }

        isPakaUsedOnce = true;

        if (!isPakaOn)
        {

            isPakaOn = true;
        }
        else
        {
            isPakaOn = false;
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            isPlayerAround = true;
            _GAME_SETTINGS.isPlayerAroundAnyButton = true;                       
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            isPlayerAround = false;
            _GAME_SETTINGS.isPlayerAroundAnyButton = false;
        }

    }
    public void SetPakaActive()
    {
        isPakaActive = true;
    }
    public void SetPakaInActive()
    {
        isPakaActive = false;
        // Disabling the lever also turns its BoxCollider2D back on through SetColliderActive.
        SetColliderActive();
    }
    public void SetColliderActive()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
