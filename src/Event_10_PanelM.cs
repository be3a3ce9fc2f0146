/*
 * Runs a panel where the player sends three kinds of stock from the inventory to the war event
 * whose field 3 equals PosiEvent. On each enable, OnEnableData reads the event's amounts already
 * delivered, the required amounts and the stock on hand. OnEnableShow then resets the input fields
 * and redraws them. The per-resource Use counters change through the add and reduce buttons (held
 * down, polled in FixedUpdate), the Full buttons, or typed input. Each change redraws through the
 * matching *NumShow method. SureBT commits the Use counters to Mainload.Prop_have,
 * Mainload.FamilyData[5] and the event record, then hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelM : MonoBehaviour
{
    /// <summary>
    /// Matched against field 3 of each Mainload.WarEvent_Now entry to find the event this panel
    /// serves; it must be set before the panel is enabled.
    /// </summary>
    public string PosiEvent;
    /// <summary>
    /// Child name under PanelA's AllZhanBao content whose PerZhanBao gets ActABT called after a
    /// commit.
    /// </summary>
    public string ZhanbaoName;
    /// <summary>
    /// Index into Mainload.WarEvent_Now of the matched event; SureBT writes back to this slot.
    /// </summary>
    private int WarEventIndex;
    /// <summary>
    /// Parsed from field 4 of the event and passed to FormulaData.GetWuziNum_Zhan to get the three
    /// required amounts.
    /// </summary>
    private int JunNum_Zhan;

    /// <summary>
    /// Step sizes for one add or reduce tick, separate for each resource: 10000, 1000 and 100.
    /// </summary>
    private int LiangNum_Per = 10000;
    private int CaiNum_Per = 1000;
    private int RouNum_Per = 100;

    /// <summary>
    /// Stock on hand, read from inventory entries with ids "2", "3" and "4"; stays 0 if an id is
    /// absent.
    /// </summary>
    private int LiangNum_Cun;
    private int CaiNum_Cun;
    private int RouNum_Cun;
    /// <summary>
    /// Amount added in this session, on top of what was delivered before; it is the only part
    /// SureBT takes from stock.
    /// </summary>
    private int LiangNum_Use;
    private int CaiNum_Use;
    private int RouNum_Use;

    /// <summary>
    /// Required totals for the event; a resource is complete when Last + Use reaches its value.
    /// </summary>
    private int LiangNum_Enough;
    private int CaiNum_Enough;
    private int RouNum_Enough;

    /// <summary>
    /// Amounts delivered earlier, parsed from the "a|b|c" string in field 9 of the event.
    /// </summary>
    private int LiangNum_Last;
    private int CaiNum_Last;
    private int RouNum_Last;

    /// <summary>
    /// Shared fixed-step counter for all six held buttons; the held-button handler leaves it at
    /// 10000 while nothing is held.
    /// </summary>
    private int CD_Now;

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("Liang").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Liang);
        transform.Find("Cai").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Cai);
        transform.Find("Rou").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Rou);
        // Unity calls OnEnable before Start on the first activation, so the static labels are set
        // here after the first data load.
        InitShow();
    }

    /// <summary>
    /// Data must be loaded before the show step, because the show methods draw from the fields
    /// OnEnableData fills.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Held buttons are polled once per fixed step, so repeat speed depends on the physics timestep
    /// and Mainload.ButtonLongDownCD.
    /// </summary>
    void FixedUpdate()
    {
        AddRemoveBT();
    }

    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[484][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("Liang").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
        transform.Find("Cai").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
        transform.Find("Rou").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
    }

    /// <summary>
    /// Finds the event, resets the session counters and reads stock; the order matters because the
    /// required amounts depend on JunNum_Zhan from the event.
    /// </summary>
    void OnEnableData()
    {
        // The first matching event wins; later entries with the same field 3 are ignored.
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i][3] == PosiEvent)
            {
                WarEventIndex = i;
                JunNum_Zhan = int.Parse(Mainload.WarEvent_Now[i][4]);
                // Field 9 must hold at least three '|'-separated integers, else the parse throws.
                LiangNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]);
                CaiNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]);
                RouNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]);
                break;
            }
        }

        // Use counters start at zero on every enable, so amounts left uncommitted from a closed
        // session are dropped.
        LiangNum_Cun = 0; CaiNum_Cun = 0; RouNum_Cun = 0;
        LiangNum_Use = 0; CaiNum_Use = 0; RouNum_Use = 0;
        LiangNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[0];
        CaiNum_Enough= FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[1];
        RouNum_Enough= FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[2];
        // Stock is reset to 0 first, so a resource with no inventory entry shows and allows 0.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == "2")
            {
                LiangNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }
            else if (Mainload.Prop_have[i][0] == "3")
            {
                CaiNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }
            else if (Mainload.Prop_have[i][0] == "4")
            {
                RouNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }

            // The loop stops early only once all three ids have a positive count; a zero count
            // keeps it scanning to the end.
            if (LiangNum_Cun > 0 && CaiNum_Cun > 0 && RouNum_Cun > 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// The three zero writes are followed at once by the show methods, which replace them with Last
    /// + Use.
    /// </summary>
    void OnEnableShow()
    {
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        LiangNumShow();
        CaiNumShow();
        RouNumShow();
    }

    /// <summary>
    /// Redraws one resource row: stock text, the carried total in the input field, the required
    /// amount beside it, and the shared sufficiency tip.
    /// </summary>
    void LiangNumShow()
    {
        transform.Find("Liang").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(LiangNum_Cun));
        transform.Find("Liang").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[485][Mainload.SetData[4]];
        // The field shows the running total Last + Use, not just this session's addition;
        // SetTextWithoutNotify keeps this write from firing the field's change events.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((LiangNum_Last + LiangNum_Use).ToString());
        int m = transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        // The field width grows with digit count, e.g. "12000" has 5 characters, giving 10 + 10 *
        // 5 = 60 units wide.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * m, 30);
        transform.Find("Liang").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(LiangNum_Enough) + ")";
        // The required label sits just right of the field by the same width, so it moves as the
        // number gets longer.
        transform.Find("Liang").Find("Num_Need").localPosition = transform.Find("Liang").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * m, 0, 0);
        EnoughTipShow();
    }

    /// <summary>
    /// Same layout steps as LiangNumShow, for the "Cai" row.
    /// </summary>
    void CaiNumShow()
    {
        transform.Find("Cai").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(CaiNum_Cun));
        transform.Find("Cai").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[485][Mainload.SetData[4]];
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((CaiNum_Last + CaiNum_Use).ToString());
        int m = transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Cai").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * m, 30);
        transform.Find("Cai").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(CaiNum_Enough) + ")";
        transform.Find("Cai").Find("Num_Need").localPosition = transform.Find("Cai").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * m, 0, 0);
        EnoughTipShow();
    }
    /// <summary>
    /// Same layout steps as LiangNumShow, for the "Rou" row.
    /// </summary>
    void RouNumShow()
    {
        transform.Find("Rou").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(RouNum_Cun));
        transform.Find("Rou").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[485][Mainload.SetData[4]];
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((RouNum_Last + RouNum_Use).ToString());
        int m = transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Rou").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * m, 30);
        transform.Find("Rou").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(RouNum_Enough) + ")";
        transform.Find("Rou").Find("Num_Need").localPosition = transform.Find("Rou").Find("Num_XieDai").localPosition+ new Vector3(10 + 10 * m, 0, 0);
        EnoughTipShow();
    }

    /// <summary>
    /// Shows text 486 only when all three running totals meet their required amounts, else text
    /// 487.
    /// </summary>
    void EnoughTipShow()
    {
        if (LiangNum_Last + LiangNum_Use >= LiangNum_Enough && CaiNum_Last + CaiNum_Use >= CaiNum_Enough && RouNum_Last + RouNum_Use >= RouNum_Enough)
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[486][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[487][Mainload.SetData[4]];
        }
    }

    /// <summary>
    /// Handles one held button per step, checked in order Liang add, Liang reduce, Cai add, Cai
    /// reduce, Rou add, Rou reduce. While a button is held, CD_Now counts up and fires the action
    /// when it passes Mainload.ButtonLongDownCD, then restarts from 0.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("Liang").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A_BT_Liang();
            }
        }
        else if (transform.Find("Liang").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R_BT_Liang();
            }
        }

        else if (transform.Find("Cai").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A_BT_Cai();
            }
        }
        else if (transform.Find("Cai").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R_BT_Cai();
            }
        }

        else if (transform.Find("Rou").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                A_BT_Rou();
            }
        }
        else if (transform.Find("Rou").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                R_BT_Rou();
            }
        }
        else
        {
            // Parking the counter at 10000 makes the next held step fire at once, as long as
            // ButtonLongDownCD is below that value.
            CD_Now = 10000;
        }
    }

    /// <summary>
    /// Sets Use to fill the need if stock allows, else to all stock. Example: need 50000, delivered
    /// 20000, stock 100000 gives Use = 30000; with stock 10000 it gives Use = 10000.
    /// </summary>
    void FullBT_Liang()
    {
        if (LiangNum_Cun + LiangNum_Last <= LiangNum_Enough)
        {
            LiangNum_Use = LiangNum_Cun;
        }
        else
        {
            LiangNum_Use = LiangNum_Enough - LiangNum_Last;
        }
        LiangNumShow();
    }

    void FullBT_Cai()
    {
        if (CaiNum_Cun + CaiNum_Last <= CaiNum_Enough)
        {
            CaiNum_Use = CaiNum_Cun;
        }
        else
        {
            CaiNum_Use = CaiNum_Enough - CaiNum_Last;
        }
        CaiNumShow();
    }

    void FullBT_Rou()
    {
        if (RouNum_Cun + RouNum_Last <= RouNum_Enough)
        {
            RouNum_Use = RouNum_Cun;
        }
        else
        {
            RouNum_Use = RouNum_Enough - RouNum_Last;
        }
        RouNumShow();
    }

    /// <summary>
    /// Lowers Use by one step, or to 0 if less than a step remains; at 0 it only queues tip 4 in
    /// Mainload.Tip_Show.
    /// </summary>
    void R_BT_Liang()
    {
        if (LiangNum_Use > 0)
        {
            if (LiangNum_Use >= LiangNum_Per)
            {
                LiangNum_Use -= LiangNum_Per;
            }
            else
            {
                LiangNum_Use = 0;
            }
            LiangNumShow();
        }
        else
        {
            // Tip entries are two-string lists, a "1" followed by the tip text.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Raises Use by one step, capped by remaining stock and remaining need. If stock is spent it
    /// queues tip 22; if the need is met it queues tip 49.
    /// </summary>
    void A_BT_Liang()
    {
        // Both limits must leave room: some stock not yet used, and a total still below the
        // requirement.
        if (LiangNum_Cun > LiangNum_Use && LiangNum_Last + LiangNum_Use < LiangNum_Enough)
        {
            // A full step fits under both caps. Otherwise Use jumps to whichever cap is hit first.
            // Example: step 10000, stock 25000, Use 20000, need 60000, delivered 0: only 5000
            // stock remains, so the third branch sets Use = 25000.
            if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use >= LiangNum_Per)
            {
                LiangNum_Use += LiangNum_Per;
            }
            else if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use < LiangNum_Per)
            {
                LiangNum_Use = LiangNum_Enough - LiangNum_Last;
            }
            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use >= LiangNum_Per)
            {
                LiangNum_Use = LiangNum_Cun;
            }

            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use < LiangNum_Per)
            {
                // When both caps are under a step, the smaller of total stock and remaining need
                // is taken.
                if (LiangNum_Cun < LiangNum_Enough - LiangNum_Last)
                {
                    LiangNum_Use = LiangNum_Cun;
                }
                else
                {
                    LiangNum_Use = LiangNum_Enough - LiangNum_Last;
                }
            }

            LiangNumShow();
        }
        else if (LiangNum_Cun <= LiangNum_Use)
        {
            // Reached when all stock is already allotted, which takes precedence over a met need.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            // Reached when stock remains but Last + Use already meets the requirement.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same step-down rule as R_BT_Liang, using CaiNum_Per.
    /// </summary>
    void R_BT_Cai()
    {
        if (CaiNum_Use > 0)
        {
            if (CaiNum_Use >= CaiNum_Per)
            {
                CaiNum_Use -= CaiNum_Per;
            }
            else
            {
                CaiNum_Use = 0;
            }
            CaiNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same capped step-up rule as A_BT_Liang, using CaiNum_Per and the same tips 22 and 49.
    /// </summary>
    void A_BT_Cai()
    {
        if (CaiNum_Cun > CaiNum_Use && CaiNum_Use + CaiNum_Last < CaiNum_Enough)
        {
            if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use >= CaiNum_Per)
            {
                CaiNum_Use += CaiNum_Per;
            }
            else if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use < CaiNum_Per)
            {
                CaiNum_Use = CaiNum_Enough - CaiNum_Last;
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use >= CaiNum_Per)
            {
                CaiNum_Use = CaiNum_Cun;
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use < CaiNum_Per)
            {
                if (CaiNum_Cun < CaiNum_Enough - CaiNum_Last)
                {
                    CaiNum_Use = CaiNum_Cun;
                }
                else
                {
                    CaiNum_Use = CaiNum_Enough - CaiNum_Last;
                }
            }

            CaiNumShow();
        }
        else if (CaiNum_Cun <= CaiNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same step-down rule as R_BT_Liang, using RouNum_Per.
    /// </summary>
    void R_BT_Rou()
    {
        if (RouNum_Use > 0)
        {
            if (RouNum_Use >= RouNum_Per)
            {
                RouNum_Use -= RouNum_Per;
            }
            else
            {
                RouNum_Use = 0;
            }
            RouNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Same capped step-up rule as A_BT_Liang, using RouNum_Per.
    /// </summary>
    void A_BT_Rou()
    {
        if (RouNum_Cun > RouNum_Use && RouNum_Use + RouNum_Last < RouNum_Enough)
        {
            if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use >= RouNum_Per)
            {
                RouNum_Use += RouNum_Per;
            }
            else if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use < RouNum_Per)
            {
                RouNum_Use = RouNum_Enough - RouNum_Last;
            }
            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use >= RouNum_Per)
            {
                RouNum_Use = RouNum_Cun;
            }

            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use < RouNum_Per)
            {
                if (RouNum_Cun < RouNum_Enough - RouNum_Last)
                {
                    RouNum_Use = RouNum_Cun;
                }
                else
                {
                    RouNum_Use = RouNum_Enough - RouNum_Last;
                }
            }
            RouNumShow();
        }
        else if (RouNum_Cun <= RouNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Turns the typed total into a session amount. The number typed is the full carried total, so
    /// Use becomes input minus Last, floored at 0, capped at the remaining need and then at stock.
    /// The field is then redrawn to show the clamped total.
    /// </summary>
    public void InputA()
    {
        // An empty field sets Use to 0, so the redraw shows just the delivered amount.
        if (transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text != "")
        {
            // A negative result from FormulaData.InputNum is treated like empty input and sets Use
            // to 0.
            int inputValue = FormulaData.InputNum(transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= LiangNum_Enough)
                {
                    // Example: delivered 3000, need 10000, stock 5000, typed 9000 gives Use =
                    // 6000, then the stock cap cuts it to 5000, and the field redraws as 8000.
                    LiangNum_Use = inputValue - LiangNum_Last;
                    if (LiangNum_Use < 0)
                    {
                        LiangNum_Use = 0;
                    }
                }
                else
                {
                    // Input above the requirement snaps to exactly the remaining need.
                    LiangNum_Use = LiangNum_Enough - LiangNum_Last;
                }
                // The stock cap comes last, so it wins over both the need clamp and the raw input.
                if (LiangNum_Use > LiangNum_Cun)
                {
                    LiangNum_Use = LiangNum_Cun;
                }
            }
            else
            {
                LiangNum_Use = 0;
            }
        }
        else
        {
            LiangNum_Use = 0;
        }
        LiangNumShow();
    }

    /// <summary>
    /// Same typed-total clamping as InputA, for the "Cai" field.
    /// </summary>
    public void InputB()
    {
        if (transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= CaiNum_Enough)
                {
                    CaiNum_Use = inputValue - CaiNum_Last;
                    if (CaiNum_Use < 0)
                    {
                        CaiNum_Use = 0;
                    }
                }
                else
                {
                    CaiNum_Use = CaiNum_Enough - CaiNum_Last;
                }
                if (CaiNum_Use > CaiNum_Cun)
                {
                    CaiNum_Use = CaiNum_Cun;
                }
            }
            else
            {
                CaiNum_Use = 0;
            }
        }
        else
        {
            CaiNum_Use = 0;
        }
        CaiNumShow();
    }
    /// <summary>
    /// Same typed-total clamping as InputA, for the "Rou" field.
    /// </summary>
    public void InputC()
    {
        if (transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().text != "")
        {
            int inputValue = FormulaData.InputNum(transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= RouNum_Enough)
                {
                    RouNum_Use = inputValue - RouNum_Last;
                    if (RouNum_Use < 0)
                    {
                        RouNum_Use = 0;
                    }
                }
                else
                {
                    RouNum_Use = RouNum_Enough - RouNum_Last;
                }
                if (RouNum_Use > RouNum_Cun)
                {
                    RouNum_Use = RouNum_Cun;
                }
            }
            else
            {
                RouNum_Use = 0;
            }
        }
        else
        {
            RouNum_Use = 0;
        }
        RouNumShow();
    }

    /// <summary>
    /// Commits the session: takes Use amounts from inventory, adds their sum to FamilyData[5],
    /// stores new totals in the event, tells the report entry, calls the FormulaData handler chosen
    /// by event field 0, and hides the panel.
    /// </summary>
    void SureBT()
    {
        // At least one resource must have a positive Use, else only tip 50 is queued and nothing
        // changes.
        if (LiangNum_Use > 0 || CaiNum_Use > 0 || RouNum_Use > 0)
        {
            // Every inventory entry is checked, not only ids "2" to "4". Any entry whose count
            // ends at or below 0 is removed.
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.Prop_have[j][0] == "2")
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - LiangNum_Use).ToString();
                }
                if (Mainload.Prop_have[j][0] == "3")
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - CaiNum_Use).ToString();
                }
                if (Mainload.Prop_have[j][0] == "4")
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - RouNum_Use).ToString();
                }
                if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                {
                    Mainload.Prop_have.RemoveAt(j);
                    // Stepping j back after RemoveAt keeps the entry that slid into slot j from
                    // being skipped.
                    j--;
                }
            }
            // The three amounts are summed as plain counts, with no weighting between resources.
            int AddNum = LiangNum_Use + CaiNum_Use + RouNum_Use;
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AddNum).ToString();

            // Written back in the same "a|b|c" order that OnEnableData parses, so reopening the
            // panel shows the new totals as already delivered.
            Mainload.WarEvent_Now[WarEventIndex][9] = (LiangNum_Last + LiangNum_Use).ToString() + "|" + (CaiNum_Last + CaiNum_Use).ToString() + "|" + (RouNum_Last + RouNum_Use).ToString();
            // Requires a sibling PanelA with a child named ZhanbaoName under
            // AllZhanBao/Viewport/Content carrying PerZhanBao.
            transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();

            // Field 0 picks the handler: "-2", "-3", or a value whose part before '@' is "-4" goes
            // to WarZhu_ShijiaKing.
            if (Mainload.WarEvent_Now[WarEventIndex][0] == "-2" || Mainload.WarEvent_Now[WarEventIndex][0] == "-3")
            {
                FormulaData.WarZhu_ShijiaKing(AddNum, 0);
            }
            else if (Mainload.WarEvent_Now[WarEventIndex][0].Split('@')[0] == "-4")
            {
                FormulaData.WarZhu_ShijiaKing(AddNum, 0);
            }
            else if(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]) >=0)
            {
                // A non-negative field 0 is passed as the first argument of WarZhu_ShijiaOther
                // along with the summed amount. Other negative values call neither handler.
                FormulaData.WarZhu_ShijiaOther(int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]), LiangNum_Use+ CaiNum_Use+ RouNum_Use, 0);
            }

            // Hiding the panel after a commit means the next enable reloads fresh data and zeroes
            // the Use counters.
            gameObject.SetActive(false);
        }
        else
        {
            // Queued when all three Use counters are 0; the panel stays open.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[50][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Closing only hides the panel. Uncommitted Use values are cleared by the next OnEnableData.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
