/*
 * When "toby" enters while the bridge part's animator is idle on layer 0, it sets "shake" after
 * 0.2 seconds and "fall" after delay seconds. RespawnBridgePart sets "respawn" for callers
 * elsewhere.
 */
using UnityEngine;

public class L15_bridgePartAnimController : MonoBehaviour {


    public Animator bridgePartAnimator;
    public float delay = 1;

	void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "toby")
        {
            if (bridgePartAnimator.GetCurrentAnimatorStateInfo(0).IsName("L15_bridgePart_idle"))
            {
                Invoke("AnimateShake", 0.2f);
                // If delay is below 0.2, "fall" is set before "shake".
                Invoke("AnimateFall", delay);
            }
        }
    }

    void AnimateShake()
    {
        print("test1");
        bridgePartAnimator.SetTrigger("shake");
    }

    void AnimateFall()
    {
        bridgePartAnimator.SetTrigger("fall");
    }

    public void RespawnBridgePart()
    {
        bridgePartAnimator.SetTrigger("respawn");
    }

}
