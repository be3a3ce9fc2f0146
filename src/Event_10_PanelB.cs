/*
 * Runs a panel where the player picks how much of three stocks, Liang, Cai and Rou, to send to one
 * war event, capped by the stock on hand and by the need worked out from the army strength.
 * InitActData loads the event row matching PosiEvent from Mainload.WarEvent_Now and the stocks
 * from Mainload.Prop_have, and WuziJie can then add extra amounts sent from elsewhere. Amounts
 * change through the Add/Reduce buttons polled in FixedUpdate, the public InputA/InputB/InputC
 * handlers or the fill buttons, and every change ends in the matching NumShow method. SureBT
 * deducts the chosen amounts, writes the new totals back to the event row and notifies the report
 * entry; QiuZhuBT and CloseBT leave without writing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelB : MonoBehaviour
{

    /// <summary>
    /// Step size used by the Add/Reduce buttons for each stock; the add methods shrink the final
    /// step so the total lands exactly on the stock or on the need.
    /// </summary>
    private int LiangNum_Per = 10000; //单步数量
    private int CaiNum_Per = 10000; //单步数量
    private int RouNum_Per = 10000; //单步数量

    public string PosiEvent; //战事地点
    public string ZhanbaoName; //战报名
    private int WarEventIndex = 0; //战事索引
    private int JunNum_Zhan = 0; //出征军力
    private int LiangNum_Cun = 0; //粮库存
    private int CaiNum_Cun = 0; //菜库存
    private int RouNum_Cun = 0; //肉库存
    /// <summary>
    /// Amount picked in this panel on top of what was already delivered; only this part is taken
    /// out of Prop_have and added to FamilyData[5] on confirm.
    /// </summary>
    private int LiangNum_Use = 0; // 带入粮
    private int CaiNum_Use = 0; //带入菜
    private int RouNum_Use = 0; //带入肉
    /// <summary>
    /// Need per stock from FormulaData.GetWuziNum_Zhan; every add, input and fill path caps the
    /// displayed total Last + Use + WuZi_Jie at this value.
    /// </summary>
    private int LiangNum_Enough = 0; //粮充足上限
    private int CaiNum_Enough = 0; //菜充足上限
    private int RouNum_Enough = 0; //肉充足上限
    /// <summary>
    /// Amounts already recorded in field 9 of the event row; they count toward the need but are
    /// never deducted from stock again.
    /// </summary>
    private int LiangNum_Last = 0; //已输送粮
    private int CaiNum_Last = 0; //已输送菜
    private int RouNum_Last = 0; //已输送肉
    /// <summary>
    /// Frame counter shared by all six held buttons, so only one repeat timer runs at a time.
    /// </summary>
    private int CD_Now = 0;
    /// <summary>
    /// Created only in InitActData, so that method must run before WuziJie or any show, add,
    /// reduce, input or submit method, which all index this list.
    /// </summary>
    private List<int> WuZi_Jie;//【粮 菜 肉】主界面上方输送的额外的数量

    // Use this for initialization
    void Start()
    {

        // Listeners are added once per component lifetime; reopening the panel reuses them, and
        // per-event data is loaded separately by InitActData.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("QiuZhuBT").GetComponent<Button>().onClick.AddListener(QiuZhuBT);

        transform.Find("Liang").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Liang);
        transform.Find("Cai").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Cai);
        transform.Find("Rou").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_Rou);
        initSize();
        InitShow();


    }
    void FixedUpdate()
    {
        AddRemoveBT();
    }
    void initSize()
    {
        // SetData[4] also selects the column of every text table lookup here, so the buttons get
        // 140 wide in column 0 and 160 otherwise to fit their labels.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta=new Vector2(140,30);
            transform.Find("QiuZhuBT").GetComponent<RectTransform>().sizeDelta=new Vector2(140,30);


        }
        else
        {
            transform.Find("SureBT").GetComponent<RectTransform>().sizeDelta=new Vector2(160,30);
            transform.Find("QiuZhuBT").GetComponent<RectTransform>().sizeDelta=new Vector2(160,30);


        }
    }
    /// <summary>
    /// Fills only the fixed labels; the numbers are drawn later by the NumShow methods once
    /// InitActData has loaded the data.
    /// </summary>
    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[455][Mainload.SetData[4]];
        transform.Find("QiuZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[456][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[457][Mainload.SetData[4]];

        transform.Find("Liang").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
        transform.Find("Cai").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
        transform.Find("Rou").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];
    }
    public void InitActData()
    {
        // Resets the extra amounts and delivered totals so nothing carries over from an earlier
        // event shown in this panel.
        WuZi_Jie = new List<int> { 0, 0, 0 };
        LiangNum_Last = 0;
        CaiNum_Last = 0;
        RouNum_Last = 0;
        // Finds the first event row whose field 3 equals PosiEvent; if none matches, WarEventIndex
        // and JunNum_Zhan keep the values from the previous call.
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i][3] == PosiEvent)
            {
                WarEventIndex = i;
                JunNum_Zhan = int.Parse(Mainload.WarEvent_Now[i][4]);
                // Field 9 holds three delivered totals joined by '|' in Liang, Cai, Rou order, the
                // same format SureBT writes back; only positive parts replace the 0 set above.
                if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]) > 0)
                {
                    LiangNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]);
                }
                if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]) > 0)
                {
                    CaiNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]);
                }
                if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]) > 0)
                {
                    RouNum_Last = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]);
                }
                break;
            }
        }
        LiangNum_Cun = 0;
        CaiNum_Cun = 0;
        RouNum_Cun = 0;
        LiangNum_Use = 0;
        CaiNum_Use = 0;
        RouNum_Use = 0;
        // The need is worked out from the army strength JunNum_Zhan, and items 0, 1 and 2 of the
        // result go to Liang, Cai and Rou.
        LiangNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[0];
        CaiNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[1];
        RouNum_Enough = FormulaData.GetWuziNum_Zhan(JunNum_Zhan)[2];
        

        // Prop_have rows are id/quantity pairs; the rows with ids "2", "3" and "4" fill the Liang,
        // Cai and Rou stocks, and a missing id leaves that stock at 0.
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
            // Stops scanning early once all three stocks have been found with a positive value.
            if (LiangNum_Cun > 0 && CaiNum_Cun > 0 && RouNum_Cun > 0)
            {
                break;
            }
        }
        // Clears the fields without firing their change events, so the input handlers do not run
        // against half-loaded data.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify("0");
       
        LiangNumShow();
        CaiNumShow();
        RouNumShow();
    }
    /// <summary>
    /// Adds each incoming amount to the running extras element by element; for example, extras {0,
    /// 500, 0} plus {1000, 0, 0} become {1000, 500, 0}, and all three rows are redrawn.
    /// </summary>
    public void WuziJie(List<int> Wuzi_jie)
    {
        WuZi_Jie = new List<int> { WuZi_Jie[0] + Wuzi_jie[0], WuZi_Jie[1] + Wuzi_jie[1], WuZi_Jie[2] + Wuzi_jie[2] };
        LiangNumShow();
        CaiNumShow();
        RouNumShow();
    }
    void LiangNumShow()
    {
        // The @ in the stock label template is replaced with the formatted stock amount.
        transform.Find("Liang").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(LiangNum_Cun));
        transform.Find("Liang").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];
        // The field shows the full total Last + Use + WuZi_Jie, not just Use; InputA reads it back
        // the same way.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((LiangNum_Last + LiangNum_Use + WuZi_Jie[0]).ToString());
        int length_num = transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        // Field width grows 10 per character; for example, "30000" has 5 characters, so the field
        // is 60 wide and the need label is placed 60 to the right of it.
        transform.Find("Liang").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * length_num, 30);
        transform.Find("Liang").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(LiangNum_Enough) + ")";
        transform.Find("Liang").Find("Num_Need").localPosition = transform.Find("Liang").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * length_num, 0, 0);
        EnoughTipShow();
    }
    void CaiNumShow()
    {
        transform.Find("Cai").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(CaiNum_Cun));
        transform.Find("Cai").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];
        transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((CaiNum_Last + CaiNum_Use + WuZi_Jie[1]).ToString());
        int length_num = transform.Find("Cai").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Cai").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * length_num, 30);
        transform.Find("Cai").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(CaiNum_Enough) + ")";
        transform.Find("Cai").Find("Num_Need").localPosition = transform.Find("Cai").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * length_num, 0, 0);
        EnoughTipShow();
    }
    void RouNumShow()
    {
        transform.Find("Rou").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(RouNum_Cun));
        transform.Find("Rou").Find("XDTip").GetComponent<Text>().text = AllText.Text_UIA[459][Mainload.SetData[4]];
        transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().SetTextWithoutNotify((RouNum_Last + RouNum_Use + WuZi_Jie[2]).ToString());
        int length_num = transform.Find("Rou").Find("Num_XieDai").GetComponent<InputField>().text.Length;
        transform.Find("Rou").Find("Num_XieDai").GetComponent<RectTransform>().sizeDelta = new Vector2(10 + 10 * length_num, 30);
        transform.Find("Rou").Find("Num_Need").GetComponent<Text>().text = "(" + FormulaData.NumShow(RouNum_Enough) + ")";
        transform.Find("Rou").Find("Num_Need").localPosition = transform.Find("Rou").Find("Num_XieDai").localPosition + new Vector3(10 + 10 * length_num, 0, 0);
        EnoughTipShow();
    }
    void EnoughTipShow()
    {
        // The sufficient tip (entry 460) shows only when all three totals reach their need; if any
        // one falls short, entry 461 shows instead.
        if (LiangNum_Last + LiangNum_Use+ WuZi_Jie[0] >= LiangNum_Enough && CaiNum_Last + CaiNum_Use+ WuZi_Jie[1] >= CaiNum_Enough && RouNum_Last + RouNum_Use+ WuZi_Jie[2] >= RouNum_Enough)
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[460][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("EnoughTip").GetComponent<Text>().text = AllText.Text_UIA[461][Mainload.SetData[4]];
        }
    }

    /// <summary>
    /// Checks the held buttons in a fixed order (Liang reduce, Liang add, Cai, then Rou), so only
    /// the first held one is handled each physics step.
    /// </summary>
    void AddRemoveBT()
    {
        if (transform.Find("Liang").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            // The counter climbs once per FixedUpdate until it reaches Mainload.ButtonLongDownCD,
            // then fires one step and restarts at 0, so a held button repeats every
            // ButtonLongDownCD + 1 steps.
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
        else if (transform.Find("Liang").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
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
        else
        {
            // When nothing is held the counter is set high, so a new hold fires on its first step
            // as long as ButtonLongDownCD is at most 10000.
            CD_Now = 10000;
        }

    }

    void R_BT_Liang()
    {
        // Takes one step off the picked amount and stops at 0; for example, 15000 becomes 5000 and
        // then 0. At 0 it only queues tip entry 4.
        if (LiangNum_Use > 0)
        {
            if (LiangNum_Use >= LiangNum_Per)
            {
                LiangNum_Use = LiangNum_Use - LiangNum_Per;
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

    void A_BT_Liang()
    {

        //添加量判断：资源库存、已出征量之和加额外量<=出征总量
        if (LiangNum_Cun > LiangNum_Use && LiangNum_Last + LiangNum_Use + WuZi_Jie[0] < LiangNum_Enough)
        {
            // The four branches cover every mix of "stock left over Use is at least one step" and
            // "need left is at least one step". Example with stock 25000, need 30000, delivered
            // 5000 and no extras: presses give 10000, 20000, then the last branch sets Use to
            // 25000, for a total of exactly 30000.
            if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use - WuZi_Jie[0] >= LiangNum_Per)
            {
                //当前库存减使用量可以加一个步长，期望数量减已出征数量减使用量可以加一个步长
                LiangNum_Use = LiangNum_Use + LiangNum_Per;//可加一个步长
            }
            else if (LiangNum_Cun - LiangNum_Use >= LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use - WuZi_Jie[0] < LiangNum_Per)
            {
                //当前库存够加一个步长，期望数量不够一个步长，直接等于期望减额外减已出征
                LiangNum_Use = LiangNum_Enough - LiangNum_Last - WuZi_Jie[0];
            }
            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use - WuZi_Jie[0] >= LiangNum_Per)
            {
                //当前库存不够一个步长，期望数量够一个步长
                LiangNum_Use = LiangNum_Cun;
            }
            else if (LiangNum_Cun - LiangNum_Use < LiangNum_Per && LiangNum_Enough - LiangNum_Last - LiangNum_Use - WuZi_Jie[0] < LiangNum_Per)
            {
                //以上都不可加一个步长
                if (LiangNum_Cun < LiangNum_Enough - LiangNum_Last - WuZi_Jie[0])
                {
                    LiangNum_Use = LiangNum_Cun;
                }
                else
                {
                    LiangNum_Use = LiangNum_Enough - LiangNum_Last - WuZi_Jie[0];
                }

            }
            LiangNumShow();
        }
        // 库存已全部带入，不能再加
        else if (LiangNum_Cun <= LiangNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        // 已达到所需数量，不需要再加
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }
    void R_BT_Cai()
    {
        if (CaiNum_Use > 0)
        {
            if (CaiNum_Use >= CaiNum_Per)
            {
                CaiNum_Use = CaiNum_Use - CaiNum_Per;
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
    void A_BT_Cai()
    {
        //添加量判断：资源库存、已出征量之和加额外量<=出征总量
        if (CaiNum_Cun > CaiNum_Use && CaiNum_Use + CaiNum_Last + WuZi_Jie[1] < CaiNum_Enough)
        {
            // Same four-way step rule as A_BT_Liang, applied to the Cai fields and WuZi_Jie[1].
            if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use - WuZi_Jie[1] >= CaiNum_Per)
            {
                //当前库存减使用量可以加一个步长，期望数量减已出征数量减使用量可以加一个步长
                CaiNum_Use = CaiNum_Use + CaiNum_Per;//可加一个步长
            }
            else if (CaiNum_Cun - CaiNum_Use >= CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use - WuZi_Jie[1] < CaiNum_Per)
            {
                //当前库存够加一个步长，期望数量不够一个步长，直接等于期望减额外减已出征
                CaiNum_Use = CaiNum_Enough - CaiNum_Last - WuZi_Jie[1];
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use - WuZi_Jie[1] >= CaiNum_Per)
            {
                //当前库存不够一个步长，期望数量够一个步长
                CaiNum_Use = CaiNum_Cun;
            }
            else if (CaiNum_Cun - CaiNum_Use < CaiNum_Per && CaiNum_Enough - CaiNum_Last - CaiNum_Use - WuZi_Jie[1] < CaiNum_Per)
            {
                //以上都不可加一个步长
                if (CaiNum_Cun < CaiNum_Enough - CaiNum_Last - WuZi_Jie[1])
                {
                    CaiNum_Use = CaiNum_Cun;
                }
                else
                {
                    CaiNum_Use = CaiNum_Enough - CaiNum_Last - WuZi_Jie[1];
                }

            }
            CaiNumShow();
        }
        // 库存已全部带入，不能再加
        else if (CaiNum_Cun <= CaiNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        // 已达到所需数量，不需要再加
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }
    void R_BT_Rou()
    {
        if (RouNum_Use > 0)
        {
            if (RouNum_Use >= RouNum_Per)
            {
                RouNum_Use = RouNum_Use - RouNum_Per;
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
    void A_BT_Rou()
    {

        //添加量判断：资源库存、已出征量之和加额外量<=出征总量
        if (RouNum_Cun > RouNum_Use && RouNum_Use + RouNum_Last + WuZi_Jie[2] < RouNum_Enough)
        {
            // Same four-way step rule as A_BT_Liang, applied to the Rou fields and WuZi_Jie[2].
            if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use - WuZi_Jie[2] >= RouNum_Per)
            {
                //当前库存减使用量可以加一个步长，期望数量减已出征数量减使用量可以加一个步长
                RouNum_Use = RouNum_Use + RouNum_Per;//可加一个步长
            }
            else if (RouNum_Cun - RouNum_Use >= RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use - WuZi_Jie[2] < RouNum_Per)
            {
                //当前库存够加一个步长，期望数量不够一个步长，直接等于期望减额外减已出征
                RouNum_Use = RouNum_Enough - RouNum_Last - WuZi_Jie[2];
            }
            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use - WuZi_Jie[2] >= RouNum_Per)
            {
                //当前库存不够一个步长，期望数量够一个步长
                RouNum_Use = RouNum_Cun;
            }
            else if (RouNum_Cun - RouNum_Use < RouNum_Per && RouNum_Enough - RouNum_Last - RouNum_Use - WuZi_Jie[2] < RouNum_Per)
            {
                //以上都不可加一个步长
                if (RouNum_Cun < RouNum_Enough - RouNum_Last - WuZi_Jie[2])
                {
                    RouNum_Use = RouNum_Cun;
                }
                else
                {
                    RouNum_Use = RouNum_Enough - RouNum_Last - WuZi_Jie[2];
                }

            }
            RouNumShow();
        }

        // 库存已全部带入，不能再加
        else if (RouNum_Cun <= RouNum_Use)
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
        }
        // 已达到所需数量，不需要再加
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[49][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Hands this event's PosiEvent and ZhanbaoName to the sibling PanelK, opens it with ShowID 0
    /// and hides this panel; the amounts picked here are not written anywhere.
    /// </summary>
    void QiuZhuBT()
    {
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().ShowID = 0;
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().PosiEvent = PosiEvent;
        transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().ZhanbaoName = ZhanbaoName;
        transform.parent.Find("PanelK").gameObject.SetActive(true);
        gameObject.SetActive(false);

    }


    /// <summary>
    /// The typed number is read as a full total, so the delivered and extra amounts are taken off
    /// it to get Use. With need 30000, delivered 5000, extras 2000 and input 20000, Use is 13000,
    /// then capped by stock; any input over 30000 gives 23000 before that cap.
    /// </summary>
    public void InputA()
    {
        if (transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text != "")
        {

            int inputValue = FormulaData.InputNum(transform.Find("Liang").Find("Num_XieDai").GetComponent<InputField>().text);
            // A negative result from FormulaData.InputNum and an empty field both reset the picked
            // amount to 0.
            if (inputValue >= 0)
            {
                if (inputValue <= LiangNum_Enough)
                {
                    LiangNum_Use = inputValue - LiangNum_Last-WuZi_Jie[0];
                    if (LiangNum_Use < 0)
                    {
                        LiangNum_Use = 0;
                    }
                }
                else
                {
                    // Math.Max keeps Use at 0 when delivered plus extras already exceed the need.
                    LiangNum_Use = Math.Max(0, LiangNum_Enough - LiangNum_Last-WuZi_Jie[0]);
                }
                // The stock cap comes last, so Use never exceeds the stock even after the need
                // cap.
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
    /// Same total-to-Use rule as InputA, for the Cai field and WuZi_Jie[1].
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
                    CaiNum_Use = inputValue - CaiNum_Last-WuZi_Jie[1];
                    if (CaiNum_Use < 0)
                    {
                        CaiNum_Use = 0;
                    }
                }
                else
                {
                    CaiNum_Use = Math.Max(0, CaiNum_Enough - CaiNum_Last-WuZi_Jie[1]);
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
    /// Same total-to-Use rule as InputA, for the Rou field and WuZi_Jie[2].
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
                    RouNum_Use = inputValue - RouNum_Last-WuZi_Jie[2];
                    if (RouNum_Use < 0)
                    {
                        RouNum_Use = 0;
                    }
                }
                else
                {
                    RouNum_Use = Math.Max(0, RouNum_Enough - RouNum_Last-WuZi_Jie[2]);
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

    void SureBT()
    {
        //有输送量时才提交
        if (LiangNum_Use + WuZi_Jie[0] > 0 || CaiNum_Use + WuZi_Jie[1] > 0 || RouNum_Use + WuZi_Jie[2] > 0)
        {

            //粮菜肉库存扣除相应数量，如扣除后的库存为0则删除此物品
            if (LiangNum_Use > 0)
            {
                // Finds the stock row by id, subtracts Use and removes the row once it reaches 0
                // or less; the break right after stops the loop before it reads past the removed
                // index.
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == "2")
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - LiangNum_Use).ToString();
                        if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
            if (CaiNum_Use > 0)
            {
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == "3")
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - CaiNum_Use).ToString();
                        if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
            if (RouNum_Use > 0)
            {
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == "4")
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - RouNum_Use).ToString();
                        if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
            // Only the amounts picked in this panel are added to FamilyData[5]; the extras from
            // WuziJie are not included.
            int sum = LiangNum_Use + CaiNum_Use + RouNum_Use;
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + sum).ToString();
            // Writes the new totals in the same '|' format InitActData parses, so the next open of
            // this event starts from them as delivered.
            Mainload.WarEvent_Now[WarEventIndex][9] = (LiangNum_Last + LiangNum_Use+WuZi_Jie[0]) + "|" + (CaiNum_Last + CaiNum_Use+WuZi_Jie[1]) + "|" + (RouNum_Last + RouNum_Use+WuZi_Jie[2]);
            // The report entry is found by ZhanbaoName under PanelA's scroll content, so
            // ZhanbaoName must match that child's name.
            transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[52][Mainload.SetData[4]] });
        }


    }


    /// <summary>
    /// Takes the whole stock if it fits under the need, otherwise only the remaining need. With
    /// stock 50000, need 30000, delivered 5000 and extras 2000, Use becomes 23000.
    /// </summary>
    void FullBT_Liang()
    {
        if (LiangNum_Cun + WuZi_Jie[0]+LiangNum_Last <= LiangNum_Enough)
        {
            LiangNum_Use = LiangNum_Cun;
        }
        else
        {
            LiangNum_Use = Math.Max(0, LiangNum_Enough - LiangNum_Last - WuZi_Jie[0]);
        }
        LiangNumShow();
    }
    /// <summary>
    /// Same fill rule as FullBT_Liang, using the Cai fields and WuZi_Jie[1].
    /// </summary>
    void FullBT_Cai()
    {
        if (CaiNum_Cun + WuZi_Jie[1]+CaiNum_Last <= CaiNum_Enough)
        {
            CaiNum_Use = CaiNum_Cun;
        }
        else
        {
            CaiNum_Use = Math.Max(0, CaiNum_Enough - WuZi_Jie[1] - CaiNum_Last);
        }
        CaiNumShow();
    }
    /// <summary>
    /// Same fill rule as FullBT_Liang, using the Rou fields and WuZi_Jie[2].
    /// </summary>
    void FullBT_Rou()
    {
        if (RouNum_Cun + WuZi_Jie[2]+RouNum_Last <= RouNum_Enough)
        {
            RouNum_Use = RouNum_Cun;
        }
        else
        {
            RouNum_Use = Math.Max(0, RouNum_Enough - WuZi_Jie[2] - RouNum_Last);
        }
        RouNumShow();
    }

    /// <summary>
    /// Hiding changes no shared data; the picked amounts stay in the fields until the next
    /// InitActData resets them.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
