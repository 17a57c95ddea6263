// Stand-in for Unity's Object.Instantiate: clones a GameObject tree and originals the serialized
// fields (public or [SerializeField], not [NonSerialized]) of its components, pointing references
// inside the tree at their originals. Other references, such as events and collections, start anew.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        public static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> originals = new List<Component>();
            GameObject copy = copyTree(source, map, originals);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            foreach (Component component in originals)
            {
                copyFields(component, (Component)map[component], map);
            }
            foreach (Component component in originals)
            {
                Engine.Call(map[component], "Awake");
            }
            return (T)map[original];
        }

        static GameObject copyTree(GameObject source, Dictionary<Object, Object> map, List<Component> originals)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.m_Active = source.m_Active;
            map[source] = copy;
            RectTransform from = (RectTransform)source.transform;
            RectTransform to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            map[from] = to;
            foreach (Component component in source.m_Components)
            {
                if (component is Transform)
                {
                    continue;
                }
                map[component] = copy.AddComponentRaw(component.GetType());
                originals.Add(component);
            }
            foreach (Transform child in source.transform)
            {
                copyTree(child.gameObject, map, originals).transform.SetParent(to, false);
            }
            return copy;
        }

        static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (!serialized || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly)
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    if (copyable(field.FieldType))
                    {
                        field.SetValue(to, remap(value, map));
                    }
                }
            }
        }

        static bool copyable(Type type)
        {
            if (type.IsArray)
            {
                return copyable(type.GetElementType());
            }
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type == typeof(object);
        }

        static object remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }
}
