using UnityEngine;

/// <summary>
/// Sinks the elevator while moveDown is set, stopping once local y is no longer above minY. The
/// last step can pass minY by one frame's movement.
/// </summary>
public class L12_nextLevElevator : MonoBehaviour
{
	public bool moveDown = false;
	public float speed = 1f;
	public float minY = -5f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (moveDown) {
			if (transform.localPosition.y > minY) {
				transform.Translate (Vector3.down * Time.deltaTime * speed);
			}
		}
	}

	public void MoveDown()
	{
		if (GetComponent<AudioSource> () != null) {
			GetComponent<AudioSource> ().Play ();
		}
		// Each call toggles the movement, so a second call halts the elevator in place.
		moveDown = !moveDown;
	}
}
