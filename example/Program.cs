/*
 * Runs the game from typed commands, one per line. Start registers the scenes, wraps each builder
 * so that every load prints "scene N" first, including loads the game asks for, and then loads the
 * first scene. Run turns a line into engine input, a move, a saved value or a report. Time passes
 * only in the Engine.Frame calls made by click, key and wait, so nothing happens between other
 * commands.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Plays the Unity player's part: builds the scenes, runs frames and takes a player's typed commands.
public static class Host
{
    public static TextWriter Out = Console.Out;

    public static void Main(string[] args)
    {
        // Scene 2 is loaded when no argument is given.
        Start(args.Length > 0 ? int.Parse(args[0]) : 2);
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start(int scene)
    {
        Scenes.Register();
        foreach (var s in Engine.scenes.Keys.ToList())
        {
            Action build = Engine.scenes[s];
            int index = s;
            Engine.scenes[s] = () => { Out.WriteLine("scene " + index); build(); };
        }
        Engine.Load(scene);
    }

    // Any object of the scene by name, active or not.
    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    static void Frames(float seconds)
    {
        // Seconds become whole frames: with frameLength 0.1, "wait 1" runs 10 frames and "wait
        // 0.04" runs none.
        for (int i = (int)Math.Round(seconds / Engine.frameLength); i > 0; i--) Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject o = w.Length > 1 ? Find(w[1]) : null;
        // Only click, move and show need the named object, which Find returns even when it is
        // inactive.
        if (w.Length > 1 && o == null && (w[0] == "click" || w[0] == "move" || w[0] == "show"))
        {
            Out.WriteLine("no object named " + w[1]);
            return;
        }
        KeyCode key;
        if (w[0] == "click" && w.Length == 2)
        {
            // The mouse goes down over the object for one frame, then one more frame shows the result.
            Camera cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
            // This is the screen point whose ray passes through the object's position, so the next
            // frame's raycast heads for the object.
            Engine.Click(cam.WorldToScreenPoint(o.transform.position));
            Frames(2 * Engine.frameLength);
        }
        else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out key))
        {
            Engine.Key(key, true);
            Engine.Frame();
            Engine.Key(key, false);
            Engine.Frame();
        }
        else if (w[0] == "move" && w.Length == 5)
            o.transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
        else if (w[0] == "wait" && w.Length == 2)
            Frames(float.Parse(w[1]));
        else if (w[0] == "pref" && w.Length == 3)
            PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
        else if (w[0] == "show" && w.Length == 2)
        {
            TextMesh text = o.GetComponent<TextMesh>();
            // Skip(1) drops the Transform, which every GameObject gets as its first component; for
            // example "Jet active (0.0, 50.0, 0.0) [frontRaycast, bottomRaycast]".
            Out.WriteLine(o.name + (o.activeInHierarchy ? " active " : " inactive ") + o.transform.position
                + (text ? " text \"" + text.text + "\"" : "") + " ["
                + string.Join(", ", o.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name + (Enabled(c) ? "" : " (off)"))) + "]");
        }
        else if (w[0] == "show" && w.Length == 1)
            Out.WriteLine("scene " + Application.loadedLevel + " timeScale " + Time.timeScale);
        else
            Out.WriteLine("unknown command: " + line);
    }

    static bool Enabled(Component c)
    {
        // Colliders report their own flag; components that are neither a Behaviour nor a Collider
        // count as on.
        return c is Behaviour ? ((Behaviour)c).enabled : !(c is Collider) || ((Collider)c).enabled;
    }
}
