// Stand-in for Unity's engine services: Debug writes to the Console, Application paths point at folders of the program, PlayerPrefs keeps values in memory, Time is set by the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool developerConsoleEnabled { get; set; }

        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(text);
            Application.Raise(text, Environment.StackTrace, type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceivedThreaded;

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        public static string streamingAssetsPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PersistentData");
        public static string version { get; set; } = "1.0";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static bool isQuitting { get; private set; }
        /// <summary>
        /// Quit only sets isQuitting and the program keeps running, unlike Unity, where it closes
        /// the player.
        /// </summary>
        public static void Quit() => isQuitting = true;
        /// <summary>
        /// The address is only printed to the Console, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are lost when the process exits, unlike Unity,
        /// which saves PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value) { lock (values) values[key] = value; }
        public static void SetInt(string key, int value) { lock (values) values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { lock (values) return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { lock (values) return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
    }

    /// <summary>
    /// Nothing advances these values; they change only when the host sets them, unlike Unity, which
    /// updates them every frame.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float time { get; set; }
        public static int frameCount { get; set; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static Resolution[] resolutions { get; set; } = { new Resolution { width = 1920, height = 1080 } };
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum KeyCode { None, Tab, Return, D, E, F, Q, R, W, UpArrow, DownArrow, RightControl, LeftControl }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Both key checks always return false, unlike Unity, which reports the keyboard state.
        /// </summary>
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class SystemInfo
    {
        public static bool supportsAsyncGPUReadback => false;
        public static string graphicsDeviceVendor => "none";
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Resources
    {
        /// <summary>
        /// Load always gives null and LoadAll an empty array, unlike Unity, which loads assets from
        /// Resources folders.
        /// </summary>
        public static T Load<T>(string path) where T : Object => null;
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public readonly Type m_Type0; public RequireComponent(Type type) { m_Type0 = type; } }
}
