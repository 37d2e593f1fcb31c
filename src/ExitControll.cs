/*
 * A component with no members; it gives its object no behaviour.
 */
using UnityEngine;

public class ExitControll : MonoBehaviour {
}
