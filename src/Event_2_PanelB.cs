using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 事件-处理，面板B，承袭结果. Shows the child (Member_now[ChildIndex]) who took the title JueWeiID ("title|fief", as in Member_now column 14).
/// The button goes on as PanelC's give-up button does: with no duties ("-1|0|0") the event ends,
/// otherwise PanelD takes the duties.
/// </summary>
public class Event_2_PanelB : MonoBehaviour
{
    public string ZhiZeData;
    public int ChildIndex;
    public string JueWeiID;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
    }

    void OnEnable()
    {
        transform.Find("Name").GetComponent<Text>().text = Mainload.Member_now[ChildIndex][4].Split('|')[0];
        // The title is "title|fief", shown as the family data panel shows it.
        transform.Find("JueWei").GetComponent<Text>().text = AllText.Text_AllJueWei[int.Parse(JueWeiID.Split('|')[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(JueWeiID.Split('|')[1])][Mainload.SetData[4]]);
    }

    void SureBT()
    {
        if (ZhiZeData == "-1|0|0")
        {
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            transform.parent.Find("PanelD").GetComponent<Event_6_PanelD>().ZhiZeData = ZhiZeData;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
