// Stand-in for UnityEngine.Transform: the hierarchy (parent, children, sibling order, Find) and the
// local/world position and scale (nothing here rotates).
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new IndexOutOfRangeException("Transform child out of bounds");
            return m_Children[index];
        }

        public Transform Find(string n) { return SceneStandIn.Find(this, n); }

        // The child of that name that is there (Find makes a missing one).
        internal Transform ChildNamed(string n)
        {
            foreach (Transform c in m_Children)
                if (c.m_GameObject.m_Name == n) return c;
            return null;
        }

        internal bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.m_Parent)
                if (ReferenceEquals(t, parent)) return true;
            return false;
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p != null && p.m_Destroyed) p = null;
            if (ReferenceEquals(p, m_Parent)) return;
            if ((object)p != null && p.IsChildOf(this)) return;
            GameObject go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 pos = position;
            Vector3 scale = lossyScale;

            if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
            else Engine.s_Roots.Remove(go);
            m_Parent = p;
            if ((object)p != null) p.m_Children.Add(this);
            else
            {
                go.m_IsAsset = false;
                Engine.s_Roots.Add(go);
            }

            if (worldPositionStays)
            {
                Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                position = pos;
            }

            bool nowActive = go.activeInHierarchy;
            if (!wasActive && nowActive) Engine.ActivateTree(go);
            else if (wasActive && !nowActive) Engine.DeactivateTree(go);
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public int GetSiblingIndex()
        {
            if ((object)m_Parent != null) return m_Parent.m_Children.IndexOf(this);
            return Math.Max(0, Engine.s_Roots.IndexOf(m_GameObject));
        }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 position
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        internal Vector3 lossyScale
        {
            get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return (object)m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if ((object)m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            Vector3 v = p - m_LocalPosition;
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            // relativeTo is ignored here, unlike Unity, where Space.Self moves along the local
            // axes; nothing here rotates, so the local axes are the world axes and both give the
            // same move.
            position += translation;
        }

        public IEnumerator GetEnumerator() { return new Enumerator(this); }

        class Enumerator : IEnumerator
        {
            readonly Transform outer;
            int currentIndex = -1;
            internal Enumerator(Transform outer) { this.outer = outer; }
            public object Current { get { return outer.GetChild(currentIndex); } }
            public bool MoveNext() { return ++currentIndex < outer.childCount; }
            public void Reset() { currentIndex = -1; }
        }
    }
}
