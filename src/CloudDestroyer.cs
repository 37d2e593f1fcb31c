using UnityEngine;

public class CloudDestroyer : MonoBehaviour {
	public bool destroy;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When destroy is set, anything entering this trigger is destroyed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(destroy){
			Destroy(other.gameObject);
		}
	}
}
