using UnityEngine;

public class tvOS_UIback : MonoBehaviour {

	public int playerId = 0;
	private Rewired.Player player;


	void Awake () {

		// Rewired must be initialised before this Awake runs.
		player = Rewired.ReInput.players.GetPlayer(playerId);
	}

	// Use this for initialization
	void Start () {




	}
	
	// Update is called once per frame
	void Update () {

	}
}
