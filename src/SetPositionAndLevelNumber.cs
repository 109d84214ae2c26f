using UnityEngine;

public class SetPositionAndLevelNumber : MonoBehaviour
{
    public Transform[] LevelPositions;
    public GameObject[] LevelNumber;
    public GameObject Player;
    int TempVal;

    // Use this for initialization
    void Awake()
    {
        TempVal = PlayerPrefs.GetInt("level_num");
        LevelPositions[TempVal].parent = null;
        Player.transform.position = LevelPositions[TempVal].position;
        Player.transform.eulerAngles = LevelPositions[TempVal].eulerAngles;
        LevelNumber[TempVal].SetActive(true);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
