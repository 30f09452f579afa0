// Stand-in for Unity's runtime services: Time, Application, Input, Screen, SystemInfo,
// TouchScreenKeyboard, PlayerPrefs (kept in a file), Resources (the placeholders under
// Resources/), WWW (file and jar:file://APK!/entry URLs) and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float unscaledTime { get { return realtimeSinceStartup; } }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            // Real time here is the sum of the steps the engine passes in, not the wall clock as
            // in Unity, so realtimeSinceStartup and unscaledTime are as repeatable as time.
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void LevelLoaded() { timeSinceLevelLoad = 0f; }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Application
    {
        internal static string m_LoadedLevelName = "";
        internal static bool m_Quit;
        static string s_DataPath, s_PersistentDataPath;

        /// <summary>Set by the player: the path of the game's package (the APK).</summary>
        public static string dataPath
        {
            get { return s_DataPath ?? Path.Combine(Engine.ContentPath, "racing.apk"); }
            set { s_DataPath = value; }
        }

        /// <summary>Set by the player from its setting: where the game keeps its files.</summary>
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? Path.Combine(Engine.ContentPath, "save"); }
            set { s_PersistentDataPath = value; }
        }

        public static string streamingAssetsPath { get { return "jar:file://" + dataPath + "!/assets"; } }
        /// <summary>
        /// Same folder as persistentDataPath here, while Unity gives the cache its own directory.
        /// </summary>
        public static string temporaryCachePath { get { return persistentDataPath; } }

        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get { return m_LoadedLevelName; } }
        /// <summary>
        /// Fixed here, where Unity returns the application's own version.
        /// </summary>
        public static string version { get { return "1.0"; } }

        public static bool hasQuit { get { return m_Quit; } }

        /// <summary>
        /// Only raises the flag that hasQuit reports; unlike Unity, the application keeps running
        /// until the host checks it.
        /// </summary>
        public static void Quit() { m_Quit = true; }

        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadSceneAsync(name); }

        public static void LoadLevel(string name) { Engine.LoadSceneAsync(name); }

        /// <summary>
        /// Logs the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        internal static void Reset() { m_Quit = false; m_LoadedLevelName = ""; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Menu = 319 }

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
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
        static readonly List<Touch> s_Touches = new List<Touch>();

        /// <summary>Queues a key press that the next frame reports (the player's `key` command).</summary>
        public static void PressKey(KeyCode key) { s_Queued.Add(key); }

        /// <summary>Sets the touches the frames report until changed (the player's presses).</summary>
        public static void SetTouches(params Touch[] touches) { s_Touches.Clear(); s_Touches.AddRange(touches); }

        internal static void BeginFrame() { s_Down.Clear(); s_Down.UnionWith(s_Queued); s_Queued.Clear(); }
        internal static void EndFrame() { s_Down.Clear(); }
        internal static void Reset() { s_Down.Clear(); s_Queued.Clear(); s_Touches.Clear(); }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        /// <summary>
        /// Reports the same keys as GetKeyDown, so a queued key reads as down, held and released in
        /// one frame, unlike Unity, where release comes in a later frame.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        /// <summary>
        /// Mouse input is always off here: buttons read false and mousePosition is zero.
        /// </summary>
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static Touch[] touches { get { return s_Touches.ToArray(); } }
        public static bool multiTouchEnabled { get; set; }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
        public static float dpi { get { return 240f; } }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        public static string deviceModel = "Player";
        public static string deviceUniqueIdentifier = "player";
        public static string operatingSystem = "Android OS";
        public static bool supportsImageEffects = true;
        public static int systemMemorySize = 2048;
        public static int graphicsMemorySize = 512;
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        static TouchScreenKeyboard s_Open;

        public string text;
        public bool active;
        public bool done;
        public bool wasCanceled;

        public static bool visible { get { return s_Open != null && s_Open.active; } }

        public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default); }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
        {
            if (s_Open != null) s_Open.active = false;
            s_Open = new TouchScreenKeyboard { text = text, active = true };
            return s_Open;
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure)
        {
            // autocorrection, multiline and secure are dropped, and the keyboard type is ignored
            // too.
            return Open(text, type);
        }

        /// <summary>The player's `type` command: the user types into the open keyboard and presses done.</summary>
        public static bool Type(string typed)
        {
            if (s_Open == null || !s_Open.active) return false;
            s_Open.text = typed;
            s_Open.done = true;
            s_Open.active = false;
            return true;
        }

        internal static void Reset() { s_Open = null; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string s_File;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) s_Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                        }
                }
                return s_Values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        internal static void Reload() { s_Values = null; }

        static void Set(string key, string value)
        {
            string old;
            if (Values.TryGetValue(key, out old) && old == value) return;
            Values[key] = value;
            // Writes the whole file on every changed value, while Unity keeps changes in memory
            // until Save or quit.
            Save();
        }

        public static void Save()
        {
            if (s_Values == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in s_Values) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string s; int v;
            return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string s; float v;
            // Values are stored as untyped text, so GetFloat reads a key set with SetInt and
            // GetString reads any key, where Unity returns the default for a key of another type.
            return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string s;
            return Values.TryGetValue(key, out s) ? s : defaultValue;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }

        static readonly string[][] s_Kinds =
        {
            new[] { ".prefab", "GameObject" }, new[] { ".mat", "Material" }, new[] { ".png", "Texture2D" },
            new[] { ".wav", "AudioClip" }, new[] { ".ogg", "AudioClip" }, new[] { ".anim", "AnimationClip" },
            new[] { ".shader", "Shader" }, new[] { ".txt", "TextAsset" }, new[] { ".bytes", "TextAsset" },
        };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Engine.ContentPath, "Resources");
            foreach (string[] kind in s_Kinds)
            {
                string file = Path.Combine(dir, path + kind[0]);
                if (!File.Exists(file)) continue;
                Object asset;
                if (!s_Cache.TryGetValue(file, out asset))
                {
                    asset = Create(kind[1], file, Path.GetFileName(path));
                    s_Cache[file] = asset;
                }
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        static Object Create(string kind, string file, string name)
        {
            Object asset;
            switch (kind)
            {
                case "GameObject":
                    // Prefabs are built from the file's text; the other kinds become a Material
                    // with no shader, a 1x1 Texture2D or empty clips, and only TextAssets keep the
                    // file's bytes.
                    asset = Placeholder.Build(File.ReadAllLines(file), name, file)[0];
                    break;
                case "Material": asset = new Material((Shader)null); break;
                case "Texture2D": asset = new Texture2D(1, 1); break;
                case "AudioClip": asset = new AudioClip(); break;
                case "AnimationClip": asset = new AnimationClip(); break;
                case "Shader": asset = new Shader(); break;
                default: asset = new TextAsset(File.ReadAllBytes(file)); break;
            }
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Does nothing; loaded assets stay cached until ClearCache.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() { m_Bytes = new byte[0]; }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public byte[] bytes { get { return m_Bytes; } }
    }

    public class WWW : IDisposable
    {
        byte[] m_Bytes;
        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }

        public WWW(string url)
        {
            this.url = url;
            try
            {
                m_Bytes = Fetch(url);
            }
            catch (Exception e)
            {
                error = e.Message;
                m_Bytes = new byte[0];
            }
            // The fetch ends before the constructor returns, so isDone is already true and
            // progress is only 0 or 1, where Unity downloads in the background.
            isDone = true;
        }

        static byte[] Fetch(string url)
        {
            if (url.StartsWith("jar:file://"))
            {
                string rest = url.Substring("jar:file://".Length);
                int bang = rest.IndexOf("!/");
                string archive = rest.Substring(0, bang), entry = rest.Substring(bang + 2);
                using (ZipArchive zip = new ZipArchive(File.OpenRead(archive), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry e = zip.GetEntry(entry);
                    if (e == null) throw new FileNotFoundException(entry + " not in " + archive);
                    using (Stream s = e.Open())
                    using (MemoryStream ms = new MemoryStream())
                    {
                        s.CopyTo(ms);
                        return ms.ToArray();
                    }
                }
            }
            if (url.StartsWith("file://")) return File.ReadAllBytes(url.Substring("file://".Length));
            // Any URL other than file and jar:file, such as http, ends with error set and empty
            // bytes instead of a download.
            throw new NotSupportedException("no network here: " + url);
        }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public void Dispose() { }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write("Log", message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// The context object is ignored, here and in the other overloads taking one.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Engine.Write("Warning", message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Engine.Write("Error", message == null ? "Null" : message.ToString()); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Engine.LogException(exception); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static bool isDebugBuild { get { return false; } }
    }
}
