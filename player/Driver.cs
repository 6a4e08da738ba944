/*
 * Runs the game headless from text commands. Execute parses one line and turns it into a simulated
 * click, key press, touch, drag or broadcast. It then advances PlayerLoop by fixed 0.02 s frames,
 * so the game reacts before the next command. Objects are addressed by hierarchy path through
 * FindPath, which matches on the tail of a path and can pick among duplicates. Screen prints the
 * visible texts, buttons, scroll lists, characters and the aiming guide to the TextWriter given at
 * construction. Scenes must be registered, as the constructor does, before Load can build one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;

// The player's part: runs frames and hands typed commands to the game, printing what is on screen.
public class Driver
{
    /// <summary>
    /// Fixed step per simulated frame. Wait converts seconds with it, so Wait(1) runs 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;
    readonly TextWriter output;

    public Driver(TextWriter output)
    {
        this.output = output;
        // Registering here lets any Driver Load a scene by name straight after construction.
        Scenes.RegisterAll();
    }

    public void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // One frame runs after loading so the new scene's objects have run before the next command
        // reads them.
        Frames(1);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Frame(FrameTime);
    }

    public void Wait(float seconds)
    {
        // Rounds to the nearest whole frame but never runs fewer than one: Wait(0.01) gives 0.5,
        // which rounds to 0, so one frame still runs.
        Frames(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
    }

    static string PathOf(Transform t)
    {
        string path = t.name;
        // Prepends each ancestor's name to build a slash path from the root, e.g.
        // "Canvas/startSceneView/describe".
        for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
        return path;
    }

    // A path's tail is enough; "(Clone)" may be left out; "#n" picks the n-th of several matches.
    public static GameObject FindPath(string path)
    {
        // "#n" selects the n-th match, and slash is the first "/" after the "#". For
        // "list#2/label", hash is 4 and slash is 6.
        int n = 1, hash = path.IndexOf('#'), slash = hash < 0 ? -1 : path.IndexOf('/', hash);
        if (slash > 0)
        {
            // The indexed head is resolved first, then the remainder is looked up below it with
            // Transform.Find, which does no tail matching and no "#" handling.
            GameObject head = FindPath(path.Substring(0, slash));
            Transform rest = head == null ? null : head.transform.Find(path.Substring(slash + 1));
            return rest == null ? null : rest.gameObject;
        }
        // A "#" at position 0 is not read as an index, and a non-numeric suffix makes int.Parse
        // throw FormatException.
        if (hash > 0) { n = int.Parse(path.Substring(hash + 1)); path = path.Substring(0, hash); }
        // Prefixing "/" to both sides makes the tail match whole names: "Button" matches
        // "Canvas/Button" but not "Canvas/OkButton". Matches are ordered shallowest first, then by
        // sibling index, so "#1" is the shortest path.
        List<Transform> found = UnityEngine.Object.FindObjectsOfType<Transform>()
            .Where(t => ("/" + PathOf(t).Replace("(Clone)", "")).EndsWith("/" + path.Replace("(Clone)", "")))
            .OrderBy(t => PathOf(t).Length).ThenBy(t => t.GetSiblingIndex()).ToList();
        // Returns null when there are fewer than n matches.
        return found.Count >= n ? found[n - 1].gameObject : null;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // Runs one command line; returns false on quit.
    public bool Execute(string line)
    {
        // Runs of spaces collapse, so the words after the command are positional arguments. A
        // missing argument throws IndexOutOfRangeException, which Program reports as a bad
        // command.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with "#" are treated as comments and keep the loop
        // running.
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        GameObject target;
        switch (words[0])
        {
            case "click":
                target = FindPath(words[1]);
                Button button = target == null ? null : target.GetComponent<Button>();
                // A button scaled to zero counts as absent, so a hidden view cannot be clicked.
                if (button == null || !Shown(button)) { output.WriteLine("no button " + words[1]); return true; }
                button.OnPointerClick(new PointerEventData(EventSystem.current));
                Frames(1);
                break;
            case "key":
                // Key names are matched ignoring case, and an unknown name throws
                // ArgumentException.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                // The key is held for exactly one frame and released on the next, so code that
                // polls input sees the down and the up on separate frames.
                InputDriver.KeyDown(key);
                Frames(1);
                InputDriver.KeyUp(key);
                Frames(1);
                break;
            case "touch":
                Vector2 pos = new Vector2(Number(words[1]), Number(words[2]));
                InputDriver.Touch(pos, (TouchPhase)Enum.Parse(typeof(TouchPhase), words[3], true));
                Frames(1);
                break;
            case "drag":
                target = FindPath(words[1]);
                if (target == null) { output.WriteLine("no object " + words[1]); return true; }
                Drag(target, new Vector2(Number(words[2]), Number(words[3])));
                break;
            case "gui":
                // The rest of the line is rejoined with single spaces, so labels containing spaces
                // work but repeated spaces are lost.
                GUI.Click(string.Join(" ", words.Skip(1)));
                Frames(1);
                break;
            case "wait":
                Wait(Number(words[1]));
                break;
            case "pause":
            case "resume":
                // Both commands share one broadcast, and the bool argument is true only for
                // "pause".
                PlayerLoop.BroadcastAll("OnApplicationPause", words[0] == "pause");
                Frames(1);
                break;
            case "gizmos":
                // Gizmo drawing runs without advancing a frame.
                PlayerLoop.BroadcastAll("OnDrawGizmos");
                break;
            case "screen":
                Screen();
                break;
            case "quit":
                PlayerLoop.BroadcastAll("OnApplicationQuit");
                // Quit is the only command that returns false, which ends the command loop.
                return false;
            default:
                output.WriteLine("unknown command " + words[0]);
                break;
        }
        return true;
    }

    void Drag(GameObject target, Vector2 delta)
    {
        PointerEventData data = new PointerEventData(EventSystem.current);
        // The drag is split into ten equal steps of one frame each: "drag x 100 0" moves the
        // pointer by (10, 0) per step, 100 in total.
        data.delta = delta / 10;
        foreach (IBeginDragHandler h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
        for (int i = 0; i < 10; i++)
        {
            data.position += data.delta;
            foreach (IDragHandler h in target.GetComponents<IDragHandler>()) h.OnDrag(data);
            Frames(1);
        }
        foreach (IEndDragHandler h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        // After end-drag, another second of frames (about 50) runs before the command returns.
        Wait(1);
    }

    // A view hides itself by scaling to 0; what is hidden so is not on screen.
    static bool Shown(Component c) => c.transform.lossyScale.x != 0;

    public void Screen()
    {
        // The header names the active scene and the game time to two decimals in invariant
        // culture, so the output does not depend on the machine's locale.
        output.WriteLine("-- screen (" + SceneManager.ActiveSceneName + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s)");
        // Texts, buttons and scroll lists are filtered by Shown and sorted by full path, so the
        // listing order stays the same between runs.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(Shown).OrderBy(t => PathOf(t.transform)))
            output.WriteLine("text " + PathOf(text.transform) + ": " + text.text);
        foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>().Where(Shown).OrderBy(t => PathOf(t.transform)))
            output.WriteLine("button " + PathOf(b.transform) + (b.interactable && b.enabled ? "" : " (disabled)"));
        foreach (ScrollRect list in UnityEngine.Object.FindObjectsOfType<ScrollRect>().Where(Shown).OrderBy(l => PathOf(l.transform)))
            output.WriteLine(string.Format(CultureInfo.InvariantCulture, "list {0} content at ({1:0.00}, {2:0.00})",
                PathOf(list.transform), list.content.anchoredPosition.x, list.content.anchoredPosition.y));
        // Characters are listed without the Shown filter, in the order FindObjectsOfType returns
        // them.
        foreach (Character c in UnityEngine.Object.FindObjectsOfType<Character>())
        {
            Vector3 p = c.transform.position;
            output.WriteLine(string.Format(CultureInfo.InvariantCulture, "character {0} {1} at ({2:0.00}, {3:0.00}) blood {4:0}/{5:0}",
                c.CharacterType, c.name, p.x, p.y, c.Blood, c.MaxBlood));
            Image mark = c.transform.Find("body_skeleton/Canvas/HeadShot")?.GetComponent<Image>();
            // The head-shot mark is reported only when an Image exists at that child path, is
            // active in the hierarchy and is not fully transparent.
            if (mark != null && mark.gameObject.activeInHierarchy && mark.color.a > 0) output.WriteLine("head-shot mark on " + c.name);
        }
        // One line is printed per shown LineScript, so two shown guides print the line twice.
        foreach (LineScript line in UnityEngine.Object.FindObjectsOfType<LineScript>())
            if (line.IsShown) output.WriteLine("aiming guide shown");
    }
}
