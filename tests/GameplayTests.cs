using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    [Fact]
    public void MissionStartsInPlaceAndHoldsUntilTheTap()
    {
        ToMission(9);
        Assert.Equal(900, Obj("Player").transform.position.x);
        Assert.True(On("Mission10") && !On("Mission1"));
        Assert.Equal(2, Script<EnemyCounter>().TotalEnemies);
        Assert.Equal(new[] { "Mission 10", "Objective 10", "Target 10", "Target 10" }, new[] { Text("PauseText1"), Text("FailText2"), Text("NameText"), Text("FailName") });
        Assert.Equal("Target10", Obj("FailImageOfTarget").GetComponent<Image>().sprite.name);
        Wait(1.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("TapButton").GetComponent<Button>().interactable);
        Script<GameStat>().TapToContinue();
        Assert.Equal(1, Time.timeScale);
        Assert.True(!On("StartingPanel") && On("BlackScreen"));
        Wait(1.9f);
        Assert.False(On("ZoomOnButton"));
        Wait(0.2f);
        Assert.True(On("ZoomOnButton"));
    }

    [Fact]
    public void PauseStopsTimeASecondLaterResumeAndRestart()
    {
        ToMission(0);
        Begin();
        var stat = Script<GameStat>();
        stat.PauseFun();
        Wait(0.9f);
        Assert.True(On("PausePanel") && !On("FireButton") && Obj("UISound").GetComponent<AudioSource>().enabled);
        Assert.Equal(1, Time.timeScale);
        Wait(0.2f);
        Assert.Equal(0, Time.timeScale);
        stat.ResumeFun();
        Wait(0.02f);
        Assert.True(!On("PausePanel") && On("FireButton") && Obj("GamePlaySound").GetComponent<AudioSource>().enabled);
        Assert.Equal(1, Time.timeScale);
        stat.PauseFun();
        Wait(0.5f);
        stat.ResumeFun();
        Wait(1);
        Assert.Equal(1, Time.timeScale);
        stat.RestartFun();
        Wait(0.02f);
        Assert.NotSame(stat, Script<GameStat>());
        Assert.True(On("Mission1") && On("StartingPanel"));
    }

    [Fact]
    public void TutorialStepsThroughOnceOnTheFirstPlay()
    {
        ToMission(0);
        Assert.False(On("ScopeOnButton"));
        Wait(1.1f);
        Script<GameStat>().TapToContinue();
        Wait(1.2f);
        Assert.True(On("First"));
        Wait(4);
        Assert.True(!On("First") && On("Second") && On("ScopeOnButton"));
        Script<NewZoomWork>().ScopeOn();
        Assert.False(On("Second"));
        Wait(1.2f);
        Assert.True(On("Third"));
        Wait(5);
        Assert.True(!On("Third") && On("Fourth"));
        Wait(4);
        Assert.True(!On("Fourth") && On("Fifth"));
        Wait(4);
        Assert.False(On("Fifth"));
        Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("Install"), PlayerPrefs.GetInt("Install1") });
        Script<GameStat>().RestartFun();
        Wait(1.1f);
        Script<GameStat>().TapToContinue();
        Wait(5);
        Assert.True(On("ScopeOnButton") && !On("First") && !On("Second"));
    }

    [Fact]
    public void ScopePinchCameraSoundAndBreath()
    {
        ToMission(0);
        Wait(1.1f);
        Script<GameStat>().TapToContinue();
        Wait(2.1f);
        var camera = Obj("Main Camera").transform;
        var gun = Obj("Sniper1").GetComponent<Gun>();
        float far = camera.position.z;
        Script<NewZoomWork>().ScopeOn();
        Wait(0.5f);
        Assert.True(!On("ScopeOnButton") && On("ScopeOffButton") && Script<PinchZoom>().enabled && On("ScopeZoomSound"));
        Assert.True(gun.Zooming && gun.HideGunWhileZooming && !gun.GetComponent<Renderer>().enabled);
        Assert.Equal(1, Obj("MyScope").transform.localScale.x);
        Assert.True(camera.position.z > far);
        var slider = Obj("ZoomSlider").GetComponent<Slider>();
        foreach (var (spread, zoom) in new[] { (100f, 1.01f), (-50f, 0.51f), (1000f, 5f), (-600f, 0.01f) })
        {
            Program.Pinch(spread);
            Assert.Equal(zoom, slider.value, 3);
        }
        Script<SliderSound>().SoundOn();
        Assert.True(Obj("ZoomSound").GetComponent<AudioSource>().enabled);
        Script<SliderSound>().SoundOff();
        Script<NewZoomWork>().ScopeOff();
        Wait(0.1f);
        Assert.True(On("ScopeOnButton") && !On("FireButton") && !On("ScopeZoomSound") && !gun.Zooming && !gun.HideGunWhileZooming && gun.GetComponent<Renderer>().enabled);
        Assert.Equal(0, Obj("MyScope").transform.localScale.x);
        float near = camera.position.z;
        Wait(1.6f);
        Assert.True(camera.position.z < near && !Obj("Main Camera").GetComponent<CameraZoominEffect>().enabled);

        var breath = Obj("BreathWhiteImage").GetComponent<Image>();
        Script<MyZoomScript>().StartBreathing();
        Wait(1);
        Assert.Equal(0.875f, breath.fillAmount, 3);
        Assert.True(On("HoldBreathSound"));
        Wait(7.1f);
        Assert.False(On("HoldBreathSound"));
        Wait(1);
        Script<MyZoomScript>().StartBreathing();
        Assert.False(Script<MyZoomScript>().BreathFlag);
        Assert.InRange(breath.fillAmount, 0.1f, 0.2f);
    }

    [Fact]
    public void AnOlderMissionCompletesWithoutRaisingProgressAndRewardsShowInTurn()
    {
        PlayerPrefs.SetInt("Level_Complete", 3);
        ToMission(1);
        Begin();
        Shoot("Surgei Surkov");
        Until(() => Bool("Surgei Surkov", "Die"));
        Assert.Equal(1, Script<EnemyCounter>().TotalEnemies);
        Wait(1.02f);
        Assert.Equal(0, Script<EnemyCounter>().TotalEnemies);
        Until(() => On("CompletePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level_Complete"));
        string[] rows = { "MissionReward1", "EnemyKilled1", "Headshot1", "TotalReward1", "TokenImage", "Rectangle" };
        for (int shown = 0; shown <= rows.Length; shown++)
        {
            Assert.Equal(rows.Take(shown), rows.Where(On));
            Assert.Equal(shown == rows.Length, Obj("NextButton").GetComponent<Button>().interactable);
            Wait(shown == 0 ? 1 : 0.5f);
        }
        Assert.Equal("1100", Text("TotalReward2"));
    }

    [Fact]
    public void TheTargetEscapingOrMissionEightsTimerFails()
    {
        ToMission(2);
        Begin();
        Obj("RealTarget").transform.position = Obj("Fail Cube").transform.position;
        Wait(0.04f);
        Assert.True(On("FailPanel"));

        foreach (bool killed in new[] { false, true })
        {
            Engine.Load(0);
            ToMission(7);
            Begin();
            Shoot("Fail Cube");
            Wait(0.2f);
            Assert.True(!On("GunToBeFalse1") && On("Flash") && Obj("GunToBeTrue2").GetComponent<MeshRenderer>().enabled);
            Wait(1.5f);
            if (killed)
                Shoot("RealTarget");
            Wait(6.6f);
            Assert.NotEqual(killed, On("FailPanel"));
        }
    }
}
