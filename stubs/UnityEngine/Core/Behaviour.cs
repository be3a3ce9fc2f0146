// Stand-in for UnityEngine.Behaviour: enabled (OnEnable/OnDisable as the state changes).
using StandIn;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy; }
        }
    }
}
