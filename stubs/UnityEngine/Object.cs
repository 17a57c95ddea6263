// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. Objects live in one scene list; == null is true once an object is destroyed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
    }

    public class Object
    {
        [NonSerialized]
        internal bool m_Destroyed;
        [NonSerialized]
        private string m_Name;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public HideFlags hideFlags { get; set; }

        internal static bool Alive(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return !Alive(a) && !Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return Alive(obj);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && !Alive(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return Cloner.Clone(original, parent);
        }

        /// <summary>
        /// Destroys at once: a GameObject with its children and components, or one component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!Alive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                go.DestroyTree();
            }
            else if (obj is Component component && !(obj is Transform))
            {
                component.gameObject.m_Components.Remove(component);
                component.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        /// <summary>
        /// The components of that type on active scene objects, in the order the objects were made.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.s_Objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.m_Components.FindAll(component => component is T).ConvertAll(component => (T)(Object)component));
                }
            }
            return found.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.m_KeepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized]
        internal bool m_Active = true;
        [NonSerialized]
        internal bool m_KeepOnLoad;
        [NonSerialized]
        internal bool m_IsAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            AddComponentRaw(typeof(RectTransform));
            if (!isAsset)
            {
                Engine.s_Objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
        }

        internal Component AddComponentRaw(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            return component;
        }

        public Component AddComponent(Type type)
        {
            Component component = AddComponentRaw(type);
            if (!m_IsAsset)
            {
                Engine.Call(component, "Awake");
            }
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            collect(this, found, includeInactive);
            return found.ToArray();
        }

        static void collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.m_Components)
            {
                if (component is T item)
                {
                    found.Add(item);
                }
            }
            foreach (Transform child in go.transform)
            {
                collect(child.gameObject, found, includeInactive);
            }
        }

        /// <summary>
        /// Finds an active scene object by name, or by a path such as "Panel/Box/Button" from a
        /// root object.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.s_Objects.ToArray())
            {
                if (name.Contains("/"))
                {
                    if (go.transform.parent != null)
                    {
                        continue;
                    }
                    string[] parts = name.TrimStart('/').Split('/', 2);
                    Transform found = go.name == parts[0] ? go.transform.Find(parts[1]) : null;
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
                else if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component component in m_Components)
            {
                component.m_Destroyed = true;
            }
            m_Destroyed = true;
            Engine.s_Objects.Remove(this);
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    /// <summary>
    /// Start, Update and the application messages are called by reflection, as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.m_Done = true;
            }
        }
    }
}
