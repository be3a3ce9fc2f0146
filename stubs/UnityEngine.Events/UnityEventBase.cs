// Stand-in for UnityEngine.Events.UnityEventBase: the runtime listener list shared by UnityEvent and
// UnityEvent<T0>. As in Unity, Invoke runs a copy of the list taken when it starts, so a listener
// added while it runs is first called by the next Invoke.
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

        internal Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }
    }
}
