// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: the base of Text and Image. Nothing is
// drawn; the colour and raycastTarget are kept.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = new Color(1f, 1f, 1f, 1f);

        private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
