// Stand-in for the Unity engine (not Unity's code): Resources (JSON asset files beside the program
// and objects the host registers), JsonUtility (Unity's field rules, the JSON work done by
// Newtonsoft.Json) and PlayerPrefs (a small file in the working folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly Dictionary<Object, string> paths = new Dictionary<Object, string>();

        /// <summary>Asset files are Resources/&lt;path&gt;.json beside the program.</summary>
        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Register(string path, Object asset)
        {
            path = Normalize(path);
            assets[path] = asset;
            paths[asset] = path;
            if (string.IsNullOrEmpty(asset.name)) asset.name = Path.GetFileName(path);
        }

        internal static string PathOf(Object asset) => asset != null && paths.TryGetValue(asset, out var path) ? path : null;

        public static Object Load(string path) => Load<Object>(path);

        public static T Load<T>(string path) where T : Object
        {
            path = Normalize(path);
            if (!assets.TryGetValue(path, out var asset))
            {
                var file = Path.Combine(Root, path + ".json");
                if (!File.Exists(file)) return null;
                asset = LoadAsset(path, file);
            }
            return Adapt(asset, typeof(T)) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = Normalize(path);
            var folder = Path.Combine(Root, path);
            var found = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => Load<T>(path + "/" + Path.GetFileNameWithoutExtension(f))).ToList()
                : new List<T>();
            found.AddRange(assets.Where(a => Path.GetDirectoryName(a.Key)?.Replace('\\', '/') == path).Select(a => Adapt(a.Value, typeof(T)) as T));
            return found.Where(a => a != null).Distinct().ToArray();
        }

        /// <summary>A prefab stands for its components when a component is asked for.</summary>
        internal static Object Adapt(Object asset, Type type)
        {
            if (asset is GameObject gameObject && typeof(Component).IsAssignableFrom(type)) return gameObject.GetComponent(type);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        private static string Normalize(string path) => path.Replace('\\', '/').Trim('/');

        /// <summary>m_Script names the ScriptableObject class; the other fields fill its serialized fields.</summary>
        private static Object LoadAsset(string path, string file)
        {
            var json = JObject.Parse(File.ReadAllText(file));
            var typeName = (string)json["m_Script"];
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(SafeTypes)
                .FirstOrDefault(t => (t.Name == typeName || t.FullName == typeName) && typeof(ScriptableObject).IsAssignableFrom(t));
            if (type == null) throw new InvalidDataException("No ScriptableObject class " + typeName + " for " + file);
            var asset = ScriptableObject.CreateInstance(type);
            Register(path, asset);
            JsonUtility.FromJsonOverwrite(json.ToString(), asset);
            return asset;
        }

        private static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? string.Empty : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object result = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
            JsonConvert.PopulateObject(json, result, settings);
            return result;
        }

        /// <summary>Fills the object's serialized fields; arrays and lists left out are made empty, as Unity does.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
            FillNulls(objectToOverwrite, 0);
        }

        private static void FillNulls(object target, int depth)
        {
            if (target == null || depth > 8) return;
            foreach (var field in SerializedFields.Of(target.GetType()))
            {
                var type = field.FieldType;
                var value = field.GetValue(target);
                if (value == null)
                {
                    if (type == typeof(string)) value = string.Empty;
                    else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                    else if (typeof(Object).IsAssignableFrom(type)) continue;
                    else if (type.IsClass) value = Activator.CreateInstance(type, true);
                    field.SetValue(target, value);
                }
                if (value is IEnumerable items && !(value is string))
                    foreach (var item in items)
                        if (item != null && !(item is Object) && !item.GetType().IsPrimitive) FillNulls(item, depth + 1);
                if (type.IsClass && !typeof(Object).IsAssignableFrom(type) && !(value is IEnumerable)) FillNulls(value, depth + 1);
            }
        }

        /// <summary>Public and [SerializeField] fields only, engine objects written as their resource paths.</summary>
        private class UnityContractResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var result = new List<JsonProperty>();
                foreach (var field in SerializedFields.Of(type))
                {
                    var property = CreateProperty(field, MemberSerialization.Fields);
                    property.Readable = property.Writable = true;
                    var elementType = field.FieldType.IsArray ? field.FieldType.GetElementType()
                        : field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments()[0] : null;
                    if (typeof(Object).IsAssignableFrom(field.FieldType)) property.Converter = new ObjectReferenceConverter();
                    else if (elementType != null && typeof(Object).IsAssignableFrom(elementType)) property.ItemConverter = new ObjectReferenceConverter();
                    result.Add(property);
                }
                return result;
            }
        }

        private class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            /// <summary>
            /// Engine objects are written as their resource paths here, where Unity's JsonUtility
            /// writes an instanceID.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
                writer.WriteValue(Resources.PathOf(value as Object));

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var path = reader.Value as string;
                return string.IsNullOrEmpty(path) ? null : Resources.Adapt(Resources.Load(path), objectType);
            }
        }
    }

    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static JObject values;

        private static JObject Values => values ?? (values = File.Exists(FileName) ? JObject.Parse(File.ReadAllText(FileName)) : new JObject());

        internal static void Unload() => values = null;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? (int)value : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var value) ? (string)value : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.RemoveAll();
            Save();
        }

        public static void Save() => File.WriteAllText(FileName, Values.ToString());

        /// <summary>
        /// Every Set writes the file at once here, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        private static void Set(string key, JToken value)
        {
            Values[key] = value;
            Save();
        }
    }
}
