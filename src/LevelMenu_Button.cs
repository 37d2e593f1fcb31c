/*
 * A level-select button. When it is unlocked, it plays its push animation and sound and, 0.3 s
 * later, loads the scene with build index buttonNumber + 1. Locked buttons ignore presses.
 */
using UnityEngine;

public class LevelMenu_Button : MonoBehaviour {
	
	public int buttonNumber;
	public bool isUnlocked;
	
	Animator anim;
	
	
	// Use this for initialization
	void Awake () {
		
		anim = GetComponent<Animator>();
		
	}
	
	
	
	
	void LoadLevel () {
		if(isUnlocked)
			Application.LoadLevel(buttonNumber+1);
	}
	
	public void PushButton () {
		
		if(!isUnlocked)
			return;
		
		anim.SetTrigger("push");
		GetComponent<AudioSource>().Play();
		Invoke("LoadLevel",0.3f);
	}
	
	void OnLeftClick () {
		PushButton();
	}
	
}
