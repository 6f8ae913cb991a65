// Stand-in for the Unity engine's services that the scripts call: time, input, device,
// logging, PlayerPrefs, JSON, assets, sound and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        internal static float unscaledTime, fixedTime;
    }

    public static class Application
    {
        public static void Quit() => Engine.quitting = true;

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static int Abs(int value) => Math.Abs(value);
        /// <summary>
        /// For a negative t this differs from Unity: C#'s % keeps the sign, so t = -0.5 with length
        /// 1 gives 1 - |-0.5 - 1| = -0.5, where Unity first wraps t into 0..2 (1.5) and returns
        /// 0.5.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static KeyCode keyUp;

        public static Touch GetTouch(int index) => index < touches.Length ? touches[index] : throw new ArgumentException("Index out of bounds.");

        public static bool GetKeyUp(KeyCode key) => key == keyUp;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The point comes back unchanged, unlike Unity, which maps a screen point through the
        /// camera into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        internal static int level;

        public static void SetQualityLevel(int index) => level = index;
    }

    // Typed values kept in a JSON file, so a new process reads back what Save wrote.
    public static class PlayerPrefs
    {
        internal static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "shooter-example", "playerprefs.json");
        static Store store = new Store();

        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        internal static void Open(string file)
        {
            path = file ?? path;
            store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            DeleteKey(key);
            into[key] = value;
        }

        static T Get<T>(Dictionary<string, T> from, string key, T defaultValue) => from.TryGetValue(key, out T value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Set(store.ints, key, value);
        public static void SetFloat(string key, float value) => Set(store.floats, key, value);
        public static void SetString(string key, string value) => Set(store.strings, key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(store.ints, key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(store.floats, key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(store.strings, key, defaultValue);
        public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(store));
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json here also fills public settable properties, which Unity's JsonUtility
        /// leaves alone.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip?.name);
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
