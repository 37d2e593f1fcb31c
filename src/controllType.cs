using UnityEngine;

public class ControllType : MonoBehaviour {

	public bool TouchControllEnabled;
	// Use this for initialization
	void Awake () {
		// Read once in Awake; later changes to the setting are not picked up here.
		TouchControllEnabled = _GAME_SETTINGS.touchControll;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
