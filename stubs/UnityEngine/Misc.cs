// Stand-in for the Unity engine: Camera, rendering and audio placeholders, WWW, PlayerPrefs, Resources, AndroidJNI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Minimal imitations of Unity's camera, rendering, audio, loading and preference classes, most
    /// of which only hold values or do nothing. Camera works out its own perspective maths from the
    /// Screen size and its transform. PlayerPrefs keeps values in a dictionary, which Save and Load
    /// copy to and from a text file.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView = 60f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The first enabled Camera on an active live object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Runtime.AllObjects())
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    foreach (Component c in g.components)
                        if (c is Camera cam && !cam.destroyed && cam.enabled) return cam;
                }
                return null;
            }
        }
        public static Camera mainCamera { get { return main; } }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        /// <summary>Screen point with bottom-left origin; a perspective ray from the camera's position.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            float t = TanHalf;
            var local = new Vector3(nx * t * aspect, ny * t, 1f);
            Transform tr = transform;
            // The ray starts at the camera's own position, whereas Unity starts it on the near
            // clip plane.
            return new Ray(tr.position, tr.rotation * local);
        }

        /// <summary>Bottom-left origin pixels; z is the depth along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform tr = transform;
            Vector3 local = Quaternion.Inverse(tr.rotation) * (position - tr.position);
            float t = TanHalf;
            float x = local.x / (local.z * t * aspect), y = local.y / (local.z * t);
            return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Material() { }

        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
        public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }
        public Vector2 GetTextureScale(string propertyName) { return scales.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(1, 1); }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Texture : Object
    {
        protected Texture() { }
        internal int mWidth, mHeight;
        public int width { get { return mWidth; } }
        public int height { get { return mHeight; } }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { mWidth = width; mHeight = height; }
    }

    public class Font : Object { }
    public class AudioClip : Object { }
    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>Plays nothing; a null clip is allowed.</summary>
        public void PlayOneShot(AudioClip clip) { }
        /// <summary>Nothing is ever sounding, as nothing is played.</summary>
        public bool isPlaying { get { return false; } }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
        internal static void ResetState() { pause = false; volume = 1f; }
    }

    public static class Resources
    {
        /// <summary>
        /// Frees nothing and returns nothing here; in Unity it unloads assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class AndroidJNI
    {
        /// <summary>
        /// Attaches nothing to any Java VM and always reports 0 here.
        /// </summary>
        public static int AttachCurrentThread() { return 0; }
    }

    /// <summary>A local file ("file://path" or an existing path) loads as a placeholder texture; the network is unavailable.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            string path = url != null && url.StartsWith("file://", StringComparison.Ordinal) ? url.Substring(7) : url;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                texture = new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(path) };
            else
                error = "network unavailable";
        }
        /// <summary>
        /// True at once, because the constructor does all the work; in Unity it stays false until
        /// the download finishes.
        /// </summary>
        public bool isDone { get { return true; } }
        public string error { get; private set; }
        public Texture2D texture { get; private set; }
    }

    /// <summary>Kept in memory; Save() writes FilePath (key TAB type TAB value lines), Load() reads it.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string FilePath;

        internal static void ResetState() { values.Clear(); FilePath = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            if (FilePath == null) return;
            var sb = new StringBuilder();
            foreach (var pair in values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                string text = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                            : pair.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)pair.Value;
                sb.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllText(FilePath, sb.ToString());
            }
            catch (Exception e) { Runtime.EngineError("PlayerPrefs.Save failed: " + e.Message); }
        }

        /// <summary>Reads FilePath (when set and present) into memory, over what is there.</summary>
        public static void Load()
        {
            if (FilePath == null || !File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[0]), text = Unescape(parts[2]);
                switch (parts[1])
                {
                    case "int":
                        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[key] = i;
                        break;
                    case "float":
                        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[key] = f;
                        break;
                    default: values[key] = text; break;
                }
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }
}
