/*
 * Makes the worm jump. Each Jump plays the optional AudioSource and sets the animator's jump
 * trigger. Jumps come from a repeating timer (first after startDelay, then every
 * betweenJumpsDelay) or once when the inspector trigger flag is ticked. PlayPartJump and
 * PlayPartFall restart their particle systems from the beginning.
 */
using UnityEngine;

public class L07_bigSandWorm : MonoBehaviour
{
    [Header("Timing")]
    [Range(0, 5f)]
    public float startDelay = 1;
    [Range(2.9f, 15f)]
    public float betweenJumpsDelay = 4;
    public bool autoJumping = true;
    public ParticleSystem particleJump;
    public ParticleSystem particleFall;

    [Space(10)]
    public bool trigger;

    Animator anim;
    float timer;

    void Awake()
    {
        anim = GetComponent<Animator>();
        timer = startDelay;
    }

    void Update()
    {
        if (trigger) // использовать для проверки анимаций
        {
            trigger = false;
            Jump();
        }

        if (autoJumping)
        {
            Timer();
        }
    }

    void Timer()
    {
        timer -= Time.deltaTime;
        // The timer is reset before Jump; e.g. startDelay 1 and betweenJumpsDelay 4 give jumps
        // near 1 s, 5 s and 9 s.
        if (timer < 0)
        {
            timer = betweenJumpsDelay;
            Jump();
        }
    }

    public void Jump()
    {
        if(GetComponent<AudioSource>()!=null)
        {
            GetComponent<AudioSource>().Play();
        }

        anim.SetTrigger("jump");
    }

    public void PlayPartJump()
    {
        if (particleJump.isPlaying)
        {
            particleJump.Stop();
        }
        particleJump.Play();
    }

    public void PlayPartFall()
    {
        if (particleFall.isPlaying)
        {
            particleFall.Stop();
        }

        particleFall.Play();
    }
}
