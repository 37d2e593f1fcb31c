using UnityEngine;

public class L03_wallDown : MonoBehaviour {

	public GameObject wall;
	public GameObject PosA;
	public GameObject PosB;
	public float speed;
	
	private Vector3 newPos;
	// Use this for initialization
	void Awake () {
		// The wall starts heading to PosA, its raised position.
		newPos = PosA.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		wall.transform.position = Vector3.Lerp(wall.transform.position,newPos,speed*Time.deltaTime);
	}
	
	/// <summary>
	/// Sent by name from L03_puzzle through messageToSend.
	/// </summary>
	public void MoveDown()
	{
		newPos = PosB.transform.position;
		print("opravit camera shake !!!");
	}
}
