/*
 * Fires the mole's moleJump animator trigger every time the player enters its trigger collider.
 */
using UnityEngine;

public class L01_mole : MonoBehaviour {

    Animator anim;
	
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "toby")
        {
            anim.SetTrigger("moleJump");
        }
    }
}
