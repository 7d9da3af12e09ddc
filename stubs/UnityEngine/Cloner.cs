// A stand-in for the Unity engine (not Unity's code): Instantiate. The whole object tree is cloned
// with each component's serialized fields (public or [SerializeField]), and references that point
// inside the cloned tree, in arrays and lists too, are pointed at their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParentQuiet(parent);
            if (placed)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            else if (parent == null)
            {
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
            }
            if (copy.activeInHierarchy) Host.Wake(copy);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, null, source.transform is RectTransform);
            map[source] = copy;
            copy.active = source.active;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.CopyFrom(source.transform);
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
            {
                Component c = source.components[i];
                Component n = copy.AddComponentQuiet(c.GetType());
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParentQuiet(copy.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Cloner).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine ? !Serializable(f.FieldType) : !Serialized(f)) continue;
                    f.SetValue(to, Copy(f.GetValue(from), map));
                }
            }
        }

        /// <summary>As the engine's serializer does, a script's serialized arrays, lists, strings and serializable classes are never null.</summary>
        internal static void InitSerialized(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t.Assembly != typeof(Cloner).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(c) != null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft == typeof(string)) f.SetValue(c, string.Empty);
                    else if (ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return Serializable(f.FieldType);
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && t.IsValueType) return true;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array a)
            {
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList list && t.IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object e in list) n.Add(Copy(e, map));
                return n;
            }
            if (t.IsValueType || !t.IsSerializable) return value;
            // Every field of a plain serializable class is copied, including private ones without
            // SerializeField and NonSerialized ones. Unity copies only the serialized fields, so
            // the clone's other fields get their initial values there.
            object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(clone, Copy(f.GetValue(value), map));
            return clone;
        }
    }
}
