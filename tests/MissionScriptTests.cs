/*
 * Plays the start of each mission and checks its scripted people by the activity of their path
 * objects and by Animator bools. TapAndWait times each check from the tap that starts play. Some
 * tests move a character onto a trigger object to fire its script. A theory then codes the
 * bystanders of each mission as letters and digits (States and Paths) after a miss and after the
 * kill. Each case that needs a fresh mission reloads scene 0 and goes through ToMission again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionScriptTests : Play
{
    /// <summary>
    /// An empty list gives an empty array, so the assertions that use it pass with nothing to
    /// check.
    /// </summary>
    static string[] Names(string names) => names.Split(',', StringSplitOptions.RemoveEmptyEntries);

    static void TapAndWait(float seconds)
    {
        // 1.1 s passes before the tap is sent, and the given time is counted from the tap.
        Wait(1.1f);
        Script<GameStat>().TapToContinue();
        Wait(seconds);
    }

    [Fact]
    public void MissionScriptsSendTheirPeopleOnTheirWayAtFiveSeconds()
    {
        // Each tuple holds the mission index, the paths that must switch on, the objects that must
        // stay off, and the Object.Bool pairs that must be true.
        foreach (var (level, on, off, bools) in new[]
        {
            (1, "TargetPath", "", "Surgei Surkov.Walk,BodyGuard1.Walk,Girl2.Bye"), (2, "RealTargetPath", "Stick", "RealTarget.Walk"),
            (3, "RealTargetPath", "", "RealTarget.Walk,Alena.Idle"), (4, "RealTargetPath", "", ""), (6, "BikerPath", "", "Biker.Walk"),
        })
        {
            Engine.Load(0);
            ToMission(level);
            TapAndWait(3.7f);
            // The paths are still off 3.7 s after the tap and on 0.4 s later.
            Assert.DoesNotContain(Names(on), On);
            Wait(0.4f);
            Assert.All(Names(on), n => Assert.True(On(n), n));
            Assert.All(Names(off), n => Assert.False(On(n), n));
            // The pair is split at the dot, so object names may contain spaces but no dots.
            Assert.All(Names(bools), b => Assert.True(Bool(b.Split('.')[0], b.Split('.')[1]), b));
        }
    }

    [Fact]
    public void FirstMissionsTargetWalksTalksAndStopsUnlessKilled()
    {
        ToMission(0);
        // 4.1 s after the tap the target walks, 4 s later the girl starts her path, and 11 s after
        // that the target talks with its path off.
        TapAndWait(4.1f);
        Assert.True(Bool("Target", "Walk") && !Bool("Target", "Talking") && On("TargetPath") && !On("PathForShorthairGirl"));
        Wait(4);
        Assert.True(Bool("ShorthairGirl", "Walk") && On("PathForShorthairGirl"));
        Wait(11);
        Assert.True(Bool("Target", "Talking") && !On("TargetPath"));

        Engine.Load(0);
        ToMission(0);
        Begin();
        // Killing the target straight after Begin means it neither walks nor has its path 2 s
        // later.
        Shoot("Target");
        Wait(2);
        Assert.False(Bool("Target", "Walk") || On("TargetPath"));
    }

    [Fact]
    public void TheHelicopterTakesTheSecondTarget()
    {
        ToMission(1);
        TapAndWait(4.1f);
        // Putting Surkov on the helicopter's position triggers the boarding within two frames:
        // Surkov is swapped for SittedTarget, the guard and girl go idle, and the helicopter path
        // starts 3 s later.
        Obj("Surgei Surkov").transform.position = Obj("Helicopter").transform.position;
        Wait(0.04f);
        Assert.True(!On("Surgei Surkov") && On("SittedTarget") && !On("PathForBodyGuard1") && !On("HelicopterPath"));
        Assert.True(Bool("Girl2", "Idle") && !Bool("Girl2", "Bye") && Bool("BodyGuard1", "Idle") && !Bool("BodyGuard1", "Walk"));
        Wait(3);
        Assert.True(On("HelicopterPath"));
    }

    [Fact]
    public void TheStopCubeHandsJenningsTheBriefcase()
    {
        ToMission(5);
        TapAndWait(1);
        // When James reaches the stop cube, both go idle, Level6Work and Jennings' collider are
        // enabled, and James is retagged. 3 s later the briefcase passes to Jennings and he walks
        // his path.
        Obj("James").transform.position = Obj("StopCube").transform.position;
        Wait(0.04f);
        Assert.True(Bool("James", "Idle") && !Bool("James", "Walk") && Bool("Jennings", "Idle"));
        Assert.True(Obj("Levels").GetComponent<Level6Work>().enabled && Obj("Jennings").GetComponent<CapsuleCollider>().enabled);
        Assert.Equal("floor1", Obj("James").tag);
        Wait(3);
        Assert.True(Bool("Jennings", "Walk") && !On("JamesBriefcase") && On("JenningsBriefcase") && On("PathForJennings"));
    }

    [Fact]
    public void OffsetTriggersSwitchTheTargetsPaths()
    {
        ToMission(4);
        TapAndWait(1);
        var target = Obj("RealTarget").transform;
        target.position = Obj("SetOffeset45").transform.position;
        Wait(0.04f);
        // Obj also searches inactive objects, so null here means Path1 was destroyed rather than
        // hidden.
        Assert.True(Obj("Path1") == null && On("Path2") && !On("Path3"));
        target.localScale = new Vector3(2, 2, 2);
        target.position = Obj("SetOffesetZero").transform.position;
        Wait(0.04f);
        Assert.True(Obj("Path2") == null && On("Path3"));
        Assert.Equal(1, target.localScale.x);
    }

    /// <summary>
    /// One letter for each of the first six Characters children, taken in priority order Run,
    /// Nervous, Shoot, Idle, and '-' when none is set.
    /// </summary>
    static string States() => string.Concat(Enumerable.Range(0, 6).Select(i => Obj("Characters").transform.GetChild(i).GetComponent<Animator>())
        .Select(a => a.GetBool("Run") ? 'R' : a.GetBool("Nervous") ? 'N' : a.GetBool("Shoot") ? 'S' : a.GetBool("Idle") ? 'I' : '-'));

    /// <summary>
    /// A 1 or 0 for each of the first six children of "Paths Run", from activeSelf.
    /// </summary>
    static string Paths() => string.Concat(Enumerable.Range(0, 6).Select(i => Obj("Paths Run").transform.GetChild(i).gameObject.activeSelf ? '1' : '0'));

    /// <summary>
    /// The object to shoot for the kill, indexed by mission.
    /// </summary>
    static readonly string[] Targets = { "Target", "Surgei Surkov", "RealTarget", "RealTarget", "RealTarget", "Jennings", "Biker", "RealTarget", "RealTarget" };

    [Theory]
    [InlineData(0, "RNRRRR 111111", "-RRRRR 011111")]
    [InlineData(1, "RINNNN 111111", "--RRRR 011111")]
    [InlineData(2, "NRRRNN 011111", "-RRRNN 011111")]
    [InlineData(3, "NRRRNN 011111", "-RRRNN 011111")]
    [InlineData(4, "NNRRRR 011111", "-RRRNN 011111")]
    [InlineData(5, "------ 000000", "--NRR- 000011")]
    [InlineData(6, "RRRRRR 111111", "------ 000000")]
    [InlineData(7, "NRSS-- 010000", "-R---- 010000")]
    [InlineData(8, "-RRRRR 111111", "-RRR-- 111000")]
    public void BystandersPanicAtAMissAndRunAfterTheKill(int level, string panic, string afterKill)
    {
        ToMission(level);
        Begin();
        Shoot("Fail Cube");
        // Example for level 0: after a miss the second character is nervous and every run path is
        // on, giving "RNRRRR 111111".
        Wait(0.2f);
        Assert.Equal(panic, States() + " " + Paths());

        Engine.Load(0);
        ToMission(level);
        Begin();
        Shoot(Targets[level]);
        Wait(3);
        Assert.Equal(afterKill, States() + " " + Paths());
    }

    [Fact]
    public void TheSecondMissionPanicsAfterTheTargetHasBoarded()
    {
        ToMission(1);
        Begin();
        Obj("Surgei Surkov").transform.position = Obj("Helicopter").transform.position;
        Wait(0.1f);
        Shoot("Fail Cube");
        Wait(0.2f);
        Assert.True(!On("PathForBodyGuard2") && Bool("Girl2", "Idle"));
    }

    [Fact]
    public void EffectsBleedAnimateRotateFlowAndFindTheRagdollsRoot()
    {
        ToMission(2);
        Assert.True(Bool("Man1", "Talking"));
        TapAndWait(4.1f);
        // The scope is turned on by hand here because TapAndWait does not do it, unlike Begin.
        Script<NewZoomWork>().ScopeOn();
        Wait(0.5f);
        Shoot("RealTarget Head");
        Wait(0.12f);
        // 0.12 s after the head shot the path is off but the blood is not yet shown, and by 0.52 s
        // it shows and the body's rigidbody is kinematic.
        Assert.True(!On("RealTargetPath") && !On("BloodSplash"));
        Wait(0.4f);
        Assert.True(On("BloodSplash") && Obj("RealTarget").GetComponent<Rigidbody>().isKinematic);

        Engine.Load(0);
        ToMission(1);
        float turned = Obj("Rotor").transform.eulerAngles.y;
        Wait(0.1f);
        // Five frames in 0.1 s turn the rotor by 50 degrees, which is 10 degrees a frame.
        Assert.Equal(turned + 50, Obj("Rotor").transform.eulerAngles.y);

        Engine.Load(0);
        ToMission(4);
        // The water texture scrolls at 0.25 per second of game time, and it is compared to two
        // decimal places.
        Assert.Equal(Time.time * 0.25f, Obj("Water").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 2);

        Engine.Load(0);
        ToMission(0);
        Assert.Same(Obj("Mission1"), Obj("Ragdoll").GetComponent<AS_RagdollReplace>().LootAtObject);
    }
}
