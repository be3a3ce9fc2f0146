/*
 * Does the reverse of the selling panel for tasks of kind "1": the player chooses how many of the
 * task's prop to buy, in steps of PerNumAdd. The amount is bounded by the task's remaining amount
 * and by RongLiangNum, read from FamilyData[5]. Buying needs coins for count × unit price. It then
 * adds the count to Prop_have and lowers FamilyData[5]. It updates the "-1" records and the task
 * entry in ShangHui_now for the city the same way selling does, refreshes PanelA and closes the
 * parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityShangHuiPanelDActC : MonoBehaviour
{
    public int TaskIndex;

    int NumMax_Select;
    int NumNow_Select;

    /// <summary>
    /// This limit comes from FamilyData[5]. Selling in CityShangHuiPanelDActB raises that value and
    /// buying here lowers it.
    /// </summary>
    int RongLiangNum;

    int CityID;
    /// <summary>
    /// PropID is kept as an int here, so comparing it with the string ids in Prop_have goes through
    /// ToString.
    /// </summary>
    int PropID;
    float PriceInit;
    int PriceSell;

    int PerNumAdd = 1000;      //单次加、减数量
    int CD_Now;
    void Start()
    {
        transform.Find("SelectAll").GetComponent<Button>().onClick.AddListener(SelectAll);

        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(BuyBT);

        initData();
    }
    void OnEnable()
    {
        OnEnableData();

        OnEnableShow();
    }
    private void FixedUpdate()
    {
        AddRemoveBT();
    }

    void initData()
    {
        transform.Find("SelectAll").Find("Text").GetComponent<Text>().text = "一键填满";

        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "收购";
    }
    void OnEnableData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        // The remainder is field [3] minus field [4]. With [3]=4000 and [4]=4000 it is 0, and
        // AddBT and SelectAll only queue a tip.
        NumMax_Select = int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[3]) - int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[4]);

        PriceInit = float.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[5]);

        RongLiangNum = int.Parse(Mainload.FamilyData[5]);

        NumNow_Select = 0;

        PropID = int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[2]);

        // Unit price is ceil(base × task percent / 100), so base 12 at 150 gives 18.
        PriceSell = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceInit / 100f));
    }
    void OnEnableShow()
    {
        // @ takes the unit price and $ takes the percent, rounded to a whole number.
        transform.Find("PriceBuy").Find("Text").GetComponent<Text>().text = "出售价格：@ ($%)".Replace("@", PriceSell.ToString()).Replace("$", PriceInit.ToString("f0"));

        SelectNumShow();
    }

    void SelectNumShow()
    {
        // @ takes the chosen count and $ takes the RongLiangNum limit. The count then goes to the
        // parent's GX preview.
        transform.Find("SelectNum").GetComponent<Text>().text = "参与数量：@ ($)".Replace("@", NumNow_Select.ToString()).Replace("$", RongLiangNum.ToString());

        transform.parent.GetComponent<CityShangHuiPanelD>().SelectNum(NumNow_Select);
    }

    /// <summary>
    /// Runs every FixedUpdate. While a button is held, one step fires each time CD_Now reaches
    /// ButtonLongDownCD. When neither button is held, CD_Now is set to 10000, so a new press fires
    /// at once as long as ButtonLongDownCD is below that.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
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
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                AddBT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }

    void ReduceBT()
    {
        // The count never goes below 0. Pressing at 0 only queues a tip and leaves the display as
        // it is.
        if (NumNow_Select > 0)
        {
            NumNow_Select = NumNow_Select - PerNumAdd;
            if (NumNow_Select < 0)
            {
                NumNow_Select = 0;
            }
            SelectNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    void AddBT()
    {
        // This is the selling panel's stepping with RongLiangNum as the second limit. For example,
        // with max 3000 and limit 2500 at 2000, the step to 3000 fits the task but not the limit,
        // so the count becomes 2500.
        if (NumNow_Select + PerNumAdd <= NumMax_Select)
        {
            if (NumNow_Select + PerNumAdd <= RongLiangNum)
            {
                NumNow_Select = NumNow_Select + PerNumAdd;
            }
            else
            {
                if (NumNow_Select < RongLiangNum)
                {
                    NumNow_Select = RongLiangNum;
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
                }
            }
        }
        else
        {
            // A full step would pass the task's remainder, so the count goes to the smaller of
            // remainder and limit. If it is already there, a tip is queued instead.
            if (NumNow_Select < NumMax_Select)
            {
                if (NumNow_Select < RongLiangNum)
                {
                    if (NumMax_Select <= RongLiangNum)
                    {
                        NumNow_Select = NumMax_Select;
                    }
                    else if (NumMax_Select > RongLiangNum)
                    {
                        NumNow_Select = RongLiangNum;
                    }
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
            }
        }
        SelectNumShow();
    }

    /// <summary>
    /// One press fills to the smaller of NumMax_Select and RongLiangNum, so max 3000 and limit 2500
    /// give 2500.
    /// </summary>
    void SelectAll()
    {
        if (NumNow_Select < NumMax_Select)
        {
            if (NumNow_Select < RongLiangNum)
            {
                if (NumMax_Select <= RongLiangNum)
                {
                    NumNow_Select = NumMax_Select;
                }
                else if (NumMax_Select > RongLiangNum)
                {
                    NumNow_Select = RongLiangNum;
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
        SelectNumShow();
    }

    void BuyBT()
    {
        if (NumNow_Select > 0)
        {
            // The cost is the same unit price as PriceSell times the count, so 2500 at 18 costs
            // 45000. If coins fall short, only a tip is queued and no data changes.
            int OutPrice = NumNow_Select * Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceInit / 100f));
            if (FormulaData.GetCoinsNum() >= OutPrice)
            {
                FormulaData.ChangeCoins(-OutPrice);
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_AllProp[PropID][Mainload.SetData[4]] + "每月生产:" + "+" + NumNow_Select.ToString() });
                AddNum();
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    void AddNum()
    {
        bool find = false;
        // Adds the count to the prop's existing Prop_have entry, or appends a new [id, count]
        // entry when none is found.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == PropID.ToString())
            {
                find = true;
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + NumNow_Select).ToString();
                break;
            }
        }
        if (!find)
        {
            Mainload.Prop_have.Add(new List<string> { PropID.ToString(), NumNow_Select.ToString() });
        }
        // FamilyData[5] drops by the amount bought, so the next opening of either panel sees the
        // new value.
        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - NumNow_Select).ToString();


        string[] TasksAll = Mainload.ShangHui_now[CityID][0].Split('|');
        string Data = "null";
        // This is the same AddGXSH_Task on base price × count that the parent previewed through
        // AddGXShow, now added to the third part of every "-1" record in field 0.
        float Get = FormulaData.AddGXSH_Task(int.Parse(Mainload.AllPropdata[PropID][0]) * NumNow_Select);
        for (int i = 0; i < TasksAll.Length; i++)
        {
            if (TasksAll[i].Split('@')[0] == "-1")
            {
                string a = TasksAll[i].Split('@')[0] + "@" + TasksAll[i].Split('@')[1] + "@" + (float.Parse(TasksAll[i].Split('@')[2]) + Get).ToString();
                if (Data == "null")
                {
                    Data = a;
                }
                else
                {
                    Data = Data + "|" + a;
                }
            }
            else
            {
                if (Data == "null")
                {
                    Data = TasksAll[i];
                }
                else
                {
                    Data = Data + "|" + TasksAll[i];
                }
            }
        }
        Mainload.ShangHui_now[CityID][0] = Data;

        // Change is based on the coins paid. The task's field [1] is read before the task entry is
        // rewritten below.
        float Change = FormulaData.AddRelaxTaskSH(NumNow_Select * Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[PropID][0]) * (PriceInit / 100f)));
        FormulaData.RelaxChangeShiJia(-1, Change, int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[1]), 0);
        if (Change>=0.001f)
        {
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[1]), false)).Replace("$", Change.ToString("f3")) });
        }

        TasksAll = Mainload.ShangHui_now[CityID][1].Split('|');
        Data = "null";
        // A partial purchase adds the count to field [4]. Buying the whole remainder drops the
        // task, and later tasks move down one index. If no task is left, the text "null" is
        // stored.
        if (NumNow_Select < NumMax_Select)
        {
            for (int i = 0; i < TasksAll.Length; i++)
            {
                if (TaskIndex == i)
                {
                    string[] DetailData = TasksAll[i].Split('@');
                    string a = DetailData[0] + "@" + DetailData[1] + "@" + DetailData[2] + "@" + DetailData[3] + "@" + (int.Parse(DetailData[4]) + NumNow_Select).ToString() + "@" + DetailData[5] + "@" + DetailData[6];
                    if (Data == "null")
                    {
                        Data = a;
                    }
                    else
                    {
                        Data = Data + "|" + a;
                    }
                }
                else
                {
                    if (Data == "null")
                    {
                        Data = TasksAll[i];
                    }
                    else
                    {
                        Data = Data + "|" + TasksAll[i];
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < TasksAll.Length; i++)
            {
                if (TaskIndex != i)
                {
                    if (Data == "null")
                    {
                        Data = TasksAll[i];
                    }
                    else
                    {
                        Data = Data + "|" + TasksAll[i];
                    }
                }
            }
        }
        Mainload.ShangHui_now[CityID][1] = Data;

        // PanelA redraws the task list, then the parent closes. Reopening it reloads every field
        // from Mainload.
        transform.parent.parent.Find("PanelA").GetComponent<CityShangHuiPanelA>().updateShow();
        transform.parent.gameObject.SetActive(false);
    }
}
