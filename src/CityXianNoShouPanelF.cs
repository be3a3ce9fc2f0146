/*
 * Lets the player choose how much of three war supplies, the Liang, Cai and Rou rows, to take from
 * storage, measured against a requirement computed from JunNum_Zhan. InitStartWarData reads
 * storage counts from Mainload.Prop_have and resets the choice. The add, reduce, full and
 * typed-input handlers then change each row's taken amount. Amounts passed in through WuziJie are
 * added on top of the taken amount in every displayed total and every cap. Each change redraws its
 * row and the shared sufficiency tip. Confirm hands the taken amounts to PanelE's StartWar, while
 * help and close switch to sibling panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CityXianNoShouPanelF : MonoBehaviour
{
    /// <summary>
    /// Troop count the requirements are computed from; it must be set before InitStartWarData runs.
    /// </summary>
    public int JunNum_Zhan;
    /// <summary>
    /// Step size of one add or reduce press for each row.
    /// </summary>
    int LiangNum_Per = 10000;
    int CaiNum_Per = 10000;
    int RouNum_Per = 10000;
    /// <summary>
    /// Storage counts read from Mainload.Prop_have; a supply missing there stays 0.
    /// </summary>
    int LiangNum_Cun;
    int CaiNum_Cun;
    int RouNum_Cun;
    /// <summary>
    /// Amount taken from this panel's own storage; every handler here keeps it between 0 and the
    /// matching storage count.
    /// </summary>
    int LiangNum_Use;
    int CaiNum_Use;
    int RouNum_Use;
    /// <summary>
    /// Requirement for each supply at the current troop count; a total at or above it counts as
    /// enough.
    /// </summary>
    int LiangNum_Enough;
    int CaiNum_Enough;
    int RouNum_Enough;
    /// <summary>
    /// Fixed-update counter shared by all six long-press buttons; see AddRemoveBT.
    /// </summary>
    int CD_Now;
    /// <summary>
    /// Amounts added from outside through WuziJie, indexed 0 Liang, 1 Cai, 2 Rou. It is null until
    /// InitStartWarData runs, so every show, button and input handler that indexes it needs that
    /// call first.
    /// </summary>
    List<int> WuZi_Jie;
    /// <summary>
    /// Wires the buttons and sets the static labels only; the numbers are drawn by
    /// InitStartWarData.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);

        transform.Find("Liang").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Liang);
        transform.Find("Cai").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Cai);
        transform.Find("Rou").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Rou);

        initShow();
    }
    /// <summary>
    /// Long-press repeat runs on the fixed timestep, so its rate follows fixed updates, not
    /// rendered frames.
    /// </summary>
    void FixedUpdate()
    {
        AddRemoveBT();
    }

    void initShow()
    {
        // Each label comes from a row of AllText.Text_UIA, with the column chosen by
        // Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[895][Mainload.SetData[4]];//战争物资
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];//确认
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];//求助队友
        transform.Find("Liang").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];//满载
        transform.Find("Cai").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
        transform.Find("Rou").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
    }
    /// <summary>
    /// Resets a war setup: it clears the outside and taken amounts, recomputes requirements and
    /// storage counts, zeroes the three inputs, then redraws every row.
    /// </summary>
    public void InitStartWarData()
    {
        WuZi_Jie = new List<int> { 0, 0, 0 };
        LiangNum_Cun = 0;
        CaiNum_Cun = 0;
        RouNum_Cun = 0;
        LiangNum_Use = 0;
        CaiNum_Use = 0;
        RouNum_Use = 0;
        // GetWuziNum_Zhan is called once per element; indexes 0, 1 and 2 give the three
        // requirements.
        LiangNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[0];
        CaiNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[1];
        RouNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[2];
        // A later matching entry overwrites an earlier one. The loop stops early only once all
        // three counts are positive, so a zero count keeps it scanning to the end.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == "2")//粮食
            {
                LiangNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }
            else if (Mainload.Prop_have[i][0] == "3")//菜食
            {
                CaiNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }
            else if (Mainload.Prop_have[i][0] == "4")//肉食
            {
                RouNum_Cun = int.Parse(Mainload.Prop_have[i][1]);
            }
            if (LiangNum_Cun > 0 && CaiNum_Cun > 0 && RouNum_Cun > 0)
            {
                break;
            }
        }
        // These are written without notify so the input handlers don't fire; the show calls below
        // rewrite the fields with the totals anyway.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");

        LiangNumShow();
        CaiNumShow();
        RouNumShow();
    }
    /// <summary>
    /// Adds an outside contribution element by element and expects at least three entries. The
    /// taken amounts are left as they are, so a row total can then exceed its requirement.
    /// </summary>
    public void WuziJie(List<int> Wuzi_jie)
    {
        WuZi_Jie = new List<int> { WuZi_Jie[0] + Wuzi_jie[0], WuZi_Jie[1] + Wuzi_jie[1], WuZi_Jie[2] + Wuzi_jie[2] };
        LiangNumShow();
        CaiNumShow();
        RouNumShow();
    }

    /// <summary>
    /// Redraws the Liang row. The input shows the total, taken plus outside amount, and its width
    /// grows with the digit count. For example, "25000" has 5 characters, giving 10 + 10 * 5 = 60,
    /// and the requirement label is moved 60 units right of the input so it sits just after the
    /// number.
    /// </summary>
    void LiangNumShow()
    {
        transform.Find("Liang").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(LiangNum_Cun));//仓库：@

        transform.Find("Liang").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];//携带物资：
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((LiangNum_Use + WuZi_Jie[0]).ToString());
        int inputTextNum = transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Liang").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * inputTextNum, 30);
        transform.Find("Liang").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(LiangNum_Enough) + ")";
        transform.Find("Liang").Find("Num_Need").localPosition = transform.Find("Liang").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * inputTextNum, 0, 0);

        EnoughTipShow();
    }
    /// <summary>
    /// Same layout as LiangNumShow for the Cai row, using WuZi_Jie[1].
    /// </summary>
    void CaiNumShow()
    {
        transform.Find("Cai").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(CaiNum_Cun));//仓库：@

        transform.Find("Cai").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];//携带物资：
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((CaiNum_Use + WuZi_Jie[1]).ToString());
        int inputTextNum = transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Cai").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * inputTextNum, 30);
        transform.Find("Cai").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(CaiNum_Enough) + ")";
        transform.Find("Cai").Find("Num_Need").localPosition = transform.Find("Cai").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * inputTextNum, 0, 0);

        EnoughTipShow();
    }
    /// <summary>
    /// Same layout as LiangNumShow for the Rou row, using WuZi_Jie[2].
    /// </summary>
    void RouNumShow()
    {
        transform.Find("Rou").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(RouNum_Cun));//仓库：@

        transform.Find("Rou").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];//携带物资：
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((RouNum_Use + WuZi_Jie[2]).ToString());
        int inputTextNum = transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Rou").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * inputTextNum, 30);
        transform.Find("Rou").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(RouNum_Enough) + ")";
        transform.Find("Rou").Find("Num_Need").localPosition = transform.Find("Rou").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * inputTextNum, 0, 0);

        EnoughTipShow();
    }

    /// <summary>
    /// Shows the sufficient text only when all three totals reach their requirements; one short row
    /// gives the insufficient text.
    /// </summary>
    void EnoughTipShow()
    {
        if (LiangNum_Use + WuZi_Jie[0] >= LiangNum_Enough && CaiNum_Use + WuZi_Jie[1] >= CaiNum_Enough && RouNum_Use + WuZi_Jie[2] >= RouNum_Enough)
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[896][Mainload.SetData[4]];//本次战争物资充足
        }
        else
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[897][Mainload.SetData[4]];//本次战争物资不足
        }
    }

    /// <summary>
    /// Handles at most one held button per fixed update, checked in the order Liang reduce, Liang
    /// add, Cai, then Rou. A held button counts CD_Now up to Mainload.ButtonLongDownCD, steps once
    /// and resets the counter to 0, so holding repeats the step every ButtonLongDownCD + 1 fixed
    /// updates.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("Liang").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R_BT_Liang();
            }
        }
        else if (transform.Find("Liang").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A_BT_Liang();
            }
        }
        else if (transform.Find("Cai").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R_BT_Cai();
            }
        }
        else if (transform.Find("Cai").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A_BT_Cai();
            }
        }
        else if (transform.Find("Rou").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                R_BT_Rou();
            }
        }
        else if (transform.Find("Rou").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                A_BT_Rou();
            }
        }
        else
        {
            // With nothing held, the counter is parked at 10000, so a new hold steps on its first
            // tick whenever ButtonLongDownCD is at most 10000.
            CD_Now = 10000;
        }
    }

    /// <summary>
    /// If storage plus the outside amount doesn't exceed the requirement, all storage is taken;
    /// otherwise only the gap is taken. For example, with requirement 30000, outside 5000 and
    /// storage 50000, the taken amount becomes 25000. With outside 40000 the gap is negative and
    /// clamps to 0.
    /// </summary>
    void FullBT_Liang()
    {
        if (LiangNum_Cun + WuZi_Jie[0] <= LiangNum_Enough)
        {
            LiangNum_Use = LiangNum_Cun;
        }
        else
        {
            LiangNum_Use = Math.Max(0, LiangNum_Enough - WuZi_Jie[0]);
        }
        LiangNumShow();
    }
    /// <summary>
    /// Same rule as FullBT_Liang for Cai, using WuZi_Jie[1].
    /// </summary>
    void FullBT_Cai()
    {
        if (CaiNum_Cun + WuZi_Jie[1] <= CaiNum_Enough)
        {
            CaiNum_Use = CaiNum_Cun;
        }
        else
        {
            CaiNum_Use = Math.Max(0, CaiNum_Enough - WuZi_Jie[1]);
        }
        CaiNumShow();
    }
    /// <summary>
    /// Same rule as FullBT_Liang for Rou, using WuZi_Jie[2].
    /// </summary>
    void FullBT_Rou()
    {
        if (RouNum_Cun + WuZi_Jie[2] <= RouNum_Enough)
        {
            RouNum_Use = RouNum_Cun;
        }
        else
        {
            RouNum_Use = Math.Max(0, RouNum_Enough - WuZi_Jie[2]);
        }
        RouNumShow();
    }

    /// <summary>
    /// Lowers the taken amount by one step, flooring at 0; the outside amount can't be reduced
    /// here. At 0 it queues AllText.Text_TipShow[4] on Mainload.Tip_Show instead.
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
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Raises the taken amount by at most one step, never past storage and never past the
    /// requirement minus the outside amount. Example: storage 25000, taken 20000, outside 0 and
    /// requirement 28000. The storage left (5000) and the gap (8000) are both under 10000, so the
    /// last branch takes the smaller limit, and the amount becomes 25000.
    /// </summary>
    void A_BT_Liang()
    {
        if (LiangNum_Cun > LiangNum_Use && LiangNum_Use + WuZi_Jie[0] < LiangNum_Enough)
        {
            if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Use - WuZi_Jie[0] >= LiangNum_Per)
            {
                LiangNum_Use += LiangNum_Per;
            }
            else if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Use - WuZi_Jie[0] < LiangNum_Per)
            {
                LiangNum_Use = LiangNum_Enough - WuZi_Jie[0];
            }
            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Use - WuZi_Jie[0] >= LiangNum_Per)
            {
                LiangNum_Use = LiangNum_Cun;
            }
            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Use - WuZi_Jie[0] < LiangNum_Per)
            {
                if (LiangNum_Cun < LiangNum_Enough - WuZi_Jie[0])
                {
                    LiangNum_Use = LiangNum_Cun;
                }
                else
                {
                    LiangNum_Use = LiangNum_Enough - WuZi_Jie[0];
                }
            }
            LiangNumShow();
        }
        else if (LiangNum_Cun <= LiangNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[37][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as R_BT_Liang for the Cai row.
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
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A_BT_Liang for the Cai row, using WuZi_Jie[1].
    /// </summary>
    void A_BT_Cai()
    {
        if (CaiNum_Cun > CaiNum_Use && CaiNum_Use + WuZi_Jie[1] < CaiNum_Enough)
        {
            if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Use - WuZi_Jie[1] >= CaiNum_Per)
            {
                CaiNum_Use += CaiNum_Per;
            }
            else if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Use - WuZi_Jie[1] < CaiNum_Per)
            {
                CaiNum_Use = CaiNum_Enough - WuZi_Jie[1];
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Use - WuZi_Jie[1] >= CaiNum_Per)
            {
                CaiNum_Use = CaiNum_Cun;
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Use - WuZi_Jie[1] < CaiNum_Per)
            {
                if (CaiNum_Cun < CaiNum_Enough - WuZi_Jie[1])
                {
                    CaiNum_Use = CaiNum_Cun;
                }
                else
                {
                    CaiNum_Use = CaiNum_Enough - WuZi_Jie[1];
                }
            }
            CaiNumShow();
        }
        else if (CaiNum_Cun <= CaiNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[37][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as R_BT_Liang for the Rou row.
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
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as A_BT_Liang for the Rou row, using WuZi_Jie[2].
    /// </summary>
    void A_BT_Rou()
    {
        if (RouNum_Cun > RouNum_Use && RouNum_Use + WuZi_Jie[2] < RouNum_Enough)
        {
            if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Use - WuZi_Jie[2] >= RouNum_Per)
            {
                RouNum_Use += RouNum_Per;
            }
            else if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Use - WuZi_Jie[2] < RouNum_Per)
            {
                RouNum_Use = RouNum_Enough - WuZi_Jie[2];
            }
            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Use - WuZi_Jie[2] >= RouNum_Per)
            {
                RouNum_Use = RouNum_Cun;
            }
            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Use - WuZi_Jie[2] < RouNum_Per)
            {
                if (RouNum_Cun < RouNum_Enough - WuZi_Jie[2])
                {
                    RouNum_Use = RouNum_Cun;
                }
                else
                {
                    RouNum_Use = RouNum_Enough - WuZi_Jie[2];
                }
            }
            RouNumShow();
        }
        else if (RouNum_Cun <= RouNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[37][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Turns the typed Liang total into a taken amount. The outside amount is subtracted, the
    /// requirement caps the total, storage caps the result, and empty or negative text gives 0. For
    /// example, with requirement 30000, outside 5000, storage 20000 and 28000 typed, 23000 is
    /// capped to 20000 and the field redraws as 25000.
    /// </summary>
    public void InputA()
    {
        if (transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text != "")
        {
            // Text that is not an integer in the int range (a lone "-", too many digits) counts as
            // negative when it starts with "-", else as above the requirement.
            int inputValue = FormulaData.InputNum(transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {
                if (inputValue <= LiangNum_Enough)
                {
                    LiangNum_Use = inputValue - WuZi_Jie[0];
                    if (LiangNum_Use < 0)
                    {
                        LiangNum_Use = 0;
                    }
                }
                else
                {
                    // Above the requirement, the total becomes exactly the requirement, or the
                    // outside amount alone if that already exceeds it.
                    LiangNum_Use = Math.Max(0, LiangNum_Enough - WuZi_Jie[0]);
                }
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
    /// Same conversion as InputA for the Cai row.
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
                    CaiNum_Use = inputValue - WuZi_Jie[1];
                    if (CaiNum_Use < 0)
                    {
                        CaiNum_Use = 0;
                    }
                }
                else
                {
                    CaiNum_Use = Math.Max(0, CaiNum_Enough - WuZi_Jie[1]);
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
    /// Same conversion as InputA for the Rou row.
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
                    RouNum_Use = inputValue - WuZi_Jie[2];
                    if (RouNum_Use < 0)
                    {
                        RouNum_Use = 0;
                    }
                }
                else
                {
                    RouNum_Use = Math.Max(0, RouNum_Enough - WuZi_Jie[2]);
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

    void QiuZhuBT()
    {
        // PanelJ gets the troop count and the amounts taken from storage, not the outside amounts,
        // before the panels swap.
        transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().ShowID = 0;
        transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().JunNum_Start = JunNum_Zhan;
        transform.parent.Find("PanelJ").GetComponent<CityXianNoShouPanelJ>().WuZiNow = new List<int> { LiangNum_Use, CaiNum_Use, RouNum_Use };
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SureBT()
    {
        // The check counts outside amounts, so outside supplies alone allow a start, but StartWar
        // receives only the three taken amounts. With no supplies at all, tip 38 is queued.
        if (LiangNum_Use + WuZi_Jie[0] > 0 || CaiNum_Use + WuZi_Jie[1] > 0 || RouNum_Use + WuZi_Jie[2] > 0)
        {
            transform.parent.Find("PanelE").GetComponent<CityXianNoShouPanelE>().StartWar(LiangNum_Use, CaiNum_Use, RouNum_Use);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[38][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        // Returns to PanelE; the chosen amounts stay as they are until the next InitStartWarData.
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
