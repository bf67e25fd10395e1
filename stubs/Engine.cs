// Stand-in for the Unity engine (not rebuilt): the host's part that Unity plays itself, as the class
// Engine (scenes, frames, key presses, collisions), and the static services Time, Input,
// Application, PlayerPrefs, Debug, GUI and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene name to the builder that makes its objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<Pending> routines = new List<Pending>();
        internal static double gameTime;
        internal static int frame;
        internal static bool building;
        internal static string nextScene;
        internal static AsyncOperation loading;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>An Invoke or a coroutine waiting for its time.</summary>
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;

            public bool Due { get { return frame < Engine.frame && due <= gameTime + 1e-6; } }
        }

        /// <summary>One frame: Start, Update, invokes and coroutines, bodies, destroys, keys, scene switch.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;

            List<MonoBehaviour> fresh;
            while ((fresh = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in fresh.Where(Runs))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Running().ToList())
                if (b.started && Runs(b)) Send(b, "Update");

            invokes.RemoveAll(p => !p.owner);
            foreach (Pending p in invokes.Where(p => p.Due).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                if (p.owner) Send(p.owner, p.method);
            }
            routines.RemoveAll(p => !p.owner || !p.owner.gameObject.activeInHierarchy);
            foreach (Pending p in routines.Where(p => p.Due).ToList())
            {
                routines.Remove(p);
                if (p.owner && p.owner.gameObject.activeInHierarchy) Resume(p);
            }

            // Bodies step once a frame by the frame's scaled time, after Update and the invokes;
            // Unity steps physics at a fixed rate before Update and sends FixedUpdate, which
            // nothing here sends, nor LateUpdate.
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Step(Time.deltaTime);

            foreach (GameObject go in toDestroy.ToList()) Remove(go);
            toDestroy.Clear();
            Input.down.Clear();

            if (loading != null)
            {
                if (loading.progress < 0.85f)
                    loading.progress = (float)Math.Round(loading.progress + 0.1f, 1);
                else
                {
                    AsyncOperation done = loading;
                    loading = null;
                    Switch(done.scene);
                    done.progress = 1;
                    done.isDone = true;
                }
            }
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Switch(name);
            }
        }

        public static void PressKey(KeyCode key) { Input.down.Add(key); }

        /// <summary>Sends OnCollisionEnter to both, each with the other, one contact midway.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            // Collisions here happen only through this call; Unity's physics raises
            // OnCollisionEnter itself when colliders touch.
            Vector3 mid = (a.transform.position + b.transform.position) / 2;
            Touch(a, b, mid);
            Touch(b, a, mid);
        }

        static void Touch(GameObject self, GameObject other, Vector3 at)
        {
            Vector3 normal = (self.transform.position - other.transform.position).normalized;
            if (normal.magnitude == 0) normal = Vector3.up;
            ContactPoint contact = new ContactPoint { point = at, normal = normal };
            self.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { contact } });
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Runs);
        }

        static bool Runs(MonoBehaviour b) { return b && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject o in Tree(child.gameObject)) yield return o;
        }

        /// <summary>Awake (the first time) and OnEnable for all that has just become active.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (GameObject o in Tree(go).Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (building) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>OnDisable for all that is about to go off; their coroutines end.</summary>
        internal static void Deactivate(GameObject go)
        {
            List<GameObject> tree = Tree(go).Where(o => o.activeInHierarchy).ToList();
            foreach (GameObject o in tree)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
            routines.RemoveAll(p => tree.Contains(p.owner.gameObject));
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject o in Tree(go).ToList())
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
                objects.Remove(o);
            }
        }

        static void Switch(string scene)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Remove(go);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            toDestroy.Clear();
            building = true;
            try { Scenes[scene](); }
            finally { building = false; }
            Application.loadedLevelName = scene;
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) Wake(b);
            Debug.Log("Loaded scene " + scene);
        }

        internal static void Resume(Pending p)
        {
            if (!p.routine.MoveNext()) return;
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            p.due = gameTime + (wait == null ? 0 : wait.seconds);
            p.frame = frame;
            routines.Add(p);
        }

        /// <summary>Calls a method of that name, public or not, with the value when it takes one.</summary>
        internal static void Send(MonoBehaviour b, string name, object value = null)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + name);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time { get { return (float)Engine.gameTime; } }
    }

    /// <summary>
    /// Only three keys exist here; Unity's KeyCode has many more, so any other key name fails to
    /// parse.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27,
        RightArrow = 275,
        LeftArrow = 276,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>True during the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    /// <summary>
    /// Has no allowSceneActivation, so a load always switches on the tenth frame, once progress has
    /// reached 0.9; in Unity, setting it false holds the load at 0.9.
    /// </summary>
    public class AsyncOperation
    {
        internal string scene;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>At the end of the frame the scene registered under that name replaces this one.</summary>
        public static void LoadLevel(string name)
        {
            if (Known(name)) Engine.nextScene = name;
        }

        /// <summary>Progress climbs over about ten frames while this scene runs on, then the switch.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            if (!Known(name)) return null;
            return Engine.loading = new AsyncOperation { scene = name };
        }

        static bool Known(string name)
        {
            if (Engine.Scenes.ContainsKey(name)) return true;
            Debug.Log("Scene '" + name + "' couldn't be loaded");
            return false;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, so log lines mix with the host's printed results; Unity
        /// writes to its console and log file.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the label when called from OnGUI; nothing here
        /// sends OnGUI.
        /// </summary>
        public static void Label(Rect position, string text) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the actual screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
