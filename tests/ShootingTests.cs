using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : Play
{
    static int HP(string name) => Obj(name).GetComponent<DamageManager>().HP;

    [Fact]
    public void ShootingBystandersDamagesCountsHeadshotsFailsAndPanics()
    {
        ToMission(0);
        Begin();
        Shoot("Man1");
        Assert.Equal(50, HP("Man1"));
        Assert.False(Obj("FireButton").activeSelf || Obj("Sniper1").GetComponent<Gun>().ButtonFalseFlag);
        Assert.Equal("Man1", Gun.InnocentName);
        Assert.True(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(0.2f);
        Assert.False(Obj("PathForMan1").activeSelf);
        Assert.True(Obj("PathForMan2").activeSelf && Obj("Run1").activeSelf && Bool("Man2", "Run") && Bool("Biker", "Nervous"));
        Wait(1.3f);
        Assert.True(Obj("FireButton").activeSelf);
        Shoot("Man2 Head");
        Assert.True(Bool("Man2", "Die"));
        Assert.Equal(1, Gun.HeadshotCounter);
        Assert.False(Obj("FailPanel").activeSelf);
        Wait(1.5f);
        Assert.True(Obj("FailPanel").activeSelf);
        Assert.Equal(0, Gun.Var1);
    }

    [Theory]
    [InlineData("Target", 0.5f, 1100)]
    [InlineData("Target Head", 0.25f, 1102)]
    public void TheKillShotSendsTheBulletThatKillsAndCompletesTheMission(string part, float radius, int score)
    {
        ToMission(0);
        Begin();
        Shoot(part);
        Assert.Equal(part == "Target", HP("Target") == 50);
        Assert.Equal(1, Gun.Var1);
        Assert.True(Obj("BulletFollow").activeSelf);
        Assert.Equal(radius, Vector3.Distance(Obj("Love").transform.position, Obj(part).transform.position), 3);
        Assert.False(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(1.5f);
        Assert.True(Bool("Target", "Die"));
        Assert.False(Obj("Target").GetComponent<Collider>().enabled || Obj("GunView").activeSelf);
        Assert.True(Obj("Clot").activeSelf && !Obj("BulletMesh").GetComponent<MeshRenderer>().enabled);
        Wait(1);
        Assert.True(Bool("Man1", "Run") && Obj("Run2").activeSelf && !Bool("Target", "Run"));
        Wait(3.5f);
        Assert.True(Obj("CompletePanel").activeSelf);
        Assert.Equal(score, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("Token"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_Complete"));
    }

    [Fact]
    public void OnlyTheLastCriminalIsTheKillShot()
    {
        ToMission(9);
        Begin();
        Shoot("Criminal1 Head");
        Assert.True(Bool("Criminal1", "Die"));
        Assert.False(Obj("BulletFollow").activeSelf);
        Assert.Equal(0, Gun.Var1);
        Assert.Equal("", Gun.InnocentName);
        Wait(1.6f);
        Assert.Equal(1, Script<EnemyCounter>().TotalEnemies);
        Shoot("Criminal2");
        Assert.True(Obj("BulletFollow").activeSelf);
        Wait(6);
        Assert.True(Bool("Criminal2", "Die") && Obj("CompletePanel").activeSelf);
        Assert.Equal("X1", Obj("Headshot2").GetComponent<Text>().text);
        Assert.Equal(1202, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void TheBarrelExplodesOnTheBikerAndTheFireButtonStopsFiring()
    {
        ToMission(6);
        Begin();
        Shoot("Barrel");
        Wait(0.04f);
        Assert.True(Obj("Explosion").activeSelf && Bool("Biker", "Die"));
        Assert.False(Obj("FireButton").GetComponent<TouchButton>().enabled || Obj("FireIcon").activeSelf || Obj("StealthButton").activeSelf || Obj("ZoomSlider").activeSelf);
        Assert.True(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(2);
        Assert.False(Obj("BikerPath").activeSelf || Obj("Explosion").GetComponent<Collider>().enabled);
        Shoot("Man1");
        Assert.Equal(100, HP("Man1"));
        Wait(5);
        Assert.True(Obj("CompletePanel").activeSelf);
    }
}
