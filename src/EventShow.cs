using UnityEngine;

/// <summary>
/// Holder of the event panels (Event_{kind}_Panel) and of the "Back" overlay beside them. While
/// Mainload.Event_now holds an event and none is shown, it shows Back and the panel of the head's
/// kind (Event_now[0][0]); the panel reads the head in its OnEnable and, once chosen, hides itself
/// and Back, clears isShowPanel and removes the head, so the next event follows. isShowPanel stays
/// true while the panel is shown, so the clock (MainUpdate) stands.
/// </summary>
public class EventShow : MonoBehaviour
{
    GameObject EventPanel_Show;

    void Update()
    {
        if (EventPanel_Show != null && EventPanel_Show.activeSelf)
        {
            Mainload.isShowPanel = true;
        }
        else if (Mainload.Event_now.Count > 0)
        {
            EventPanel_Show = transform.Find("Event_" + Mainload.Event_now[0][0] + "_Panel").gameObject;
            Mainload.isShowPanel = true;
            transform.Find("Back").gameObject.SetActive(true);
            EventPanel_Show.SetActive(true);
        }
    }
}
