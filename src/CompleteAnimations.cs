/*
 * Fills in a level-complete reward panel and reveals it in steps. Start reads the kill count from
 * the EnemyCounter on the Scripts object and the static Gun.HeadshotCounter, then computes the
 * rewards and writes them to the texts. It also adds the total to the saved Score and 10 to Token.
 * It then starts a chain of Invoke calls, each showing one group of objects and scheduling the
 * next half a second later, until the buttons are made interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompleteAnimations : MonoBehaviour
{
    public GameObject MissionReward1;
    public GameObject MissionReward2;
    public GameObject EnemyKilled1;
    public GameObject EnemyKilled2;
    public GameObject EnemyKilled3;
    public GameObject Headshot1;
    public GameObject Headshot2;
    public GameObject Headshot3;
    public GameObject TotalReward1;
    public GameObject TotalReward2;
    public GameObject TokenImage;
    public Image ImageOfTarget;
    public Sprite[] TargetImages;
    public GameObject Rectangle;
    public Button NextButton, RestartButton, HomeButton;
    int KillReward;
    int HeadReward;
    int ScoreTotal;
    // Start is called before the first frame update
    void Start()
    {
        // level_num indexes TargetImages directly, so the array needs one sprite per level,
        // starting at index 0.
        ImageOfTarget.sprite = TargetImages[PlayerPrefs.GetInt("level_num")];
        EnemyKilled2.GetComponent<Text>().text = "X" + GameObject.Find("Scripts").GetComponent<EnemyCounter>().EnemyKilled;
        Headshot2.GetComponent<Text>().text = "X" + Gun.HeadshotCounter;
        Invoke("ShowMissionReward",1f);
        KillReward = GameObject.Find("Scripts").GetComponent<EnemyCounter>().EnemyKilled*100;

        HeadReward = Gun.HeadshotCounter*2;
        EnemyKilled3.GetComponent<Text>().text = KillReward.ToString();
        Headshot3.GetComponent<Text>().text = HeadReward.ToString();
        // For example, 2 kills and 3 headshots give KillReward 200 and HeadReward 6, so ScoreTotal
        // is 1000 + 200 + 6 = 1206.
        ScoreTotal = 1000 + KillReward + HeadReward;
        TotalReward2.GetComponent<Text>().text = ScoreTotal.ToString();
        // The saved totals grow each time this Start runs, so loading the panel again pays the
        // rewards again.
        PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+ScoreTotal);
        PlayerPrefs.SetInt("Token",PlayerPrefs.GetInt("Token")+10);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void ShowMissionReward()
    {
        MissionReward1.SetActive(true);
        MissionReward2.SetActive(true);
        Invoke("ShowEnemyKilled",0.5f);
    }
    void ShowEnemyKilled()
    {
        EnemyKilled1.SetActive(true);
        EnemyKilled2.SetActive(true);
        EnemyKilled3.SetActive(true);
        Invoke("ShowHeadshot",0.5f);
    }
    void ShowHeadshot()
    {
        Headshot1.SetActive(true);
        Headshot2.SetActive(true);
        Headshot3.SetActive(true);
        Invoke("ShowTotalReward",0.5f);
    }
    void ShowTotalReward()
    {
        TotalReward1.SetActive(true);
        TotalReward2.SetActive(true);
        Invoke("ShowToken",0.5f);
    }
    void ShowToken()
    {
        TokenImage.SetActive(true);
        Invoke("EnableButtons",0.5f);
    }
    /// <summary>
    /// Reached about 3.5 seconds after Start: 1 second before the mission row, plus 0.5 seconds for
    /// each of the five steps after it.
    /// </summary>
    void EnableButtons()
    {
        Rectangle.SetActive(true);
        NextButton.interactable = true;
        RestartButton.interactable = true;
        HomeButton.interactable = true;
    }
}
