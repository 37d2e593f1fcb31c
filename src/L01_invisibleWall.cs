/*
 * Turns on this object's BoxCollider2D when TurnWallOn is called, making the wall solid.
 */
using UnityEngine;

public class L01_invisibleWall : MonoBehaviour
{
    BoxCollider2D col;
    void Awake()
    {
        col = GetComponent<BoxCollider2D>();
    }
    public void TurnWallOn()
    {
        col.enabled = true;
    }
}
