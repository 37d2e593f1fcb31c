/*
 * Sends "CloseGate" to the assigned gate when an object named "toby" enters this trigger.
 */
using UnityEngine;

public class L13_gateCloser : MonoBehaviour {

    public GameObject gate;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby" && gate != null)
        {
            gate.SendMessage("CloseGate");
        }
    }

}
