/*
 * Stand-in for the Unity engine's built-in components, input, log, application and gizmos, not
 * the engine: only the members that the scripts in src/ call, and what the host reads of them.
 * Nothing is heard or drawn; the state is kept for the host to read.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Component
    {
        // The state last played and every trigger set, for the host to read.
        public string playedState;
        public readonly List<string> triggersSet = new List<string>();

        public void Play(string stateName)
        {
            playedState = stateName;
        }

        public void SetTrigger(string name)
        {
            triggersSet.Add(name);
        }
    }

    public enum ForceMode2D
    {
        Impulse = 1
    }

    // No gravity and no contacts: Engine.Step moves the transform by velocity; the host delivers
    // collision and trigger messages.
    public class Rigidbody2D : Component
    {
        public float mass = 1f;

        public Vector2 velocity { get; set; }

        // An impulse, the only mode the scripts use, changes velocity by force / mass at once.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Collider2D : Component
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public struct LayerMask
    {
    }

    // Blank placeholder art.
    public class Sprite : Object
    {
    }

    public enum KeyCode
    {
        Space = 32,
        F = 102
    }

    // Set by the host through Engine.Press and Engine.SetAxis.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public enum LogType
    {
        Error = 0,
        Log = 3
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message, LogType.Log);
        }

        public static void LogError(object message)
        {
            Application.Log(message, LogType.Error);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // Raised by Quit: the host ends its run there.
        public static event Action quitting;

        // There is no browser here: the address is recorded and printed.
        public static void OpenURL(string url)
        {
            Engine.openedURLs.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }

        internal static void Log(object message, LogType type)
        {
            (type == LogType.Error ? Console.Error : Console.Out).WriteLine(message);
            logMessageReceived?.Invoke(message.ToString(), "", type);
        }

        internal static void Reset()
        {
            logMessageReceived = null;
            quitting = null;
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Engine.gizmoLines.Add((from, to));
        }
    }
}
