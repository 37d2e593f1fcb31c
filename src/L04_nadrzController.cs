/*
 * Each PullLever call makes lano dip 0.1 units and return, and plays the sound and the water
 * particles. Pulls are counted only while lanoKybl1 is non-kinematic. Once the count reaches
 * numberOfPullsNeeded, every further counted pull also schedules mainLano.SpustitLano one second
 * later.
 */
using UnityEngine;

public class L04_nadrzController : MonoBehaviour 
{

	public Transform lano;
	public L04_kyblLanoController mainLano;

	public ParticleSystem waterParticle;

	public int pullsNumber;

	public Rigidbody2D lanoKybl1;


	Vector2 lanoPosA;
	Vector2 lanoPosB;
	Vector2 lanoTargetPos;
	public float lanoSpeed = 1;
	public int numberOfPullsNeeded = 5;

	public bool isKybleReady;
	
	void Awake()
	{
		lanoPosA = lano.localPosition;
		lanoPosB = new Vector2(lanoPosA.x, lanoPosA.y - 0.1f);

		lanoTargetPos = lanoPosA;
	}

	void Update()
	{

		lano.localPosition = Vector2.MoveTowards(lano.localPosition, lanoTargetPos, Time.deltaTime * lanoSpeed);


		isKybleReady = !lanoKybl1.isKinematic;
	}


	void ChangeLanoTarget()
	{
		if (lanoTargetPos == lanoPosA)
		{
			lanoTargetPos = lanoPosB;
		}
		else
		{
			lanoTargetPos = lanoPosA;
		}
	}

	public void PullLever()
	{
        GetComponent<AudioSource>().Play();
		ChangeLanoTarget();
		// Called now and again after one second, so the rope goes to posB and then returns to
		// posA.
		Invoke("ChangeLanoTarget", 1);

        waterParticle.Play();

		if (isKybleReady)
		{

			pullsNumber ++;

			if (pullsNumber >= numberOfPullsNeeded)
			{
				print("spustit kybl");

				Invoke("InvokedSpustitLano", 1);
			}
		}



	}

	void InvokedSpustitLano()
	{
		mainLano.SpustitLano();
	}
}
