/*
 * Lets the player choose how much of the task's prop to hand over from their own stock, in steps
 * of PerNumAdd. The amount is capped by what the task still needs and by the stock held, and is
 * paid at the task's price percent. Holding the add or reduce button repeats the step on a
 * FixedUpdate counter, and every change is pushed to the parent through SelectNum. Selling pays
 * coins, lowers the stock, raises FamilyData[5] and adds contribution to the "-1" records of
 * ShangHui_now[CityID][0]. It then applies AddRelaxTaskSH and RelaxChangeShiJia, advances or
 * removes the task, and closes the parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityShangHuiPanelDActB : MonoBehaviour
{
    public int TaskIndex;

    int NumMax_Select;
    int NumNow_Select;
    int KuCunNum;

    int CityID;
    int Index_PropHave;
    float PriceInit;
    string PropID;
    int PriceSell;

    int PerNumAdd = 1000;      //单次加、减数量
    int CD_Now;
    void Start()
    {
        transform.Find("SelectAll").GetComponent<Button>().onClick.AddListener(SelectAll);

        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(SellBT);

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
        transform.Find("SelectAll").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];

        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[285][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        // The remaining amount is field [3] minus field [4] of the task record. For example, 5000
        // and 2000 leave 3000 still accepted.
        NumMax_Select = int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[3]) - int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[4]);

        KuCunNum = 0;              //重置玩家的库存数

        NumNow_Select = 0;

        PriceInit = float.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[5]);

        PropID = Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[2];

        // If the prop is not found in Prop_have, the stock stays 0, so AddBT and SelectAll refuse
        // any count above 0.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == PropID)
            {
                Index_PropHave = i;
                KuCunNum = int.Parse(Mainload.Prop_have[i][1]);
                break;
            }
        }

        // This is the same rounding as the parent's price, ceil(base × percent / 100), but it uses
        // the percent stored in the task rather than the city price list.
        PriceSell = Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(PropID)][0]) * (PriceInit / 100f));
    }
    void OnEnableShow()
    {
        transform.Find("PriceSell").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[692][Mainload.SetData[4]].Replace("@", PriceSell.ToString()).Replace("$", PriceInit.ToString("f0"));

        SelectNumShow();
    }

    void SelectNumShow()
    {
        transform.Find("SelectNum").GetComponent<Text>().text = AllText.Text_UIA[693][Mainload.SetData[4]].Replace("@", NumNow_Select.ToString()).Replace("$", KuCunNum.ToString());

        transform.parent.GetComponent<CityShangHuiPanelD>().SelectNum(NumNow_Select);
    }

    /// <summary>
    /// Reduce wins when both buttons report a long press. CD_Now counts FixedUpdate ticks between
    /// repeats. Setting it to 10000 on release makes the next press act on its first tick, as long
    /// as ButtonLongDownCD is below that.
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
        // Steps down by PerNumAdd and clamps at 0, e.g. 2500 → 1500 → 500 → 0. At 0 the method
        // only queues a tip and redraws nothing.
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
        // A full step is tried first. If the step would pass the stock, the count jumps to the
        // stock instead. For example, with max 2500 and stock 1800 at 1000, a step to 2000 fits
        // the task but not the stock, so the count becomes 1800.
        if (NumNow_Select + PerNumAdd <= NumMax_Select)
        {
            if (NumNow_Select + PerNumAdd <= KuCunNum)
            {
                NumNow_Select = NumNow_Select + PerNumAdd;
            }
            else
            {
                if (NumNow_Select < KuCunNum)
                {
                    NumNow_Select = KuCunNum;
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
                }
            }
        }
        else
        {
            // Here a full step would pass the task's remainder, so the count is set to the smaller
            // of remainder and stock. For example, at 2000 with max 2500 and stock 5000 it becomes
            // 2500. A tip is queued when the binding limit has already been reached.
            if (NumNow_Select < NumMax_Select)
            {
                if (NumNow_Select < KuCunNum)
                {
                    if (NumMax_Select <= KuCunNum)
                    {
                        NumNow_Select = NumMax_Select;
                    }
                    else if (NumMax_Select > KuCunNum)
                    {
                        NumNow_Select = KuCunNum;
                    }
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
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
    /// Jumps straight to the smaller of NumMax_Select and KuCunNum, using the same checks as the
    /// last part of AddBT.
    /// </summary>
    void SelectAll()
    {
        if (NumNow_Select < NumMax_Select)
        {
            if (NumNow_Select < KuCunNum)
            {
                if (NumMax_Select <= KuCunNum)
                {
                    NumNow_Select = NumMax_Select;
                }
                else if (NumMax_Select > KuCunNum)
                {
                    NumNow_Select = KuCunNum;
                }
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
        SelectNumShow();
    }

    void SellBT()
    {
        if (NumNow_Select > 0)
        {
            // The formula is the same as PriceSell's, multiplied by the count, so 1800 at a unit
            // price of 8 pays 14400.
            int Price = NumNow_Select * Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[Index_PropHave][0])][0]) * (PriceInit / 100f));
            FormulaData.ChangeCoins(Price);
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", Price.ToString()) });
            ReduceNum();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }

    void ReduceNum()
    {
        // The entry is removed when the stock reaches 0 or below, so Index_PropHave then no longer
        // names this prop until the next OnEnableData.
        Mainload.Prop_have[Index_PropHave][1] = (int.Parse(Mainload.Prop_have[Index_PropHave][1]) - NumNow_Select).ToString();
        if (int.Parse(Mainload.Prop_have[Index_PropHave][1])<=0)
        {
            Mainload.Prop_have.RemoveAt(Index_PropHave);
        }
        // FamilyData[5] rises by the amount sold. The buying panel reads it as its RongLiangNum
        // limit and lowers it by what it buys.
        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + NumNow_Select).ToString();

        // In field 0, records whose first '@' part is "-1" get Get added to their third part and
        // are rebuilt from their first three parts; the rest are copied unchanged. Data starts as
        // the text "null" so that the first record is written without a leading '|'.
        string[] TasksAll = Mainload.ShangHui_now[CityID][0].Split('|');
        string Data = "null";
        float Get = FormulaData.AddGXSH_Task(int.Parse(Mainload.AllPropdata[int.Parse(PropID)][0]) * NumNow_Select);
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

        // Change is computed from the coins just paid. The task's field [1] is read here, before
        // the task list is rewritten below, because afterwards TaskIndex may no longer point at
        // this task.
        float Change = FormulaData.AddRelaxTaskSH(NumNow_Select * Mathf.CeilToInt(float.Parse(Mainload.AllPropdata[int.Parse(PropID)][0]) * (PriceInit / 100f)));
        FormulaData.RelaxChangeShiJia(-1, Change, int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[1]), 0);
        // The tip prints three decimals, so smaller changes are not announced.
        if (Change >= 0.001f)
        {
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(int.Parse(Mainload.ShangHui_now[CityID][1].Split('|')[TaskIndex].Split('@')[1]), false)).Replace("$", Change.ToString("f3")) });
        }

        TasksAll = Mainload.ShangHui_now[CityID][1].Split('|');
        Data = "null";
        // The count never exceeds NumMax_Select, so reaching it means the task is fully supplied
        // and is dropped. Otherwise field [4] grows by the count, e.g. 2000 plus 1000 gives 3000.
        // If the dropped task was the only one, the text "null" is stored.
        if (NumNow_Select < NumMax_Select)
        {
            for (int i = 0; i < TasksAll.Length; i++)
            {
                if (TaskIndex == i)
                {
                    string[] DetailData = TasksAll[i].Split('@');
                    string a = DetailData[0] + "@" + DetailData[1] + "@" + DetailData[2] + "@" + DetailData[3] + "@" + (int.Parse(DetailData[4]) + NumNow_Select).ToString() + "@" + DetailData[5] + "@"+ DetailData[6];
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

        // PanelA redraws the list, since a removal shifts later tasks down one index. The parent
        // then closes, so its data is reloaded on the next opening.
        transform.parent.parent.Find("PanelA").GetComponent<CityShangHuiPanelA>().updateShow();

        transform.parent.gameObject.SetActive(false);
    }
}
