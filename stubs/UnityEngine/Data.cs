// Stand-in for the Unity engine (not Unity): PlayerPrefs, JsonUtility, Resources, Application and Debug,
// written from the game scripts' calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        static string persistent = Path.Combine(Path.GetTempPath(), "TimeMachine", "persistent");
        static string cache;
        static string streaming;

        // Set by the host. Unity makes sure the data folders exist; so does the stand-in.
        public static string persistentDataPath { get => Folder(persistent); set => persistent = value; }
        public static string temporaryCachePath { get => Folder(cache ?? Path.Combine(persistent, "cache")); set => cache = value; }
        public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static string streamingAssetsPath { get => streaming ?? Path.Combine(dataPath, "StreamingAssets"); set => streaming = value; }

        static string Folder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static int targetFrameRate { get; set; } = -1;

        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url) => OpenedURLs.Add(url);
    }

    public static class Debug
    {
        public static System.IO.TextWriter Output = System.IO.TextWriter.Null;
        public static void Log(object message) => Write(message?.ToString());
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogException(System.Exception exception) => Write("Exception: " + exception);

        // a finalizer (TalkDataController's) may log from another thread
        static void Write(string line)
        {
            lock (typeof(Debug)) Output.WriteLine(line);
        }
    }

    // Kept in PlayerPrefs.json under Application.persistentDataPath: written by Save (and when the app quits or is paused),
    // read when the process starts (Host.Reset).
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value ?? "";
        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void Save() =>
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(FilePath)) return;
            using var doc = JsonDocument.Parse(File.ReadAllText(FilePath));
            foreach (var p in doc.RootElement.EnumerateObject())
                prefs[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
        }
    }

    // Public fields, as Unity's JsonUtility; the work is System.Text.Json's.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
    }

    // Resources/<path>.png under Application.dataPath; the same asset object for the same path, as Unity.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            var file = Path.Combine(Application.dataPath, "Resources", path + ".png");
            if (systemTypeInstance != typeof(Sprite) || !File.Exists(file)) return null;
            if (loaded.TryGetValue(file, out var asset)) return asset;
            var tex = new Texture2D(2, 2) { name = Path.GetFileName(path) };
            if (!tex.LoadImage(File.ReadAllBytes(file))) return null;
            return loaded[file] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
    }
}

namespace UnityEngine.Purchasing
{
    // The scripts import this namespace; nothing of it is used.
    internal static class Placeholder { }
}

namespace UnityEngine.SocialPlatforms
{
    // The scripts import this namespace; nothing of it is used.
    internal static class Placeholder { }
}
