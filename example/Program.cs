// The example host: plays Unity's part for the game on the stand-in engine (stubs/UnityEngine).
// It loads scene 0, runs frames, fills the scenes and assets that a run needs and passes on the
// mouse and the contacts that Unity's physics would report, so that a level can be played from
// the terminal, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Sources;
using Assets.Sources.Core;
using Assets.Sources.Core.UI.Transitions;
using Assets.Sources.Data;
using Assets.Sources.Location.Elements;
using Assets.Sources.Location.Elements.Archer;
using Assets.Sources.Location.Elements.Human;
using Assets.Sources.UI;
using UnityEngine;
using Location = Assets.Sources.Location.Location;

static class Program
{
    /// <summary>
    /// How many numbers each command takes after its words. "aim 3 1.5" needs two, "hit rope 2"
    /// one, and "release" or "hit mirror" none.
    /// </summary>
    private static readonly Dictionary<string, int> Arguments = new Dictionary<string, int>
    {
        { "play", 1 }, { "aim", 2 }, { "release", 0 }, { "hit rope", 1 }, { "hit human", 1 }, { "hit mirror", 0 }, { "wait", 1 }
    };
    /// <summary>
    /// Labels added to the "scene ... shown" message, looked up by build index. Other indices get
    /// no label.
    /// </summary>
    private static readonly Dictionary<int, string> SceneNames = new Dictionary<int, string>
    {
        { 2, " (level map)" }, { 3, " (location)" }, { 24, " (level complete)" }, { 25, " (level failed)" }
    };

    /// <summary>
    /// Humans are numbered in the order Frame first finds them, and a command's 1-based number
    /// picks Humans[number - 1]. A full scene load clears this list and both objects below.
    /// </summary>
    internal static readonly List<Human> Humans = new List<Human>();
    internal static GameObject ArcherObject;
    internal static GameObject MirrorObject;

    /// <summary>
    /// One command per input line, until standard input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Fills Resources, then loads scene 0, whose Startup initializes the game and loads scene 1.
    /// </summary>
    internal static void Start()
    {
        // The assets must exist before any scene loads, because BuildLevel takes the arrow prefab
        // from Resources.
        BuildAssets();
        // The hook is set before the first load, so that scene 0 is filled as well.
        Engine.LoadScene = Fill;
        Application.LoadLevel(0);
        // Shows the times that an earlier run saved in PlayerPrefs.
        PrintTimes();
    }

    internal static void Run(string line)
    {
        // Repeated spaces give no empty words. An empty line gives no words, so the command is ""
        // and is reported as unknown.
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Only "hit" takes two words. "hit rope 2" gives "hit rope", "aim 3 1.5" gives "aim", and
        // a lone "hit" stays "hit", which is unknown.
        var command = words.Length > 1 && words[0] == "hit" ? "hit " + words[1] : words.FirstOrDefault() ?? "";
        // Skips as many words as the command has, then parses the rest invariantly. A word that
        // does not parse becomes NaN, which the checks below report as a bad number.
        var values = words.Skip(command.Split(' ').Length)
            .Select(w => { float f; return float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN; })
            .ToArray();
        // The scene lists objects in the order they were made, so the last active Arrow is the one
        // shot most recently. The prefab itself is not listed.
        var arrow = GameObject.FindGameObjectsWithTag("Arrow").LastOrDefault();
        var atHuman = command == "hit rope" || command == "hit human";
        // The checks run in order and only the first failure prints. For example, "hit human 5"
        // with two humans known gives "no human 5".
        if (!Arguments.ContainsKey(command))
        {
            Console.WriteLine("unknown command: {0}", line);
        }
        else if (values.Length != Arguments[command] || values.Any(float.IsNaN))
        {
            Console.WriteLine("bad number: {0}", line);
        }
        else if (command != "play" && command != "wait" && ArcherObject == null)
        {
            Console.WriteLine("no level is shown");
        }
        else if (command.StartsWith("hit") && arrow == null)
        {
            Console.WriteLine("no arrow has been shot");
        }
        else if (atHuman && (values[0] < 1 || values[0] > Humans.Count))
        {
            Console.WriteLine("no human {0}", values[0]);
        }
        else
        {
            // A human number of 2 selects Humans[1]. Commands that do not target a human pass
            // null.
            Do(command, values, arrow, atHuman ? Humans[(int)values[0] - 1] : null);
            // "wait 1.5" at the 60 frames per second App sets runs 90 frames. Any other command
            // runs one frame. The count truncates, so "wait 0.01" runs no counted frames.
            Frames(command == "wait" ? (int)(values[0] * Application.targetFrameRate) : 1);
        }
    }

