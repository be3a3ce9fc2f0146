// Stand-in for UnityEngine.RectTransform: size, pivot and anchored position as Unity relates them,
// with the anchors where a new RectTransform has them (both at the parent's centre; nothing moves
// them). Every GameObject here carries a RectTransform as its transform (the game is all UI).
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
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        // With both anchors at one point, the rectangle's size is sizeDelta.
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set
            {
                // Unity keeps the rectangle in place: the pivot's move shifts the position.
                Vector2 d = value - m_Pivot;
                m_Pivot = value;
                m_LocalPosition += new Vector3(d.x * m_SizeDelta.x, d.y * m_SizeDelta.y, 0f);
            }
        }

        // The point in the parent's space that anchoredPosition is measured from: the parent's centre.
        Vector2 AnchorReference()
        {
            RectTransform p = m_Parent as RectTransform;
            return (object)p == null ? Vector2.zero : Vector2.Scale(p.m_SizeDelta, new Vector2(0.5f, 0.5f) - p.m_Pivot);
        }

        public Vector2 anchoredPosition
        {
            get { Vector2 r = AnchorReference(); return new Vector2(m_LocalPosition.x - r.x, m_LocalPosition.y - r.y); }
            set { Vector2 r = AnchorReference(); m_LocalPosition = new Vector3(value.x + r.x, value.y + r.y, m_LocalPosition.z); }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) m_SizeDelta.x = size;
            else m_SizeDelta.y = size;
        }
    }
}
