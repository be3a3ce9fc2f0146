/*
 * Plays out a troop dispatch as a timed reveal, using the soldier count, zhanli and zhongC handed
 * over by PanelK. On each enable it hides the tips, reveals three flavour lines half a second
 * apart, then shows the outcome and finally the confirm button. ResultShow asks FormulaData for
 * the outcome and, on success, updates the member in MemberData_Jiu and removes it from column 9
 * of the clicked kingdom entry. Confirming returns the survivors to PanelK and reopens PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class WangGPanelL : MonoBehaviour
{
    public string MemberData_Jiu;
    public int JunNum_Diao;
    public float Zhanli_Diao;
    public float ZhongC_Diao;

    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        initSize();
        initData();
        initShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        // Language index 0 gets the larger 18-point text for all four tips, and every other
        // language gets 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    private List<string> ShowTip;
    private void initData()
    {
        ShowTip = new List<string> { AllText.Text_JiaoHuJinDu[499][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[500][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[501][Mainload.SetData[4]] };
    }

    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private int TipShowIndex;
    private void OnEnableData()
    {
        // The index must restart at 0 on every enable, or a reopened panel would reveal no tips.
        TipShowIndex = 0;
    }
    private void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // ShowTip is filled in Start. On the first activation OnEnable runs before Start, but the
        // 0.5 s delay means Start has run by the time TipShow reads it.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1.0f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2.0f);
        Invoke("ShowBT", 2.5f);
    }
    private void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex++;
    }

    private string[] Result;
    private int SiBing_Last;
    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // The reply is split on '|'. Item 0 is subtracted from the soldiers sent, item 1 is the
        // text shown, and item 2 equal to "1" marks success.
        Result = FormulaData.DuiKangFanWangZhuaRen_SiBing(JunNum_Diao, Zhanli_Diao, ZhongC_Diao, Mainload.WangGIndex_click, 1).Split('|');
        if (Result[2] == "1")
        {
            // Field 1 of MemberData_Jiu picks member class 0 or 1, and field 2 is the key passed
            // to the lookup.
            if (MemberData_Jiu.Split('@')[1] == "0")
                FormulaData.MemberDataChangeForState(0, 1, -1, 0, FormulaData.Get_Memberindex(-1, 0, MemberData_Jiu.Split('@')[2]));
            else if (MemberData_Jiu.Split('@')[1] == "1")
                FormulaData.MemberDataChangeForState(0, 1, -1, 1, FormulaData.Get_Memberindex(-1, 1, MemberData_Jiu.Split('@')[2]));
            string JinFangShilv = "null";
            string[] Data = Mainload.WangGData_now[Mainload.WangGIndex_click][9].Split('|');
            // Every '|' item equal to MemberData_Jiu is dropped, including duplicates. For
            // example, "a|b|c" without "b" becomes "a|c", and removing the only item leaves
            // "null".
            for (int i = 0; i < Data.Length; i++)
            {
                if (Data[i] != MemberData_Jiu)
                {
                    if (JinFangShilv == "null")
                        JinFangShilv = Data[i];
                    else
                        JinFangShilv = JinFangShilv + "|" + Data[i];
                }
            }
            Mainload.WangGData_now[Mainload.WangGIndex_click][9] = JinFangShilv;
        }

        transform.Find("TipD").GetComponent<Text>().text = Result[1];
        // For example, sending 1000 with a reply of 300 leaves 700 to hand back in SureBT.
        SiBing_Last = JunNum_Diao - int.Parse(Result[0]);
    }
    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    private void SureBT()
    {
        transform.parent.Find("PanelK").GetComponent<WangGPanelK>().BackSiBing(SiBing_Last);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
