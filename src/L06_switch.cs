/*
 * Toggles a timed switch. When the player character stands in the trigger and presses Use through
 * legacy input, cross-platform touch input or Rewired, the switch flips state. It then recolours
 * its button, shows or hides its light circle, and plays or stops its AudioSource. Every toggle
 * restarts a delayTime countdown, after which OffSwitch forces the switch off.
 * L06_timingSwitchesController reads isSwitchOn, and the shared _GAME_SETTINGS flag reports
 * whether the player is near a button.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class L06_switch : MonoBehaviour
{
    public GameObject _GM;

    public SpriteRenderer button;
    public SpriteRenderer lightCircle;

    public Color colorOff;
    public Color colorOn;

    public bool isSwitchOn;

    private GameObject _MainAudioPlayer;

    bool touchControll = false;
    public bool isPlayerAround;

    // Rewired
    public int playerId = 0; // The Rewired player id of this character
    private Rewired.Player player; // The Rewired Player

    public float delayTime = 1;
    
    void Awake()
    {
        // Initialize the Rewired player
        player = Rewired.ReInput.players.GetPlayer(playerId);

        _MainAudioPlayer = GameObject.Find("_MainAudioPlayer");

        if (_GM == null)
        {
            _GM = GameObject.Find("_GM");
        }
        // Touch mode is read once here, so changing the setting later does not affect this switch.
        touchControll = _GAME_SETTINGS.touchControll;

        if (button == null)
        {
            button = transform.Find("Button").GetComponent<SpriteRenderer>();
        }
    }
	

	void Update ()
    {

        // The branches are chained with else-if, so one frame toggles at most once even if several
        // input systems report the press.
        if (touchControll == false && Input.GetButtonDown("USE") == true && isPlayerAround == true)
        {
            OnOffSwitch();
        }
        else if (touchControll == true && CrossPlatformInputManager.GetButtonDown("USE") == true && isPlayerAround == true)
        {
            OnOffSwitch();
        }
        else if (player.GetButtonDown("Use") && isPlayerAround == true) // Button 'B'
        {
            OnOffSwitch();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            isPlayerAround = true;
        }

        // This flag is set for any collider entering, not only the player's, and cleared on any
        // exit, so the shared value reflects the latest trigger event across all switches.
        _GAME_SETTINGS.isPlayerAroundAnyButton = true;
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            isPlayerAround = false;
        }

        _GAME_SETTINGS.isPlayerAroundAnyButton = false;
    }

    /// <summary>
    /// Also plays a button sound, which makes the timed switch-off audible.
    /// </summary>
    void OffSwitch() // made to imitate reboot
    {
        isSwitchOn = false;
        button.color = colorOff;
        lightCircle.enabled = false;

        GetComponent<AudioSource>().Stop();

        if (_MainAudioPlayer != null)
        {
            _MainAudioPlayer.GetComponent<MainAudioPlayer>().PlaySound(MainAudioPlayer.Sounds.BUTTON);
        }
    }

    void OnOffSwitch()
    {
        if (_MainAudioPlayer != null) // play button SFX
        {
            _MainAudioPlayer.GetComponent<MainAudioPlayer>().PlaySound(MainAudioPlayer.Sounds.BUTTONNEW);
        }

        // Cancelling first means only the latest press's timer runs. Example with delayTime 1:
        // pressed on at 0 s and again at 0.4 s, the switch goes off at 0.4 s, and OffSwitch still
        // runs at 1.4 s, keeping it off and playing the button sound.
        CancelInvoke("OffSwitch");
        Invoke("OffSwitch", delayTime);

        isSwitchOn = !isSwitchOn;

        if (isSwitchOn == true)
        {           
            button.color = colorOn;
            lightCircle.enabled = true;
        }
        else
        {
            button.color = colorOff;
            lightCircle.enabled = false;
        }

        // Play / stop sound
        if (isSwitchOn == true)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
