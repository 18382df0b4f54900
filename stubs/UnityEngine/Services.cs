// Unity engine stand-in: Time, Debug, Application, Screen, Input, PlayerPrefs, Resources, TextAsset, WWW, LayerMask, GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale
        {
            get => scale;
            set { if (value < 0) throw new ArgumentException("Time.timeScale is out of range."); scale = value; }
        }
        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * scale;
            time += deltaTime;
            // Unlike Unity, where realtimeSinceStartup follows wall-clock time, here it grows only
            // by the unscaled seconds passed to Advance.
            realtimeSinceStartup += seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        static string dataDir = Path.Combine(Path.GetTempPath(), "H1-persistent");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataDir); return dataDir; }
            // Unity's persistentDataPath is read-only; this stub lets the host set it and creates
            // the folder on each read.
            set => dataDir = value;
        }
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>
        /// Fixed at true, as in a built Unity player, where Unity's editor gives false outside play
        /// mode.
        /// </summary>
        public static bool isPlaying => true;
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
        public static void Quit() => PlayerLoop.quitRequested = true;
        /// <summary>
        /// The level name is ignored here, while Unity loads the scene of that name.
        /// </summary>
        public static void LoadLevel(string name)
        {
            PlayerLoop.LoadLevel();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and height are read-only and report the real display; here they can
        /// be set, starting at 960 by 640.
        /// </summary>
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class LayerMask
    {
        static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Only the built-in layer names are known here, so any layer a Unity project defines gives
        /// -1.
        /// </summary>
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtin, layerName);
    }

    public static class GUI
    {
        // A click on a button's text (the host's); the next Button drawn with that text takes it.
        public static string click;
        public static bool Button(Rect position, string text)
        {
            if (click != text) return false;
            click = null;
            return true;
        }
        public static void Label(Rect position, string text) { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values()
        {
            var f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (values == null || f != file)
            {
                file = f;
                values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
            }
            return values;
        }
        static void Set(string key, string typed)
        {
            Values()[key] = typed;
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
        static string Get(string key, char type) => Values().TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;

        public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string v ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i" + value);
        public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, "s" + value);
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; } = new byte[0];
        public string text => WWW.Decode(bytes);
    }

    public static class Resources
    {
        // The folder that holds the game's resource files (set by the host); Load finds "path" or "path.*" under it.
        public static string folder { get; set; }
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// Unity's Load returns null for a path with no asset; this stub instead makes and caches a
        /// placeholder GameObject or a new instance of the asked type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance;
            string name = Path.GetFileName(path), file = FindFile(path);
            if (file != null && (t == typeof(Object) || t == typeof(TextAsset)))
                return Cached("file:" + file, () => new TextAsset { name = name, bytes = File.ReadAllBytes(file) });
            if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = (GameObject)Cached("prefab:" + path, () => new GameObject(name, false, true));
                return t == typeof(Object) || t == typeof(GameObject) ? go : go.GetComponent(t);
            }
            return Cached(t.FullName + ":" + path, () => { var o = (Object)Activator.CreateInstance(t, true); o.name = name; return o; });
        }
        static Object Cached(string key, Func<Object> make)
        {
            if (!loaded.TryGetValue(key, out var o) || o == null) loaded[key] = o = make();
            return o;
        }
        static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(folder)) return null;
            var full = Path.Combine(folder, path);
            if (File.Exists(full)) return full;
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var hits = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            return hits.Length > 0 ? hits[0] : null;
        }
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var kv in loaded) if (ReferenceEquals(kv.Value, assetToUnload)) { loaded.Remove(kv.Key); break; }
        }
        /// <summary>
        /// Does nothing here, while Unity frees assets that are no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task task;
        byte[] body;
        string fault;
        volatile float fraction;

        public string url { get; }
        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(Fetch);
        }

        async Task Fetch()
        {
            try
            {
                if (url.StartsWith("file://")) body = await File.ReadAllBytesAsync(Uri.UnescapeDataString(url.Substring(7)));
                else if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using var response = await http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                    long total = response.Content.Headers.ContentLength ?? 0;
                    using var stream = await response.Content.ReadAsStreamAsync();
                    var ms = new MemoryStream();
                    var buffer = new byte[65536];
                    int n;
                    while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, n);
                        if (total > 0) fraction = Math.Min(0.99f, (float)ms.Length / total);
                    }
                    body = ms.ToArray();
                    if (!response.IsSuccessStatusCode) fault = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else fault = "Unsupported URL";
            }
            catch (Exception e) { fault = e.InnerException?.Message ?? e.Message; }
        }

        public bool isDone => task.IsCompleted;
        public float progress => isDone ? 1f : fraction;
        public string error => isDone ? fault : null;
        public byte[] bytes => isDone && body != null ? body : new byte[0];
        public string text => Decode(bytes);

        internal static string Decode(byte[] b) => b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF
            ? Encoding.UTF8.GetString(b, 3, b.Length - 3) : Encoding.UTF8.GetString(b);
    }
}
