/*
 * Runs the detail view for the building picked by Mainload.BuildIndex_click: its level, its Pu
 * count in field 3, its cost level in field 4 and the members linked to it. The player can upgrade
 * it, add, remove or fill the Pu count, and step the cost level. On enable the panel slides in,
 * gathers the indices of the linked Member_now and Member_qu records, then redraws the text and
 * member buttons. Each action writes straight into the shared string records in Mainload and then
 * calls UpdataShow, which also refreshes the cached PuRenLast read by the next press. Held buttons
 * repeat through FixedUpdate.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using Steamworks;
using System.Collections.Generic;
using System.Text.RegularExpressions;//正则

public class H_ZhuZhai_PanelA : MonoBehaviour {
    /// <summary>
    /// Free capacity on the current plot, computed as Fudi_now field 2 minus field 4; for example,
    /// 10 and 7 give 3. It is recomputed only in UpdataShow, so every method that changes those
    /// counts calls UpdataShow before the next press reads it.
    /// </summary>
    int PuRenLast;
    int SceneIndex;
    /// <summary>
    /// Upper bound for the cost level in field 4; DownCostBT holds the lower bound at 1.
    /// </summary>
    int CostLvMax = 5;
    /// <summary>
    /// Positions in Member_qu and Member_now of the members linked to this building, rebuilt by
    /// OnEnableData. They become the button names in MemberShow and select which records a cost
    /// change rewrites.
    /// </summary>
    List<int> MemberIndex_Qu;
    List<int> MemberIndex_now;

    int AllMemberA_ChildNum;
    int AllMemberB_ChildNum;
    Vector3 AllMemberA_Posi;
    Vector3 AllMemberB_Posi;
    GameObject PerMemberA;
    /// <summary>
    /// Counts FixedUpdate ticks between repeats of a held button. It is parked at 10000 while
    /// nothing is held, so a new hold acts on its first tick.
    /// </summary>
    int CD_Now;

    /// <summary>
    /// Loads the member button prefab once, so MemberShow can instantiate it on every redraw.
    /// </summary>
    void Awake() {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
        AllMemberA_Posi = transform.Find("AllMemberA").localPosition;
        AllMemberB_Posi = transform.Find("AllMemberB").localPosition;
    }

    // Use this for initialization
    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate () { CloseBT(); });
        transform.Find("FullPuBT").GetComponent<Button>().onClick.AddListener(delegate () { FullPuBT(); });
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate () { UpBT(); });
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(delegate () { AddBT(); });

        // Size runs before text; both depend only on the table column SetData[4] and run once,
        // while the building-specific parts are redrawn on each enable.
        initSize();
        initShow();
    }

    void initShow() {
        transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];

        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("FullPuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[158][Mainload.SetData[4]];

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[159][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[160][Mainload.SetData[4]];
    }

    void initSize() {
        // Column 0 of the text tables gets a wider left offset for the DataB and DataC labels than
        // any other column.
        if (Mainload.SetData[4] == 0) {
            transform.Find("DataB").Find("Text").localPosition = new Vector3(25, 0, 0);
            transform.Find("DataC").Find("Text").localPosition = new Vector3(25, 0, 0);
        } else {
            transform.Find("DataB").Find("Text").localPosition = new Vector3(15, 0, 0);
            transform.Find("DataC").Find("Text").localPosition = new Vector3(15, 0, 0);
        }
    }

    void OnEnableData() {
        // SceneID must be '|'-separated with an integer second field, which becomes the row in
        // Fudi_now; a missing or non-numeric field throws here.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        MemberIndex_Qu = new List<int>();
        MemberIndex_now = new List<int>();

        for (int i = 0; i < Mainload.Member_qu.Count; i++) {
            // A Member_qu record is linked when the second '|' segment of its field 4 equals the
            // building's field 0; Member_now records use field 3 for the same link.
            if (Mainload.BuildInto_m[Mainload.BuildIndex_click][0] == Mainload.Member_qu[i][4].Split('|')[1]) {
                MemberIndex_Qu.Add(i);
            }
        }

        for (int i = 0; i < Mainload.Member_now.Count; i++) {
            if (Mainload.BuildInto_m[Mainload.BuildIndex_click][0] == Mainload.Member_now[i][3].Split('|')[1]) {
                MemberIndex_now.Add(i);
            }
        }
    }

    void OnEnable() {
        // The panel is reset to its off-screen start each time, so the tween always slides from x
        // 500 to 0 over 0.3 s with an overshoot; data is gathered before the first draw.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void FixedUpdate() {
        AddRemoveBT();
    }

    /// <summary>
    /// Repeats the enable-time gather and redraw without the slide-in, so changed member links show
    /// up.
    /// </summary>
    public void UpdateShow() {
        OnEnableData();
        OnEnableShow();
    }

    void OnEnableShow() {
        TitleShow();
        UpdataShow();
        MemberShow();
    }

    void TitleShow() {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
    }

    void UpdataShow() {
        // Field 2 is the level; at or above BuildLvMax the upgrade button is swapped for the TipD
        // notice.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax) {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipD").gameObject.SetActive(true);
        } else {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipD").gameObject.SetActive(false);
        }

        PuRenLast = int.Parse(Mainload.Fudi_now[SceneIndex][2]) - int.Parse(Mainload.Fudi_now[SceneIndex][4]);
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);

        // The limit from ZhuZhai_SHPZ feeds both DataB and DataC, which show elements 0 and 1 of
        // ZhuZhaiAddJK_XQ for that limit.
        int ZhuZhai_SHLimit = FormulaData.ZhuZhai_SHPZ(Mainload.BuildIndex_click);
        transform.transform.Find("DataA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[161][Mainload.SetData[4]].Replace("@", ZhuZhai_SHLimit.ToString());
        transform.transform.Find("DataB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[162][Mainload.SetData[4]].Replace("@", FormulaData.ZhuZhaiAddJK_XQ(ZhuZhai_SHLimit)[0].ToString());
        transform.transform.Find("DataC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[163][Mainload.SetData[4]].Replace("@", FormulaData.ZhuZhaiAddJK_XQ(ZhuZhai_SHLimit)[1].ToString());

        // '@' takes the current count in field 3 and '$' the cap from PuNumForZhuZhai, the same
        // cap that AddPuBT and FullPuBT enforce.
        transform.transform.Find("PuRenNum").GetComponent<Text>().text = AllText.Text_UIA[164][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][3]).Replace("$", FormulaData.PuNumForZhuZhai(Mainload.BuildIndex_click).ToString());

        transform.transform.Find("PuRenLast").GetComponent<Text>().text = AllText.Text_UIA[165][Mainload.SetData[4]].Replace("@", PuRenLast.ToString());

        // The price shown here comes from the same UpBuildCost(type, level) call that UpBT
        // charges.
        transform.transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));

        transform.transform.Find("CostLv").GetComponent<Text>().text = AllText.Text_UIA[166][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][4]).Replace("$", CostLvMax.ToString());

        // CostForZhuZhaiCostLv is evaluated for the cost level in field 4; elements 0 to 3 fill
        // the four cost labels, and element 3 goes through NumShow.
        transform.transform.Find("Cost_Liang").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[167][Mainload.SetData[4]].Replace("@", FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))[0].ToString());

        transform.transform.Find("Cost_Cai").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[167][Mainload.SetData[4]].Replace("@", FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))[1].ToString());

        transform.transform.Find("Cost_Rou").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[167][Mainload.SetData[4]].Replace("@", FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))[2].ToString());

        transform.transform.Find("Cost_Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[167][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]))[3]));

    }

    void MemberShow() {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during the
        // loop and indexing by i reaches every old button.
        for (int i = 0; i < transform.Find("AllMemberA").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllMemberA").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < transform.Find("AllMemberB").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllMemberB").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        AllMemberA_ChildNum = 0;
        AllMemberB_ChildNum = 0;

        for (int i = 0; i < MemberIndex_now.Count; i++) {
            // The first linked Member_now entry goes to the AllMemberA row and the rest go to
            // AllMemberB; all of them use ShowId 15.
            if (i == 0) {
                GameObject ChildA = MonoBehaviour.Instantiate(PerMemberA);
                ChildA.name = MemberIndex_now[i].ToString();
                ChildA.transform.GetComponent<PerMemberBT>().ShowId = 15;
                ChildA.transform.SetParent(transform.Find("AllMemberA").Find("Viewport").Find("Content"));
                ChildA.transform.localScale = new Vector3(1, 1, 1);
                ChildA.transform.localPosition = new Vector3(50 + 100 * AllMemberA_ChildNum, 0, 0);
                AllMemberA_ChildNum++;
            } else {
                GameObject ChildA = MonoBehaviour.Instantiate(PerMemberA);
                ChildA.name = MemberIndex_now[i].ToString();
                ChildA.transform.GetComponent<PerMemberBT>().ShowId = 15;
                ChildA.transform.SetParent(transform.Find("AllMemberB").Find("Viewport").Find("Content"));
                ChildA.transform.localScale = new Vector3(1, 1, 1);
                ChildA.transform.localPosition = new Vector3(50 + 100 * AllMemberB_ChildNum, 0, 0);
                AllMemberB_ChildNum++;
            }
        }

        // Member_qu entries follow in AllMemberA with ShowId 7 and continue the same counter, so
        // they sit after the first Member_now button.
        for (int i = 0; i < MemberIndex_Qu.Count; i++) {
            GameObject ChildA = MonoBehaviour.Instantiate(PerMemberA);
            ChildA.name = MemberIndex_Qu[i].ToString();
            ChildA.transform.GetComponent<PerMemberBT>().ShowId = 7;
            ChildA.transform.SetParent(transform.Find("AllMemberA").Find("Viewport").Find("Content"));
            ChildA.transform.localScale = new Vector3(1, 1, 1);
            ChildA.transform.localPosition = new Vector3(50 + 100 * AllMemberA_ChildNum, 0, 0);
            AllMemberA_ChildNum++;
        }

        // AddBT is offered only when no member of either kind is linked to the building.
        if (AllMemberA_ChildNum + AllMemberB_ChildNum > 0) {
            transform.Find("AddBT").gameObject.SetActive(false);
        } else {
            transform.Find("AddBT").gameObject.SetActive(true);
        }

        // Each button sits at x = 50 + 100 * n, and the content width is 50 + 100 * count. For
        // example, one Member_now and two Member_qu entries put AllMemberA buttons at 50, 150 and
        // 250 with width 350, and leave AllMemberB at width 50.
        transform.Find("AllMemberA").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (50 + 100 * AllMemberA_ChildNum));
        transform.Find("AllMemberB").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (50 + 100 * AllMemberB_ChildNum));
    }

    /// <summary>
    /// Only the first held button in this order acts per tick. After an action CD_Now restarts at 0
    /// and counts up to ButtonLongDownCD before the next one; with a CD of 5, a held button acts on
    /// the first tick and then on every sixth.
    /// </summary>
    void AddRemoveBT() {
        if (transform.Find("AddPuBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            }
            CD_Now = 0;
            AddPuBT();
        } else if (transform.Find("RemovePuBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            }
            CD_Now = 0;
            RemovePuBT();
        } else if (transform.Find("DownCostBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            }
            CD_Now = 0;
            DownCostBT();
        } else if (transform.Find("UpCostBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now < Mainload.ButtonLongDownCD) {
                CD_Now++;
                return;
            }
            CD_Now = 0;
            UpCostBT();
        } else {
            // Parking the counter high lets a fresh hold skip the wait, as long as
            // ButtonLongDownCD stays below 10000.
            CD_Now = 10000;
        }
    }

    void AddBT() {
        if (Mainload.isFirstGame) {
            Mainload.PreOrderIndex++;
        }

        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    void UpBT() {
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < Mainload.BuildLvMax) {
            // Coins are checked against UpBuildCost and then charged as a negative ChangeCoins of
            // the same cost, computed for the level before the increment.
            if (FormulaData.GetCoinsNum() >= FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]))) {
                FormulaData.ChangeCoins((0 - FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]))));

                Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
                // The new level is written into field 2 before BuildM_AddData and UpdataShow run;
                // UpdataShow hides UpBT once the level reaches BuildLvMax.
                FormulaData.BuildM_AddData(SceneIndex, Mainload.BuildIndex_click, 2, true, false);

                UpdataShow();
            } else {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
            }
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[85][Mainload.SetData[4]] });
        }


    }

    void AddPuBT() {
        int ZhuZhai_PuLimit = FormulaData.PuNumForZhuZhai(Mainload.BuildIndex_click);
        // Adding one needs both free plot capacity and room under the building's cap. The building
        // count and the plot's used count in Fudi_now field 4 move together, so PuRenLast stays
        // consistent. On failure each unmet condition adds its own tip, so both tips can appear.
        if (PuRenLast > 0 && int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) < ZhuZhai_PuLimit) {
            Mainload.BuildInto_m[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) + 1).ToString();/******居所住人数量******/
            Mainload.Fudi_now[SceneIndex][4] = (int.Parse(Mainload.Fudi_now[SceneIndex][4]) + 1).ToString();/******地块已经住的居所人数******/
            UpdataShow();

            FormulaData.TaskOrder_AddNum(40, 1);
        } else {
            if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) >= ZhuZhai_PuLimit) {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[97][Mainload.SetData[4]] });
            }
            if (PuRenLast <= 0) {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[98][Mainload.SetData[4]] });
            }
        }
    }

    void RemovePuBT() {
        // Removal stops at zero and lowers the plot's used count by the same one, which gives the
        // capacity back to PuRenLast on redraw.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) > 0) {
            Mainload.BuildInto_m[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) - 1).ToString();/******居所住人数量******/
            Mainload.Fudi_now[SceneIndex][4] = (int.Parse(Mainload.Fudi_now[SceneIndex][4]) - 1).ToString();/******地块已经住的居所人数******/
            UpdataShow();
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[99][Mainload.SetData[4]] });
        }
    }

    void FullPuBT() {
        int ZhuZhai_PuLimit = FormulaData.PuNumForZhuZhai(Mainload.BuildIndex_click);
        if (PuRenLast > 0 && int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) < ZhuZhai_PuLimit) {
            int AddPuNum = 0;
            // Adds the smaller of the free plot capacity and the room left under the cap. With a
            // cap of 6 and 2 present the room is 4, so a free capacity of 3 adds 3 and a free
            // capacity of 5 adds 4.
            if (PuRenLast >= ZhuZhai_PuLimit - int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3])) {
                AddPuNum = ZhuZhai_PuLimit - int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]);
            } else {
                AddPuNum = PuRenLast;
            }

            Mainload.BuildInto_m[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) + AddPuNum).ToString();/******居所住人数量******/
            Mainload.Fudi_now[SceneIndex][4] = (int.Parse(Mainload.Fudi_now[SceneIndex][4]) + AddPuNum).ToString();/******地块已经住的居所人数******/
            UpdataShow();

            // TaskOrder_AddNum receives the amount added, matching the 1 per press in AddPuBT.
            FormulaData.TaskOrder_AddNum(40, AddPuNum);
        } else {
            if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) >= ZhuZhai_PuLimit) {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[97][Mainload.SetData[4]] });
            }
            if (PuRenLast <= 0) {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[98][Mainload.SetData[4]] });
            }
        }
    }

    void DownCostBT() {
        // The cost level stays within 1 to CostLvMax. Each change is copied into every linked
        // member record by replacing the fourth '|' segment and keeping the first three, so
        // 'a|b|c|2' becomes 'a|b|c|1'.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) > 1) {
            Mainload.BuildInto_m[Mainload.BuildIndex_click][4] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) - 1).ToString();
            for (int i = 0; i < MemberIndex_now.Count; i++) {
                Mainload.Member_now[MemberIndex_now[i]][3] = Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[1] + "|" + Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
            }
            for (int i = 0; i < MemberIndex_Qu.Count; i++) {
                Mainload.Member_qu[MemberIndex_Qu[i]][4] = Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[0] + "|" + Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[1] + "|" + Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
            }
            UpdataShow();
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[100][Mainload.SetData[4]] });
        }
    }

    void UpCostBT() {
        // Makes the same copy to linked members as DownCostBT, capped at CostLvMax.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) < CostLvMax) {
            Mainload.BuildInto_m[Mainload.BuildIndex_click][4] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][4]) + 1).ToString();
            for (int i = 0; i < MemberIndex_now.Count; i++) {
                Mainload.Member_now[MemberIndex_now[i]][3] = Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[1] + "|" + Mainload.Member_now[MemberIndex_now[i]][3].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
            }
            for (int i = 0; i < MemberIndex_Qu.Count; i++) {
                Mainload.Member_qu[MemberIndex_Qu[i]][4] = Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[0] + "|" + Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[1] + "|" + Mainload.Member_qu[MemberIndex_Qu[i]][4].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
            }
            UpdataShow();
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[101][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Hides the sibling PanelB and clears isH_ZhuZhai_PanelOpen; like AddBT, it advances
    /// PreOrderIndex only while isFirstGame is set.
    /// </summary>
    void CloseBT() {
        if (Mainload.isFirstGame) {
            Mainload.PreOrderIndex++;
        }

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        Mainload.isH_ZhuZhai_PanelOpen = false;
    }
}
