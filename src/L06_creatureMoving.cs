/*
 * Pushes this Rigidbody2D along X in the current direction each frame and clamps its X velocity
 * between minSpeed and maxSpeed. Entering a trigger named "MoveSwitcher" reverses direction and
 * mirrors the object by negating scale X. Further switchers are then ignored for two seconds.
 */
using UnityEngine;

public class L06_creatureMoving : MonoBehaviour
{

	public float minSpeed;
	public float maxSpeed = 3;
	public float speed = 1;

	public int direction = 1;

	bool switchDelayed;

	void Start () {

	}

	void Update ()
	{
		transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * Time.deltaTime * speed * direction);

		float clampedSpeed = Mathf.Clamp(transform.GetComponent<Rigidbody2D>().velocity.x, minSpeed, maxSpeed);
		transform.GetComponent<Rigidbody2D>().velocity = new Vector2(clampedSpeed, transform.GetComponent<Rigidbody2D>().velocity.y);

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "MoveSwitcher")
		{

			if (!switchDelayed)
			{
				switchDelayed = true;
				// Despite its name, SwitchDelayedTrue clears the flag, which allows switching
				// again after two seconds.
				Invoke("SwitchDelayedTrue", 2);

				direction = -direction;

				Flip();
			}

		}
	}

    public void PlayWalkSound()
    {
        if (GetComponent<AudioSource>() != null)
        {
			GetComponent<AudioSource>().Play();
		}
		
    }
    
	void SwitchDelayedTrue()
	{
		switchDelayed = false;
	}

	void Flip()
	{
		Vector3 myScale = transform.localScale;
		myScale.x *= -1;
		transform.localScale = myScale;
	}
}
