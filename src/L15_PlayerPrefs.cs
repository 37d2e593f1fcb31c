/*
 * Carries spawn positions for the player and a mine cart across scene loads through PlayerPrefs.
 * The setters store a flag and coordinates. On the next load, Start reads each flag and, if it is
 * 1, clears it and moves the object to the stored position, so each stored position is used once.
 */
using UnityEngine;

public class L15_PlayerPrefs : MonoBehaviour
{

    public GameObject toby;
    public GameObject mineCart;

	void Awake ()
    {
	    
	}

    void Start ()
    {
        // SET Toby position onLoad if true
        if(PlayerPrefs.GetInt("changePositionAfterLoad") == 1)
        {
            PlayerPrefs.SetInt("changePositionAfterLoad",0);
            print("used L15_playerPrefs Script To Move Toby after load scene");
            Vector2 spawnsPos = new Vector2(PlayerPrefs.GetFloat("spawnPosX"), PlayerPrefs.GetFloat("spawnPosY"));         
            // The Vector2 converts with a z of 0, so the object's z position is reset.
            toby.transform.position = spawnsPos;
        }

        // SET MineCart position onLoad if true
        if (PlayerPrefs.GetInt("changeMineCartPositionAfterLoad") == 1)
        {
            PlayerPrefs.SetInt("changeMineCartPositionAfterLoad", 0);
            print("used L15_playerPrefs Script To Move MineCart after load scene");
            Vector2 spawnsPos = new Vector2(PlayerPrefs.GetFloat("mineCartSpawnPosX"), PlayerPrefs.GetFloat("mineCartSpawnPosY"));
            mineCart.transform.position = spawnsPos;
        }


    }

    /// <summary>
    /// Pass 1 as moveOrNot to move the player on the next load; any other value leaves the player
    /// where the scene places it.
    /// </summary>
    public void SetSpawnPoint(int moveOrNot, float spawnX, float spawnY)
    {
        PlayerPrefs.SetInt("changePositionAfterLoad", moveOrNot);
        PlayerPrefs.SetFloat("spawnPosX", spawnX);
        PlayerPrefs.SetFloat("spawnPosY", spawnY);       

    }

    public void SetMineCartSpawnPoint(int moveOrNot, float spawnX, float spawnY)
    {
        PlayerPrefs.SetInt("changeMineCartPositionAfterLoad", moveOrNot);
        PlayerPrefs.SetFloat("mineCartSpawnPosX", spawnX);
        PlayerPrefs.SetFloat("mineCartSpawnPosY", spawnY);

    }

}
