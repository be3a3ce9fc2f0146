/*
 * Drives a panel for one clicked building that either drafts a new entry for Mainload.JieDai_now
 * or settles the entry already stored for that building. Each time it opens, OnEnableData builds a
 * six-field draft from the building's row, and OnEnableShow then looks for an existing entry with
 * the same id. If one is found it shows ShowB; if not, it shows ShowA. In ShowA the term buttons,
 * the typed amount and the held add/reduce buttons all change the draft's amount (field 2) and its
 * JieDai_LiXi result (field 3). They then redraw through updateShowDai. SureBTA appends a copy of
 * the draft, SureBTB removes the found entry, and both clear Mainload.isShopPanelOpen and hide the
 * panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
//解戴-页面
public class ShopPanelP : MonoBehaviour
{
    //私有
    List<string> PerJieDaiData;
    /// <summary>
    /// HuanDaiIndex is the position in JieDai_now of the entry OnEnableShow matched, and SureBTB
    /// reads and removes it there. ShijiaIndex is parsed from field 6 of the building row; SureBTA
    /// treats values from 0 up and the value -2 differently.
    /// </summary>
    int HuanDaiIndex, ShijiaIndex;
    string ShiliID_Shop;
    string ShijiaName;
    /// <summary>
    /// CD_Now counts FixedUpdate steps between repeats of a held button. TimeID is the selected
    /// term, 1 to 4, matching TimeA to TimeD.
    /// </summary>
    int CD_Now, TimeID;
    //Start
    void Start()
    {
        // Listeners are added once in Start, which runs after the first OnEnable, so only the
        // fixed labels in initShow wait until then.
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        this.transform.Find("DuiBT").GetComponent<Button>().onClick.AddListener(() => { DuiBT(); });
        this.transform.Find("ShowA").Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBTA(); });
        this.transform.Find("ShowB").Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBTB(); });
        // The four term buttons pass ids 1 to 4, and TimeBT and updateShowDai rely on exactly
        // these values.
        this.transform.Find("ShowA").Find("TimeA").GetComponent<Button>().onClick.AddListener(() => { TimeBT(1); });
        this.transform.Find("ShowA").Find("TimeB").GetComponent<Button>().onClick.AddListener(() => { TimeBT(2); });
        this.transform.Find("ShowA").Find("TimeC").GetComponent<Button>().onClick.AddListener(() => { TimeBT(3); });
        this.transform.Find("ShowA").Find("TimeD").GetComponent<Button>().onClick.AddListener(() => { TimeBT(4); });
        initShow();
    }
    void OnEnable()
    {
        // The panel is placed 500 units to the right before the data is rebuilt, then slides to x
        // = 0 over 0.3 s with an overshooting ease.
        this.transform.localPosition = new Vector3(500f, -460, 0);
        // OnEnableData must run first, because OnEnableShow reads ShiliID_Shop, ShijiaName and
        // PerJieDaiData.
        OnEnableData();
        OnEnableShow();
        this.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    //UpdateF
    void FixedUpdate()
    {
        // Runs every physics step, so the hold-to-repeat timing counts in fixed steps rather than
        // in frames.
        AddRemoveBT();
    }
    //initShow
    void initShow()
    {
        // Every text lookup uses Mainload.SetData[4] as its second index.
        this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[798][Mainload.SetData[4]];
        this.transform.Find("DuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[799][Mainload.SetData[4]];
        this.transform.Find("YuanBao").Find("Num").GetComponent<Text>().text = "1";
        //ShowA
        this.transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[815][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("TimeA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[816][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("TimeB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[817][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("TimeC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[818][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("TimeD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[819][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("Coins_JieDai").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[824][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("Coins_Lixi").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[373][Mainload.SetData[4]];
        this.transform.Find("ShowA").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[820][Mainload.SetData[4]];
        //ShowB
        this.transform.Find("ShowB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[821][Mainload.SetData[4]];

        this.transform.Find("ShowB").Find("Coins_JieDai").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[804][Mainload.SetData[4]];
        this.transform.Find("ShowB").Find("Coins_Lixi").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[373][Mainload.SetData[4]];
        this.transform.Find("ShowB").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[395][Mainload.SetData[4]];
    }
    //OnEnableData
    void OnEnableData()
    {
        // Every opening resets the term to 1 and the amount to one step of
        // Mainload.PerCoinsJieDai, so nothing from a previous opening carries over.
        TimeID = 1;
        ShiliID_Shop = Mainload.BuildInto_s[Mainload.BuildIndex_click][0];
        ShijiaIndex = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][6]);
        ShijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);
        // Draft fields: 0 building id, 1 ShijiaIndex, 2 amount, 3 JieDai_LiXi of the amount and
        // term, 4 GetTimeHuanDai string for the term, 5 "0". Fields 2 and 3 are kept as strings
        // and parsed again on every change.
        PerJieDaiData = new List<string> { ShiliID_Shop,
                ShijiaIndex.ToString(),
                Mainload.PerCoinsJieDai.ToString(),
                FormulaData.JieDai_LiXi(Mainload.PerCoinsJieDai, 1).ToString(),
                FormulaData.GetTimeHuanDai(TimeID),
                "0",
                };
    }
    //OnEnableShow
    void OnEnableShow()
    {
        // The title is the part before the first '|' of the building's text entry.
        this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
        this.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mainload.YuanbaoToCoins);
        this.transform.Find("ShijiaName").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[213][Mainload.SetData[4]].Replace("@", ShijiaName);
        bool isFind = false;
        // The first entry whose field 0 equals this building's id wins, and later duplicates are
        // never looked at.
        for (int i = 0; i < Mainload.JieDai_now.Count; i++)
        {
            if (ShiliID_Shop == Mainload.JieDai_now[i][0])
            {
                HuanDaiIndex = i;
                isFind = true;
                break;
            }
        }
        // ShowB, with its SureBT wired to SureBTB, is only activated when a match was found, so
        // HuanDaiIndex is valid whenever SureBTB can be clicked.
        if (isFind)
        {
            this.transform.Find("ShowA").gameObject.SetActive(false);
            this.transform.Find("ShowB").gameObject.SetActive(true);
            this.transform.Find("ShowB").Find("Coins_JieDai").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.JieDai_now[HuanDaiIndex][2]));
            this.transform.Find("ShowB").Find("Coins_Lixi").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.JieDai_now[HuanDaiIndex][3]));
            // Field 4 of the entry holds "x|y". The condition is true when (Time_now[0],
            // Time_now[1]) is at or past (x, y), comparing index 0 first. For example, with a
            // stored "3|5", now = 3,5 gives true through the last clause, 3,4 gives false and 4,1
            // gives true.
            if (Mainload.Time_now[0] > int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[0]) || (Mainload.Time_now[0] == int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[0]) && Mainload.Time_now[1] > int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[1]) || (Mainload.Time_now[0] == int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[0]) && Mainload.Time_now[1] == int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[1]) && Mainload.Time_now[0] >= int.Parse(Mainload.JieDai_now[HuanDaiIndex][4].Split('|')[0]))))
            {
                this.transform.Find("ShowB").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[822][Mainload.SetData[4]];
            }
            else
            {
                this.transform.Find("ShowB").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[823][Mainload.SetData[4]];
            }
        }
        else
        {
            this.transform.Find("ShowA").gameObject.SetActive(true);
            this.transform.Find("ShowB").gameObject.SetActive(false);
            updateShowDai();
        }
    }
    //updateShowDai
    void updateShowDai()
    {
        
        // The selected term's button is made non-interactable to mark the choice. A TimeID outside
        // 1 to 4 would leave all four unchanged.
        if (TimeID == 1)
        {
            this.transform.Find("ShowA").Find("TimeA").GetComponent<Button>().interactable = false;
            this.transform.Find("ShowA").Find("TimeB").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeC").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeD").GetComponent<Button>().interactable = true;
        }
        else if (TimeID == 2)
        {
            this.transform.Find("ShowA").Find("TimeA").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeB").GetComponent<Button>().interactable = false;
            this.transform.Find("ShowA").Find("TimeC").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeD").GetComponent<Button>().interactable = true;
        }
        else if (TimeID == 3)
        {
            this.transform.Find("ShowA").Find("TimeA").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeB").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeC").GetComponent<Button>().interactable = false;
            this.transform.Find("ShowA").Find("TimeD").GetComponent<Button>().interactable = true;
        }
        else if (TimeID == 4)
        {
            this.transform.Find("ShowA").Find("TimeA").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeB").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeC").GetComponent<Button>().interactable = true;
            this.transform.Find("ShowA").Find("TimeD").GetComponent<Button>().interactable = false;
        }
        // Writing the InputField text back makes the field show the clamped or stepped amount
        // after add, reduce, term or out-of-range input.
        this.transform.Find("ShowA").Find("Coins_JieDai").Find("Num").GetComponent<InputField>().text = PerJieDaiData[2];
        this.transform.Find("ShowA").Find("Coins_Lixi").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(PerJieDaiData[3]));
    }
    //TimeBT
    void TimeBT(int id)
    {
        TimeID = id;
        // The interest is recomputed from the current amount under the new term, and field 4 is
        // replaced with the matching GetTimeHuanDai string.
        PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
        PerJieDaiData[4] = FormulaData.GetTimeHuanDai(TimeID);
        updateShowDai();
    }
    //ReduceBT
    void ReduceBT()
    {
        // The amount is only lowered while it is above one step. For example, with a step of 1000,
        // an amount of 2500 becomes 1500 and then 500, and at 500 the tip is shown instead.
        if (int.Parse(PerJieDaiData[2]) > Mainload.PerCoinsJieDai)
        {
            PerJieDaiData[2] = (int.Parse(PerJieDaiData[2]) - Mainload.PerCoinsJieDai).ToString();
            if (int.Parse(PerJieDaiData[2]) < 0)
            {
                PerJieDaiData[2] = "0";
            }
            PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
            updateShowDai();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[170][Mainload.SetData[4]] });
        }
    }
    //inputA
    public void inputA()
    {
        // An empty field resets the amount to 0. A negative InputNum result also gives 0, and a
        // value above CanJieCoinsQZ is clamped to it; all three redraw the field.
        if (this.transform.Find("ShowA").Find("Coins_JieDai").Find("Num").GetComponent<InputField>().text != "")
        {
            string inputText = this.transform.Find("ShowA").Find("Coins_JieDai").Find("Num").GetComponent<InputField>().text;
            int inputValue = FormulaData.InputNum(inputText);
            if (inputValue >= 0)
            {
                if (inputValue <= FormulaData.CanJieCoinsQZ())
                {
                    // Within range, the typed text itself is stored and only the interest label is
                    // refreshed, so the input field is left exactly as typed.
                    PerJieDaiData[2] = inputText;
                    PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
                    this.transform.Find("ShowA").Find("Coins_Lixi").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(PerJieDaiData[3]));
                }
                else
                {
                    PerJieDaiData[2] = FormulaData.CanJieCoinsQZ().ToString();
                    PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
                    updateShowDai();
                }
            }
            else
            {
                PerJieDaiData[2] = "0";
                PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
                updateShowDai();
            }
        }
        else
        {
            PerJieDaiData[2] = "0";
            PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
            updateShowDai();
        }
    }
    //AddRemoveBT
    void AddRemoveBT()
    {
        // Reduce is checked first, so if both buttons report a long press only reduce repeats.
        if (this.transform.Find("ShowA").Find("ReduceBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            // The action fires once CD_Now reaches ButtonLongDownCD and the counter then restarts,
            // giving one repeat every ButtonLongDownCD + 1 steps while held.
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                ReduceBT();
            }
            else
            {
                CD_Now++;
            }
        }
        else if (this.transform.Find("ShowA").Find("AddBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now >= Mainload.ButtonLongDownCD)
            {
                CD_Now = 0;
                AddBT();
            }
            else
            {
                CD_Now++;
            }
        }
        else
        {
            // With nothing held, the counter is parked at 10000, so a new hold fires on its first
            // step unless ButtonLongDownCD is larger than that.
            CD_Now = 10000;
        }
    }
    //AddBT
    void AddBT()
    {
        // The amount grows by one step and is then clamped to CanJieCoinsQZ. For example, with a
        // cap of 4500 and a step of 1000, 4000 becomes 4500, and the next press shows the tip
        // instead.
        if (int.Parse(PerJieDaiData[2]) < FormulaData.CanJieCoinsQZ())
        {
            PerJieDaiData[2] = (int.Parse(PerJieDaiData[2]) + Mainload.PerCoinsJieDai).ToString();
            if (int.Parse(PerJieDaiData[2]) > FormulaData.CanJieCoinsQZ())
            {
                PerJieDaiData[2] = FormulaData.CanJieCoinsQZ().ToString();
            }
            PerJieDaiData[3] = FormulaData.JieDai_LiXi(int.Parse(PerJieDaiData[2]), TimeID).ToString();
            updateShowDai();

        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[171][Mainload.SetData[4]] });
        }
    }
    //SureBTA
    void SureBTA()
    {
        bool SetCase = true;
        // Values of ShijiaIndex from 0 up check field 3 of their ShiJia_Now row, and -2 checks
        // ShiJia_king[2]. Any other value skips the check and is allowed.
        if (ShijiaIndex >= 0)
        {
            if (float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) < 0)
            {
                SetCase = false;
            }
        }
        else if (ShijiaIndex == -2)
        {
            if (float.Parse(Mainload.ShiJia_king[2]) < 0)
            {
                SetCase = false;
            }
        }

        if (SetCase)
        {
            // The drafted amount is passed to ChangeCoins before the entry is recorded.
            FormulaData.ChangeCoins(int.Parse(PerJieDaiData[2]));
            // A new list is appended so that later edits to PerJieDaiData on the next opening do
            // not alter the stored entry.
            Mainload.JieDai_now.Add(new List<string> { PerJieDaiData[0], PerJieDaiData[1], PerJieDaiData[2], PerJieDaiData[3], PerJieDaiData[4], PerJieDaiData[5] });
            //Tip
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", PerJieDaiData[2]) });
            FormulaData.TaskOrder_AddNum(6, 1);
            Mainload.isShopPanelOpen = false;
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[172][Mainload.SetData[4]] });
        }
    }
    //SureBTB
    void SureBTB()
    {
        // Settling needs at least field 2 plus field 3. For example, 5000 and 250 require 5250,
        // and that negated sum is passed to ChangeCoins.
        if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.JieDai_now[HuanDaiIndex][2]) + int.Parse(Mainload.JieDai_now[HuanDaiIndex][3]))
        {
            FormulaData.ChangeCoins(-(int.Parse(Mainload.JieDai_now[HuanDaiIndex][2]) + int.Parse(Mainload.JieDai_now[HuanDaiIndex][3])));
            // The entry is removed by the index found in OnEnableShow, so JieDai_now must not be
            // reordered while the panel is open.
            Mainload.JieDai_now.RemoveAt(HuanDaiIndex);
            //Tip
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[58][Mainload.SetData[4]] });
            Mainload.isShopPanelOpen = false;
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    //DuiBT
    void DuiBT()
    {
        // This only proceeds while ShowB is hidden, meaning no entry exists for this building.
        if (!this.transform.Find("ShowB").gameObject.activeSelf)
        {
            // Compares field 12 of the building row with YunBaoToCoinsNum of field 2. PanelBC
            // opens only when field 12 is the smaller value.
            if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][12]) < FormulaData.YunBaoToCoinsNum(int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2])))
            {
                // ShowID is set before PanelBC is activated, so it is already in place when
                // PanelBC's own enable code runs. Unlike CloseBT, this path leaves isShopPanelOpen
                // unchanged.
                this.transform.parent.Find("PanelBC").GetComponent<ShopPanelBC>().ShowID = 1;
                this.transform.parent.Find("PanelBC").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[282][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[279][Mainload.SetData[4]] });
        }
    }
    //CloseBT
    void CloseBT()
    {
        Mainload.isShopPanelOpen = false;
        this.gameObject.SetActive(false);
    }
}
