// Engine stand-in (UnityEngine): time, screen, input, GUI events, logging, application, player
// settings and the engine's components. No rendering: sizes and positions come from values set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Applies at once and ignores fullscreen. In Unity the new size shows in Screen.width
            // and height only from the next frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] s_touches = new Touch[0];
        internal static bool s_held, s_wasHeld, s_pendingHeld;
        internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        public static int touchCount { get { return s_touches.Length; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is modelled, so the right and middle buttons always read as up, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && s_held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_held && !s_wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_held && s_wasHeld; }

        public static float GetAxis(string axisName)
        {
            float v;
            return s_axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        internal static void BeginFrame()
        {
            s_wasHeld = s_held;
            s_held = s_pendingHeld;
        }
    }

    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseDrag = 3,
        mouseDown = 0, mouseUp = 1, mouseDrag = 3,
    }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; set; }
        /// <summary>GUI space: y counts down from the top of the screen.</summary>
        public Vector2 mousePosition { get; set; }
    }

    public enum LogType { Error, Log, Exception }

    public static class Debug
    {
        static void Write(string message, string stack, LogType type)
        {
            Console.WriteLine("[" + type + "] " + message);
            Application.RaiseLog(message, stack, type);
        }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString(), Environment.StackTrace, LogType.Log); }
        public static void LogError(object message) { Write(message == null ? "Null" : message.ToString(), Environment.StackTrace, LogType.Error); }
        public static void LogException(Exception exception) { Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        static string s_persistentDataPath;

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; private set; } = "";
        /// <summary>The folder of the running binaries (Resources/ and Lua/ lie beside them).</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null) persistentDataPath = Path.Combine(Path.GetTempPath(), "bow-persistent");
                return s_persistentDataPath;
            }
            internal set
            {
                s_persistentDataPath = value;
                Directory.CreateDirectory(value);
                PlayerPrefs.Reload();
            }
        }

        internal static void RaiseLog(string message, string stack, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(message, stack, type);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Scene.LoadLevel();
        }

        /// <summary>
        /// Unity closes the player. Here only StandIn.QuitRequested is set and execution carries
        /// on.
        /// </summary>
        public static void Quit() { StandIn.QuitRequested = true; }
    }

    /// <summary>Kept in a file under persistentDataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null) Reload();
                return s_values;
            }
        }

        internal static void Reload()
        {
            string path = FilePath;
            s_values = File.Exists(path)
                ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public static void Save() { File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(Values)); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        /// <summary>
        /// Unity keeps changes in memory until Save or quit. Here every set and delete rewrites the
        /// file.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        /// <summary>
        /// The int is stored as text, so GetString on this key gives the digits, where Unity
        /// returns the default for a key of another type.
        /// </summary>
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return int.TryParse(GetString(key, null), out v) ? v : defaultValue;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                // Derived from the machine name, so two machines with the same name get the same
                // identifier, unlike Unity.
                byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    /// <summary>Orthographic only: world space from the screen size, the size and the position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfH = orthographicSize, halfW = orthographicSize * Screen.width / Screen.height;
            // The camera's rotation is ignored, so results match Unity only for an unrotated
            // camera looking along +z.
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfW, c.y + (p.y / Screen.height * 2f - 1f) * halfH, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float halfH = orthographicSize, halfW = orthographicSize * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / halfW + 1f) / 2f * Screen.width, ((w.y - c.y) / halfH + 1f) / 2f * Screen.height, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
        public void SetTextureScale(string name, Vector2 value) { m_scales[name] = value; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return m_scales.TryGetValue(name, out v) ? v : new Vector2(1, 1); }
        public void SetTextureOffset(string name, Vector2 value) { m_offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return m_offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetVector(string name, Vector4 value) { m_vectors[name] = value; }
    }

    public class Renderer : Component
    {
        Material m_material;
        public Material material
        {
            get { return m_material ?? (m_material = new Material { name = name }); }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, as there is no playback to finish. In Unity it turns
        /// false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public class Animator : Behaviour
    {
        internal string m_state;
        public void Play(string stateName) { m_state = stateName; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    /// <summary>The device: every call is logged and nothing is granted.</summary>
    public class AndroidJavaObject
    {
        protected readonly string m_className;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
            StandIn.Device(className, "new", args);
        }

        public void Call(string methodName, params object[] args) { StandIn.Device(m_className, methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            StandIn.Device(m_className, methodName, args);
            // Off Android, Unity's AndroidJavaObject throws. Here every call succeeds and gives
            // default(T).
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            StandIn.Device(m_className, fieldName, new object[0]);
            // The new object's class name is the field name, not the class of the field's value.
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
