// Stand-in for Unity's engine (not Unity's code): time, input, screen, application, saved values,
// resources and the log, written from how the game's scripts use them. The host sets the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime = 0.02f, timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { Space, DownArrow, UpArrow, LeftArrow, RightArrow, Escape, Home, Menu, H, R, T }

    public enum DeviceOrientation { Unknown, LandscapeLeft, LandscapeRight }

    public enum ScreenOrientation { LandscapeLeft, LandscapeRight, AutoRotation }

    public enum RuntimePlatform { Android }

    public static class Input
    {
        static Vector3 mouse;
        static bool mouseHeld, mouseWasHeld;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static bool multiTouchEnabled;
        public static Vector3 acceleration;
        public static DeviceOrientation deviceOrientation;

        internal static void Reset()
        {
            mouse = Vector3.zero; mouseHeld = mouseWasHeld = false; keys.Clear(); keysBefore.Clear();
            touches = new Touch[0]; acceleration = Vector3.zero; deviceOrientation = DeviceOrientation.Unknown;
        }

        /// <summary>The host's input for the next frame.</summary>
        public static void Set(Vector3 mousePosition, bool mouseButton, IEnumerable<KeyCode> heldKeys, params Touch[] frameTouches)
        {
            mouse = mousePosition; mouseHeld = mouseButton; keys = new HashSet<KeyCode>(heldKeys); touches = frameTouches;
        }

        internal static void EndFrame() { mouseWasHeld = mouseHeld; keysBefore = new HashSet<KeyCode>(keys); }

        public static Vector3 mousePosition => mouse;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseWasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);

        /// <summary>
        /// Keys give -1, 0 or 1 at once here, while Unity smooths keyboard axes over frames. An
        /// unknown axis name gives 0 here, where Unity throws.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Vertical" ? Axis(KeyCode.UpArrow, KeyCode.DownArrow)
            : axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : 0;
        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);

        public static bool GetButton(string buttonName) => buttonName == "Vertical" ? GetKey(KeyCode.UpArrow) || GetKey(KeyCode.DownArrow)
            : buttonName == "Jump" && GetKey(KeyCode.Space);
    }

    public static class Screen
    {
        static ScreenOrientation setOrientation = ScreenOrientation.LandscapeLeft;
        /// <summary>
        /// Width and height are fixed at 1280 by 720 here, while Unity reports the actual screen or
        /// window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;

        /// <summary>AutoRotation reads back as the landscape side the device is held in.</summary>
        public static ScreenOrientation orientation
        {
            get => setOrientation != ScreenOrientation.AutoRotation ? setOrientation
                : Input.deviceOrientation == DeviceOrientation.LandscapeRight ? ScreenOrientation.LandscapeRight : ScreenOrientation.LandscapeLeft;
            set => setOrientation = value;
        }
    }

    public static class Application
    {
        /// <summary>
        /// This is always Android here, unlike Unity, which reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
            else Engine.RequestScene(index);
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.scenes.Count) Debug.LogError($"Scene {index} couldn't be loaded because it has not been added to the build settings.");
            else Engine.RequestScene(index);
        }

        public static void Quit()
        {
            Engine.Log("Application.Quit");
            PlayerPrefs.Save();
            Engine.quit = true;
        }

        /// <summary>
        /// This stub only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("OpenURL " + url);
    }

    /// <summary>Saved int and string values, kept in the file that PLAYERPREFS_FILE names (default playerprefs.txt in
    /// the working directory): one "type key value" line each, tab separated.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(Path))
                    foreach (string[] f in File.ReadAllLines(Path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
                        values[f[1]] = f[0] == "int" ? int.Parse(f[2]) : (object)f[2];
                return values;
            }
        }

        internal static void Reset() => values = null;

        public static IEnumerable<KeyValuePair<string, object>> All => Values.OrderBy(p => p.Key, StringComparer.Ordinal);

        public static void Save() => File.WriteAllLines(Path, All.Select(p =>
            (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
    }

    public static class Resources
    {
        /// <summary>What the host registered under the name, else null.</summary>
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;

        public static void Register(string path, Object asset) => Engine.RegisterResource(path, asset);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
        public static void LogError(object message) => Engine.Log("ERROR " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
