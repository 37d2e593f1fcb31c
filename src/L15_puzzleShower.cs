/*
 * Shows the puzzle panel when Toby enters this trigger, and hides it when he leaves or
 * HidePuzzlePanel is called. Showing moves the panel from its parked spot to local origin and sets
 * isPuzzleShowed, which L15_puzzleController reads. It also hides the on-screen UI controls and
 * disables Toby's controller and skeleton audio. Hiding reverses each of these steps.
 */
using UnityEngine;

public class L15_puzzleShower : MonoBehaviour {

	public Transform puzzle;
	public bool isPuzzleShowed;
	public PlayerControllerTouchLayer toby; 
	public GameObject[] UIControls;
	private AudioSource tobyAudio;
	private Vector2 originalPosition;
	private Vector2 onScreenPosition;

	void Awake () {
		// Parked position is 20 units above the origin in the parent's space.
		originalPosition = new Vector2 (0f, 20f);
		onScreenPosition = Vector2.zero;

        if (toby == null)
        {
            toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
        }

        tobyAudio = toby.transform.Find ("skeleton").GetComponent<AudioSource> ();
	}

    void OnTriggerEnter2D (Collider2D other) {
		// Toby is matched by object name, not by tag.
		if (other.name == "toby") {
			SetUIControls (false);
			puzzle.localPosition = onScreenPosition;
			isPuzzleShowed = true;
            toby.enabled = false;
            tobyAudio.enabled = false;
        }
	}

    void OnTriggerExit2D (Collider2D other) {
		if (other.name == "toby") {
			SetUIControls (true);
			puzzle.localPosition = originalPosition;
			isPuzzleShowed = false;
            toby.enabled = true;
            tobyAudio.enabled = true;
        }
	}

	public void HidePuzzlePanel () {
		SetUIControls (true);
		puzzle.localPosition = originalPosition;
		isPuzzleShowed = false;
        toby.enabled = true;
        tobyAudio.enabled = true;
    }

	void SetUIControls (bool setOn) {
		// An empty UIControls array makes this a no-op.
		if (UIControls.Length > 0) {
			for (int i = 0; i < UIControls.Length; i++) {
				UIControls [i].SetActive (setOn);
			}
		}
	}
}
