// Stand-in for the Unity engine's core (UnityEngine): objects with a real hierarchy, transform
// maths, behaviours stepped a frame at a time with coroutines and Invoke timers, and in-memory
// PlayerPrefs. No physics, rendering or devices: the host delivers triggers and key presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The first component of type T on a live object that is active in the hierarchy.
        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            live.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable is called, unlike Unity's
        /// SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Any tag string is accepted and no match gives null; Unity throws for a tag not defined
        /// in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        // Calls the named method, private ones too, on each behaviour of this object.
        public void SendMessage(string methodName, object value)
        {
            // A method no behaviour has is skipped silently, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }

        // Drops every live object, as leaving a scene does; the host then builds the next one.
        public static void DestroyAll() => live.Clear();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Looks at this object first, then down through its children in order.
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            // Inactive children are searched too, unlike Unity, which by default returns only
            // components on active objects.
            foreach (Transform child in transform)
                if (found == null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// A plain per-object field: moving a parent does not carry its children, whereas in Unity
        /// position is world-space and children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public string name;
            public IEnumerator body;
            public int frame;
            public float at;
        }

        static int frame;
        static float now;
        bool started;
        readonly List<Routine> routines = new List<Routine>();
        readonly List<(string method, float at)> timers = new List<(string, float)>();

        bool running => enabled && gameObject.activeInHierarchy;

        // One engine frame: Start once before a behaviour's first Update, then Update, for enabled
        // behaviours on active objects; then coroutines and Invoke timers that are due.
        public static void Step(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> all = GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            // Awake and OnEnable are never called in this stub; Unity calls both before Start.
            foreach (MonoBehaviour behaviour in all.Where(b => b.running && !b.started).ToList())
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in all)
                if (behaviour.running && behaviour.started)
                    behaviour.Call("Update");
            foreach (MonoBehaviour behaviour in all)
                behaviour.Advance();
            Input.down.Clear();
        }

        void Advance()
        {
            foreach (Routine routine in routines.ToList())
                if (routines.Contains(routine) && routine.frame < frame && now >= routine.at)
                    Resume(routine);
            foreach ((string method, float at) timer in timers.ToList())
                if (now >= timer.at)
                {
                    timers.Remove(timer);
                    Call(timer.method);
                }
        }

        void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.at = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal object Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        // Runs the named IEnumerator method at once up to its first yield.
        public void StartCoroutine(string methodName)
        {
            Routine routine = new Routine { name = methodName, body = (IEnumerator)Call(methodName) };
            routines.Add(routine);
            Resume(routine);
        }

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);
        public void Invoke(string methodName, float time) => timers.Add((methodName, now + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animation : Behaviour
    {
        string playing;
        public void CrossFade(string animation) => playing = animation;
        /// <summary>
        /// The last clip cross-faded reads as playing for good here; in Unity IsPlaying turns false
        /// once a non-looping clip ends.
        /// </summary>
        public bool IsPlaying(string animation) => playing == animation;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here; Unity's normalized returns the zero vector for
        /// very small lengths.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        // Turns current toward target by at most maxRadiansDelta; its length moves toward the
        // target's by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float length = current.magnitude + Math.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
            Vector3 from = current.normalized, to = target.normalized;
            if (Math.Acos(Math.Clamp(Dot(from, to), -1f, 1f)) <= maxRadiansDelta)
                return to * length;
            Vector3 side = (to - from * Dot(from, to)).normalized;
            return (from * (float)Math.Cos(maxRadiansDelta) + side * (float)Math.Sin(maxRadiansDelta)) * length;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360;
            Vector3 v = axis.normalized * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        // Faces forward with no roll: a turn about world up, then a tilt about the own right axis.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return AngleAxis((float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), Vector3.up)
                * AngleAxis((float)(-Math.Asin(f.y) * 180 / Math.PI), new Vector3(1, 0, 0));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    // Kept in memory for the run; a missing key reads as 0, 0 or "".
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T missing) => values.TryGetValue(key, out object value) && value is T found ? found : missing;
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
    }

    // width and height are set by the host.
    public static class Screen
    {
        public static int width, height, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        // The host presses a key; it reads as gone down until the frame ends.
        public static void Press(KeyCode key) => down.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }
}
