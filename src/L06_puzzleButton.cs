using UnityEngine;

/// <summary>
/// Sends its own GameObject name to the puzzle, so the name must be the button's number.
/// </summary>
public class L06_puzzleButton : MonoBehaviour
{
    public GameObject puzzleController; // check if button's position is right, if yes send this button's name to puzzleController

    void OnLeftClick()
	{
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

        puzzleController.SendMessage("pushedButton", gameObject.name);
	}

    /// <summary>
    /// Same path as OnLeftClick; also called by L06_puzzleController.
    /// </summary>
    public void PushButton() // for touch
    {
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

        puzzleController.SendMessage("pushedButton", gameObject.name);
    }
}
