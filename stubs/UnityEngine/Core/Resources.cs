// Stand-in for UnityEngine.Resources, ScriptableObject and asset types (Sprite, Font, AudioClip, TextAsset), for running the scripts headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// ScriptableObject declares no members in this stub, so there is no CreateInstance as in
    /// Unity; instances here are built by Resources.Load from a .json file.
    /// </summary>
    public class ScriptableObject : Object { }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    /// <summary>
    /// Sprite, Font and AudioClip carry no data or members here, unlike Unity's asset classes (an
    /// AudioClip has a length, a Sprite a texture and rect).
    /// </summary>
    public sealed class Sprite : Object { }
    public class Font : Object { }
    public sealed class AudioClip : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void ClearCache() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            path = path.Replace('\\', '/').Trim().Trim('/');
            string key = type.FullName + "|" + path;
            if (cache.TryGetValue(key, out var hit) && hit != null) return hit;
            var o = LoadUncached(path, type);
            if (o != null) cache[key] = o;
            return o;
        }

        static Object LoadUncached(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".prefab"))
                {
                    string k = typeof(GameObject).FullName + "|" + path;
                    if (!cache.TryGetValue(k, out var t)) t = Prefab.Load(path, file + ".prefab", r => cache[k] = r);
                    var go = (GameObject)t;
                    return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
                }
                if (type != typeof(Object)) return null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(Object))
            {
                if (File.Exists(file + ".json"))
                {
                    using var doc = JsonDocument.Parse(File.ReadAllText(file + ".json"), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
                    if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        var so = (ScriptableObject)Activator.CreateInstance(type, true);
                        so.name = path.Substring(path.LastIndexOf('/') + 1);
                        Serial.InitDefaults(so);
                        Json.Fill(so, doc.RootElement, 0);
                        PlayerLoop.Send(so, "Awake", null, false);
                        PlayerLoop.Send(so, "OnEnable", null, false);
                        return so;
                    }
                }
                if (type != typeof(Object)) return null;
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (var ext in new[] { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".yaml" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = Path.GetFileName(path) };
                return null;
            }
            // Even with no file on disk, Sprite, AudioClip and any concrete Object type with a
            // parameterless constructor yield a new blank instance (then cached), whereas Unity's
            // Resources.Load returns null for a missing asset, so callers' null checks never see
            // that case here.
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null || type == typeof(Sprite) || type == typeof(AudioClip))
            {
                // Art is not shipped: a blank placeholder named after the asset.
                var blank = (Object)Activator.CreateInstance(type, true);
                blank.name = path.Substring(path.LastIndexOf('/') + 1);
                return blank;
            }
            return null;
        }

    }

    // Fills serialized fields from JSON like JsonUtility.FromJsonOverwrite (enums by name or number).
    internal static class Json
    {
        internal static void Fill(object target, JsonElement obj, int depth)
        {
            if (obj.ValueKind != JsonValueKind.Object || depth > 10) return;
            foreach (var prop in obj.EnumerateObject())
            {
                var f = Serial.FindField(target.GetType(), prop.Name);
                if (f == null) continue;
                f.SetValue(target, Convert(prop.Value, f.FieldType, f.GetValue(target), depth + 1));
            }
        }

        static object Convert(JsonElement e, Type type, object existing, int depth)
        {
            if (e.ValueKind == JsonValueKind.Null) return type.IsValueType ? existing : null;
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (e.ValueKind == JsonValueKind.String && e.GetString().StartsWith("$") && type != typeof(Sprite))
                    return Resources.Load(e.GetString().Substring(1), type);
                return existing;
            }
            if (type.IsEnum)
                return e.ValueKind == JsonValueKind.Number ? Enum.ToObject(type, e.GetInt64()) : Prefab.ParseValue(e.GetString(), type);
            if (type == typeof(bool))
                return e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0 || e.ValueKind == JsonValueKind.String && e.GetString() == "true";
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string s = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
                return Prefab.ParseValue(s, type);
            }
            if (type.IsArray || Serial.IsList(type))
            {
                if (e.ValueKind != JsonValueKind.Array) return existing;
                var et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                foreach (var x in e.EnumerateArray()) items.Add(Convert(x, et, et.IsValueType ? Activator.CreateInstance(et) : null, depth + 1));
                return Serial.Sequence(type, items);
            }
            if (e.ValueKind == JsonValueKind.Array && type.Namespace == "UnityEngine" && type.IsValueType)
            {
                var parts = new List<string>();
                foreach (var x in e.EnumerateArray()) parts.Add(x.GetRawText());
                return Prefab.ParseValue(string.Join(",", parts), type);
            }
            if (e.ValueKind == JsonValueKind.String && type.IsValueType && type.Namespace == "UnityEngine") return Prefab.ParseValue(e.GetString(), type);
            if (e.ValueKind == JsonValueKind.Object && (type.IsValueType || Serial.Serializable(type)))
            {
                var target = existing ?? Activator.CreateInstance(type, true);
                if (type.IsValueType && type.Namespace == "UnityEngine")
                {
                    foreach (var p in e.EnumerateObject())
                    {
                        var f = type.GetField(p.Name);
                        if (f != null) f.SetValue(target, Convert(p.Value, f.FieldType, f.GetValue(target), depth + 1));
                    }
                }
                else Fill(target, e, depth);
                return target;
            }
            return existing;
        }
    }
}
