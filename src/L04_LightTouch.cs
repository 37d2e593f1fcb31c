/*
 * Fires the touch animator trigger on this light each time the player enters its trigger.
 */
using UnityEngine;

public class L04_LightTouch : MonoBehaviour
{

    Animator anim;
	
    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            anim.SetTrigger("touch");
        }
    }
}
