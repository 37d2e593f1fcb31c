/*
 * Rebuilds a group of nine collapsing platforms, first about 1.5 seconds after the scene starts
 * and then one second after each public RespawnPlatforms call. Each rebuild looks up existing
 * platform copies by name, destroys them, and then instantiates fresh copies of the nine prefabs.
 * The prefab and marker fields are paired by number, so platformNN spawns at posPlatformNN, and
 * every copy is parented under the shared parent object. Both delays go through Invoke, so several
 * quick RespawnPlatforms calls each schedule their own rebuild.
 */
using UnityEngine;

public class L08_collapsingPlatformsSpawner : MonoBehaviour
{
	public GameObject parent;
	public GameObject platform01;
	public GameObject platform02;
	public GameObject platform03;
	public GameObject platform04;
	public GameObject platform05;
	public GameObject platform06;
	public GameObject platform07;
	public GameObject platform08;
	public GameObject platform09;

	public GameObject posPlatform01;
	public GameObject posPlatform02;
	public GameObject posPlatform03;
	public GameObject posPlatform04;
	public GameObject posPlatform05;
	public GameObject posPlatform06;
	public GameObject posPlatform07;
	public GameObject posPlatform08;
	public GameObject posPlatform09;


	// Use this for initialization
	void Start ()
	{
		// Start only schedules the first RespawnPlatforms call, so the first platforms appear
		// after 0.5 + 1 = 1.5 seconds.
		Invoke ("RespawnPlatforms", 0.5f);
	}
	
	public void RespawnPlatforms ()
	{	
		// Invoke finds LocalRespawn by its string name, so renaming that method stops respawning
		// without a compile error.
		Invoke ("LocalRespawn", 1);
	}

	void LocalRespawn ()
	{
		
		// Each pass runs one GameObject.Find per name, and each Find returns a single object. The
		// names are the prefab names plus the "(Clone)" suffix that Instantiate adds, so renaming
		// a prefab means its copies are no longer found here.
		for (int i=0; i<100; i++) {
			GameObject go1 = GameObject.Find ("Platform_Collapsing01(Clone)");
			if (go1 != null)
				Destroy (go1);
			GameObject go2 = GameObject.Find ("Platform_Collapsing02(Clone)");
			if (go2 != null)
				Destroy (go2);
			GameObject go3 = GameObject.Find ("Platform_Collapsing03(Clone)");
			if (go3 != null)
				Destroy (go3);
			GameObject go4 = GameObject.Find ("Platform_Collapsing04(Clone)");
			if (go4 != null)
				Destroy (go4);
			GameObject go5 = GameObject.Find ("Platform_Collapsing05(Clone)");
			if (go5 != null)
				Destroy (go5);
			GameObject go6 = GameObject.Find ("Platform_Collapsing06(Clone)");
			if (go6 != null)
				Destroy (go6);
			GameObject go7 = GameObject.Find ("Platform_Collapsing07(Clone)");
			if (go7 != null)
				Destroy (go7);
			GameObject go8 = GameObject.Find ("Platform_Collapsing08(Clone)");
			if (go8 != null)
				Destroy (go8);
			GameObject go9 = GameObject.Find ("Platform_Collapsing09(Clone)");
			if (go9 != null)
				Destroy (go9);
			
		}
		print ("respawnPlatforms");

		// Each copy takes its marker's world position and no rotation. An unset prefab or marker
		// throws here and stops the spawns after it.
		GameObject go01 = (GameObject)Instantiate (platform01, posPlatform01.transform.position, Quaternion.identity);
		// Setting transform.parent keeps the world position, so the platform stays on its marker
		// whatever the parent's transform is.
		go01.transform.parent = parent.transform;
		GameObject go02 = (GameObject)Instantiate (platform02, posPlatform02.transform.position, Quaternion.identity);
		go02.transform.parent = parent.transform;
		GameObject go03 = (GameObject)Instantiate (platform03, posPlatform03.transform.position, Quaternion.identity);
		go03.transform.parent = parent.transform;
		GameObject go04 = (GameObject)Instantiate (platform04, posPlatform04.transform.position, Quaternion.identity);
		go04.transform.parent = parent.transform;
		GameObject go05 = (GameObject)Instantiate (platform05, posPlatform05.transform.position, Quaternion.identity);
		go05.transform.parent = parent.transform;
		GameObject go06 = (GameObject)Instantiate (platform06, posPlatform06.transform.position, Quaternion.identity);
		go06.transform.parent = parent.transform;
		GameObject go07 = (GameObject)Instantiate (platform07, posPlatform07.transform.position, Quaternion.identity);
		go07.transform.parent = parent.transform;
		GameObject go08 = (GameObject)Instantiate (platform08, posPlatform08.transform.position, Quaternion.identity);
		go08.transform.parent = parent.transform;
		GameObject go09 = (GameObject)Instantiate (platform09, posPlatform09.transform.position, Quaternion.identity);
		go09.transform.parent = parent.transform;
	}
}
