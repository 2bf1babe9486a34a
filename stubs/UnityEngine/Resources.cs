// Stands in for Unity's Resources, Application and PlayerPrefs (UnityEngine): data from the Resources folder, placeholders for art, prefs in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_TextExtensions = { ".json", ".txt", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml" };
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Files are read from a Resources folder beside the running executable, while Unity loads
        /// the assets it packed at build time.
        /// </summary>
        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        static string FindFile(string path, params string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string f = Path.Combine(Root, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance;
            string key = type.FullName + ":" + path;
            lock (s_Loaded)
                if (s_Loaded.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object result = LoadUncached(path, type);
            if (result != null) lock (s_Loaded) s_Loaded[key] = result;
            return result;
        }

        static Object LoadUncached(string path, Type type)
        {
            if (typeof(TextAsset).IsAssignableFrom(type) || type == typeof(Object))
            {
                string file = FindFile(path, s_TextExtensions);
                if (file != null)
                    return new TextAsset(File.ReadAllText(file)) { name = Placeholder.LastSegment(path) };
                if (type != typeof(Object)) return null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                string file = FindFile(path, ".json");
                if (file == null || type.IsAbstract) return null;
                ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
                // A ScriptableObject is filled from a JSON file and then has Awake and OnEnable
                // called by name, rather than being deserialized from a built asset.
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                so.name = Placeholder.LastSegment(path);
                Engine.CallMethod(so, "Awake");
                Engine.CallMethod(so, "OnEnable");
                return so;
            }
            // A GameObject or Object request that finds no file still gets a placeholder prefab,
            // and other types get a placeholder asset. Unity returns null for a path it cannot
            // find.
            if (type == typeof(GameObject) || type == typeof(Object)) return Placeholder.Prefab(path);
            if (typeof(Component).IsAssignableFrom(type)) return Placeholder.Prefab(path).GetComponent(type);
            return Placeholder.Asset(type, path);
        }
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                // The folder comes from the GAME_DATA_DIR variable or a fixed folder under local
                // application data, and is created if missing. Unity builds the path from the
                // company and product names.
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PuzzleGame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// Platform and reachability are fixed values here, while Unity reports the real ones.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                string n = c.Name;
                if (n.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
                {
                    if (n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO")) return SystemLanguage.ChineseTraditional;
                    return SystemLanguage.ChineseSimplified;
                }
                switch (c.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "es": return SystemLanguage.Spanish;
                    case "it": return SystemLanguage.Italian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "ar": return SystemLanguage.Arabic;
                    case "nl": return SystemLanguage.Dutch;
                    case "pl": return SystemLanguage.Polish;
                    case "tr": return SystemLanguage.Turkish;
                    case "th": return SystemLanguage.Thai;
                    case "vi": return SystemLanguage.Vietnamese;
                    case "id": return SystemLanguage.Indonesian;
                    case "sv": return SystemLanguage.Swedish;
                    case "da": return SystemLanguage.Danish;
                    case "fi": return SystemLanguage.Finnish;
                    case "nb": case "nn": case "no": return SystemLanguage.Norwegian;
                    case "cs": return SystemLanguage.Czech;
                    case "el": return SystemLanguage.Greek;
                    case "he": return SystemLanguage.Hebrew;
                    case "hu": return SystemLanguage.Hungarian;
                    case "uk": return SystemLanguage.Ukrainian;
                    case "ro": return SystemLanguage.Romanian;
                    // Cultures not listed map to English here, where Unity can report other
                    // languages or Unknown.
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// OpenURL and Quit only print a line. Nothing is opened, and the process does not exit.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
        public static void Quit() { Console.Out.WriteLine("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live in a JSON file in persistentDataPath and are rewritten on every Set, while
        /// Unity stores them per platform and writes them on Save or quit. Only int and string
        /// accessors exist here.
        /// </summary>
        const string FileName = "PlayerPrefs.json";
        static readonly object s_Lock = new object();
        static string s_LoadedDir;
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        static void Ensure()
        {
            string dir = Application.persistentDataPath;
            if (dir == s_LoadedDir) return;
            s_LoadedDir = dir;
            s_Values.Clear();
            string file = Path.Combine(dir, FileName);
            if (!File.Exists(file)) return;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        JsonElement t = p.Value.GetProperty("t"), v = p.Value.GetProperty("v");
                        switch (t.GetString())
                        {
                            case "int": s_Values[p.Name] = v.GetInt32(); break;
                            case "float": s_Values[p.Name] = v.GetSingle(); break;
                            default: s_Values[p.Name] = v.GetString(); break;
                        }
                    }
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + file + ": " + e.Message); }
        }

        static void Write()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in s_Values)
                    {
                        w.WriteStartObject(kv.Key);
                        if (kv.Value is int i) { w.WriteString("t", "int"); w.WriteNumber("v", i); }
                        else if (kv.Value is float f) { w.WriteString("t", "float"); w.WriteNumber("v", f); }
                        else { w.WriteString("t", "string"); w.WriteString("v", (string)kv.Value); }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(Path.Combine(s_LoadedDir, FileName), ms.ToArray());
            }
        }

        static void Set(string key, object value) { lock (s_Lock) { Ensure(); s_Values[key] = value; Write(); } }
        static object Get(string key) { lock (s_Lock) { Ensure(); return s_Values.TryGetValue(key, out object v) ? v : null; } }

        public static bool HasKey(string key) => Get(key) != null;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue) => Get(key) is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue) => Get(key) is string s ? s : defaultValue;
        public static void DeleteAll() { lock (s_Lock) { Ensure(); s_Values.Clear(); Write(); } }
    }
}
