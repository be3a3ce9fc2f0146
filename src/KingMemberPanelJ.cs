/*
 * Plays a short staged result screen. On each enable it pops in from scale 0 and picks an icon
 * from ShowID and the sex field of the first ruling entry in Mainload.Member_King. It then reveals
 * three preset lines and a result line on timers before showing the confirm button. Confirm either
 * returns to the sibling PanelH or clears Mainload.isKingPostMeetPanelOpen, depending on ActPosi.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Object = UnityEngine.Object;

public class KingMemberPanelJ : MonoBehaviour
{
    public int ActPosi; //0是成员 1是会客厅
    public int ShowID; //0为王繁衍
    /// <summary>
    /// Three lines, built in OnEnableData only when ShowID is 0.
    /// </summary>
    private List<string> ShowText;
    /// <summary>
    /// Next Tip slot for AddText; reset to 0 on each enable.
    /// </summary>
    private int showIndex;
    /// <summary>
    /// Kept across enables. If no Member_King entry matches, the value from an earlier enable is
    /// reused.
    /// </summary>
    private string SexID_King;
    //============================================================================================================================//
    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        // Start runs after the first OnEnable, so the fonts and button label are set after the
        // first reveal has been scheduled.
        initSize();
        InitShow();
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
        // Mainload.SetData[4] equal to 0 selects 18-point tips; any other value selects 16.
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

    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    //计算循环加载的数据
    private void OnEnableData()
    {
        if (ShowID == 0)
        {
            ShowText = new List<string>
            {
                AllText.Text_JiaoHuJinDu[472][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[473][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[474][Mainload.SetData[4]],
            };
            for (int aa = 0; aa < Mainload.Member_King.Count; aa++)
            {
                // Reads the number after the first '@' in the first '|' segment of field 9.
                // Because of the break, only the first entry with "5" is used.
                if (Mainload.Member_King[aa][9].Split('|')[0].Split('@')[1] == "5") //是王
                {
                    SexID_King = Mainload.Member_King[aa][2].Split('|')[4]; //王的性别就是子的性别
                    break;
                }
            }
        }
    }
    //展示过场记录
    private void OnEnableShow()
    {
        for (int aa = 0; aa < transform.Find("IconShow").childCount; aa++)
        {
            transform.Find("IconShow").GetChild(aa).gameObject.SetActive(false);
        }
        // The child name joins both values; for example, ShowID 0 and sex "2" give "0_2".
        transform.Find("IconShow").Find(ShowID.ToString() + "_" + SexID_King).gameObject.SetActive(true);

        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        showIndex = 0;
        transform.Find("SureBT").gameObject.SetActive(false);

        // Timeline after enable: lines appear at 0.5, 1 and 1.5 s, the result at 2 s, and the
        // button at 2.5 s through ResultShow's own Invoke.
        Invoke("AddText", 0.5f);
        Invoke("AddText", 1f);
        Invoke("AddText", 1.5f);

        Invoke("ResultShow", 2f);
    }

    private void AddText()
    {
        if (showIndex == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex];
        }
        else if (showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex];
        }
        // Each call advances one slot, so the three Invokes fill TipA, TipB and TipC in that
        // order.
        showIndex += 1;
    }

    private void ResultShow()
    {
        if (ShowID == 0)
        {
            // For other ShowID values, TipD keeps the blank set in OnEnableShow.
            transform.Find("TipD").GetComponent<Text>().text = FormulaData.JiSiResult();
        }
        Invoke("ShowBT", 0.5f);
    }

    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    private void SureBT()
    {
        if (ActPosi == 0) //回到成员
        {
            // Reopens PanelH before hiding this panel.
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else //会客厅关闭
        {
            Mainload.isKingPostMeetPanelOpen = false;
        }
    }
}
