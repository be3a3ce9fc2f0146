// Stand-in for UnityEngine.Events.UnityEventBase: the runtime listener list shared by UnityEvent and
// UnityEvent<T0>. As in Unity, Invoke runs a copy of the list taken when it starts, so a listener
// added while it runs is first called by the next Invoke. The calls a scene or prefab wired (Unity's
// persistent calls: a target and its method with no argument) run first, and Instantiate copies
// them onto the clone's target.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddCall(Delegate call)
        {
            m_Calls.Add(call);
        }

        private readonly List<KeyValuePair<Object, string>> m_PersistentCalls = new List<KeyValuePair<Object, string>>();

        internal Delegate[] PrepareInvoke()
        {
            foreach (KeyValuePair<Object, string> call in m_PersistentCalls.ToArray())
            {
                call.Key.GetType().GetMethod(call.Value).Invoke(call.Key, null);
            }
            return m_Calls.ToArray();
        }

        internal void AddPersistentCall(Object target, string methodName)
        {
            m_PersistentCalls.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        internal void CopyPersistentCalls(UnityEventBase to, Func<Object, Object> remap)
        {
            m_PersistentCalls.ForEach(call => to.AddPersistentCall(remap(call.Key), call.Value));
        }
    }
}