    private static void Do(string command, float[] values, GameObject arrow, Human human)
    {
        // Stays null when nothing has been shot. Run lets hit commands through only when an arrow
        // exists.
        var collider = arrow == null ? null : arrow.GetComponent<Collider2D>();
        switch (command)
        {
            case "play":
                Navigation.ToLocationScene((int)values[0]);
                break;
            case "aim":
                var camera = Camera.main;
                // Pixels per world unit. With a 600-pixel-high rect and orthographicSize 5, this
                // is 60.
                var pixels = camera.pixelRect.height / (2 * camera.orthographicSize);
                // Turns a world point into the screen point that Camera.ScreenToWorldPoint maps
                // back. Aiming at (3, 1.5) with the camera at (0, 0) gives the mouse (580, 390).
                Input.mousePosition = new Vector3(camera.pixelRect.width / 2 + (values[0] - camera.transform.position.x) * pixels,
                    camera.pixelRect.height / 2 + (values[1] - camera.transform.position.y) * pixels);
                // The mouse is set before the press is sent, so scripts reading Input during
                // OnMouseDown already see the aimed point.
                ArcherObject.SendMessage("OnMouseDown");
                break;
            case "release":
                ArcherObject.SendMessage("OnMouseUp");
                break;
            case "hit rope":
                // Hits the middle rope part: index 2 for 5 parts and also for 4.
                human.Rope.Parts[human.Rope.Parts.Length / 2].gameObject.SendMessage("OnTriggerEnter2D", collider);
                break;
            case "hit human":
                // Parts[0] is the Body that BuildHuman makes. Both the trigger on the part and the
                // arrow's collision with the human are reported, as physics would report both.
                human.Parts[0].gameObject.SendMessage("OnTriggerEnter2D", collider);
                arrow.SendMessage("OnCollisionEnter2D", new Collision2D(human.gameObject));
                break;
            case "hit mirror":
                MirrorObject.SendMessage("OnTriggerEnter2D", collider);
                break;
        }
    }

    /// <summary>
    /// Runs the frames, then more until any transition has ended.
    /// </summary>
    internal static void Frames(int count)
    {
        // Each frame also registers newly found humans.
        for (var i = 0; i < count; i++)
        {
            Frame();
        }
        // More frames run while any Transition is still on the permanent object. This way a scene
        // change that the command started has finished before the next line is read.
        while (App.Instance.Permanent.GetComponent<Transition>() != null)
        {
            Frame();
        }
    }

    private static void Frame()
    {
        Engine.Frame();
        // HumanPoint objects share the tag but have no Human, so the null filter passes over them.
        // Humans already known are not numbered again.
        foreach (var human in GameObject.FindGameObjectsWithTag("Human").Select(o => o.GetComponent<Human>())
            .Where(h => h != null && !Humans.Contains(h)))
        {
            Watch(human, Humans.Count + 1);
            Humans.Add(human);
        }
    }

    private static void Watch(Human human, int number)
    {
        // Each lambda captures its own number, so the messages keep the human's number after the
        // list changes.
        human.HPChangedEvent += () => Console.WriteLine("human {0} health: {1}", number, human.Health);
        human.SavedEvent += () => Console.WriteLine("human {0} saved", number);
        human.FailedEvent += () => Console.WriteLine("human {0} failed", number);
    }

    private static void PrintTimes()
    {
        var progress = App.Instance.Progress;
        // Only levels with a saved time above zero are listed.
        for (var level = 1; level <= GameProgress.TotalLevels; level++)
        {
            if (progress.GetLevelProgress(level).time > 0)
            {
                Console.WriteLine("saved time of level {0}: {1} s", level, progress.GetLevelProgress(level).time);
            }
        }
    }

    /// <summary>
    /// Fills each scene as it loads, as the game's scenes would hold its objects.
    /// </summary>
    private static void Fill(int index, string name)
    {
        string label;
        // A scene loaded by name is shown by name, one loaded by index by its index. For example,
        // "scene 3 shown (location)".
        Console.WriteLine("scene {0} shown{1}", name ?? index.ToString(), SceneNames.TryGetValue(index, out label) ? label : "");
        // A load by index is not additive, and it has already destroyed the old objects, so the
        // references to them are dropped. An additive load by name keeps them.
        if (name == null)
        {
            Humans.Clear();
            ArcherObject = MirrorObject = null;
        }
        if (index == 0)
        {
            // An 800x600 screen at z -10, kept across scene loads so that Camera.main stays
            // available.
            var camera = new GameObject("Main Camera").AddComponent<Camera>();
            camera.pixelRect = new Rect(0, 0, 800, 600);
            camera.transform.position = new Vector3(0, 0, -10);
            UnityEngine.Object.DontDestroyOnLoad(camera);
            new GameObject("Startup").AddComponent<Startup>();
        }
        else if (index == 3)
        {
            // Location's counters are printed each time they change.
            var location = new GameObject("Location").AddComponent<Location>();
            location.ChangeSavedHumansEvent += () => Console.WriteLine("humans left to save: {0}", location.SavedHumans);
            location.ChangeUsedArrowsEvent += () => Console.WriteLine("arrows left: {0}", location.TotalArrows);
            location.ChangeCurrentTimeEvent += () => Console.WriteLine("time: {0} s", location.CurrentTime);
        }
        else if (index == 24)
        {
            // Shows the times again once the level-complete scene opens.
            PrintTimes();
        }
        else if (name != null)
        {
            // Any scene loaded by name is treated as a level and gets the archer, mirror and human
            // points.
            BuildLevel();
        }
    }

