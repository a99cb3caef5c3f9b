// Stand-in for the Unity engine (UnityEngine): input, screen, immediate-mode GUI, device and
// platform services. Plain: no keys, mouse buttons or touches are ever down (the start passes the
// user's hand to the handlers itself), the screen has a fixed size, GUI draws nothing, Java calls
// answer defaults and the local social user signs in.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Tab = 9, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50,
        A = 97, D = 100, F = 102, G = 103, S = 115, W = 119, X = 120,
        KeypadEnter = 271, F1 = 282, F2 = 283, F10 = 291, Menu = 319
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Touch[] s_NoTouches = new Touch[0];

        public static bool multiTouchEnabled = true;
        /// <summary>
        /// The pointer always reads as the origin here, unlike Unity, which reports the current
        /// mouse position in screen pixels.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return s_NoTouches; } }

        public static Touch GetTouch(int index) { return s_NoTouches[index]; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        /// <summary>
        /// Every axis reads 0 and any name is accepted here; Unity returns the live axis value and
        /// throws an ArgumentException for an axis name not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// The arguments are ignored, so width and height stay 1280 by 720 after the call; in Unity
        /// this call changes the screen resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public int fontSize;

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            normal = new GUIStyleState { textColor = other.normal.textColor };
            alignment = other.alignment;
            fontSize = other.fontSize;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    // Immediate-mode GUI: nothing is drawn; a window's function is not called.
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin = new GUISkin();

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
        public static void DragWindow(Rect position) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static void Space(float pixels) { }
    }

    // Java bridge: the stand-in runs no Java VM, so calls answer the type's default.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void Call(string methodName, params object[] args) { }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active = new SocialPlatforms.LocalSocialPlatform();

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    // The platform in use until another is activated: its user signs in at once.
    public class LocalSocialPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                if (callback != null) callback(true);
            }
        }

        readonly ILocalUser m_User = new LocalUser();

        public ILocalUser localUser { get { return m_User; } }
    }
}
