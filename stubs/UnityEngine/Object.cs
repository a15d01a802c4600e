// Stand-in for the Unity engine (not Unity's code): base objects, ScriptableObject and the
// attributes the game's files use, with Unity's truthiness, Instantiate and Destroy rules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;
        [NonSerialized] private readonly int instanceId = ++nextInstanceId;
        private string objectName = string.Empty;

        /// <summary>Set once the object is destroyed; it then compares equal to null.</summary>
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID() => instanceId;

        public static implicit operator bool(Object value) => !IsNull(value);

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => instanceId;

        /// <summary>
        /// Only the name is returned, unlike Unity, which also appends the object's type in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() => name;

        internal static bool IsNull(Object value) => ReferenceEquals(value, null) || value.destroyed;

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, null, null, false);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Clone(original, null, position, rotation, true);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Cloner.Clone(original, parent, position, rotation, true);

        /// <summary>Destruction happens at the end of the frame, or after the delay in scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            Scene.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj) => Scene.DestroyNow(obj);

        /// <summary>The object is kept when a scene is loaded; as in Unity, only a root object is.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject) gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Scene.Snapshot().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = string.Empty;
            return instance;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    /// <summary>Unity's serialization rules: which fields of a type are serialized and copied.</summary>
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, System.Reflection.FieldInfo[]> cache = new Dictionary<Type, System.Reflection.FieldInfo[]>();

        public static System.Reflection.FieldInfo[] Of(Type type)
        {
            lock (cache)
            {
                if (cache.TryGetValue(type, out var fields)) return fields;
                var list = new List<System.Reflection.FieldInfo>();
                const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                                             System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
                for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                {
                    // The engine's own classes keep all their state; the game's classes keep what Unity serializes.
                    bool engineType = t.Assembly == typeof(Object).Assembly;
                    foreach (var field in t.GetFields(flags))
                    {
                        if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly && !engineType) continue;
                        if (typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
                        if (!engineType && !field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) continue;
                        if (!engineType && !IsSerializableType(field.FieldType)) continue;
                        list.Add(field);
                    }
                }
                return cache[type] = list.ToArray();
            }
        }

        public static bool IsSerializableType(Type type)
        {
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(type.GetGenericArguments()[0]);
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsGenericType || type.IsAbstract || type.IsInterface) return false;
            return type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(Object).Assembly && type.IsValueType;
        }
    }
}
