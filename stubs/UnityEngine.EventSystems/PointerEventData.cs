// Stand-in for UnityEngine.EventSystems.PointerEventData: the pointer data passed to pointer and drag
// handlers (which button, the screen position).
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1
        }

        public Vector2 position { get; set; }

        public InputButton button { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
