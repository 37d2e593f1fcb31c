/*
 * Every two seconds, moves this object to a random point within 0.06 units of its starting x and
 * y.
 */
using UnityEngine;

public class LevelMenu_CamTarget : MonoBehaviour {
	
	Vector2 origPos;
	
	// Use this for initialization
	void Awake () {
		origPos = transform.position;
		InvokeRepeating("ChangePos",2.0f,2.0f);
	}
	
	
	
	void ChangePos()
	{
		transform.position = new Vector2(origPos.x + Random.Range(-0.06f,0.06f), origPos.y + Random.Range(-0.06f,0.06f));
	}
}
