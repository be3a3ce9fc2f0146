/*
 * Lets the player set two on/off flags kept in the first two '|'-separated fields of
 * Mainload.ZhengLing_Now[0]. Each enable snapshots that string into DataLast and sets both toggles
 * from it. SureBT writes the toggle states back and compares the result with the snapshot. A
 * change hides the grandparent panel, shows PanelA and queues a "0" tip; no change only queues a
 * "1" tip.
 */
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHD_BL0 : MonoBehaviour
{
    /// <summary>
    /// Value of Mainload.ZhengLing_Now[0] at the last enable, which SureBT uses to tell whether
    /// anything changed.
    /// </summary>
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
        // Text tables are indexed by row, then by the column held in Mainload.SetData[4]; these
        // fixed labels are set only once, in Start.
        transform.Find("InfoA").GetComponent<Text>().text = AllText.Text_UIA[1657][Mainload.SetData[4]];
        transform.Find("InfoB").GetComponent<Text>().text = AllText.Text_UIA[1658][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        DataLast = Mainload.ZhengLing_Now[0];
    }
    /// <summary>
    /// 每次显示界面的处理
    /// </summary>
    void OnEnableShow()
    {
        // Only the exact string "0" shows a toggle off; any other value shows it on and is saved
        // back as "1".
        if (Mainload.ZhengLing_Now[0].Split('|')[0] == "0")
        {
            transform.Find("SelectABT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
        }
        else
        {
            transform.Find("SelectABT").GetComponent<Toggle>().SetIsOnWithoutNotify(true);
        }
        if (Mainload.ZhengLing_Now[0].Split('|')[1] == "0")
        {
            transform.Find("SelectBBT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
        }
        else
        {
            transform.Find("SelectBBT").GetComponent<Toggle>().SetIsOnWithoutNotify(true);
        }
    }
    void SureBT()
    {
        if (transform.Find("SelectABT").GetComponent<Toggle>().isOn)
        {
            // Each branch re-splits the string, so it needs at least three fields; the third is
            // carried through unchanged. Example: "0|1|5" with A on and B off becomes "1|1|5",
            // then "1|0|5".
            Mainload.ZhengLing_Now[0] = "1" + "|" + Mainload.ZhengLing_Now[0].Split('|')[1] + "|" + Mainload.ZhengLing_Now[0].Split('|')[2];
        }
        else
        {
            Mainload.ZhengLing_Now[0] = "0" + "|" + Mainload.ZhengLing_Now[0].Split('|')[1] + "|" + Mainload.ZhengLing_Now[0].Split('|')[2];
        }
        if (transform.Find("SelectBBT").GetComponent<Toggle>().isOn)
        {
            Mainload.ZhengLing_Now[0] = Mainload.ZhengLing_Now[0].Split('|')[0] + "|" + "1" + "|" + Mainload.ZhengLing_Now[0].Split('|')[2];
        }
        else
        {
            Mainload.ZhengLing_Now[0] = Mainload.ZhengLing_Now[0].Split('|')[0] + "|" + "0" + "|" + Mainload.ZhengLing_Now[0].Split('|')[2];
        }
        // Switching a toggle and switching it back before confirming counts as no change.
        if (DataLast != Mainload.ZhengLing_Now[0])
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
