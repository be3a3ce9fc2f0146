/*
 * Edits a single flag kept as "0" or "1" in Mainload.ZhengLing_Now[1] through the SelectABT
 * toggle. The value is snapshotted on each enable and shown without firing toggle events. SureBT
 * overwrites it from the toggle, then either switches panels and queues a "0" tip or, if nothing
 * changed, only queues a "1" tip.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BL1 : MonoBehaviour
{
    string DataLast;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1659][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        DataLast = Mainload.ZhengLing_Now[1];
    }
    /// <summary>
    /// 每次显示界面的处理
    /// </summary>
    void OnEnableShow()
    {
        // Anything but "0" shows the toggle on, and saving normalises it to "1". A stored "2"
        // therefore counts as changed even if the toggle is left alone.
        if (Mainload.ZhengLing_Now[1] == "0")
        {
            transform.Find("SelectABT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
        }
        else
        {
            transform.Find("SelectABT").GetComponent<Toggle>().SetIsOnWithoutNotify(true);
        }
    }
    void SureBT()
    {
        if (transform.Find("SelectABT").GetComponent<Toggle>().isOn)
        {
            Mainload.ZhengLing_Now[1] = "1";
        }
        else
        {
            Mainload.ZhengLing_Now[1] = "0";
        }
        // The comparison is against the value captured at enable, not against the previous click.
        if (DataLast != Mainload.ZhengLing_Now[1])
        {
            transform.parent.parent.parent.Find("PanelA").gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "0", AllText.Text_TipShow[364][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string>() { "1", AllText.Text_TipShow[365][Mainload.SetData[4]] });
        }
    }
}
