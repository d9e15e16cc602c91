// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's code calls,
// plus EngineLoop, the frame pump that the host and the tests run in the engine's place.
// Time is simulated: every frame advances it by the frame's step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static float SqrMagnitude(Vector3 v) { return v.x * v.x + v.y * v.y + v.z * v.z; }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
    }

    public static class Time
    {
        // Kept in double, so a long run's sum of frame steps does not drift.
        internal static double Now;
        public static float time { get { return (float)Now; } }
        public static float deltaTime { get; internal set; }
    }

    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, the removal happens at once rather than at the end of the frame.
            // Destroying a component here also removes its whole GameObject, where Unity removes
            // only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) EngineLoop.Objects.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (go is T) return go as T;
                T component = go.GetComponent<T>();
                if (component != null) return component;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            EngineLoop.Objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }

        /// <summary>The component's Awake runs at once; its Start runs before its first Update.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                EngineLoop.Invoke(behaviour, "Awake");
                EngineLoop.PendingStarts.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in Components)
            {
                if (component is T) return component as T;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> Frames = new Stack<IEnumerator>();
        internal object Waiting;
        internal MonoBehaviour Owner;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { Owner = this };
            coroutine.Frames.Push(routine);
            EngineLoop.Coroutines.Add(coroutine);
            EngineLoop.Step(coroutine);
            return coroutine;
        }
    }

    public class WaitForSeconds
    {
        internal readonly double Until;
        public WaitForSeconds(float seconds) { Until = Time.Now + seconds; }
    }

    public class AsyncOperation
    {
        /// <summary>
        /// Always true in this stub, so UnloadUnusedAssets counts as finished at once. In Unity,
        /// isDone is true only once the operation has finished.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Loads Resources/&lt;path&gt;.* from the program's folder; null when there is none.</summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                return new T { name = path, text = File.ReadAllText(file) };
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-client");
        public static bool isQuitting { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void Quit()
        {
            // Only logs and sets isQuitting, which stops RunUntil; Unity's Quit closes the running
            // player.
            Debug.Log("Application.Quit");
            isQuitting = true;
        }

        /// <summary>
        /// Only logs the URL; Unity's OpenURL opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        /// <summary>The scene is built at the start of the next frame, as the engine does.</summary>
        public static void LoadLevel(string name)
        {
            if (!EngineLoop.Scenes.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
            EngineLoop.PendingLevel = name;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) s_values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                    }
                }
                return s_values;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : "";
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
            }
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Forgets the values in memory, so the next read comes from the file again.</summary>
        public static void Reload() { s_values = null; }
    }

    /// <summary>A real HTTP request; a coroutine that yields it resumes once it is done.</summary>
    public class WWW
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task _task;

        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return _task.IsCompleted; } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            _task = Run(postData);
        }

        async Task Run(byte[] postData)
        {
            try
            {
                HttpResponseMessage response = postData == null
                    ? await s_client.GetAsync(url).ConfigureAwait(false)
                    : await s_client.PostAsync(url, new ByteArrayContent(postData)).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
                text = "";
            }
        }
    }

    /// <summary>
    /// The engine's frame loop. One frame: the scene asked for by Application.LoadLevel is built, the
    /// pending Starts run, Update runs on each live behaviour, then the coroutines whose wait is over go on.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> PendingStarts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static string PendingLevel;

        public const float FrameStep = 1f / 30f;

        /// <summary>Registers what a scene holds: the builder makes its objects when it is loaded.</summary>
        public static void RegisterScene(string name, Action build) { Scenes[name] = build; }

        /// <summary>Drops every object, coroutine and scene, and sets the clock back to zero.</summary>
        public static void Reset()
        {
            Objects.Clear();
            PendingStarts.Clear();
            Coroutines.Clear();
            Scenes.Clear();
            PendingLevel = null;
            Application.isQuitting = false;
            Application.loadedLevelName = null;
            Time.Now = 0;
            Time.deltaTime = 0;
        }

        public static void RunFrame(float step = FrameStep)
        {
            Time.deltaTime = step;
            Time.Now += step;

            if (PendingLevel != null)
            {
                string level = PendingLevel;
                PendingLevel = null;
                Objects.Clear();
                PendingStarts.Clear();
                Coroutines.Clear();
                Application.loadedLevelName = level;
                Scenes[level]();
            }

            List<MonoBehaviour> starts = new List<MonoBehaviour>(PendingStarts);
            PendingStarts.Clear();
            foreach (MonoBehaviour behaviour in starts)
            {
                if (IsAlive(behaviour)) Invoke(behaviour, "Start");
            }

            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component component in go.Components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && IsAlive(behaviour) && !PendingStarts.Contains(behaviour)) Invoke(behaviour, "Update");
                }
            }

            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (IsAlive(coroutine.Owner) && IsReady(coroutine.Waiting)) Step(coroutine);
            }
        }

        /// <summary>
        /// Runs frames until the condition holds or the frame count runs out; true if it held. Frames that
        /// wait on a request are not counted, for ten seconds at most.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 300)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(10);
            for (int frames = 0; frames < maxFrames && !Application.isQuitting && DateTime.UtcNow < deadline;)
            {
                if (condition()) return true;
                RunFrame();
                if (PendingWork()) System.Threading.Thread.Sleep(1);
                else frames++;
            }
            return condition();
        }

        static bool PendingWork()
        {
            foreach (Coroutine coroutine in Coroutines)
            {
                if (coroutine.Waiting is WWW) return true;
            }
            return false;
        }

        static bool IsAlive(MonoBehaviour behaviour) { return Objects.Contains(behaviour.gameObject); }

        static bool IsReady(object waiting)
        {
            WaitForSeconds seconds = waiting as WaitForSeconds;
            // Within rounding: sixty steps of 1/30 s make two seconds.
            if (seconds != null) return Time.Now >= seconds.Until - 1e-6;
            WWW www = waiting as WWW;
            if (www != null) return www.isDone;
            return true;
        }

        internal static void Step(Coroutine coroutine)
        {
            while (coroutine.Frames.Count > 0)
            {
                IEnumerator top = coroutine.Frames.Peek();
                if (!top.MoveNext())
                {
                    coroutine.Frames.Pop();
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    coroutine.Frames.Push(nested);
                    continue;
                }
                coroutine.Waiting = top.Current;
                return;
            }
            Coroutines.Remove(coroutine);
        }

        internal static void Invoke(MonoBehaviour behaviour, string method)
        {
            for (Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    try { info.Invoke(behaviour, null); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    return;
                }
            }
        }
    }
}
