using UnityEngine;

/// <summary>
/// Replaces a swing platform child with a fresh prefab copy, either through RespawnSwingPlatform or
/// by ticking respawnTrigger.
/// </summary>
public class L11_swingPtfRespawn : MonoBehaviour {
GameObject oldSwingPlatform;
public GameObject swingPlatformPrefab;
public Vector3 position;

public bool respawnTrigger;

void Awake()
	{
		// A child named "Ropeplatform02" must exist at Awake; otherwise Find returns null and
		// reading gameObject throws.
		oldSwingPlatform = transform.Find ("Ropeplatform02").gameObject;
	}

void Update()
	{
		if (respawnTrigger == true) {
			respawnTrigger = false;
			RespawnSwingPlatform ();
		}
	}
	
public void RespawnSwingPlatform()
	{
		Destroy (oldSwingPlatform);
		// The copy is created at the world origin and then moved under this object to the
		// configured local position.
		GameObject go =(GameObject)Instantiate (swingPlatformPrefab, Vector2.zero, Quaternion.identity);
		go.transform.parent = transform;
		go.transform.localPosition = position;
		// The new copy is tracked so the next respawn destroys it in turn.
		oldSwingPlatform = go;
	}
}
