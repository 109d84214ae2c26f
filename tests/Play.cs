using System;
using System.IO;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game from its first scene, as the example builds it, with an empty
/// PlayerPrefs; a script error anywhere fails the test.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();

    protected Play()
    {
        Console.SetOut(Output);
        GameStat.CheckString = string.Empty;
        UnityPurchasing.PayForTests = false;
        Engine.Reset();
        Scenes.Register();
        Engine.Load(0);
    }

    public void Dispose() => Assert.Empty(Engine.Errors);

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Engine.Frame(0.02f);
    }

    // The active object of that name, else the first inactive one.
    // Runs frames until the condition holds, at most 20 seconds.
    protected static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 1000 && !condition(); i++)
            Engine.Frame(0.02f);
    }

    protected static GameObject Obj(string name) => GameObject.Find(name) ?? Scenes.Find(name);

    protected static T Script<T>() where T : class =>
        Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).First(s => s != null);

    protected string Said() => Output.ToString();

    protected static MainMenu ToMenu()
    {
        Wait(3.1f);
        return Script<MainMenu>();
    }

    // From the menu's Play to the mission's first frames: level_num 0 to 9, gun 0 to 3.
    protected static void ToMission(int level, int gun = 0)
    {
        var menu = ToMenu();
        for (int i = 0; i < gun; i++)
            menu.RightGun();
        menu.SetObjective(level);
        menu.PlayGame();
        Wait(0.7f);
    }

    // Aims the guns at the active object and presses the fire button.
    protected static void Shoot(string name)
    {
        foreach (var gun in Script<MyZoomScript>().MyGuns)
            gun.transform.LookAt(GameObject.Find(name).transform.position);
        Obj("FireButton").GetComponent<TouchButton>().Press();
        Wait(0.02f);
    }

    protected static bool On(string name) => Obj(name).activeSelf;

    protected static string Text(string name) => Obj(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static bool Bool(string name, string animation) => Obj(name).GetComponent<Animator>().GetBool(animation);

    // Taps to continue once the game holds, then turns the scope on when its button shows.
    protected static void Begin()
    {
        Wait(1.1f);
        Script<GameStat>().TapToContinue();
        Wait(2.1f);
        Script<NewZoomWork>().ScopeOn();
        Wait(0.5f);
    }
}
