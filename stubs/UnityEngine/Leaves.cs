// Stand-in for the Unity engine (written from the scripts' calls, not Unity's code):
// the parts that only hold or record what a player would see or hear, time, input and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object { public Color color = Color.white; }
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component { public Material material; }
    public class MeshRenderer : Renderer { }
    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public int plays;
        public void Play() => plays++;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public List<AudioClip> played = new List<AudioClip>();
        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip sound) => played.Add(sound);
    }

    // Keeps the triggers and bools that it is given. A clip's events are given per trigger by the host:
    // when the trigger is set and that clip is not already playing, each event's method is called on
    // the animator's object at its time in the clip.
    public class Animator : Behaviour
    {
        public float speed = 1;
        public string lastTrigger;
        public Dictionary<string, int> triggers = new Dictionary<string, int>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<(string trigger, float time, string method)> clipEvents = new();
        List<(string trigger, double at, string method)> playing = new();

        public void AddEvent(string trigger, float time, string method) => clipEvents.Add((trigger, time, method));
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name)
        {
            lastTrigger = name;
            triggers[name] = triggers.GetValueOrDefault(name) + 1;
            if (playing.All(p => p.trigger != name))
                playing.AddRange(clipEvents.Where(e => e.trigger == name).Select(e => (name, Engine.time + e.time, e.method)));
        }
        internal void Step()
        {
            foreach (var e in playing.Where(p => p.at <= Engine.time + 1e-6).ToList())
            {
                playing.Remove(e);
                Engine.SendAll(gameObject, e.method);
            }
        }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    // What the host set for this frame: keys and buttons that went down, mouse buttons, axes.
    public static class Input
    {
        public static readonly HashSet<string> down = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly bool[] mouseDown = new bool[3], mouseHeld = new bool[3], mouseUp = new bool[3];
        public static Vector3 mousePosition;

        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static bool GetMouseButton(int button) => mouseHeld[button];
        public static bool GetMouseButtonUp(int button) => mouseUp[button];

        public static void Clear()
        {
            down.Clear();
            axes.Clear();
            foreach (var a in new[] { mouseDown, mouseHeld, mouseUp }) Array.Clear(a);
        }
    }

    // Printed as it happens, and kept for the host.
    public static class Debug
    {
        public static readonly List<string> lines = new List<string>();
        public static void Log(object message)
        {
            lines.Add(message?.ToString());
            Console.WriteLine(message);
        }
        public static void LogException(Exception e) => Log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }
}
