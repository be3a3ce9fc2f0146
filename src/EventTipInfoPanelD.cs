/*
 * Plays a short timed reveal of the result of FormuAct.PingXi_Tanhe for the clicked event tip. The
 * public index fields must be set before the object is enabled, because OnEnable reads them.
 * OnEnableData picks the acting member's sex field, which selects the icon. OnEnableShow hides
 * every tip and the button, then schedules three TipTextShow calls, ResultShow and ShowBT half a
 * second apart. SureBT closes the panel and reopens PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public class EventTipInfoPanelD : MonoBehaviour
{
    public int ShijiaIndex_BeiTanHe;
    public int MemberClass_BeiTanHe;
    public int MemberIndex_BeiTanHe;
    public int ShijiaIndex_TanheAct;
    public int MemberIndex_TanheAct;
    private List<string> AllTipText;
    private int TipShowIndex;
    private string Sex_tanhe;
    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        AllTipText = new List<string>{
            AllText.Text_JiaoHuJinDu[21][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[22][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[23][Mainload.SetData[4]]
        };
        
        TipShowIndex = 0;
        // Sex_tanhe defaults to "1" when ShijiaIndex_TanheAct is below -1. A value of -1 reads
        // from Member_now, and non-negative values read from Member_other at that index, in both
        // cases taking field 4 of the '|'-separated info.
        Sex_tanhe = "1";
        if (ShijiaIndex_TanheAct >= 0)
        {
            Sex_tanhe = Mainload.Member_other[ShijiaIndex_TanheAct][MemberIndex_TanheAct][2].Split('|')[4];
        }
        else
        {
            if (ShijiaIndex_TanheAct == -1)
            {
                Sex_tanhe = Mainload.Member_now[MemberIndex_TanheAct][4].Split('|')[4];
            }
        }
    }
    void OnEnableShow()
    {
        transform.Find("ShowIcon").Find("0_0").gameObject.SetActive(false);
        transform.Find("ShowIcon").Find("0_1").gameObject.SetActive(false);
        transform.Find("ShowIcon").Find("1_0").gameObject.SetActive(false);
        transform.Find("ShowIcon").Find("1_1").gameObject.SetActive(false);
        // All four icons are hidden first, so only the one matching Sex_tanhe with suffix _1 stays
        // visible. Sex_tanhe must be "0" or "1" for that child to exist.
        transform.Find("ShowIcon").Find(Sex_tanhe + "_1").gameObject.SetActive(true);
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // The three TipTextShow calls share TipShowIndex, which OnEnableData reset to 0. They
        // therefore reveal TipA, TipB and TipC in order at 0, 0.5 and 1 seconds.
        this.Invoke("TipTextShow", 0f);
        this.Invoke("TipTextShow", 0.5f);
        this.Invoke("TipTextShow", 1f);
        this.Invoke("ResultShow", 1.5f);
        this.Invoke("ShowBT", 2f);
    }
    void TipTextShow()
    {
        if (TipShowIndex == 0)
        {
            this.transform.Find("TipA").gameObject.SetActive(true);
            this.transform.Find("TipA").GetComponent<Text>().text = AllTipText[TipShowIndex];
        }
        else if(TipShowIndex == 1)
        {
            this.transform.Find("TipB").gameObject.SetActive(true);
            this.transform.Find("TipB").GetComponent<Text>().text = AllTipText[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            this.transform.Find("TipC").gameObject.SetActive(true);
            this.transform.Find("TipC").GetComponent<Text>().text = AllTipText[TipShowIndex];
        }
        // Calls beyond the third only advance the counter.
        TipShowIndex = TipShowIndex + 1;
    }
    void ResultShow()
    {
        // Only element 1 of the returned array is shown. The first '@' field of
        // EventTipData_Click[2] is passed in as the last argument.
        this.transform.Find("TipD").GetComponent<Text>().text = FormuAct.PingXi_Tanhe(ShijiaIndex_BeiTanHe, MemberClass_BeiTanHe, MemberIndex_BeiTanHe, ShijiaIndex_TanheAct, MemberIndex_TanheAct, Mainload.EventTipData_Click[2].Split('@')[0])[1];
        this.transform.Find("TipD").gameObject.SetActive(true);
    }
    void ShowBT()
    {
        this.transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // The tip is removed from the list only when the result text equals entry 351 of
        // Text_JiaoHuJinDu. Any other result leaves it in place.
        if (transform.Find("TipD").GetComponent<Text>().text == AllText.Text_JiaoHuJinDu[351][Mainload.SetData[4]])
        {
            Mainload.isEventTipRemove = true;
        }
        Mainload.isEventTipInfoPanelOpen = false;
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
