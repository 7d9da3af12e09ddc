// A stand-in for the Unity engine (not Unity's code): time, input, screen, application, logging,
// resources, scenes and the cursor. The host sets the input; time is simulated by the frame loop.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        public static float deltaTime { get { return Host.FrameTime * timeScale; } }
        /// <summary>
        /// Reading fixedDeltaTime gives the frame time and setting it is ignored, whereas Unity
        /// keeps its own fixed step, 0.02 seconds by default, which a set changes.
        /// </summary>
        public static float fixedDeltaTime { get { return Host.FrameTime; } set { } }
        public static float unscaledDeltaTime { get { return Host.FrameTime; } }
        public static int frameCount { get { return (int)Host.frameCount; } }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete, Insert, Home, End, PageUp, PageDown,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly List<int> pressNext = new List<int>(), releaseNext = new List<int>();
        static readonly List<KeyCode> keyNext = new List<KeyCode>(), keyRelease = new List<KeyCode>();
        static float scroll, scrollNext;
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        /// <summary>The host: mouse button b goes down in the next frame and stays held.</summary>
        public static void Press(int b) { pressNext.Add(b); }
        /// <summary>The host: mouse button b goes up in the next frame.</summary>
        public static void Release(int b) { releaseNext.Add(b); }
        /// <summary>The host: the key goes down in the next frame and up in the one after.</summary>
        public static void Key(KeyCode key) { keyNext.Add(key); }
        /// <summary>The host: the "Mouse ScrollWheel" axis is d for the next frame.</summary>
        public static void Scroll(float d) { scrollNext = d; }
        /// <summary>The host: the fingers on the screen from now on.</summary>
        public static void SetTouches(params Touch[] touches) { touchList = touches; }

        internal static void Reset()
        {
            buttons.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); keys.Clear(); keysDown.Clear(); keysUp.Clear();
            pressNext.Clear(); releaseNext.Clear(); keyNext.Clear(); keyRelease.Clear();
            scroll = scrollNext = 0; touchList = new Touch[0]; mousePosition = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            foreach (KeyCode k in keyRelease) { keys.Remove(k); keysUp.Add(k); }
            keyRelease.Clear();
            foreach (KeyCode k in keyNext) { keys.Add(k); keysDown.Add(k); keyRelease.Add(k); }
            keyNext.Clear();
            foreach (int b in pressNext) { buttons.Add(b); buttonsDown.Add(b); }
            pressNext.Clear();
            foreach (int b in releaseNext) { if (buttons.Remove(b)) buttonsUp.Add(b); }
            releaseNext.Clear();
            scroll = scrollNext;
            scrollNext = 0;
        }

        internal static void EndFrame()
        {
            buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear(); keysUp.Clear();
            scroll = 0;
        }

        public static bool GetMouseButton(int b) { return buttons.Contains(b); }
        public static bool GetMouseButtonDown(int b) { return buttonsDown.Contains(b); }
        public static bool GetMouseButtonUp(int b) { return buttonsUp.Contains(b); }
        public static bool GetKey(KeyCode k) { return keys.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
        public static bool anyKey { get { return keys.Count > 0 || buttons.Count > 0; } }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || buttonsDown.Count > 0; } }
        /// <summary>
        /// Only "Mouse ScrollWheel" is read and every other name gives 0, whereas Unity reads each
        /// configured axis and throws an ArgumentException for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? scroll : 0; }
        /// <summary>
        /// Only "Submit" answers here, and only to Return or KeypadEnter going down this frame; any
        /// other button name gives false.
        /// </summary>
        public static bool GetButtonDown(string button)
        {
            return button == "Submit" && (keysDown.Contains(KeyCode.Return) || keysDown.Contains(KeyCode.KeypadEnter));
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static bool fullScreen = true;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static Texture2D texture;
        /// <summary>
        /// The hotspot and the mode are ignored and only the texture is kept.
        /// </summary>
        public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        static string data;
        static bool cancelled;

        /// <summary>
        /// A fixed name, where Unity returns the product name from the player settings.
        /// </summary>
        public static string productName { get { return "Nonogram"; } }
        /// <summary>The host may point this at another folder (tests use a temporary one).</summary>
        public static string dataPath
        {
            get { return data ?? Path.Combine(AppContext.BaseDirectory, "Game_Data").Replace('\\', '/'); }
            set { data = value; }
        }

        internal static void Reset() { logMessageReceived = null; cancelled = false; }

        /// <summary>Sends OnApplicationQuit to every script; the quit stands unless one calls CancelQuit.</summary>
        public static void Quit()
        {
            cancelled = false;
            Host.SendAll("OnApplicationQuit", null);
            if (!cancelled) Host.quitRequested = true;
        }
        public static void CancelQuit() { cancelled = true; }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.Error.WriteLine("[" + type + "] " + condition.Split('\n')[0] + (Environment.GetEnvironmentVariable("ENGINE_TRACE") != null ? "\n" + stackTrace : string.Empty));
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message + "", string.Empty, LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message + "", string.Empty, LogType.Warning); }
        public static void LogError(object message) { Application.Log(message + "", string.Empty, LogType.Error); }
        public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace ?? string.Empty, LogType.Exception); }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>The Resources folder beside the build output.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>A text file gives a TextAsset; a png gives a blank Texture2D of its size, or a Sprite where one is asked for.</summary>
        public static Object Load(string path, Type type)
        {
            string image = Path.Combine(root, path + ".png");
            if (File.Exists(image))
            {
                byte[] png = File.ReadAllBytes(image);
                Texture2D texture = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = Path.GetFileName(path) };
                if (type == typeof(Sprite)) return new Sprite(texture.name) { texture = texture };
                return type.IsAssignableFrom(typeof(Texture2D)) ? texture : null;
            }
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            foreach (string ext in new[] { ".xml", ".txt" })
            {
                string file = Path.Combine(root, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class GUI
    {
        /// <summary>The labels drawn in the last frame's OnGUI, for the host to print.</summary>
        public static readonly List<string> labels = new List<string>();
        static long frame = -1;
        public static void Label(Rect position, string text)
        {
            if (frame != Host.frameCount) { labels.Clear(); frame = Host.frameCount; }
            labels.Add(text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of this frame, as the engine does.</summary>
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
        /// <summary>
        /// The mode is not stored, so an Additive load is recorded like a Single one, while Unity
        /// keeps the scenes already loaded for Additive.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Host.operations.Add(op);
            return op;
        }
        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
        /// <summary>The active scene is the only one loaded, and the engine does not unload its last scene.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return null; }
    }
}
