/*
 * Runs the game without a screen, driven by standard input. It resets the engine, points
 * PlayerPrefs at a text file, registers the scenes and loads scene 0, then turns each typed line
 * into a command. Commands either advance the engine by fixed 0.02-second frames or act on the
 * scene the way a tap, key, pinch or edit would. Each of press, key and pinch runs exactly one
 * frame after setting its input. A failing command prints its message, and the loop goes on to the
 * next line.
 */
using System;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the first scene as the engine would, runs the frames, and takes one typed
/// command a line as the player's taps (see README.md).
/// </summary>
public static class Program
{
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Engine.Reset();
        PlayerPrefs.Use("PlayerPrefs.txt");
        Scenes.Register();
        Engine.Load(0);
        string line;
        // The loop ends when the engine quits, at the end of input, or on a line that is just quit
        // once trimmed. Blank lines pass through to Command, which ignores them.
        while (!Engine.Quitted && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Reflective calls made by Call wrap the method's own exception in a
                // TargetInvocationException, so the inner exception is shown when there is one.
                Console.WriteLine("Can't: " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Command(string[] words)
    {
        if (words.Length == 0)
            return;
        // The words after the command are joined back with single spaces, so names containing
        // spaces, such as Main Camera, survive the split.
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait":
                // Seconds become a rounded count of frames: wait 1 runs 50 frames and wait 0.5
                // runs 25.
                for (int i = 0; i < Math.Round(float.Parse(words[1]) / FrameTime); i++)
                    Engine.Frame(FrameTime);
                break;
            case "call":
                // Every word after the type and method names is parsed as an int, so only methods
                // whose parameters are all int, or that take none, can be reached.
                Call(words[1], words[2], words.Skip(3).Select(int.Parse).Cast<object>().ToArray());
                break;
            case "press":
                // The button counts a press only in the frame after Press, so one frame is run
                // here to deliver it.
                Active(rest).GetComponent<TouchButton>().Press();
                Engine.Frame(FrameTime);
                break;
            case "key":
                Engine.SetKey(Enum.Parse<KeyCode>(rest));
                Engine.Frame(FrameTime);
                break;
            case "pinch":
                Pinch(float.Parse(rest));
                break;
            case "aim":
                var target = Active(rest).transform.position;
                // Turns each gun in MyZoomScript.MyGuns, active or not, to face the named active
                // object.
                foreach (var gun in Active("Scripts").GetComponent<MyZoomScript>().MyGuns)
                    gun.transform.LookAt(target);
                break;
            case "move":
                // k is the fewest leading words that name an active object while the remaining
                // words name any scene object. For move Main Camera Position3, k = 1 fails unless
                // an object is named Main, and k = 2 succeeds. k stops at words.Length - 2, so at
                // least one word is left for the destination. When no split fits, First throws and
                // Main prints the message.
                int k = Enumerable.Range(1, words.Length - 2).First(k => GameObject.Find(string.Join(" ", words.Skip(1).Take(k))) != null && Scenes.Find(string.Join(" ", words.Skip(1 + k))) != null);
                string to = string.Join(" ", words.Skip(1 + k));
                // An active object with the destination name is preferred; otherwise the first
                // object of that name from Scenes.Find is used, even if it is inactive.
                Active(string.Join(" ", words.Skip(1).Take(k))).transform.position = (GameObject.Find(to) ?? Scenes.Find(to)).transform.position;
                break;
            case "show":
                Show(rest);
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.All)
                    Console.WriteLine(p.Key + " = " + p.Value);
                break;
            default:
                throw new Exception("unknown command " + words[0]);
        }
    }

    // Two touches 1000 pixels apart spreading by d (closing for a negative d) over one frame.
    public static void Pinch(float d)
    {
        // With d = 200, the touches end at x = 400 and x = 1600, 1200 pixels apart, each having
        // moved 100 pixels outward from 500 and 1500.
        Engine.SetTouches(new Touch { position = new Vector2(500 - d / 2, 300), deltaPosition = new Vector2(-d / 2, 0) },
            new Touch { position = new Vector2(1500 + d / 2, 300), deltaPosition = new Vector2(d / 2, 0) });
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Unlike Scenes.Find, this goes through GameObject.Find, so an inactive object with that name
    /// counts as missing here.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);

    // A tap on a button that the scene wires to this method of the active script.
    static void Call(string type, string method, object[] args)
    {
        // Uses the first script on any active object whose short type name matches. The method is
        // then picked by the runtime types of the arguments, which are all Int32.
        var script = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().Name == type)
            ?? throw new Exception("no active " + type);
        var m = script.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray()) ?? throw new Exception(type + " has no " + method);
        m.Invoke(script, args);
    }

    static void Show(string name)
    {
        // Searches every object in the scene, inactive ones included, and prints each one with
        // that name.
        var found = Engine.Objects.Where(g => g.name == name).ToList();
        if (found.Count == 0)
            throw new Exception("no object " + name);
        foreach (var g in found)
        {
            Console.WriteLine($"{g.name}: {(g.activeInHierarchy ? "active" : g.activeSelf ? "on, under an inactive parent" : "inactive")}, tag {g.tag}, at {g.transform.position}, scale {g.transform.localScale}, rotation {g.transform.eulerAngles}");
            if (g.transform.childCount > 0)
                Console.WriteLine("  children: " + string.Join(", ", Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject.name)));
            // Only behaviours that are switched off are listed, so an object whose components are
            // all enabled prints nothing here.
            foreach (var b in g.GetComponents<Behaviour>().Where(b => !b.enabled))
                Console.WriteLine("  " + b.GetType().Name + " disabled");
            if (g.GetComponent<Text>() != null) Console.WriteLine("  text: " + g.GetComponent<Text>().text.Replace("\n", "\\n"));
            if (g.GetComponent<Slider>() != null) Console.WriteLine("  slider: " + g.GetComponent<Slider>().value);
            if (g.GetComponent<Image>() != null) Console.WriteLine($"  image: sprite {g.GetComponent<Image>().sprite?.name}, fill {g.GetComponent<Image>().fillAmount}, alpha {g.GetComponent<Image>().color.a}");
            if (g.GetComponent<Button>() != null) Console.WriteLine("  interactable: " + g.GetComponent<Button>().interactable);
            if (g.GetComponent<Renderer>() != null) Console.WriteLine("  texture offset: " + g.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));
            if (g.GetComponent<AudioSource>() != null) Console.WriteLine("  volume: " + g.GetComponent<AudioSource>().volume);
            if (g.GetComponent<Canvas>() != null) Console.WriteLine("  render mode: " + g.GetComponent<Canvas>().renderMode);
            if (g.GetComponent<Animator>() != null) Console.WriteLine("  animator: " + string.Join(", ", g.GetComponent<Animator>().TrueBools));
        }
    }
}
