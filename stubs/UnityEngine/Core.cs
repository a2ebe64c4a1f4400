// Stand-in for Unity's core types that the game's scripts call: Time, PlayerPrefs, Debug,
// Mathf, Random, Input, Resources, JsonUtility, vectors, colours, attributes, CanvasGroup,
// audio and sprites. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Saved values in a JSON file: the path is the PLAYERPREFS_PATH environment variable, else
    /// playerprefs.json in the working directory. Loaded on first use, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> data;

        private static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json";

        private static Dictionary<string, string> Data => data ??= File.Exists(Path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetString(string key, string value) => Data[key] = value;

        /// <summary>
        /// A stored value that is not a whole number makes int.Parse throw here, whereas Unity's
        /// GetInt does not throw.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value) => Data[key] = value.ToString();

        /// <summary>
        /// Only Save writes the file here. Unity also saves PlayerPrefs when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(Path, JsonSerializer.Serialize(Data));
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message, Object context = null) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);

        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// max is never reached here because NextDouble stays below 1, whereas Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum KeyCode
    {
        Escape,
        Home
    }

    /// <summary>The host sets the pointer and presses a key for one frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>
        /// This is true in the same frames as GetKeyDown. In Unity, GetKeyUp is true only in the
        /// frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => keysDown.Contains(key);
    }

    public static class Resources
    {
        /// <summary>Every component of the type, inactive ones too.</summary>
        public static T[] FindObjectsOfTypeAll<T>() => EngineLoop.components.OfType<T>().ToArray();
    }

    /// <summary>Public and [SerializeField] fields only, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
        };

        private static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            foreach (var field in info.Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Public fields marked [NonSerialized] are kept here, and field types need no
                // [Serializable]. Unity's JsonUtility skips such fields and will not serialize a
                // custom class without [Serializable].
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) continue;
                var property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                property.Get = field.GetValue;
                property.Set = field.SetValue;
                info.Properties.Add(property);
            }
        }

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 one => new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
    }

    /// <summary>A blank placeholder: the art is not part of the scripts.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder clip that has only its name.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>Prints what it plays.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class SelectionBaseAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
