/*
 * Drives a two-wheel combination lock. The positions of kolecko1 and kolecko2 pick one of 36
 * states, and each state has a row of 18 zeros and ones that CheckCombination sends to the kolicky
 * as "SwitchKolicek". Row 0 is all ones, row 23 is all zeros, and the other rows are random for
 * each load. State 24 sets unlocked, so the solving combination shows all zeros.
 */
using UnityEngine;

public class L15_puzzle : MonoBehaviour
{

    public L15_puzzleKolecko kolecko1;
    public L15_puzzleKolecko kolecko2;
    public L15_puzzleKolicek[] kolicky;

    public bool unlocked = false;

    /// <summary>
    /// Each row is a state minus one, and each column is one of the 18 kolicky.
    /// </summary>
    private int[,] stateMatrix = new int[36, 18];
    /// <summary>
    /// Starts at 1 and keeps its last value if either wheel position lies outside 1 to 6.
    /// </summary>
    private int state = 1;

    void Awake()
    {
        SetMatrix();
        // Runs once in Awake, so the kolicky match the wheels' starting state straight away.
        CheckCombination();
    }


    void SendMessageToKolicek(int kolicek, int state)
    {
        // Needs a receiver method named SwitchKolicek on the target; with Unity's default
        // SendMessage option, a missing receiver is reported as an error.
        kolicky[kolicek].SendMessage("SwitchKolicek", state);
    }


    public void CheckCombination()
    {
        // Recomputes state from the current wheel positions on every call before doing anything
        // else.
        SetState();

        // Example: kolecko1 at 4 and kolecko2 at 6 give state 24, which unlocks the lock and sends
        // row 23, all zeros, to every kolicek.
        if (state == 24)
        {
            SetUnlocked();
        }

        // Expects kolicky to hold at least 18 entries, one for each column.
        for (int i = 0; i < 18; i++)
        {
            SendMessageToKolicek(i, stateMatrix[state - 1, i]);
        }
    }

    void SetUnlocked()
    {
        unlocked = true;
    }




    void SetMatrix()
    {
        // The matrix is built once per Awake, so the random rows change between scene loads but
        // stay fixed while the scene runs.
        for (int i = 0; i < 36; i++)
        {
            for (int j = 0; j < 18; j++)
            {
                // Row 0 belongs to state 1, with both wheels at 1, which therefore shows all ones.
                if (i == 0)
                    stateMatrix[i, j] = 1;
                else if (i == 23)
                    stateMatrix[i, j] = 0;
                else
                    stateMatrix[i, j] = Random.Range(0, 2); // Random.Range je exkluzivne: dolna cast je 0 a horna 1, teda vzdy nahodne 0 alebo 1.
            }
        }
    }

    /// <summary>
    /// Gives the same result as state = (kolecko1.position − 1) × 6 + kolecko2.position for
    /// positions 1 to 6. For example, positions 3 and 2 give 14.
    /// </summary>
    void SetState()
    {
        if (kolecko1.position == 1 && kolecko2.position == 1)
        {
            state = 1;
        }
        else if (kolecko1.position == 1 && kolecko2.position == 2)
        {
            state = 2;
        }
        else if (kolecko1.position == 1 && kolecko2.position == 3)
        {
            state = 3;
        }
        else if (kolecko1.position == 1 && kolecko2.position == 4)
        {
            state = 4;
        }
        else if (kolecko1.position == 1 && kolecko2.position == 5)
        {
            state = 5;
        }
        else if (kolecko1.position == 1 && kolecko2.position == 6)
        {
            state = 6;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 1)
        {
            state = 7;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 2)
        {
            state = 8;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 3)
        {
            state = 9;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 4)
        {
            state = 10;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 5)
        {
            state = 11;
        }
        else if (kolecko1.position == 2 && kolecko2.position == 6)
        {
            state = 12;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 1)
        {
            state = 13;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 2)
        {
            state = 14;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 3)
        {
            state = 15;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 4)
        {
            state = 16;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 5)
        {
            state = 17;
        }
        else if (kolecko1.position == 3 && kolecko2.position == 6)
        {
            state = 18;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 1)
        {
            state = 19;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 2)
        {
            state = 20;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 3)
        {
            state = 21;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 4)
        {
            state = 22;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 5)
        {
            state = 23;
        }
        else if (kolecko1.position == 4 && kolecko2.position == 6)
        {
            state = 24;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 1)
        {
            state = 25;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 2)
        {
            state = 26;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 3)
        {
            state = 27;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 4)
        {
            state = 28;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 5)
        {
            state = 29;
        }
        else if (kolecko1.position == 5 && kolecko2.position == 6)
        {
            state = 30;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 1)
        {
            state = 31;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 2)
        {
            state = 32;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 3)
        {
            state = 33;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 4)
        {
            state = 34;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 5)
        {
            state = 35;
        }
        else if (kolecko1.position == 6 && kolecko2.position == 6)
        {
            state = 36;
        }
    }
}
