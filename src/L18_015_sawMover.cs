/*
 * Moves a saw sideways at moveSpeed units per second and destroys it after destroyDelay seconds.
 * Awake normalizes direction to ±1 and mirrors the x scale by it.
 */
using UnityEngine;

public class L18_015_sawMover : MonoBehaviour {

	public float moveSpeed = 1f;
    public int direction = -1;
    public float destroyDelay = 5f;

	void Awake () {
        // Any positive value becomes 1; zero and negatives become -1.
        if (direction > 0)
        {
            direction = 1;
        }
        else
        {
            direction = -1;
        }
        transform.localScale = new Vector3(transform.localScale.x * direction, transform.localScale.y, transform.localScale.z);
        Destroy (this.gameObject, destroyDelay);
	}

    void FixedUpdate ()
    {
        // The target lies one unit toward -direction, so -1 moves right and 1 moves left.
        // MoveTowards caps each step at Time.deltaTime * moveSpeed, so the speed stays constant
        // while that step is under one unit.
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, new Vector2(transform.localPosition.x - 1 * direction, transform.localPosition.y), Time.deltaTime * moveSpeed);
    }

}
