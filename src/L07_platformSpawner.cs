/*
 * Spawns moving platforms at spawnPoint on a countdown, picking either prefab with even odds.
 * After each spawn the countdown restarts from the starting Timer value. Depending on the flags,
 * it adds a random extra, one of two fixed extras chosen by a weighted roll with streak limits, or
 * nothing. randomTimer wins if both flags are set.
 */
using UnityEngine;

public class L07_platformSpawner : MonoBehaviour
{
    public Transform L07_movingPlatformPrefab;
    public Transform L07_movingPlatform2Prefab;

    public GameObject spawnPoint;
    public bool randomTimer = true;
    public bool twoRandomValues = false;
    public Vector2 twoTimerValues;
    public float randMin; // LEVEL 07 ---> FINAL VALUES ---> 0.4f
    public float randMax = 1.0f; // LEVEL 07 ---> FINAL VALUES ---> 1.8f

    public int closePlatfCount;
    public int farPlatgCount;

    /// <summary>
    /// Start value of Timer, kept so each reset begins from the same base.
    /// </summary>
    float OriginalTimer;

    public float Timer = 3.0f;

    void Start()
    {
        OriginalTimer = Timer;
    }

    void Update()
    {
        Timer -= Time.deltaTime; // если таймер упал до 0 или меньше - спаунится платформа
        if (Timer < 0)
        {
            if (randomTimer == true) // выпадения варьируются от рандома
            {
                SpawnPlatform();
                Timer = OriginalTimer + Random.Range(randMin, randMax);
            }
            else if (twoRandomValues == true) // выпадения варьируются по 2м одинаково вероятным циклам
            {
                // Range(0, 3) yields 0, 1 or 2. Values 1 and 2 both choose the x delay, so x is
                // picked two times in three.
                int randomNum = Random.Range(0, 3); // to be most random use minNum = 1 <= randomNum < maxNum = 3
                
                // Streak caps: after three x picks in a row the roll is forced to y, and after two
                // y picks it is forced to x. Each branch zeroes the other counter, so both caps
                // never apply at once.
                if(closePlatfCount > 2)
                {
                    randomNum = 0;
                }
                if (farPlatgCount > 1)
                {
                    randomNum = 1;
                }


                if (randomNum == 1)
                {
                    closePlatfCount++;
                    farPlatgCount = 0;

                    SpawnPlatform();
                    Timer = OriginalTimer + twoTimerValues.x;
                }
                else if (randomNum == 2)
                {
                    closePlatfCount++;
                    farPlatgCount = 0;

                    SpawnPlatform();
                    Timer = OriginalTimer + twoTimerValues.x;
                }
                else if (randomNum == 0)
                {
                    closePlatfCount = 0;
                    farPlatgCount++;

                    SpawnPlatform();
                    Timer = OriginalTimer + twoTimerValues.y;
                }
            }
            else
            {
                SpawnPlatform();
                Timer = OriginalTimer;
            }
            
        }
    }
    void SpawnPlatform()
    {
        // Integer Range excludes the upper bound, so this yields 1 or 2 with equal odds.
        if (Random.Range(1,3) == 1)
        {

            Instantiate(L07_movingPlatformPrefab, spawnPoint.transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(L07_movingPlatform2Prefab, spawnPoint.transform.position, Quaternion.identity);
        }
    }
}
