// Stand-in for UnityEngine.RectTransform: the rectangle's size, with the anchors where a new
// RectTransform has them (both at one point; nothing moves them). Every GameObject here carries a
// RectTransform as its transform (the game is all UI).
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

        // With both anchors at one point, the rectangle's size is sizeDelta.
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) m_SizeDelta.x = size;
            else m_SizeDelta.y = size;
        }
    }
}
