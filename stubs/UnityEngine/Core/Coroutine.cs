// Stand-in for UnityEngine.Coroutine and the yield instructions: a coroutine is a stack of
// IEnumerators stepped by the stand-in's frame loop (StandIn.Engine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;          // what the top enumerator yielded last
        internal double m_WaitUntil;     // for WaitForSeconds: the game time it ends
        internal int m_SteppedFrame = -1;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}
