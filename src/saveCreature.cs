/*
 * A creature that can be rescued. Start deactivates it if PlayerPrefs "creature" + creatureNumber
 * is already 1. Start then looks up its animator, toby, the rescue particles and the
 * saved-creatures GUI. When a collider with toby's name enters, it triggers the rescue animation,
 * plays its sound after 0.5 s and destroys itself after destroyDelay. It saves the flag at once,
 * so the creature stays hidden on later loads.
 */
using UnityEngine;

public class SaveCreature : MonoBehaviour {
	
	public GameObject toby;
	public float destroyDelay;
	public ParticleSystem part_rescue;
	public int creatureNumber; //try to never set 0 !!!!
	
	Animator anim;
	bool isPlayingRescueSound;
	
	GUI_SavedCreatures savedCreatures;
	
	
	void Start () {
		
		if(PlayerPrefs.GetInt("creature"+creatureNumber)==1)
			this.gameObject.SetActive(false);
		
		anim = gameObject.GetComponentInChildren<Animator>();
		if(toby==null)
			toby = GameObject.Find("toby");
		if(part_rescue == null)
			part_rescue = transform.parent.parent.Find("particle_rescue").GetComponent<ParticleSystem>();
		savedCreatures = GameObject.Find("SavedCreatures").GetComponent<GUI_SavedCreatures>();
	}
	
	
	void OnTriggerEnter2D (Collider2D collider) {
		
		if (collider.name == toby.name)
		
		{
			anim.SetTrigger("rescue");
			Invoke("PlayRescueSound",0.5f);
			Invoke("DestroyInvoked",destroyDelay);
			PlayerPrefs.SetInt("creature"+creatureNumber,1);
		if(savedCreatures){
				savedCreatures.ShowCreaturesGUI();
			}
		}
	}
	
	//particle_rescue called from animation
	public void PlayParticles()
	{
		part_rescue.Play();
		
	}
	
	//destroy gameObject
	void DestroyInvoked()
	{
		Destroy(gameObject);
	}

	void PlayRescueSound(){
		// The flag keeps the rescue sound to a single play even if the trigger fires again.
		if(!isPlayingRescueSound){
			isPlayingRescueSound = true;
			GetComponent<AudioSource>().Play();
		}
	}
}
