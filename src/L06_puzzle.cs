using UnityEngine;

/// <summary>
/// Six covers are driven by the button sequence. Each listed button opens one cover and widens the
/// hint range, button 24 solves the puzzle, and any other button closes everything 0.3 s later.
/// </summary>
public class L06_puzzle : MonoBehaviour {

    public GameObject[] buttons; // toggle these

    public bool[] isButtonsPushed;

    public GameObject[] covers; // open these

    public bool[] isCoversOpened;

    public bool isCombinationOK; // final output

    public float coverSpeed = 1.0f;

    public GameObject gateToOpen; // wall to open at the end

    private Color originalButtonColor;
    private Color pushedColor;

    private Vector2 originalCoverPosition;
    private Vector2 openedCoverPosition;

    private CameraEarthquake cameraShaker;

    // Camera Shake
    public bool camShake = false;
    public float camShakeDelay = 0.68f;
    public float camShakeStrength = 1.0f;
    public float camShakeDrag = 2f;

    public BoxCollider2D miniPuzzlePanelTrigger;
    public PlayerControllerTouchLayer toby; // locks player
    private AudioSource tobyAudio;
    private Animator tobyAnim;

    public L06_puzzleController puzzleWhiteHintControl;

    public AudioClip puzzleCover;
    public AudioClip puzzleSolved;

    public GameObject UIcontrols;

    void Awake()
    {
        if (toby == null)
        {
            toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
        }
        tobyAudio = toby.transform.Find("skeleton").GetComponent<AudioSource>();
        tobyAnim = toby.transform.Find("skeleton").GetComponent<Animator>();
    }

    // Use this for initialization
    void Start ()
    {
        // Buttons are always reset to buttons[0]'s starting color, so every button must start with
        // that color.
        originalButtonColor = buttons[0].GetComponent<SpriteRenderer>().color;
        pushedColor = new Color(0.3f, 0.3f, 0.3f, 1);

        // Covers slide in local space between x = -1.2 (closed) and x = 0 (opened).
        originalCoverPosition = new Vector2(-1.2f, 0); // присвоить координаты позиции закрытых панелей
        openedCoverPosition = new Vector2(0, 0); // присвоить координаты позиции открытых панелей

        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        ClosingCovers();
	}

    /// <summary>
    /// buttonName is the button GameObject's name, so names must parse to 1..buttons.Length; the
    /// number is used as a 1-based index.
    /// </summary>
    public void pushedButton(string buttonName)
    {
        // converting string into int
        int buttonNumber;
        int.TryParse(buttonName, out buttonNumber);

        print(buttonNumber); // test
        
        // The button darkens before the check, so a wrong button shows as pushed until the delayed
        // reset.
        ButtonDarken(buttonNumber); 

        // opening covers
        if (buttonNumber == 1) // right side, top button (1 line, first button)
        {
            OpenCover(6);
            puzzleWhiteHintControl.maxPositionNum = 5;
        }
        else if (buttonNumber == 4) // right side, 2nd button down (2nd line, 1st button)
        {
            OpenCover(5);
            puzzleWhiteHintControl.maxPositionNum = 9;
        }
        else if (buttonNumber == 6) // left side, 3rd button down (3rd line, 1st button)
        {
            OpenCover(4);
            puzzleWhiteHintControl.maxPositionNum = 13;
        }
        else if (buttonNumber == 11) // right side, 4th button down (4th line, 1st button)
        {
            OpenCover(3);
            puzzleWhiteHintControl.maxPositionNum = 17;
        }
        else if (buttonNumber == 14) // left side, 5th button down (5th line, 1st button)
        {
            OpenCover(2);
            puzzleWhiteHintControl.maxPositionNum = 21;
        }
        else if (buttonNumber == 21) // right side, 6th button down (6th line, 1st button)
        {
            OpenCover(1);
            puzzleWhiteHintControl.maxPositionNum = 25;
        }
        else if (buttonNumber == 24) // right side, 7th button down (7th line, 1st button) - SUCCESS OR FAIL!
        {
            PuzzleOK();
        }
        else
        {
            // The reset runs 0.3 s later, so the wrong button stays dark briefly.
            Invoke("CloseAllCovers", 0.3f);
        }      
    }

    void OpenCover(int coverName) // open choosen cover and mark it as open
    {
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().clip = puzzleCover;
            gameObject.GetComponent<AudioSource>().Play();
        }

