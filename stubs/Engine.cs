// Stand-in for Unity's player loop, scene loading and the small static services the game calls
// (Time, SceneManager, Debug, SystemInfo, PlayerPrefs). The host (example/ and the tests)
// registers scene builders, steps frames and reads back what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One frame of real time.</summary>
        public const float FrameSeconds = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<GameObject, double>> destroyQueue = new List<KeyValuePair<GameObject, double>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static double time;
        internal static int frame;

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<object> changedKeys = new List<object>();
        static readonly Dictionary<object, string> shownBefore = new Dictionary<object, string>();
        static readonly Dictionary<object, string> shownNow = new Dictionary<object, string>();

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>A GameObject outside the scene: no messages, not found, never unloaded.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        /// <summary>The scene object with that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return objects.LastOrDefault(go => go.inScene && go.name == name);
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => go.inScene && go.activeInHierarchy).ToList();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Runs one frame: Starts, Updates, coroutines, tweens, physics, destroys, scene load. True
        /// when it loaded a scene.
        /// </summary>
        public static bool Step()
        {
            frame++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (!b.destroyed)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed)
                {
                    c.done = true;
                }
                else if (frame >= c.resumeFrame && time + 1e-6 >= c.resumeAt)
                {
                    Guard(c.Step);
                }
            }
            coroutines.RemoveAll(c => c.done);
            DG.Tweening.DOTween.Update(Time.deltaTime);
            Physics.Step(Time.deltaTime);
            foreach (var entry in destroyQueue.Where(e => e.Value <= time + 1e-6).ToList())
            {
                destroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(go => go.inScene && go.transform.parent == null && !go.keep).ToList())
                {
                    DestroyNow(go);
                }
                scenes[scene]();
                return true;
            }
            return false;
        }

        /// <summary>Sends OnApplicationQuit to every live behaviour, as Unity does on exit.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                Send(b, "OnApplicationQuit");
            }
        }

        /// <summary>Destroys every object, kept ones too, and resets time: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            DG.Tweening.DOTween.Clear();
            pendingScene = null;
            Time.timeScale = 1;
            TakeScreen();
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            if (go.inScene)
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                {
                    Send(b, "OnDestroy");
                }
            }
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[key] = method;
            }
            return method;
        }

        /// <summary>Calls a message if the behaviour has it; an exception is logged, as Unity does.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = Method(b.GetType(), message, args.Length);
            if (method != null)
            {
                Guard(() =>
                {
                    try
                    {
                        method.Invoke(b, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                });
            }
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e);
            }
        }

        internal static void Record(Object source, string before, string now)
        {
            if (!shownBefore.ContainsKey(source))
            {
                changedKeys.Add(source);
                shownBefore[source] = before;
            }
            shownNow[source] = now;
        }

        internal static void RecordSound(AudioClip clip)
        {
            object key = new object();
            changedKeys.Add(key);
            shownBefore[key] = null;
            shownNow[key] = "sound: " + (clip == null ? "none" : clip.name);
        }

        /// <summary>What changed on screen since the last call: texts, objects shown or hidden, sounds.</summary>
        public static List<string> TakeScreen()
        {
            var lines = changedKeys
                .Where(k => shownNow[k] != shownBefore[k])
                .Select(k => shownNow[k]).ToList();
            changedKeys.Clear();
            shownBefore.Clear();
            shownNow.Clear();
            return lines;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>True, as in the editor.</summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    /// <summary>Ints and floats by key, in memory and written through to the host's file.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>The host's file: read now, written on every change. Null keeps prefs in memory.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
            {
                foreach (string[] parts in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 3))
                {
                    values[parts[1]] = parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => (p.Value is float ? "f " : "i ") + p.Key + " "
                    + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, unloads all but the kept objects and builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
