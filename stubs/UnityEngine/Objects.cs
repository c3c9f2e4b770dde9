// Stand-in for the Unity engine: objects, components, behaviours and the frame loop that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ((bool)a == false && (bool)b == false) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b ? this == b : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (o) Engine.toDestroy.Add(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            go.transform.root.gameObject.scene = Engine.KeptScene;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var go = Engine.Clone(original as GameObject ?? (original as Component).gameObject, parent);
            return original is GameObject ? go as T : go.GetComponent(original.GetType()) as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only the position is applied. The rotation is ignored here, while Unity also sets
            // the clone's rotation.
            var clone = Instantiate(original, (Transform)null);
            (clone as GameObject ?? (clone as Component).gameObject).transform.position = position;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal int scene;
        internal bool awoken;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Outside a scene build BuildingScene is NoScene, so an object made at runtime belongs
            // to no scene. GameObject.Find and Visible skip it and a scene load leaves it in
            // place, whereas Unity puts every new object into the active scene.
            scene = Engine.BuildingScene;
            // Every object gets a RectTransform here, even outside a Canvas; Unity gives a new
            // GameObject a plain Transform.
            components.Add(new RectTransform { gameObject = this });
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => this && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var before = Engine.Tree(this).Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (value) Engine.Activate(this);
            else foreach (var g in before) Engine.Deactivated(g);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c));

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Components added to an object that was never woken, such as one made with new
            // outside a scene build, get no Awake here, and their behaviours never get Start or
            // Update. Unity wakes them on AddComponent whenever the object is active.
            if (awoken && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.InLoadedScene);

        internal bool InLoadedScene => transform.root.gameObject.scene is var s && (s == SceneManagement.SceneManager.activeIndex || s == Engine.KeptScene);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// position is a plain field that no parent affects, and SetParent ignores
        /// worldPositionStays. In Unity, position is in world space and moves with the parent.
        /// </summary>
        public Vector3 position;

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root => parentT == null ? this : parentT.root;

        public void SetParent(Transform p, bool worldPositionStays)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// The vector is added as it is, on world axes, while Unity's Translate moves along the
        /// object's own rotated axes by default.
        /// </summary>
        public void Translate(Vector3 v) => position = position + v;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchorMin, anchorMax = new Vector2(1, 1), sizeDelta;

        /// <summary>
        /// The size is stored as sizeDelta whatever the anchors are. Unity subtracts the span the
        /// anchors cover of the parent, so the two agree only where anchorMin equals anchorMax.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta.x = size; else sizeDelta.y = size;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        internal readonly List<(double at, string method)> invokes = new List<(double, string)>();
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine();
            c.stack.Push(routine);
            routines.Add(c);
            Engine.Step(this, c);
            return c;
        }

        /// <summary>
        /// This also clears pending Invokes, while Unity's StopAllCoroutines leaves Invoke calls to
        /// run.
        /// </summary>
        public void StopAllCoroutines() { routines.Clear(); invokes.Clear(); }

        public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));
    }

    /// <summary>The player loop: scenes' objects, frames, input and the end-of-frame work.</summary>
    public static class Engine
    {
        public const int KeptScene = -1, NoScene = -2;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static int BuildingScene = NoScene;
        internal static bool building;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The active objects of the loaded scenes, as a player sees them.</summary>
        public static IEnumerable<GameObject> Visible => objects.Where(g => g.activeInHierarchy && g.InLoadedScene).ToList();
        public static bool QuitRequested { get; internal set; }
        public static Action<string> OpenedUrl = u => Console.WriteLine("open " + u);

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

        static IEnumerable<MonoBehaviour> Awake => objects.ToList().Where(g => g.activeInHierarchy && g.awoken)
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        static IEnumerable<MonoBehaviour> Live => Awake.Where(b => b.enabled && b);

        /// <summary>Makes a template object, outside every scene, to be instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var keep = BuildingScene;
            BuildingScene = NoScene;
            var g = new GameObject(name);
            BuildingScene = keep;
            g.activeSelf = false;
            return g;
        }

        internal static void Log(Exception e) => Console.Error.WriteLine((e is TargetInvocationException t ? t.InnerException : e).ToString());

        internal static void Call(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null) return;
            // The return value is dropped, so a Start or Awake declared as IEnumerator never runs
            // its body here; Unity runs such a Start as a coroutine.
            try { m.Invoke(c, args); } catch (Exception e) { Log(e); }
        }

        internal static void Wake(Component c)
        {
            Call(c, "Awake");
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void Activate(GameObject root)
        {
            if (building) return;
            foreach (var g in Tree(root).Where(g => g.activeInHierarchy).ToList())
            {
                var first = !g.awoken;
                g.awoken = true;
                foreach (var c in g.components.ToList())
                {
                    if (first) Call(c, "Awake");
                    if (c is Behaviour b && b.enabled && g.activeInHierarchy) Call(c, "OnEnable");
                }
            }
        }

        internal static void Deactivated(GameObject g)
        {
            foreach (var b in g.components.OfType<Behaviour>().ToList())
            {
                if (b is MonoBehaviour m) m.StopAllCoroutines();
                if (b.enabled && g.awoken) Call(b, "OnDisable");
            }
        }

        /// <summary>Builds a scene: objects made in build belong to it and wake once it is built.</summary>
        internal static void Build(int scene, Action build)
        {
            BuildingScene = scene;
            building = true;
            var from = objects.Count;
            try { build(); } catch (Exception e) { Log(e); }
            building = false;
            BuildingScene = NoScene;
            foreach (var g in objects.Skip(from).Where(g => g.transform.parent == null).ToList()) Activate(g);
        }

        internal static void Step(MonoBehaviour owner, Coroutine c)
        {
            try
            {
                while (c.stack.Count > 0 && !c.done)
                {
                    if (c.waiting != null && !c.waiting()) return;
                    c.waiting = null;
                    var top = c.stack.Peek();
                    if (!top.MoveNext()) { c.stack.Pop(); continue; }
                    switch (top.Current)
                    {
                        case IEnumerator inner: c.stack.Push(inner); break;
                        case Coroutine other: c.waiting = () => other.done || other.stack.Count == 0; return;
                        case CustomYieldInstruction y: c.waiting = () => !y.keepWaiting; return;
                        case AsyncOperation op: c.waiting = () => op.isDone; return;
                        default: { var f = Time.frameCount; c.waiting = () => Time.frameCount > f; return; }
                    }
                }
            }
            catch (Exception e) { Log(e); c.stack.Clear(); }
            c.done = true;
            owner.routines.Remove(c);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var keep = BuildingScene;
            BuildingScene = parent == null ? SceneManagement.SceneManager.activeIndex : NoScene;
            var copy = CloneTree(original, map);
            BuildingScene = keep;
            // Fields that are arrays get a remapped copy, but a List field keeps the very list of
            // the original. Unity gives the clone its own list with its references remapped.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                foreach (var f in Fields(c.GetType()))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
                    {
                        var na = (Array)a.Clone();
                        for (var i = 0; i < na.Length; i++) if (na.GetValue(i) is object e && map.TryGetValue(e, out var ne)) na.SetValue(ne, i);
                        f.SetValue(c, na);
                    }
                    else if (v is Events.UnityEventBase ev) f.SetValue(c, ev.Copy());
                }
            copy.transform.SetParent(parent, false);
            // The clone's root is always made active here, while Unity copies the original's
            // active state.
            copy.activeSelf = true;
            Activate(copy);
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type t) => t == typeof(Component) || t == null ? Enumerable.Empty<FieldInfo>() :
            t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
             .Where(f => !f.IsInitOnly).Concat(Fields(t.BaseType));

        static GameObject CloneTree(GameObject g, Dictionary<object, object> map)
        {
            var copy = new GameObject(g.name + "(Clone)") { activeSelf = g.activeSelf };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.position = g.transform.position;
            foreach (var c in g.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                // Every field that is not readonly is copied, private ones too, while Unity copies
                // only serialized fields and leaves the rest at their defaults.
                foreach (var f in Fields(c.GetType())) f.SetValue(n, f.GetValue(c));
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in g.transform)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.name = child.gameObject.name;
                cc.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Runs one frame: Start, Update, coroutines and Invokes, then the end-of-frame work.</summary>
        public static void Frame()
        {
            Time.Tick();
            Input.BeginFrame();
            foreach (var b in Live.Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            // No LateUpdate or FixedUpdate is ever called here, unlike Unity's frame.
            foreach (var b in Live.Where(b => b.started).ToList()) if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            // Coroutines and Invokes go on while a behaviour is disabled; they stop with its object.
            foreach (var b in Awake.Where(b => b).ToList())
            {
                foreach (var c in b.routines.ToList()) Step(b, c);
                foreach (var inv in b.invokes.Where(i => i.at <= Time.time).ToList())
                {
                    b.invokes.Remove(inv);
                    var m = b.GetType().GetMethod(inv.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    try { m?.Invoke(b, null); } catch (Exception e) { Log(e); }
                }
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (var o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            SceneManagement.SceneManager.LoadPending();
            Input.EndFrame();
        }

        /// <summary>
        /// A component destroyed on its own is only removed. No OnDisable or OnDestroy runs for it,
        /// while Unity calls both.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var t in Tree(g).Reverse().ToList())
                {
                    if (t.activeInHierarchy) Deactivated(t);
                    // OnDestroy runs here even on objects that were never active or woken; Unity
                    // calls it only on objects that have been active.
                    foreach (var c in t.components) { Call(c, "OnDestroy"); c.destroyed = true; }
                    t.destroyed = true;
                    objects.Remove(t);
                }
                g.transform.SetParent(null, false);
            }
            else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }

        /// <summary>Runs frames for the given real seconds.</summary>
        public static void Run(double seconds)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            do { Frame(); System.Threading.Thread.Sleep(10); } while (DateTime.UtcNow < end && !QuitRequested);
        }

        /// <summary>Removes every object, kept ones too, as a new start of the player does.</summary>
        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            toDestroy.Clear();
            QuitRequested = false;
            EventSystems.EventSystem.current.SetSelectedGameObject(null);
            SceneManagement.SceneManager.activeIndex = NoScene;
        }
    }
}
