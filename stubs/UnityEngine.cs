// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, time, input, prefs, resources
// and the Android Java bridge, with only the members that the game and its host call. No renderer, no physics,
// no editor: Engine.cs runs the frames and loads the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // a destroyed object equals null and converts to false, as in the engine
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        // copies the object tree with its components' fields; the copies get Awake once the tree is whole
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new List<MonoBehaviour>();
            var copy = Copy(original, parent, copies);
            foreach (var b in copies) Engine.Awake(b);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, List<MonoBehaviour> copies)
        {
            var go = new GameObject(original.name) { tag = original.tag };
            go.SetActive(original.activeSelf);
            go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            foreach (var c in original.components)
            {
                if (c is Transform) continue;
                // This is a shallow copy: a copied field that points into the original tree still
                // points at the original's objects, whereas Unity's Instantiate redirects such
                // references to the copies.
                var k = (Component)c.MemberwiseClone();
                if (k is UI.Button button) button.onClick = new UI.Button.ButtonClickedEvent();
                go.Attach(k);
                if (k is MonoBehaviour b) copies.Add(b);
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, go.transform, copies);
            return go;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, and it goes at once, with its children.
            // Unity also accepts a component and destroys at the end of the frame.
            var go = (GameObject)obj;
            if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
            go.Kill();
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                var c = go.GetComponent<T>();
                if (c) return c;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (var t in transform.children) t.gameObject.Kill();
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent, unlike Unity; activation only changes what
        /// activeInHierarchy reports.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        // at run time the new behaviour gets Awake at once; while a scene is built, once it is whole
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour b) Engine.Awake(b);
            return c;
        }

        // calls the method of that name, private ones too, on every behaviour of the object
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour handles is silently dropped, whereas Unity by default
            // logs an error for it.
            foreach (var c in components.ToArray()) if (c is MonoBehaviour) Engine.Send(c, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.Find(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag => gameObject.tag;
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

        public void Invoke(string methodName, float time) =>
            Engine.timers.Add(new Coroutine { owner = this, method = methodName, due = Time.time + time });

        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var c = new Coroutine { owner = this, method = methodName, routine = (IEnumerator)m.Invoke(this, null) };
            Engine.timers.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName) =>
            Engine.timers.RemoveAll(c => c.owner == this && c.routine != null && c.method == methodName);
    }

    // a coroutine, or an Invoke when it has no routine: due at a time of the engine's clock
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal float due;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // translation only: the world position is the parent's world position plus the local position
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// Scale is only stored; it never enters position or anything else here.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Vector3 position
        {
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        // a new parent takes the child last; the same parent keeps its order
        public void SetParent(Transform p)
        {
            if (p == parent) return;
            var world = position;
            if (parent) parent.children.Remove(this);
            parent = p;
            if (p) p.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) => children[index];

        public void SetAsFirstSibling()
        {
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        public int GetSiblingIndex() => parent ? parent.children.IndexOf(this) : 0;

        public Transform Find(string n) => children.Find(c => c.name == n);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Color32
    {
        byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct LayerMask { }

    public enum CameraClearFlags { SolidColor }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        /// <summary>
        /// Any active Camera counts here, whereas Unity's main camera must be tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        /// <summary>
        /// The point is returned unchanged, where Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider : Behaviour { }
    public class Animator : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials;
    }

    // nothing is heard: a clip played keeps the source playing
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void PlayOneShot(AudioClip clip)
        {
            // Nothing clears the flag, so the source reads as playing ever after, unlike Unity,
            // where it stops with the clip. ParticleSystem.Play behaves the same way.
            isPlaying = true;
            Debug.Log("sound: " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public static class Time
    {
        /// <summary>
        /// The step is fixed at 0.02 s, so 1 s of Engine.Run is 50 frames; Unity's step varies from
        /// frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        internal static float time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    public enum KeyCode { Escape }

    // the host gives the pointer, the button's release and the keys, each for the next frame
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseUp;
        static KeyCode? keyDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;

        public static void ReleaseMouse() => mouseUp = true;
        public static void PressKey(KeyCode key) => keyDown = key;

        // OnMouseDown, OnMouseDrag: they reach an object only while its Collider is enabled
        public static void SendMouse(GameObject target, string message)
        {
            var collider = target.GetComponent<Collider>();
            if (collider && collider.enabled && target.activeInHierarchy) target.SendMessage(message);
        }

        internal static void Clear()
        {
            mouseUp = false;
            keyDown = null;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values are kept in memory and emptied by Engine.Boot, not saved as Unity saves them.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum SystemLanguage { Chinese, ChineseSimplified, English }

    public static class Application
    {
        // host: another platform, as a test sets it
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>
        /// Only Chinese or English comes out, taken from the current UI culture, whereas Unity
        /// reports the device's language, ChineseSimplified included.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;

        public static void Quit() => Engine.quit = true;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;

        // host: an asset under that path; it stays out of every scene
        public static void Add(string path, GameObject asset)
        {
            Engine.Forget(asset);
            assets[path] = asset;
        }
    }

    // the Java side (the ad SDK, UnityPlayer's activity): each call is logged and kept in calls
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        protected readonly string javaName;

        public AndroidJavaObject(string javaName) { this.javaName = javaName; }

        public void Call(string methodName, params object[] args) => Record(methodName, args);

        protected void Record(string methodName, object[] args)
        {
            calls.Add(methodName);
            Debug.Log("java: " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        // as in the engine, there is no Java side off Android
        public AndroidJavaClass(string className) : base(className)
        {
            if (Application.platform != RuntimePlatform.Android) throw new Exception("JNI: no Java VM off Android");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return (T)(object)new AndroidJavaObject(javaName);
        }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
    }
}
