/*
 * Smoothly moves this camera after a target every physics step, leading it sideways in the
 * direction the target is moving and then keeping the result inside a min/max X and Y box.
 */
using UnityEngine;

public class Camera2DFollow : MonoBehaviour
{
	public Transform target;
	public float damping = 1;
	public float lookAheadFactor = 3;
	public float lookAheadReturnSpeed = 0.5f;
	public float lookAheadMoveThreshold = 0.1f;
	public float minX;
	public float maxX;
	public float minY;
	public float maxY = 0.5f;
	private float offsetZ;
	private Vector3 lastTargetPosition;
	private Vector3 currentVelocity;
	private Vector3 lookAheadPos;



	
	// Use this for initialization
	void Start () 
	{
		lastTargetPosition = target.position;
		// Stores the starting depth gap so the camera keeps the same Z distance from the target.
		offsetZ = (transform.position - target.position).z;
		// Detaches the camera so it no longer moves with any parent.
		transform.parent = null;
	}
	
	void FixedUpdate () 
	{
		// only update lookahead pos if accelerating or changed direction
				float xMoveDelta = (target.position - lastTargetPosition).x;
				
				// Only a horizontal step bigger than the threshold within one physics step resets
				// the lead. For example, with a threshold of 0.1, a factor of 3 and a step of
				// +0.15, lookAheadPos becomes (3,0,0).
				bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;
				
				if (updateLookAheadTarget)
				{
					lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
				}
				else
				{
					// Otherwise the lead shrinks toward zero at lookAheadReturnSpeed units per
					// second.
					lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
				}
				
				Vector3 aheadTargetPos = target.position + lookAheadPos + Vector3.forward * offsetZ;
				Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
				
				// Clamping happens after smoothing, so the X/Y bounds hold whatever the damping; Z
				// is not clamped.
				float clampedXPosition = Mathf.Clamp(newPos.x, minX, maxX);
				float clampedYPosition = Mathf.Clamp(newPos.y, minY, maxY);
				Vector3 clampedPosition = new Vector3(clampedXPosition, clampedYPosition, newPos.z);
				transform.position = clampedPosition;
				
				lastTargetPosition = target.position;
	}
}
