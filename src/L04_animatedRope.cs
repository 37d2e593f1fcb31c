/*
 * Releases a cog after the player touches a rope three times. Touches count only when at least 2 s
 * apart, and each one swings the rope. Half a second after the third, the cog is unparented, made
 * dynamic, and given its collider and its isPushingCollider child.
 */
using UnityEngine;

public class L04_animatedRope : MonoBehaviour {

    public Rigidbody2D cog;
    bool isCogReleased;
    public Animator AnimatedSwingRope;
    int numberOfTouches = 3;
    /// <summary>
    /// Starting at 2 also ignores touches during the first two seconds.
    /// </summary>
    float delayTimer = 2f;

    void Update()
    {
        delayTimer -= Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!isCogReleased)
        {
            if (delayTimer <= 0)
            {
                if (other.name == "toby")
                {
                    delayTimer = 2f;
                    AnimatedSwingRope.SetTrigger("swing");
                    numberOfTouches--;
                    if (numberOfTouches <= 0)
                    {
                        Invoke("ReleaseCog", 0.5f);
                    }
                }
            }
        }
    }

    void ReleaseCog()
    {
        isCogReleased = true;
        cog.isKinematic = false;
        cog.transform.parent = null;
        cog.gameObject.GetComponent<CircleCollider2D>().enabled = true;
        cog.transform.Find("isPushingCollider").gameObject.SetActive(true);
    }
}
