// Stand-in of UnityEngine.GameObject: a named object with an active state, a transform and
// components; the lifecycle calls follow the engine's rules (see PlayerLoop).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        /// <summary>A prefab asset: loaded, not in the scene; its scripts do not run.</summary>
        internal bool m_IsAsset;
        private Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
                PlayerLoop.AddRoot(this);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed || !m_ActiveSelf)
                    return false;
                Transform parent = m_Transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive)
                PlayerLoop.ActiveChanged(this, isActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = AddComponentRaw(type);
            if (activeInHierarchy)
                PlayerLoop.Awaken(component);
            return component;
        }

        /// <summary>Adds the component whose class has this name (null when there is none).</summary>
        public Component AddComponent(string className)
        {
            Type type = FindType(className);
            if (type == null)
            {
                Debug.LogError("AddComponent: no script named " + className);
                return null;
            }
            return AddComponent(type);
        }

        internal Component AddComponentRaw(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T && !c.m_Destroyed)
                    list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        internal Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy && !m_IsAsset)
                return null;
            Component own = GetComponent(type);
            if (own != null)
                return own;
            foreach (Transform child in m_Transform.m_Children)
            {
                Component found = child.gameObject.GetComponentInChildren(type);
                if (found != null)
                    return found;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !m_IsAsset)
                return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.m_Children.ToArray())
                child.gameObject.CollectInChildren(list, includeInactive);
        }

        /// <summary>Calls the method of that name on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            // This stub sends the message to the scripts of an inactive object too, while Unity
            // does not send messages to inactive objects.
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed)
                    received |= PlayerLoop.CallByName((MonoBehaviour)c, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The active object of that name, or of that path ("a/b/c"); null when none.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in PlayerLoop.Roots())
            {
                GameObject found = parts.Length > 1 ? FindPath(root, parts) : FindByName(root, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
                return null;
            if (go.name == name)
                return go;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindByName(child.gameObject, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static GameObject FindPath(GameObject root, string[] parts)
        {
            if (root.name != parts[0])
                return null;
            Transform t = root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Type FindType(string className)
        {
            lock (s_Types)
            {
                Type found;
                if (s_Types.TryGetValue(className, out found) && found != null)
                    return found;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type type in types)
                    {
                        if (type != null && (type.Name == className || type.FullName == className) && typeof(Component).IsAssignableFrom(type))
                            found = type;
                    }
                }
                s_Types[className] = found;
                return found;
            }
        }
    }
}
