/*
 * Switches the player between running and normal pace on entering this trigger. Running sets the
 * controller's maxSpeed 0.2 above the global setting and sets the animator's isRunning flag;
 * otherwise it restores the speed read in Awake and clears the flag.
 */
using UnityEngine;

public class L00_tobyEndRunningTrigger : MonoBehaviour
{

    public GameObject toby;
    public GameObject tobySkeleton;
    public bool startRunning;
    public bool oneUseOnly;

    bool usedAlready;
    float origSpeed;

    void Awake()
    {
        // Read once, before any trigger can fire. If the value is zero, the current global value
        // is used instead.
        origSpeed = _GAME_SETTINGS.playerMaxSpeed;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (oneUseOnly)
        {
            if (usedAlready)
            {
                return;
            }
        }
        if (other.name == "toby")
        {
            usedAlready = true;
            if (startRunning)
            {
                toby.GetComponent<PlayerControllerTouchLayer>().maxSpeed = _GAME_SETTINGS.playerMaxSpeed + 0.2f;
                tobySkeleton.GetComponent<Animator>().SetBool("isRunning", true);
            }
            else
            {
                if (origSpeed != 0)
                {
                    toby.GetComponent<PlayerControllerTouchLayer>().maxSpeed = origSpeed;
                }
                else
                {
                    toby.GetComponent<PlayerControllerTouchLayer>().maxSpeed = _GAME_SETTINGS.playerMaxSpeed;
                }

                tobySkeleton.GetComponent<Animator>().SetBool("isRunning", false);
            }
        }
    }
}
