/*
 * When the object named "Avalanche" enters, sets the linked avalanche's speed to newSpeed. This
 * lets triggers placed along the path change its speed.
 */
using UnityEngine;

public class L10_avalancheSpeedSetter : MonoBehaviour {
public L10_avalancheMover02 Avalanche;
public float newSpeed = 1f;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "Avalanche") {
			print ("avalancheSpeedSetter collision");
			Avalanche.avalancheSpeed = newSpeed;
		}
	}
}
