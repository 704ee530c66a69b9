// The start: does the host's part of Unity. It lists the build scenes, loads scene 0, and reads one
// command a line from standard input until its end or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Register has to run before Load(0), because Load builds scenes[0] at once. The Frame after
    /// it then calls each new behaviour's Start and first Update.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.Reset();
        Engine.Load(0);
        Engine.Frame();
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" reads as one half under any system locale. Text that is
    /// not a number throws, and Main reports it.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Object(string name)
    {
        var go = Engine.Find(name);
        if (go == null) Console.WriteLine("no object " + name);
        return go;
    }

    /// <summary>Carries out one command; every command but wait and screen takes one frame.</summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm. A blank line, or one starting
        // with #, returns before any frame runs.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            // wait runs its own frames and returns before the Frame at the end. For example, "wait
            // 1" gives Round(1 / 0.02) = 50 frames.
            case "wait": Engine.Run(Number(w[1])); return;
            case "screen": Console.Write(Screen()); return;
            // Enum.Parse is case-sensitive, so "key Escape" parses and "key escape" throws.
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "click": Input.Click(Number(w[1]), Number(w[2])); break;
            case "slide": Object(w[1])?.GetComponent<Slider>().value = Number(w[2]); break;
            case "focus":
                foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
                    go.SendMessage("OnApplicationFocus", w[1] == "on", SendMessageOptions.DontRequireReceiver);
                break;
            case "move": Object(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
            default:
                // Any other first word names an object and the second word names a message. A
                // third word is cut down to an int, so "2.9" sends 2.
                var target = Object(w[0]);
                if (target == null) return;
                if (w.Length > 2) target.SendMessage(w[1], (int)Number(w[2])); else target.SendMessage(w[1]);
                break;
        }
        // Input fed by key or click is read during this Frame's Update calls and is cleared when
        // the frame ends.
        Engine.Frame();
    }

    /// <summary>What the screen shows: scene, active panels, texts and fills, and each animal.</summary>
    public static string Screen()
    {
        // Lists only active objects. It adds gatebroken to the panel list because that is the name
        // panel 10 takes in GamePlay. Empty texts and full fills are left out.
        var live = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
        var s = "scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "\nview " + Camera.main?.fieldOfView + "\npanels";
        foreach (var name in Scenes.panelNames.Concat(new[] { "gatebroken" }))
            if (live.Any(g => g.name == name)) s += " " + name;
        foreach (var t in live.Select(g => g.GetComponent<Text>()).Where(t => t && t.text != ""))
            s += "\ntext " + t.name + ": " + t.text;
        foreach (var i in live.Select(g => g.GetComponent<Image>()).Where(i => i && i.fillAmount < 1))
            s += "\nfill " + i.name + ": " + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
        foreach (var a in live.Where(g => g.GetComponent<NavigationScript>()))
            s += "\nanimal " + a.name + " " + a.GetComponent<Animation>().playing + " at " + a.transform.position;
        return s + "\n";
    }

    public static void Main()
    {
        Start();
        string line;
        // Stops at the end of input or once a quit is requested. A command that throws is printed,
        // and reading goes on.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("bad command '" + line + "': " + e.Message); }
        }
    }
}
