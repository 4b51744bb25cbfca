// Stand-in for the Unity engine: input, time, levels, saved values and the log, and Engine, the part
// the Unity player plays: it runs frames and builds the host's scenes by index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }
    public enum RuntimePlatform { Android = 11 }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode keyDown, keyUp;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
    }

    public static class Application
    {
        /// <summary>
        /// This is always Android, whatever the program runs on, unlike Unity, which reports the
        /// actual platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get; internal set; }

        // At the end of the frame the scene's objects go and the scene of that index is built.
        public static void LoadLevel(int index) { Engine.nextLevel = index; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame counts as exactly frameLength seconds, scaled, unlike Unity's measured frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return Engine.frameLength * timeScale; } }
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory and are lost when the program exits, unlike Unity, which
        /// saves them.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 480;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        /// <summary>
        /// This draws nothing; Unity shows the ray in the editor's scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static float frameLength = 0.1f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        internal static int? nextLevel;
        static int frameCount;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        // Input for the next frame: the mouse button going down at a screen point, a key down or up.
        public static void Click(Vector3 screenPoint) { Input.mousePosition = screenPoint; Input.mouseDown = true; }
        public static void Key(KeyCode key, bool down) { if (down) Input.keyDown = key; else Input.keyUp = key; }

        // Destroys the scene's objects and builds the scene of that index.
        public static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray()) Kill(o);
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            Action build;
            if (scenes.TryGetValue(index, out build)) build();
            else Debug.LogError("Level " + index + " couldn't be loaded");
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Triggers();
            RaycastHit hit;
            Camera cam = Camera.main;
            if (Input.mouseDown && cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
                Send(hit.collider.gameObject, "OnMouseDown");
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frameCount && Time.time >= r.until && !r.Step()) routines.Remove(r);
            }
            Each("LateUpdate");
            // Only GameObjects are removed here; a component passed to Destroy stays on its
            // object, unlike Unity, which removes it.
            foreach (Object o in doomed.ToArray()) if (o is GameObject) Kill((GameObject)o);
            doomed.Clear();
            Input.mouseDown = false;
            Input.keyDown = Input.keyUp = KeyCode.None;
            if (nextLevel.HasValue)
            {
                int level = nextLevel.Value;
                nextLevel = null;
                Load(level);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
        }

        // OnTriggerEnter to both objects when two active colliders start to overlap and one is a trigger.
        static void Triggers()
        {
            List<Collider> all = Collider.Active();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any overlap with a trigger counts here, with no Rigidbody needed, unlike
                    // Unity, which sends trigger messages only when one of the two has a
                    // Rigidbody. OnTriggerStay and OnTriggerExit are never sent.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    var pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        internal static void Kill(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToArray()) Kill(child.gameObject);
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            o.transform.parent = null;
            objects.Remove(o);
        }

        internal static MethodInfo Method(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            return null;
        }

        // Calls the named method, if the script has it; an exception is logged and the frame goes on, as in Unity.
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = Method(target, name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Log(e.InnerException); return null; }
        }

        static void Log(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }

        // Calls the method on every script of the object that has it; true when one did.
        internal static bool Send(GameObject o, string name, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
                if (Method(b, name) != null) { received = true; Call(b, name, args); }
            return received;
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal float until;
            internal int frame;

            // Runs to the next yield; false when the coroutine has ended.
            internal bool Step()
            {
                frame = frameCount;
                try
                {
                    if (!steps.MoveNext()) return false;
                }
                catch (Exception e) { Log(e); return false; }
                var wait = steps.Current as WaitForSeconds;
                until = Time.time + (wait == null ? 0 : wait.seconds);
                return true;
            }
        }
    }
}
