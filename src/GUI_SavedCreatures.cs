using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On "SavedCreatures": shows for a few seconds how many creatures are rescued.
/// </summary>
public class GUI_SavedCreatures : MonoBehaviour {

	public GameObject creaturesGUI;
	public Text creaturesText;
	public float showTime = 3f;

	public void ShowCreaturesGUI() {
		// Sums "creature1" to "creature26", as the menu does.
		int savedCreatures = 0;
		for (int i = 1; i <= 26; i++) {
			savedCreatures += PlayerPrefs.GetInt("creature" + i);
		}
		creaturesText.text = "" + savedCreatures;
		creaturesGUI.SetActive(true);
		CancelInvoke("HideCreaturesGUI");
		Invoke("HideCreaturesGUI", showTime);
	}

	void HideCreaturesGUI() {
		creaturesGUI.SetActive(false);
	}
}
