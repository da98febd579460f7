// Stand-in for the Unity engine: saved settings, logging, and plain holders of what the scripts set
// on sound, animation, sprites, UI and touch events. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Kept in memory; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 direction) { }
    }

    public static class Application
    {
        /// <summary>No browser opens here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float time, pitch = 1;
        /// <summary>Every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    namespace UI
    {
        public class Text : Behaviour
        {
            public string text = "";
        }

        public class Image : Behaviour
        {
            public float fillAmount = 1;
        }
    }

    namespace EventSystems
    {
        public class PointerEventData
        {
            public Vector2 position, delta;
        }
        public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
        public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    }
}
