/*
 * Spins this object about its local z axis at speed degrees per second while isRunning is true.
 */
using UnityEngine;

public class L07_saw01 : MonoBehaviour
{
    Vector3 rotationVector;

    public float speed = 1.0f; // --> 0.4f for LEVEL_07 FINAL VALUES
    public bool isRunning = true;

    void Start ()
    {
        rotationVector = new Vector3(0, 0, 1);
    }
	
	
	void Update ()
    {
        if (isRunning == true)
        {
            transform.Rotate(rotationVector*Time.deltaTime*speed);
        }
	}
}
