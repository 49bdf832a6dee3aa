// Stand-in for the Unity engine: math, time, logging, saved settings, input, the device and the
// components that the scripts use. Only what the scripts call is here.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);
    }

    public static class Mathf {
        public const float Deg2Rad = (float)Math.PI / 180;

        public static float Cos(float f) {
            return (float)Math.Cos(f);
        }

        public static float Tan(float f) {
            return (float)Math.Tan(f);
        }

        public static float Sqrt(float f) {
            return (float)Math.Sqrt(f);
        }
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    public class SerializeField : Attribute {
    }

    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Saved settings, kept in memory.
    /// </summary>
    public static class PlayerPrefs {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0) {
            return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "") {
            return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) {
            values[key] = value;
        }

        public static void DeleteAll() {
            values.Clear();
        }
    }

    public static class Application {
        /// <summary>
        /// A fixed string here, whereas Unity returns the bundle identifier set in the player
        /// settings.
        /// </summary>
        public static string identifier => "com.example.game";

        public static void OpenURL(string url) {
            Debug.Log("The device opens " + url);
        }

        public static void Quit() {
            // Only prints and goes on running, unlike Unity on a device, where Quit ends the
            // player.
            Debug.Log("The game quits");
        }
    }

    public enum KeyCode {
        U
    }

    public enum TouchPhase {
        Began,
        Moved
    }

    public struct Touch {
        public TouchPhase phase;
    }

    /// <summary>
    /// The host fills keysDown and touches for the next frame; Engine.Step clears them after it.
    /// </summary>
    public static class Input {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static bool simulateMouseWithTouches;

        public static int touchCount => touches.Count;

        public static bool GetKeyDown(KeyCode key) {
            return keysDown.Contains(key);
        }

        public static Touch GetTouch(int index) {
            return touches[index];
        }
    }

    public class Light : Behaviour {
        public float intensity = 1;
    }

    public class SpriteRenderer : Component {
        public Color color;
    }

    public class LineRenderer : Component {
        private Vector3[] points = new Vector3[0];

        public int positionCount {
            get { return points.Length; }
            set { Array.Resize(ref points, value); }
        }

        public void SetPositions(Vector3[] positions) {
            Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        }

        public Vector3 GetPosition(int index) {
            return points[index];
        }
    }

    public class Animator : Behaviour {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) {
            // Any name is stored, unlike Unity, where a parameter that the animator controller
            // lacks is not set and a warning is logged.
            bools[name] = value;
        }

        public bool GetBool(string name) {
            return bools.TryGetValue(name, out var value) && value;
        }
    }

    public class Sprite : Object {
    }

    /// <summary>
    /// Sign-in stand-in: Authenticate signs the local user in at once.
    /// </summary>
    public static class Social {
        public static LocalUser localUser { get; internal set; } = new LocalUser();

        public static void ShowLeaderboardUI() {
            Debug.Log("The leaderboard is shown");
        }
    }

    public class LocalUser {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback) {
            authenticated = true;
            callback(true);
        }
    }
}
