// Stand-in for the engine's player loop and its static services (UnityEngine): Time, Screen,
// PlayerPrefs (in memory), Debug (console), Application (records what was asked), Input (set by
// the host for one frame). The class Engine is the stand-in's own: what a host (the example,
// the tests) uses to reset, feed input and run frames in place of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's own host side: no such class exists in the engine.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> kept = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loadAsked;
        internal static int frame;

        /// <summary>What OnGUI drew in the last frame: labels (text) and textures.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();
        /// <summary>Every level load asked for, in order: a name, or a build index as digits.</summary>
        public static readonly List<string> levelsAsked = new List<string>();
        public static string urlOpened;
        public static bool quitAsked;

        public class Drawn
        {
            public Rect rect;
            public string text;
            public Texture texture;
        }

        /// <summary>Empties the scene and every engine state: a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyNow();
            objects.Clear(); kept.Clear(); coroutines.Clear(); drawn.Clear(); levelsAsked.Clear();
            Gizmos.drawn.Clear();
            urlOpened = null; quitAsked = false; loadAsked = false;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Screen.width = 1280; Screen.height = 800; Screen.sleepTimeout = 0;
            PlayerPrefs.DeleteAll();
            Input.Clear(); Input.axes.Clear();
            Application.loadedLevelName = ""; Application.loadedLevel = 0;
            AudioListener.pause = false;
            GUI.matrix = Matrix4x4.identity; GUI.skin = new GUISkin(); GUI.color = Color.white; GUI.depth = 0;
            Gizmos.color = Color.white;
            QualitySettings.currentLevel = QualityLevel.Good;
        }

        internal static List<GameObject> Scene() { return new List<GameObject>(objects); }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            List<Component> live = Live();
            foreach (Component c in live)
                if (!c.started && Alive(c)) { c.started = true; Call(c, "Start"); }
            foreach (Component c in live) if (c.started && Alive(c)) Call(c, "Update");
            foreach (Coroutine co in coroutines.ToArray()) Resume(co);
            coroutines.RemoveAll(co => co.done);
            foreach (Component c in Live()) c.Tick(Time.deltaTime);
            foreach (Component c in Live()) Call(c, "LateUpdate");
            drawn.Clear();
            GUI.clickUsed = false;
            foreach (Component c in Live()) Call(c, "OnGUI");
            Input.Clear();
            if (loadAsked) Unload();
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        /// <summary>Presses the mouse at a screen point (y up) for one frame, then releases it
        /// there in the next.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            MouseDown(screenPoint); Frame();
            MouseUp(screenPoint); Frame();
        }
        public static void MouseDown(Vector2 p) { Input.mousePosition = p; Input.down = true; }
        public static void MouseUp(Vector2 p) { Input.mousePosition = p; Input.up = true; }
        /// <summary>Presses and releases at the centre of an OnGUI rect laid out for 1280x800 and
        /// stretched to the screen, as the scripts' GUI.matrix does.</summary>
        public static void TapGUI(Rect r)
        {
            Vector2 c = r.center;
            Tap(new Vector2(c.x * Screen.width / 1280f, Screen.height - c.y * Screen.height / 800f));
        }
        public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
        public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
        /// <summary>Axis values stay until set again.</summary>
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        /// <summary>Calls OnDrawGizmos on every component, as the editor does; see Gizmos.drawn.</summary>
        public static void DrawGizmos()
        {
            Gizmos.drawn.Clear();
            foreach (Component c in Live()) Call(c, "OnDrawGizmos");
        }

        /// <summary>The texts drawn by OnGUI in the last frame.</summary>
        public static List<string> Texts() { return drawn.FindAll(d => d.text != null).ConvertAll(d => d.text); }

        static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in Scene())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour || c is Animation) live.Add(c);
            return live;
        }

        static bool Alive(Component c)
        {
            Behaviour b = c as Behaviour;
            return c && c.gameObject.activeInHierarchy && (b == null || b.enabled);
        }

        static void Unload()
        {
            loadAsked = false;
            foreach (GameObject go in Scene())
                if (go.transform.parent == null && !kept.Contains(go)) go.DestroyNow();
            coroutines.RemoveAll(co => !co.owner);
        }

        /// <summary>Calls a life-cycle message on an enabled component of an active object.</summary>
        internal static void Call(Component c, string method)
        {
            if (!(c is MonoBehaviour)) return;
            if (method != "Awake" && !Alive(c)) return;
            Call(c, method, null);
        }

        internal static bool Call(Component c, string method, object value)
        {
            MethodInfo m = Find(c.GetType(), method, value);
            if (m == null) return false;
            if (method == "OnGUI") GUI.matrix = Matrix4x4.identity; // each OnGUI starts unscaled, as in the engine
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
            object result = m.Invoke(c, args);
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = c as MonoBehaviour;
            if (routine != null && mb != null) mb.StartCoroutine(routine);
            return true;
        }

        static MethodInfo Find(Type t, string name, object value)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))))
                        return m;
                }
            return null;
        }

        /// <summary>Gives public fields the values the engine's serializer gives a new component:
        /// empty strings and arrays, and new instances of plain serializable classes (GUIStyle).</summary>
        internal static void Serialize(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false))
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                object y = top.Current;
                WaitForSeconds wait = y as WaitForSeconds;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                co.resumeFrame = frame + 1;
                co.resumeAt = wait != null ? Time.time + wait.seconds - 1e-4 : 0;
                co.waitFor = y as Coroutine;
                return;
            }
            co.done = true;
        }

        static void Resume(Coroutine co)
        {
            if (co.done) return;
            if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            if (co.waitFor != null) { if (!co.waitFor.done) return; co.waitFor = null; }
            else if (frame < co.resumeFrame || Time.time < co.resumeAt) return;
            Step(co);
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } internal set { now = value; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel;

        /// <summary>Records the level; at the end of the frame the scene is unloaded, but for the
        /// objects kept by DontDestroyOnLoad. The host builds the next scene.</summary>
        public static void LoadLevel(string name) { loadedLevelName = name; Asked(name); }
        public static void LoadLevel(int index) { loadedLevel = index; Asked(index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        static void Asked(string level) { Engine.levelsAsked.Add(level); Engine.loadAsked = true; Debug.Log("LoadLevel " + level); }
        public static void OpenURL(string url) { Engine.urlOpened = url; Debug.Log("OpenURL " + url); }
        public static void Quit() { Engine.quitAsked = true; Debug.Log("Quit"); }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static bool down, up;
        internal static readonly List<KeyCode> keysUp = new List<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

        /// <summary>Ends the frame's input: presses, releases, keys and touches last one frame.</summary>
        internal static void Clear()
        {
            down = up = false;
            keysUp.Clear();
            touches = new Touch[0];
        }
    }
}
