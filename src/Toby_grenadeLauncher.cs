/*
 * Spawns a grenade from a prefab when USE is pressed on either the standard input or the
 * cross-platform touch input. The grenade is launched along direction, mirrored to match the way
 * Toby faces and carried forward by his current move value, and its fuse is set from timer.
 */
using UnityEngine;

public class toby_grenadeLauncher : MonoBehaviour {

	public Rigidbody2D 					grenadePF;
	public Vector2 						direction;
	public float 						timer = 3;
	public PlayerControllerTouchLayer 	toby;
	
	public bool 	debugOn = false;


	

	void Start () {
	
	}
	

	void Update () {
	
		if (Input.GetButtonDown("USE")){
			ThrowGrenade();

		} else if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE")){
			ThrowGrenade();
			
		}

	}



	public void ThrowGrenade () {

		Rigidbody2D rocket = Instantiate(grenadePF, transform.position, Quaternion.identity) as Rigidbody2D;

		Vector2 directionCalculate;
		
		if (toby.facingRight) {

			directionCalculate = new Vector2 (direction.x + toby.move, direction.y);

		} else {
			
			// Facing left mirrors only x, so direction (4, 6) with move -2 gives a velocity of
			// (-6, 6).
			directionCalculate = new Vector2 (direction.x * -1 + toby.move, direction.y);
		}
		
		
		rocket.velocity = directionCalculate;  

		rocket.angularVelocity = direction.x * -300;

		rocket.gameObject.GetComponent<GrenadeController>().explodeDelay = timer;
	}


}
