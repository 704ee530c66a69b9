// Stand-in for the Unity engine (UnityEngine): the player loop, messages, Invoke, coroutines, scenes,
// scaled time and input. Engine is the host's side: it lists the build scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;
        internal static double now;
        static int frame;
        internal static int activeScene = -1;
        internal static int pendingLoad = -1;

        /// <summary>The build scenes in order: a name and the code that builds the scene.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        internal class Pending
        {
            public MonoBehaviour owner; public string method; public double at;
            public Pending(MonoBehaviour owner, string method, float delay) { this.owner = owner; this.method = method; at = now + delay; }
        }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; public int frame; }

        /// <summary>Empties the world: no scene, no objects, time at zero (tests start here).</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
            now = 0; frame = 0; activeScene = -1; pendingLoad = -1;
            Time.timeScale = 1; AudioListener.volume = 1; Application.quitRequested = false;
            Input.Clear();
        }

        /// <summary>Loads a build scene now, as Unity does at startup.</summary>
        public static void Load(int index) { pendingLoad = index; EndOfFrame(); }

        /// <summary>Runs the frames that fit in the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0 && !Application.quitRequested; i--) Frame();
        }

        /// <summary>The scene object with this name, or its copy "name(Clone)".</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy)
                ?? objects.FirstOrDefault(g => g.name == name + "(Clone)" && g.activeInHierarchy)
                ?? objects.FirstOrDefault(g => g.name == name);
        }

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>Takes a template out of the scene: it gets no messages until instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (var g in Tree(go)) objects.Remove(g);
            return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children.ToArray()) foreach (var g in Tree(c.gameObject)) yield return g;
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts a fixed 0.02 s times timeScale in this stub, whereas Unity
            // measures each frame's real duration.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Live()) if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            foreach (var p in invokes.Where(p => p.at <= now + 1e-6).OrderBy(p => p.at).ToList())
                if (invokes.Remove(p) && p.owner && !Call(p.owner, p.method))
                    Debug.Log("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
            foreach (var b in Live()) if (b.started && Runs(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && now + 1e-6 >= r.at) Step(r);
            }
            if (Time.timeScale > 0) Physics.Step();
            EndOfFrame();
            Input.Clear();
        }

        static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        static List<Behaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>()
                .Where(b => b.enabled && b.awoken).ToList();
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.Where(d => d.at <= now + 1e-6).ToList()) { doomed.Remove(d); Kill(d.target); }
            if (pendingLoad < 0) return;
            int index = pendingLoad;
            pendingLoad = -1;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
            var before = objects.ToList();
            activeScene = index;
            loading = true;
            try { scenes[index].build(); } finally { loading = false; }
            foreach (var g in objects.Except(before).Where(g => g.transform.parent == null).ToList()) Activate(g);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            doomed.Add((obj, now + t));
        }

        static void Kill(Object obj)
        {
            if (!obj) return;
            var go = (GameObject)obj;
            go.transform.SetParent(null, false);
            foreach (var g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (var comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<Behaviour>().ToList()) Wake(b);
            foreach (var child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            var m = Method(owner.GetType(), name);
            if (m == null) { Debug.Log("Coroutine '" + name + "' couldn't be started!"); return; }
            var r = new Routine { owner = owner, steps = (IEnumerator)m.Invoke(owner, null) };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) { routines.Remove(r); return; }
                r.frame = frame;
                r.at = r.steps.Current is WaitForSeconds w ? now + w.seconds : now;
            }
            catch (Exception e) { routines.Remove(r); LogError(e, r.owner, "coroutine"); }
        }

        internal static void Send(GameObject go, string name, object value, bool requireReceiver)
        {
            if (!go.activeInHierarchy) return;
            bool found = false;
            foreach (var b in go.components.OfType<Behaviour>().ToList()) found |= Call(b, name, value);
            if (!found && requireReceiver) Debug.Log("SendMessage " + name + " has no receiver!");
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message by reflection; false when the object has no such method. A
        /// method that throws is logged, as Unity logs it, and the frame goes on.</summary>
        internal static bool Call(Behaviour b, string name, object value = null)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                var pt = ps[0].ParameterType;
                args = new[] { value == null ? (pt.IsValueType ? Activator.CreateInstance(pt) : null)
                    : pt.IsInstanceOfType(value) ? value : Convert.ChangeType(value, pt) };
            }
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { LogError(e.InnerException, b, name); }
            return true;
        }

        static void LogError(Exception e, Behaviour b, string where)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + " on " + b.gameObject.name + ")");
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// This stub defines only four keys, so any other KeyCode name fails to parse. Unity defines
    /// one member per key.
    /// </summary>
    public enum KeyCode { None, Space, Return, Escape }

    /// <summary>What the host feeds is true for the one frame that follows.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool clicked;
        /// <summary>
        /// In this stub the mouse position changes only on Click and keeps the last click's point.
        /// Unity tracks the pointer continuously.
        /// </summary>
        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only the left button, 0, ever reports a click here. Unity also reports the right and
        /// middle buttons, 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }
        public static void PressKey(KeyCode key) { keys.Add(key); }
        public static void Click(float x, float y) { clicked = true; mousePosition = new Vector3(x, y, 0); }
        internal static void Clear() { keys.Clear(); clicked = false; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name { get { return buildIndex < 0 ? "" : Engine.scenes[buildIndex].name; } }
    }

    /// <summary>
    /// Empty in this stub. Unity's AsyncOperation reports progress and isDone.
    /// </summary>
    public class AsyncOperation { }

    /// <summary>Loads happen at the end of the frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
        public static void LoadScene(int index) { Engine.pendingLoad = index; }
        /// <summary>
        /// An unknown name gives index -1 here, which leaves no load pending, so nothing happens
        /// and nothing is logged. Unity logs an error that the scene is not in the build.
        /// </summary>
        public static void LoadScene(string name) { LoadScene(Engine.scenes.FindIndex(s => s.name == name)); }
        /// <summary>
        /// In this stub the load happens at the end of the current frame, exactly as with
        /// LoadScene. Unity loads the scene in the background over several frames.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int index) { LoadScene(index); return new AsyncOperation(); }
    }
}
