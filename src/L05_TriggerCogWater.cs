/*
 * Nudges this object up by dist along its local up axis each time a collider tagged "cog" enters
 * its trigger.
 */
using UnityEngine;

public class L05_TriggerCogWater : MonoBehaviour 
{

    public float dist = 0.2f;
    
    void OnTriggerEnter2D (Collider2D other)
	{
        if (other.CompareTag("cog"))
	    {
            transform.Translate(Vector3.up * dist);
        }
	}
	
}
