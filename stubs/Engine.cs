// Stand-in for the Unity 4 player loop and its services (UnityEngine): the frame, Time,
// Application's scenes, PlayerPrefs, Input, Screen, Debug and the log. Engine.Frame, Engine.Reset,
// Engine.log, Application.levelNames and the Input setters are the host API through which a host
// does what the engine, its devices and a scene would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static double time;
        internal static int frame;
        internal static bool levelPending;

        /// <summary>Host API: every line the stand-in has written since the last Reset.</summary>
        public static readonly List<string> log = new List<string>();

        internal static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        internal static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>Host API: empties the scene and puts every engine setting back to its default.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Remove(g);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            log.Clear();
            time = 0;
            frame = 0;
            levelPending = false;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            Application.targetFrameRate = -1;
            Input.Reset();
            GUI.Reset();
            PlayerPrefs.values.Clear();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            AudioListener.volume = 1;
            Screen.width = 1024;
            Screen.height = 768;
            Screen.sleepTimeout = -2;
            Random.source = new System.Random(1);
        }

        /// <summary>Host API: runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            // In this stub FixedUpdate and the rigidbody step run once per frame, using that
            // frame's scaled deltaTime; Unity runs them on a fixed timestep, zero or several times
            // per frame.
            if (Time.deltaTime > 0)
            {
                Broadcast("FixedUpdate");
                foreach (Rigidbody body in Live<Rigidbody>()) body.Step(Time.deltaTime);
            }
            Broadcast("Update");
            RunRoutines();
            StartNew();
            foreach (Animation a in Live<Animation>()) a.Advance(Time.deltaTime);
            foreach (AudioSource s in Live<AudioSource>()) s.Advance(deltaTime);
            Broadcast("LateUpdate");
            GUI.drawn.Clear();
            Broadcast("OnGUI");
            GUI.click = null;
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= time + 1e-6)
                {
                    destroys.Remove(d);
                    Remove(d.Key);
                }
            // A load here only removes the root objects that are not kept, and the new scene
            // brings in no objects; Unity also builds the new scene's objects and wakes them.
            if (levelPending)
            {
                levelPending = false;
                foreach (GameObject g in objects.ToArray())
                    if (g.transform.parent == null && !g.kept) Remove(g);
            }
            Input.EndFrame();
        }

        /// <summary>Start for the behaviours that have not started, before their first Update or LateUpdate.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour mb in Behaviours(false))
            {
                mb.started = true;
                Call(mb, "Start", null, false);
            }
        }

        static List<MonoBehaviour> Behaviours(bool started)
        {
            return Live<MonoBehaviour>().FindAll(mb => mb.enabled && mb.awoken && mb.started == started);
        }

        static List<T> Live<T>() where T : Component
        {
            var list = new List<T>();
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T t) list.Add(t);
            return list;
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours(true))
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message, null, false);
        }

        static void RunRoutines()
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
                if (c.frame >= frame || time < c.due - 1e-6 || (c.waitFor != null && !c.waitFor.done)) continue;
                Step(c);
                if (c.done) routines.Remove(c);
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.frame >= frame || time < i.due - 1e-6) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                Call(i.owner, i.method, null, false);
            }
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch { c.done = true; throw; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.frame = frame;
            c.due = y is WaitForSeconds w ? time + w.seconds : 0;
            c.waitFor = y as Coroutine;
        }

        internal static void AwakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null, false);
                }
            foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Finds a message method by name whatever its access, with or without its parameter.</summary>
        static MethodInfo Find(Type type, string name, bool hasArg)
        {
            string key = type.FullName + ":" + name + ":" + hasArg;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            MethodInfo none = null, one = null;
            for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name)
                    {
                        int n = m.GetParameters().Length;
                        if (n == 0 && none == null) none = m;
                        if (n == 1 && one == null) one = m;
                    }
            found = hasArg ? one ?? none : none ?? one;
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on a behaviour, starting it as a coroutine where it returns one.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            MethodInfo m = Find(mb.GetType(), name, hasArg);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>Host API: the build list; a scene's index is its build index.</summary>
        public static string[] levelNames = new string[0];
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate = -1;

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= levelNames.Length)
            {
                Engine.Log("Level " + index + " couldn't be loaded: it is not in the build list");
                return;
            }
            loadedLevel = index;
            loadedLevelName = levelNames[index];
            Engine.levelPending = true;
            Engine.Log("LoadLevel " + loadedLevelName + " (" + index + ")");
        }

        public static void LoadLevel(string name)
        {
            int index = Index(name);
            if (index >= 0) LoadLevel(index);
        }

        /// <summary>Adds a scene's content to the loaded one; nothing is destroyed.</summary>
        public static void LoadLevelAdditive(string name)
        {
            int index = Index(name);
            // This stub only logs the load and adds no objects; Unity adds the named scene's
            // objects to the loaded scene.
            if (index >= 0) Engine.Log("LoadLevelAdditive " + levelNames[index] + " (" + index + ")");
        }

        /// <summary>Names match regardless of case; a name not in the list is logged.</summary>
        static int Index(string name)
        {
            int index = Array.FindIndex(levelNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Engine.Log("Level '" + name + "' couldn't be loaded: it is not in the build list");
            return index;
        }

        /// <summary>
        /// This stub only logs; a Unity player closes, though the call is ignored in the editor.
        /// </summary>
        public static void Quit() { Engine.Log("Quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain settable fields so the host can set the screen; in Unity width and
        /// height are read-only and report the real screen.
        /// </summary>
        public static int width = 1024, height = 768, sleepTimeout = -2;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and cleared by Engine.Reset; Unity stores them on disk
        /// between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
    }

    /// <summary>
    /// This stub's KeyCode has only A and Z; Unity's has a value for each key.
    /// </summary>
    public enum KeyCode { A, Z }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Down and up are true in the first frame after the host's change.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Touch[] touches = new Touch[0];
        /// <summary>
        /// These are plain fields the host sets; in Unity both are read-only and fed by the device.
        /// </summary>
        public static Vector3 mousePosition, acceleration;

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            touches = new Touch[0];
            mousePosition = acceleration = Vector3.zero;
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }

        /// <summary>Host API: holds or releases a key ("space", "a") or a button ("Fire1").</summary>
        public static void SetKey(string name, bool isHeld)
        {
            if (isHeld && held.Add(name)) down.Add(name);
            if (!isHeld && held.Remove(name)) up.Add(name);
        }
        /// <summary>Host API: holds or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool isHeld) { SetKey("mouse " + button, isHeld); }
        /// <summary>Host API: the touches on the screen from now on.</summary>
        public static void SetTouches(params Touch[] current) { touches = current; }

        static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
        public static bool GetKeyUp(string name) { return up.Contains(name); }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>Tests every enabled collider as the box of its transform.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            bool any = false;
            var ray = new Ray(origin, direction);
            foreach (GameObject g in Engine.objects.ToArray())
            {
                Collider c = g.collider;
                if (g.activeInHierarchy && c != null && c.Raycast(ray, out RaycastHit hit, distance) && (!any || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    any = true;
                }
            }
            return any;
        }
    }
}
