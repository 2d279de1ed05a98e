// Plain stand-in for the Unity engine: the frame loop, messages, coroutines, time, input, prefs,
// scenes, and the host's calls that build a scene and drive its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int activeScene, sceneToLoad = -1;

        internal static IEnumerable<T> Live<T>() => GameObject.all.Where(g => g.Live).SelectMany(g => g.components.OfType<T>()).ToList();

        /// <summary>Calls a message by name, private ones included; an exception is printed, as Unity's console does.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!methods.TryGetValue((c.GetType(), message), out var m))
                methods[(c.GetType(), message)] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Print(e.InnerException, c.GetType().Name + "." + message); }
        }

        static void Print(Exception e, string where) => Console.WriteLine($"{e.GetType().Name}: {e.Message} ({where})");

        /// <summary>Trigger and collision messages go to every script of the object, enabled or not.</summary>
        internal static void SendToObject(GameObject g, string message, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (g.Live) Send(b, message, arg);
        }

        static void Each(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.Live) Send(b, message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try { if (!r.body.MoveNext()) return false; }
            catch (Exception e) { Print(e, r.owner.GetType().Name + " coroutine"); return false; }
            r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds - 0.0001f : 0.001f);
            return true;
        }

        internal static void Frame()
        {
            Time.frame++;
            foreach (var b in Live<MonoBehaviour>())
                if (b.enabled && !b.started && b.gameObject.Live) { b.started = true; Send(b, "Start"); }
            Each("FixedUpdate");
            Physics2D.Step();
            Each("Update");
            foreach (var r in routines.ToList())
                if (r.owner == null) routines.Remove(r);
                else if (Time.time >= r.wake && !Advance(r)) routines.Remove(r);
            Each("LateUpdate");
            CameraCheck();
            Input.before = new HashSet<KeyCode>(Input.held);
            if (sceneToLoad >= 0) Load(sceneToLoad);
        }

        /// <summary>The view is 8.9 units either side of the MainCamera and 5 up and down.</summary>
        static void CameraCheck()
        {
            var cam = GameObject.FindGameObjectWithTag("MainCamera");
            if (cam == null) return;
            foreach (var r in Live<SpriteRenderer>())
            {
                var p = r.transform.position - cam.transform.position;
                bool inView = Math.Abs(p.x) <= 8.9f && Math.Abs(p.y) <= 5f;
                if (r.seen && !inView) SendToObject(r.gameObject, "OnBecameInvisible", null);
                r.seen = inView;
            }
        }

        internal static void Load(int index)
        {
            sceneToLoad = -1;
            foreach (var g in GameObject.all.Where(g => !g.kept && g.transform.parent == null).ToList()) g.Remove();
            activeScene = index;
            scenes[index]();
        }

        internal static void Reset()
        {
            foreach (var g in GameObject.all.ToList()) g.Remove();
            routines.Clear();
            scenes.Clear();
            sceneToLoad = -1;
            Physics2D.contacts.Clear();
            PlayerPrefs.ints.Clear();
            PlayerPrefs.floats.Clear();
            Input.held.Clear();
            Input.before.Clear();
            Time.frame = 0;
        }
    }

    /// <summary>The host's part: what Unity's editor and player do to build a scene and drive it.</summary>
    public static class Host
    {
        public static void Scene(int buildIndex, Action builder) => Engine.scenes[buildIndex] = builder;
        public static void Load(int buildIndex) => Engine.Load(buildIndex);

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        /// <summary>The keys held from the next frame on.</summary>
        public static void Keys(params KeyCode[] keys) => Input.held = new HashSet<KeyCode>(keys);

        /// <summary>Sets a field, private [SerializeField] ones included, as the inspector does.</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>An object kept out of the scene, which Instantiate copies into it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void Reset() => Engine.Reset();

        /// <summary>One line for each active object: name, position, sprite, colour alpha, true animator bools, enabled text.</summary>
        public static string Screen()
        {
            var s = new StringBuilder();
            foreach (var g in GameObject.all.Where(g => g.Live))
            {
                var p = g.transform.position;
                s.Append($"{g.name} ({p.x:0.00}, {p.y:0.00})");
                var r = g.GetComponent<SpriteRenderer>();
                if (r != null) s.Append($" sprite={r.sprite?.name} a={r.color.a:0.0}");
                var a = g.GetComponent<Animator>();
                if (a != null) s.Append(" [" + string.Join(" ", a.bools.Where(b => b.Value).Select(b => b.Key)) + "]");
                var t = g.GetComponent<UI.Text>();
                if (t != null && t.enabled) s.Append($" \"{t.text}\"");
                s.AppendLine();
            }
            return s.ToString();
        }
    }

    public static class Time
    {
        internal static int frame;
        /// <summary>
        /// deltaTime is fixed at 0.02 in this stub, so 50 frames make one second of Time.time. In
        /// Unity it is the measured length of each frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frame * 0.02f;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { A, C, D, W, Space, LeftShift, LeftArrow, RightArrow, UpArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        /// <summary>
        /// This stub ignores the axis name: any axis reads D or RightArrow as 1 and A or LeftArrow
        /// as -1. Unity reads the named axis from its input settings and throws for an unknown one.
        /// </summary>
        public static float GetAxisRaw(string axis) =>
            (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory here, and Reset clears them. Unity saves them between runs.
        /// </summary>
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();
        internal static Dictionary<string, float> floats = new Dictionary<string, float>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static float GetFloat(string key, float defaultValue) => floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetFloat(string key, float value) => floats[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// This stub draws nothing, while in Unity the line shows in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// The result never reaches max, since NextDouble stays below 1. Unity's float Range can
        /// return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here. In Unity the attribute makes AddComponent add the required
        /// component too.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
