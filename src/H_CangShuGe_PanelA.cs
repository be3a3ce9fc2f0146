/*
 * Shows and edits the books stored in one bookshelf building. OnEnableData parses that building's
 * record in Mainload.CangShuGeData_Now into five tab lists, and BookShow draws one list as a grid.
 * AddProp and RemoveProp move single copies between the shelf and Mainload.Prop_have, and CloseBT
 * writes the lists back into the record. Each shelf entry is a string "id@a@b": a+b counts toward
 * capacity, and only a can be taken back out. The building comes from Mainload.BuildIndex_click
 * and the estate from the second '|' field of Mainload.SceneID, so both must be set before the
 * panel is enabled. In this class, shelf changes reach the stored record only through CloseBT.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;

public class H_CangShuGe_PanelA : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.CangShuGeData_Now. It is read again from the second '|' field of
    /// Mainload.SceneID each time the panel is enabled.
    /// </summary>
    private int FudiIndex;
    /// <summary>
    /// Sum of both counts of every shelf entry. AddProp compares it with
    /// FormulaData.BookSNumMax_CangshuGe for the building's level to decide whether a book may be
    /// added.
    /// </summary>
    private int ShuJiNum_Now;
    private int ShuJiNum_Max;
    /// <summary>
    /// Five lists, one per tab. Indices 0–3 hold book classes 1–4, and index 4 holds every class
    /// above 4. Each element is "id@a@b".
    /// </summary>
    private List<List<string>> ShuJiData;
    /// <summary>
    /// Tab currently shown (0–4). The Select buttons set it, and AddProp and RemoveProp use it to
    /// redraw the same tab.
    /// </summary>
    private int BookClassID;

    /// <summary>
    /// Wires the buttons and fills the static labels once. In Unity the first OnEnable runs before
    /// Start, so the first OnEnableData/OnEnableShow pass happens before these listeners and labels
    /// exist. Later re-enables run only OnEnable.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(UpBT);
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(AddBT);

        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectDBT);
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectEBT);

        initShow();
    }
    void OnEnable()
    {
        // Puts the panel off to the right at x=500 so the tween below can slide it in. The y
        // position stays fixed at -460.
        transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        OnEnableShow();
        // Slides x from 500 to 0 in 0.3 s. OutBack with overshoot 1 passes slightly beyond 0
        // before settling.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        // Mainload.SetData[4] picks the language column in every AllText table used in this class.
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[151][Mainload.SetData[4]];
        transform.Find("AddBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[131][Mainload.SetData[4]];

        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1403][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1404][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1405][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1406][Mainload.SetData[4]];
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1407][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // The second '|' field of SceneID is parsed as an int, so "x|2" gives FudiIndex 2.
        FudiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        ShuJiData = new List<List<string>>();

        // Appends a single empty estate list when FudiIndex is not yet a valid index.
        if (FudiIndex >= Mainload.CangShuGeData_Now.Count)
        {
            Mainload.CangShuGeData_Now.Add(new List<string> { });
        }
        ShuJiNum_Now = 0;
        // Records in an estate list have the form "buildingId|f1|...|f12". The first record whose
        // id matches the clicked building's field [0] is parsed, and the loop stops there.
        for (int i = 0; i < Mainload.CangShuGeData_Now[FudiIndex].Count; i++)
        {
            if (Mainload.CangShuGeData_Now[FudiIndex][i].Split('|')[0] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                string[] Temp = Mainload.CangShuGeData_Now[FudiIndex][i].Split('|');
                for (int t = 1; t < Temp.Length; t++)
                {
                    // Fields 1–4 each open their own list and field 5 opens the fifth list. Fields
                    // 6–12 add no list, so their entries join field 5's list at index 4. A
                    // 13-field record therefore yields exactly five lists.
                    if (t <= 4)
                    {
                        ShuJiData.Add(new List<string> { });
                    }
                    else if (t == 5)
                    {
                        ShuJiData.Add(new List<string> { });
                    }
                    // "null" marks an empty field; otherwise entries are '~'-separated. For
                    // example, "101@3@1~102@0@2" adds two entries and 3+1+0+2 = 6 to the count.
                    if (Temp[t] != "null")
                    {
                        string[] Temp1 = Temp[t].Split('~');
                        for (int j = 0; j < Temp1.Length; j++)
                        {
                            if (t <= 4)
                            {
                                ShuJiData[t - 1].Add(Temp1[j]);
                            }
                            else
                            {
                                ShuJiData[4].Add(Temp1[j]);
                            }
                            ShuJiNum_Now = ShuJiNum_Now + int.Parse(Temp1[j].Split('@')[1]) + int.Parse(Temp1[j].Split('@')[2]);//计算数量
                        }
                    }
                }
                break;
            }
        }
        // A building with no record gets the empty one a new building gets, so CloseBT stores its
        // shelves.
        if (ShuJiData.Count == 0)
        {
            Mainload.CangShuGeData_Now[FudiIndex].Add(Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|null|null|null|null|null|null|null|null|null|null|null|null");
        }
        // Pads to five lists so tab indices 0–4 are always valid, including when no record matched
        // and only the default record was appended.
        while (ShuJiData.Count < 5)
        {
            ShuJiData.Add(new List<string> { });
        }


        // In this template "@" becomes the current count and "$" becomes the capacity for the
        // building's level, taken from field [2] of its BuildInto_m row.
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1309][Mainload.SetData[4]].Replace("@", ShuJiNum_Now + "").Replace("$", FormulaData.BookSNumMax_CangshuGe(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])) + "");////书架存书99/100

    }
    void OnEnableShow()
    {
        // The title comes from the building-type entry in Text_AllBuild, with the type in field
        // [1]. Only the part before the first '|' is kept.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];//书架
        UpLvShow();

        // Each time the panel is enabled it reopens on the first tab.
        SelectABT();
    }

    /// <summary>
    /// Refreshes everything that depends on level. It runs on enable and after each upgrade,
    /// because the level changes both the upgrade cost and the capacity.
    /// </summary>
    void UpLvShow()
    {
        // At Mainload.BuildLvMax the upgrade button is hidden and TipA is shown in its place.
        if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) < Mainload.BuildLvMax)
        {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("TipA").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("TipA").gameObject.SetActive(true);
        }
        transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);//级别
        // Shows the cost of upgrading from the current level, using the same formula UpBT charges.
        transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1309][Mainload.SetData[4]].Replace("@", ShuJiNum_Now + "").Replace("$", FormulaData.BookSNumMax_CangshuGe(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])) + "");////书架存书99/100
    }

    /// <summary>
    /// Rebuilds the grid for one tab from ShuJiData[ShowID].
    /// </summary>
    void BookShow(int ShowID)//某一部分书架改变
    {
        // Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay stable
        // while this loop runs.
        for (int i = 0; i < transform.Find("AllShu").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShu").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Height is 50 plus 70 per full row of five. For example, 12 entries give 12/5 = 2, so the
        // height is 190. Integer division already floors.
        transform.Find("AllShu").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 70 * Mathf.FloorToInt(ShuJiData[ShowID].Count / 5));

        for (int i = 0; i < ShuJiData[ShowID].Count; i++)
        {
            // The prefab is loaded by book id from Resources/AllProp, and the instance is named
            // after that id.
            GameObject BagItem = Instantiate(Resources.Load("AllProp/" + ShuJiData[ShowID][i].Split('@')[0])) as GameObject;
            BagItem.name = ShuJiData[ShowID][i].Split('@')[0];

            BagItem.transform.GetComponent<PerProp>().ShowId = 6;
            BagItem.transform.GetComponent<PerProp>().PriceInit = "1";
            // Shows "a/(a+b)", the removable count over the total stored. For example, "101@3@1"
            // shows "3/4".
            BagItem.transform.Find("Num").GetComponent<Text>().text = ShuJiData[ShowID][i].Split('@')[1] + "/" + (int.Parse(ShuJiData[ShowID][i].Split('@')[1]) + int.Parse(ShuJiData[ShowID][i].Split('@')[2])).ToString();

            BagItem.transform.SetParent(transform.Find("AllShu").Find("Viewport").Find("Content"));
            BagItem.transform.localScale = new Vector3(1, 1, 1);
            // Lays items out in five columns 72 apart and rows 70 apart, starting at (45,-40).
            // Item i=7 lands in column 2, row 1, at (189,-110).
            BagItem.transform.localPosition = new Vector3(45 + 72 * (i % 5), -40 - 70 * Mathf.FloorToInt(i / 5), 0);
        }
    }
    /// <summary>
    /// Recomputes the count from all five lists instead of adjusting it, then refreshes TipC with
    /// the same template OnEnableData uses.
    /// </summary>
    void BookNumShow()
    {
        ShuJiNum_Now = 0;
        for (int i = 0; i < ShuJiData.Count; i++)
        {
            for (int t = 0; t < ShuJiData[i].Count; t++)
            {
                ShuJiNum_Now = ShuJiNum_Now + int.Parse(ShuJiData[i][t].Split('@')[1]) + int.Parse(ShuJiData[i][t].Split('@')[2]);//计算数量
            }
        }
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1309][Mainload.SetData[4]].Replace("@", ShuJiNum_Now + "").Replace("$", FormulaData.BookSNumMax_CangshuGe(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])) + "");////书架存书99/100
    }

    //===================================================================================================================书架数据

    public bool AddProp(string PropID)
    {
        // Moves one copy of PropID from the inventory onto the shelf. It returns true only when
        // the shelf was full and a "full" tip was queued, which tells the caller the add did not
        // happen.
        bool isShow = false;////是否弹出提示
        // This check relies on ShuJiNum_Now being current, which is why BookNumShow recomputes it
        // after every add.
        if (ShuJiNum_Now < FormulaData.BookSNumMax_CangshuGe(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])))
        {
            // Takes one copy out of Mainload.Prop_have and removes the entry when it reaches 0.
            // The break right after RemoveAt stops the loop from walking the shifted list.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (PropID == Mainload.Prop_have[i][0])
                {
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - 1).ToString();
                    if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(i);
                    }
                    break;
                }
            }
            // FamilyData[5] goes up by one for each book added here and down by one in RemoveProp.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();

            bool canAdd = false;
            // If an entry for this id already exists, its first count is raised. Setting i to
            // 10000 also ends the outer loop.
            for (int i = 0; i < ShuJiData.Count; i++)
            {
                for (int t = 0; t < ShuJiData[i].Count; t++)
                {
                    if (PropID == ShuJiData[i][t].Split('@')[0])
                    {
                        ShuJiData[i][t] = PropID + "@" + (int.Parse(ShuJiData[i][t].Split('@')[1]) + 1).ToString() + "@" + ShuJiData[i][t].Split('@')[2];
                        canAdd = true;
                        i = 10000; break;
                    }
                }
            }
            // A new id goes to the list for its class with counts "1@0". Classes 1–4 map to
            // indices 0–3 and anything higher maps to index 4, so a class-7 book lands in
            // ShuJiData[4].
            if (!canAdd)
            {
                if (FormulaData.BooksClass(int.Parse(PropID)) <= 4)
                {
                    ShuJiData[FormulaData.BooksClass(int.Parse(PropID)) - 1].Add(PropID + "@1@0");
                }
                else
                {
                    ShuJiData[4].Add(PropID + "@1@0");
                }
            }
            // Redraws the tab in view, which may not be the tab the book went to.
            BookShow(BookClassID);
            BookNumShow();
        }
        else
        {
            isShow = true;
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });//书架书已放满
        }
        return isShow;
    }
    /// <summary>
    /// Moves one copy back to the inventory. It acts only while the sibling PanelB is active;
    /// otherwise it does nothing.
    /// </summary>
    public void RemoveProp(string PropID)
    {
        if (transform.parent.Find("PanelB").gameObject.activeSelf)
        {
            for (int i = 0; i < ShuJiData.Count; i++)
            {
                for (int t = 0; t < ShuJiData[i].Count; t++)
                {
                    if (PropID == ShuJiData[i][t].Split('@')[0])
                    {
                        // Only the first count can be removed. When it is 0 the entry stays and a
                        // "cannot remove" tip is queued, so the second count never leaves the
                        // shelf this way.
                        if (int.Parse(ShuJiData[i][t].Split('@')[1]) > 0)
                        {
                            ShuJiData[i][t] = PropID + "@" + (int.Parse(ShuJiData[i][t].Split('@')[1]) - 1).ToString() + "@" + ShuJiData[i][t].Split('@')[2];
                            // The entry is deleted once both counts reach 0. For example,
                            // "101@1@0" becomes "101@0@0" and is removed, while "101@1@2" becomes
                            // "101@0@2" and stays.
                            if (int.Parse(ShuJiData[i][t].Split('@')[1]) <= 0 && int.Parse(ShuJiData[i][t].Split('@')[2]) <= 0)
                            {
                                ShuJiData[i].RemoveAt(t);
                            }
                            bool isNew = false;
                            // Returns the copy to an existing inventory line, or adds a new line
                            // [id, "1"] if none exists.
                            for (int j = 0; j < Mainload.Prop_have.Count; j++)
                            {
                                if (PropID == Mainload.Prop_have[j][0])
                                {
                                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + 1).ToString();
                                    isNew = true;
                                    break;
                                }
                            }
                            if (!isNew)
                            {
                                Mainload.Prop_have.Add(new List<string> { PropID, "1" });
                            }

                            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - 1).ToString();
                        }
                        else
                        {
                            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[283][Mainload.SetData[4]] });//不能移除
                        }

                        // Ends both loops after the first matching entry, whether or not a copy
                        // was moved.
                        i = 10000;
                        break;
                    }
                }
            }

            // PanelB's AddBT is called after every attempt; then the current tab and the count are
            // redrawn.
            transform.parent.Find("PanelB").GetComponent<H_CangShuGe_PanelB>().AddBT();
            BookShow(BookClassID);
            BookNumShow();
        }
    }

    void UpBT()
    {
        // The cost is computed from the building type [1] and the current level [2] before the
        // increment, so the same value is checked and charged.
        if (FormulaData.GetCoinsNum() >= FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])))
        {
            FormulaData.ChangeCoins(-FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
            // The level is stored as a string in field [2]. UpLvShow then re-reads it for the
            // level text, the next cost and the capacity shown in TipC.
            Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
            UpLvShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Opening PanelB is what allows RemoveProp to act.
    /// </summary>
    void AddBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }
    /// <summary>
    /// Writes ShuJiData back into the building's record and clears
    /// Mainload.isH_CangShuGe_PanelOpen. If no record matches, nothing is written but the flag is
    /// still cleared.
    /// </summary>
    public void CloseBT()
    {
        for (int i = 0; i < Mainload.CangShuGeData_Now[FudiIndex].Count; i++)
        {
            if (Mainload.CangShuGeData_Now[FudiIndex][i].Split('|')[0] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                string Temp = Mainload.BuildInto_m[Mainload.BuildIndex_click][0];
                // Twelve fields. "null" both marks an empty field and tells each loop that no
                // entry has been written yet, so the first entry replaces it without a leading
                // '~'.
                string PropA = "null";
                string PropB = "null";
                string PropC = "null";
                string PropD = "null";
                string PropE = "null";
                string PropF = "null";
                string PropG = "null";
                string PropH = "null";
                string PropI = "null";
                string PropJ = "null";
                string PropK = "null";
                string PropL = "null";
                for (int t = 0; t < ShuJiData[0].Count; t++)
                {
                    if (PropA == "null")
                    {
                        PropA = ShuJiData[0][t];
                    }
                    else
                    {
                        PropA = PropA + "~" + ShuJiData[0][t];
                    }
                }
                for (int t = 0; t < ShuJiData[1].Count; t++)
                {
                    if (PropB == "null")
                    {
                        PropB = ShuJiData[1][t];
                    }
                    else
                    {
                        PropB = PropB + "~" + ShuJiData[1][t];
                    }
                }
                for (int t = 0; t < ShuJiData[2].Count; t++)
                {
                    if (PropC == "null")
                    {
                        PropC = ShuJiData[2][t];
                    }
                    else
                    {
                        PropC = PropC + "~" + ShuJiData[2][t];
                    }
                }
                for (int t = 0; t < ShuJiData[3].Count; t++)
                {
                    if (PropD == "null")
                    {
                        PropD = ShuJiData[3][t];
                    }
                    else
                    {
                        PropD = PropD + "~" + ShuJiData[3][t];
                    }
                }
                // Tab 4 is split back out by class: classes 5–11 go to PropE–PropK and any other
                // class goes to PropL. On reload, OnEnableData merges all of these into tab 4
                // again.
                for (int t = 0; t < ShuJiData[4].Count; t++)
                {
                    if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 5)
                    {
                        if (PropE == "null")
                        {
                            PropE = ShuJiData[4][t];
                        }
                        else
                        {
                            PropE = PropE + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 6)
                    {
                        if (PropF == "null")
                        {
                            PropF = ShuJiData[4][t];
                        }
                        else
                        {
                            PropF = PropF + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 7)
                    {
                        if (PropG == "null")
                        {
                            PropG = ShuJiData[4][t];
                        }
                        else
                        {
                            PropG = PropG + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 8)
                    {
                        if (PropH == "null")
                        {
                            PropH = ShuJiData[4][t];
                        }
                        else
                        {
                            PropH = PropH + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 9)
                    {
                        if (PropI == "null")
                        {
                            PropI = ShuJiData[4][t];
                        }
                        else
                        {
                            PropI = PropI + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 10)
                    {
                        if (PropJ == "null")
                        {
                            PropJ = ShuJiData[4][t];
                        }
                        else
                        {
                            PropJ = PropJ + "~" + ShuJiData[4][t];
                        }
                    }
                    else if (FormulaData.BooksClass(int.Parse(ShuJiData[4][t].Split('@')[0])) == 11)
                    {
                        if (PropK == "null")
                        {
                            PropK = ShuJiData[4][t];
                        }
                        else
                        {
                            PropK = PropK + "~" + ShuJiData[4][t];
                        }
                    }
                    else
                    {
                        if (PropL == "null")
                        {
                            PropL = ShuJiData[4][t];
                        }
                        else
                        {
                            PropL = PropL + "~" + ShuJiData[4][t];
                        }
                    }
                }

                // The result has 13 '|'-separated fields, the id followed by A–L. This is the same
                // layout OnEnableData parses and the default record uses. One class-1 book alone
                // gives "id|101@1@0|null|...|null".
                Temp = Temp + "|" + PropA + "|" + PropB + "|" + PropC + "|" + PropD + "|" + PropE + "|" + PropF + "|" + PropG + "|" + PropH + "|" + PropI + "|" + PropJ + "|" + PropK + "|" + PropL;

                Mainload.CangShuGeData_Now[FudiIndex][i] = Temp;
                break;
            }
        }
        // This flag is cleared even when no record matched.
        Mainload.isH_CangShuGe_PanelOpen = false;
    }

    /// <summary>
    /// The selected tab's button is made non-interactable to show it is selected, and the others
    /// are re-enabled. BookClassID is set before drawing so later adds and removes redraw this same
    /// tab.
    /// </summary>
    void SelectABT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        BookClassID = 0;
        BookShow(0);
    }
    /// <summary>
    /// Same as SelectABT, for tab index 1 (class 2).
    /// </summary>
    void SelectBBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        BookClassID = 1;
        BookShow(1);
    }
    /// <summary>
    /// Same as SelectABT, for tab index 2 (class 3).
    /// </summary>
    void SelectCBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        BookClassID = 2;
        BookShow(2);
    }
    /// <summary>
    /// Same as SelectABT, for tab index 3 (class 4).
    /// </summary>
    void SelectDBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = true;
        BookClassID = 3;
        BookShow(3);
    }
    /// <summary>
    /// Same as SelectABT, for tab index 4, which holds all classes above 4.
    /// </summary>
    void SelectEBT()
    {
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectE").GetComponent<Button>().interactable = false;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectC").GetComponent<Button>().interactable = true;
        transform.Find("AllSelect").Find("Viewport").Find("Content").Find("SelectD").GetComponent<Button>().interactable = true;
        BookClassID = 4;
        BookShow(4);
    }
}
