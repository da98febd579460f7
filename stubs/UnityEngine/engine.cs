// Stand-in for the Unity engine: objects, components, transforms and the frame loop that drives the
// scripts. The host (example/, tests/) registers its scene builders in engine.scenes and calls engine.run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool is_gone => destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = (object)a == null || a.is_gone, b_null = (object)b == null || b.is_gone;
            return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroy acts at once here, where Unity waits until the end of the frame, so the object
        /// compares equal to null within the same frame. A Component passed in is ignored because
        /// the cast gives null, whereas Unity removes that component.
        /// </summary>
        public static void Destroy(Object obj, float delay = 0)
        {
            if (delay > 0) engine.later.Add((obj as GameObject, engine.clock + delay));
            else engine.destroy(obj as GameObject);
        }

        /// <summary>Clones the object with its components and children into the scene, active.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = engine.clone(original, null, copies);
            // The copy is forced active here, whereas Unity's clone of an inactive object stays
            // inactive.
            copy.active_self = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (object c in copies.Values)
                if (c is Component component && !(c is Transform)) engine.point_at_copies(component, copies);
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject g in engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }
        public static T FindObjectOfType<T>() where T : Component
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active_self = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            engine.objects.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => active_self;
        public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Switching an object on only sets the flag, so its OnEnable runs at the start of the next
        /// frame; Unity calls OnEnable inside SetActive.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value && activeInHierarchy) engine.disable(this);
            active_self = value;
        }
        /// <summary>
        /// This stub never calls Awake, and OnEnable and Start wait for the next frame, whereas
        /// Unity calls Awake and OnEnable inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }
        /// <summary>The object itself first, then its parents.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in engine.objects)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started, enabled_called;
        internal override bool is_gone => gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component copy_to(GameObject g)
        {
            // MemberwiseClone copies every field, including private state, whereas Unity's
            // Instantiate copies only serialized fields.
            Component c = (Component)MemberwiseClone();
            c.gameObject = g;
            c.started = c.enabled_called = false;
            return c;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs up to the first yield at once; the rest runs in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            engine.step(c);
            return c;
        }
        public void Invoke(string method, float delay) => engine.invokes.Add((this, method, engine.clock + delay));
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resume_at;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Positions and rotations are composed through the parents; scale is not.</summary>
    public class Transform : Component
    {
        Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Keeps the local values, so a child set up under its parent stays where it was put.</summary>
        public Transform parent
        {
            get => parent_;
            // Unity's parent setter keeps the world position and changes the local one; this
            // setter keeps the local values instead.
            set { parent_?.children.Remove(this); parent_ = value; value?.children.Add(this); }
        }
        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition;
            set => localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
        }
        public Quaternion rotation
        {
            get => parent_ == null ? localRotation : parent_.rotation * localRotation;
            set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void LookAt(Vector3 point) => rotation = Quaternion.look(point - position);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime => 0.02f;
        internal static bool in_fixed;
        internal static float frame_delta;
        /// <summary>Inside FixedUpdate it is the fixed step, as in the engine.</summary>
        public static float deltaTime => in_fixed ? fixedDeltaTime : frame_delta;
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>The scene loads at the end of the frame.</summary>
            public static void LoadScene(string name) => engine.pending_scene = name;
        }
    }

    public static class engine
    {
        /// <summary>One builder for each scene name, registered by the host.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static string pending_scene;
        internal static double clock, fixed_clock;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(GameObject target, double at)> later = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs frames at 60 fps.</summary>
        public static void run(int frames)
        {
            for (int f = 0; f < frames; f++)
            {
                double delta = Time.timeScale / 60.0;
                clock += delta;
                Time.frame_delta = (float)delta;
                // OnEnable and Start run in one pass per script, so an earlier script's Start can
                // run before a later script's OnEnable. Unity runs OnEnable for every object in a
                // loaded scene before any Start.
                foreach (MonoBehaviour b in behaviours())
                {
                    if (!b.enabled_called && live(b)) { b.enabled_called = true; call(b, "OnEnable"); }
                    if (!b.started && live(b)) { b.started = true; call(b, "Start"); }
                }
                while (fixed_clock + 0.02 <= clock + 1e-9)
                {
                    fixed_clock += 0.02;
                    Time.in_fixed = true;
                    foreach (MonoBehaviour b in behaviours()) call(b, "FixedUpdate");
                    Physics2D.step();
                    Time.in_fixed = false;
                }
                foreach (MonoBehaviour b in behaviours()) call(b, "Update");
                foreach (Coroutine c in coroutines.ToArray())
                    if (c.resume_at <= clock + 1e-9) step(c);
                foreach (var i in invokes.ToArray())
                    if (i.at <= clock + 1e-9 && invokes.Remove(i) && live(i.owner)) call(i.owner, i.method);
                foreach (var d in later.ToArray())
                    if (d.at <= clock + 1e-9 && later.Remove(d)) destroy(d.target);
                if (pending_scene != null) load();
            }
        }

        static void load()
        {
            foreach (GameObject g in objects.ToArray()) destroy(g);
            coroutines.Clear(); invokes.Clear(); later.Clear();
            scene = pending_scene;
            pending_scene = null;
            Console.WriteLine("scene \"" + scene + "\" loaded");
            scenes[scene]();
        }

        static bool live(Component c) => !c.is_gone && c.gameObject.activeInHierarchy;

        static MonoBehaviour[] behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

        /// <summary>Calls a script's method by name; an exception is printed and the frame goes on.</summary>
        internal static void call(MonoBehaviour b, string name, params object[] args)
        {
            if (!live(b) || (name != "OnEnable" && name != "Start" && !b.started)) return;
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(b, args); }
            catch (TargetInvocationException e) { report(b, name, e.InnerException); }
        }

        static void report(MonoBehaviour b, string name, Exception e) =>
            Console.WriteLine(e.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.Message);

        internal static void step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!live(c.owner)) return;
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e) { report(c.owner, "coroutine", e); return; }
            // A yield of null resumes later in the same frame when the coroutine was started from
            // Start or Update, not in the next frame as in Unity. Any other yielded value, a
            // nested coroutine included, waits no time.
            c.resume_at = clock + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            coroutines.Add(c);
        }

        /// <summary>OnDisable for the object and its children; their coroutines and invokes stop.</summary>
        internal static void disable(GameObject g)
        {
            foreach (Component c in g.components)
                if (c is MonoBehaviour b)
                {
                    coroutines.RemoveAll(r => r.owner == b);
                    invokes.RemoveAll(i => i.owner == b);
                    if (b.enabled_called) { call(b, "OnDisable"); b.enabled_called = false; }
                }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.active_self) disable(t.gameObject);
        }

        /// <summary>
        /// OnDestroy is never called here, unlike in Unity.
        /// </summary>
        internal static void destroy(GameObject g)
        {
            if (g == null) return;
            if (g.activeInHierarchy) disable(g);
            foreach (Transform t in g.transform.children.ToArray()) destroy(t.gameObject);
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static GameObject clone(GameObject g, Transform parent, Dictionary<object, object> copies)
        {
            // The copy keeps the original's name, whereas Unity adds "(Clone)".
            GameObject c = new GameObject(g.name) { tag = g.tag, layer = g.layer, active_self = g.active_self };
            c.transform.parent = parent;
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            c.transform.localScale = g.transform.localScale;
            copies[g] = c;
            copies[g.transform] = c.transform;
            foreach (Component k in g.components)
                if (!(k is Transform)) c.components.Add((Component)(copies[k] = k.copy_to(c)));
            foreach (Transform t in g.transform.children) clone(t.gameObject, c.transform, copies);
            return c;
        }

        /// <summary>References to the original's own parts point at the copy's, as the engine does.</summary>
        internal static void point_at_copies(Component c, Dictionary<object, object> copies)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value != null && copies.TryGetValue(value, out object copy)) f.SetValue(c, copy);
                    else if (value is Object[] array)
                    {
                        Object[] changed = (Object[])array.Clone();
                        for (int i = 0; i < changed.Length; i++)
                            if (changed[i] is object o && copies.TryGetValue(o, out object e)) changed[i] = (Object)e;
                        f.SetValue(c, changed);
                    }
                }
        }
    }
}
