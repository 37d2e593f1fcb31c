/*
 * Opens the puzzle object when the player character is inside this trigger and presses ButtonDown,
 * and deactivates it when the character leaves.
 */
using UnityEngine;

public class L06_puzzlePanel : MonoBehaviour
{
    public GameObject puzzle;
    bool isPlayerAround;

	void Update ()
    {
        // The activeSelf check keeps a repeated press from re-opening an already open puzzle.
        if (Input.GetButtonDown("ButtonDown") && isPlayerAround == true && puzzle != null && puzzle.activeSelf == false)
        {
            puzzle.SetActive(true);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            isPlayerAround = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "toby" && puzzle != null)
        {
            isPlayerAround = false;
            puzzle.SetActive(false);
        }
    }
}
