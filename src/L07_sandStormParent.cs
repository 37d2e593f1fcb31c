/*
 * Reparents this object under the scene's sandStorm object on start; DestroyStorm removes it.
 */
using UnityEngine;

public class L07_sandStormParent : MonoBehaviour {

    void Start()
    {
        transform.parent = GameObject.Find("sandStorm").transform;
    }

	void Update () {
	
	}

    void DestroyStorm()
    {
        Destroy(gameObject);
    }
}
