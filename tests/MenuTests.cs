/*
 * Drives the main menu through its screens, mission unlocking, gun choice, token buying, settings
 * and the quit prompt, and then follows it into gameplay and back. Each test reaches the menu
 * through ToMenu, calls MainMenu and GunSelection methods directly, and then checks object
 * activity, texts, sprites, canvas render mode and PlayerPrefs. The Wait calls run 0.02 s frames
 * between steps, so anything the scripts finish on a later frame has happened before the checks
 * read it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void ScreensOpenCloseAndComeBackFromGameplay()
    {
        var menu = ToMenu();
        menu.TapToContinueWork();
        Assert.False(On("StartingScreen"));
        menu.GoToGunSelection();
        // One 0.02 s frame runs before the screens are checked.
        Wait(0.02f);
        Assert.True(On("GunSelectionScreen") && !On("MainMenuScreen") && !On("GunSelectionBlack"));
        Assert.Equal(RenderMode.ScreenSpaceCamera, Obj("MainCanvas").GetComponent<Canvas>().renderMode);
        menu.GoToMissionSelection();
        menu.GoBackToGunSelectionFromMissionSelection();
        menu.GoBackToMenuFromGunSelection();
        menu.OpenSetings();
        Assert.True(On("SettingsScreen") && !On("MainMenuScreen"));
        menu.CloseSetings();
        menu.OpenShop();
        Assert.True(On("ShopScreen"));
        menu.CloseShop();
        Wait(0.02f);
        Assert.True(On("MainMenuScreen") && !On("ShopScreen") && !On("MissionSelectionScreen"));
        Assert.Equal(RenderMode.ScreenSpaceOverlay, Obj("MainCanvas").GetComponent<Canvas>().renderMode);
        // The nine menu calls from TapToContinueWork through CloseShop each leave one click-sound
        // clone, and the check after one more second shows that every clone is gone by then.
        Assert.Equal(9, Engine.Objects.Count(g => g.name == "ClickSound(Clone)"));
        Wait(1);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "ClickSound(Clone)");

        // PlayGame followed by 0.7 s reaches gameplay, where GameStat is found. HomeFun returns to
        // the main menu without the starting screen, and NextFun after a second play returns to
        // mission selection.
        menu.PlayGame();
        Wait(0.7f);
        Script<GameStat>().HomeFun();
        Wait(0.04f);
        Assert.True(On("MainMenuScreen") && !On("StartingScreen"));
        Script<MainMenu>().PlayGame();
        Wait(0.7f);
        Script<GameStat>().NextFun();
        Wait(0.04f);
        Assert.True(On("MissionSelectionScreen") && !On("StartingScreen") && !On("GunSelectionScreen"));
    }

    [Fact]
    public void MissionsUnlockUpToTheCompletedOneAndCanBeChosen()
    {
        // Level_Complete is set before ToMenu so that the menu reads 3 when it builds the mission
        // list.
        PlayerPrefs.SetInt("Level_Complete", 3);
        var menu = ToMenu();
        // With 3 missions completed, the locks on missions 1 to 4 are hidden and those on missions
        // 5 and 6 show, so one mission past the last completed one is open.
        Assert.Equal(new[] { false, false, false, false, true, true }, Enumerable.Range(1, 6).Select(i => On("Lock" + i)));
        // Only mission 4 (Level_Complete + 1) is highlighted, and level_num stores its zero-based
        // index 3.
        Assert.Equal(new[] { 4 }, Enumerable.Range(1, 10).Where(i => On("BlueRectangle" + i)));
        Assert.Equal("Mission 4 of 10.", Text("MissionOutOfText"));
        Assert.Equal("Mission 4", Text("MenuObjective1"));
        Assert.Equal("Target 4", Text("NameText"));
        Assert.Equal("Target4", Obj("MainMenuTargetImage").GetComponent<Image>().sprite.name);
        Assert.Equal(3, PlayerPrefs.GetInt("level_num"));

        // SetObjective takes the zero-based index, so 1 highlights rectangle 2, shows Target 2 and
        // stores level_num 1.
        menu.SetObjective(1);
        Assert.Equal(new[] { 2 }, Enumerable.Range(1, 10).Where(i => On("BlueRectangle" + i)));
        Assert.Equal("Objective 2", Text("MissionObjective2"));
        Assert.Equal("Target 2", Text("NameText"));
        Assert.Equal("Target2", Obj("MissionObjectiveTargetImage").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("level_num"));
        Assert.True(On("PressButtonText") && !On("WelcomeText"));
    }

    [Fact]
    public void GunChoiceStopsAtTheEndsAndShowsStatsAndPrices()
    {
        var menu = ToMenu();
        // Gun 0 is the start, so LeftGun leaves GunNumber at 0 and the left button is hidden.
        menu.LeftGun();
        Wait(0.02f);
        Assert.Equal(0, menu.GunNumber);
        Assert.True(!On("LeftGunButton") && On("RightGunButton") && On("MissionButton") && On("EquippedImage") && !On("GetItForTokenButton"));
        Assert.Equal(0.3f, Obj("MaxZoom").GetComponent<Image>().fillAmount);
        // Four RightGun calls from gun 0 stop at 3, so the last call is ignored, and the right
        // button hides at that end.
        for (int i = 0; i < 4; i++)
            menu.RightGun();
        Wait(0.02f);
        Assert.Equal(3, menu.GunNumber);
        Assert.True(On("MenuGun4") && !On("MenuGun1") && On("LeftGunButton") && !On("RightGunButton") && !On("MissionButton"));
        // The price labels are the first child Text of each purchase button.
        Assert.Equal("Get for\n 1000", Obj("GetItForTokenButton").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Buy for\n 2.49  $", Obj("BuyForDollarButton").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(0.8f, Obj("Stability").GetComponent<Image>().fillAmount);
        // No menu call follows, yet one frame later the purchase buttons hide and the mission
        // button shows, so ownership is read from PlayerPrefs while frames run.
        PlayerPrefs.SetInt("Gun4Buy", 1);
        Wait(0.02f);
        Assert.True(On("MissionButton") && !On("GetItForTokenButton") && !On("BuyForDollarButton"));
    }

    [Fact]
    public void TokensBuyAGunAndTooFewOpenTheShop()
    {
        PlayerPrefs.SetInt("Token", 250);
        var menu = ToMenu();
        menu.TapToContinueWork();
        menu.GoToGunSelection();
        menu.RightGun();
        // With 250 tokens, buying gun index 1 takes 200, which leaves 50 and sets Gun2Buy.
        menu.BuyGunForTheCostOfTokens();
        Assert.Equal(50, PlayerPrefs.GetInt("Token"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gun2Buy"));
        menu.RightGun();
        // 50 tokens do not cover gun index 2: nothing is spent, Gun3Buy stays 0 and the shop opens
        // in place of gun selection.
        menu.BuyGunForTheCostOfTokens();
        Assert.Equal(50, PlayerPrefs.GetInt("Token"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gun3Buy"));
        Assert.True(On("ShopScreen") && !On("GunSelectionScreen") && !On("MainMenuScreen"));
        Wait(0.02f);
        Assert.Equal("50", Text("ShopToken"));
    }

    [Fact]
    public void SettingsSwitchMusicSoundAndQualityForTheGame()
    {
        var menu = ToMenu();
        menu.MusicOff();
        menu.SoundFxOff();
        // QualityHigh then QualityLow leaves quality level 2, and QualityHigh alone sets 3.
        menu.QualityHigh();
        menu.QualityLow();
        Assert.False(On("UIMusic"));
        Assert.Equal(new[] { "Off", "Off", "Low" }, new[] { Text("MusicOnOffText"), Text("SoundOnOffText"), Text("QualityHighLowText") });
        Assert.False(MainMenu.SoundFx);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        menu.MusicOn();
        menu.QualityHigh();
        Assert.True(On("UIMusic") && MainMenu.MusicFX && MainMenu.QualitySet);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        menu.MusicOff();
        menu.QualityLow();
        // Quality is forced to 3 before playing, and after the game scene loads it is back at 2,
        // so the Low choice is applied again there.
        QualitySettings.SetQualityLevel(3);
        menu.PlayGame();
        Wait(0.7f);
        // Music and sound effects are both off at this point, and the game's UISound source has
        // volume 0.
        Assert.Equal(0, Obj("UISound").GetComponent<AudioSource>().volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void EscapeOpensQuitAgainOnlyAfterCloseAndYesQuits()
    {
        var menu = ToMenu();
        menu.TapToContinueWork();
        Engine.SetKey(KeyCode.Escape);
        Wait(0.02f);
        Assert.True(On("QuitScreen") && !On("MainMenuScreen"));
        menu.CloseQuit();
        // After CloseQuit, Escape opens the quit screen again, and the second CloseQuit returns to
        // the main menu.
        Engine.SetKey(KeyCode.Escape);
        Wait(0.02f);
        menu.CloseQuit();
        Assert.True(On("MainMenuScreen") && !On("QuitScreen"));
        Engine.SetKey(KeyCode.Escape);
        Wait(0.02f);
        // YesQuit sets Engine.Quitted and writes Application.Quit to the captured console output.
        menu.YesQuit();
        Assert.True(Engine.Quitted);
        Assert.Contains("Application.Quit", Said());
    }

    [Fact]
    public void GunSelectionPanelsLeadToTheChosenMission()
    {
        ToMenu();
        var selection = Script<GunSelection>();
        Assert.True(On("SelectionGun1"));
        // Right twice then Left once ends on SelectionGun2, which is stored later as gun 1.
        selection.Right();
        selection.Right();
        selection.Left();
        Assert.True(On("SelectionGun2") && !On("SelectionGun1") && !On("SelectionGun3"));
        selection.OpenEnvironment();
        Assert.True(On("EnvironmentPanel") && !On("GunsObject") && !On("GunSelectionPanel"));
        selection.OpenLevelSelection();
        Assert.True(On("LevelSelectionPanel") && !On("EnvironmentPanel"));
        // GoToGamePlay1(4) shows Loading first, and one frame later scene 2 is loaded with
        // level_num 4, gun 1 and Mission5 active.
        selection.GoToGamePlay1(4);
        Assert.True(On("Loading"));
        Wait(0.02f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new[] { 4, 1 }, new[] { PlayerPrefs.GetInt("level_num"), PlayerPrefs.GetInt("gun") });
        Assert.True(On("Mission5"));
    }

    [Fact]
    public void PlayLoadsGamePlayWithTheChosenGunAfterTheLoadingScreen()
    {
        var menu = ToMenu();
        menu.RightGun();
        menu.PlayGame();
        // PlayGame shows the loading screen and stores gun 1 at once.
        Assert.True(On("LoadingScreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("gun"));
        // The scene is still 1 after 0.58 s and is 2 by 0.62 s, and one frame later Sniper2 is the
        // active gun that MyZoomScript holds.
        Wait(0.58f);
        Assert.Equal(1, Application.loadedLevel);
        Wait(0.04f);
        Assert.Equal(2, Application.loadedLevel);
        Wait(0.02f);
        Assert.True(On("Sniper2") && !On("Sniper1"));
        Assert.Same(Obj("Sniper2"), Script<MyZoomScript>().Gun);
    }
}
