// The example: plays the engine's part. It holds the build order, builds each scene's objects in code as
// its scene file would (the real scripts added, their public fields set as the Inspector would, buttons
// wired to the scripts' public methods), runs the player loop and turns typed lines into the player's input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by the Application.quitting handler below and cleared again by Begin. Main stops reading
    /// once it is true, so a typed line that ends in a quit also ends the loop.
    /// </summary>
    public static bool quit;
    static readonly string[] colours = { "Red", "Green", "Blue" };

    /// <summary>
    /// Runs once, when the class is first used, so every later Application.Quit sets the flag,
    /// whether it comes from a script's button or from a test.
    /// </summary>
    static Program() => Application.quitting += () => quit = true;

    /// <summary>Starts the player at the first scene, or at the one named, and plays typed lines until quit.</summary>
    public static void Main(string[] args)
    {
        // With no argument this is null, and Begin loads "Start", the first scene in the build
        // order.
        Begin(args.FirstOrDefault());
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Do(line);
    }

    public static void Begin(string scene = null)
    {
        // Cleared here so that a quit in one run does not stop the next run in the same process.
        quit = false;
        // The position in this list is the build index, so index 2 is Level2. A name given to
        // LoadScene must appear here or the load throws.
        SceneManager.scenes = new[] { "Start", "Level1", "Level2", "Level3", "Menu" };
        // Must be set before LoadScene, because LoadScene calls it at once to build the scene's
        // objects.
        SceneManager.build = Build;
        SceneManager.LoadScene(scene ?? "Start");
        // One frame gives the new scene's scripts their Start (and a first Update) before any
        // typed line is handled.
        Time.Frame();
    }

    /// <summary>Does what the engine would for one typed line, then runs one frame.</summary>
    public static void Do(string line)
    {
        // Runs of spaces are dropped. An empty line gives no words, so the switch sees null and
        // reports an unknown word.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                // A missing number makes w[1] throw, and the catch below reports it.
                case "wait": Time.Pass(Number(w[1])); break;
                // The last two words are the screen x and y, and every word between the verb and
                // those two forms the name. So "drag Red (2) 220 180" drags "Red (2)" to pixel
                // (220, 180).
                case "drag": Drag(Find(string.Join(" ", w[1..^2])), Number(w[^2]), Number(w[^1])); break;
                case "hit": Touch("OnCollisionEnter2D", Find(w[1]), Find(w[2])); break;
                case "leave": Touch("OnCollisionExit2D", Find(w[1]), Find(w[2])); break;
                // Everything after "click" is the name, so names with spaces work.
                case "click": Click(Find(string.Join(" ", w[1..]))); break;
                case "show": Show(); break;
                default: throw new Exception("unknown word");
            }
        }
        catch (Exception e)
        {
            // Script methods reached by reflection throw wrapped in a TargetInvocationException,
            // and the inner one carries the script's own message. Each failed line prints exactly
            // one line.
            Console.WriteLine("can't follow '" + line + "': " + (e.InnerException ?? e).Message);
        }
        // Runs even after a failed line, so every typed line moves time on by one frame.
        Time.Frame();
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find returns only objects that are active in the hierarchy, so a hidden object
    /// can't be dragged, hit or clicked.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no such object shown: " + name);

    static void Drag(GameObject g, float x, float y)
    {
        // Set first because a drag script reads the pointer from Input.mousePosition, not from the
        // event data, which is empty here.
        Input.mousePosition = new Vector3(x, y, 0);
        var data = new PointerEventData();
        // A drag is one OnDrag, then OnEndDrag, on each handler of the object. There are no
        // intermediate positions.
        foreach (var h in g.GetComponents<IDragHandler>()) h.OnDrag(data);
        foreach (var h in g.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
    }

    static void Touch(string message, GameObject a, GameObject b)
    {
        // Each side gets a collision that names the other. So "hit danger tamer" gives danger's
        // scripts a collision whose gameObject is tamer, and gives tamer's scripts one that names
        // danger.
        a.SendMessage(message, new Collision2D(b));
        b.SendMessage(message, new Collision2D(a));
    }

    static void Click(GameObject g)
    {
        var button = g.GetComponent<Button>() ?? throw new Exception("not a button");
        // A button that is not interactable takes the click without running any listener. Only an
        // object with no Button at all is reported as an error.
        if (button.interactable) button.onClick.Invoke();
    }

    static void Show()
    {
        // Hidden objects are listed too, each with every component's public instance fields, e.g.
        // "Arabic inactive Transform{position=(0, 0, 0)} Text{text=...}".
        foreach (var g in GameObject.all)
            Console.WriteLine(g.name + (g.activeInHierarchy ? " active " : " inactive ") + string.Join(" ", g.GetComponents<Component>().Select(c =>
                c.GetType().Name + "{" + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Value(f.GetValue(c)))) + "}")));
    }

    /// <summary>
    /// The string case must come before the IEnumerable case, since a string is also a sequence of
    /// chars. Lists, such as the manager's lists of transforms, print element by element, and
    /// objects print by name.
    /// </summary>
    static string Value(object v) => v switch
    {
        null => "-",
        GameObject g => g.name,
        Component c => c.name,
        string s => s,
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]",
        _ => v.ToString(),
    };

    static void Build(string scene)
    {
        // A name with no case builds nothing, and leaves the scene empty.
        switch (scene)
        {
            case "Start": StartScene(); break;
            case "Menu": MenuScene(); break;
            case "Level1": Level(typeof(GameManager), typeof(Drag)); break;
            case "Level2": Level2(); break;
            case "Level3": Level3(); break;
        }
    }

    static GameObject New(string name, bool active = true, GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // The object is made inactive before it gets its parent and position. The position is in
        // world units.
        g.SetActive(active);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>Adds a script and sets its public fields by name, as the Inspector does.</summary>
    static Component Add(GameObject g, Type script, params (string field, object value)[] fields) => Set(g.AddComponent(script), fields);

    static Component Set(Component c, params (string field, object value)[] fields)
    {
        // GetField gives null for a name the script lacks, so a misspelled field throws. The value
        // must fit the field's type; this is why depths are passed as 10f rather than 10.
        foreach (var (field, value) in fields) c.GetType().GetField(field).SetValue(c, value);
        return c;
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds hidden objects, such as YouWin, which Piece needs
    /// while it is still inactive.
    /// </summary>
    static GameObject Named(string name) => GameObject.all.Find(g => g.name == name);

    static GameObject Button(string name, UnityAction onClick, GameObject parent = null, bool active = true)
    {
        var g = New(name, active, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>What Start and Menu share: the hidden texts, menu and close buttons, in the order of the vanish scripts' fields.</summary>
    static (string, object)[] Texts(GameObject canvas, string menuScene)
    {
        var arabic = New("Arabic", false);
        // TextCtrl is given the hidden Arabic object's Text to write its label into. English gets
        // its text set right here.
        canvas.AddComponent<TextCtrl>().mytxt = arabic.AddComponent<Text>();
        var english = New("English", false);
        english.AddComponent<Text>().text = "English";
        var load = canvas.AddComponent<loadscene1>();
        // The tuple order follows the vanish scripts' fields: texts[1] is the English text, and
        // texts[..3] leaves out the close button.
        return new (string, object)[]
        {
            ("Arabiclang", arabic), ("textEnglish", english),
            ("menubtn", Button("menu", () => load.LoadScene(menuScene), active: false)),
            ("closebtn", Button("close", canvas.AddComponent<ConfirmationMenu>().YesButton, active: false)),
        };
    }

    static void StartScene()
    {
        var background = New("background");
        background.AddComponent<Renderer>();
        background.AddComponent<scrollH>();
        var canvas = New("Canvas");
        var texts = Texts(canvas, "Menu");
        // The start button calls loadscene.LoadScene with no argument, so that script itself
        // chooses which scene comes next.
        var start = Button("start", canvas.AddComponent<loadscene>().LoadScene);
        // vanish11 gets all four shared fields plus the start button. repeat and vanish9 below get
        // only the English text.
        Add(canvas, typeof(vanish11), texts.Append(("startbtn", start)).ToArray());
        Add(canvas, typeof(repeat), texts[1]);
        Add(canvas, typeof(vanish9), texts[1]);
    }

    static void MenuScene()
    {
        var canvas = New("Canvas");
        var menu = canvas.AddComponent<LevelMenu>();
        // Each closure captures its own i, so the level2 button loads "Level2". The label and lock
        // objects are children of their button.
        menu.LevelButtons = Enumerable.Range(1, 3).Select(i =>
        {
            var button = Button("level" + i, () => menu.LoadScene("Level" + i));
            New("label" + i, parent: button);
            New("lock" + i, parent: button);
            return button;
        }).ToArray();
        // From the Menu, the menu button leads back to Start.
        var texts = Texts(canvas, "Start");
        Add(canvas, typeof(vanish8), texts[..3]);
        Add(canvas, typeof(vanish10), texts);
    }

    /// <summary>What the three levels share: pieces, slots, faces, Clock and the win and lose panels. Returns the manager.</summary>
    static Component Level(Type managerType, Type dragType)
    {
        var camera = New("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // With orthographicSize 50 on a 600-pixel-high screen, one pixel is 100 / 600 = 1/6 world
        // unit. With the camera at the origin, pixel x 220 maps to (220 - 400) / 6 = -30.
        camera.AddComponent<Camera>().orthographicSize = 50;
        var idle = New("idle");
        var sad = New("sad", false);
        var happy = New("happy", false);
        var dino = New("dino");
        var coloured = New("colouredgame");
        var empty = New("emptygame");
        var youWin = New("YouWin", false);
        var lose = New("LosePanel", false);

        var clock = New("Clock");
        clock.AddComponent<AudioSource>();
        var sound = clock.AddComponent<playsound>();
        // While disabled it gets no Start or Update from the player loop until something enables
        // it.
        sound.enabled = false;
        var timer = (Timer)Add(clock, typeof(Timer), ("timeLeft", 60), ("losepanel", lose), ("coloredmask", coloured), ("emptymask", empty),
            ("countdownText", New("countdown").AddComponent<Text>()), ("idle", idle), ("sad", sad), ("habby", happy));
        // Retry and ads are children of the lose panel, and next is a child of YouWin. They stay
        // hidden, and unreachable by typed lines, until their panel is shown.
        Button("retry", sound.changeTxt, lose);
        Button("ads", timer.showads, lose);
        Button("next", youWin.AddComponent<loadscene>().LoadScene, youWin);

        var managerObject = New("GameManager");
        managerObject.AddComponent<AudioSource>();
        var manager = managerObject.AddComponent(managerType);
        // The pieces go at x -30, 0, 30 and y 20 under colouredgame. The manager exists already
        // because each piece's drag script is given it.
        var pieces = colours.Select((c, i) => Piece(c + " (2)", dragType, manager, 30 * i - 30, 20, coloured).transform).ToList();
        // The manager's fields are filled only now, because its lists need the pieces, and the
        // pieces needed the manager.
        Set(manager, ("YouWin", youWin), ("colouredgame", coloured), ("emptygame", empty),
            ("happyGoom", happy), ("sadGoom", sad), ("dino", dino), ("Clock", clock), ("ColoredBalls", pieces),
            ("EmptyBalls", colours.Select((c, i) => New(c + "Empty (1)", parent: empty, x: 30 * i - 30, y: -20).AddComponent<EmptyBallBehavior>().transform).ToList()));
        // "reset" is sent by name, so it reaches whatever reset method each piece's drag script
        // has.
        Button("reset", () => pieces.ForEach(p => p.gameObject.SendMessage("reset")));
        return manager;
    }

    /// <summary>A piece the player can drag, with the level's drag script.</summary>
    static GameObject Piece(string name, Type dragType, Component manager, float x, float y, GameObject parent = null)
    {
        var piece = New(name, parent: parent, x: x, y: y);
        // The depth z 10 is the z handed to ScreenToWorldPoint. Named is used because YouWin is
        // inactive, and GameObject.Find would miss it.
        Add(piece, dragType, ("z", 10f), ("manager", manager), ("YouWin", Named("YouWin")));
        return piece;
    }

    static void Level2()
    {
        var manager = Level(typeof(GameManager2), typeof(Drag2));
        var tamer = New("tamer", y: 40);
        tamer.tag = "tamer";
        var danger = New("danger", x: 50, y: 40);
        danger.AddComponent<Animator>();
        danger.AddComponent<AudioSource>();
        danger.AddComponent<CameraShake>();
        // The eight masks stand at x = 10i - 45, that is -35 for mask1 up to 35 for mask8, and at
        // y 45. They have no parent.
        var masks = Enumerable.Range(1, 8).Select(i => Piece("mask" + i, typeof(Drag2), manager, 10 * i - 45, 45)).ToArray();
        foreach (var mask in masks) mask.AddComponent<trythat>();
        // Collisiondanger's fields are named mask1 to mask8, matching each mask's index plus one.
        Add(danger, typeof(Collisiondanger), masks.Select((m, i) => ("mask" + (i + 1), (object)m))
            .Append(("idle", Named("idle"))).Append(("sad", Named("sad"))).Append(("Collapse", New("Collapse", false))).ToArray());
        // This is a second listener on the shared reset button, so one click resets the pieces and
        // the masks.
        Named("reset").GetComponent<Button>().onClick.AddListener(() => { foreach (var mask in masks) mask.GetComponent<trythat>().reset(); });

        var bumper = New("bumper");
        bumper.AddComponent<Animator>().enabled = false;
        bumper.AddComponent<AudioSource>();
        bumper.AddComponent<Collision>();
        var bumper2 = New("bumper2");
        bumper2.AddComponent<AudioSource>();
        bumper2.AddComponent<Collision2>();
        foreach (var target in new[] { typeof(CollRed), typeof(CollGreen), typeof(CollOrange), typeof(CollPurple), typeof(CollYellow) })
        {
            // Name[4..] drops the first four characters, so CollRed gives "Red". That names the
            // ball object, and with "Target" added, the target it animates for.
            var ball = target.Name[4..];
            New(ball);
            var g = New(ball + "Target");
            g.AddComponent<Animator>().enabled = false;
            g.AddComponent(target);
        }
    }

    static void Level3()
    {
        Level(typeof(GameManager3), typeof(Drag3));
        var images = Enumerable.Range(1, 6).Select(i => New("image" + i, false)).ToArray();
        Add(New("Control"), typeof(Control), images.Select((image, i) => ("image" + (i + 1), (object)image))
            .Append(("panelGameOver", New("GameOver", false))).ToArray());
        // name[5..] of "image3" is "3", which gives the button "show3". Each closure shows its own
        // image.
        foreach (var image in images) Button("show" + image.name[5..], () => image.SetActive(true));
    }
}
