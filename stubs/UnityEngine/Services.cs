// A plain stand-in for the Unity engine: Time, Screen, Application, SceneManager, Debug, PlayerPrefs,
// Input and GUI (output goes to standard output; input comes from the host through Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Each frame here counts a fixed 0.02 seconds times timeScale. In Unity, deltaTime is the
        /// real length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float time => (float)now;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is a fixed 1280 by 720, unlike Unity, which reports the actual window or
        /// display size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static bool isLoadingLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Console.Out.WriteLine("Application.OpenURL: " + url);

        public static void Quit()
        {
            Console.Out.WriteLine("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message == null ? "Null" : message.ToString());
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live in this dictionary only while the process runs, unlike Unity, which
        /// saves them on the device.
        /// </summary>
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public enum TouchPhase
    {
        Began, Ended
    }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<Touch> touchList = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => Console.Out.WriteLine("GUI.DrawTexture " + image.name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName))
                Engine.pendingScene = sceneName;
            else
                System.Console.Out.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }
    }
}
