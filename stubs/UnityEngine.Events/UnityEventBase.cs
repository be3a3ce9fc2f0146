// Stand-in for UnityEngine.Events.UnityEventBase: the runtime listener list shared by UnityEvent and
// UnityEvent<T0>. As in Unity, Invoke runs a copy of the list taken when it starts, so a listener
// added or removed while it runs takes effect from the next Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        internal void AddCall(Delegate call)
        {
            m_Calls.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Target == call.Target && c.Method.Equals(call.Method));
        }

        internal Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }
    }
}
