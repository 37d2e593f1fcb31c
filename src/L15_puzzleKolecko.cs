/*
 * A wheel that advances through six 60-degree orientations each time it is clicked or pushed, but
 * only while the linked L15_puzzle is still locked. Update eases the z rotation toward the target.
 * Every step asks L15_puzzle to check the combination.
 */
using UnityEngine;

public class L15_puzzleKolecko : MonoBehaviour {

	public L15_puzzle puzzleController;
	public int position = 1;
	public float rotSpeed = 1f;
	private float targetAngle;
	private float[] angles = new float[] {0f, 60f, 120f, 180f, 240f, 300f};

	void Awake () {
		targetAngle = angles [0];
	}

	void Update () {
		// LerpAngle takes the shorter way round, so stepping from 300 to 0 turns 60 degrees
		// forward rather than 300 back.
		float newAngle = Mathf.LerpAngle (transform.eulerAngles.z, targetAngle, Time.deltaTime * rotSpeed);
		transform.eulerAngles = new Vector3 (0f, 0f, newAngle);
	}

	/// <summary>
	/// position runs 1..6 and maps to angles[position - 1]; 6 wraps to 1, which is 0 degrees.
	/// </summary>
	void Rotate () {
		if (position == 6) {
			position = 1;
		} else {
			position++;
		}
		targetAngle = angles [position - 1];
	}

	void OnLeftClick () {
		if (!puzzleController.unlocked) {
			GetComponent<AudioSource> ().Play ();
			Rotate ();
			CheckCombination ();
		}
	}

	public void PushButton () {
		if (!puzzleController.unlocked) {
			GetComponent<AudioSource> ().Play ();
			Rotate ();
			CheckCombination ();
		}
	}

	void CheckCombination () {
		puzzleController.CheckCombination ();
	}
}
