// Stands in for the Unity engine, which can't be had here: objects, components, the frame loop,
// coroutines and 2D triggers, with no rendering. Host is the host program's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        internal Object Shallow() => (Object)MemberwiseClone();

        /// <summary>
        /// Only GameObjects are accepted here. A component argument throws InvalidCastException,
        /// whereas Unity copies the component's object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Copy((GameObject)(Object)original);

        /// <summary>
        /// A component argument throws here, whereas Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);

        public static Object FindObjectOfType(Type type) => Host.Components().FirstOrDefault(type.IsInstanceOfType);

        public static T[] FindObjectsOfType<T>() where T : Object => Host.Components().OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes. Unlike Unity, OnEnable and OnDisable are not called.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// Awake and OnEnable are never called in this stub. Unity calls Awake at once when the
        /// component is added to an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    // What a component shows in the host's listing is its ToString; empty when it holds nothing to show.
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public override string ToString() => "";
    }

    // Positions follow the parent by translation only; rotation and scale stay the object's own.
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 up
        {
            get
            {
                double a = localEulerAngles.z * Math.PI / 180;
                return new Vector3((float)-Math.Sin(a), (float)Math.Cos(a), 0);
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void SetParent(Transform p) => parent = p;

        public override string ToString() => position + (localScale.ToString() == "(1.00, 1.00, 1.00)" ? "" : $" scale {localScale}")
            + (localEulerAngles.z == 0 ? "" : $" angle {localEulerAngles.z:0.##}");
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)GetType().GetMethod(methodName, Host.Flags).Invoke(this, null);
            var c = new Host.Coroutine { owner = this, routine = routine };
            if (c.Step())
                Host.coroutines.Add(c);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.now;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is simulated, and any other button always reads false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    // The host program's side: scene builders, prefabs, the frame loop and the mouse.
    public static class Host
    {
        public const float FrameTime = 1f / 60, FixedStep = 0.02f;
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double now;
        static double fixedTime;
        static string pending;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static List<GameObject> Objects => scene.Where(g => g.activeInHierarchy).ToList();

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double wake;

            // Runs to the next yield; false once the routine has ended.
            public bool Step()
            {
                if (!routine.MoveNext())
                    return false;
                wake = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0) - 1e-6;
                return true;
            }
        }

        public static void RegisterScene(string name, Action build) => builders[name] = build;

        // A prefab is kept for Resources.Load and taken out of the scene.
        public static void RegisterPrefab(string name, GameObject prefab)
        {
            foreach (var t in prefab.GetComponentsInChildren<Transform>())
                scene.Remove(t.gameObject);
            prefabs[name] = prefab;
        }

        // Starts a new run in the named scene.
        public static void Open(string sceneName)
        {
            Time.timeScale = 1;
            now = fixedTime = 0;
            QuitRequested = AudioListener.pause = false;
            PlayerPrefs.values.Clear();
            Load(sceneName);
            EndOfFrame();
        }

        internal static void Load(string name)
        {
            if (!builders.ContainsKey(name))
                throw new ArgumentException($"scene '{name}' is not registered with the host");
            pending = name;
        }

        public static void Mouse(float x, float y, bool press, bool release)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = press;
            Input.up = release;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        // input is what the player does in this frame: it comes after Start and before Update.
        public static void Frame(Action input = null)
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= FixedStep - 1e-6; fixedTime -= FixedStep)
            {
                Call("FixedUpdate");
                Triggers();
            }
            input?.Invoke();
            Call("Update");
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner.gameObject.activeInHierarchy || !scene.Contains(c.owner.gameObject) || (now >= c.wake && !c.Step()))
                    coroutines.Remove(c);
            }
            Call("LateUpdate");
            Input.down = Input.up = false;
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (var t in destroyed.SelectMany(g => g.GetComponentsInChildren<Transform>()).ToList())
            {
                t.parent?.children.Remove(t);
                scene.Remove(t.gameObject);
            }
            destroyed.Clear();
            if (pending == null)
                return;
            SceneName = pending;
            pending = null;
            scene.Clear();
            coroutines.Clear();
            prefabs.Clear();
            touching.Clear();
            builders[SceneName]();
        }

        internal static IEnumerable<Component> Components() => Objects.SelectMany(g => g.components);

        static List<MonoBehaviour> Behaviours() => Components().OfType<MonoBehaviour>().ToList();

        static void Call(string method)
        {
            foreach (var b in Behaviours())
                Call(b, method);
        }

        // Lifecycle methods are private and found by name; an object switched off meanwhile gets no call.
        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, Flags);
            if (m != null && b.gameObject.activeInHierarchy)
                m.Invoke(b, Flags, null, args, null);
        }

        /// <summary>
        /// Only circle colliders are tested, no Rigidbody2D is needed, and only OnTriggerEnter2D is
        /// sent. Unity needs a Rigidbody2D on one of the two colliders and also sends
        /// OnTriggerStay2D and OnTriggerExit2D.
        /// </summary>
        static void Triggers()
        {
            var colliders = Components().OfType<CircleCollider2D>().ToList();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    var d = a.transform.position - b.transform.position;
                    if (Math.Sqrt(d.x * d.x + d.y * d.y) < a.radius + b.radius)
                        overlapping.Add((a, b));
                }
            foreach (var (a, b) in overlapping.Except(touching).ToList())
            {
                foreach (var s in a.gameObject.GetComponents<MonoBehaviour>())
                    Call(s, "OnTriggerEnter2D", b);
                foreach (var s in b.gameObject.GetComponents<MonoBehaviour>())
                    Call(s, "OnTriggerEnter2D", a);
            }
            touching = overlapping;
        }

        // A copy of the object with its children and components; references inside the copy point to the copy.
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Array array)
                        {
                            array = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array.GetValue(i) is Object o && map.ContainsKey(o))
                                    array.SetValue(map[o], i);
                            f.SetValue(c, array);
                        }
                        else if (value is ICollection)
                            f.SetValue(c, Activator.CreateInstance(f.FieldType, value));
                        else if (value is Object o && map.ContainsKey(o))
                            f.SetValue(c, map[o]);
                    }
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            g.SetActive(original.activeSelf);
            g.transform.parent = parent;
            g.transform.position = original.transform.position;
            g.transform.localScale = original.transform.localScale;
            g.transform.localEulerAngles = original.transform.localEulerAngles;
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.Shallow();
                k.gameObject = g;
                if (k is MonoBehaviour m)
                    m.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children)
                Clone(child.gameObject, g.transform, map);
            return g;
        }
    }
}
