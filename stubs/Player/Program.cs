// Stand-in for the Unity player: it does the player's part and no more. It creates the one start
// object a scene would hold (a GameObject with the game's Game component), runs the simulated frame
// loop and reads typed commands from standard input, one per line, until end of input (= quit):
//   ui | click <path> | press <path> | release <path> | send <path> <Method> [arg] | wait <seconds> | quit
// A <path> is what GameObject.Find takes ("A/B/C", "/Root/A") or the name of one active object.
// Errors are printed as "! <message>"; Debug.Log output comes from the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    sealed class CommandError : Exception { public CommandError(string message) : base(message) { } }

    static int Main()
    {
        Guard(() => { new GameObject("Game").AddComponent<Game>(); EngineLoop.Step(); });
        string line;
        while (!EngineLoop.HasQuit && (line = Console.In.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            string[] w = line.Split(' ', 2);
            string cmd = w[0], rest = w.Length > 1 ? w[1].Trim() : "";
            if (cmd == "quit" && rest == "") break;
            Guard(() => Run(line, cmd, rest));
        }
        if (!EngineLoop.HasQuit) Guard(EngineLoop.Quit);
        return 0;
    }

    static void Run(string line, string cmd, string rest)
    {
        switch (cmd)
        {
            case "ui" when rest == "": foreach (GameObject r in EngineLoop.RootObjects) Panels(r.transform); break;
            case "click" when rest != "": Frame(() => Click(rest)); break;
            case "press" when rest != "": Frame(() => Pointer(rest, true)); break;
            case "release" when rest != "": Frame(() => Pointer(rest, false)); break;
            case "send" when rest != "": Frame(() => Send(rest)); break;
            case "wait" when rest != "":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float s) || s < 0f)
                    throw new CommandError("bad seconds: " + rest);
                EngineLoop.Run(s);
                break;
            default: throw new CommandError("unknown command: " + line);
        }
    }

    // Runs a command, then one frame (deferred destroys, Start calls) whether or not it failed; none after a quit.
    static void Frame(Action command) { try { command(); } finally { if (!EngineLoop.HasQuit) EngineLoop.Step(); } }

    static void Guard(Action action)
    {
        try { action(); }
        catch (Exception e) { Report(e); }
    }

    static void Report(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
        Console.Out.WriteLine(e is CommandError ? "! " + e.Message : "! " + e.GetType().Name + ": " + e.Message);
    }

    // ---- finding objects ----
    static GameObject Find(string path)
    {
        GameObject g = EngineLoop.Find(path);
        if (g != null) return g;
        if (!path.Contains('/') && EngineLoop.RootObjects.SelectMany(All).Count(x => x.activeInHierarchy && x.name == path) > 1)
            throw new CommandError("several objects named " + path);
        throw new CommandError(Matches(path).Any() ? path + " is inactive" : "object not found: " + path);
    }

    // Every object (active or not) the path or name would name.
    static IEnumerable<GameObject> Matches(string path)
    {
        string[] parts = path.Trim('/').Split('/', 2);
        IEnumerable<GameObject> starts = path.StartsWith("/") ? EngineLoop.RootObjects : EngineLoop.RootObjects.SelectMany(All);
        foreach (GameObject g in starts.Where(x => x.name == parts[0]))
        {
            Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
            if (t != null) yield return t.gameObject;
        }
    }

    static IEnumerable<GameObject> All(GameObject g)
    {
        yield return g;
        foreach (Transform c in g.transform) foreach (GameObject x in All(c.gameObject)) yield return x;
    }

    // ---- commands ----
    static void Click(string path)
    {
        Button b = Find(path).GetComponent<Button>();
        if (b == null) throw new CommandError("no button on " + path);
        if (!b.enabled) throw new CommandError("button " + path + " is inactive");
        if (!b.interactable) throw new CommandError("button " + path + " is not interactable");
        b.onClick.Invoke();
    }

    // Like Unity's ExecuteEvents: every enabled handler gets the same event data; one that throws is reported and the rest go on.
    static void Pointer(string path, bool down)
    {
        Component[] handlers = Find(path).GetComponents<Component>()
            .Where(c => (down ? c is IPointerDownHandler : c is IPointerUpHandler) && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
        if (handlers.Length == 0) throw new CommandError("no pointer handler on " + path);
        var data = new PointerEventData(EventSystem.current);
        foreach (Component c in handlers)
            Guard(() => { if (down) ((IPointerDownHandler)c).OnPointerDown(data); else ((IPointerUpHandler)c).OnPointerUp(data); });
    }

    static void Send(string rest)
    {
        string[] a = rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length < 2) throw new CommandError("usage: send <path> <Method> [arg]");
        Find(a[0]).SendMessage(a[1], a.Length > 2 ? a[2] : null);
    }

    // ---- ui ----
    static void Panels(Transform t)
    {
        if (!t.gameObject.activeSelf) return;
        if (t.GetComponents<MonoBehaviour>().Any(m => m.enabled && m.GetType().Name.EndsWith("_UICtrl", StringComparison.Ordinal)))
        {
            Console.Out.WriteLine("[" + t.name + "]");
            Elements(t, t, ".");
            return;
        }
        foreach (Transform c in t) Panels(c);
    }

    static void Elements(Transform panel, Transform t, string path)
    {
        foreach (Behaviour c in t.GetComponents<Behaviour>())
        {
            if (!c.enabled) continue;
            switch (c)
            {
                case Text x: Console.Out.WriteLine("  " + path + ": " + Quote(x.text)); break;
                case TMP_Text x: Console.Out.WriteLine("  " + path + ": " + Quote(x.text)); break;
                case Slider x: Console.Out.WriteLine("  " + path + ": " + x.value.ToString("0.##", CultureInfo.InvariantCulture) + " (slider)"); break;
                case Button x: Console.Out.WriteLine("  " + path + " (button)" + (x.interactable ? "" : " (disabled)")); break;
                case Image x when x.fillSet: Console.Out.WriteLine("  " + path + ": " + x.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + " (fill)"); break;
            }
        }
        foreach (Transform c in t)
            if (c.gameObject.activeSelf) Elements(panel, c, t == panel ? c.name : path + "/" + c.name);
    }

    // One line per text: backslash, quote and line breaks escaped as in C#.
    static string Quote(string s) =>
        "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
}
