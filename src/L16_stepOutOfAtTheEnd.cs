/*
 * On Toby's first entry, moves stepOutPosition to newPos in its parent's space, so later step-outs
 * from the cart land there. Later entries change nothing.
 */
using UnityEngine;

public class L16_stepOutOfAtTheEnd : MonoBehaviour {

    public Transform stepOutPosition;
    public Vector2 newPos;
    private bool isPositionChanged;

    void OnTriggerEnter2D (Collider2D other) {
        if (other.name == "toby" && !isPositionChanged) {
            isPositionChanged = true;
            stepOutPosition.localPosition = newPos;
        }
    }

}
