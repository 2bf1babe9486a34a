// Stands in for assorted Unity engine types (UnityEngine: Debug, Input, Screen, Camera, Canvas, Audio, Animator, enums, Android bridge).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static readonly object s_Lock = new object();

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Warning ? "[Warning] " : type == LogType.Log ? "" : "[Error] ";
            lock (s_Lock) Console.Out.WriteLine(prefix + text);
            Application.RaiseLog(text, "", type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>
        /// Every query reports no input here (no key released, a zero axis, the mouse at the
        /// origin), unlike Unity, which reads the device state each frame.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => false;
        public static float GetAxis(string axisName) => 0f;
        public static Vector3 mousePosition => Vector3.zero;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 here, unlike Unity, which reports the current window
        /// or display resolution in pixels.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] int m_SortingOrder;
        [SerializeField] bool m_OverrideSorting;

        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
        public bool overrideSorting { get => m_OverrideSorting; set => m_OverrideSorting = value; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_IgnoreParentGroups;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public bool ignoreParentGroups { get => m_IgnoreParentGroups; set => m_IgnoreParentGroups = value; }
    }

    public sealed class Camera : Behaviour
    {
        [SerializeField] float m_OrthographicSize = 5.4f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        // 正交相机: 屏幕中心对准相机位置
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Camera rotation and perspective projection are ignored here, unlike Unity, which
            // maps the point through the camera's full projection and view transform.
            float unitsPerPixel = m_OrthographicSize * 2f / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unitsPerPixel, p.y + (position.y - Screen.height / 2f) * unitsPerPixel, p.z + position.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { m_Params[name] = value; }
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Mute;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool mute { get => m_Mute; set => m_Mute = value; }

        /// <summary>
        /// Both play calls do nothing here, unlike Unity, which starts audio output; clip, volume
        /// and the other settings are only stored.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class Sprite : Object
    {
        [SerializeField] Rect m_Rect = new Rect(0, 0, 100, 100);

        public Rect rect => m_Rect;
        public Rect textureRect => m_Rect;
    }

    public class TextAsset : Object
    {
        readonly string m_Text;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Text = text ?? ""; }

        public string text => m_Text;
        public override string ToString() => m_Text;
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Arabic = 1, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
        Hungarian = 18
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    // Android 桥: 桌面播放器上从不构造 (Android 分支关闭)
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => default(ReturnType);
        public FieldType GetStatic<FieldType>(string fieldName) => default(FieldType);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
