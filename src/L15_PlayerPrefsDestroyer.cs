/*
 * Records respawn points through L15_PlayerPrefs when "toby" enters this trigger or when
 * SetRespawn is called.
 */
using UnityEngine;

public class L15_PlayerPrefsDestroyer : MonoBehaviour
{

    public Transform spawner;
    public string findSpawnerNamed;
    public L15_PlayerPrefs playerPrefs;

    public bool changePositonAfterRestart;
    public bool moveCartToo;

    public Transform mineCartSpawner;

    void Awake()
    {
        // A spawner assigned in the inspector takes priority; otherwise it is looked up by name.
        if (spawner == null && findSpawnerNamed.Length > 0)
            spawner = GameObject.Find(findSpawnerNamed).transform;
        if (playerPrefs == null)
            playerPrefs = GameObject.Find("PlayerPrefs").GetComponent<L15_PlayerPrefs>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Nothing is recorded unless changePositonAfterRestart is set, and moveCartToo adds the
        // mine cart's spawn point.
        if (other.name == "toby" && changePositonAfterRestart && !moveCartToo)
        {
            print("playerPrefs - setRespawn");
            playerPrefs.SetSpawnPoint(1, spawner.position.x, spawner.position.y);
        }

        else if (other.name == "toby" && changePositonAfterRestart && moveCartToo)
        {
            print("playerPrefs - setRespawn");
            playerPrefs.SetSpawnPoint(1, spawner.position.x, spawner.position.y);
            playerPrefs.SetMineCartSpawnPoint(1, mineCartSpawner.position.x,mineCartSpawner.position.y);
        }
    }

    public void SetRespawn()
    {
        // Records the player's spawn point whatever the two flags are set to.
        playerPrefs.SetSpawnPoint(1, spawner.position.x, spawner.position.y);
    }

}
