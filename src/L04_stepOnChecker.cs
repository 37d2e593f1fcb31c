/*
 * Collapses a platform when a collider named "toby" enters this trigger. With a nonzero delay,
 * DelayedCollapse and AnimSetTriggerCollapse both run after that delay; they call PlaySound(2) on
 * the "_MainAudioPlayer" object's MainAudioPlayer, fire the Animator "collapse" trigger and
 * optionally shake the camera. With zero delay, the sound and trigger happen at once and the
 * camera does not shake. isPlayingCollapsingSound blocks repeats until two seconds after the sound
 * starts.
 */
using UnityEngine;


public class L04_stepOnChecker : MonoBehaviour 
{

	public GameObject platformTopParent;
	public GameObject platformParent;
	public GameObject platform;

	public float delay;
	
	private GameObject toby;
	
	private Animator anim;
	private GameObject _MainAudioPlayer;
	private bool isPlayingCollapsingSound;
	
	private CameraEarthquake cameraShaker;
	public bool camShake;
	public float camShakeDelay;
	public float camShakeStrength;
	public float camShakeDrag;
	
	
	void Start () 
	{
		anim = platformParent.GetComponent<Animator>();
		toby = GameObject.Find("toby");
		_MainAudioPlayer = GameObject.Find("_MainAudioPlayer");
			
		cameraShaker = Camera.main.GetComponent<CameraEarthquake>();
			
	}
	

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "toby")	
		{
				// For example, with delay 1.5 the sound and collapse start 1.5 s after entry and
				// re-entry is ignored until 3.5 s.
				if (delay != 0)
				{
					if (!isPlayingCollapsingSound)
					{
						isPlayingCollapsingSound = true;
						
						Invoke("DelayedCollapse", delay);
						Invoke("AnimSetTriggerCollapse", delay);	
					}
				}
			
				else
				{
					if (!isPlayingCollapsingSound)
					{
						isPlayingCollapsingSound = true;
						
						_MainAudioPlayer.GetComponent<MainAudioPlayer>().PlaySound(2);
						Invoke("SetIsPlayingCollapsigSoundFalse", 2);
						anim.SetTrigger("collapse");
					}
				}
				
		}
	}

	void AnimSetTriggerCollapse()
	{
		anim.SetTrigger("collapse");
		
		if (camShake)
		{
			cameraShaker.ShakeCam(camShakeDelay, camShakeStrength, camShakeDrag);
		}
	}

	void DelayedCollapse()
	{
		_MainAudioPlayer.GetComponent<MainAudioPlayer>().PlaySound(2);
		Invoke("SetIsPlayingCollapsigSoundFalse", 2);
	}
	
	void SetIsPlayingCollapsigSoundFalse()
	{
		isPlayingCollapsingSound = false;		
	}
	
	void Collide()
	{
		platform.GetComponent<Rigidbody2D>().isKinematic = false;
		platform.GetComponent<BoxCollider2D>().enabled = false;
	}
	
	void DestroyParent()
	{
		Destroy (platformTopParent);
	}
	

}
