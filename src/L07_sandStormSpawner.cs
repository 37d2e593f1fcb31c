/*
 * Spawns a storm prefab at start and then every Delay seconds. Each spawn schedules a wind phase:
 * after windDelay, the x of global 2D gravity is set to WindPower, and windTime later gravity is
 * restored. This object's volume goes up and down with the wind. Each frame it also writes
 * isOnSwingPlatform on the player.
 */
using UnityEngine;

public class L07_sandStormSpawner : MonoBehaviour 
{

  public Transform stormPrefab;
  public float Delay = 40;
  public float windDelay = 5;
  public float windTime = 10;
  public float WindPower = -3;
  public bool stopWalkAnimInWind = true;


  Vector2 origGravity;
  float OriginalTimer;

	void Start() 
  {
    // The restore value is fixed rather than read from Physics2D.gravity, so StopWind sets y to
    // -9.81 whatever it was before.
    origGravity = new Vector2(0, -9.81f);
    OriginalTimer = Delay;
    SpawnStorm();
  }
  void Update() 
  {
    CheckTimer();

    if (stopWalkAnimInWind == true)
    {
      GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = true;
    }
    else
    {
      GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>().isOnSwingPlatform = false;
    }
	}
  void StartWind()
  {
    print ("startwind");
    Physics2D.gravity = new Vector2(WindPower, Physics2D.gravity.y);
    GetComponent<AudioSource>().volume = 0.8f;
  }
  void StopWind()
  {
    print ("stopWind");
    Physics2D.gravity = origGravity;
    GetComponent<AudioSource>().volume = 0.0f;
  }
  void SpawnStorm() 
  {
		Instantiate(stormPrefab, transform.position, Quaternion.identity );
    Invoke("StartWind", windDelay);
    Invoke("StopWind", (windDelay+windTime));
	}
 
    void CheckTimer(){
	    Delay -= Time.deltaTime;
	    if (Delay < 0){
	   		SpawnStorm();
				Delay = OriginalTimer;
	    } 
  	}
}
