// Stand-in for UnityEngine statics (Time, Debug, Screen, Application, PlayerPrefs, Random, LayerMask), attributes and UnityEngine.Assertions, for running the scripts headless.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, fixedTimeD, realD;
        internal static bool inFixed;
        static float dt, scale = 1f;
        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static float time => inFixed ? (float)fixedTimeD : (float)timeD;
        public static float realtimeSinceStartup => (float)realD;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float d)
        {
            frameCount++;
            dt = d * scale;
            timeD += dt; realD += d;
        }
        internal static void Reset()
        {
            timeD = fixedTimeD = realD = 0; dt = 0; scale = 1f; inFixed = false;
            fixedDeltaTime = 0.02f; frameCount = 0;
        }
    }

    public static class Debug
    {
        internal static bool On => Environment.GetEnvironmentVariable("GAME_LOG") == "1";
        /// <summary>
        /// Messages reach the console only when the GAME_LOG environment variable is "1", whereas
        /// Unity always logs; warnings and errors are just prefixed text here, not separate log
        /// types.
        /// </summary>
        static void Out(string prefix, object m) { if (On) Console.WriteLine(prefix + (m ?? "Null")); }
        public static void Log(object message) => Out("", message);
        public static void LogWarning(object message) => Out("Warning: ", message);
        public static void LogError(object message) => Out("Error: ", message);
    }

    public static class SleepTimeout
    {
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size is fixed at 1280 by 720 in this stub, while Unity reports the real window or
        /// display size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        public static string lastURL;
        public static string identifier => "com.example.archery";
        public static string persistentDataPath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                // The folder comes from GAME_DATA_DIR or a fixed temp subfolder and is created on
                // each read, unlike Unity's per-application platform folder.
                var p = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "archery-game-data") : env;
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// OpenURL only records and prints the address, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { lastURL = url; Console.WriteLine("open url " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static Dictionary<string, float> floats;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        internal static void Unload() { ints = null; loadedFrom = null; }

        static void Ensure()
        {
            var path = FilePath;
            if (ints != null && loadedFrom == path) return;
            loadedFrom = path;
            ints = new Dictionary<string, int>(); floats = new Dictionary<string, float>();
            if (!File.Exists(path)) return;
            try
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(path));
                var r = doc.RootElement;
                if (r.TryGetProperty("ints", out var i)) foreach (var p in i.EnumerateObject()) ints[p.Name] = p.Value.GetInt32();
                if (r.TryGetProperty("floats", out var f)) foreach (var p in f.EnumerateObject()) floats[p.Name] = p.Value.GetSingle();
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message); }
        }

        static void Clear(string key) { ints.Remove(key); floats.Remove(key); }

        /// <summary>
        /// Each SetInt or SetFloat rewrites playerprefs.json at once, whereas Unity keeps changes
        /// in memory until Save or quit; SetString and DeleteKey are not offered.
        /// </summary>
        public static void SetInt(string key, int value) { Ensure(); Clear(key); ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Ensure(); Clear(key); floats[key] = value; Save(); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) { Ensure(); return ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) { Ensure(); return floats.TryGetValue(key, out var v) ? v : defaultValue; }
        public static bool HasKey(string key) { Ensure(); return ints.ContainsKey(key) || floats.ContainsKey(key); }
        public static void Save()
        {
            Ensure();
            var json = JsonSerializer.Serialize(new Dictionary<string, object> { ["ints"] = ints, ["floats"] = floats }, new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(FilePath, json);
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        static float Unit() => (float)Math.Min(1.0, rng.Next() / (double)(int.MaxValue - 1));
        // float: max inclusive; int: max exclusive; reversed ranges give (max, min] like Unity.
        public static float Range(float min, float max) => min + (max - min) * Unit();
        public static int Range(int min, int max) => min < max ? min + rng.Next(max - min) : min > max ? min - rng.Next(min - max) : min;
    }

    public struct LayerMask
    {
        int mask;
        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

        // Resources/Layers.txt: "n name" lines name the layers, "ignore A B" lines fill the
        // project's layer collision matrix.
        static Dictionary<int, string> layers;
        static HashSet<(int, int)> ignored;
        static Dictionary<int, string> Layers
        {
            get
            {
                if (layers != null) return layers;
                string file = Path.Combine(Resources.Root, "Layers.txt");
                layers = new Dictionary<int, string> { [0] = "Default", [1] = "TransparentFX", [2] = "Ignore Raycast", [4] = "Water", [5] = "UI" };
                var ignores = new List<string[]>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        var t = line.Trim();
                        if (t.Length == 0 || t.StartsWith("#")) continue;
                        int sp = t.IndexOfAny(new[] { ' ', '\t' });
                        if (sp > 0 && int.TryParse(t.Substring(0, sp), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) && n >= 0 && n < 32)
                            layers[n] = t.Substring(sp + 1).Trim();
                        string[] w = t.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (w.Length == 3 && w[0] == "ignore") ignores.Add(w);
                    }
                ignored = new HashSet<(int, int)>();
                foreach (var w in ignores)
                {
                    int x = NameToLayer(w[1]), y = NameToLayer(w[2]);
                    ignored.Add((x, y));
                    ignored.Add((y, x));
                }
                return layers;
            }
        }
        internal static bool Ignored(int a, int b)
        {
            _ = Layers;
            return ignored.Contains((a, b));
        }
        public static int NameToLayer(string layerName)
        {
            foreach (var kv in Layers) if (kv.Value == layerName) return kv.Key;
            return -1;
        }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { protected PropertyAttribute() { } }
    /// <summary>
    /// These attributes drop their arguments, while Unity's keep them (RangeAttribute has min and
    /// max fields, HeaderAttribute a header field).
    /// </summary>
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.Assertions
{
    // Stand-in for UnityEngine.Assertions.Assert (placeholder; the scripts only import the namespace).
    public static class Assert { }
}
