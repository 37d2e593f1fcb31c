/*
 * Watches two L06_switch instances each frame and mirrors their state on two door lights and light
 * circles. When both are on in the same frame, it latches unlockDoor, turns both lights on and
 * sets isPakaActive on ceilingDoorSwitch.
 */
using UnityEngine;

public class L06_timingSwitchesController : MonoBehaviour {

    public L06_switch switch1;

    public L06_switch switch2;

    public L00_paka ceilingDoorSwitch;

    public L06_CeilingDoor ceilingDoor;

    public SpriteRenderer doorLight1;
    public SpriteRenderer doorLight2;

    public Color colorOff;
    public Color colorOn;

    public bool unlockDoor;

    public GameObject lightCircle1;
    public GameObject lightCircle2;

    void Update()
    {
        // Each switch turns itself off after its delay, so both must be pressed within that window
        // for this to run.
        if (switch1.isSwitchOn == true && switch2.isSwitchOn == true) // если обе активны - открывается дверь
        {
            UnlockDoor();
            lightCircle1.SetActive(true);
            lightCircle2.SetActive(true);
        }

        // Once unlocked, the per-switch mirroring stops, so the lights and circles stay on after
        // the switches time out.
        if (unlockDoor == false)
        {
            if (switch1.isSwitchOn == true) //1 свич
            {
                doorLight1.color = colorOn;
                lightCircle1.SetActive(true);
            }
            if (switch1.isSwitchOn == false)
            {
                doorLight1.color = colorOff;
                lightCircle1.SetActive(false);
            }
            if (switch2.isSwitchOn == true) //2 свич
            {
                doorLight2.color = colorOn;
                lightCircle2.SetActive(true);
            }
            if (switch2.isSwitchOn == false)
            {
                doorLight2.color = colorOff;
                lightCircle2.SetActive(false);
            }
        }
    }

    void UnlockDoor()
    {
        unlockDoor = true;

        doorLight1.color = colorOn;

        doorLight2.color = colorOn;

        // Activate ceiling door button
        ceilingDoorSwitch.isPakaActive = true;
    }
}
