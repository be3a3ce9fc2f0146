// Stand-in for UnityEngine.Object: name, "== null" once destroyed, Instantiate (a clone of the whole
// hierarchy), Destroy at the end of the frame, DontDestroyOnLoad.
using System;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name;
        internal bool m_Destroyed;

        public string name
        {
            get
            {
                if (this is Component c && c.m_GameObject != null) return c.m_GameObject.m_Name;
                return m_Name;
            }
            set
            {
                if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value;
                else m_Name = value;
            }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other)
        {
            return other == null ? m_Destroyed : other is Object o && CompareBaseObjects(this, o);
        }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null;
            bool rhsNull = (object)rhs == null;
            if (lhsNull && rhsNull) return true;
            if (rhsNull) return lhs.m_Destroyed;
            if (lhsNull) return rhs.m_Destroyed;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }

        public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

        public static void Destroy(Object obj)
        {
            if ((object)obj != null) Engine.s_Destroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A Component target does nothing here, unlike Unity, which keeps that component's
            // GameObject across scene loads.
            if (target is GameObject go) go.m_DontDestroyOnLoad = true;
        }
    }
}
