// Stand-in for the Unity engine (not Unity's code): Instantiate. The object tree is copied with its
// serialized fields; fields that point inside the copied tree are pointed at the copy, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldSpace)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(new ReferenceComparer());
            var root = (original as GameObject) ?? (original as Component)?.gameObject;
            if (root == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var cloneRoot = CreateTree(root, map);
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            cloneRoot.name = root.name + "(Clone)";
            var transform = cloneRoot.transform;
            if (parent != null)
            {
                transform.parentRef = parent;
                parent.children.Add(transform);
                if (worldSpace && position == null) transform.position = root.transform.position;
            }
            if (position != null) transform.position = position.Value;
            if (rotation != null) transform.rotation = rotation.Value;
            cloneRoot.SetActive(root.activeSelf);
            return (Object)map[original];
        }

        /// <summary>New objects and components, held inactive at the root until the fields are copied.</summary>
        private static GameObject CreateTree(GameObject original, Dictionary<object, object> map)
        {
            var clone = original.transform is RectTransform ? new GameObject(original.name, typeof(RectTransform)) : new GameObject(original.name);
            clone.SetActive(false);
            clone.tag = original.tag;
            map[original] = clone;
            map[original.transform] = clone.transform;
            foreach (var component in original.components)
            {
                if (component is Transform || component.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObjectRef = clone;
                clone.components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in original.transform)
            {
                var childClone = CreateTree(child.gameObject, map);
                childClone.transform.parentRef = clone.transform;
                clone.transform.children.Add(childClone.transform);
                if (child.gameObject.activeSelf) childClone.SetActive(true);
            }
            return clone;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            foreach (var field in SerializedFields.Of(source.GetType()))
                field.SetValue(target, CopyValue(field.GetValue(source), map));
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A null reference field stays null in the copy, whereas Unity's serializer keeps no
            // null for a field of a serializable custom class, so its clone gets a new instance
            // there.
            if (value == null) return null;
            if (value is Object obj) return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (!SerializedFields.IsSerializableType(type)) return value;
            object result = type.IsValueType ? value : type.GetConstructor(Type.EmptyTypes) != null || type.GetConstructor(
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, result, map);
            return result;
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}
