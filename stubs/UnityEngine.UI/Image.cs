// Stand-in for UnityEngine.UI.Image: keeps its fill amount (0 to 1) and alpha hit-test threshold
// (nothing is drawn or hit-tested).
using System;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        private float m_FillAmount = 1f;

        private float m_AlphaHitTestMinimumThreshold;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Math.Clamp(value, 0f, 1f); }
        }

        public float alphaHitTestMinimumThreshold
        {
            get { return m_AlphaHitTestMinimumThreshold; }
            set { m_AlphaHitTestMinimumThreshold = value; }
        }
    }
}
