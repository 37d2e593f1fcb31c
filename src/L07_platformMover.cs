/*
 * Slides this object sideways along its own local x axis at speed units per second, to the right
 * or left depending on directionRight.
 */
using UnityEngine;

public class L07_platformMover : MonoBehaviour
{
    public float speed = 1.0f;

    public bool directionRight = true;

    void Update ()
    {
        if (directionRight == true)
        {
            transform.Translate(Vector3.right*speed*Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
    }
}
