/*
 * Lets the player break a wall by walking into it. Each frame, the wall's animator gets isBreaking
 * true while the player is inside the trigger and the skeleton's Speed is above 0.3. Leaving the
 * trigger while the animator is in the break or second idle state disables the square object.
 */
using UnityEngine;

public class L01_brokenableWall : MonoBehaviour {

    public Animator tobySkeleton;
    public GameObject square;
    public bool isPlayerAround;
    public bool isPlayerPushing;
    public bool shakeCam = true;
    public AudioClip breakSound;
    Animator anim;
    CameraEarthquake cameraShaker;
	
    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }

	void Update () {
        if ((tobySkeleton.GetFloat("Speed") > 0.3) && (isPlayerAround))
        {
            isPlayerPushing = true;            
        }
        else
        {
            isPlayerPushing = false;
        }
        anim.SetBool("isBreaking", isPlayerPushing);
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
        if (other.name == "toby")
        {
            isPlayerAround = false;
        }

        // This check runs when any collider exits, not only the player's, so anything leaving can
        // hide the square once the break state is reached.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("L01_brokeableWall_break") || anim.GetCurrentAnimatorStateInfo(0).IsName("L01_brokeableWall_idle2"))
        {
            square.SetActive(false);
        }
    }

    public void PlayBreakSound()
    {
        GetComponent<AudioSource>().PlayOneShot(breakSound, 1f);

        if (shakeCam)
        {
            cameraShaker.ShakeCam(0.5f, 0.05f, 0.003f);
        }
    }
}
