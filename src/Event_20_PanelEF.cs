using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Follow-up page of family event 109, about the farm NongZ_now[FengDiIndex_NZ][NongZIndex_NZ]. The
/// sure button closes the event as PanelA does for the events that need nothing more; the close
/// button goes back to PanelA's choices.
/// </summary>
public class Event_20_PanelEF : MonoBehaviour
{
    public int FengDiIndex_NZ;
    public int NongZIndex_NZ;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllFengdi[FengDiIndex_NZ][Mainload.SetData[4]];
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
