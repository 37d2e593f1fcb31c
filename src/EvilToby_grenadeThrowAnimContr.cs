using UnityEngine;

/// <summary>
/// Hands throwingGrenadesAnimBool, set by L21_evilTobyGrenadeTrigger, to the Animator each frame.
/// </summary>
public class EvilToby_grenadeThrowAnimContr : MonoBehaviour {

	public bool throwingGrenadesAnimBool;
	Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	void Update () {
		anim.SetBool("throwingGrenades", throwingGrenadesAnimBool);
	}
}
