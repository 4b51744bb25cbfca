// Stand-in for the Unity engine, not Unity itself: only the members the game's scripts (and the host
// that builds its scenes) call, each doing what Unity does with it. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // False when null or destroyed, as in Unity.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        // Copies a GameObject with its components' field values and its children.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and any other object fails the cast. Unity can
            // also be given a single component, and then copies it along with its GameObject.
            GameObject copy = Clone((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name) { tag = o.tag, active = o.active };
            c.transform.position = o.transform.position;
            c.transform.rotation = o.transform.rotation;
            c.transform.parent = parent;
            foreach (Component comp in o.components.Where(k => !(k is Transform)))
            {
                var n = (Component)Activator.CreateInstance(comp.GetType());
                // Every field is copied, private ones too, and references to the original's own
                // objects keep pointing at the original. Unity copies serialized fields and points
                // such references at the matching parts of the copy.
                for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Engine.AnyInstance | System.Reflection.BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(comp));
                if (n is MonoBehaviour) ((MonoBehaviour)n).started = false;
                c.Add(n);
            }
            foreach (Transform child in o.transform.children.ToArray()) Clone(child.gameObject, c.transform);
            return c;
        }

        // Removes a GameObject and its children at the end of the frame.
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Add(transform);
            Engine.objects.Add(this);
        }

        internal void Add(Component c) { c.gameObject = this; components.Add(c); }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new() { var c = new T(); Add(c); return c; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        // Calls the method on each script of this object and its parents.
        public void SendMessageUpwards(string methodName)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                received |= Engine.Send(t.gameObject, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        /// <summary>
        /// A tag that no object has gives null here, with no check that the tag is defined, unlike
        /// Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        // This object's component, else the first among its active children.
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!gameObject.activeInHierarchy) return null;
            T own = GetComponent<T>();
            if (own) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.GetComponentInChildren<T>();
                if (found) return found;
            }
            return null;
        }
    }

    public class Transform : Component
    {
        Vector3 pos;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Rotation is per object: turning a parent neither turns nor moves its children, unlike
        /// Unity, where children follow their parent's rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        // Setting the position moves the children by the same offset.
        public Vector3 position
        {
            get { return pos; }
            set
            {
                Vector3 offset = value - pos;
                pos = value;
                foreach (Transform child in children) child.position = child.position + offset;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the named method as a coroutine: at once up to its first yield, then on later frames.
        public void StartCoroutine(string methodName)
        {
            if (Engine.Method(this, methodName) == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return;
            }
            var routine = new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName) };
            if (routine.steps != null && routine.Step()) Engine.routines.Add(routine);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
