/*
 * A slider that can be pushed once the linked L15_puzzle reports unlocked. A push, by click or
 * controller, plays its clips and slides 2.3 units along local x. Half a second later,
 * DisablePuzzle hides the puzzle object, re-enables Toby's controller and skeleton audio, and
 * sends the configured messages. The private unlocked flag makes this sequence run at most once.
 */
using UnityEngine;

public class L15_puzzlePosuvnik : MonoBehaviour {

	public L15_puzzle puzzleController;
	/// <summary>
	/// The puzzle object that DisablePuzzle deactivates; it is distinct from the puzzleController
	/// component.
	/// </summary>
	public GameObject L15_puzzle;
	public AudioClip[] audioClips;
	private bool unlocked;
	private float position1;
	private float position0;
	private float targetPosition;
	public float moveSpeed = 2f;
    public GameObject[] objectsToSendMessage;
    public string[] messagesToSend;
    public float[] values;
    public PlayerControllerTouchLayer toby;
    private AudioSource tobyAudio;

    void Awake () {
		position1 = transform.localPosition.x;
		position0 = transform.localPosition.x + 2.3f;
		targetPosition = position1;

        // Falls back to the scene object named "toby". That object needs a
        // PlayerControllerTouchLayer and a "skeleton" child with an AudioSource.
        if (toby == null)
        {
            toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
        }

        tobyAudio = toby.transform.Find ("skeleton").GetComponent<AudioSource> ();
    }

    void Update () {
		float newPosition = Mathf.Lerp (transform.localPosition.x, targetPosition, Time.deltaTime * moveSpeed);
		var newPos = new Vector3 (newPosition, transform.localPosition.y, transform.localPosition.z);
		transform.localPosition = newPos;
	}

	void OnLeftClick () {
		if (puzzleController.unlocked && !unlocked) {
			// Every clip starts in the same frame through PlayOneShot, so they overlap.
			for (int i = 0; i < audioClips.Length; i++) {
				GetComponent<AudioSource>().PlayOneShot(audioClips[i]);
			}
			unlocked = true;
			targetPosition = position0;
			// DisablePuzzle runs 0.5 s later, while Update is still easing the slider toward
			// position0.
			Invoke ("DisablePuzzle", 0.5f);
		}
	}

	public void PushButton () {
		if (puzzleController.unlocked && !unlocked) {
			for (int i = 0; i < audioClips.Length; i++) {
				GetComponent<AudioSource>().PlayOneShot(audioClips[i]);
			}
			unlocked = true;
			targetPosition = position0;
			Invoke ("DisablePuzzle", 0.5f);
		}
	}

    void DisablePuzzle () {
		L15_puzzle.SetActive (false);
        toby.enabled = true;
        tobyAudio.enabled = true;

        // Messages are sent only when both arrays have the same non-zero length. values is
        // optional per index: a present, non-zero value is passed as the argument, otherwise the
        // message goes bare. Example: values {0, 2} sends message 0 with no argument and message 1
        // with 2.
        if (messagesToSend.Length == objectsToSendMessage.Length && objectsToSendMessage.Length > 0) {
            for (int i = 0; i < messagesToSend.Length; i++) {
                if (values.Length > i && values[i] != 0)
                {
                    objectsToSendMessage[i].SendMessage(messagesToSend[i], values[i]);
                }
                else
                {
                    objectsToSendMessage[i].SendMessage(messagesToSend[i]);
                }
            }
        }
    }
}
