/*
 * Spawns one cloud at Start, then one every CloudTimer seconds at this object's position,
 * parenting each to parent. The countdown restarts from the starting CloudTimer.
 */
using UnityEngine;

public class cloudSpawner : MonoBehaviour {
	public Transform cloud;
	public float CloudTimer = 3f;
	private float OriginalTimer;
	public float CloudSpeed = 1f;
	public GameObject parent;
	void Start () {
		OriginalTimer = CloudTimer;
		SpawnCloud();
	}
	
	// Update is called once per frame
	void Update () {
		CloudTimer -= Time.deltaTime;
		if(CloudTimer < 0){
			SpawnCloud();
			CloudTimer = OriginalTimer;
		}
	}
	void SpawnCloud(){
		Transform c = Instantiate(cloud,transform.position,Quaternion.identity) as Transform;
		c.parent = parent.transform;
		
	}
}
