/*
 * Makes toby, or an object named whatIsParenting or whatIsParenting2, a child of this platform
 * while it is inside the trigger, so it rides along.
 */
using UnityEngine;

public class MovingPlatformParentingSimple : MonoBehaviour {
	
	public string whatIsParenting;
	public string whatIsParenting2;
	
	 void OnTriggerEnter2D (Collider2D other)//Parenting transform to the platform
    {
        if (other.name == "toby")
        {
            other.transform.parent = this.transform;
        }else if(other.name == whatIsParenting || other.name == whatIsParenting2){
			other.transform.parent = this.transform;
		}
		else{
			
		}
    }

    void OnTriggerExit2D(Collider2D other)//Parenting transform to the platform
    {
        if (other.name == "toby")
        {
            other.transform.parent = null;
        } else if(other.name == whatIsParenting || other.name == whatIsParenting2){
			other.transform.parent = null;
		}
		else{
			
		}
    }
}
