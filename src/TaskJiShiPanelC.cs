/*
 * Lets the player choose a coin amount, by typing or in steps of PerAdd, and spend it on the task
 * entry held in Mainload.TaskJiShi_Click. The amount resets to zero on each enable, and inputA,
 * Reduce_BT and Add_BT keep it between zero and FormulaData.GetCoinsNum(). Holding the reduce or
 * add button repeats the step from FixedUpdate, and SureBT deducts the coins and applies their
 * effect.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskJiShiPanelC : MonoBehaviour
{
    private int CoinsNum;
    /// <summary>
    /// Physics ticks counted while a button is held, compared with Mainload.ButtonLongDownCD.
    /// </summary>
    private int CD_Now;
    private int PerAdd = 1000;

    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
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

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[526][Mainload.SetData[4]];
        transform.Find("Coins").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[527][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        CoinsNum = 0;
    }

    void OnEnableShow()
    {
        CoinsShow();
    }

    void CoinsShow()
    {
        // SetTextWithoutNotify updates the field without raising its value-changed event, so
        // showing the amount does not feed back into input handling.
        transform.Find("Coins").Find("Num").GetComponent<InputField>().SetTextWithoutNotify(CoinsNum.ToString());
    }

    /// <summary>
    /// Parses typed text with FormulaData.InputNum; empty or negative input becomes 0, and an
    /// amount above the coins held is cut to that total with the field rewritten, so typing 5000
    /// while holding 3200 leaves 3200.
    /// </summary>
    public void inputA()
    {
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.GetCoinsNum())
                {
                    CoinsNum = inputValue;
                }
                else
                {
                    CoinsNum = FormulaData.GetCoinsNum();
                    transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
                }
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

    void AddRemoveBT()
    {
        // Reduce takes priority over add; each step fires once CD_Now reaches
        // Mainload.ButtonLongDownCD, then counting restarts at 0.
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                Reduce_BT();
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                Add_BT();
            }
        }
        else
        {
            // Set high on release so the next hold steps on its first tick, as long as
            // ButtonLongDownCD is no more than 10000.
            CD_Now = 10000;
        }
    }

    void Reduce_BT()
    {
        if (CoinsNum > 0)
        {
            // For example 2500 steps to 1500, then 500, then 0 instead of -500.
            CoinsNum -= PerAdd;
            if (CoinsNum < 0)
            {
                CoinsNum = 0;
            }
            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[173][Mainload.SetData[4]] });
        }
    }
    void Add_BT()
    {
        if (!(CoinsNum + PerAdd > FormulaData.GetCoinsNum()))
        {
            CoinsNum += PerAdd;
            CoinsShow();
        }
        else if (CoinsNum <= FormulaData.GetCoinsNum())
        {
            CoinsNum = FormulaData.GetCoinsNum();
            CoinsShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }

    void SureBT()
    {
        if (CoinsNum > 0)
        {
            FormulaData.ChangeCoins(-CoinsNum);
            // The three '@' parts of the first '|' entry of TaskJiShi_Click are parsed as integers
            // and passed with the amount spent.
            FormulaData.AddRelaxForCoinsTaskJiShi(int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[0])
                , int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[1])
                , int.Parse(Mainload.TaskJiShi_Click.Split('|')[0].Split('@')[2])
                , CoinsNum);
            FormulaData.FamilyLvSW(1);
            Mainload.isTaskJiShiPanelOpen = false;
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[174][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").Find("SureBT").gameObject.SetActive(true);
        transform.parent.Find("PanelA").Find("CancelBT").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
