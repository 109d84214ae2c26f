/*
 * Fires at people and objects through Shoot and checks what follows. The checks cover hit points
 * from DamageManager, the static counters and innocent name on Gun, the fire controls, the
 * bystander panic, and the fail or complete panel. A completed mission's score, tokens and
 * Level_Complete are read from PlayerPrefs.
 */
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
        Assert.False(On("FireButton") || Obj("Sniper1").GetComponent<Gun>().ButtonFalseFlag);
        Assert.Equal("Man1", Gun.InnocentName);
        Assert.True(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(0.2f);
        Assert.False(On("PathForMan1"));
        Assert.True(On("PathForMan2") && On("Run1") && Bool("Man2", "Run") && Bool("Biker", "Nervous"));
        Wait(1.3f);
        Assert.True(On("FireButton"));
        // A headshot on a second bystander kills, and HeadshotCounter goes to 1. The fail panel
        // appears only 1.5 s later, and KillShot stays 0.
        Shoot("Man2 Head");
        Assert.True(Bool("Man2", "Die"));
        Assert.Equal(1, Gun.HeadshotCounter);
        Assert.False(On("FailPanel"));
        Wait(1.5f);
        Assert.True(On("FailPanel"));
        Assert.Equal(0, Gun.KillShot);
    }

    [Theory]
    [InlineData("Target", 0.5f, 1100)]
    [InlineData("Target Head", 0.25f, 1102)]
    public void TheKillShotSendsTheBulletThatKillsAndCompletesTheMission(string part, float radius, int score)
    {
        ToMission(0);
        Begin();
        Shoot(part);
        // A body shot leaves the target at exactly 50 HP and still counts as the kill shot, while
        // a head shot does not leave it at 50.
        Assert.Equal(part == "Target", HP("Target") == 50);
        Assert.Equal(1, Gun.KillShot);
        Assert.True(On("BulletFollow"));
        // The Love object sits 0.5 from the body or 0.25 from the head, to three decimal places.
        Assert.Equal(radius, Vector3.Distance(Obj("Love").transform.position, Obj(part).transform.position), 3);
        Assert.False(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(1.5f);
        Assert.True(Bool("Target", "Die"));
        Assert.False(Obj("Target").GetComponent<Collider>().enabled || On("GunView"));
        Assert.True(On("Clot") && !Obj("BulletMesh").GetComponent<MeshRenderer>().enabled);
        Wait(1);
        Assert.True(Bool("Man1", "Run") && On("Run2") && !Bool("Target", "Run"));
        Wait(3.5f);
        Assert.True(On("CompletePanel"));
        // The body shot scores 1100 and the head shot 1102, and both give 10 tokens and set
        // Level_Complete to 1.
        Assert.Equal(score, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("Token"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_Complete"));
    }

    [Fact]
    public void OnlyTheLastCriminalIsTheKillShot()
    {
        ToMission(9);
        Begin();
        // While another criminal remains, a head kill on the first one gets no bullet follow and
        // no KillShot, and it is not recorded as innocent.
        Shoot("Criminal1 Head");
        Assert.True(Bool("Criminal1", "Die"));
        Assert.False(On("BulletFollow"));
        Assert.Equal(0, Gun.KillShot);
        Assert.Equal("", Gun.InnocentName);
        Wait(1.6f);
        Assert.Equal(1, Script<EnemyCounter>().TotalEnemies);
        // With one enemy left, this shot gets the bullet follow. The mission ends with one
        // headshot shown as X1 and a score of 1202.
        Shoot("Criminal2");
        Assert.True(On("BulletFollow"));
        Wait(6);
        Assert.True(Bool("Criminal2", "Die") && On("CompletePanel"));
        Assert.Equal("X1", Obj("Headshot2").GetComponent<Text>().text);
        Assert.Equal(1202, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void TheBarrelExplodesOnTheBikerAndTheFireButtonStopsFiring()
    {
        ToMission(6);
        Begin();
        // The barrel's explosion kills the biker within two frames and switches off the fire
        // button, its icon, the stealth button and the zoom slider.
        Shoot("Barrel");
        Wait(0.04f);
        Assert.True(On("Explosion") && Bool("Biker", "Die"));
        Assert.False(Obj("FireButton").GetComponent<TouchButton>().enabled || On("FireIcon") || On("StealthButton") || On("ZoomSlider"));
        Assert.True(Obj("Levels").GetComponent<LevelAIScript>().enabled);
        Wait(2);
        Assert.False(On("BikerPath") || Obj("Explosion").GetComponent<Collider>().enabled);
        // The fire button is disabled, so this shot does no harm and Man1 keeps 100 HP.
        Shoot("Man1");
        Assert.Equal(100, HP("Man1"));
        Wait(5);
        Assert.True(On("CompletePanel"));
    }
}
