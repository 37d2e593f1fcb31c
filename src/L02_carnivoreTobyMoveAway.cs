/*
 * Moves the player straight up to y 100, keeping its x, when it enters this trigger; toby is
 * looked up by name if left unassigned.
 */
using UnityEngine;

public class L02_carnivoreTobyMoveAway : MonoBehaviour
{

    public Transform toby;
	
    void Awake()
    {
        if (toby == null)
        {
            toby = GameObject.Find("toby").transform;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name =="toby")
        {
            toby.position = new Vector2(toby.position.x, 100f);
        }
    }
}
