// Stand-in for the Unity engine, not the engine itself. Engine is the stand-in's own player loop,
// which the console host drives: it builds scenes through the host's builder, runs frames at a
// fixed step and keeps the lifecycle calls and coroutines the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by this fixed 1/64 second times timeScale, unlike Unity, where
        /// deltaTime follows the real frame time.
        /// </summary>
        public const float Step = 1f / 64;
        public static Func<int, bool> Builder;
        public static bool quit;
        public static int frameCount;
        internal static int activeScene = -1, pendingScene = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>A new run of the program: engine state and saved values start empty.</summary>
        public static void Reset()
        {
            Unload();
            activeScene = pendingScene = -1;
            quit = false;
            Time.timeScale = 1;
            Time.time = 0;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            PlayerPrefs.values.Clear();
            Input.Clear();
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static bool Live(MonoBehaviour m) => m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;

        /// <summary>One frame: Start for behaviours shown since, Update for all, then coroutines, then a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartNew();
            foreach (var m in Behaviours().ToList())
                if (m.started && Live(m)) m.Call("Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.frame < frameCount && Ready(r)) Advance(r);
            var op = operations.FirstOrDefault(o => o.allowSceneActivation);
            if (op != null) pendingScene = op.scene;
            if (pendingScene >= 0) Load(pendingScene);
        }

        static void StartNew()
        {
            foreach (var m in Behaviours().ToList())
                if (!m.started && Live(m)) { m.started = true; m.Call("Start"); }
        }

        static bool Ready(Coroutine r) => r.wait switch
        {
            WaitForSeconds _ => Time.time >= r.until,
            AsyncOperation o => o.isDone,
            _ => true,
        };

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Coroutine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
            return r;
        }

        static void Advance(Coroutine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.wait = r.body.Current;
            r.frame = frameCount;
            if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
        }

        /// <summary>Awake, OnEnable and OnDisable for a subtree that turned active or inactive.</summary>
        internal static void Switch(GameObject go, bool active)
        {
            if (building) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !m.awoken) { m.awoken = true; m.Call("Awake"); }
                if (m.enabled && m.awoken) m.Call(active ? "OnEnable" : "OnDisable");
            }
            foreach (var c in go.transform.children.ToList())
                if (c.gameObject.activeSelf) Switch(c.gameObject, active);
            if (!active) routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>Physics as the host reports it: every script on obj hears OnTriggerEnter, as in the engine even when disabled.</summary>
        public static void Trigger(GameObject obj, Collider other)
        {
            foreach (var m in obj.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", other);
        }

        static void Unload()
        {
            foreach (var o in objects.ToList())
                if (o.transform.parent == null && o.activeInHierarchy) Switch(o, false);
            objects.Clear();
            routines.Clear();
            operations.Clear();
        }

        internal static void Load(int index)
        {
            pendingScene = -1;
            Unload();
            activeScene = index;
            RenderSettings.skybox = null;
            Console.WriteLine($"scene {index}");
            building = true;
            try
            {
                if (!Builder(index)) Debug.Log($"Scene with build index {index} couldn't be loaded");
            }
            finally { building = false; }
            foreach (var o in objects.Where(o => o.transform.parent == null && o.activeSelf).ToList())
                if (o.activeSelf) Switch(o, true);
            // As in the engine, the new scene's Start calls come before any input reaches it.
            StartNew();
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    /// <summary>
    /// Only these two keys exist in this stub, unlike Unity's full KeyCode set.
    /// </summary>
    public enum KeyCode { R, Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        public static void Clear()
        {
            down.Clear();
            released.Clear();
            axes.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Prints the URL instead of opening it, as Unity would.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine($"open: {url}");

        public static void Quit()
        {
            // Prints "quit" and raises Engine.quit, which ends the console loop and the wait
            // command; nothing closes at once.
            Console.WriteLine("quit");
            Engine.quit = true;
        }

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error here, unlike Unity, which writes them to its own console
        /// and log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { scene = sceneBuildIndex };
            Engine.operations.Add(op);
            return op;
        }
    }
}
