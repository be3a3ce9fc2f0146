/*
 * Shows the outcome of a raid on the dealer as four text lines revealed one at a time, then
 * applies it when confirmed. OnEnable fetches a result list from FormulaData.ZhuaDuResult and
 * reads the city from SceneID. It shows an icon chosen from the dealer's record and schedules five
 * ShowInfo calls that step through the lines and finally the button. SureBT applies the state
 * change to the dealer, adds the coins to the city, and returns to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinJuEventPanelE : MonoBehaviour
{
    /// <summary>
    /// These fields use the same encoding as the dealer fields in MinJuEventPanelD: -2 selects the
    /// Member_King tables, and 0 or more indexes Member_other. A negative MemberIndex_Zhuang skips
    /// both the icon lookup and the state change.
    /// </summary>
    public int ShijiaIndex_ZhuangJia;
    public int MemberClass_Zhuangjia;
    public int MemberIndex_Zhuang;
    //临时
    private List<string> ShowText;
    /// <summary>
    /// By use, [0] indexes Text_AllMemberState, [1] is a count shown as "$" and multiplied by 12
    /// for the state change, and [2] is the coin amount added to the city.
    /// </summary>
    private List<int> ResultData;//state,frequency,coins
    private int ShowIndex;
    private int CityID;
    private string SexID;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitData();
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    //加载数据
    private void InitData()
    {
        // Entries 0 to 3 fill TipA to TipD. Entry 4 replaces TipC when the coin amount is zero or
        // less.
        ShowText = new List<string>() { AllText.Text_JiaoHuJinDu[56][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[57][Mainload.SetData[4]]
        , AllText.Text_JiaoHuJinDu[58][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[59][Mainload.SetData[4]],  AllText.Text_JiaoHuJinDu[231][Mainload.SetData[4]] };
    }
    //加载文字
    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        ShowIndex = 0;
        ResultData = FormulaData.ZhuaDuResult();
        // CityID is the second '|' field of SceneID, so "a|7|b" gives 7.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

    }
    private void OnEnableShow()
    {
        ShowIcon();
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // The five calls land at 0.1, 0.5, 1.0, 1.5 and 2.0 s. Each one reveals the next element
        // because ShowInfo increments ShowIndex, and OnEnableData resets it to 0.
        Invoke("ShowInfo", 0.1f);
        Invoke("ShowInfo", 0.1f * 5);
        Invoke("ShowInfo", 0.1f * 10);
        Invoke("ShowInfo", 0.1f * 15);
        Invoke("ShowInfo", 0.1f * 20);
    }
    private void ShowIcon()
    {
        // SexID defaults to "1" and is otherwise the fifth '|' field of column 2 of the dealer's
        // record. It must name the child "0" or "1" under IconShow.
        SexID = "1";
        if (ShijiaIndex_ZhuangJia == -2 && MemberIndex_Zhuang >= 0)
        {
            if (MemberClass_Zhuangjia == 0)
            {
                SexID = Mainload.Member_King[MemberIndex_Zhuang][2].Split('|')[4];
            }
            else if (MemberClass_Zhuangjia == 1)
            {
                SexID = Mainload.Member_King_qu[MemberIndex_Zhuang][2].Split('|')[4];
            }
        }
        else if (ShijiaIndex_ZhuangJia >= 0 && MemberIndex_Zhuang >= 0)
        {
            if (MemberClass_Zhuangjia == 0)
            {
                SexID = Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_Zhuang][2].Split('|')[4];
            }
            else if (MemberClass_Zhuangjia == 1)
            {
                SexID = Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_Zhuang][2].Split('|')[4];
            }
        }
        transform.Find("IconShow").Find("0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").gameObject.SetActive(false);
        transform.Find("IconShow").Find(SexID).gameObject.SetActive(true);
    }
    //展示
    private void ShowInfo()
    {
        // The fifth call reveals SureBT. No further call is scheduled, so ShowIndex stops at 5.
        if (ShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowText[0];
        }
        else if (ShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            // "@" becomes the state name for ResultData[0], and "$" becomes ResultData[1].
            transform.Find("TipB").GetComponent<Text>().text = ShowText[1].Replace("@", AllText.Text_AllMemberState[ResultData[0]][Mainload.SetData[4]]).Replace("$", ResultData[1].ToString());
        }
        else if (ShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            if (ResultData[2] > 0)
            {
                transform.Find("TipC").GetComponent<Text>().text = ShowText[2].Replace("@", FormulaData.NumShow(ResultData[2]));
            }
            else
            {
                transform.Find("TipC").GetComponent<Text>().text = ShowText[4];
            }
        }
        else if (ShowIndex == 3)
        {
            transform.Find("TipD").gameObject.SetActive(true);
            transform.Find("TipD").GetComponent<Text>().text = ShowText[3];
        }
        else if (ShowIndex == 4)
        {
            transform.Find("SureBT").gameObject.SetActive(true);
        }
        ShowIndex++;
    }
    //确定
    private void SureBT()
    {
        //修改状态
        if (ShijiaIndex_ZhuangJia == -2)
        {
            if (MemberClass_Zhuangjia == 0 && MemberIndex_Zhuang >= 0)
            {
                // The duration passed is ResultData[1] * 12, so 3 becomes 36.
                FormulaData.MemberDataChangeForState(ResultData[0], ResultData[1] * 12, -2, 0, MemberIndex_Zhuang);
            }
            else if (MemberClass_Zhuangjia == 1 && MemberIndex_Zhuang >= 0)
            {
                FormulaData.MemberDataChangeForState(ResultData[0], ResultData[1] * 12, -2, 1, MemberIndex_Zhuang);
            }
        }
        else if (ShijiaIndex_ZhuangJia >= 0 && MemberIndex_Zhuang >= 0)
        {
            if (MemberClass_Zhuangjia == 0)
            {
                FormulaData.MemberDataChangeForState(ResultData[0], ResultData[1] * 12, ShijiaIndex_ZhuangJia, 0, MemberIndex_Zhuang);
            }
            else if (MemberClass_Zhuangjia == 1)
            {
                FormulaData.MemberDataChangeForState(ResultData[0], ResultData[1] * 12, ShijiaIndex_ZhuangJia, 1, MemberIndex_Zhuang);
            }
        }
        //产生钱
        Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) + ResultData[2]).ToString();
        //tip
        Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[122][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(ResultData[2])) });
        //标记和关闭
        Mainload.isMinJuEventPanelOpen = false;
        // By this point ResultData[2] has been added to field 9 of CityData_now[CityID][0], which
        // is parsed and rewritten as a string. The tip has been queued and the open flag cleared.
        // PanelA is shown again before this panel hides.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);

    }
}
