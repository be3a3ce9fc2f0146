// Stand-in for UnityEngine.GameObject: active state, components, the scene's root list.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroyOnLoad;
        string m_Tag = "Untagged";

        public GameObject(string name) : this(name, null, true, false) { }

        // A new object under parent (or a scene root, or a Resources asset that is never in the scene).
        internal GameObject(string name, Transform parent, bool active, bool asset)
        {
            m_Name = name;
            m_ActiveSelf = active;
            m_IsAsset = asset;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if ((object)parent != null)
            {
                m_Transform.m_Parent = parent;
                parent.m_Children.Add(m_Transform);
            }
            else if (!asset)
            {
                Engine.s_Roots.Add(this);
            }
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any string is kept as the tag here, unlike Unity, where setting a tag that is not
        /// defined throws.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed) return false;
                Transform p = m_Transform.m_Parent;
                return (object)p == null ? !m_IsAsset : p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) Engine.ActivateTree(this);
            else if (was && !now) Engine.DeactivateTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return m_Transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.s_Behaviours.Add(mb);
                if (activeInHierarchy) Engine.AwakeAndEnable(mb);
            }
            return c;
        }

        // Finds a component that is there, without the scene stand-in's rule.
        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)SceneStandIn.GetOrAddComponent(this, typeof(T)); }

        // Unlike GetComponent, TryGetComponent only reports what is there (the scene stand-in adds nothing).
        public bool TryGetComponent<T>(out T component)
        {
            component = (T)(object)FindComponent(typeof(T));
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectInChildren(m_Transform, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(Transform t, List<T> list)
        {
            if (!t.m_GameObject.activeInHierarchy) return;
            foreach (Component c in t.m_GameObject.m_Components)
                if (c is T found) list.Add(found);
            foreach (Transform child in t.m_Children) CollectInChildren(child, list);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                Component c = t.m_GameObject.FindComponent(typeof(T));
                if ((object)c != null) return (T)(object)c;
            }
            return default(T);
        }

        // The first active object of that name in the scene, null where there is none (unlike
        // Transform.Find, nothing is made).
        public static GameObject Find(string name)
        {
            // A name with '/' in it is compared whole with each object's name here, unlike Unity,
            // which walks such a name as a path down the hierarchy.
            foreach (GameObject root in Engine.Roots())
            {
                GameObject found = FindActive(root.m_Transform, name);
                if ((object)found != null) return found;
            }
            return null;
        }

        static GameObject FindActive(Transform t, string name)
        {
            if (!t.m_GameObject.activeInHierarchy) return null;
            if (t.m_GameObject.m_Name == name) return t.m_GameObject;
            foreach (Transform child in t.m_Children)
            {
                GameObject found = FindActive(child, name);
                if ((object)found != null) return found;
            }
            return null;
        }

        public void SendMessage(string methodName) { Messages.SendMessage(this, methodName, null, false); }
        public void SendMessage(string methodName, object value) { Messages.SendMessage(this, methodName, value, true); }
    }
}
