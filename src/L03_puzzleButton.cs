/*
 * Handles one of the six puzzle switches, picked by this GameObject's name, button01 to button06;
 * OnLeftClick and PushButton run the same steps. Each press reads the six flags from the puzzle
 * script and toggles the one matching this name. It then updates the shared pressed count and the
 * matching shadow object and asks the puzzle to check the combination. At most three switches can
 * be on at once, and after puzzleOK is set every press is ignored.
 */
using UnityEngine;

public class L03_puzzleButton : MonoBehaviour {
	
	public L03_puzzle puzzleMainScript;
	public GameObject znakShadow01;
	public GameObject znakShadow02;
	public GameObject znakShadow03;
	public GameObject znakShadow04;
	public GameObject znakShadow05;
	public GameObject znakShadow06;
	public ParticleSystem particleDust;
	
	/// <summary>
	/// Static, so it is shared by every button instance and counts pressed switches across all six.
	/// It starts from 0 each time the buttons load.
	/// </summary>
	public static int numberOfPushedButtons;
	
	// Use this for initialization
	void Start () {
		// Every button writes 0 here, so the order in which buttons start does not matter; the
		// flags on the puzzle script are not reset, so the count matches them only when they all
		// start false.
		numberOfPushedButtons = 0;
	}
	
	/// <summary>
	/// Same steps as PushButton, reached through the OnLeftClick message name.
	/// </summary>
	void OnLeftClick(){
		
		// A solved puzzle locks every switch, so no dust, log, sound or change happens after the
		// right combination.
		if(puzzleMainScript.puzzleOK)
			return;
		
		if(particleDust != null) particleDust.Play();
		print(gameObject.name);
		
		
		// Local copies of the six flags; only the copy matching this object's name is toggled and
		// written back.
		bool button01;	button01=puzzleMainScript.button01;
		bool button02;	button02=puzzleMainScript.button02;
		bool button03;	button03=puzzleMainScript.button03;
		bool button04;	button04=puzzleMainScript.button04;
		bool button05;	button05=puzzleMainScript.button05;
		bool button06;	button06=puzzleMainScript.button06;

			
		// A name other than button01 to button06 matches no case, so nothing toggles, but the
		// dust, the log and the combination check still run.
		switch (gameObject.name)
		{
		case "button01" : 
			// Turning a switch on is refused when three are already on (count > 2); turning one
			// off is always allowed. Example: with 1, 3 and 6 on the count is 3, so pressing 2
			// returns here with no sound or change.
			if(!button01 && numberOfPushedButtons>2)
				return;
			
			// The count goes up by one when the switch goes from off to on and down by one when it
			// goes from on to off, before the flag itself flips.
			if(!button01)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			// Sound plays only for a toggle that goes through, since refused presses returned
			// above.
			GetComponent<AudioSource>().Play();
			button01=!button01;
			puzzleMainScript.button01=button01;
			
			// The shadow object is shown while the switch is on and hidden while it is off.
			this.znakShadow01.SetActive(button01);
			
			break;
		case "button02" : 
			if(!button02 && numberOfPushedButtons>2)
				return;
			
			if(!button02)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button02=!button02;
			puzzleMainScript.button02=button02;
			
			this.znakShadow02.SetActive(button02);
			
			break;
		case "button03" : 
			if(!button03 && numberOfPushedButtons>2)
				return;
			
			if(!button03)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button03=!button03;
			puzzleMainScript.button03=button03;
			
			this.znakShadow03.SetActive(button03);
			
			break;
		case "button04" : 
			if(!button04 && numberOfPushedButtons>2)
				return;
			
			if(!button04)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button04=!button04;
			puzzleMainScript.button04=button04;
			
			this.znakShadow04.SetActive(button04);
			
			break;
		case "button05" : 
			if(!button05 && numberOfPushedButtons>2)
				return;
			
			if(!button05)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button05=!button05;
			puzzleMainScript.button05=button05;
			
			this.znakShadow05.SetActive(button05);
			
			break;
		case "button06" : 	
			if(!button06 && numberOfPushedButtons>2)
				return;
			
			if(!button06)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button06=!button06;
			puzzleMainScript.button06=button06;
			
			this.znakShadow06.SetActive(button06);
			
			break;
		}
	
		// Runs after every toggle that goes through; a refused press returned earlier and skips
		// it.
		puzzleMainScript.CheckCombination();
	}
	//_____________________________________________________________________
	//BUTTONS
	public void PushButton(){
		
		// Public entry with the same lock, limit and toggle steps as OnLeftClick.
		if(puzzleMainScript.puzzleOK)
			return;
		
		if(particleDust != null) particleDust.Play();
		print(gameObject.name);

		bool button01;	button01=puzzleMainScript.button01;
		bool button02;	button02=puzzleMainScript.button02;
		bool button03;	button03=puzzleMainScript.button03;
		bool button04;	button04=puzzleMainScript.button04;
		bool button05;	button05=puzzleMainScript.button05;
		bool button06;	button06=puzzleMainScript.button06;
		
		switch (gameObject.name)
		{
		case "button01" : 
			// Both entry points share the static count, so the three-switch limit holds whichever
			// path a press takes.
			if(!button01 && numberOfPushedButtons>2)
				return;
			
			if(!button01)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button01=!button01;
			puzzleMainScript.button01=button01;
			
			this.znakShadow01.SetActive(button01);
			
			break;
		case "button02" : 
			if(!button02 && numberOfPushedButtons>2)
				return;
			
			if(!button02)
				numberOfPushedButtons++;		
				else
					numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button02=!button02;
			puzzleMainScript.button02=button02;
			
			this.znakShadow02.SetActive(button02);
			
			break;
		case "button03" : 
			if(!button03 && numberOfPushedButtons>2)
				return;
			
			if(!button03)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button03=!button03;
			puzzleMainScript.button03=button03;
			
			this.znakShadow03.SetActive(button03);
			
			break;
		case "button04" : 
			if(!button04 && numberOfPushedButtons>2)
				return;
			
			if(!button04)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button04=!button04;
			puzzleMainScript.button04=button04;
			
			this.znakShadow04.SetActive(button04);
			
			break;
		case "button05" : 
			if(!button05 && numberOfPushedButtons>2)
				return;
			
			if(!button05)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button05=!button05;
			puzzleMainScript.button05=button05;
			
			this.znakShadow05.SetActive(button05);
			
			break;
		case "button06" : 	
			if(!button06 && numberOfPushedButtons>2)
				return;
			
			if(!button06)
				numberOfPushedButtons++;		
			else
				numberOfPushedButtons--;
			
			GetComponent<AudioSource>().Play();
			button06=!button06;
			puzzleMainScript.button06=button06;
			
			this.znakShadow06.SetActive(button06);
			
			break;
		}

		
		// CheckCombination looks only at the final set of flags, so switches may be pressed in any
		// order as long as 1, 3 and 6 end up on.
		puzzleMainScript.CheckCombination();
	}
	
	
}
