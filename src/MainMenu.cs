/*
 * Runs the main menu. It moves between screens by activating a panel and its dark backdrop, and
 * reads and writes PlayerPrefs for progress, the chosen gun, score, tokens and gun purchases.
 * Start restores the selected mission from Level_Complete and the gun from "gun"; when
 * GameStat.CheckString is Home or Next, it skips the opening screen or goes straight on to mission
 * selection. Update rebuilds the arrows, buy buttons, stat bars and score and token texts every
 * frame from GunNumber and PlayerPrefs, so the button handlers only change state. PlayGame stores
 * the gun and loads GamePlay after a short delay, with level_num set for LevelAIScript's Start to
 * read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject StartingScreen;
    public GameObject MainMenuScreen;
    public GameObject GunSelectionScreen;
    public GameObject MissionSelectionScreen;
    public GameObject SettingsScreen;
    public GameObject ShopScreen;
    public GameObject LoadingScreen;
    public GameObject QuitScreen;

    /// <summary>
    /// No method here turns a Black object off; each transition only turns the target screen's one
    /// on.
    /// </summary>
    public GameObject MenuBlack;
    public GameObject GunSelectionBlack;
    public GameObject MissionSelectionBlack;
    public GameObject SettingsBlack;
    public GameObject ShopBlack;
    public GameObject LoadingBlack;
    public GameObject QuitBlack;

    public GameObject MainCanvas;
    public GameObject PlayGameButton;
    /// <summary>
    /// LocksOfLevels, BlueRectangles, TargetImages, NamesOfTarets and both objective arrays are
    /// indexed by mission from 0 to 9, so each needs at least ten entries.
    /// </summary>
    public GameObject[] LocksOfLevels;
    public string[] NamesOfTarets;
    public string[] ObjectivesLine1;
    public string[] ObjectivesLine2;
    public Text NameText;
    public Text MissionObjective1;
    public Text MissionObjective2;
    public Text MenuObjective1;
    public Text MenuObjective2;
    public GameObject WelcomeText;
    public GameObject PressButtonText;
    public GameObject[] BlueRectangles;
    public Sprite[] TargetImages;
    public Image MainMenuTargetImage;
    public Image MissionObjectiveTargetImage;
    public Text MissionOutOfText;
    /// <summary>
    /// Holds the gun models indexed by GunNumber; RightGun and LeftGun hide the current one before
    /// showing the next, so only one is switched on by them at a time.
    /// </summary>
    public GameObject[] Guns;
    /// <summary>
    /// Ranges 0 to 3; index 0 counts as owned outright, while 1 to 3 count as owned only when
    /// Gun2Buy, Gun3Buy or Gun4Buy equals 1.
    /// </summary>
    public int GunNumber;
    public GameObject LeftGunButton;
    public GameObject RightGunButton;
    public GameObject GetItForTokenButton;
    public GameObject BuyForDollarButton;
    public GameObject MissionButton;
    public GameObject EquippedImage;
    public GameObject InappObject;
    public Text MenuScore;
    public Text GunSelectionScore; 
    public Text MissionSelectionScore; 
    public Text SettingsScore; 
    public Text ShopScore;
    public Text MenuToken;
    public Text GunSelectionToken;
    public Text MissionSelectionToken;
    public Text SettingsToken;
    public Text ShopToken;
    public GameObject ClickSound;
    public GameObject UIMusic;
    /// <summary>
    /// Static, so they keep their value across scene loads; Start still resets all three to true
    /// whenever this menu starts.
    /// </summary>
    public static bool SoundFx;
    public static bool MusicFX;
    public Text MusicOnOffText;
    public Text SoundOnOffText;
    public Text QualityHighLowText;
    public static bool QualitySet;
    public Image MaxZoom;
    public Image FireRate;
    public Image Stability;

    /// <summary>
    /// Fill amounts for the three stat bars, as fractions of a full bar from 0 to 1; Update copies
    /// the set for the current gun each frame.
    /// </summary>
    float Gun1MaxZoom = .3f;
    float Gun1FireRate = .2f;
    float Gun1Stability = .25f;

    float Gun2MaxZoom = .45f;
    float Gun2FireRate = .40f;
    float Gun2Stability = .50f;

    float Gun3MaxZoom = .75f;
    float Gun3FireRate = .60f;
    float Gun3Stability = .75f;

    float Gun4MaxZoom = .90f;
    float Gun4FireRate = .80f;
    float Gun4Stability = .80f;

    /// <summary>
    /// Stops Escape from reopening the quit screen while it is up: set false when Escape opens it
    /// and true again only in CloseQuit.
    /// </summary>
    bool QuitFlag;
    // Use this for initialization
    void Start() {
        QuitFlag = true;
        SoundFx = true;
        MusicFX = true;
        QualitySet = true;
        Time.timeScale = 1;

        // On Home only the opening screen is skipped; on Next the calls run in order through gun
        // selection to mission selection, each also spawning a ClickSound. Any other value leaves
        // the starting screen showing.
        if (GameStat.CheckString == "Home")
        {
            TapToContinueWork();
        }
        if (GameStat.CheckString == "Next")
        {
            TapToContinueWork();
            GoToGunSelection();
            GoToMissionSelection();
        }


        // GetInt returns 0 for a key never set, so the banner shows unless a non-zero Remove_Ads
        // value has been stored.
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            AdsScript.Instance.ShowBannerAtTop();
        }

        // The highest completed level becomes the selected level, so the menu opens on the next
        // mission to play.
        // After the last mission the stored value is 10, so the menu stays on mission 10 (index 9).
        int CompLevelNum = Mathf.Min(PlayerPrefs.GetInt("Level_Complete"), 9);
        // Storing level_num here means that pressing play without choosing a mission starts this
        // one; SetObjective overwrites it.
        PlayerPrefs.SetInt("level_num", CompLevelNum);
        // The <= bound unlocks indexes 0 through CompLevelNum.
        for (int i = 0; i <= CompLevelNum; ++i)
        {
            // Example: Level_Complete of 3 unlocks missions 1 to 4 and highlights mission 4, at
            // index 3.
            LocksOfLevels[i].SetActive(false);
        }
        for (int i = 0; i < 10; ++i)
        {

            //Object and Target Selection

            if (i == CompLevelNum)
            {
                BlueRectangles[i].SetActive(true);
            }
            else
            {
                BlueRectangles[i].SetActive(false);
            }
            MainMenuTargetImage.sprite = TargetImages[CompLevelNum];
            MissionObjectiveTargetImage.sprite = TargetImages[CompLevelNum];
            string strForNum = (CompLevelNum + 1).ToString();
            // With CompLevelNum 3 this reads "Mission 4 of 10."
            MissionOutOfText.text = "Mission " + strForNum + " of 10.";

            //Objective for both menu and mission selection

            MenuObjective1.text = ObjectivesLine1[CompLevelNum];
            MenuObjective2.text = ObjectivesLine2[CompLevelNum];

            MissionObjective1.text = ObjectivesLine1[CompLevelNum];
            MissionObjective2.text = ObjectivesLine2[CompLevelNum];

            //Name of Target

            NameText.text = NamesOfTarets[CompLevelNum];

        }
        // The "gun" key defaults to 0, so a first run shows Guns[0]; no other model is deactivated
        // here.
        GunNumber = PlayerPrefs.GetInt("gun");
        Guns[GunNumber].SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {
        // QuitFlag makes a held or repeated Escape call OpenQuit only once until CloseQuit runs.
        if (Input.GetKeyDown(KeyCode.Escape) && QuitFlag)
        {
            OpenQuit();
            QuitFlag = false;
        }
        // Hides the left arrow at the first gun and the right arrow at the last, matching the
        // bounds LeftGun and RightGun enforce.
        if (GunNumber == 0)
        {
            LeftGunButton.SetActive(false);
        }
        else
        {
            LeftGunButton.SetActive(true);
        }
        if (GunNumber == 3)
        {
            RightGunButton.SetActive(false);
        }
        else
        {
            RightGunButton.SetActive(true);
        }
        // For each index the screen shows either Mission and Equipped when the gun is owned, or
        // both buy buttons with its prices: 200 tokens for index 1, 500 for 2, 1000 for 3.
        if (GunNumber == 0)
        {
            GetItForTokenButton.SetActive(false);
            BuyForDollarButton.SetActive(false);
            MissionButton.SetActive(true);
            EquippedImage.SetActive(true);
        }
        if (GunNumber == 1 && PlayerPrefs.GetInt("Gun2Buy") == 1)
        {
            GetItForTokenButton.SetActive(false);
            BuyForDollarButton.SetActive(false);
            MissionButton.SetActive(true);
            EquippedImage.SetActive(true);
        }
        else if (GunNumber == 1)
        {
            GetItForTokenButton.SetActive(true);
            // The price is written into the Text on the button's child 0, and these amounts match
            // what BuyGunForTheCostOfTokens deducts.
            GetItForTokenButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Get for\n 200";
            BuyForDollarButton.SetActive(true);
            BuyForDollarButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Buy for\n 0.99  $";
            MissionButton.SetActive(false);
            EquippedImage.SetActive(false);
        }

        if (GunNumber == 2 && PlayerPrefs.GetInt("Gun3Buy") == 1)
        {
            GetItForTokenButton.SetActive(false);
            BuyForDollarButton.SetActive(false);
            MissionButton.SetActive(true);
            EquippedImage.SetActive(true);
        }
        else if (GunNumber == 2)
        {
            GetItForTokenButton.SetActive(true);
            GetItForTokenButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Get for\n 500";
            BuyForDollarButton.SetActive(true);
            BuyForDollarButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Buy for\n 1.49  $";
            MissionButton.SetActive(false);
            EquippedImage.SetActive(false);
        }
        if (GunNumber == 3 && PlayerPrefs.GetInt("Gun4Buy") == 1)
        {
            GetItForTokenButton.SetActive(false);
            BuyForDollarButton.SetActive(false);
            MissionButton.SetActive(true);
            EquippedImage.SetActive(true);
        }
        else if (GunNumber == 3)
        {
            GetItForTokenButton.SetActive(true);
            GetItForTokenButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Get for\n 1000";
            BuyForDollarButton.SetActive(true);
            BuyForDollarButton.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Buy for\n 2.49  $";
            MissionButton.SetActive(false);
            EquippedImage.SetActive(false);
        }

        // The canvas renders through a camera only while gun selection is visible and as an
        // overlay otherwise; checking every frame catches any screen change.
        if (GunSelectionScreen.activeInHierarchy)
        {
            MainCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        }
        else
        {
            MainCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        }

        if (GunNumber == 0)
        {
            MaxZoom.fillAmount = Gun1MaxZoom;
            FireRate.fillAmount = Gun1FireRate;
            Stability.fillAmount = Gun1Stability;
        }

        if (GunNumber == 1)
        {
            MaxZoom.fillAmount = Gun2MaxZoom;
            FireRate.fillAmount = Gun2FireRate;
            Stability.fillAmount = Gun2Stability;
        }
        if (GunNumber == 2)
        {
            MaxZoom.fillAmount = Gun3MaxZoom;
            FireRate.fillAmount = Gun3FireRate;
            Stability.fillAmount = Gun3Stability;
        }

        if (GunNumber == 3)
        {
            MaxZoom.fillAmount = Gun4MaxZoom;
            FireRate.fillAmount = Gun4FireRate;
            Stability.fillAmount = Gun4Stability;
        }

        // Refreshed from PlayerPrefs each frame, so a token spend or purchase shows on the next
        // frame without any other call.
        MenuScore.text = PlayerPrefs.GetInt("Score").ToString();
        GunSelectionScore.text = PlayerPrefs.GetInt("Score").ToString();
        MissionSelectionScore.text = PlayerPrefs.GetInt("Score").ToString();
        SettingsScore.text = PlayerPrefs.GetInt("Score").ToString();
        ShopScore.text = PlayerPrefs.GetInt("Score").ToString();
        MenuToken.text = PlayerPrefs.GetInt("Token").ToString();
        GunSelectionToken.text = PlayerPrefs.GetInt("Token").ToString();
        MissionSelectionToken.text = PlayerPrefs.GetInt("Token").ToString();
        SettingsToken.text = PlayerPrefs.GetInt("Token").ToString();
        ShopToken.text = PlayerPrefs.GetInt("Token").ToString();
    }

    public void TapToContinueWork()
    {
        StartingScreen.SetActive(false);
        MainMenuScreen.SetActive(true);
        // Instantiate makes a fresh copy of ClickSound on each click; how that copy plays and when
        // it is removed is up to the object itself.
        Instantiate(ClickSound);
    }

    public void GoToGunSelection()
    {
        MainMenuScreen.SetActive(false);
        GunSelectionScreen.SetActive(true);
        GunSelectionBlack.SetActive(true);
        Instantiate(ClickSound);

    }

    public void GoBackToMenuFromGunSelection()
    {
        MainMenuScreen.SetActive(true);
        GunSelectionScreen.SetActive(false);
        MenuBlack.SetActive(true);
        Instantiate(ClickSound);
    }

    public void GoToMissionSelection()
    {
        GunSelectionScreen.SetActive(false);
        MissionSelectionScreen.SetActive(true);
        MissionSelectionBlack.SetActive(true);
        Instantiate(ClickSound);
    }

    public void GoBackToGunSelectionFromMissionSelection()
    {
        GunSelectionScreen.SetActive(true);
        MissionSelectionScreen.SetActive(false);
        GunSelectionBlack.SetActive(true);
        Instantiate(ClickSound);
    }

    /// <summary>
    /// Shows the loading screen and stores GunNumber, schedules LoadGamePlay by name for 0.6 s
    /// later, and requests the interstitial in the meantime when Remove_Ads is 0.
    /// </summary>
    public void PlayGame()
    {
        LoadingScreen.SetActive(true);
        PlayerPrefs.SetInt("gun", GunNumber);

        Invoke("LoadGamePlay", .6f);
        Instantiate(ClickSound);
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            AdsScript.Instance.admobInterstitial();
        }
    }

    private void LoadGamePlay()
    {
        // Loads by scene name, so a scene called GamePlay must be in the build settings.
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Takes a zero-based mission index from 0 to 9, moves the highlight, updates the mission
    /// screen's image, objectives and name, and stores the index for the next PlayGame; unlike
    /// Start it leaves the main menu's image and objective texts unchanged.
    /// </summary>
    public void SetObjective(int num)
    {

        Instantiate(ClickSound);
        for (int i = 0; i < 10; ++i)
        {

            //Object and Target Selection
            if (i == num)
            {
                BlueRectangles[i].SetActive(true);
            }
            else

            {
                BlueRectangles[i].SetActive(false);
            }
            MissionObjectiveTargetImage.sprite = TargetImages[num];


            //Objective for both menu and mission selection

            MissionObjective1.text = ObjectivesLine1[num];
            MissionObjective2.text = ObjectivesLine2[num];

            //Name of Target

            NameText.text = NamesOfTarets[num];

        }
        // Example: num 4 stores level_num 4, so LevelAIScript's Start later invokes Level5.
        PlayerPrefs.SetInt("level_num", num);
        WelcomeText.SetActive(false);
        PressButtonText.SetActive(true);
    }

    public void RightGun()
    {
        // The bounds keep GunNumber within 0 to 3, the valid indexes of Guns.
        if (GunNumber < 3)
        {
            Instantiate(ClickSound);
            Guns[GunNumber].SetActive(false);
            GunNumber += 1;
            Guns[GunNumber].SetActive(true);
        }
    }
    public void LeftGun()
    {
        if (GunNumber > 0)
        {
            Instantiate(ClickSound);
            Guns[GunNumber].SetActive(false);
            GunNumber -= 1;
            Guns[GunNumber].SetActive(true);
        }
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniperapp");
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }

    public void OpenSetings()
    {
        MainMenuScreen.SetActive(false);
        SettingsScreen.SetActive(true);
        SettingsBlack.SetActive(true);
        Instantiate(ClickSound);

    }

    public void CloseSetings()
    {
        MainMenuScreen.SetActive(true);
        MenuBlack.SetActive(true);
        SettingsScreen.SetActive(false);
        Instantiate(ClickSound);
    }

    /// <summary>
    /// The off handlers spawn no click while the on ones do; music is toggled by activating
    /// UIMusic, while sound effects change only the SoundFx flag and its label.
    /// </summary>
    public void MusicOff()
    {
        UIMusic.SetActive(false);
        MusicOnOffText.text = "Off";
        MusicFX = false;
    }
    public void MusicOn()
    {
        UIMusic.SetActive(true);
        MusicOnOffText.text = "On";
        MusicFX = true;
        Instantiate(ClickSound);
    }

    public void SoundFxOff()
    {
        SoundOnOffText.text = "Off";
        SoundFx = false;
    }
    public void SoundFxOn()
    {
        SoundOnOffText.text = "On";
        SoundFx = true;
        Instantiate(ClickSound);
    }

    public void QualityHigh()
    {
        // Quality levels are positions in the project's quality list, so 3 and 2 depend on that
        // list's order; QualitySet records which of the two was last picked.
        QualitySettings.SetQualityLevel(3);
        QualityHighLowText.text = "High";
        QualitySet = true;
        Instantiate(ClickSound);
    }

    public void QualityLow()
    {
        QualitySettings.SetQualityLevel(2);
        QualityHighLowText.text = "Low";
        QualitySet = false;
        Instantiate(ClickSound);

    }

    public void OpenShop()
    {
        MainMenuScreen.SetActive(false);
        ShopScreen.SetActive(true);
        ShopBlack.SetActive(true);
        Instantiate(ClickSound);

    }

    public void CloseShop()
    {
        MainMenuScreen.SetActive(true);
        MenuBlack.SetActive(true);
        ShopScreen.SetActive(false);
        Instantiate(ClickSound);
    }

    public void OpenQuit()
    {
        MainMenuScreen.SetActive(false);
        QuitScreen.SetActive(true);
        QuitBlack.SetActive(true);
        Instantiate(ClickSound);

    }

    public void CloseQuit()
    {
        MainMenuScreen.SetActive(true);
        MenuBlack.SetActive(true);
        QuitScreen.SetActive(false);
        QuitFlag = true;
        Instantiate(ClickSound);
    }

    /// <summary>
    /// Application.Quit has no effect when running in the editor.
    /// </summary>
    public void YesQuit()
    {
        Application.Quit();

    }

    /// <summary>
    /// For the shown gun, either deducts its price and sets its purchase flag, or, when tokens fall
    /// short, goes back to the main menu and opens the shop; at GunNumber 0 nothing happens.
    /// Example: 650 tokens at gun 2 leaves 150 and sets Gun3Buy to 1, after which Update shows
    /// Mission and Equipped.
    /// </summary>
    public void BuyGunForTheCostOfTokens()
    {
        if (GunNumber == 1 && PlayerPrefs.GetInt("Token") >= 200)
        {
            PlayerPrefs.SetInt("Token", PlayerPrefs.GetInt("Token") - 200);
            PlayerPrefs.SetInt("Gun2Buy", 1);
        }
        else if (GunNumber == 1)
        {
            GoBackToMenuFromGunSelection();
            OpenShop();
        }
        if (GunNumber == 2 && PlayerPrefs.GetInt("Token") >= 500)
        {
            PlayerPrefs.SetInt("Token", PlayerPrefs.GetInt("Token") - 500);
            PlayerPrefs.SetInt("Gun3Buy", 1);
        }
        else if (GunNumber == 2)
        {
            GoBackToMenuFromGunSelection();
            OpenShop();
        }
        if (GunNumber == 3 && PlayerPrefs.GetInt("Token") >= 1000  )
        {
            PlayerPrefs.SetInt("Token", PlayerPrefs.GetInt("Token") - 1000);
            PlayerPrefs.SetInt("Gun4Buy", 1);
        }
        else if (GunNumber == 3)
        {
            GoBackToMenuFromGunSelection();
            OpenShop();
        }
    }

    /// <summary>
    /// Hands the purchase to the IAPManager on InappObject for guns 1 to 3; this method itself sets
    /// no purchase flag and changes no screen.
    /// </summary>
    public void BuyGunForCostOfDollar()
    {
        if (GunNumber == 1)
        {
            InappObject.GetComponent<IAPManager>().BuyGun2();

        }
        if (GunNumber == 2)
        {
            InappObject.GetComponent<IAPManager>().BuyGun3();

        }
        if (GunNumber == 3)
        {
            InappObject.GetComponent<IAPManager>().BuyGun4();
        }
    }

}
