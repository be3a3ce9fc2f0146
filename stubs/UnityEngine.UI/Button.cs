// Stand-in for UnityEngine.UI.Button: a left click runs onClick when the object is active in the
// hierarchy and the Button is enabled and interactable (Unity's Button.Press).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !isActiveAndEnabled || !interactable)
            {
                return;
            }
            m_OnClick.Invoke();
        }
    }
}
