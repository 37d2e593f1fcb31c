using UnityEngine;

/// <summary>
/// On the grenade: explodes explodeDelay seconds after it appears by turning on its child
/// "Destroyer", the collider that breaks boxes, and is removed shortly after.
/// </summary>
public class GrenadeController : MonoBehaviour {

	public float explodeDelay;
	public float destroyDelay = 0.1f;

	void Start () {
		// Start runs after the launcher has set explodeDelay.
		Invoke("Explode", explodeDelay);
	}

	void Explode () {
		transform.Find("Destroyer").gameObject.SetActive(true);
		Destroy(gameObject, destroyDelay);
	}
}
