using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Follow-up page of family events 107 and 108, opened by PanelA with the event and its data
/// ("@"-separated, as in Event_now). The sure button closes the event as PanelA does for the
/// events that need nothing more; the close button goes back to PanelA's choices.
/// </summary>
public class Event_20_PanelXY : MonoBehaviour
{
    public int ShijiaEventID;
    public string EventData;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[0];
    }

    void SureBT()
    {
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
