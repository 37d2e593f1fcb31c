using UnityEngine;

public class L14_bouderDestroyerSwitcher : MonoBehaviour {

    public Rigidbody2D boulder;
    CircleCollider2D destroyTrigger;

    public float speedDeadZone = 0.6f;

	// Use this for initialization
	void Awake () {
        // Needs a CircleCollider2D on this object, or destroyTrigger stays null.
        destroyTrigger = gameObject.GetComponent<CircleCollider2D>();
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
