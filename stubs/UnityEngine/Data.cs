// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, Resources, JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string loadedPath;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                string path = FilePath;
                if (path != loadedPath)
                {
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                    loadedPath = path;
                }
                return store;
            }
        }

        internal static void Unload()
        {
            store = null;
            loadedPath = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            Data.ints[key] = value;
            // Every Set writes the whole store to disk at once, whereas Unity keeps changes in
            // memory until PlayerPrefs.Save or quit.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            Data.strings[key] = value;
            Save();
        }

        static void Save()
        {
            Store data = Data;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(loadedPath, JsonSerializer.Serialize(data));
        }

        static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // Only ScriptableObject types read from a JSON file load here; any other type gives
            // null, unlike Unity, which loads any asset kept in a Resources folder.
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || !File.Exists(file)) return null;
            var asset = (ScriptableObject)Activator.CreateInstance(typeof(T), true);
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            Serialization.ApplyDefaults(asset);
            asset.name = Path.GetFileName(path);
            asset.Awaken();
            return (T)(Object)asset;
        }
    }

    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                Fill(doc.RootElement, objectToOverwrite);
            }
        }

        // Engine object references are not part of the JSON.
        static bool HoldsObjects(Type type)
        {
            if (type.IsArray) type = type.GetElementType();
            else if (type.IsGenericType) type = type.GetGenericArguments()[0];
            return typeof(Object).IsAssignableFrom(type);
        }

        static void Fill(JsonElement element, object target)
        {
            if (element.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in Serialization.Fields(target.GetType()))
            {
                if (HoldsObjects(f.FieldType)) continue;
                if (element.TryGetProperty(f.Name, out JsonElement value)) f.SetValue(target, Read(value, f.FieldType, f.GetValue(target)));
            }
        }

        static object Read(JsonElement e, Type type, object existing)
        {
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.Null ? null : e.GetString();
            if (type == typeof(bool)) return e.GetBoolean();
            if (type.IsEnum) return Enum.ToObject(type, e.GetInt64());
            if (type == typeof(float)) return e.GetSingle();
            if (type == typeof(double)) return e.GetDouble();
            if (type.IsPrimitive) return Convert.ChangeType(e.TryGetInt64(out long l) ? l : (object)e.GetDouble(), type);
            if (type.IsArray || type.IsGenericType)
            {
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                if (e.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in e.EnumerateArray()) items.Add(Read(item, itemType, null));
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(itemType, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            object obj = existing ?? Serialization.NewPlain(type);
            Fill(e, obj);
            return obj;
        }
    }
}
