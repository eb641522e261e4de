// Stand-in for the Unity engine (namespace UnityEngine), which these machines lack: not the engine, only
// the types and members that the game's scripts call, behaving as the engine does for them, and Engine,
// through which the host example plays the engine's part (scenes by build index, frames, contacts, keys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
        /// <summary>
        /// Unity's FindObjectOfType finds any Object type, such as a Camera or an AudioSource. This
        /// stub searches only the MonoBehaviour scripts of active objects, so other types give the
        /// default value.
        /// </summary>
        public static T FindObjectOfType<T>() => Engine.Scripts().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>
        /// This stub compares whole names, so a name with slashes finds nothing; Unity reads a
        /// slash as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Unity also calls OnEnable or OnDisable when activity changes; this stub only runs
            // any pending Awake.
            activeSelf = value;
            Engine.Awake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awake(this);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // This stub passes silently when no script has the method, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.clock + time, repeat = repeatRate });
        public void CancelInvoke(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.method == methodName);
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        // World and local values are one: the scenes need no parent math.
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Vector3 localPosition { get => position; set => position = value; }
        public int childCount => children.Count;

        public Vector3 forward
        {
            get
            {
                double x = rotation.eulerAngles.x * Math.PI / 180, y = rotation.eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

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

        public Transform GetChild(int index) => children[index];

        public void SetAsFirstSibling()
        {
            // A root transform has no parent here, so this call throws for it, while Unity
            // reorders a root among the scene's roots.
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        /// <summary>
        /// This stub ignores relativeTo and simply adds the Euler angles, whereas Unity composes
        /// the rotation in world or local axes as relativeTo asks.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>A rotation kept as its Euler angles, each in [0, 360).</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Round(float f) => (float)Math.Round(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime, smoothDeltaTime, unscaledDeltaTime;
    }

    public enum KeyCode { I }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Saved ints, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> Saved = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => Saved.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Saved[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(int index) => Engine.pending = index;
        /// <summary>
        /// This stub prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }
    public class Collider : Component { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Only the first active object tagged MainCamera is asked for its Camera, so the result is
        /// null if that object has none. Unity returns the first enabled Camera with that tag.
        /// </summary>
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets a flag and there is no clip, so isPlaying stays true until Stop, while in
        /// Unity it turns false once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>
    /// The engine's part, as the host example plays it: scenes built by build index, frames of 0.02 s,
    /// trigger contacts and keys.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        internal static double clock;
        static double fixedTime;
        static int frameCount;
        internal static int? pending;
        static bool building;

        /// <summary>A coroutine (body) or an invoke (method), due once the scaled clock reaches at.</summary>
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double at;
            public float repeat;
            public int frame;
        }

        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        /// <summary>Every object goes but the root objects passed to DontDestroyOnLoad; then the scene is built and awoken.</summary>
        public static void Load(int buildIndex)
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.keep).ToArray())
                Destroy(root);
            building = true;
            scenes[buildIndex]();
            building = false;
            Application.loadedLevel = buildIndex;
            Console.WriteLine("-- scene " + buildIndex + " loaded --");
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToArray())
                Awake(root);
        }

        /// <summary>One frame of 0.02 s; input, a tap or a contact, lands after the physics steps and before Update.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            Time.unscaledDeltaTime = 0.02f;
            Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (script.enabled && !script.started)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            for (fixedTime += Time.deltaTime; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
            {
                Time.deltaTime = 0.02f;
                Run("FixedUpdate");
            }
            Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
            input?.Invoke();
            Run("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine) || routine.frame == frameCount || clock < routine.at - 1e-6 || routine.owner.gameObject.destroyed)
                    continue;
                if (routine.body != null || routine.repeat < 0)
                    routines.Remove(routine);
                if (routine.body != null)
                    Step(routine);
                else
                {
                    routine.at += routine.repeat;
                    Call(routine.owner, routine.method, null);
                }
            }
            Run("LateUpdate");
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        /// <summary>A trigger contact: every script of a gets OnTriggerEnter with b's Collider, and every script of b with a's.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>())
                Call(script, "OnTriggerEnter", b.GetComponent<Collider>());
            foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>())
                Call(script, "OnTriggerEnter", a.GetComponent<Collider>());
        }

        internal static IEnumerable<MonoBehaviour> Scripts() =>
            objects.ToArray().Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.GetComponents<MonoBehaviour>());

        static void Run(string method)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.enabled && script.started)
                    Call(script, method, null);
        }

        /// <summary>Awake on the scripts of an object and its children that are active and not yet awoken.</summary>
        internal static void Awake(GameObject o)
        {
            if (building || !o.activeInHierarchy)
                return;
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
            foreach (Transform child in o.transform)
                Awake(child.gameObject);
        }

        internal static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            routine.at = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frameCount;
            routines.Add(routine);
        }

        /// <summary>Calls a script's method by name, private ones too; what it throws is printed, as the engine logs it.</summary>
        internal static object Call(MonoBehaviour script, string method, object arg)
        {
            if (!methods.TryGetValue((script.GetType(), method), out MethodInfo info))
                methods[(script.GetType(), method)] = info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject o = (GameObject)obj;
            foreach (Transform child in o.transform)
                Destroy(child.gameObject);
            o.destroyed = true;
            objects.Remove(o);
        }
    }
}