        // coverName is 1-based, so isCoversOpened needs at least 6 entries.
        isCoversOpened[coverName - 1] = true;
    }

    void CloseAllCovers() // Mark all covers as closed
    {
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().clip = puzzleCover;
            gameObject.GetComponent<AudioSource>().Play();
        }

        // Limits the controller highlight to the first button again.
        puzzleWhiteHintControl.maxPositionNum = 1;

        for (int i = 0; i < isCoversOpened.Length; i++)
        {
            isCoversOpened[i] = false;
        }
        // isButtonsPushed must be at least as long as buttons.
        for (int i = 0; i < buttons.Length; i++) // Unlight all buttons
        {
            isButtonsPushed[i] = false;
            buttons[i].GetComponent<SpriteRenderer>().color = originalButtonColor;

        }
    }

    void PuzzleOK()
    {
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().clip = puzzleSolved;
            gameObject.GetComponent<AudioSource>().Play();
        }

        SetUIControls(true);
        isCombinationOK = true; // puzzle solved
        print("puzzleOK");

        // OpenDoor fires at 0.4 s, before the destroy at 0.5 s; a destroyed object runs no pending
        // Invokes.
        Invoke("OpenDoor", 0.4f);
        Invoke("DestroyPuzzle", 0.5f);
    }

    void OpenDoor()
    {
        miniPuzzlePanelTrigger.enabled = false;
        toby.enabled = true;
        tobyAudio.enabled = true;

        // gateToOpen needs a component with an OpenDoor method; SendMessage with no receiver logs
        // an error.
        gateToOpen.SendMessage("OpenDoor");

        if (camShake == true)
        {
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
        }
    }

    void DestroyPuzzle()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs every frame, and each cover eases toward its spot at coverSpeed units per second.
    /// isCoversOpened[i] drives covers[i + 1], so covers needs 7 entries and covers[0] never moves.
    /// </summary>
    void ClosingCovers() // animation to close covers on wrong answer
    {
        if (!isCoversOpened[0]) // 1st cover
        {
            covers[1].transform.localPosition = Vector2.MoveTowards(covers[1].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[0])
        {
            covers[1].transform.localPosition = Vector2.MoveTowards(covers[1].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }

        if (!isCoversOpened[1]) // 2nd cover
        {
            covers[2].transform.localPosition = Vector2.MoveTowards(covers[2].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[1])
        {
            covers[2].transform.localPosition = Vector2.MoveTowards(covers[2].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }

        if (!isCoversOpened[2]) // 3rd cover
        {
            covers[3].transform.localPosition = Vector2.MoveTowards(covers[3].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[2])
        {
            covers[3].transform.localPosition = Vector2.MoveTowards(covers[3].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }

        if (!isCoversOpened[3]) // 4th cover
        {
            covers[4].transform.localPosition = Vector2.MoveTowards(covers[4].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[3])
        {
            covers[4].transform.localPosition = Vector2.MoveTowards(covers[4].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }

        if (!isCoversOpened[4]) // 5th cover
        {
            covers[5].transform.localPosition = Vector2.MoveTowards(covers[5].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[4])
        {
            covers[5].transform.localPosition = Vector2.MoveTowards(covers[5].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }

        if (!isCoversOpened[5]) // 6th cover
        {
            covers[6].transform.localPosition = Vector2.MoveTowards(covers[6].transform.localPosition, originalCoverPosition, coverSpeed * Time.deltaTime);
        }
        else if (isCoversOpened[5])
        {
            covers[6].transform.localPosition = Vector2.MoveTowards(covers[6].transform.localPosition, openedCoverPosition, coverSpeed * Time.deltaTime);
        }
    }

    void ButtonDarken(int buttonNumber) // change color and mark buttons that were pushed
    {
        // Pushing an already pushed button lights it back up and clears its flag.
        if (!isButtonsPushed[buttonNumber - 1])
        {
            isButtonsPushed[buttonNumber - 1] = true;
            buttons[buttonNumber - 1].GetComponent<SpriteRenderer>().color = pushedColor;
        }
        else if (isButtonsPushed[buttonNumber - 1]) // (перемнная номер кнопки на которую нажали - это массив isButtonsPushed, который заполнен уже нажатыми кнопками),(- (что диктует нам что нужно - 1),)
        {
            isButtonsPushed[buttonNumber - 1] = false;

            buttons[buttonNumber - 1].GetComponent<SpriteRenderer>().color = originalButtonColor;
        }
    }

    void SetUIControls(bool setOn)
    {
        print("SetUIControls: " + setOn);

        UIcontrols.SetActive(setOn);
    }
}
