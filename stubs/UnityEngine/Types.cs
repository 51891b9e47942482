// Stand-in for Unity's UnityEngine (the engine is not here): its value types, rendering and physics
// parts, and the static services the scripts call. Output devices print what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        internal float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    /// <summary>
    /// Holds only the Euler angles it was built from, without the x, y, z, w rotation that Unity's
    /// Quaternion has. Identity is all-zero angles.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1f, 0f, 0f); } }
        public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }
        public static Color green { get { return new Color(0f, 1f, 0f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

        /// <summary>The colour's name where it is one of the named ones, so a printed screen reads plainly.</summary>
        public override string ToString()
        {
            // Unity prints every colour as RGBA values. This stub prints a name for these five
            // colours, matched by exact equality of all four components.
            var names = new[] { "red", "yellow", "green", "white", "gray" };
            var colors = new[] { red, yellow, green, white, gray };
            int i = Array.IndexOf(colors, this);
            return i >= 0 ? names[i] : string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };

        public Color color
        {
            get { return colors["_Color"]; }
            set { colors["_Color"] = value; }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            // Only prints the object's name and the trigger. Unity would set the trigger for the
            // animator's state machine.
            Console.WriteLine("animator " + gameObject.name + ": " + name);
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    public enum KeyCode { Escape }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>Stand-in only: the key goes down for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void Release()
        {
            pressed.Clear();
        }
    }

    public static class Application
    {
        /// <summary>Stand-in only: set by the start (this machine is not a phone).</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>Stand-in only: true once the game has asked to quit.</summary>
        public static bool quit;

        public static void Quit()
        {
            // Prints and raises the quit flag instead of closing the player as Unity does.
            Console.WriteLine("quit");
            quit = true;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return SceneManagement.SceneManager.LoadAsync(name);
        }
    }

    public static class Screen
    {
        /// <summary>Settable in the stand-in only: the start gives the phone's screen.</summary>
        public static int width, height;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class QualitySettings
    {
        /// <summary>Stand-in only: the level last set.</summary>
        public static int level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            level = index;
        }
    }

    public static class Physics
    {
        static readonly List<PlayerLoop.Contact> contacts = new List<PlayerLoop.Contact>();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Checks each collider's transform position against the radius. Unity checks the
            // collider's shape, so a large collider whose centre lies outside the sphere is missed
            // here.
            return GameObject.Active().SelectMany(o => o.components.OfType<Collider>())
                .Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
        }

        /// <summary>Stand-in only: the collider enters the object's trigger and stays for the seconds given.</summary>
        public static void Touch(GameObject trigger, Collider other, float seconds)
        {
            contacts.Add(new PlayerLoop.Contact { trigger = trigger, other = other, left = seconds });
        }

        internal static void Step()
        {
            // No OnTriggerExit is sent when a contact runs out, unlike Unity.
            foreach (var contact in contacts.ToList())
            {
                if (!contact.entered) contact.trigger.SendMessage("OnTriggerEnter", contact.other);
                contact.entered = true;
                contact.trigger.SendMessage("OnTriggerStay", contact.other);
                contact.left -= Time.deltaTime;
                if (contact.left <= 0) contacts.Remove(contact);
            }
        }

        internal static void Clear()
        {
            contacts.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return min >= max ? min : random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "gizmo {0} wire sphere at {1} radius {2}", color, center, radius));
        }
    }
}
