/*
 * Moves an elevator between posA and posB by easing its position each frame toward the current
 * target object. Switch toggles the target; moving to posB also schedules a return to posA after
 * delay seconds.
 */
using UnityEngine;

public class L01_elevatorControll : MonoBehaviour
{

   
    public float speed;
    public GameObject posA;
    public GameObject posB;
    public float delay;

    GameObject actualPositionObject;
    bool isElevatorUp;


    // Use this for initialization
    void Start()
    {
        actualPositionObject = posA;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, actualPositionObject.transform.position, speed * Time.deltaTime);          

    }
    public void Switch()
    {
        if (!isElevatorUp == true)
        {
            isElevatorUp = !isElevatorUp;
            actualPositionObject = posB;
            // Cancelling first keeps only one return pending, so repeated switches restart the
            // delay.
            CancelInvoke("SwitchToPosB");
            Invoke("SwitchToPosB", delay);
        }
        else
        {
            isElevatorUp = !isElevatorUp;
            actualPositionObject = posA;
        }
    }

    
    void SwitchToPosB()
    {
        isElevatorUp = false;
        actualPositionObject = posA;
    }
}
