// Stand-in for the Unity engine: values, time, input, screen, application, preferences and logging.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 position => new Vector2(x, y);
        public Vector2 size => new Vector2(width, height);
        public static bool operator ==(Rect a, Rect b) => a.Equals(b);
        public static bool operator !=(Rect a, Rect b) => !a.Equals(b);
        public override bool Equals(object o) => o is Rect r && r.x == x && r.y == y && r.width == width && r.height == height;
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        /// <summary>
        /// Five stock colours print by name and any other colour prints as RGBA with raw floats,
        /// while Unity prints every colour as RGBA with three decimals.
        /// </summary>
        public override string ToString() =>
            this.Equals(white) ? "white" : this.Equals(black) ? "black" : this.Equals(red) ? "red" : this.Equals(yellow) ? "yellow" : this.Equals(cyan) ? "cyan" : $"RGBA({r}, {g}, {b}, {a})";
    }

    public class Sprite : Object { }
    public class TextAsset : Object { }
    /// <summary>
    /// The width and height are dropped, while Unity makes a texture of that size.
    /// </summary>
    public class Texture2D : Object { public Texture2D(int width, int height) { } }
    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public sealed class HideInInspector : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }

    public class YieldInstruction { }
    public class AsyncOperation : YieldInstruction { public virtual bool isDone { get; } }

    public abstract class CustomYieldInstruction { public abstract bool keepWaiting { get; } }

    public class WaitForSeconds : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        public override bool keepWaiting => Time.time < until;
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float seconds) { until = Time.realtimeSinceStartup + seconds; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double last;
        public static float deltaTime { get; private set; }
        public static float timeScale = 1;
        public static int frameCount { get; private set; }
        public static double time { get; private set; }
        public static double realtimeSinceStartup => clock.Elapsed.TotalSeconds;

        internal static void Tick()
        {
            var now = realtimeSinceStartup;
            // Real elapsed time is scaled with no upper bound, while Unity caps deltaTime at
            // Time.maximumDeltaTime.
            deltaTime = (float)(now - last) * timeScale;
            time += deltaTime;
            last = now;
            frameCount++;
        }
    }

    public enum KeyCode { None, Return, C, UpArrow, DownArrow, RightArrow, LeftArrow, PageUp, PageDown, F5, F6, F8, F9, F12 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static string pendingChars = "";
        public static string inputString { get; private set; } = "";
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>The host's keyboard: these keys go down in the next frame.</summary>
        public static void Press(params KeyCode[] keys) => pending.UnionWith(keys);
        /// <summary>The host's keyboard: these characters are typed in the next frame.</summary>
        public static void Type(string chars) => pendingChars += chars;

        internal static void BeginFrame()
        {
            down.UnionWith(pending);
            pending.Clear();
            inputString = pendingChars;
            pendingChars = "";
        }

        internal static void EndFrame() { down.Clear(); inputString = ""; }
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1920 by 1080, while Unity reports the real display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static string dataPath => Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "Assets");
        public static string version => "1.0";
        public static void Quit() => Engine.QuitRequested = true;
        public static void OpenURL(string url) => Engine.OpenedUrl(url);
    }

    public static class SystemInfo
    {
        public static string deviceModel => Environment.OSVersion.Platform.ToString();
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    /// <summary>Preferences kept in a file beside the data folder.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Each call reads or rewrites a JSON file at once, while Unity keeps preferences in the
        /// platform's store and writes them on Save or on quit.
        /// </summary>
        static string file => Path.Combine(Application.dataPath, "..", "PlayerPrefs.json");
        static Dictionary<string, string> Load() =>
            File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

        static void Save(Dictionary<string, string> prefs) => File.WriteAllText(file, JsonConvert.SerializeObject(prefs));

        public static string GetString(string key) => Load().TryGetValue(key, out var v) ? v : "";

        public static void SetString(string key, string value)
        {
            var prefs = Load();
            prefs[key] = value ?? "";
            Save(prefs);
        }

        public static void DeleteKey(string key)
        {
            var prefs = Load();
            prefs.Remove(key);
            Save(prefs);
        }

        public static void DeleteAll() => Save(new Dictionary<string, string>());
    }

    public class Logger { public bool logEnabled = true; }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// Max is never returned, since NextDouble stays below 1, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft also fills properties and dictionaries, which Unity's JsonUtility skips.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
}

namespace UnityEngine.Android
{
    public static class Permission { }
}
