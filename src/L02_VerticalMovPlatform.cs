/*
 * Shuttles a platform between the local positions of posA and posB, switching target every delay
 * seconds after a two-second start. Trips toward posB use Lerp, which slows near the end, and may
 * play particles; trips back to posA move at constant speed with MoveTowards. Each switch plays
 * the attached sound.
 */
using UnityEngine;


public class L02_VerticalMovPlatform : MonoBehaviour
{
    public Transform posA, posB;
    Vector2 positionA, positionB;
    public ParticleSystem particles;

    public float speed = 1f;
    [Range(1f, 10f)]//min 1, max 10
    public float delay = 5f;

    bool lerpMove = true;
    Vector2 targetPosition;

    void Start()
    {
        // The positions are copied once, so moving posA or posB later does not change the route.
        if (posA && posB)
        {
            positionA = posA.localPosition;
            positionB = posB.localPosition;
            targetPosition = positionA;

            InvokeRepeating("SwitchTarget", 2f, delay);
        }
        else
        {
            print("assign posA ans posB");
        }


    }

    void Update()
    {
        if (lerpMove)
        {
            LerpElevator();
        }
        else
        {
            MoveElevator();
        }
    }

    void MoveElevator()
    {
        if (!posA || !posB)
        {
            print("Assign posA and posB");
            return;
        }
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, speed * Time.deltaTime);
    }

    void LerpElevator()
    {
        if (!posA || !posB)
        {
            print("Assign posA and posB");
            return;
        }
        transform.localPosition = Vector2.Lerp(transform.localPosition, targetPosition, speed * Time.deltaTime);
    }

    void SwitchTarget()
    {

        GetComponent<AudioSource>().Play();
        // This equality check works because targetPosition is only ever assigned one of these two
        // stored values.
        if (targetPosition == positionA)
        {
            if (particles != null)               
            {
                particles.Play();
            }
            lerpMove = true;
            targetPosition = positionB;
            
        }
        else
        {
            lerpMove = false;
            targetPosition = positionA;
        }
    }
}
