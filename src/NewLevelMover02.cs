/*
 * When toby enters the trigger, starts a screen fade-out through the Fading component on _GM and
 * fades the music. It loads newLevelName after delay seconds and sends each configured message to
 * its paired object.
 */
using UnityEngine;


public class NewLevelMover02 : MonoBehaviour {

	public string[] messagesToSend;
	public GameObject[] objectsToSendMessage;

	public string newLevelName;

	
	public float delay=1.5f;
	public bool resetPlayerPrefsRespawnPos;
	public AudioSource music;
	public bool fadeMusic;
	
	GameObject toby;
	GameObject _GM;
	GameObject _MainAudioPlayer;
	bool isMovingToNextLevel;

	void Awake(){
		toby = GameObject.Find ("toby");
		_GM = GameObject.Find ("_GM");
		_MainAudioPlayer = GameObject.Find ("_MainAudioPlayer");
		// An empty name reloads the current level.
		if(newLevelName.Length == 0){
			newLevelName = Application.loadedLevelName;
		}
		
		if(!music){
			// Without an assigned source, a GameObject named music must exist in the scene.
			music = GameObject.Find ("music").GetComponent<AudioSource>();
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(!isMovingToNextLevel){
			//TRIGGER TRIGGER
			if(other.name=="toby"){
				isMovingToNextLevel = true;
				// The guard clears just before the load, so a single entry starts only one
				// transition.
				Invoke ("IsMovingToNextLevelFalse", delay - 0.01f);
				MoveToNextLevel();
				
				// Messages go out only when both arrays have the same length; otherwise the
				// object's name is printed.
				if(messagesToSend.Length == objectsToSendMessage.Length){
					for(int i =0;i < messagesToSend.Length;i++){
						objectsToSendMessage[i].SendMessage(messagesToSend[i]);
					}
				}else{
					print("spatne zadane messages -> " + this.name);
				}

				
			}
		}	
	}
	void Update(){
		if(fadeMusic){
			FadeMusic();
		}
	}
	void FadeMusic(){
			// Volume drops by 0.15 per second, so going from 1 to silence takes about 6.7 s.
			music.volume = Mathf.MoveTowards(music.volume,0,Time.deltaTime * .15f);
	}

	
	//Move to next level
	 public void MoveToNextLevel()
	{
		if(resetPlayerPrefsRespawnPos){
			PlayerPrefs.SetInt ("changePositionAfterLoad", 0);
		}
		
		FadeOut();
		fadeMusic = true;
		Invoke ("NewLevel", delay);
	}
	
	void NewLevel()
	{
	 Application.LoadLevel(newLevelName);
	}
	void IsMovingToNextLevelFalse()
	{
		isMovingToNextLevel=false;
	}
	
	//Fade
	void FadeIn()
	{
		_GM.GetComponent<Fading>().BeginFade (-1);
	}
	void FadeOut()
	{
		// Direction 30 makes Fading raise alpha 30 times faster than its fade-in. At fadeSpeed 0.8
		// that is 24 per second, so the screen is opaque in about 0.04 s.
		_GM.GetComponent<Fading>().BeginFade (30);
	}
	
}
