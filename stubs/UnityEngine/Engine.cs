// Stand-in for the game engine (UnityEngine), not the engine itself: the frame loop, scenes, time,
// input, the application and the immediate-mode GUI. Engine is the host's side: it registers the
// scene builders, loads a scene, feeds each frame's input and reads back what the frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Repeat { public MonoBehaviour target; public string method; public double next; public float rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public bool endOfFrame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        internal static string pendingLevel;

        public static string SceneName { get; private set; }
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        // What the last frame's OnGUI drew, in order.
        public static readonly List<string> Drawn = new List<string>();
        // Active scene objects, in creation order.
        public static IEnumerable<GameObject> SceneObjects
        {
            get { foreach (GameObject g in objects.ToArray()) if (g.activeInHierarchy) yield return g; }
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // Empties the scene and every piece of engine state, for a fresh start.
        public static void Reset()
        {
            Clear();
            pendingLevel = null;
            SceneName = null;
            FrameCount = 0;
            QuitRequested = false;
            Time.timeScale = 1;
            Time.now = 0;
            Time.deltaTime = 0;
            Application.dataPath = null;
            GUI.lastTap = null;
            GUI.pressed.Clear();
            Drawn.Clear();
        }

        // Takes a built object and its children out of the scene: a template that only its copies use.
        public static T Template<T>(T obj) where T : Component
        {
            Unlist(obj.transform);
            return obj;
        }
        static void Unlist(Transform t)
        {
            objects.Remove(t.gameObject);
            foreach (Transform c in t.children) Unlist(c);
        }

        public static void Load(string name)
        {
            Application.LoadLevel(name);
            LoadPending();
        }

        // One frame: 1/60 s of game time times Time.timeScale.
        public static void Frame(Touch[] touches, bool escape, string typed)
        {
            Input.current = touches ?? new Touch[0];
            Input.escape = escape;
            foreach (Touch t in Input.current)
                if (t.phase == TouchPhase.Began) GUI.lastTap = GUI.Point(t);
            GUI.typed = typed;
            FrameCount++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;

            var all = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
            foreach (MonoBehaviour b in all)
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate and triggers run exactly once per frame here, and not at all while
            // timeScale is 0. Unity runs FixedUpdate on its own fixed time step, which can be zero
            // or several times in one frame.
            if (Time.timeScale > 0)
            {
                Each(all, "FixedUpdate");
                Triggers();
            }
            Each(all, "Update");
            foreach (Repeat r in invokes.ToArray())
                if (Runs(r.target) && Time.now >= r.next) { r.next += r.rate; Call(r.target, r.method); }
            Resume(false);
            Drawn.Clear();
            GUI.color = Color.white;
            Each(all, "OnGUI");
            foreach (Touch t in Input.current)
                if (t.phase == TouchPhase.Ended) GUI.pressed.Remove(t.fingerId);
            Resume(true);

            foreach (Object o in pendingDestroy.ToArray()) Kill(o);
            pendingDestroy.Clear();
            invokes.RemoveAll(r => r.target.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            string name = pendingLevel;
            Clear();
            SceneName = name;
            Action build;
            if (scenes.TryGetValue(name, out build)) build();
            else Debug.Log("Level '" + name + "' is not registered");
            pendingLevel = null;
        }

        static void Clear()
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            objects.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
        }

        static void Kill(Object o)
        {
            var g = o as GameObject;
            if (g == null)
            {
                o.destroyed = true;
                var c = o as Component;
                if (c != null) c.gameObject.components.Remove(c);
                return;
            }
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
            objects.Remove(g);
        }

        // Behaviours come from scene objects only, and leaving the scene always marks them destroyed.
        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        static void Each(List<MonoBehaviour> all, string method)
        {
            foreach (MonoBehaviour b in all) if (b.started && Runs(b)) Call(b, method);
        }

        // An exception in one call is written to the log and the frame goes on.
        static void Call(Component target, string method, Collider arg = null)
        {
            Type argType = arg == null ? null : typeof(Collider);
            var key = (target.GetType(), method, argType);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                    null, argType == null ? Type.EmptyTypes : new[] { argType }, null);
            if (m == null) return;
            try { m.Invoke(target, arg == null ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { Log(e.InnerException, target, method); }
        }

        static void Log(Exception e, Component target, string method)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + method + ")");
        }

        // Sphere triggers: radius times the largest scale axis, between active scene colliders.
        static void Triggers()
        {
            // Any two active colliders whose spheres overlap exchange trigger messages here. Unity
            // sends OnTriggerEnter and OnTriggerExit only when one collider is marked as a trigger
            // and a Rigidbody takes part.
            var live = new List<Collider>();
            foreach (GameObject g in objects)
                if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Collider) live.Add((Collider)c);
            touching.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    bool overlap = Vector3.Distance(a.transform.position, b.transform.position) < a.WorldRadius + b.WorldRadius;
                    if (overlap && touching.Add((a, b))) { Send(a, b, "OnTriggerEnter"); Send(b, a, "OnTriggerEnter"); }
                    else if (!overlap && touching.Remove((a, b))) { Send(a, b, "OnTriggerExit"); Send(b, a, "OnTriggerExit"); }
                }
        }

        static void Send(Collider to, Collider other, string method)
        {
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).started) Call(c, method, other);
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e) { Log(e, r.owner, "coroutine"); return; }
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            r.frame = FrameCount;
            routines.Add(r);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
                if (!r.owner.destroyed && r.endOfFrame == endOfFrame && (endOfFrame || r.frame < FrameCount)) Step(r);
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27 }

    // Positions have their origin bottom-left, as on the device.
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        internal static bool escape;
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        /// <summary>
        /// Only Escape can be down in this stub, and every other key gives false. Unity reads the
        /// real keyboard for every key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 480 in this stub. Unity reports the actual screen or
        /// window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class Application
    {
        internal static string dataPath;

        // PERSISTENT_DATA_PATH, else a data folder in the working directory.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    dataPath = string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : env;
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }

        // At the end of the frame the scene is emptied and the builder for that name runs.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static bool isLoadingLevel { get { return Engine.pendingLevel != null; } }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go only to standard error here. Unity writes them to its console and log file.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class MissingComponentException : Exception { }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    // Immediate mode, origin top-left. Each call is recorded in Engine.Drawn.
    public static class GUI
    {
        // The button that took each finger's press, by finger id.
        internal static readonly Dictionary<int, string> pressed = new Dictionary<int, string>();
        internal static Vector2? lastTap;
        internal static string typed;

        public static GUISkin skin { get; set; }
        public static Color color { get; set; } = Color.white;

        public static void DrawTexture(Rect position, Texture image) { Record("texture " + Name(image), position); }
        public static void Label(Rect position, string text) { Record("label \"" + text + "\"", position); }
        public static bool Button(Rect position, Texture image) { return Press("button " + Name(image), position); }
        public static bool Button(Rect position, string text) { return Press("button \"" + text + "\"", position); }

        // Returns the typed text when the last tap was inside the field, cut to its maximum length.
        public static string TextField(Rect position, string text, int maxLength)
        {
            // Unity's text field takes keyboard focus and edits in place. This stub instead
            // replaces the whole text with the typed string, and only when the last tap fell
            // inside the field.
            if (typed != null && lastTap.HasValue && position.Contains(lastTap.Value))
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Record("textfield \"" + text + "\"", position);
            return text;
        }

        // A finger going down takes the first button drawn under it; that button is true in the frame
        // the same finger lifts inside it.
        static bool Press(string what, Rect position)
        {
            Record(what, position);
            string id = string.Format("{0} {1} {2} {3} {4}", what, position.x, position.y, position.width, position.height);
            string owner;
            foreach (Touch t in Input.current)
            {
                bool inside = position.Contains(Point(t));
                if (t.phase == TouchPhase.Began && inside && !pressed.ContainsKey(t.fingerId)) pressed[t.fingerId] = id;
                else if (t.phase == TouchPhase.Ended && inside && pressed.TryGetValue(t.fingerId, out owner) && owner == id) return true;
            }
            return false;
        }

        internal static Vector2 Point(Touch t) { return new Vector2(t.position.x, Screen.height - t.position.y); }

        static string Name(Texture t) { return ReferenceEquals(t, null) ? "(none)" : t.name; }

        static void Record(string what, Rect r)
        {
            Engine.Drawn.Add(string.Format("{0} at {1:0},{2:0} {3:0}x{4:0}{5}", what, r.x, r.y, r.width, r.height, color.a < 1 ? " faded" : ""));
        }
    }
}
