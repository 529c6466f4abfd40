// Stand-in for the Unity engine's runtime services (Time, Application, PlayerPrefs, Resources,
// Debug, Input): Unity can't run here and is not rebuilt. The host (example/) sets the clock, the
// input and the loaded level; PlayerPrefs are kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; set; }
        public static float time { get; set; }
        public static float timeSinceLevelLoad { get; set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get; set; }

        /// <summary>
        /// The level asked for by LoadLevel, for the host to load; null when none.
        /// </summary>
        public static string LevelToLoad { get; set; }

        public static void LoadLevel(string name)
        {
            LevelToLoad = name;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The values set so far, by key.
        /// </summary>
        public static readonly SortedDictionary<string, int> Values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int Value) ? Value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        /// <summary>
        /// Registers an asset under the name that Load finds it by; the host's part.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            Assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Assets.TryGetValue(path, out Object Asset) ? Asset as T : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Q,
        Space,
        Escape,
        LeftArrow,
        RightArrow
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// Set by the host each frame: the keys held, the keys pressed this frame and the touches.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        public static readonly List<Touch> Touches = new List<Touch>();

        public static int touchCount
        {
            get { return Touches.Count; }
        }

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Pressed.Contains(key);
        }

        public static Touch GetTouch(int index)
        {
            return Touches[index];
        }
    }
}
