/*
 * Carries only the public flag isCombinationOK; no code here reads it.
 */
using UnityEngine;

public class L18_puzzlePanelController : MonoBehaviour {
	public bool isCombinationOK;
}
