/*
 * Moves a platform between positionA and positionB when ButtonDown is pressed while toby is inside
 * this trigger and touch control is off. The shadow sprite is hidden while the target is positionB
 * and shown at positionA. The platform moves toward the target every frame, so it keeps moving
 * after the press.
 */
using UnityEngine;

public class button_moveObject02 : MonoBehaviour {
	public GameObject buttonShadow;
    public GameObject _GM;
	public bool isPlayerAroundButton;
	public GameObject controledObject2;
	public GameObject positionA;
	public GameObject positionB;
	public float speed;
    
	private bool TouchControllEnabled;
    
	private Vector3 newPosition;
	public bool isPlatformUp;     
	// Use this for initialization
	void Start()
	{
		TouchControllEnabled = _GAME_SETTINGS.touchControll;
		
		newPosition = positionA.transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
        
		if (Input.GetButtonDown("ButtonDown") && isPlayerAroundButton && !TouchControllEnabled)
		{
			
			if (!isPlatformUp)
			{
				isPlatformUp=true;
				newPosition = positionB.transform.position;
                buttonShadow.GetComponent<SpriteRenderer>().enabled = false;
                print("opravit camera shake !!!");
			}
			else
			{
				isPlatformUp=false;
				newPosition =positionA.transform.position;
                buttonShadow.GetComponent<SpriteRenderer>().enabled = true;
                print("opravit camera shake !!!");
					
			}
			
		}
		
		controledObject2.transform.position = Vector3.Lerp(controledObject2.transform.position,newPosition,speed*Time.deltaTime);
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only a collider named exactly toby sets the flag, so other bodies in the trigger do not
        // arm the button.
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
