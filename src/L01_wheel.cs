/*
 * From RunWheel until stopDelay seconds later, spins this object around z at rotSpeedAndDirection
 * degrees per second; a negative value reverses the spin.
 */
using UnityEngine;

public class L01_wheel : MonoBehaviour {

    public bool rotateWheel;
    public float rotSpeedAndDirection = 50f;
    public float stopDelay;
	
	void Update () {
        if (rotateWheel)
        {
            transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * rotSpeedAndDirection);
        }	
	}

    public void RunWheel()
    {
        rotateWheel = true;
        Invoke("StopWheel", stopDelay);
    }
    void StopWheel()
    {
        rotateWheel = false;
    }
}
