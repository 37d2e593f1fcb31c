/*
 * Shows and hides a puzzle panel and detects when it is solved. Showing moves the "puzzleBG" child
 * to the local origin, hides the listed UI controls and disables the player controller and its
 * audio; hiding reverses all of that. CombinationCheck counts buttons whose actualPosition is 1,
 * and at 25 it schedules UnlockPuzzle one second later, which restores the player, deactivates the
 * panel and messages Paka01.
 */
using UnityEngine;

public class L12_puzzleShower : MonoBehaviour
{
    private GameObject puzzle;
    private bool isPuzzleSolved = false;
    public GameObject[] buttons;
    public GameObject Paka01;

    public bool isPuzzleShowed = false;
    public PlayerControllerTouchLayer toby;
    public GameObject[] UIControls;

    
    private AudioSource tobyAudio;

    private Vector2 posA = Vector2.zero;
    /// <summary>
    /// Local position used while the panel is hidden.
    /// </summary>
    private Vector2 posB = new Vector2(0,20);


    void Awake()
    {
        puzzle = transform.Find("puzzleBG").gameObject;

        if (toby == null)
            toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();

        // Player audio is taken from the player's "skeleton" child, so it has to be switched on
        // and off next to the controller.
        tobyAudio = toby.transform.Find("skeleton").GetComponent<AudioSource>();

    }

    void Update()
    {
    }

    public void PuzzleShowHide()
    {
        // Once the puzzle is solved, the panel can no longer be shown.
        if (!isPuzzleSolved)
        {
            SetUIControls(false);
            puzzle.transform.localPosition = posA;
            isPuzzleShowed = true;
            toby.enabled = false;
            tobyAudio.enabled = false;
        }
    }

    public void HidePuzzlePanel()
    {
        SetUIControls(true);
        puzzle.transform.localPosition = posB;
        isPuzzleShowed = false;
        toby.enabled = true;
        tobyAudio.enabled = true;
    }

    public void CombinationCheck()
    {
        int counter = 0;
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].GetComponent<L12_puzzleButtonClick>().actualPosition == 1)
                counter++;
        }
        // Needs exactly 25 matching buttons, so with fewer than 25 entries in buttons the puzzle
        // cannot unlock.
        if (counter == 25)
        {
            Invoke("UnlockPuzzle", 1);
        }
    }

    void UnlockPuzzle()
    {
        SetUIControls(true);
        GetComponent<AudioSource>().Play();
        print("unlocked");
        isPuzzleSolved = true;
        isPuzzleShowed = false;
        toby.enabled = true;
        tobyAudio.enabled = true;
        puzzle.SetActive(false);
        Paka01.SendMessage("SetPakaActive");
    }

    void SetUIControls(bool setOn)
    {
        if (UIControls.Length == 0)
            return;

        for (int i = 0; i < UIControls.Length; i++)
        {
            UIControls[i].SetActive(setOn);
        }
    }

}
