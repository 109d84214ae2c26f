/*
 * Moves and rotates the player to the spawn transform for the saved "level_num" and activates that
 * level's marker. This runs in Awake, before any Start.
 */
using UnityEngine;

public class SetPositionAndLevelNumber : MonoBehaviour
{
    public Transform[] LevelPositions;
    public GameObject[] LevelNumber;
    public GameObject Player;
    int LevelIndex;

    // Use this for initialization
    void Awake()
    {
        LevelIndex = PlayerPrefs.GetInt("level_num");
        // Unparents the spawn point while keeping its world position, so later moves of its former
        // parent no longer affect it.
        LevelPositions[LevelIndex].parent = null;
        Player.transform.position = LevelPositions[LevelIndex].position;
        Player.transform.eulerAngles = LevelPositions[LevelIndex].eulerAngles;
        LevelNumber[LevelIndex].SetActive(true);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
