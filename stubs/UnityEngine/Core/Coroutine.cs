// Stand-in for UnityEngine.Coroutine: one IEnumerator, stepped once a frame after Update by the
// stand-in's frame loop (StandIn.Engine); whatever it yields waits one frame (the game yields null).
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_SteppedFrame = -1;

        internal Coroutine() { }
    }
}
