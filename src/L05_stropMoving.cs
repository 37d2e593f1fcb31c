/*
 * Eases this object toward posA each frame. ChangeTarget switches the target to posB for good and
 * plays the first entry of audioClips once, if there is one.
 */
using UnityEngine;

public class L05_stropMoving : MonoBehaviour 
{

	public GameObject posA;
	public GameObject posB;

    public AudioClip[] audioClips;

    private GameObject targetPosition;
    public float speed = 6;

	void Start () {

        targetPosition = posA;

    }
	
	// Update is called once per frame
	void Update ()
	{
        transform.position = Vector3.Lerp(transform.position, targetPosition.transform.position,
            Time.deltaTime * speed);
    }

    public void ChangeTarget()
    {
        targetPosition = posB;
        
        if (audioClips.Length > 0)
        {
            GetComponent<AudioSource>().PlayOneShot(audioClips[0]);
        }
    }
}
