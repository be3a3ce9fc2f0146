/*
 * Edits a coin amount for the clicked building and confirms it in one of two modes chosen by
 * ShowID. On enable, the starting amount is read from AllBuilddata (mode 0) or from field 7 of
 * BuildInto_c (mode 1). The input field, the Add and Reduce buttons with long-press repeat, and
 * inputA keep CoinsNum in step with the display. In mode 0, SureBT hands the amount to PanelD and
 * swaps panels. In mode 1, it either sets field 5 to "1" and subtracts the stored amount from city
 * field 21, or replaces the stored amount and moves field 21 by the difference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class H_MinJuPanelC : MonoBehaviour
{
    public int ShowID;
    /// <summary>
    /// PerAdd is the step for each Add or Reduce press. CD_Now counts FixedUpdate ticks between
    /// long-press repeats.
    /// </summary>
    private int CoinsNum, PerAdd = 100, CD_Now, Coins_Last;
    private int SceneIndex;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void FixedUpdate()
    {
        AddRemoveBT();
    }
    void InitShow()
    {
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1314][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // For any other ShowID value, Coins_Last keeps its previous value.
        if(ShowID == 0)
        {
            Coins_Last = int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][3].Split('|')[1]);
        }
        else if(ShowID == 1)
        {
            Coins_Last = int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][7]);
        }
        CoinsNum = Coins_Last;
    }
    void OnEnableShow()
    {
        CoinsShow();
    }

    void CoinsShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }

    public void inputA()
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            // A lone "-" counts as negative and a number past int's range as int.MaxValue; negative
            // values are clamped to 0 and written back to the field.
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                CoinsNum = inputValue;
            }
            else
            {
                CoinsNum = 0;
                transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
            }
        }
        else
        {
            CoinsNum = 0;
            transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
        }
    }
    void AddRemoveBT()//增加和减少按钮
    {
        // Long-press repeat works like this: while a button is held, CD_Now rises by one each
        // FixedUpdate. The action fires once CD_Now reaches ButtonLongDownCD, and the count
        // restarts from 0. If both buttons are held, Reduce takes priority.
        if (transform.Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                ReduceBT();
            }
        }
        else if (transform.Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                AddBT();
            }
        }
        else
        {
            // Parking CD_Now at 10000 when nothing is held makes the first tick of a new long
            // press fire at once, as long as ButtonLongDownCD is below 10000.
            CD_Now = 10000;
        }
    }
    void AddBT()
    {
        CoinsNum += PerAdd;
        CoinsShow();
    }
    void ReduceBT()
    {
        // For example, 150 becomes 50, and the next press takes 50 to -50, which is clamped to 0.
        // At 0 the press does nothing.
        if (CoinsNum > 0)
        {
            CoinsNum -= PerAdd;
            if (CoinsNum < 0)
            {
                CoinsNum = 0;
            }
            CoinsShow();
        }
    }
    void SureBT()
    {
        if (ShowID == 0)
        {
            // In mode 0 an amount of 0 is refused with a tip, and the panels stay as they are.
            if (CoinsNum > 0)
            {
                transform.parent.Find("PanelD").GetComponent<H_MinJuPanelD>().Coins_Rent = CoinsNum;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                transform.parent.Find("PanelA").gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[261][Mainload.SetData[4]] });
            }
        }
        else if (ShowID == 1)
        {
            // The entered amount is compared with the building's base value, which is the second
            // part of field 3 of its AllBuilddata row.
            if (FormulaData.isTuiZu_Minju(CoinsNum, int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][1])][3].Split('|')[1])))
            {
                Mainload.BuildInto_c[Mainload.BuildIndex_click][5] = "1";
                // Field 21 loses the previously stored amount, which field 7 still holds at this
                // point.
                Mainload.CityData_now[SceneIndex][0][21] = (int.Parse(Mainload.CityData_now[SceneIndex][0][21]) - int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][7])).ToString();
                transform.parent.Find("PanelA").GetComponent<H_MinJuPanelA>().UpdteShow();
                Mainload.Tip_Show.Add(new List<string>() {"1",AllText.Text_TipShow[268][Mainload.SetData[4]]});
            }
            else
            {
                // o is the change from the stored amount. For example, stored 300 and entered 450
                // give o = 150, so field 21 rises by 150 and field 7 becomes 450.
                int o = CoinsNum - int.Parse(Mainload.BuildInto_c[Mainload.BuildIndex_click][7]);
                Mainload.CityData_now[SceneIndex][0][21] = (int.Parse(Mainload.CityData_now[SceneIndex][0][21]) + o).ToString();
                Mainload.BuildInto_c[Mainload.BuildIndex_click][7] = CoinsNum.ToString();
            }
            gameObject.SetActive(false);
        }
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
