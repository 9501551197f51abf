// Stand-in for the Unity engine: the built-in components, input, time and console that src/ calls.
// Nothing is drawn or simulated: Animator keeps its state for the host, and sound and log are lines of text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W = 'w' }

    public enum ForceMode2D { Impulse }

    public static class Input
    {
        internal static string keys = "", previous = "";

        public static bool GetKeyDown(KeyCode key) => keys.Contains((char)key) && !previous.Contains((char)key);

        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? (keys.Contains('d') ? 1 : 0) - (keys.Contains('a') ? 1 : 0) : 0;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A box of <see cref="size"/> around its object's position; touching is overlap of two boxes.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>Keeps the velocity and impulses it is given; nothing moves it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Animator : Component
    {
        public string state;
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void Play(string stateName) => state = stateName;
        public void CrossFade(string stateName, float normalizedTransitionDuration) => state = stateName;
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{gameObject.name} plays {clip.name}");
    }
}
