// Stand-in for the game engine's C# API (namespace UnityEngine): only the types and members that
// src/ calls, and Host, the player loop that the example and the tests drive. It is no engine:
// nothing is drawn or heard, no physics runs, and a position does not compose its parents'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, the object goes at the end of the frame, after its Start and Update.
        public static void Destroy(Object obj)
        {
            // A Component passed here fails the cast and throws, where Unity would remove only
            // that component.
            Host.destroying.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, where Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        internal bool kept;
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity, an object made with new GameObject
            // gets a plain Transform.
            transform = AddComponent<RectTransform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                Host.coroutines.RemoveAll(c => c.owner.gameObject == this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Here Awake waits for the next Host.Frame, where Unity calls it inside AddComponent
            // on an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently, where Unity's SendMessage logs an
            // error for a message with no receiver.
            if (activeInHierarchy)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                    Host.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Host.clock + time));
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    // One transform an object; here position is localPosition and rotation is localRotation.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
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
            double half = angle * Math.PI / 360, s = Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        // As the engine does: about z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w (u x v) + 2u x (u x v), with u the vector part of q
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
                double ex = Math.Asin(Math.Clamp(-m12, -1, 1));
                double ey = Math.Abs(m12) < 0.99999 ? Math.Atan2(m02, m22) : Math.Atan2(-m20, m00);
                double ez = Math.Abs(m12) < 0.99999 ? Math.Atan2(m10, m11) : 0;
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            double degrees = radians * 180 / Math.PI;
            return (float)(degrees < 0 ? degrees + 360 : degrees + 0);
        }

        public override string ToString() => eulerAngles.ToString();
    }

    public class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
        public static int touchCount => Host.touches.Count;
        public static Touch GetTouch(int index) => Host.touches[index];
    }

    public class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, which reports the actual screen or window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
    }

    public class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        // For the host: the file that keeps the prefs from one start to the next, read when set.
        public static string file
        {
            get => path;
            set
            {
                path = value;
                values.Clear();
                if (File.Exists(path))
                    foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
                        values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
            }
        }

        // For the host: each saved key with its value.
        public static IEnumerable<KeyValuePair<string, object>> all => values;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Every change is written to the file at once; Unity writes prefs to disk on
            // PlayerPrefs.Save or when the application quits.
            Save();
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }
    }

    public class Application
    {
        public static int targetFrameRate;

        public static void OpenURL(string url) => Host.Print("Application.OpenURL " + url);
        /// <summary>
        /// The load happens at the next Host.Frame, where a name with no registered level throws
        /// KeyNotFoundException; Unity instead logs an error that the level could not be loaded.
        /// </summary>
        public static void LoadLevel(string name) => Host.pending = name;

        public static void Quit()
        {
            Host.quit = true;
            Host.Print("Application.Quit");
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s) => System.Web.HttpUtility.UrlEncode(s);
    }

    // There is no Android here: a call is printed.
    public class AndroidJavaClass
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args) => Host.Print("AndroidJavaClass " + className + "." + methodName + "()");
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Behaviour
    {
        public readonly List<string> queued = new List<string>();
        public void PlayQueued(string animation) => queued.Add(animation);
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Camera : Behaviour
    {
    }

    /// <summary>
    /// The player loop, driven by the example and the tests; no part of the engine's API.
    /// </summary>
    public static class Host
    {
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static readonly List<string> output = new List<string>();
        public static string level;
        public static bool quit;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double clock;
        internal static int frame;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        internal static List<Touch> touches = new List<Touch>(), nextTouches = new List<Touch>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line)
        {
            output.Add(line);
            Console.WriteLine(line);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);
        public static void Press(KeyCode key) => nextKeys.Add(key);
        public static void Touch(TouchPhase phase, float x, float y) => nextTouches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

        // One frame of the given real seconds: a level load asked for, then Awake, Start and
        // Update, then the invokes and coroutines that are due.
        public static void Frame(float seconds)
        {
            if (pending != null)
            {
                level = pending;
                pending = null;
                foreach (GameObject o in objects.Where(o => !Root(o).kept).ToList())
                    Remove(o);
                levels[level]();
            }
            frame++;
            (keys, nextKeys) = (nextKeys, new HashSet<KeyCode>());
            (touches, nextTouches) = (nextTouches, new List<Touch>());
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (!script.awoken && script.gameObject.activeInHierarchy)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            foreach (var due in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.gameObject.destroyed)
                    Call(due.owner, due.method);
            }
            foreach (Coroutine c in coroutines.Where(c => c.frame < frame && c.until <= clock).ToList())
                if (coroutines.Contains(c))
                    Step(c);
            destroying.ForEach(Remove);
            destroying.Clear();
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        internal static void Remove(GameObject o)
        {
            foreach (GameObject child in objects.Where(c => c.transform.parent == o.transform).ToList())
                Remove(child);
            o.destroyed = true;
            objects.Remove(o);
            coroutines.RemoveAll(c => c.owner.gameObject == o);
            invokes.RemoveAll(i => i.owner.gameObject == o);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Print("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frame;
            c.until = clock + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static object Call(MonoBehaviour script, string method, params object[] args)
        {
            (Type, string) key = (script.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(script, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
    }
}
