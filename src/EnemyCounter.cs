/*
 * Holds the level's enemy count, which Awake sets from the saved level number. Once that count
 * reaches zero, it calls GameStat.CompleteFun on the Scripts object a single time. Other
 * components lower TotalEnemies, and CompleteFlag stops the completion call from repeating.
 */
using UnityEngine;

public class EnemyCounter : MonoBehaviour
{
    public int TotalEnemies;
    public int EnemyKilled;
    public bool CompleteFlag;
    void Awake()
    {
        // level_num is zero-based: a saved 9 gives level 10, the only one with 2 enemies. Levels
        // outside 1 to 10 keep the Inspector value.
        int LevelNumber = PlayerPrefs.GetInt("level_num") + 1;
        if(LevelNumber==1)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==2)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==3)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==4)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==5)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==6)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==7)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==8)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==9)
        {
            TotalEnemies = 1;
        }
        if(LevelNumber==10)
        {
            TotalEnemies = 2;
        }

    }
void Start()
{
    // Runs after every Awake, so this copies the level's starting total. CompleteAnimations shows
    // this value and pays 100 per enemy from it.
    EnemyKilled = TotalEnemies;
}


    // Update is called once per frame
    void Update()
    {
        
        // CompleteFlag is set before the Scripts lookup, so even if Scripts is missing, the check
        // does not repeat.
        if(TotalEnemies==0 && !CompleteFlag)
        {
            CompleteFlag = true;
        
            if (GameObject.Find("Scripts"))
            {
                GameObject.Find("Scripts").GetComponent<GameStat>().CompleteFun();
            }
        }
    }
}
