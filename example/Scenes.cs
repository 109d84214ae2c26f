/*
 * Builds each scene's objects in code and registers the scenes with the engine as Splash, Menu and
 * GamePlay. Every scene goes through Build. The scene's builder makes objects with Make and uses
 * MakeFor to create a placeholder for each script object field that nothing in the scene answers
 * yet. It then finds those placeholders by name and switches them off or adjusts them. After the
 * builder returns, Wire fills each script's still-empty single object fields by looking the field
 * name up with Nearest. Values the builder sets itself, and all array fields, are left as they
 * are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of loading a scene: builds the objects that the editor's scenes hold, named and
/// tagged as the scripts look them up, and fills the scripts' fields as the editor wires them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Splash", () => Build("Splash", Splash));
        Engine.AddScene("Menu", () => Build("Menu", Menu));
        Engine.AddScene("GamePlay", () => Build("GamePlay", GamePlay));
    }

    /// <summary>
    /// Wire runs only after the builder has made every object, so a field can resolve to an object
    /// made later in the builder than its own script.
    /// </summary>
    static void Build(string name, Action build)
    {
        Console.WriteLine("Scene " + name);
        build();
        foreach (var g in Engine.Objects.ToList())
            foreach (var script in g.GetComponents<MonoBehaviour>())
                Wire(script);
    }

    static void Splash()
    {
        Make("Splash", null, typeof(SplashScript), typeof(AdsScript));
    }

    static void Menu()
    {
        // The canvas gets, through the MakeFor below, a child for each MainMenu object field that
        // no object is named after yet.
        var canvas = Make("MainCanvas", null, typeof(Canvas));
        var menu = Make("MainMenu", null, typeof(MainMenu)).GetComponent<MainMenu>();
        Make("Mail", null, typeof(SendMailClass));
        MakeFor(canvas, typeof(MainMenu));
        // The screens and their black overlays are not made by name here; they are among the
        // placeholders MakeFor just made from MainMenu's fields. If a name is missing from those
        // fields, Find returns null and this loop throws. Each overlay, named MenuBlack for the
        // main menu, is moved under its screen and given a transparent Image and a FadeFalse, and
        // every screen starts off.
        foreach (var screen in new[] { "MainMenu", "GunSelection", "MissionSelection", "Settings", "Shop", "Loading", "Quit" })
        {
            var black = Find(screen == "MainMenu" ? "MenuBlack" : screen + "Black");
            black.transform.parent = Find(screen + "Screen").transform;
            black.AddComponent<Image>().color = Color.clear;
            black.AddComponent<FadeFalse>();
            Find(screen + "Screen").SetActive(false);
        }
        Off("PressButtonText");
        var missions = Find("MissionSelectionScreen");
        // Many counts from 1, so these are Lock1 to Lock10 under the mission screen. The blue
        // rectangles start off.
        menu.LocksOfLevels = Many(10, i => Make("Lock" + i, missions));
        menu.BlueRectangles = Many(10, i => Off(Make("BlueRectangle" + i, missions)));
        menu.TargetImages = Sprites();
        menu.NamesOfTarets = Many(10, i => "Target " + i);
        menu.ObjectivesLine1 = Many(10, i => "Mission " + i);
        menu.ObjectivesLine2 = Many(10, i => "Objective " + i);
        // Four gun models, MenuGun1 to MenuGun4, all start off under the gun selection screen.
        menu.Guns = Many(4, i => Off(Make("MenuGun" + i, Find("GunSelectionScreen"))));
        // The two buy buttons come from MakeFor; each gets a child named Label carrying a Text.
        Make("Label", Find("GetItForTokenButton"), typeof(Text));
        Make("Label", Find("BuyForDollarButton"), typeof(Text));
        Find("UIMusic").AddComponent<AudioSource>();
        Find("InappObject").AddComponent<IAPManager>();
        Find("ClickSound").AddComponent<AudioSource>();
        Find("ClickSound").AddComponent<DestroyAfterSomeTime>().TimeToDestroy = 1;
        // ClickSound is set here directly and carries a one-second DestroyAfterSomeTime. Wire
        // leaves this field alone because it already holds an object.
        menu.ClickSound = Find("ClickSound");
        Engine.Prefab(menu.ClickSound);

        var selection = Make("GunSelection", null, typeof(GunSelection)).GetComponent<GunSelection>();
        MakeFor(selection.gameObject, typeof(GunSelection));
        // GunsObject is one of the placeholders just made from GunSelection's fields. The four
        // selection guns start off under it.
        selection.Guns = Many(4, i => Off(Make("SelectionGun" + i, Find("GunsObject"))));
        Off("LevelSelectionPanel");
        Off("EnvironmentPanel");
        Off("Loading");
    }

    /// <summary>
    /// One list of people per mission, indexed 0 to 9. The first name is the mission's target, and
    /// Mission pads each list to six people with Man1, Man2 and so on.
    /// </summary>
    static readonly string[][] People =
    {
        new[] { "Target", "Biker", "ShorthairGirl" },
        new[] { "Surgei Surkov", "Girl2", "BodyGuard1", "BodyGuard2" },
        new[] { "RealTarget" },
        new[] { "RealTarget", "Alena" },
        new[] { "RealTarget" },
        new[] { "Jennings", "James" },
        new[] { "Biker" },
        new[] { "RealTarget" },
        new[] { "RealTarget" },
        new[] { "Criminal1", "Criminal2" },
    };

    /// <summary>
    /// The target's path object for each mission index; an empty string means that mission gets
    /// none. The non-empty names also serve as aliases for a field named Path.
    /// </summary>
    static readonly string[] TargetPaths = { "TargetPath", "TargetPath", "RealTargetPath", "RealTargetPath", "RealTargetPath", "PathForJennings", "BikerPath", "", "", "" };

    static void GamePlay()
    {
        // The saved gun index picks which of the four snipers stays active. With gun = 2, only
        // Sniper3 stays on, because Many names them from 1 while the index counts from 0.
        int gun = PlayerPrefs.GetInt("gun");
        var scripts = Make("Scripts", null, typeof(GameStat), typeof(EnemyCounter), typeof(ObjectiveScript), typeof(SetPositionAndLevelNumber),
            typeof(MyZoomScript), typeof(NewZoomWork), typeof(PinchZoom), typeof(TutorialScript), typeof(level_loading), typeof(SliderSound));
        scripts.GetComponent<PinchZoom>().enabled = false;
        scripts.GetComponent<level_loading>().ReloadFlag = true;
        var player = Make("Player");
        var canvas = Make("Canvas");
        var guns = Many(4, i => Make("Sniper" + i, player, typeof(Gun), typeof(MeshRenderer)));
        Off(guns.Where((g, i) => i != gun).ToArray());
        // The camera sits half a unit behind the player, the same offset given to each Far object
        // below.
        Make("Main Camera", player, typeof(Camera), typeof(CameraZoominEffect)).transform.localPosition = new Vector3(0, 0, -0.5f);
        Make("GunView", player, typeof(Camera));
        // Gun.Fire looks this object up by the love tag and moves it to the point of a kill shot.
        Make("Love").tag = "love";
        Make("HitSound", null, typeof(AudioSource)).GetComponent<AudioSource>().enabled = false;

        // BulletFollow starts off, and Gun.Fire switches it on after a kill shot. Its trigger
        // capsule has radius 0.6.
        var bullet = Off(Make("BulletFollow", player, typeof(bullet_follow_action), typeof(CapsuleCollider)));
        bullet.GetComponent<Collider>().isTrigger = true;
        bullet.GetComponent<Collider>().radius = 0.6f;
        Make("BulletMesh", bullet, typeof(MeshRenderer), typeof(AudioSource));
        var shown = Make("GunToBeShownOnFire", bullet);
        Many(4, i => Off(Make("FireGun" + i, shown)));
        Make("BulletToBeShown", bullet, typeof(AudioSource)).GetComponent<AudioSource>().enabled = false;
        Off(Make("Clot", bullet));
        Make("BulletTrail", bullet);
        Make("BulletCamera", bullet, typeof(Camera));

        var fire = Off(Make("FireButton", canvas, typeof(TouchButton)));
        Make("FireIcon", fire);
        Make("ZoomSlider", canvas, typeof(Slider)).GetComponent<Slider>().maxValue = 5;
        Make("BreathWhiteImage", canvas, typeof(Image));
        // The scope starts at scale zero; while the gun is hidden for zooming, Gun.Update grows it
        // toward scale 1.
        Make("MyScope", canvas).transform.localScale = Vector3.zero;
        var complete = Off(Make("CompletePanel", canvas, typeof(CompleteAnimations)));
        // Scope1 to Scope4, Far1 to Far4, and the buttons, panels and sounds found and switched
        // off below are placeholders made here from these scripts' fields, so they must exist
        // under these names.
        MakeFor(canvas, typeof(GameStat), typeof(ObjectiveScript), typeof(MyZoomScript), typeof(NewZoomWork), typeof(TutorialScript), typeof(SliderSound));
        MakeFor(complete, typeof(CompleteAnimations));
        MakeFor(player, typeof(CameraZoominEffect));
        for (int i = 1; i <= 4; i++)
        {
            Find("Scope" + i).transform.localPosition = new Vector3(0, 0, 0.3f);
            Find("Far" + i).transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        Make("StealthButton", canvas);
        var zoomOn = Off(Find("ZoomOnButton"));
        // The scope on and off buttons go under ZoomOnButton, which is off, so both are hidden
        // along with it.
        Find("ScopeOnButton").transform.parent = zoomOn.transform;
        Find("ScopeOffButton").transform.parent = zoomOn.transform;
        Off("PausePanel", "FailPanel", "BlackScreen", "ScopeOffButton", "ZoomImage", "ScopeZoomSound", "HoldBreathSound", "First", "Second", "Third", "Fourth", "Fifth");
        // On the complete panel, every child without a Button is switched off. The four named
        // buttons are kept but made non-interactable.
        foreach (var child in complete.transform.Children().Where(c => c.GetComponent<Button>() == null))
            child.SetActive(false);
        foreach (var name in new[] { "TapButton", "NextButton", "RestartButton", "HomeButton" })
            Find(name).GetComponent<Button>().interactable = false;
        foreach (var name in new[] { "EnemyKilled2", "EnemyKilled3", "Headshot2", "Headshot3", "TotalReward2" })
            Find(name).AddComponent<Text>();
        // GetComponent finds an AudioSource here only if MakeFor made these objects from fields
        // typed AudioSource; a GameObject field would have left a bare object.
        Find("UISound").GetComponent<AudioSource>().enabled = false;
        Find("ZoomSound").GetComponent<AudioSource>().enabled = false;

        var objective = scripts.GetComponent<ObjectiveScript>();
        objective.MissionObjective1 = Many(10, i => "Mission " + i);
        objective.MissionObjective2 = Many(10, i => "Objective " + i);
        objective.NamesOfTarget = Many(10, i => "Target " + i);
        // One sprite array, Target1 to Target10, is shared by the objective script and the
        // complete panel.
        objective.TargetImages = complete.GetComponent<CompleteAnimations>().TargetImages = Sprites();
        // Both scripts hold the same array instance of the four guns.
        scripts.GetComponent<MyZoomScript>().MyGuns = Find("Main Camera").GetComponent<CameraZoominEffect>().MyGuns = guns;

        var place = scripts.GetComponent<SetPositionAndLevelNumber>();
        var positions = Make("LevelPositions");
        // Position i sits at x = (i - 1) * 100, the same spot as the root of Mission i, so
        // Position3 and Mission3 are both at x = 200.
        place.LevelPositions = Many(10, i => Make("Position" + i, positions, new Vector3((i - 1) * 100, 0, 0)).transform);
        // Many passes 1 to 10 and Mission takes the index, so the roots are Mission1 to Mission10,
        // all made inactive.
        place.LevelNumber = Many(10, i => Mission(i - 1));
    }

    // A mission root: its scripts on "Levels", its people on "Characters", the run paths, and what its scripts name.
    static GameObject Mission(int index)
    {
        int n = index + 1;
        var root = Off(Make("Mission" + n, null, new Vector3(index * 100, 0, 0)));
        // LevelAIScript starts disabled. A shot that is not a kill shot makes Gun.Fire enable the
        // one it finds under the name Levels.
        var levels = Make("Levels", root, typeof(LevelAIScript));
        levels.GetComponent<LevelAIScript>().enabled = false;
        var characters = Make("Characters", root);
        // Pads the mission's people with Man1 onward and keeps six. Mission2's four names become
        // Surgei Surkov, Girl2, BodyGuard1, BodyGuard2, Man1 and Man2, while Mission1's three gain
        // Man1 to Man3.
        var names = People[index].Concat(Enumerable.Range(1, 6).Select(i => "Man" + i)).Take(6).ToArray();
        var people = Many(6, i => Character(characters, names[i - 1], i - 1));
        var runs = Make("Paths Run", root);
        Many(6, i => Off(Make("Run" + i, runs)));
        // Missions 1 and 2 name their paths in the form PathForBiker; later missions use a spaced
        // form such as Path for Alena.
        string pathFor = n <= 2 ? "PathFor" : "Path for ";
        // Missions 1 to 9 get a path for each person except the target, their target path if any
        // (made off), a FailOnCubeTouch on the target and a Fail Cube. Mission 10 gets none of
        // these.
        if (n < 10)
        {
            foreach (var name in names.Skip(1))
                Make(pathFor + name, root);
            if (TargetPaths[index] != "")
                Off(Make(TargetPaths[index], root));
            people[0].AddComponent<FailOnCubeTouch>();
            Trigger("Fail Cube", root, new Vector3(20, 0, 30));
        }
        // The target is tagged floor, which Gun.Fire reads as a kill shot. In Mission 10, the
        // first two people are both tagged Criminal instead, and a hit on one is a kill shot only
        // when EnemyCounter reports one enemy left.
        Target(people[0], n == 10 ? "Criminal" : "floor");
        if (n == 10)
            Target(people[1], "Criminal");
        // Missions 1 to 5 and 7 get the script named Level<n>Work, found by name in the game's
        // assembly, with its TimeToWalk field set to 5 through reflection. Mission 6 gets its
        // Level6Work below instead.
        if (n <= 7 && n != 6)
        {
            var work = levels.AddComponent(typeof(Gun).Assembly.GetType("Level" + n + "Work"));
            work.GetType().GetField("TimeToWalk").SetValue(work, 5f);
        }

        if (n == 1)
        {
            // Level1Work exists here only because the reflection step above added it, so that step
            // must run first.
            levels.GetComponent<Level1Work>().TimeToStop = 15;
            // Found among all objects, inactive ones included, so this reaches Mission1's path
            // even though its root is off.
            Off("PathForShorthairGirl");
            Make("Ragdoll", root, typeof(AS_RagdollReplace)).tag = "Ragdoll";
        }
        if (n == 2)
        {
            var heli = Trigger("Helicopter", root, new Vector3(-20, 0, 40));
            heli.AddComponent<Level2OnHeli>();
            var rotor = Make("Rotor", heli, typeof(RotateObject)).GetComponent<RotateObject>();
            rotor.AxisToRotate = "y";
            rotor.Speed = 10;
            Off(Make("SittedTarget", heli), Make("HelicopterPath", root));
        }
        if (n == 3)
        {
            Make("Stick", root);
            people[1].AddComponent<OnAnimationOnStart>().AnimationName = "Talking";
        }
        if (n == 5)
        {
            Make("Water", root, typeof(MeshRenderer), typeof(WaterMovement));
            people[0].AddComponent<ChangePathOffset>();
            Make("Path1", root);
            // Path1 stays on while Path2 and Path3 start off. The two SetOffeset triggers sit 10
            // units apart along z.
            Off(Make("Path2", root), Make("Path3", root));
            Trigger("SetOffeset45", root, new Vector3(20, 0, 20));
            Trigger("SetOffesetZero", root, new Vector3(20, 0, 10));
        }
        if (n == 6)
        {
            // Level6Work starts disabled with a briefcase time of 3. Jennings's capsule is
            // switched off, and James gets a StopCharacter.
            var briefcase = levels.AddComponent<Level6Work>();
            briefcase.enabled = false;
            briefcase.TimeToGetBriefcase = 3;
            people[0].GetComponent<CapsuleCollider>().enabled = false;
            people[1].AddComponent<StopCharacter>();
            Off(Make("JenningsBriefcase", people[0]));
            Make("JamesBriefcase", people[1]);
            Trigger("StopCube", root, new Vector3(-20, 0, 20));
        }
        if (n == 7)
        {
            people[0].AddComponent<CompleteOnExplosionTouch>();
            // The barrel's DeathObject is its own inactive Explosion trigger, widened to radius 3,
            // and its HP is 50.
            var barrel = Make("Barrel", root, new Vector3(-10, 0, 30), typeof(DamageManager));
            Part(barrel, "Barrel Body", typeof(Hit_Body), 0, 0.5f);
            var explosion = Off(Trigger("Explosion", barrel, Vector3.zero));
            explosion.GetComponent<Collider>().radius = 3;
            barrel.GetComponent<DamageManager>().DeathObject = explosion;
            barrel.GetComponent<DamageManager>().HP = 50;
        }
        if (n == 8)
            for (int i = 1; i <= 2; i++)
            {
                // Two pairs of tagged objects. The GunToBeTrue ones have their renderer disabled
                // and an inactive Flash child.
                Make("GunToBeFalse" + i, root).tag = "GunToBeFalse";
                var g = Make("GunToBeTrue" + i, root, typeof(MeshRenderer));
                g.tag = "GunToBeTrue";
                g.GetComponent<MeshRenderer>().enabled = false;
                Off(Make("Flash", g));
            }
        return root;
    }

    // A person: hit points, animations, a body and a head that a bullet can hit.
    static GameObject Character(GameObject parent, string name, int index)
    {
        // People stand 3 units apart at z = 30: index 0 at x = -7.5, index 5 at x = 7.5.
        var c = Make(name, parent, new Vector3(index * 3 - 7.5f, 0, 30), typeof(Animator), typeof(AudioSource), typeof(CapsuleCollider), typeof(DamageManager), typeof(Rigidbody));
        c.GetComponent<CapsuleCollider>().radius = 0.3f;
        c.GetComponent<AudioSource>().enabled = false;
        // A body capsule of radius 0.5 sits at the root, and a head of radius 0.25 sits at height
        // 0.8.
        Part(c, name + " Body", typeof(Hit_Body), 0, 0.5f);
        Part(c, name + " Head", typeof(Hit_Head), 0.8f, 0.25f);
        return c;
    }

    static void Part(GameObject body, string name, Type hiter, float height, float radius)
    {
        var part = Make(name, body, new Vector3(0, height, 0), hiter);
        // Make adds only the hiter type, so this capsule must come with that type. RootObject is
        // the person whose tag and Animator Gun.Fire tests.
        part.GetComponent<CapsuleCollider>().radius = radius;
        part.GetComponent<AS_BulletHiter>().RootObject = body;
    }

    // The one to kill: it counts down the enemies, bleeds and loses its path when it dies.
    static void Target(GameObject target, string tag)
    {
        target.tag = tag;
        // The counter and blood scripts get times of 1 and 0.5, and the BloodSplash child starts
        // off.
        target.AddComponent<DecreaseEnemyCounter>().Time = 1;
        target.AddComponent<BloodOn>().Time = 0.5f;
        Off(Make("BloodSplash", target));
    }

    static GameObject Trigger(string name, GameObject parent, Vector3 position)
    {
        var g = Make(name, parent, position, typeof(CapsuleCollider));
        g.GetComponent<Collider>().isTrigger = true;
        g.GetComponent<Collider>().radius = 1;
        return g;
    }

    /// <summary>
    /// A null parent leaves the object at the scene root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, params Type[] components) => Make(name, parent, Vector3.zero, components);

    static GameObject Make(string name, GameObject parent, Vector3 localPosition, params Type[] components)
    {
        var g = new GameObject(name);
        if (parent)
            g.transform.parent = parent.transform;
        // Set after parenting, so the position is relative to the parent.
        g.transform.localPosition = localPosition;
        foreach (var type in components)
            g.AddComponent(type);
        return g;
    }

    // Makes an object under parent for each object field of these scripts that no object answers yet.
    static void MakeFor(GameObject parent, params Type[] scripts)
    {
        foreach (var f in scripts.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Instance)))
            if (Wired(f) && f.Name != "Gun" && Nearest(parent.transform, f.Name) == null)
                Make(f.Name, parent, f.FieldType == typeof(GameObject) ? new Type[0] : new[] { f.FieldType });
    }

    /// <summary>
    /// Extra object names tried, in order, after the field's own name. For example, a Slider field
    /// finds ZoomSlider when no object is named Slider.
    /// </summary>
    static readonly Dictionary<string, string[]> Aliases = new Dictionary<string, string[]>
    {
        { "Slider", new[] { "ZoomSlider" } },
        { "Scope", new[] { "MyScope" } },
        { "Scr", new[] { "Scripts" } },
        { "Scr1", new[] { "Main Camera" } },
        { "RealTarget", new[] { "Surgei Surkov" } },
        { "Path", TargetPaths.Where(p => p != "").ToArray() },
    };

    /// <summary>
    /// Only single UnityEngine.Object fields are wired; arrays are filled by the builders with
    /// Many.
    /// </summary>
    static bool Wired(FieldInfo f) => !f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType);

    // Fills each empty object field with the nearest object of the field's name: within the
    // script's own object first, then its parents', then anywhere in the scene.
    static void Wire(MonoBehaviour script)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that already holds an object is kept, so values set by the builders take
            // precedence over lookup.
            if (!Wired(f) || f.GetValue(script) as UnityEngine.Object != null)
                continue;
            var g = Nearest(script.transform, f.Name);
            if (g != null)
                f.SetValue(script, f.FieldType == typeof(GameObject) ? g : g.GetComponent(f.FieldType) ?? g.AddComponent(f.FieldType));
        }
    }

    static GameObject Nearest(Transform from, string field)
    {
        var names = new[] { field }.Concat(Aliases.GetValueOrDefault(field, new string[0])).ToArray();
        // Each ancestor's whole subtree is searched depth first, for every name in order, before
        // moving one parent up. For a script on the root Scripts object, a Scope field checks
        // Scripts and its children for Scope, then for MyScope, and only then searches the whole
        // scene.
        for (var t = from; t != null; t = t.parent)
            foreach (var name in names)
            {
                var g = t.gameObject.Below().FirstOrDefault(o => o.name == name);
                if (g != null)
                    return g;
            }
        // The scene-wide fallback also tries the names in order and includes inactive objects.
        return names.Select(Find).FirstOrDefault(g => g != null);
    }

    /// <summary>
    /// Yields the object itself, then each child's subtree in child order.
    /// </summary>
    static IEnumerable<GameObject> Below(this GameObject g) => new[] { g }.Concat(g.transform.Children().SelectMany(Below));

    static IEnumerable<GameObject> Children(this Transform t) => Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject);

    // An object of the scene by name, active or not.
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

    static void Off(params string[] names) => Off(names.Select(Find).ToArray());

    /// <summary>
    /// Switches every given object off and returns the first, which lets a call wrap Make.
    /// </summary>
    static GameObject Off(params GameObject[] objects)
    {
        foreach (var g in objects)
            g.SetActive(false);
        return objects[0];
    }

    /// <summary>
    /// make receives 1 to count, not 0 to count - 1.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(i => make(i + 1)).ToArray();

    static Sprite[] Sprites() => Many(10, i => new Sprite { name = "Target" + i });
}
