// Stand-in for the Unity engine: objects, components, their lifecycle and the frame loop that a
// host drives with Engine.Step. Only what the scripts call is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        private static int nextId;
        private int id = ++nextId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID() {
            return id;
        }

        /// <summary>
        /// Calls OnDestroy on the object's components and on its children's; from then on they
        /// compare equal to null.
        /// </summary>
        public static void Destroy(GameObject obj) {
            if (obj is null || obj.destroyed) {
                return;
            }
            // Destruction takes effect at once, unlike Unity, which destroys the object after the
            // current Update loop, so there it still compares unequal to null until then.
            obj.destroyed = true;
            GameObject.all.Remove(obj);
            foreach (var child in obj.transform.children.ToArray()) {
                Destroy(child.gameObject);
            }
            foreach (var c in obj.components) {
                if (c.awake) {
                    c.Call("OnDestroy");
                }
                c.destroyed = true;
            }
            obj.transform.SetParent(null);
        }

        public static void DontDestroyOnLoad(GameObject target) {
            target.kept = true;
        }

        /// <summary>
        /// Copies original with its components (their fields copied) and its children under parent,
        /// and wakes the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) {
            // Copied fields still point at the original's objects and components, unlike Unity,
            // which points references inside the copied hierarchy at their copies.
            var copy = original.Copy(parent, original.name + "(Clone)");
            if (copy.activeInHierarchy) {
                copy.WakeTree();
            }
            return copy;
        }

        internal Object Clone() {
            var copy = (Object)MemberwiseClone();
            copy.id = ++nextId;
            return copy;
        }

        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object obj) {
            return obj != null;
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name) {
            this.name = name;
            transform = Add(new Transform());
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activating an object wakes its components and its active children's.
        /// </summary>
        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) {
                WakeTree();
            }
        }

        public T AddComponent<T>() where T : Component {
            var c = Add(Activator.CreateInstance<T>());
            if (activeInHierarchy) {
                c.Wake();
            }
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() {
            var own = GetComponent<T>();
            // Inactive children are searched too, unlike Unity's GetComponentInChildren, which by
            // default skips components on inactive objects.
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        private T Add<T>(T c) where T : Component {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal void WakeTree() {
            foreach (var c in components.ToArray()) {
                c.Wake();
            }
            foreach (var child in transform.children.ToArray()) {
                if (child.gameObject.activeSelf) {
                    child.gameObject.WakeTree();
                }
            }
        }

        internal GameObject Copy(Transform parent, string copyName) {
            var g = new GameObject(copyName) { activeSelf = activeSelf };
            g.transform.position = transform.position;
            g.transform.localScale = transform.localScale;
            g.transform.SetParent(parent);
            foreach (var c in components.Where(c => !(c is Transform))) {
                var copy = (Component)c.Clone();
                copy.awake = copy.started = false;
                g.Add(copy);
            }
            foreach (var child in transform.children) {
                child.gameObject.Copy(g.transform, child.gameObject.name);
            }
            return g;
        }
    }

    public class Component : Object {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return gameObject.GetComponentInChildren<T>();
        }

        /// <summary>
        /// Calls the lifecycle method of that name, public or private, on the type or a base type.
        /// </summary>
        internal object Call(string method) {
            for (var t = GetType(); t != null; t = t.BaseType) {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m != null) {
                    return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return null;
        }

        internal void Wake() {
            if (!awake && !destroyed) {
                awake = true;
                Call("Awake");
            }
            if (!destroyed && gameObject.activeInHierarchy && this is Behaviour b && b.enabled) {
                Call("OnEnable");
            }
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;

        internal bool running => this && enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine that can be handed to
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            Engine.Run(this, routine);
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent) {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    /// <summary>
    /// The host's side of the engine: Step runs one frame; Reset clears everything between tests.
    /// </summary>
    public static class Engine {
        private class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
            public int frame;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static int frame;

        internal static void Run(MonoBehaviour owner, IEnumerator body) {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) {
                routines.Add(r);
            }
        }

        private static bool Advance(Routine r) {
            if (!r.body.MoveNext()) {
                return false;
            }
            r.frame = frame;
            r.wakeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        /// <summary>
        /// Runs pending Starts, then every Update, then the coroutines that are due; the keys and
        /// touches set for this frame are then cleared.
        /// </summary>
        public static void Step(float deltaTime = 1f / 30) {
            frame++;
            // Every frame lasts exactly deltaTime, 1/30 s unless given, where Unity's frame time
            // varies from frame to frame.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started && b.running)) {
                b.started = true;
                if (b.Call("Start") is IEnumerator e) {
                    Run(b, e);
                }
            }
            foreach (var b in live.Where(b => b.started && b.running)) {
                b.Call("Update");
            }
            foreach (var r in routines.ToArray()) {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy || (r.frame < frame && Time.time >= r.wakeAt && !Advance(r))) {
                    routines.Remove(r);
                }
            }
            Input.keysDown.Clear();
            Input.touches.Clear();
        }

        public static void Reset() {
            foreach (var g in GameObject.all.ToArray()) {
                Object.Destroy(g);
            }
            routines.Clear();
            PlayerPrefs.DeleteAll();
            Input.keysDown.Clear();
            Input.touches.Clear();
            Social.localUser = new LocalUser();
            Time.time = 0;
        }
    }
}
