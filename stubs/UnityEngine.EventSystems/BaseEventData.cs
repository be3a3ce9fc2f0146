// Stand-in for UnityEngine.EventSystems.BaseEventData: the data passed to select/deselect handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
