/*
 * Makes a carnivore attack the player or mole_body when either enters its trigger. Every entry
 * fires the attack trigger. The sound after 0.7 s and the optional camera shake after 1.3 s are
 * scheduled only until a mole has entered; after that, attacks are silent.
 */
using UnityEngine;

public class L02_carnivoreTriggerAttack : MonoBehaviour {

    public Animator carnivoreAnimator;
    CameraEarthquake cameraShaker;
    public bool camShake;
    public float camShakeDelay;
    public float camShakeStrength;
    public float camShakeDrag;
    bool isPlayedAttackToMole;

    // Use this for initialization
    void Awake ()
    {
        cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby" || other.name =="mole_body")
        {
            carnivoreAnimator.SetTrigger("attack");
            if (!isPlayedAttackToMole)
            {
                Invoke("PlaySound", 0.7f);
                Invoke("CamShake", 1.3f);
            }

            // The flag is set after scheduling, so the mole's own attack still gets its sound and
            // shake.
            if (other.name == "mole_body")
            {
                isPlayedAttackToMole = true;
            }
        }
    }
    void PlaySound()
    {
        GetComponent<AudioSource>().Play();
    }

    void CamShake()
    {
        if (camShake)
        {
            cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
        }
    }

}
