using UnityEngine;

/// <summary>
/// Keeps its object through level loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

	void Awake () {
		Object.DontDestroyOnLoad(gameObject);
	}
}
