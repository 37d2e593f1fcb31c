/*
 * Deactivates the assigned object as soon as the player enters this trigger collider.
 */
using UnityEngine;

public class L01_setObjectInactiveTrigger : MonoBehaviour {

    public GameObject objectToSetInactive;
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            objectToSetInactive.SetActive(false);
        }
    }
}
