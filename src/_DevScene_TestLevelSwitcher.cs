/*
 * Keeps exactly one of testLevels active, using a 1-based index that starts at StartLevel (0 means
 * 1) and wraps back to 1 after the last entry on each SwitchTestLevel call.
 */
using UnityEngine;


public class _DevScene_TestLevelSwitcher : MonoBehaviour {
	public GameObject[] testLevels;
	public int StartLevel;

	private int actualLevel;


	void Start () {
		if (StartLevel != 0) {
			actualLevel = StartLevel;
		} else {
			StartLevel = 1;
			actualLevel = StartLevel;
		}
		
		foreach (GameObject go in testLevels) {
			go.SetActive(false);
		}
		// A StartLevel larger than testLevels.Length fails here.
		testLevels[actualLevel - 1].SetActive(true);
	}


	public void SwitchTestLevel () {
		actualLevel += 1;
		if (actualLevel > testLevels.Length) {
			actualLevel = 1;
		}

		foreach (GameObject go in testLevels) {
			go.SetActive(false);
		}
		testLevels[actualLevel - 1].SetActive(true);
	}
}
