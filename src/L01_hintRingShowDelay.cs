/*
 * Shows a hint ring once the player has entered this trigger and timer seconds, 20 by default,
 * have passed. The countdown starts on the first entry and keeps running wherever the player goes.
 */
using UnityEngine;

public class L01_hintRingShowDelay : MonoBehaviour {
    public GameObject hintRing;
    public float timer = 20f;
    bool isHintRingShowed;
    bool counting;

	void Update () {

        if (counting)
        {
            if (!isHintRingShowed)
            {
                timer -= Time.deltaTime;
                if (timer <= 0)
                {
                    isHintRingShowed = true;                  
                    hintRing.SetActive(true);
                } 
            }
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            if (!counting)
            {
                counting = true;
            }
        }
    }
}
