// Stand-in for UnityEngine's static services: Time, Screen, Input (touches and keys queued by the host, one
// frame each), Random (seedable), Debug (lines to stdout), Application, PlayerPrefs (a JSON file in the data
// folder), Resources and TextAsset (Resources/<path>.json beside the assemblies), JsonUtility and the
// Inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public class Time
    {
        static float s_TimeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }

        internal static void Step()
        {
            // Every frame adds exactly 1/60 s, times timeScale; Unity measures the real time
            // between frames.
            unscaledDeltaTime = Engine.FrameTime;
            deltaTime = Engine.FrameTime * s_TimeScale;
            time += deltaTime;
            unscaledTime += unscaledDeltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
        }
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920; Unity reports the real screen size.
        /// </summary>
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        /// <summary>
        /// Stationary (2) is absent here, unlike Unity.
        /// </summary>
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public sealed class Input
    {
        static readonly Queue<KeyValuePair<Touch[], KeyCode[]>> s_Queue = new Queue<KeyValuePair<Touch[], KeyCode[]>>();
        static Touch[] s_Touches = new Touch[0];
        static KeyCode[] s_Keys = new KeyCode[0];

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(s_Keys, key) >= 0; }

        /// <summary>Host side: the touches and keys of one coming frame, in order.</summary>
        public static void Enqueue(Touch[] touches, params KeyCode[] keys)
        {
            s_Queue.Enqueue(new KeyValuePair<Touch[], KeyCode[]>(touches ?? new Touch[0], keys));
        }

        internal static void NextFrame()
        {
            if (s_Queue.Count > 0)
            {
                KeyValuePair<Touch[], KeyCode[]> next = s_Queue.Dequeue();
                s_Touches = next.Key;
                s_Keys = next.Value;
            }
            else
            {
                s_Touches = new Touch[0];
                s_Keys = new KeyCode[0];
            }
        }

        internal static void Clear()
        {
            s_Queue.Clear();
            s_Touches = new Touch[0];
            s_Keys = new KeyCode[0];
        }
    }

    public sealed class Random
    {
        /// <summary>
        /// Seed 0 gives every run the same numbers until InitState is called; Unity seeds
        /// differently each run.
        /// </summary>
        static System.Random s_Random = new System.Random(0);

        public static void InitState(int seed) { s_Random = new System.Random(seed); }

        /// <summary>Like Unity: the int version excludes max (and returns min when max &lt;= min).</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

    }

    public class Debug
    {
        /// <summary>Every line logged, for the host and tests to read; also written to stdout.</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }

        static void Write(string line)
        {
            lock (Lines)
            {
                Lines.Add(line);
            }
            Console.WriteLine(line);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        English = 10
    }

    public sealed class Application
    {
        /// <summary>
        /// Always Android and English here; Unity reports the real device and language.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        /// <summary>The data folder of PlayerPrefs (the host's --data option).</summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".floor-rescue");

        public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoadAsync(index); }

        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public class PlayerPrefs
    {
        static JsonObject s_Data;
        static string s_Path;

        static JsonObject Data
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (s_Data == null || s_Path != path)
                {
                    s_Path = path;
                    s_Data = File.Exists(path) ? (JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject()) : new JsonObject();
                }
                return s_Data;
            }
        }

        static void Write(string key, JsonNode value)
        {
            Data[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(s_Path, Data.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public static int GetInt(string key, int defaultValue)
        {
            JsonNode v = Data[key];
            return v != null ? v.GetValue<int>() : defaultValue;
        }

        public static void SetInt(string key, int value) { Write(key, JsonValue.Create(value)); }

        public static string GetString(string key, string defaultValue)
        {
            JsonNode v = Data[key];
            return v != null ? v.GetValue<string>() : defaultValue;
        }

        public static void SetString(string key, string value) { Write(key, JsonValue.Create(value)); }

        /// <summary>
        /// Empty, as each Set call already writes the file; in Unity, Save writes pending changes
        /// to disk.
        /// </summary>
        public static void Save() { }

        /// <summary>Forgets what was read, so the next call reads the file again (a new start).</summary>
        public static void Reload() { s_Data = null; }
    }

    public class TextAsset : Object
    {
        readonly string m_Text;
        public TextAsset(string text) { m_Text = text; }
        public string text { get { return m_Text; } }
    }

    public sealed class Resources
    {
        public static Object Load(string path)
        {
            // Only JSON files load, each as a TextAsset; Unity loads any asset type.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json writes public properties too and skips private SerializeField fields,
        /// unlike Unity's JsonUtility.
        /// </summary>
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), s_Options); }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_Options); }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
