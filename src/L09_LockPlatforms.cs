/*
 * Slides this object between two positions read from marker objects at start. Each MoveObject call
 * flips the target, and Update eases the object toward it.
 */
using UnityEngine;

public class L09_LockPlatforms : MonoBehaviour
{

	public GameObject posAObject;
	public GameObject posBObject;
	Vector2 posA;
	Vector2 posB;
	Vector2 targetPos;
	public float speed = 1f;

	// Use this for initialization
	void Start ()
	{
		// These are local positions, so the markers only line up if they share the platform's
		// parent space.
		posA = posAObject.transform.localPosition;
		posB = posBObject.transform.localPosition;
		targetPos = posA;

	}
	
	// Update is called once per frame
	void Update ()
	{
		LerpObject ();
	}
	void LerpObject()
	{
		transform.localPosition = Vector2.Lerp (transform.localPosition, targetPos, speed * Time.deltaTime);

	}
	public void MoveObject()
	{
		// The stored target is compared, not the current position, so a toggle works even partway
		// through a move.
		if (targetPos == posA) {
			targetPos = posB;
		} else {
			targetPos = posA;
		}
	}
}
