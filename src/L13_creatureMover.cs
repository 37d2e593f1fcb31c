/*
 * Walks the object along x in the sign of direction. When it touches a collider named
 * "MoveSwitcher" it turns around and mirrors its scale.
 */
using UnityEngine;

public class L13_creatureMover : MonoBehaviour
{
    bool switchDelayed = false;

    public float speed = 1;

    public int direction = 1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The target lies direction units along x, so each frame moves speed times deltaTime and
        // never goes past that target.
        transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x+direction, transform.position.y), Time.deltaTime * speed); 
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "MoveSwitcher" && !switchDelayed)
        {
            // Ignores further switch contacts for two seconds, so one crossing cannot flip the
            // creature straight back.
            switchDelayed = true;
            Invoke("SwitchDelayedTrue", 2);

            // direkcia
            direction = -direction;

            // flip
            Flip();
        }
    }

    void SwitchDelayedTrue()
    {
        switchDelayed = false;
    }

    void Flip()
    {
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
    }

}
