/*
 * Moves this object toward posA, or toward posB after DrainWater, at moveSpeed units per second.
 * Markers left unset are looked up among the parent's children as "posA" and "posB". Setting
 * trigger runs DrainWater once.
 */
using UnityEngine;

public class L04_waterHladinaController : MonoBehaviour 
{

	public Transform posA;
	public Transform posB;

	Transform targerPos;
	public float moveSpeed = 0.1f;

	public bool trigger;

	void Awake () 
	{
		if (posA == null)
		{
			posA = transform.parent.Find("posA");
		}

		if (posB == null)
		{
			posB = transform.parent.Find("posB");
		}


		targerPos = posA;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (trigger)
		{
			trigger = false;
			DrainWater();
		}
		
		transform.localPosition = Vector2.MoveTowards(transform.localPosition, targerPos.localPosition, Time.deltaTime * moveSpeed);
		
	}
		
		
	public void DrainWater()
	{
		GetComponent<AudioSource>().Play();
		targerPos = posB;
	}
}
