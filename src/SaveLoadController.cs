/*
 * On start, records the highest level reached. On the menu scene it also picks one of two layouts
 * from an integer PlayerPrefs key. A value of 0, which is what a missing key reads as, hides the
 * stats and menu widgets. Any other value shows those widgets, hides the living creatures, moves
 * the player and the menu starter to their second positions, and fills in the death count and the
 * saved-creature total. The stored level is only ever raised, and the savedLevel field mirrors the
 * stored value afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadController : MonoBehaviour {

	public int numberOfLevel;
	public bool isThisMenu;

	public int savedLevel;	

	public Transform tobysSecondPos;
	public Transform menuStarterSecondPos;

	public Transform toby;
	public Transform menuStarter;
	public Transform LayerDarkerTrigger;


	public GameObject GUI_CreatureSaved;
	public GameObject GUI_creatureSavedText;
	public GameObject GUI_Deaths;
	public GameObject GUI_DeathsText;

	public GameObject GUI_rope;
	public GameObject GUI_creatureText2;

	public Text CreaturesSavedText;
	public Text deathsText;
	public GameObject startOverButton;
	public GameObject GUI_LevelMenu;
	public GameObject GUI_About;

	public GameObject enemyParent;
	
	void Awake () {

		
	}

	void Start () {


		if( isThisMenu ) 
		{

			if( PlayerPrefs.GetInt("bb21d725xw7a") == 0 ) // check if the game start first time then turn off all GUIs
			{
				print("FIRST START");
				GUI_Deaths.SetActive(false);
				GUI_DeathsText.SetActive(false);
	
				GUI_CreatureSaved.SetActive(false);
				GUI_creatureSavedText.SetActive(false);

				GUI_rope.SetActive(false);
				GUI_creatureText2.SetActive(false);
				startOverButton.SetActive(false);
				GUI_LevelMenu.SetActive(false);
				GUI_About.SetActive(false);
			} else
			{
				print("NOT FIRST START");
				GUI_Deaths.SetActive(true);
				GUI_DeathsText.SetActive(true);
	
				GUI_CreatureSaved.SetActive(true);
				GUI_creatureSavedText.SetActive(true);

				GUI_rope.SetActive(true);
				GUI_creatureText2.SetActive(true);
				startOverButton.SetActive(true);
				GUI_LevelMenu.SetActive(true);
				GUI_About.SetActive(true);

				enemyParent.SetActive(false); // hide living creatures

				toby.position = tobysSecondPos.position;
				menuStarter.position = menuStarterSecondPos.position;
				// LayerDarkerTrigger takes the menu starter's second position, not a position of
				// its own.
				LayerDarkerTrigger.position = menuStarterSecondPos.position;

				int deaths = PlayerPrefs.GetInt("deaths");
				deathsText.text = ""+deaths;

				int savedCreatureCount = 0;
				// Sums the keys creature1 through creature26, and any missing key adds 0. For
				// example, if only keys 1 and 5 hold 1, the total is 2.
				for (int i = 0; i < 26; i++) { // number of saved creatures
					int iTemp = i+1;
					savedCreatureCount += PlayerPrefs.GetInt("creature"+iTemp);
				}

				print("savedCreatureCount = " + savedCreatureCount);
				CreaturesSavedText.text = ""+savedCreatureCount;

			}
		}

		// This local shadows the savedLevel field, which is filled from PlayerPrefs at the end of
		// Start.
		int savedLevel = PlayerPrefs.GetInt("aa21d725xw7a");

		// If the stored value is 3 and numberOfLevel is 5, then 5 is written. If the stored value
		// is 7, it is left unchanged.
		if( savedLevel < numberOfLevel ) // check if the level you are running right now is BIGGER NUMBER than the SAVED level
		{
			PlayerPrefs.SetInt("aa21d725xw7a", numberOfLevel); // then SAVE the level you are running right now
		}

		this.savedLevel = PlayerPrefs.GetInt("aa21d725xw7a");

	}

}
