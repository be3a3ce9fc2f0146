// The stand-in's own message calls: a script's method found by name on its type (private ones and
// base classes' too) and called as Unity calls it; an exception is printed and the caller goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        // The methods of that name, most derived class first.
        static MethodInfo[] Find(Type type, string name)
        {
            if (s_Cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
            found = list.ToArray();
            s_Cache[(type, name)] = found;
            return found;
        }

        static MethodInfo FindWithArgs(Type type, string name, int args)
        {
            foreach (MethodInfo m in Find(type, name))
                if (m.GetParameters().Length == args) return m;
            return null;
        }

        static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException ?? e);
                return null;
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        // A life cycle message or an invoke: the method with no parameters, if the script has one.
        internal static void Send(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindWithArgs(mb.GetType(), name, 0);
            if (m == null) return;
            Call(m, mb, null);
        }

        internal static IEnumerator CallForCoroutine(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindWithArgs(mb.GetType(), name, 1);
            object[] args = new object[] { value };
            if (m == null || value == null && FindWithArgs(mb.GetType(), name, 0) != null)
            {
                m = FindWithArgs(mb.GetType(), name, 0);
                args = null;
            }
            if (m == null)
            {
                Console.WriteLine("Coroutine '" + name + "' couldn't be started!");
                return null;
            }
            return Call(m, mb, args) as IEnumerator;
        }

        // GameObject.SendMessage: every MonoBehaviour of the object that has the method gets it.
        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                MethodInfo m = hasValue ? FindWithArgs(mb.GetType(), name, 1) : null;
                object[] args = m == null ? null : new object[] { value };
                if (m == null) m = FindWithArgs(mb.GetType(), name, 0);
                if (m == null) continue;
                received = true;
                Call(m, mb, args);
            }
            if (!received) Console.WriteLine("SendMessage " + name + " has no receiver!");
        }
    }
}
