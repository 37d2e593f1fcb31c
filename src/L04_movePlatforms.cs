/*
 * Eases this object toward posA or posB with Lerp each frame. switchPositions toggles the target,
 * reading the marker's position at the moment it is called.
 */
using UnityEngine;

public class L04_movePlatforms : MonoBehaviour 
{

	public GameObject posA;
	public GameObject posB;

	public float speed;

	Vector3 newPosition;
	bool isPosB;

	void Start () 
	{
		newPosition = posA.transform.position;
	}
	

	void Update () 
	{
		transform.position = Vector3.Lerp(transform.position, newPosition, speed * Time.deltaTime);
	}


	public void switchPositions()
	{
        print("opravit camera shake !!!");

        if (!isPosB)
		{
			isPosB = true;
			newPosition = posB.transform.position;
		}
		else
		{
			isPosB = false;
			newPosition = posA.transform.position;
		}
	}
}
