// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here. It holds only the
// members that the scripts in src/, the NGUI and HOTween stand-ins and the example host call, written
// from those callers: objects, scripts and messages, PlayerPrefs in memory, a clock and a frame step.
// It renders nothing and simulates no physics; the example host sends the collisions itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A point or offset in 3D.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Maths helpers.
    /// </summary>
    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    /// <summary>
    /// A part attached to a GameObject.
    /// </summary>
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    /// <summary>
    /// Where a GameObject stands.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
    }

    /// <summary>
    /// A shape that other objects enter; the example host sends OnTriggerEnter with it.
    /// </summary>
    public class Collider : Component { }

    /// <summary>
    /// What a collision hit.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; private set; }
    }

    /// <summary>
    /// A script. Its messages (Start, Update, OnPress, ...) are found by name, private ones included.
    /// </summary>
    public class MonoBehaviour : Component
    {
        static readonly List<(MonoBehaviour script, string methodName, float time)> invokes =
            new List<(MonoBehaviour script, string methodName, float time)>();

        /// <summary>
        /// Calls the named method once time seconds have passed on the clock.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add((this, methodName, Time.time + time));
        }

        internal static void RunDueInvokes()
        {
            foreach (var invoke in invokes.FindAll(i => i.time <= Time.time))
            {
                invokes.Remove(invoke);
                invoke.script.Receive(invoke.methodName, null);
            }
        }

        /// <summary>
        /// Calls the method of that name if this script has one, with value when it takes a parameter.
        /// </summary>
        internal void Receive(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    /// <summary>
    /// An object of the scene: a name, a tag, an active flag and the components attached to it.
    /// </summary>
    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public string name { get; set; }
        public string tag { get; set; }
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>
        /// Calls the named method on each script of this object; as in the engine, an inactive object
        /// gets no messages.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf)
                return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour script)
                    script.Receive(methodName, value);
        }
    }

    /// <summary>
    /// The clock.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        /// <summary>
        /// Not in the engine, which steps its own frames: here the host calls it to step one frame of
        /// the given length. It advances the clock, calls Update on each script of an active object,
        /// then runs each Invoke that has come due.
        /// </summary>
        public static void StepFrame(float seconds)
        {
            deltaTime = seconds;
            time += seconds;
            foreach (GameObject gameObject in GameObject.all.ToArray())
                gameObject.SendMessage("Update");
            MonoBehaviour.RunDueInvokes();
        }
    }

    /// <summary>
    /// Saved settings by key, kept in memory; a key never set reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static float GetFloat(string key) { return floats.GetValueOrDefault(key); }
        public static void SetFloat(string key, float value) { floats[key] = value; }
    }

    /// <summary>
    /// Writes to the console: Log to standard output, LogError to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    /// <summary>
    /// Scene loading: no scenes are loaded here; the name asked for is recorded.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }
}
