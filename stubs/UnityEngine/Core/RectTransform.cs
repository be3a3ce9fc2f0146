// Stand-in for UnityEngine.RectTransform: size, anchors, pivot and anchored position as Unity relates
// them. Every GameObject here carries a RectTransform as its transform (the game is all UI).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        Vector2 m_SizeDelta;
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set
            {
                // Unity keeps the rectangle in place: the pivot's move shifts the position.
                Vector2 d = value - m_Pivot;
                Vector2 size = RectSize();
                m_Pivot = value;
                m_LocalPosition += new Vector3(d.x * size.x, d.y * size.y, 0f);
            }
        }

        // The rectangle's size: sizeDelta plus the part of the parent's rectangle the anchors span.
        internal Vector2 RectSize()
        {
            Vector2 ps = ParentSize();
            return m_SizeDelta + Vector2.Scale(ps, m_AnchorMax - m_AnchorMin);
        }

        Vector2 ParentSize()
        {
            RectTransform p = m_Parent as RectTransform;
            return (object)p == null ? Vector2.zero : p.RectSize();
        }

        // The point in the parent's space that anchoredPosition is measured from.
        Vector2 AnchorReference()
        {
            RectTransform p = m_Parent as RectTransform;
            if ((object)p == null) return Vector2.zero;
            Vector2 ps = p.RectSize();
            Vector2 min = -Vector2.Scale(p.m_Pivot, ps);
            Vector2 a = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
            return min + Vector2.Scale(ps, a);
        }

        public Vector2 anchoredPosition
        {
            get { Vector2 r = AnchorReference(); return new Vector2(m_LocalPosition.x - r.x, m_LocalPosition.y - r.y); }
            set { Vector2 r = AnchorReference(); m_LocalPosition = new Vector3(value.x + r.x, value.y + r.y, m_LocalPosition.z); }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 sd = m_SizeDelta;
            sd[i] = size - ParentSize()[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            m_SizeDelta = sd;
        }
    }
}
