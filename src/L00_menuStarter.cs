/*
 * Turns the player's arrival at this trigger into the title menu. On contact it freezes the
 * player, hides touch controls, zooms the camera, shows the logo and moves the camera's follow
 * object to a fixed point. Four seconds later it shows and selects the menu button. From then on,
 * Update jitters the follow object randomly around that point once per second, which makes the
 * camera drift. The isSwitchedToMenu and isMovingTarget flags keep that loop from running before
 * the trigger fires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class L00_menuStarter : MonoBehaviour
{
    GameObject toby;
    public GameObject LogoAndButton;
    public GameObject Logo;
    PlayerControllerTouchLayer playerController;
    public GameObject touchControls;
    Animator anim;
    bool touchControll;
    GameObject cameraToFollowObject;
    Vector2 newCameraTarget;
    private bool isSwitchedToMenu;
    public GameObject cameraToChangeSize;
    /// <summary>
    /// Starts true so the jitter waits until the four-second Invoke in OnTriggerEnter2D clears it.
    /// </summary>
    private bool isMovingTarget = true;
    Vector2 startCameraTargetPos;
    public float cameraShakeRange = 0.1f;


    void Awake()
    {
        // Needs scene objects named toby and _GM, children skeleton and cameraTobyFollowObject
        // under toby, and cameraToFollowNewTarget under this object; if any is missing, these
        // lookups throw.
        toby = GameObject.Find("toby");       
        playerController = toby.GetComponent<PlayerControllerTouchLayer>();
        anim = toby.transform.Find("skeleton").GetComponent<Animator>();
        touchControll = GameObject.Find("_GM").GetComponent<ControllType>().TouchControllEnabled;
        cameraToFollowObject = toby.transform.Find("cameraTobyFollowObject").gameObject;
        newCameraTarget = transform.Find("cameraToFollowNewTarget").position;
        startCameraTargetPos = newCameraTarget;       
    }

   
    void Update()
    {
        MoveFollowObject();
       
    }

    private void StartMenu()
    {
        print("startMenu");
        LogoAndButton.SetActive(true);
        LogoAndButton.GetComponent<Button>().Select();
    }

    void DisableTouchControlls()
    {
        if (touchControls != null)
        {
            touchControls.SetActive(false);
        }

    }
  
    void MoveFollowObject()
    {
        if (!isSwitchedToMenu)
        {
            return;
        }
        if (isMovingTarget)
        {
            return;
        }

        MovingTarget();
       
    }
    void MovingTarget()
    {
        // The flag is set here and cleared one second later, so this runs at most once per second.
        // For example, with range 0.1 and start (5, 2), the target lands within x 4.9 to 5.1 and y
        // 1.9 to 2.1.
        isMovingTarget = true;
        Invoke("IsMovingTargetFalse", 1f);
       
            Vector2 newTargetPos = new Vector2(Random.Range(startCameraTargetPos.x - cameraShakeRange, startCameraTargetPos.x + cameraShakeRange), Random.Range(startCameraTargetPos.y - cameraShakeRange, startCameraTargetPos.y + cameraShakeRange));
            cameraToFollowObject.transform.position = newTargetPos;    
      
    }
    void IsMovingTargetFalse()
    {
        isMovingTarget = false;
       
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name=="toby")
        {
            PlayerPrefs.SetInt("bb21d725xw7a", 1);
            isSwitchedToMenu = true;
            Invoke("IsMovingTargetFalse", 4f);
            if (!playerController)
            {
                print("NO PLAYERCONTROLLER ADDED!");
            }

            cameraToChangeSize.SendMessage("SetCameraSize", 4f);
            anim.SetFloat("Speed", 0);
            anim.SetBool("Ground", true);
            playerController.enabled = false;
            DisableTouchControlls();
            Invoke("StartMenu", 4);
            Logo.SetActive(true);          
            cameraToFollowObject.GetComponent<cameraTobyPositioning>().enabled = false;
            cameraToFollowObject.transform.position = newCameraTarget;           
         
        }
    }
}
