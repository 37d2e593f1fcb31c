/*
 * A puzzle button that cycles through four positions. Each press fires the animator trigger for
 * the current position, advances 1, 2, 3, 4 and back to 1, then asks the puzzle panel to check the
 * combination. At start it makes 1 to 3 silent random advances so the puzzle begins scrambled.
 * Mouse clicks (OnLeftClick, reached by name) and PushButton from the controller share the same
 * steps. isAnimating locks out further presses for 0.3 seconds, and during that time the button's
 * sorting order drops to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class L12_puzzleButtonClick : MonoBehaviour
{
	Animator anim;
	public L12_puzzleShower PuzzlePanel;
	bool isAnimating = false;
	public int actualPosition =1;

	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();

		// The integer Random.Range excludes its upper bound, so this gives 1 to 3 moves. Starting
		// from 1, one move ends on 2 and three moves end on 4, so the button never starts on 1.
		int randomMovesOnStart = Random.Range (1, 4);
		for (int i = 0; i < randomMovesOnStart; i++) {
			if (actualPosition == 1) {
				// Position 1 fires animClick1. Any value outside 1 to 4 also falls back to
				// animClick1.
				anim.SetTrigger ("animClick1");
			} else if (actualPosition == 2) {
				anim.SetTrigger ("animClick2");
			} else if (actualPosition == 3) {
				anim.SetTrigger ("animClick3");
			} else if (actualPosition == 4) {
				anim.SetTrigger ("animClick4");
			} else {
				anim.SetTrigger ("animClick1");
			}
			//changes button position
			if (actualPosition == 4) {
				// 4 wraps to 1, so the positions keep to the range 1 to 4.
				actualPosition = 1;
			} else {
				actualPosition++;
			}
		}

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnLeftClick ()
	{
		if (isAnimating == false) {
			
			GetComponent<AudioSource> ().Play (); 
			isAnimating = true;
			// The lock and the sorting order are both restored by SortingLayerBackToOne 0.3
			// seconds later.
			Invoke ("SortingLayerBackToOne", 0.3f);
			// Sorting order 2 is used while the button animates, and 3 is the resting order.
			transform.GetComponent<SpriteRenderer> ().sortingOrder = 2;
			if (actualPosition == 1) {
				anim.SetTrigger ("animClick1");
			} else if (actualPosition == 2) {
				anim.SetTrigger ("animClick2");
			} else if (actualPosition == 3) {
				anim.SetTrigger ("animClick3");
			} else if (actualPosition == 4) {
				anim.SetTrigger ("animClick4");
			} else {
				anim.SetTrigger ("animClick1");
			}
			//changes button position
			if (actualPosition == 4) {
				actualPosition = 1;
			} else {
				actualPosition++;
			}
			//sends message from parent PuzzlePanel to check whether combination is correct
			PuzzlePanel.CombinationCheck ();
		}
	}
	public void PushButton ()
	{
		if (isAnimating == false) {
			GetComponent<AudioSource> ().Play ();
			isAnimating = true;
			Invoke ("SortingLayerBackToOne", 0.3f);
			transform.GetComponent<SpriteRenderer> ().sortingOrder = 2;
			if (actualPosition == 1) {
				anim.SetTrigger ("animClick1");
			} else if (actualPosition == 2) {
				anim.SetTrigger ("animClick2");
			} else if (actualPosition == 3) {
				anim.SetTrigger ("animClick3");
			} else if (actualPosition == 4) {
				anim.SetTrigger ("animClick4");
			} else {
				anim.SetTrigger ("animClick1");
			}
			//changes button position
			if (actualPosition == 4) {
				actualPosition = 1;
			} else {
				actualPosition++;
			}
			// The check runs after actualPosition has advanced, so the panel sees the new
			// position.
			PuzzlePanel.CombinationCheck ();
		}
	}

	void SortingLayerBackToOne()
	{
		// Releasing the lock here is the only way presses are accepted again.
		isAnimating = false;
		transform.GetComponent<SpriteRenderer> ().sortingOrder = 3;

	}
}
