/*
 * Lets the player knock down a nest by touching it lives times, 4 by default. A timer ignores
 * touches for 1.7 s at start and for 1.8 s after each counted touch. On the last touch the nest
 * falls, this collider is disabled, messages go to the paired objects after messageDelay, and the
 * camera shakes after 1.6 s.
 */
using UnityEngine;

public class L02_hnizdo : MonoBehaviour {

    public GameObject L01_Hnizdo;
    public GameObject[] gameobjects;
    public string[] messages;
    public float messageDelay;

    Animator anim;
    CameraEarthquake cameraShaker;
    AudioSource audio;
    public int lives = 4;
    float timer = 1.7f;

	
    void Awake()
    {
        anim = L01_Hnizdo.GetComponent<Animator>();
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
        audio = GetComponent<AudioSource>();

    }

    void Update()
    {
        timer -= Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby" && timer < 0)
        {
            audio.Play();
            timer = 1.8f;
            anim.SetTrigger("touch");
            ReduceLives();
        }
    }

    void ReduceLives()
    {
        lives--;
        if (lives <= 0)
        {
            anim.SetTrigger("fall");
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Invoke("SendMessages", messageDelay);
            Invoke("CamShake", 1.6f);
        }
    }
    void CamShake()
    {
        cameraShaker.ShakeCam(0.1f, 0.05f, 0.003f);
    }

    void SendMessages()
    {
        if (gameobjects.Length > 0 && messages.Length > 0)
        {
            for (int i = 0; i < gameobjects.Length; i++)
            {
                // Messages pair with objects by index, so messages needs at least as many entries
                // as gameobjects.
                gameobjects[i].SendMessage(messages[i]);
            }
        }
    }
}
