/*
 * With touch control on, places this object at the static touch target once and sets the camera
 * sizer's startSize to 5.5. Otherwise it copies the hint ring's position every frame.
 */
using UnityEngine;

public class Map_camTargetFollow : MonoBehaviour {

	public Transform hintRing;
	public Transform camTargetTouch_static;
	
	bool touchControll;
	
	public cameraSizer camSize;
	
	void Awake () {
		touchControll = _GAME_SETTINGS.touchControll;
		
		if(touchControll){
			transform.position = camTargetTouch_static.position;
			camSize.startSize = 5.5f;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!touchControll)
		if(hintRing != null)
		if(transform.position != hintRing.position)
		transform.position = hintRing.position;
	}
}
