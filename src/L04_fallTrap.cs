/*
 * Runs a repeating crusher cycle on the child "Trap", moving it between the local positions of the
 * children "posA" and "posB". ChangeTarget first fires after startDelay and then reschedules
 * itself, alternating delayDown and delayUp. Each downward switch schedules PlayParticles after
 * particleDelay, which plays the hit clip once and the particles. Each upward switch starts the
 * looping up clip, and Update stops the audio once the trap is back at posA's height.
 */
using UnityEngine;

public class L04_fallTrap : MonoBehaviour {

    public float moveSpeedUp;
    public float moveSpeedDown;
    public float delayUp;
    public float delayDown;
    public float startDelay;
    public ParticleSystem particles;
    public float particleDelay;

    public AudioClip pressUpLoop;
    public AudioClip pressHitGround;

    private Vector2 posA;
    private Vector2 posB;


    private Vector2 targetPos;

    private Transform trap;

    // Use this for initialization
    void Awake () {
        posA = transform.Find("posA").localPosition;
        posB = transform.Find("posB").localPosition;

        targetPos = posA;

        trap = transform.Find("Trap");
	
        Invoke("ChangeTarget", startDelay);

    }
	
	// Update is called once per frame
	void Update () {

        // targetPos is only ever assigned posA or posB, so this test picks the speed by direction.
        if (targetPos == posA)
        {
            trap.localPosition = Vector2.MoveTowards(trap.localPosition, targetPos, Time.deltaTime * moveSpeedUp);
        }
        else
        {
            trap.localPosition = Vector2.MoveTowards(trap.localPosition, targetPos, Time.deltaTime * moveSpeedDown);
        }

        // An exact float compare is enough here because MoveTowards lands exactly on the target
        // once it is within one step.
        if (trap.localPosition.y == posA.y)
        {
            GetComponent<AudioSource>().Stop();
        }
    }


    public void ChangeTarget()
    {
        if (targetPos == posA)
        {                      
            Invoke("PlayParticles", particleDelay);

            targetPos = posB;

            Invoke("ChangeTarget", delayDown);

        }
        else
        {
            GetComponent<AudioSource>().clip = pressUpLoop;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();

            targetPos = posA;


            Invoke("ChangeTarget", delayUp);
        }
    }

    void PlayParticles()
    {
        GetComponent<AudioSource>().clip = pressHitGround;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();

        if (particles != null)
        {
            particles.Play();
        }
        
    }

}
