/*
 * Moves this object each frame along moveDirection at speed units per second in its local space,
 * and can destroy it after Delay seconds.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour {
public bool destroyAfterDelay;
	public float Delay;
public float speed = 1f;
public Vector3 moveDirection = Vector3.zero;

void Start()
{
	if(destroyAfterDelay){
		Invoke ("DestroyAfterDelay", Delay);
	}
}

void Update()
{
transform.Translate(moveDirection * this.speed * Time.deltaTime);
}
	void DestroyAfterDelay()
	{
		Destroy(gameObject);
	}

}
