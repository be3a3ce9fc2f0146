// Stand-in for UnityEngine.MonoBehaviour: Invoke by method name, and coroutines started and stopped
// by method name, run by the stand-in's frame loop (StandIn.Engine).
using System;
using System.Collections;
using StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_EnableSent;
        internal bool m_Started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            IEnumerator routine = Messages.CallForCoroutine(this, methodName, value);
            return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.m_MethodName == methodName); }
    }
}
