// Stand-in for UnityEngine.Event and EventType (the immediate-mode GUI event read in OnGUI).
// The stand-in's frame loop sets Event.current for its OnGUI call; outside OnGUI it is null, as in
// Unity.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseDrag = 3,
        Repaint = 7
    }

    public sealed class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }
    }
}
