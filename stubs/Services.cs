// Stand-in for Unity's engine services: PlayerPrefs (in memory), Input (set by the host),
// Application, Debug, Screen, RenderSettings and Gizmos (they keep what a screen would show),
// Social with its local platform (sends nothing, calls back false) and SceneManager (no real
// scene loading: the load climbs to 0.9 over a few frames, then is done).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are gone when the process ends, unlike Unity,
        /// which keeps PlayerPrefs on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode
    {
        DownArrow
    }

    /// <summary>The host sets the pointer, the button, keys and axes; a press counts as down in the next frame only.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseHeld;
        static int pressFrame;

        public static Vector3 mousePosition { get; set; }

        public static void SetMouseButton(bool held)
        {
            if (held && !mouseHeld)
            {
                pressFrame = Time.frameCount + 1;
            }
            mouseHeld = held;
        }

        /// <summary>
        /// The button number is ignored here, unlike Unity, where 0, 1 and 2 are separate mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseHeld && pressFrame == Time.frameCount;
        public static bool GetMouseButton(int button) => mouseHeld;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        /// <summary>
        /// An unknown axis name gives 0 here, unlike Unity, which throws an ArgumentException for
        /// an axis that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
            mouseHeld = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        static string dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");

        /// <summary>A folder of this machine; set it so that each test gets its own.</summary>
        public static string persistentDataPath
        {
            // This path can be set here, and each read creates the folder. In Unity the path is
            // read-only and the engine chooses it.
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Light sun;
        public static bool fog;
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
        public static readonly List<(Vector3 center, float radius)> spheres = new List<(Vector3, float)>();

        public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to));
        public static void DrawWireSphere(Vector3 center, float radius) => spheres.Add((center, radius));
    }

    public static class Social
    {
        static readonly Local platform = new Local();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => platform.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => platform.ReportScore(score, board, callback);
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal void Step()
        {
            if (progress >= 0.9f && allowSceneActivation)
            {
                isDone = true;
                SceneManagement.SceneManager.activeScene = sceneName;
            }
            else
            {
                progress = Math.Min(0.9f, progress + 0.225f);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The local platform, signed in to nothing: reports go nowhere and fail.</summary>
    public class Local
    {
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string activeScene;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            EngineLoop.operations.Add(op);
            return op;
        }

        public static Scene GetActiveScene() => new Scene { name = activeScene };
    }
}
