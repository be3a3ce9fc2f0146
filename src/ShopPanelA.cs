/*
 * Drives the detail panel for the building picked by Mainload.BuildIndex_click, reading and
 * writing that building's string record in Mainload.BuildInto_s: field 1 is the class ID, 2 the
 * level, 3 the HuojiNum count, 6 ShijiaIndex_Shop, 8 the GongZi amount, 9 a value added to profit
 * and 11 the TaoZhuang ID. Each enable re-reads the record through OnEnableData before the Show
 * methods redraw, since they use the fields it fills. Buttons edit the record in place and then
 * redraw. FixedUpdate polls field 9 and drives press-and-hold repeat. Sibling sub-panels under the
 * same parent are opened and closed by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopPanelA : MonoBehaviour
{
    /// <summary>
    /// Parsed from the second '|'-separated part of Mainload.SceneID and passed to the profit and
    /// build-data formulas.
    /// </summary>
    int ShopStreetIndex;
    string BuildTaoZhuangID;
    int BuildClassID;
    int ShopLv;
    int HuojiNum;
    int LiRunNum;
    int GudingLiRun;
    int UpCost;
    /// <summary>
    /// Field 6 of the record; -1 selects the full management layout, and any other value selects a
    /// layout with only Buy_BT.
    /// </summary>
    int ShijiaIndex_Shop;
    string ShopName;
    string ShijiaName;
    /// <summary>
    /// Last seen value of field 9. FixedUpdate redraws profit only when the field differs, and
    /// OnEnableData resets it to 0.
    /// </summary>
    int LastLiRun;
    /// <summary>
    /// Fixed-step counter for press-and-hold repeat; see AddRemoveGZBT.
    /// </summary>
    int CD_Now;
    /// <summary>
    /// Wires each button once. Labels and sizes depend on Mainload.SetData[4], the column index
    /// used for every AllText lookup, and are set only here, so they are not redone on later
    /// enables.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() => { UpBT(); });
        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(() => { ReduceBT(); });
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(() => { AddBT(); });
        transform.Find("Sell_BT").GetComponent<Button>().onClick.AddListener(() => { Sell_BT(); });
        transform.Find("Buy_BT").GetComponent<Button>().onClick.AddListener(() => { Buy_BT(); });
        transform.Find("ShopInfoBT").GetComponent<Button>().onClick.AddListener(() => { ShopInfoBT(); });
        transform.Find("XiaofeiBT").GetComponent<Button>().onClick.AddListener(() => { XiaofeiBT(); });
        initSize();
        InitShow();
    }

    /// <summary>
    /// Starts off to the right at x = 500 and slides to x = 0 in 0.3 s with an overshooting OutBack
    /// ease. The data load runs before the Show calls because they read the fields it sets.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        UpLvShow();
        HuoJiNumShow();
        LiRunShow();
        UpGongZiShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Field 9 is parsed on every fixed step so the profit text follows changes made while the
    /// panel is open. The comparison keeps LiRunShow, which also runs the city profit update, from
    /// running on every step.
    /// </summary>
    void FixedUpdate()
    {
        if (LastLiRun != int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]))
        {
            LastLiRun = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]);
            LiRunShow();
        }

        AddRemoveGZBT();
    }

    /// <summary>
    /// Same refresh as OnEnable without the slide-in, for when the record changes while the panel
    /// stays open.
    /// </summary>
    public void UpdateData()
    {
        OnEnableData();
        OnEnableShow();
        UpLvShow();
        HuoJiNumShow();
        LiRunShow();
        UpGongZiShow();
    }

    /// <summary>
    /// Text index 0 gets a 180-wide UpBT with Coins and Coins/TipA at x -324 and -55; any other
    /// index gets 210 wide with -289 and -90. The zero-duration tweens serve as direct position
    /// sets.
    /// </summary>
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(180, 30);
            transform.Find("Coins").DOLocalMoveX(-324, 0);
            transform.Find("Coins").Find("TipA").DOLocalMoveX(-55, 0);
        }
        else
        {
            transform.Find("UpBT").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 30);
            transform.Find("Coins").DOLocalMoveX(-289, 0);
            transform.Find("Coins").Find("TipA").DOLocalMoveX(-90, 0);
        }
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("ReduceBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[218][Mainload.SetData[4]];
        transform.Find("AddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[219][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[774][Mainload.SetData[4]];
        transform.Find("Sell_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[661][Mainload.SetData[4]];
        transform.Find("Buy_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[775][Mainload.SetData[4]];
        transform.Find("XiaofeiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[776][Mainload.SetData[4]];
        transform.Find("ShopInfoBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[150][Mainload.SetData[4]];
        transform.Find("GongZi").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[221][Mainload.SetData[4]];
    }

    /// <summary>
    /// SceneID must hold a '|' followed by an integer, or Split or Parse throws. Field 1 indexes
    /// both AllText.Text_AllBuild, whose entry's first '|' segment is the shop name, and
    /// Mainload.AllBuilddata.
    /// </summary>
    void OnEnableData()
    {
        LastLiRun = 0;
        ShopStreetIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        BuildTaoZhuangID = Mainload.BuildInto_s[Mainload.BuildIndex_click][11];
        BuildClassID = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]);
        ShijiaIndex_Shop = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][6]);
        ShijiaName = FormulaData.GetShijiaName(ShijiaIndex_Shop, false);
        ShopName = AllText.Text_AllBuild[BuildClassID][Mainload.SetData[4]].Split('|')[0];
    }

    void OnEnableShow()
    {
        transform.Find("Name").GetComponent<Text>().text = ShopName;
        // Management layout: editing buttons on, Buy_BT off. UpBT and TipA are left to UpLvShow,
        // which runs after this.
        if (ShijiaIndex_Shop == -1)
        {
            transform.Find("ReduceBT").gameObject.SetActive(true);
            transform.Find("AddBT").gameObject.SetActive(true);
            transform.Find("ReduceGZBT").gameObject.SetActive(true);
            transform.Find("AddGZBT").gameObject.SetActive(true);
            transform.Find("Sell_BT").gameObject.SetActive(true);
            transform.Find("ShopInfoBT").gameObject.SetActive(true);
            transform.Find("Buy_BT").gameObject.SetActive(false);
            // Field 5 of the class data is the category. Only 14 and 17 show XiaofeiBT, the same
            // two that XiaofeiBT() acts on, and a category not listed leaves the button as it was.
            if (Mainload.AllBuilddata[BuildClassID][5] == "13")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(false);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "14")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(true);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "17")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(true);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "15")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(false);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "16")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(false);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "18")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(false);
            }
            else if (Mainload.AllBuilddata[BuildClassID][5] == "19")
            {
                transform.Find("XiaofeiBT").gameObject.SetActive(false);
            }
        }
        else
        {
            // Any other owner: everything is hidden except Buy_BT. UpLvShow skips its toggle in
            // this case, so UpBT stays hidden.
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ReduceBT").gameObject.SetActive(false);
            transform.Find("AddBT").gameObject.SetActive(false);
            transform.Find("ReduceGZBT").gameObject.SetActive(false);
            transform.Find("AddGZBT").gameObject.SetActive(false);
            transform.Find("Sell_BT").gameObject.SetActive(false);
            transform.Find("ShopInfoBT").gameObject.SetActive(false);
            transform.Find("XiaofeiBT").gameObject.SetActive(false);
            transform.Find("Buy_BT").gameObject.SetActive(true);
        }
        // The '@' in template 213 is replaced by the owner name.
        transform.Find("Shijia").GetComponent<Text>().text = AllText.Text_UIA[213][Mainload.SetData[4]].Replace("@", ShijiaName);
        // Destroy is deferred to the end of the frame, so childCount stays fixed and indexing by a
        // reaches every old icon.
        for (int a = 0; a < transform.Find("Icon").childCount; a++)
        {
            Destroy(transform.Find("Icon").GetChild(a).gameObject);
        }
        // Loads the prefab at AllBuild/<TaoZhuang ID>/Icon/<class ID>, then resets its scale and
        // position under Icon.
        GameObject myicon = GameObject.Instantiate((GameObject)Resources.Load("AllBuild/" + BuildTaoZhuangID + "/Icon/" + BuildClassID.ToString()));
        myicon.transform.SetParent(transform.Find("Icon"));
        myicon.transform.localScale = new Vector3(1, 1, 1);
        myicon.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Shows field 8 through NumShow; called again after each GongZi change.
    /// </summary>
    void UpGongZiShow()
    {
        transform.Find("GongZi").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][8]));
    }

    /// <summary>
    /// Caches ShopLv and UpCost, which AddBT and UpBT later read, so it must run before either
    /// button is used.
    /// </summary>
    void UpLvShow()
    {
        ShopLv = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]);
        UpCost = FormulaData.UpBuildCost(BuildClassID, ShopLv);
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", ShopLv.ToString());
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(UpCost);
        // Only the management layout toggles here: below Mainload.BuildLvMax UpBT shows, and at
        // the cap TipA replaces it.
        if (ShijiaIndex_Shop == -1)
        {
            if (ShopLv < Mainload.BuildLvMax)
            {
                transform.Find("UpBT").gameObject.SetActive(true);
                transform.Find("TipA").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("UpBT").gameObject.SetActive(false);
                transform.Find("TipA").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Caches HuojiNum from field 3 and fills the '@' in template 777.
    /// </summary>
    void HuoJiNumShow()
    {
        HuojiNum = int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][3]);
        transform.Find("HuojiNum").GetComponent<Text>().text = AllText.Text_UIA[777][Mainload.SetData[4]].Replace("@", HuojiNum.ToString());
    }

    /// <summary>
    /// The street-wide CityShopLiRunUpdate runs before the shop's share is read. The displayed
    /// profit is GetShopLiRun plus field 9: a share of 120 and a field of 30 show 150 in template
    /// 778. GudingLiRun keeps the share alone.
    /// </summary>
    void LiRunShow()
    {
        FormulaData.CityShopLiRunUpdate(ShopStreetIndex);
        GudingLiRun = FormulaData.GetShopLiRun(ShopStreetIndex, Mainload.BuildIndex_click);
        LiRunNum = FormulaData.GetShopLiRun(ShopStreetIndex, Mainload.BuildIndex_click) + int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]);
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[778][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(LiRunNum));
    }

    /// <summary>
    /// Runs every fixed step. While a GongZi button is held, CD_Now counts up and fires the action
    /// once it reaches Mainload.ButtonLongDownCD, then restarts from 0; with a CD of 5 that is one
    /// action every 6 steps. Releasing both sets CD_Now to 10000, so a new hold fires on its first
    /// step whenever the CD is below that. ReduceGZBT wins if both report a long press.
    /// </summary>
    void AddRemoveGZBT()
    {
        if (transform.Find("ReduceGZBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                ReduceGZBT();
            }
        }
        else if (transform.Find("AddGZBT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now += 1;
            }
            else
            {
                CD_Now = 0;
                AddGZBT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }

    /// <summary>
    /// Lowers field 3 by one. At 0 it queues tip 4 instead; tips go onto Mainload.Tip_Show as {"1",
    /// text}.
    /// </summary>
    void ReduceBT()
    {
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][3]) > 0)
        {
            Mainload.BuildInto_s[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][3]) - 1).ToString();
            HuoJiNumShow();
            LiRunShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Opens PanelT with ZhaoNum_Can set to the free slots: a max of 5 with 3 present gives 2.
    /// Field 3 is not changed here. The max uses the ShopLv cached by UpLvShow, and at the max tip
    /// 15 is queued.
    /// </summary>
    void AddBT()
    {
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][3]) < FormulaData.GetShopManNumMax(BuildClassID, ShopLv))
        {
            transform.parent.Find("PanelT").GetComponent<ShopPanelT>().ZhaoNum_Can = FormulaData.GetShopManNumMax(BuildClassID, ShopLv) - int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][3]);
            transform.parent.Find("PanelT").gameObject.SetActive(true);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelH").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
            transform.parent.Find("PanelX").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Subtracts one GongZiPerAdd step when field 8 is above 0, then calls FormuAct.PuAutoGo for
    /// this building. After that it re-reads fields 8 and 3 and the profit for display. At 0 it
    /// queues tip 162.
    /// </summary>
    void ReduceGZBT()
    {
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][8]) > 0)
        {
            Mainload.BuildInto_s[Mainload.BuildIndex_click][8] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][8]) - Mainload.GongZiPerAdd).ToString();
            FormuAct.PuAutoGo(Mainload.BuildIndex_click);
            UpGongZiShow();
            LiRunShow();
            HuoJiNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[162][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Adds one GongZiPerAdd step and redraws GongZi and profit. Unlike ReduceGZBT it calls neither
    /// PuAutoGo nor HuoJiNumShow.
    /// </summary>
    void AddGZBT()
    {
        Mainload.BuildInto_s[Mainload.BuildIndex_click][8] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][8]) + Mainload.GongZiPerAdd).ToString();
        UpGongZiShow();
        LiRunShow();
    }

    /// <summary>
    /// Checks the stored level rather than the cached ShopLv but pays the cached UpCost. On success
    /// it spends the coins, raises field 2, notifies BuildS_AddData and TaskOrder_AddNum(8, 1),
    /// redraws, and closes every sub-panel. Tip 8 covers too few coins, and tip 85 covers the level
    /// cap.
    /// </summary>
    void UpBT()
    {
        if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) < Mainload.BuildLvMax)
        {
            if (FormulaData.GetCoinsNum() >= UpCost)
            {
                FormulaData.ChangeCoins(-UpCost);
                Mainload.BuildInto_s[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][2]) + 1).ToString();
                FormulaData.BuildS_AddData(ShopStreetIndex, Mainload.BuildIndex_click, 2, 1, false, false);
                UpLvShow();
                LiRunShow();
                FormulaData.TaskOrder_AddNum(8, 1);
                transform.parent.Find("PanelE").gameObject.SetActive(false);
                transform.parent.Find("PanelF").gameObject.SetActive(false);
                transform.parent.Find("PanelH").gameObject.SetActive(false);
                transform.parent.Find("PanelJ").gameObject.SetActive(false);
                transform.parent.Find("PanelL").gameObject.SetActive(false);
                transform.parent.Find("PanelX").gameObject.SetActive(false);
                transform.parent.Find("PanelT").gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Field 9 is parsed as a float here. A value of 0 or more opens PanelD and hides the
    /// sub-panels and this panel; a negative value queues tip 234.
    /// </summary>
    void Sell_BT()
    {
        if (float.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) >= 0)
        {
            transform.parent.Find("PanelD").gameObject.SetActive(true);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelH").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
            transform.parent.Find("PanelX").gameObject.SetActive(false);
            transform.parent.Find("PanelT").gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[234][Mainload.SetData[4]] });
        }
    }

    void Buy_BT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Categories 13 and 16 share PanelE. Category 19 also sets PanelX.PropID_Create to the string
    /// "null" before enabling it. Only PanelT is closed afterward.
    /// </summary>
    void ShopInfoBT()
    {
        if (Mainload.AllBuilddata[BuildClassID][5] == "13" || Mainload.AllBuilddata[BuildClassID][5] == "16")
        {
            transform.parent.Find("PanelE").gameObject.SetActive(true);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "14")
        {
            transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "17")
        {
            transform.parent.Find("PanelH").gameObject.SetActive(true);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "15")
        {
            transform.parent.Find("PanelJ").gameObject.SetActive(true);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "18")
        {
            transform.parent.Find("PanelL").gameObject.SetActive(true);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "19")
        {
            transform.parent.Find("PanelX").GetComponent<ShopPanelX>().PropID_Create = "null";
            transform.parent.Find("PanelX").gameObject.SetActive(true);
        }
        transform.parent.Find("PanelT").gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only for category 14 (PanelCD) and 17 (PanelEF). Either branch hides the sub-panels and
    /// this panel.
    /// </summary>
    void XiaofeiBT()
    {
        if (Mainload.AllBuilddata[BuildClassID][5] == "14")
        {
            transform.parent.Find("PanelCD").gameObject.SetActive(true);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelH").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
            transform.parent.Find("PanelX").gameObject.SetActive(false);
            transform.parent.Find("PanelT").gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else if (Mainload.AllBuilddata[BuildClassID][5] == "17")
        {
            transform.parent.Find("PanelEF").gameObject.SetActive(true);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelH").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
            transform.parent.Find("PanelX").gameObject.SetActive(false);
            transform.parent.Find("PanelT").gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the sub-panels and clears Mainload.isShopPanelOpen, but leaves this panel's own
    /// GameObject active.
    /// </summary>
    void CloseBT()
    {
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelH").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.Find("PanelX").gameObject.SetActive(false);
        transform.parent.Find("PanelT").gameObject.SetActive(false);
        Mainload.isShopPanelOpen = false;
    }
}
