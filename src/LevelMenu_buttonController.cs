/*
 * Drives the level-select map. On Awake it reads the unlocked count from PlayerPrefs and places
 * the hint ring on the last unlocked button. Buttons past that count are marked locked and made
 * fully transparent. Each frame, Use from Rewired, the legacy input manager or the cross-platform
 * manager pushes the selected button; Back or EXIT loads Level00. Horizontal input steps the
 * selection, which wraps between 1 and the unlocked count.
 */
using UnityEngine;
using Rewired;

public class LevelMenu_buttonController : MonoBehaviour {
	
	public Transform hintRing;
	
	
	public int unlockedLevels;
	
	public Transform[] buttons;
	public int position = 1;
	
	private bool isMoveToNextAllowed = true;
	
	//rewired
	public int playerId = 0; // The Rewired player id of this character

    private Player player; // The Rewired Player

    void Awake() {
        // Get the Rewired Player object for this player.
        player = ReInput.players.GetPlayer(playerId);
		// The stored count must be between 1 and buttons.Length, because position is used as a
		// 1-based index into buttons just below.
		unlockedLevels = PlayerPrefs.GetInt("aa21d725xw7a");
		position = unlockedLevels;
		hintRing.localPosition = buttons[position-1].localPosition;
		
		Color blackTransparent =  new Color(1,1,1,0);
		Color notTransparent =  new Color(1,1,1,1);
		
		for (int i = 0; i < buttons.Length; i++) {

			// i is 0-based and the count 1-based: with 3 unlocked, indices 0 to 2 are unlocked and
			// 3 onward are locked.
			if(i>unlockedLevels-1){
				buttons[i].GetComponent<SpriteRenderer>().color = blackTransparent;
				buttons[i].GetComponent<LevelMenu_Button>().isUnlocked = false;
			}
			else{
				buttons[i].GetComponent<SpriteRenderer>().color = notTransparent;
				buttons[i].GetComponent<LevelMenu_Button>().isUnlocked = true;
			}
		}
		
	}
	
	// Use this for initialization
	void Start () {
			
	}
	
	

	
	// Update is called once per frame
	void Update () {
		
        if(player.GetButtonDown("Use") || Input.GetButtonDown ("USE") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("USE")) {
            buttons[position-1].GetComponent<LevelMenu_Button>().PushButton();
        }
        if (player.GetButtonDown("Back")) {
            Application.LoadLevel("Level00");
        } else if (Input.GetButtonDown("EXIT")) {
            Application.LoadLevel("Level00");
        }

        if(player.GetAxisRaw("Move Horizontal") < -0.5f) {
            MoveToNextButton(-1);
        } else if(player.GetAxisRaw("Move Horizontal") > 0.5f) {
            MoveToNextButton(1);
        } else if(Input.GetAxisRaw("Horizontal") < -0.5f) {
            MoveToNextButton(-1);
        } else if(Input.GetAxisRaw("Horizontal") > 0.5f) {
            MoveToNextButton(1);
        }

    }
	
	void MoveToNextButton(int direction) {
		
		if(!isMoveToNextAllowed)
			return;
		
		// Allows one step per 0.2 s: the flag is cleared here and set again by the delayed
		// IsMoveAllowedTrue, so a held stick moves the ring about five times a second.
		isMoveToNextAllowed = false;
		Invoke("IsMoveAllowedTrue", 0.2f);
		
		// With only one level unlocked the ring cannot move, so no step sound plays.
		if(unlockedLevels > 1)
			GetComponent<AudioSource>().Play();			
		
		//move forward
		if(direction == 1){
			// The selection wraps within unlocked buttons only: with 4 unlocked, forward from 4
			// goes to 1 and backward from 1 goes to 4.
			if(position == unlockedLevels){
				position = 1;
			}else{ 
				position += 1;
			}
		//move backward
		}else if(direction == -1){
			if(position == 1){
				position = unlockedLevels;
			}else{
				position -= 1;
			}
		}else 
			return;
		
		hintRing.localPosition = buttons[position-1].localPosition;
	}
	
	void IsMoveAllowedTrue () {
		isMoveToNextAllowed = true;
	}
}