    private static void BuildLevel()
    {
        ArcherObject = new GameObject("Archer");
        ArcherObject.transform.position = new Vector3(-6, -3);
        ArcherObject.AddComponent<Collider2D>();
        // Child places each child at its parent's position, so the sight, labels and cape start on
        // the archer at (-6, -3).
        var sight = Child(ArcherObject, "Sight").AddComponent<ArcherSight>();
        sight.PoverLable = Child(sight.gameObject, "PowerLabel");
        sight.PoverLable.AddComponent<SpriteRenderer>();
        sight.Arrow = Child(sight.gameObject, "Arrow");
        sight.Arrow.AddComponent<SpriteRenderer>();
        var cape = Child(ArcherObject, "Cape").AddComponent<ArcherDressPart>();
        cape.MinAngle = -60;
        cape.MaxAngle = 60;
        // The Archer is added after its parts and then wired up, so its fields are set only after
        // its Awake has run.
        var archer = ArcherObject.AddComponent<Archer>();
        archer.ArrowPrefab = Resources.Load<GameObject>("Prefabs/Arrow");
        archer.ArrowPosition = Child(ArcherObject, "ArrowPosition").transform;
        archer.Sight = sight;
        archer.DressParts = new[] { cape };
        new GameObject("Tutorial").AddComponent<Tutorial>();
        MirrorObject = new GameObject("Mirror");
        MirrorObject.transform.position = new Vector3(6, 2);
        MirrorObject.AddComponent<Collider2D>();
        MirrorObject.AddComponent<Mirror>();
        // Two points at (-1, 3) and (3, 3), tagged Human but without a Human script.
        foreach (var x in new[] { -1f, 3f })
        {
            new GameObject("HumanPoint") { tag = "Human" }.transform.position = new Vector3(x, 3);
        }
    }

    private static void BuildAssets()
    {
        // Resources.Add takes the prefab out of the scene, so only shot copies are found by tag.
        var arrow = new GameObject("Arrow") { tag = "Arrow" };
        arrow.AddComponent<Arrow>();
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<Collider2D>();
        Resources.Add("Prefabs/Arrow", arrow);
        var ropePart = new GameObject("RopePart");
        ropePart.AddComponent<RopePart>();
        ropePart.AddComponent<Rigidbody2D>();
        ropePart.AddComponent<HingeJoint2D>();
        ropePart.AddComponent<Collider2D>();
        Resources.Add("Prefabs/RopePart", ropePart);
        Resources.Add("Prefabs/Humans/Farmer", BuildHuman("Farmer"));
        Resources.Add("Prefabs/Humans/Miller", BuildHuman("Miller"));
        // Adds 25 power-gauge frames (0 to 24) and 26 arrow-draw frames (0 to 25).
        for (var i = 0; i < 26; i++)
        {
            if (i < 25)
            {
                Resources.Add("Sprites/Characters/Robin/Power_guage_anim/" + i, Blank());
            }
            Resources.Add("Sprites/Characters/Robin/Arrow_draw_anim/" + i, Blank());
        }
    }

    private static GameObject BuildHuman(string name)
    {
        var human = new GameObject(name) { tag = "Human" };
        var ropeJoint = Child(human, "RopeJoint");
        ropeJoint.transform.position = new Vector3(0, 1);
        // Body becomes Parts[0] and Head Parts[1]; each has a collider and a HumanPart.
        var parts = new[] { Child(human, "Body"), Child(human, "Head") }.Select(part =>
        {
            part.AddComponent<Collider2D>();
            return part.AddComponent<HumanPart>();
        }).ToArray();
        // The renderer is added first, so it already exists when HeadPart's Awake runs at
        // AddComponent.
        parts[1].gameObject.AddComponent<SpriteRenderer>();
        var head = parts[1].gameObject.AddComponent<HeadPart>();
        head.sprites = new[] { Blank(), Blank(), Blank(), Blank() };
        var label = Child(Child(human, "HPBar"), "HP").AddComponent<HPLabel>();
        // Fields are assigned after Human's Awake has already run, because AddComponent sends
        // Awake at once.
        var script = human.AddComponent<Human>();
        script.RopeJoint = ropeJoint;
        script.Parts = parts;
        label.Human = script;
        head.human = script;
        return human;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Position is copied before parenting; the parent setter keeps the world position, so the
        // child sits on its parent and then follows it.
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }

    private static Sprite Blank()
    {
        // A 1x1 pixel rect at 1 pixel per unit gives sprite bounds of 1x1 world unit.
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 1);
    }
}
