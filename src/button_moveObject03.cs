/*
 * With touch control off and the object named toby inside the trigger, ButtonDown swaps
 * controledOBJ's target between positionA and positionB. The shadow is hidden at B and shown at A.
 * The object moves toward the target every frame.
 */
using UnityEngine;

public class button_moveObject03 : MonoBehaviour {
	public GameObject buttonShadow;
	public GameObject _GM;
	public bool isPlayerAroundButton;
	public GameObject controledOBJ;
	public GameObject positionA;
	public GameObject positionB;
	public float speed;
    
	private bool TouchControllEnabled;
    
	private bool isMoving;
	private Vector3 newPosition;
	public bool isObjectUp;     
	// Use this for initialization
	void Start()
	{
		TouchControllEnabled = _GAME_SETTINGS.touchControll;
		
		newPosition = positionA.transform.position;
	}
   
	void Update()
	{
        
		// TouchControllEnabled is read once in Start, so changing the setting later does not
		// affect this button.
		if (Input.GetButtonDown("ButtonDown") && isPlayerAroundButton && !TouchControllEnabled)
		{
			if (!isObjectUp)
			{
				isObjectUp=true;
				newPosition = positionB.transform.position;
				buttonShadow.GetComponent<SpriteRenderer>().enabled = false;
				
			}
			else
			{
				isObjectUp=false;
				newPosition =positionA.transform.position;
				buttonShadow.GetComponent<SpriteRenderer>().enabled = true;
			}
			
		}

		// Runs every frame, even after arrival, where it leaves the object in place.
		controledOBJ.transform.position = Vector3.Lerp(controledOBJ.transform.position,newPosition,speed*Time.deltaTime);
	}
    void OnTriggerEnter2D(Collider2D other)
    {
		if (other.name == "toby")
		{
			isPlayerAroundButton = true;
		}
    }
    void OnTriggerExit2D(Collider2D other)
    {
		if (other.name == "toby")
		{		
			isPlayerAroundButton = false;	
		}
    }
   
}
