using UnityEngine;

/// <summary>
/// When trigger is set, shoots one arrow from the trap. The arrow is named "arrowTrigger", the name
/// MessageTrigger reacts to.
/// </summary>
public class ArrowTrap : MonoBehaviour {

	public bool trigger;
	public GameObject arrow;

	void Update () {
		if (trigger) {
			trigger = false;
			GameObject shotArrow = Instantiate(arrow, transform.position, transform.rotation);
			shotArrow.name = "arrowTrigger";
		}
	}
}
