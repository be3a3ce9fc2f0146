/*
 * Chooses how many troops to add to the city, in a range derived from city data. On enable it
 * computes JunNum_Max and resets the amount to 0. The amount then changes through the input field,
 * full button, or long-held minus/plus buttons polled in FixedUpdate, with steps of PerChangeJun.
 * SureBT passes the amount to PanelJ, opens PanelJ, and closes both PanelA and this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingCityDataPanelH : MonoBehaviour
{
    #region 定义
    /// <summary>
    /// Counts FixedUpdate ticks while a step button is held. 10000 on enable and release makes the
    /// first tick step at once, whenever ButtonLongDownCD is below that.
    /// </summary>
    private int CD_Now;
    private readonly int PerChangeJun = 5000;
    private long JunNum_Add;
    private long JunNum_Max;
    #endregion


    #region 初始化
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }


    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }


    void FixedUpdate()
    {
        UpdateAddRemoveBT();
    }
    #endregion


    #region 显示
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1492][Mainload.SetData[4]];

        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[906][Mainload.SetData[4]];
        transform.Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[903][Mainload.SetData[4]];
    }


    void OnEnableData()
    {
        CD_Now = 10000;
        JunNum_Add = 0;
        // KingCityData_now[13] / 5000 is capped at 300000. The current troop count (field 0 before
        // '|') is subtracted, and the result is clamped to 0..100000. For example, 1,000,000,000 /
        // 5000 = 200000, and with 150000 troops the max is 50000.
        long longnum = long.Parse(Mainload.KingCityData_now[13]) / 5000;
        if (longnum > 300000)
        {
            longnum = 300000;
        }
        JunNum_Max = longnum - int.Parse(Mainload.KingCityData_now[0].Split('|')[0]);
        if (JunNum_Max > 100000)
        {
            JunNum_Max = 100000;
        }
        if (JunNum_Max < 0)
        {
            JunNum_Max = 0;
        }
    }


    void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1493][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Max));
        JunNumShow();
    }


    void JunNumShow()
    {
        transform.Find("JunNum").GetComponent<InputField>().text = JunNum_Add.ToString();
    }


    public void inputA()
    {
        // Empty or negative input resets to 0 and rewrites the field. Input above JunNum_Max is
        // capped and rewritten, so the amount never leaves 0..JunNum_Max.
        if (transform.Find("JunNum").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("JunNum").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= JunNum_Max)
                {
                    JunNum_Add = inputValue;
                }
                else
                {
                    JunNum_Add = JunNum_Max;
                    transform.Find("JunNum").GetComponent<InputField>().text = JunNum_Add.ToString();
                }
            }
            else
            {
                JunNum_Add = 0;
                JunNumShow();
            }
        }
        else
        {
            JunNum_Add = 0;
            JunNumShow();
        }
    }


    void UpdateAddRemoveBT()
    {
        // R_BT is checked first, so it wins when both are held. The counter climbs to
        // ButtonLongDownCD, and the next tick steps and restarts from 0, so a held button repeats
        // every ButtonLongDownCD + 1 ticks.
        if (transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R_BT();
            }
        }
        else if (transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }

    /// <summary>
    /// Steps down by PerChangeJun without going below 0; at 0 a tip is shown instead. With 12000
    /// the sequence is 7000, 2000, 0.
    /// </summary>
    void R_BT()
    {
        if (JunNum_Add > 0)
        {
            JunNum_Add -= PerChangeJun;
            if (JunNum_Add < 0)
            {
                JunNum_Add = 0;
            }
            JunNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    void A_BT()
    {
        // Steps of PerChangeJun are taken while a full step fits, and then the amount snaps to the
        // max. With a max of 12000: 0, 5000, 10000, 12000, then a tip.
        if (JunNum_Add < JunNum_Max - PerChangeJun)
        {
            JunNum_Add += PerChangeJun;
            JunNumShow();
        }
        else if (JunNum_Add >= JunNum_Max - PerChangeJun && JunNum_Add < JunNum_Max)
        {
            JunNum_Add = JunNum_Max;
            JunNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }


    void FullBT()
    {
        JunNum_Add = JunNum_Max;
        JunNumShow();
    }


    void SureBT()
    {
        // JunAddNum is set before PanelJ is activated, so PanelJ's reveal sequence reads this
        // amount.
        transform.parent.Find("PanelJ").GetComponent<KingCityDataPanelJ>().JunAddNum = JunNum_Add;
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }


    void CloseBT()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
