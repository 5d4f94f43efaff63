// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs, Resources, scenes,
// Application, Debug, Gizmos, LayerMask and Social (which keeps what was reported).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // Only the keys that the game reads.
    public enum KeyCode { Escape }

    public static class Input
    {
        private static readonly List<Touch> _touches = new List<Touch>();
        private static readonly List<KeyCode> _keysDown = new List<KeyCode>();
        private static bool _mouseDown;

        public static Vector3 mousePosition;
        public static int touchCount { get { return _touches.Count; } }
        public static Touch GetTouch(int index) { return _touches[index]; }
        /// <summary>
        /// Only button 0 can report a press in this stub. Unity also reports the right and middle
        /// buttons (1 and 2).
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && _mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }

        /// <summary>The key goes down during the next frame (Escape is Android's back key).</summary>
        public static void PressKey(KeyCode key) { _keysDown.Add(key); }

        /// <summary>A finger (and the mouse) goes down at this screen point during the next frame.</summary>
        public static void Press(Vector2 position)
        {
            _touches.Add(new Touch { phase = TouchPhase.Began, position = position });
            mousePosition = position;
            _mouseDown = true;
        }

        internal static void Clear()
        {
            _touches.Clear();
            _keysDown.Clear();
            _mouseDown = false;
        }
    }

    /// <summary>A real key-value store, kept in a file where one is named.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private static string _file;

        /// <summary>The file that keeps the store; setting it reads what is there. Null keeps it in memory.</summary>
        public static string file
        {
            get { return _file; }
            set
            {
                _file = value;
                _values.Clear();
                if (_file == null || !File.Exists(_file)) return;
                foreach (string line in File.ReadAllLines(_file, Encoding.UTF8))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) _values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
        }

        public static string GetString(string key)
        {
            return _values.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
            // The file is written on every SetString in this stub. Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            _values.Clear();
            Save();
        }

        public static void Save()
        {
            if (_file == null) return;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in _values) text.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
            File.WriteAllText(_file, text.ToString(), Encoding.UTF8);
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        private static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else b.Append(s[i]);
            }
            return b.ToString();
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        // A registered prefab, else a data file of the project's Resources folder, else a blank placeholder.
        public static Object Load(string path, Type systemTypeInstance)
        {
            GameObject prefab = Engine.Prefab(path);
            if (prefab != null && (systemTypeInstance == null || systemTypeInstance == typeof(GameObject))) return prefab;
            if (prefab != null && typeof(Component).IsAssignableFrom(systemTypeInstance)) return prefab.GetComponent(systemTypeInstance);
            if ((systemTypeInstance == null || systemTypeInstance == typeof(TextAsset)) && Engine.resourcesPath != null)
            {
                string dir = Path.Combine(Engine.resourcesPath, Path.GetDirectoryName(path) ?? string.Empty);
                string file = Directory.Exists(dir) ? Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
                if (file != null) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file, Encoding.UTF8) };
            }
            // When no prefab or data file matches, the stub builds a blank object of the requested
            // type named after the path. Unity returns null for a resource that is not found.
            Type type = systemTypeInstance ?? typeof(GameObject);
            string name = Path.GetFileName(path);
            if (type == typeof(GameObject)) return Engine.Asset(() => new GameObject(name));
            if (typeof(Component).IsAssignableFrom(type)) return Engine.Asset(() => new GameObject(name)).AddComponent(type);
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = name;
            return blank;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.layerNames, layerName); }
    }

    /// <summary>Stand-in for the platform's achievement service: it keeps what was reported.</summary>
    public static class Social
    {
        public static readonly Dictionary<string, double> reported = new Dictionary<string, double>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reported[achievementID] = progress;
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        /// <summary>
        /// Any name is accepted and true is returned. Unity's AudioMixer returns false for a name
        /// that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { _floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return _floats.TryGetValue(name, out value); }
    }
}
