// Stand-in for UnityEngine.UI.CanvasScaler: keeps the scale factor (at least 0.01; nothing is scaled).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        private float m_ScaleFactor = 1f;

        public float scaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value < 0.01f ? 0.01f : value; }
        }
    }
}
