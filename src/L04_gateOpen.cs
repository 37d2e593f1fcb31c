/*
 * Rotates this object about Z every frame by -speed degrees per second, clamped between angleA and
 * angleB. OpenGate flips the sign of speed and toggles isGateOpen, which reverses the swing, and
 * plays L10_bridge once if it is set.
 */
using UnityEngine;

public class L04_gateOpen : MonoBehaviour 
{

	public float angleA;
	public float angleB;
	public float speed;
	public bool isGateOpen;

	float newAngle;
	float angle;

	public bool runEarthquake = true;

	public AudioClip L10_bridge;


	void Start ()
	{
		newAngle = angleA;
		angle = angleA;
	}
	

	void Update () 
	{

        transform.eulerAngles = new Vector3(0, 0, Mathf.Clamp(transform.eulerAngles.z + Time.deltaTime * -speed, angleA, angleB));

    }
	
	public void OpenGate()
	{
		if (runEarthquake)
		{
                    
			print ("opravit camera shake !!! ");

		}

                if (L10_bridge != null)
                {
                    GetComponent<AudioSource>().PlayOneShot(L10_bridge);
                }

		// Both branches negate speed, so each call reverses direction whatever isGateOpen was.
		if (!isGateOpen) 
		{
			isGateOpen = true;
			speed = -speed;
		}
		else
		{
			isGateOpen = false;
			speed = -speed;
		}

	}

}
