// Stand-in for the Unity engine (UnityEngine): its value types and static services, as far as the
// game's scripts and the host in example/ use them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public struct Bounds
    {
        public Vector3 center, extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = new Vector3(size.x / 2, size.y / 2, size.z / 2);
        }

        /// <summary>A disabled collider, or one on an inactive object, has empty bounds at the origin.</summary>
        internal static Bounds Of(Behaviour collider, float x, float y, float z)
        {
            if (!collider.enabled || !collider.gameObject.activeInHierarchy) return default;
            var s = collider.transform.localScale;
            return new Bounds(collider.transform.position, new Vector3(x * Math.Abs(s.x), y * Math.Abs(s.y), z * Math.Abs(s.z)));
        }

        public bool Contains(Vector3 p) => Near(p.x, center.x, extents.x) && Near(p.y, center.y, extents.y) && Near(p.z, center.z, extents.z);

        public bool Intersects(Bounds o) =>
            Near(o.center.x, center.x, extents.x + o.extents.x) && Near(o.center.y, center.y, extents.y + o.extents.y) && Near(o.center.z, center.z, extents.z + o.extents.z);

        static bool Near(float a, float b, float reach) => Math.Abs(a - b) <= reach;
    }

    public enum KeyCode { None, Escape }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
        public static float time => Engine.frame * deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Set by Quit; the host ends when it is set.</summary>
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.loading = index;
    }

    public static class Debug
    {
        public static readonly List<string> log = new List<string>();
        /// <summary>Called with each line as it is logged; the host prints it.</summary>
        public static Action<string> onLog;
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            log.Add(line);
            onLog?.Invoke(line);
        }
    }

    /// <summary>The host sets the pointer (in screen points), the button and a key before each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool held;
        public static KeyCode key;
        static bool was, now;

        internal static void Next()
        {
            was = now;
            now = held;
        }

        public static bool GetMouseButtonDown(int button) => now && !was;
        public static bool GetMouseButton(int button) => now;
        public static bool GetMouseButtonUp(int button) => was && !now;
        public static bool GetKeyDown(KeyCode code) => key == code;
    }
}
