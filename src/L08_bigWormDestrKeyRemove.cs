/*
 * When the player character touches this trigger while key is active, it hides key and activates
 * switchKey two seconds later.
 */
using UnityEngine;

public class L08_bigWormDestrKeyRemove : MonoBehaviour
{
    public GameObject key;

    public GameObject switchKey;

	
	void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.name == "toby" && key.activeSelf == true) 
        {
            key.SetActive(false);
            Invoke("ReturnKey", 2.0f);
        }
    }

    void ReturnKey()
    {
        switchKey.SetActive(true);
    }
}
