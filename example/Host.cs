// The start: does Unity's part. It registers a builder for each scene the game opens, opens "Menu",
// then runs the host commands read from standard input, one a line (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game from text commands, acting only through Engine, Input and PlayerPrefs, so every
/// effect happens in whole frames of 1/60 s.
/// </summary>
public static class Host
{
    /// <summary>
    /// Ends when standard input ends. A failing command prints only its message, and the loop goes
    /// on to the next line, so one bad line does not stop a run of commands.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Press invokes by reflection, which wraps a script's exception in
                // TargetInvocationException; the inner exception carries the script's own message.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>
    /// The builders must be registered before any scene opens: Engine.Open looks the name up in
    /// Engine.scenes, and Application.LoadLevel refuses names missing from it.
    /// </summary>
    public static void Start()
    {
        Engine.scenes["Menu"] = Scenes.Menu;
        Engine.scenes["LevelSelection"] = Scenes.LevelSelection;
        Engine.scenes["LoadingScene"] = Scenes.LoadingScene;
        Engine.scenes["UnderWaterScene"] = Scenes.UnderWaterScene;
        // Opened at once rather than through LoadLevel, so the menu exists before the first
        // command is read.
        Engine.Open("Menu");
    }

    public static void Run(string line)
    {
        // Text after a '#' is dropped and runs of spaces are ignored: "click  640 400 # play"
        // gives click, 640, 400. A missing argument throws IndexOutOfRangeException, which Main
        // prints.
        string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "load":
                // LoadLevel only records the scene as pending; OpenPending opens it now instead of
                // after the next frame. An unknown name prints LoadLevel's message and opens
                // nothing.
                Application.LoadLevel(w[1]);
                Engine.OpenPending();
                break;
            case "wait":
                Frames(Number(w[1]));
                break;
            case "click":
                // One frame held, since 1/60 s rounds to one frame, then the release frame.
                Mouse(w, 1 / 60f);
                break;
            case "hold":
                Mouse(w, Number(w[3]));
                break;
            case "press":
                Press(Find(w[1]), w[2], w.Length > 3 ? w[3] : null);
                break;
            case "touch":
            case "leave":
                Engine.Touch(Find(w[1]), Find(w[2]), w[0] == "touch");
                break;
            case "show":
                Console.WriteLine(Show(w[1]));
                break;
            case "pref":
                // With a value the key is set first; either way the current value is printed,
                // which is 0 for a key never set.
                if (w.Length > 2) PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1]));
                break;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Throws instead of returning null so the command stops with a readable message; Engine.Find
    /// returns the first object with that name.
    /// </summary>
    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object named " + name);

    static void Frames(float seconds)
    {
        // Seconds become whole frames: 0.5 gives 30, 0.01 gives 1 (0.6 rounded), and 0.005 gives
        // none.
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>The left button down at (X, Y) for that long, then up for one frame.</summary>
    static void Mouse(string[] w, float seconds)
    {
        // The pointer is placed before the frames so every Update sees it; released is true for
        // exactly one frame, the one after the held frames, and is cleared again so
        // GetMouseButtonUp does not repeat.
        Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
        Input.held = true;
        Frames(seconds);
        Input.held = false;
        Input.released = true;
        Engine.Frame();
        Input.released = false;
    }

    /// <summary>Calls a public method on the object or one of its scripts, the argument converted.</summary>
    static void Press(GameObject o, string method, string arg)
    {
        // The GameObject is tried first, then its components in the order they were added, so
        // "press _pausePage SetActive false" reaches GameObject.SetActive; the first target with a
        // match wins.
        foreach (object target in new object[] { o }.Concat(o.GetComponents<Component>()))
        {
            // Overloads are told apart only by parameter count: zero without an argument, one with
            // it. Inherited public methods count too.
            MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                // The text is converted to the parameter's type, so "false" becomes a bool and "3"
                // an int; text that does not convert throws, and Main prints the message.
                m.Invoke(target, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                return;
            }
        }
        Console.WriteLine("no method " + method + " on " + o.name);
    }

    /// <summary>An object's state, or a class's static fields.</summary>
    public static string Show(string name)
    {
        // An object with the name wins over a class of the same name.
        GameObject o = Engine.Find(name);
        if (o == null)
        {
            // Every loaded assembly is searched; the name must be the full type name, namespace
            // included, so "StaticVariables" works because it has no namespace.
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                ?? throw new ArgumentException("no object or class named " + name);
            // Only public static fields, each shown as name = value, for example "StaticVariables:
            // sv_showLevel = 0, …".
            return name + ": " + string.Join(", ", type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name + " = " + f.GetValue(null)));
        }
        Transform t = o.transform;
        // Uses activeInHierarchy, so an object under a hidden parent shows false even when its own
        // flag is on.
        string s = $"{name}: active {o.activeInHierarchy}, position {t.position}, angles {t.eulerAngles}, scale {t.localScale}";
        GUITexture gui = o.GetComponent<GUITexture>();
        if (gui != null) s += $", gui enabled {gui.enabled}, inset {gui.pixelInset}, texture {gui.texture?.name}";
        // A GUIText is preferred; a UI Text is read only when there is no GUIText.
        string text = o.GetComponent<GUIText>()?.text ?? o.GetComponent<UnityEngine.UI.Text>()?.text;
        if (text != null) s += $", text \"{text}\"";
        Renderer renderer = o.GetComponent<Renderer>();
        if (renderer != null) s += $", renderer enabled {renderer.enabled}, texture {renderer.material.mainTexture?.name}";
        ParticleEmitter particles = o.GetComponent<ParticleEmitter>();
        if (particles != null) s += $", particles {particles.particleCount}";
        return s;
    }
}
