/*
 * Fills the in-game, pause, complete and fail screens at start with the target's sprite, its two
 * objective lines and its name. Each value is picked from parallel arrays by the saved "level_num"
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour
{
    public string[] MissionObjective1;
    public string[] MissionObjective2;

    public Image ImageOfTarget;
    public Image MainTargetImage;
    public Image FailImageOfTarget;
    public Sprite[] TargetImages;

    public Text PauseText1, PauseText2, FailText1, FailText2;
    public Text NameText, CompleteName, FailName;

    public string[] NamesOfTarget;


    // Use this for initialization
    void Start()
    {
        // Every array needs an entry at the saved level index, or indexing throws. Index 0 is used
        // when the key was never saved.
        MainTargetImage.sprite = TargetImages[PlayerPrefs.GetInt("level_num")];
        ImageOfTarget.sprite = TargetImages[PlayerPrefs.GetInt("level_num")];
        FailImageOfTarget.sprite = TargetImages[PlayerPrefs.GetInt("level_num")];


        // Both objective arrays feed the pause and the fail texts, so the two screens show the
        // same lines.
        PauseText1.text = MissionObjective1[PlayerPrefs.GetInt("level_num")];
        PauseText2.text = MissionObjective2[PlayerPrefs.GetInt("level_num")];
        FailText1.text = MissionObjective1[PlayerPrefs.GetInt("level_num")];
        FailText2.text = MissionObjective2[PlayerPrefs.GetInt("level_num")];
        NameText.text = NamesOfTarget[PlayerPrefs.GetInt("level_num")];
        CompleteName.text = NamesOfTarget[PlayerPrefs.GetInt("level_num")];
        FailName.text = NamesOfTarget[PlayerPrefs.GetInt("level_num")];


    }

    // Update is called once per frame
    void Update()
    {

    }

}
