/*
 * Moves this object between an ordered array of marker objects. Switch advances the current index,
 * wrapping to 0 after the last, and Update lerps the position toward that marker every frame.
 */
using UnityEngine;

public class L04_elevatorController : MonoBehaviour
{
		
		public GameObject[] controlledObjectPositions;
		public float speed;
		public int startPositon;
	int numberOfPositions;
	int actualPositionObjectNumber;
	GameObject actualPositionObject;
		
	public void Start ()
	{
		numberOfPositions = 0;
		
		actualPositionObjectNumber = startPositon;
		actualPositionObject = controlledObjectPositions[startPositon];


		if (controlledObjectPositions.Length != 0)
		{
			numberOfPositions = controlledObjectPositions.Length;
		}
			
		
		
			
	}
	
	public void Switch()
	{	
			// For example, with three markers the index cycles 0, 1, 2, 0.
			if (actualPositionObjectNumber < numberOfPositions - 1)
			{
				actualPositionObjectNumber ++;
				actualPositionObject = controlledObjectPositions[actualPositionObjectNumber];
			}
			else
			{
				actualPositionObjectNumber = 0;
				actualPositionObject = controlledObjectPositions[0];
			}
			
	}
			
		

		
	void Update()
	{
		// Lerp with speed * deltaTime closes a fraction of the gap each frame, so motion slows
		// near the marker.
		transform.position = Vector3.Lerp(transform.position, actualPositionObject.transform.position, speed * Time.deltaTime);
		
	}
}
