/*
 * Shows a puzzle panel while the object named toby stands in this trigger, and freezes the player
 * while the panel is open. On entry it moves the puzzle transform to posB's local position, hides
 * the UI controls, and disables the player controller and its audio. On exit it puts the puzzle
 * back at posA and turns them on again. The combination checked is PuzzlePanel's if that is set,
 * otherwise PuzzlePanel_L06's, and the panel never opens once that combination is already solved.
 */
using UnityEngine;

public class L18_puzzleShowController : MonoBehaviour {
	public Transform puzzle;
	public Transform posA;
	public Transform posB;
	/// <summary>
	/// Both ShowPuzzle and HidePuzzle test this flag, so repeated trigger events neither reopen nor
	/// reclose the puzzle.
	/// </summary>
	public bool isPuzzleVisible;

	public L18_puzzlePanelController PuzzlePanel;
	public L06_puzzle PuzzlePanel_L06;
	public PlayerControllerTouchLayer toby;
	public GameObject UIcontrols;

	private AudioSource tobyAudio;
	private Animator tobyAnim;


	void Awake(){
		if (toby == null) {
			toby = GameObject.Find ("toby").GetComponent<PlayerControllerTouchLayer>();
		}

		// The audio source and animator are looked up on the child named skeleton, so Awake throws
		// if that child or the toby object is missing.
		tobyAudio = toby.transform.Find ("skeleton").GetComponent<AudioSource> ();
		tobyAnim = toby.transform.Find ("skeleton").GetComponent<Animator> ();
	}

	void ShowPuzzle () {
		if (PuzzlePanel != null) {
			if ((isPuzzleVisible == false) && (PuzzlePanel.isCombinationOK == false)) {
				SetUIControls(false);

				isPuzzleVisible = true;
				
				if (puzzle != null) {
					puzzle.localPosition = posB.localPosition;
				}
				toby.enabled = false;
				tobyAudio.enabled = false;
				tobyAnim.SetFloat("Speed", 0);
			}
		} else if (PuzzlePanel_L06 != null) {
			if ((isPuzzleVisible == false) && (PuzzlePanel_L06.isCombinationOK == false)) {
				SetUIControls(false);
				
				isPuzzleVisible = true;
				
				if (puzzle != null) {
					puzzle.localPosition = posB.localPosition;
				}
				toby.enabled = false;
				tobyAudio.enabled = false;
				tobyAnim.SetFloat("Speed", 0);
			}
		}
	}

	public void HidePuzzle () {
		if (isPuzzleVisible) {
			SetUIControls(true);
			isPuzzleVisible = false;
			
			if (puzzle != null) {
				puzzle.localPosition = posA.localPosition;
			}
			toby.enabled = true;
			tobyAudio.enabled = true;
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "toby") {
			ShowPuzzle();
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.name == "toby") {
			HidePuzzle();
		}
	}

	void Update () {
		if (isPuzzleVisible) {

		}
	}

	void SetUIControls(bool setOn) {
		// Returns without doing anything when no UIcontrols object is assigned.
		if (UIcontrols == null) {
			return;
		}

		print ("SetUIControls: " + setOn);
		UIcontrols.SetActive (setOn);
	}
}
