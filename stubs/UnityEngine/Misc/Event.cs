// Stand-in for UnityEngine.Event and EventType (the immediate-mode GUI event read in OnGUI).
// Event.current is null until whoever raises OnGUI sets it, as Unity's is outside OnGUI.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8
    }

    public sealed class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }
    }
}
