// Stand-in for the Unity engine (UnityEngine), which cannot be had here: a plain object tree with
// components, the messages Unity sends to scripts (Awake, OnEnable, Start, Update, OnDestroy), frames that the
// host runs, PlayerPrefs in memory, and the Android activity as a recorder of calls. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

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
        public static Vector3 operator *(Vector3 a, float t) { return new Vector3(a.x * t, a.y * t, a.z * t); }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating sends no OnDisable in this stub, unlike Unity, which sends OnDisable when
        /// an object leaves the active hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed: " + name);
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                enable();
            }
        }

        private void enable()
        {
            foreach (Component c in components.ToArray())
            {
                c.enable();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.enable();
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
            {
                c.enable();
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component
    {
        private bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeSelf)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found == null && transform.parent != null ? transform.parent.GetComponentInParent<T>() : found;
        }

        // 对象激活时：第一次先 Awake，然后 OnEnable
        internal void enable()
        {
            if (!awoken)
            {
                awoken = true;
                send("Awake");
            }
            send("OnEnable");
        }

        // 销毁时：醒过的才收到 OnDestroy
        internal void destroy()
        {
            if (awoken)
            {
                send("OnDestroy");
            }
        }

        // 每帧：第一次 Update 之前 Start
        internal void update()
        {
            if (awoken && gameObject.activeInHierarchy)
            {
                if (!started)
                {
                    started = true;
                    send("Start");
                }
                send("Update");
            }
        }

        private void send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        /// <summary>
        /// World position here is only the sum of local positions up the chain, ignoring parents'
        /// rotation and scale, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// The local position stays as it is when reparenting, unlike Unity's SetParent, which by
        /// default keeps the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    /// <summary>
    /// The host's calls: run frames at a fixed step, and clear the scene.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.0625f;

        // 至少一帧
        public static void Run(float seconds)
        {
            Time.deltaTime = frameTime;
            for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0; i--)
            {
                foreach (GameObject obj in GameObject.all.ToArray())
                {
                    foreach (Component c in obj.components.ToArray())
                    {
                        c.update();
                    }
                }
                DG.Tweening.DOTween.update(frameTime);
            }
        }

        // 卸载场景：销毁所有对象
        public static void Clear()
        {
            foreach (GameObject obj in GameObject.all.ToArray())
            {
                obj.destroyed = true;
                foreach (Component c in obj.components.ToArray())
                {
                    c.destroy();
                }
            }
            GameObject.all.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            AndroidJavaObject.calls.Clear();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Only Engine.Run sets this, to the fixed 0.0625 s step, unlike Unity, which measures each
        /// frame's time.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory and are lost when it ends, unlike Unity, which
        /// saves PlayerPrefs to disk.
        /// </summary>
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    // 没有声音设备：只打印哪个对象在播放
    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("[AudioSource] " + gameObject.name + " plays");
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>
        /// Each call the game made on the Android activity, as "method(arg, arg)".
        /// </summary>
        public static readonly List<string> calls = new List<string>();

        /// <summary>
        /// This only records and prints the call and no Java method runs, unlike Unity, which
        /// invokes it through JNI.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("[Android] " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

        public AndroidJavaClass(string className)
        {
        }

        /// <summary>
        /// fieldName is ignored and every call returns the same shared object, unlike Unity, which
        /// reads the named static Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)currentActivity;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.Networking
{
}

namespace UnityEngine.SceneManagement
{
}
