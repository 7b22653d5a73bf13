// A stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts under src/ call,
// plus the engine's own part (Engine) that runs their frames. No rendering, sound device, scenes or disk.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        /// <summary>
        /// Only null counts as false here; in Unity a destroyed object is false too.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name, tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Vector3 angles;
        public Vector3 position;

        // In degrees, each from 0 to 360.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Mathf.Repeat360(value.x), Mathf.Repeat360(value.y), Mathf.Repeat360(value.z));
        }

        // Turns so that forward (0,0,1) points at the target.
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-MathF.Atan2(d.y, flat) / Mathf.Deg2Rad, MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    // Keeps the Euler angles (degrees) rather than a quaternion: the scripts only build one and rotate by it.
    public struct Quaternion
    {
        Vector3 angles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };

        // Rotates about z, then x, then y, as Unity does.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.angles.z * Mathf.Deg2Rad;
            v = new Vector3(v.x * MathF.Cos(r) - v.y * MathF.Sin(r), v.x * MathF.Sin(r) + v.y * MathF.Cos(r), v.z);
            r = q.angles.x * Mathf.Deg2Rad;
            v = new Vector3(v.x, v.y * MathF.Cos(r) - v.z * MathF.Sin(r), v.y * MathF.Sin(r) + v.z * MathF.Cos(r));
            r = q.angles.y * Mathf.Deg2Rad;
            return new Vector3(v.x * MathF.Cos(r) + v.z * MathF.Sin(r), v.y, v.z * MathF.Cos(r) - v.x * MathF.Sin(r));
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;
        internal static float Repeat360(float a) => (a % 360 + 360) % 360;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        // The shortest way round, in degrees.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat360(b - a);
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        /// <summary>
        /// Writes nothing, unlike Unity, which saves the values to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        // There are no scenes here: it prints the name of the scene it would load.
        public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioSource : Component
    {
        // There is no sound device.
        public void Play() => Console.WriteLine("AudioSource on " + gameObject.name + ": Play");
    }

    // The engine's part: a new scene, and frames that call each behaviour's Start once, then Update, then LateUpdate.
    public static class Engine
    {
        public static void NewScene() => GameObject.scene.Clear();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var live = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live) Call(b, "Update");
            foreach (var b in live) Call(b, "LateUpdate");
        }

        static void Call(MonoBehaviour b, string name) =>
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component { public float value; }
    public class Text : Component { public string text; }
}
