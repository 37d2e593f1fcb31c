/*
 * Spawns a copy of sawPF at this object's position as a child, then repeats without end. The first
 * spawn waits twice the delay, and a delay of 0 is replaced by 1 second, so an unset delay gives a
 * first saw at 2 s.
 */
using UnityEngine;

public class L18_sawSpawner : MonoBehaviour {
	public Transform sawPF;
	
	public float respawnDelay;
	public bool randomDelay;
	public float randMin;
	public float randMax;
	
	// Use this for initialization
	void Start () {
		if(respawnDelay == 0) {
			respawnDelay = 1;
		}
		
		Invoke ("SpawnSaw", (respawnDelay * 2));
	}
	
	void SpawnSaw() {
		if (randomDelay == true) {
			// With randomDelay on, a new delay is drawn before each spawn, and that delay sets the
			// gap to the next saw.
			respawnDelay = Random.Range(randMin, randMax);
		}
		
		Transform saw;
		
		saw = Instantiate (sawPF, transform.position, Quaternion.identity) as Transform;
		saw.parent = transform;
		
		Invoke ("SpawnSaw", respawnDelay);
	}
}
