/*
 * Drives an avalanche that travels right at avalancheSpeed while runAvalanche is true.
 * RunAvalanche shakes the main camera and starts the audio, and it can be called directly or by
 * setting runAvalTrigger. StopAvalanche and MoveAvalBackToPosX both act 1.5 seconds later through
 * Invoke.
 */
using UnityEngine;

public class L10_avalancheMover02 : MonoBehaviour
{
	public bool runAvalTrigger = false;
	public bool runAvalanche = false;
	int moveTox;
	CameraEarthquake cameraShaker;
	public bool camShake = false;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	public float avalancheSpeed = 1;

	// Use this for initialization
	void Awake ()
	{
		// The main camera needs a CameraEarthquake component, or cameraShaker stays null and the
		// shake calls fail.
		cameraShaker = Camera.main.GetComponent<CameraEarthquake> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (runAvalTrigger) {
			// The flag is cleared before starting, so each time it is set, it starts the avalanche
			// once.
			runAvalTrigger = false;
			RunAvalanche ();
		}
		if (runAvalanche) {
			transform.Translate (Vector2.right * avalancheSpeed * Time.deltaTime);
		}
	}

	public void RunAvalanche ()
	{

		cameraShaker.ShakeCam (camShakeDelay, camShakeStrength, camShakeDrag);
		print ("opravit camera shake !!!");
		runAvalanche = true;
		GetComponent<AudioSource> ().Play ();
	}

	public void StopAvalanche ()
	{
		Invoke ("InvokedStop", 1.5f);

	}

	/// <summary>
	/// x is an int, so the avalanche returns to a whole-unit x and keeps its current y.
	/// </summary>
	public void MoveAvalBackToPosX (int x)
	{
		moveTox = x;

		// A second call within 1.5 seconds overwrites moveTox, so both pending moves use the later
		// value.
		Invoke ("InvokedMove", 1.5f);
	}

	private void InvokedStop ()
	{
		// The stop uses its own fixed, weaker shake rather than the public shake settings.
		cameraShaker.ShakeCam (1, 0.05f, 0.01f);
		runAvalanche = false;
		GetComponent<AudioSource> ().Stop ();
	}

	private void InvokedMove ()
	{
		transform.position = new Vector2 (moveTox, transform.position.y);
	}


}
