// The host: the program that does Unity's part for the game on the engine stand-in in stubs/. It
// loads the first scene of the build list, runs frames and gives them input from commands, one a
// line, read from the file named as the argument or else from standard input. After the last line
// the program ends as Unity does on quit, saving PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
    static Vector3 mouse;

    public static int Main(string[] args)
    {
        using TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        try { Run(input); }
        catch (Exception e)
        {
            Engine.Log(e.ToString());
            return 1;
        }
        return 0;
    }

    public static void Run(TextReader input)
    {
        held.Clear();
        mouse = Vector3.zero;
        Engine.scenes = Scenes.List();
        Engine.Boot(Scenes.Resources);
        Frame();
        for (string line; !Engine.quit && (line = input.ReadLine()) != null;) Command(line);
        if (!Engine.quit) PlayerPrefs.Save();
    }

    /// <summary>One command line; a line after the game quit does nothing.</summary>
    public static void Command(string line)
    {
        string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length > 0 && !Engine.quit) Command(w);
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static int Count(string[] w, int i) => w.Length > i ? int.Parse(w[i]) : 1;

    /// <summary>One frame with this input. A scene loaded at its end gets its first frame too, as
    /// Unity shows a new scene before the player can act on it; that frame has no input.</summary>
    static void Frame(bool mouseButton = false, Touch[] touches = null, Action physics = null)
    {
        if (Engine.quit) return;
        int loads = Engine.loads;
        Input.Set(mouse, mouseButton, held, touches ?? new Touch[0]);
        Engine.Frame(physics);
        if (Engine.loads == loads || Engine.quit) return;
        Input.Set(mouse, false, new KeyCode[0]);
        Engine.Frame();
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                for (int i = Count(w, 1); i > 0; i--) Frame();
                break;
            case "press":
                Press(w[1]);
                break;
            case "tap":
                mouse = new Vector3(F(w[1]), F(w[2]), 0);
                Frame(true, new[] { new Touch { position = mouse, phase = TouchPhase.Began } });
                Frame(false, new[] { new Touch { position = mouse, phase = TouchPhase.Ended } });
                break;
            case "touch":
                var touches = new List<Touch>();
                for (int i = 1; i + 2 < w.Length; i += 3)
                    touches.Add(new Touch { position = new Vector2(F(w[i]), F(w[i + 1])), phase = Enum.Parse<TouchPhase>(w[i + 2]) });
                Frame(false, touches.ToArray());
                break;
            case "mouse":
                mouse = new Vector3(F(w[1]), F(w[2]), 0);
                Frame(w[3] != "up");
                break;
            case "key":
                held.Add(Enum.Parse<KeyCode>(w[1]));
                Frame();
                held.Remove(Enum.Parse<KeyCode>(w[1]));
                Frame();
                break;
            case "hold":
                held.Add(Enum.Parse<KeyCode>(w[1]));
                for (int i = Count(w, 2); i > 0; i--) Frame();
                held.Remove(Enum.Parse<KeyCode>(w[1]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(F(w[1]), 0, 0);
                break;
            case "collide":
                Collide(w[1], w.Length > 2 ? int.Parse(w[2]) : 0);
                break;
            case "trigger":
                Trigger(w[1], w[2], w[3], Count(w, 4));
                break;
            case "scene":
                Application.LoadLevel(w[1]);
                Frame();
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.All) Engine.Log($"{p.Key} = {p.Value}");
                break;
            default:
                Engine.Log("unknown command " + w[0]);
                break;
        }
    }

    /// <summary>A click on the uGUI button of the active object; a button without its graphic cannot be hit.</summary>
    static void Press(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        Image image = go == null ? null : go.GetComponent<Image>();
        if (button == null) Engine.Log($"press {name}: no active button");
        else if (!button.enabled || image != null && !image.enabled) Engine.Log($"press {name}: the button is disabled");
        else button.onClick.Invoke();
        Frame();
    }

    static GameObject Bus() => GameObject.FindGameObjectWithTag("Player");

    /// <summary>The bus meets an object of that tag: enter with one contact, stay on each of N frames, exit.</summary>
    static void Collide(string tag, int stays)
    {
        GameObject bus = Bus();
        if (bus == null) { Engine.Log("collide: no bus"); return; }
        GameObject other = GameObject.FindGameObjectWithTag(tag) ?? new GameObject(tag) { tag = tag };
        var hit = new Collision(other, new ContactPoint { point = other.transform.position, normal = Vector3.up });
        Frame(physics: () => { if (bus) Engine.SendPhysics(bus, "OnCollisionEnter", hit); });
        for (int i = 0; i < stays; i++) Frame(physics: () => { if (bus) Engine.SendPhysics(bus, "OnCollisionStay", hit); });
        Frame(physics: () => { if (bus) Engine.SendPhysics(bus, "OnCollisionExit", hit); });
    }

    /// <summary>The trigger object gets OnTriggerEnter, Stay or Exit with a part of the bus as the other collider, once a frame.</summary>
    static void Trigger(string objectName, string phase, string partName, int count)
    {
        GameObject target = GameObject.Find(objectName), bus = Bus();
        GameObject part = bus == null ? null : bus.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == partName);
        if (target == null || part == null) { Engine.Log($"trigger: no {(target == null ? objectName : partName)}"); return; }
        string message = "OnTrigger" + char.ToUpper(phase[0]) + phase.Substring(1);
        Collider other = part.GetComponent<Collider>();
        for (int i = 0; i < count; i++) Frame(physics: () => { if (target) Engine.SendPhysics(target, message, other); });
    }

    /// <summary>What is on the screen: each active object with something visible, then what OnGUI drew.</summary>
    static void Show()
    {
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            var parts = new List<string>();
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Button button = go.GetComponent<Button>();
            GUITexture tex = go.GetComponent<GUITexture>();
            Animator animator = go.GetComponent<Animator>();
            AudioSource audio = go.GetComponent<AudioSource>();
            if (text != null && text.enabled) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
            if (button != null) parts.Add(button.enabled && (image == null || image.enabled) ? "button" : "button (disabled)");
            else if (image != null && image.enabled) parts.Add("image");
            if (tex != null && tex.enabled && tex.color.a > 0) parts.Add("texture " + tex.GetScreenRect());
            if (animator != null && animator.lastTrigger != null) parts.Add("animator " + animator.lastTrigger);
            if (audio != null && audio.isPlaying) parts.Add("playing " + audio.clip.name);
            if (parts.Count > 0) Engine.Log(go.name + ": " + string.Join(", ", parts));
        }
        foreach (string drawn in GUI.drawn) Engine.Log("gui " + drawn);
    }
}
