// Stand-in for UnityEngine (the Unity engine): Debug, Application, GUIUtility, RuntimePlatform, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Debug writes each message to standard output with a Warning or Error prefix. Application
    /// finds its folders through environment variables or the nearest Assets directory. PlayerPrefs
    /// keeps values in memory and reads its JSON file lazily.
    /// </summary>
    public static class Debug
    {
        static string Text(object message) => message?.ToString() ?? "Null";
        public static void Log(object message) => Console.Out.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogException(Exception exception) => Console.Out.WriteLine("Error: " + exception);
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        static string Env(string name) { string v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? null : v; }
        static string AssetsAbove(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                if (d.Name == "Assets") return d.FullName;
                string a = Path.Combine(d.FullName, "Assets");
                if (Directory.Exists(a)) return a;
            }
            return null;
        }

        /// <summary>The project's Assets folder: $GAME_ASSETS_DIR, else the first "Assets" folder up from the working directory, else up from the program.</summary>
        public static string dataPath => Path.GetFullPath(Env("GAME_ASSETS_DIR") ?? AssetsAbove(Directory.GetCurrentDirectory())
            ?? AssetsAbove(AppContext.BaseDirectory) ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets"));
        /// <summary>$GAME_SAVE_DIR, else Saves/ under the working directory; created on demand.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Path.GetFullPath(Env("GAME_SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "Saves"));
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        /// <summary>
        /// Reports Android on every host, unlike Unity, which gives the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        /// <summary>
        /// The version is a fixed string here, whereas Unity returns the project's configured
        /// version.
        /// </summary>
        public static string version => "1.0";
        /// <summary>
        /// Prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
        public static void Quit() => EngineLoop.Quit();
    }

    // The clipboard: kept in memory.
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    // Kept in memory; persistentDataPath/PlayerPrefs.txt (JSON: key -> [type, value]) is read on first use
    // and written by Save() and EngineLoop.Quit().
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return data;
                try
                {
                    var raw = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath));
                    foreach (var kv in raw)
                        data[kv.Key] = kv.Value[0] switch
                        {
                            "int" => int.Parse(kv.Value[1], CultureInfo.InvariantCulture),
                            "float" => (object)float.Parse(kv.Value[1], CultureInfo.InvariantCulture),
                            _ => kv.Value[1],
                        };
                }
                catch (Exception e) { Debug.LogError("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
                return data;
            }
        }
        internal static void Reload() => data = null;

        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static void SetString(string key, string value) => Data[key] = value ?? "";
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);
        public static void DeleteAll() => Data.Clear();
        public static void Save()
        {
            var raw = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            foreach (var kv in Data)
                raw[kv.Key] = kv.Value switch
                {
                    int i => new[] { "int", i.ToString(CultureInfo.InvariantCulture) },
                    float f => new[] { "float", f.ToString("R", CultureInfo.InvariantCulture) },
                    _ => new[] { "string", (string)kv.Value },
                };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(raw, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
