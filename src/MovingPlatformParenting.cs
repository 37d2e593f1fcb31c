/*
 * While the object named toby is inside the trigger, makes it a child of this platform and each
 * frame passes the Bottom body's X velocity to its player controller.
 */
using UnityEngine;

public class MovingPlatformParenting : MonoBehaviour {

	public GameObject Bottom;
	GameObject toby;

	void Update () {
		if(toby != null){
			toby.GetComponent<PlayerControllerTouchLayer>().swingPlatformXvelocity = Bottom.GetComponent<Rigidbody2D>().velocity.x;
		}
	}

	 void OnTriggerEnter2D (Collider2D other)//Parenting transform to the platform
    {
        if (other.name == "toby")
        {
			toby = other.gameObject;
            other.transform.parent = this.transform;
        }    
    }

    void OnTriggerExit2D(Collider2D other)//Parenting transform to the platform
    {
        if (other.name == "toby")
        {
			// Clearing toby stops Update from writing the velocity once it has left.
			toby = null;
            other.transform.parent = null;
        }
    }
}
