/*
 * While something is inside this trigger, each ButtonDown press flips the target between positionA
 * and positionB. Every frame the controlled object moves toward the current target by Lerp with
 * factor speed × frame time. Any collider entering hides the button shadow sprite, and leaving
 * shows it again.
 */
using UnityEngine;

public class button_moveObject01 : MonoBehaviour {
	public GameObject buttonShadow;
	public GameObject _GM;
	public bool isPlayerAroundButton;
	public GameObject controledObject;
	public GameObject positionA;
	public GameObject positionB;
	public float speed;
    
	private bool TouchControllEnabled;
    
	private bool isMoving;
	private Vector3 newPosition;
	private Vector3 origPosition;
	private bool isElevatorUp;     
	// Use this for initialization
	void Start()
	{
		TouchControllEnabled = _GAME_SETTINGS.touchControll;		
		newPosition = positionA.transform.position;
	}
	void Update()
	{
        
		if (Input.GetButtonDown("ButtonDown") && isPlayerAroundButton)
		{
			
			if (!isElevatorUp)
			{
				isElevatorUp=true;
				newPosition = positionB.transform.position;
			
			}
			else
			{
				isElevatorUp=false;
				newPosition =positionA.transform.position;
				
					
			}
			
		}
		
		// Lerp covers a fixed fraction of the remaining distance each frame, so the object slows
		// near the target; with speed 2 at 60 fps about 3% closes per frame.
		controledObject.transform.position = Vector3.Lerp(controledObject.transform.position,newPosition,speed*Time.deltaTime);
		
	}
    void OnTriggerEnter2D()
    {
        isPlayerAroundButton = true;
		if (!isMoving)
			buttonShadow.GetComponent<SpriteRenderer>().enabled = false;
    }
    void OnTriggerExit2D()
    {
		isPlayerAroundButton = false;	
		buttonShadow.GetComponent<SpriteRenderer>().enabled = true;
    }
    
    
}
