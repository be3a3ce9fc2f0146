/*
 * Shows a scrollable grid of member buttons for one slot, chosen by GuanLv_JingCheng and
 * GuanIndex_JingCheng, and applies or forwards the member the player picks. Three tabs fill the
 * grid from three sources. Tab A reads Mainload.Member_now and tab C reads Mainload.Member_Hanmen,
 * both in one pass. Tab B reads Mainload.Member_other through a coroutine that handles one
 * ShiJia_Now entry per frame. Every tab clears the grid, filters on the '@'-split first '|'
 * segment of a member field, and lays buttons out four per row while counting them in AddNum. With
 * ShowID 0 a pick is applied at once; otherwise it is handed to PanelU, and Sucess_Tuijian applies
 * it later.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelE : MonoBehaviour
{
    /// <summary>
    /// 0 applies a pick directly and 1 uses a different tip text. Any non-zero value sends the pick
    /// to PanelU. Set it before enabling the panel, because OnEnable reads it.
    /// </summary>
    public int ShowID = 0;
    /// <summary>
    /// Stored member levels are compared against this value plus 4. The same sum picks the row of
    /// Text_AllShenFen[5].
    /// </summary>
    public int GuanLv_JingCheng = 0;
    /// <summary>
    /// Picks one name from the '|'-split text row and is passed on to GuanZhi_Get.
    /// </summary>
    public int GuanIndex_JingCheng = 0;

    /// <summary>
    /// Number of buttons placed in the current grid. The tab methods and the coroutine share it,
    /// and each reset to 0 starts a fresh layout.
    /// </summary>
    int AddNum = 0;
    string GuanName = "";
    GameObject PerMemberA;
    void Awake()
    {
        // Loaded in Awake because on first activation OnEnable, which builds the grid, runs before
        // Start.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectCBT);

        // Tab labels are set only once; later enables do not repeat this.
        InitShow();
    }
    void OnEnable()
    {
        // Data comes first because OnEnableShow puts GuanName into the tip.
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[191][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[192][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // For example, GuanLv_JingCheng 2 reads row 6, splits it on '|' and takes element
        // GuanIndex_JingCheng. An index past the end throws.
        GuanName = AllText.Text_AllShenFen[5][GuanLv_JingCheng + 4][Mainload.SetData[4]].Split('|')[GuanIndex_JingCheng];
    }

    void OnEnableShow()
    {

        if (ShowID == 0)
        {
            // "@" in the template is replaced by the slot name.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1280][Mainload.SetData[4]].Replace("@", GuanName);
        }
        else if (ShowID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1707][Mainload.SetData[4]].Replace("@", GuanName);
        }
        // Every enable reopens tab A and rebuilds its list.
        SelectABT();
    }
    void SelectABT()
    {
        // The disabled button marks the active tab.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        // Stops a tab-B fill still running, so it cannot keep adding buttons to this list.
        // Stopping by name works because the coroutine is started by name.
        StopCoroutine("ShowOtherClan");
        AddNum = 0;
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old child is visited.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Field 12's first '|' segment is split on '@'. Part 0 must be "5", part 1 is parsed
            // as a level and part 2 is compared with "0".
            if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5")
            {
                // Take a target of GuanLv_JingCheng+4 = 6 when GuanLv_JingCheng is 2. A member is
                // listed at level 6, at level 7 or higher when part 2 is "0", or at level 5 when
                // part 2 is not "0". int.Parse throws on a non-numeric part 1.
                if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[1] == (GuanLv_JingCheng + 4) + ""
                  || (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) > GuanLv_JingCheng + 4 && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] == "0")
                  || (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) == GuanLv_JingCheng + 3 && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0")
                 )
                {
                    // Members whose field 15 is "10" are left out.
                    if (Mainload.Member_now[i][15] != "10")
                    {
                        GameObject PerMemberAA = Instantiate(PerMemberA);
                        // The name holds the index into Member_now, and ShowId 140 marks this
                        // source.
                        PerMemberAA.name = i + "";
                        PerMemberAA.transform.GetComponent<PerMemberBT>().ShowId = 140;

                        PerMemberAA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberAA.transform.localScale = new Vector3(1, 1, 1);
                        // Columns sit 92 apart starting at x 52, and rows sit 115 apart starting
                        // at y -60. For example, AddNum 5 gives column 1, row 1, at (144, -175).
                        PerMemberAA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum++;
                    }
                }
            }
        }
        // Content height is 60 + 115 per started row. Five buttons give 60 + 115·2 = 290, and none
        // give 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }
    void SelectBBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        AddNum = 0;
        // Started by name so that tabs A and C can stop it by name. The buttons arrive over later
        // frames.
        StartCoroutine("ShowOtherClan");
    }

    void SelectCBT()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;

        StopCoroutine("ShowOtherClan");
        AddNum = 0;

        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Unlike tab A, this filter uses field 9 and has no case for a higher level with part 2
        // "0". Field 16 "10" excludes a member.
        for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
        {
            if (Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[0] == "5")
            {
                if (Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1] == (GuanLv_JingCheng + 4) + ""
                  || (int.Parse(Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[1]) == GuanLv_JingCheng + 3 && Mainload.Member_Hanmen[i][9].Split('|')[0].Split('@')[2] != "0")
                 )
                {
                    if (Mainload.Member_Hanmen[i][16] != "10")
                    {
                        GameObject PerMemberAA = Instantiate(PerMemberA);
                        PerMemberAA.name = i + "";
                        // ShowId 142 marks Member_Hanmen entries, and the name holds the row
                        // index.
                        PerMemberAA.transform.GetComponent<PerMemberBT>().ShowId = 142;

                        PerMemberAA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberAA.transform.localScale = new Vector3(1, 1, 1);
                        PerMemberAA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                        AddNum++;
                    }
                }
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }
    /// <summary>
    /// Spreads the scan over frames: one ShiJia_Now entry per frame, indexing Member_other with the
    /// same i. Member_other therefore needs at least as many entries as ShiJia_Now.
    /// </summary>
    IEnumerator ShowOtherClan()
    {
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            for (int j = 0; j < Mainload.Member_other[i].Count; j++)
            {
                if (Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[0] == "5")
                {
                    // Same level test as tab C, applied to field 9 of each member in clan i.
                    if (Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[1] == (GuanLv_JingCheng + 4) + ""
                      || (int.Parse(Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[1]) == GuanLv_JingCheng + 3 && Mainload.Member_other[i][j][9].Split('|')[0].Split('@')[2] != "0")
                     )
                    {
                        if (Mainload.Member_other[i][j][16] != "10")
                        {
                            GameObject PerMemberAA = Instantiate(PerMemberA);
                            // The name holds the member index within the clan, and ShijiaIndex
                            // holds the clan index.
                            PerMemberAA.name = j + "";
                            PerMemberAA.transform.GetComponent<PerMemberBT>().ShowId = 141;
                            PerMemberAA.transform.GetComponent<PerMemberBT>().ShijiaIndex = i;

                            PerMemberAA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            PerMemberAA.transform.localScale = new Vector3(1, 1, 1);
                            PerMemberAA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                            AddNum++;
                        }
                    }
                }
            }
            // The content is resized only after the last clan. With an empty ShiJia_Now the loop
            // body never runs and no resize happens here.
            if (i >= Mainload.ShiJia_Now.Count - 1)
            {
                StopCoroutine("ShowOtherClan");
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));
            }
            // Yields one frame per clan, so the grid grows while the player watches.
            yield return null;
        }

    }

    /// <summary>
    /// Receives an index into Member_now. With ShowID 0 it changes the member's records at once,
    /// refreshes PanelA, hides this panel and calls TaskOrder_AddNum. Otherwise it passes the
    /// choice to PanelU.
    /// </summary>
    public void SelectMemberNow(int index)
    {
        if (ShowID == 0)
        {

            // Take a target of 6. Level 5 qualifies, level 6 qualifies only when part 2 is "0",
            // and level 7 never does. The check runs before GuanZhi_Null and GuanZhi_Get, so it
            // sees the values as they were at selection.
            if (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
            (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] == "0"))
            {
                // Two rolls. The first gates any buff at 80 in 100. The second picks type 11 at 80
                // in 100, else type 14. Overall that is about 64% type 11, 16% type 14 and 20%
                // none.
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 11);

                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 14);
                    }
                }
            }
            // A non-"0" part 2 sends parts 1–4 and the name from field 4 to GuanZhi_Null, so the
            // segment needs at least five '@' parts.
            if (Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] != "0")
            {
                string[] Cur_A1 = Mainload.Member_now[index][12].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(Cur_A1[1]), int.Parse(Cur_A1[2]), int.Parse(Cur_A1[3]), int.Parse(Cur_A1[4]), Mainload.Member_now[index][4].Split('|')[0], 2, index);
            }
            // The -1 clan argument marks a Member_now member.
            FormulaData.GuanZhi_Get(GuanLv_JingCheng + 4, GuanIndex_JingCheng, -1, -1, -1, index, true);
            // PanelA is refreshed before this panel hides.
            transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
            gameObject.SetActive(false);

            FormulaData.TaskOrder_AddNum(65, 1);
        }
        else
        {
            // PanelU receives the slot level, clan -1 for Member_now and the member index. The
            // fields are set before it is activated.
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShowID = 0;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().GuanLv_TuiJian = GuanLv_JingCheng;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShijiaIndex_TuiJian = -1;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().MemberIndex_TuiJian = index;
            transform.parent.Find("PanelU").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// shijiaIndex 0 or higher indexes Member_other, and -100 means Member_Hanmen. Other negative
    /// values skip both branches but still reach GuanZhi_Get.
    /// </summary>
    public void SelectMemberOther(int shijiaIndex, int Memberindex)
    {
        if (ShowID == 0)
        {
            if (shijiaIndex >= 0)
            {
                // Same eligibility test as SelectMemberNow, but on field 9 of the clan member.
                if (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
                    (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                        }
                    }
                    // The factor is (roll + 80) / 100, so a roll of 10 gives 0.90. The returned
                    // value is shown in the tip with two decimals.
                    float change = FormulaData.RelaxChangeShiJia(Memberindex, ((float)TrueRandom.GetRanom(40) + 80) / 100f, shijiaIndex, 0);
                    // The tip text replaces "@" with the member's name from field 2 and "$" with
                    // the change.
                    Mainload.Tip_Show.Add(new List<string> { "0", 
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0])
                            .Replace("$",change.ToString("f2")) });
                }
                if (Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] != "0")
                {
                    string[] Cur_A = Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@');
                    FormulaData.GuanZhi_Null(int.Parse(Cur_A[1]), int.Parse(Cur_A[2]), int.Parse(Cur_A[3]), int.Parse(Cur_A[4]), Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0], 2, Memberindex);
                }
            }
            else if (shijiaIndex == -100)
            {
                if (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
                    (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                        }
                    }
                    // Here the change is a roll plus 20, for example 5 + 20 = 25. Its result from
                    // YiBaiNumChange is written back to field 15.
                    float change = TrueRandom.GetRanom(10) + 20;
                    Mainload.Member_Hanmen[Memberindex][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[Memberindex][15], change + "", true);

                    Mainload.Tip_Show.Add(new List<string> { "0", 
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[Memberindex][2].Split('|')[0])
                            .Replace("$",change.ToString("f2")) });
                }
                if (Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] != "0")
                {

                    string[] Cur_B = Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@');
                    FormulaData.GuanZhi_Null(int.Parse(Cur_B[1]), int.Parse(Cur_B[2]), int.Parse(Cur_B[3]), int.Parse(Cur_B[4]), Mainload.Member_Hanmen[Memberindex][2].Split('|')[0], 2, Memberindex);
                }
            }
            // shijiaIndex is passed through, so GuanZhi_Get receives either the clan index or
            // -100.
            FormulaData.GuanZhi_Get(GuanLv_JingCheng + 4, GuanIndex_JingCheng, -1, -1, shijiaIndex, Memberindex, true);
            transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();

            FormulaData.TaskOrder_AddNum(65, 1);
            gameObject.SetActive(false);
        }
        else
        {
            // Same hand-off as SelectMemberNow, but it carries the real clan index or -100.
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShowID = 0;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().GuanLv_TuiJian = GuanLv_JingCheng;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShijiaIndex_TuiJian = shijiaIndex;
            transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().MemberIndex_TuiJian = Memberindex;
            transform.parent.Find("PanelU").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies a pick that was handed to PanelU, using the same indices PanelU was given: -1, a
    /// clan index, or -100. It repeats the ShowID 0 effects but neither hides this panel nor calls
    /// TaskOrder_AddNum.
    /// </summary>
    public void Sucess_Tuijian(int shijiaIndex, int Memberindex)
    {
        if (shijiaIndex == -1)
        {
            // Same level test and buff rolls as SelectMemberNow, on field 12 of Member_now.
            if (int.Parse(Mainload.Member_now[Memberindex][12].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
            (int.Parse(Mainload.Member_now[Memberindex][12].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_now[Memberindex][12].Split('|')[0].Split('@')[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, Memberindex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, Memberindex, 14);
                    }
                }
            }
            if (Mainload.Member_now[Memberindex][12].Split('|')[0].Split('@')[2] != "0")
            {
                string[] Cur_A1 = Mainload.Member_now[Memberindex][12].Split('|')[0].Split('@');
                FormulaData.GuanZhi_Null(int.Parse(Cur_A1[1]), int.Parse(Cur_A1[2]), int.Parse(Cur_A1[3]), int.Parse(Cur_A1[4]), Mainload.Member_now[Memberindex][4].Split('|')[0], 2, Memberindex);
            }
            FormulaData.GuanZhi_Get(GuanLv_JingCheng + 4, GuanIndex_JingCheng, -1, -1, -1, Memberindex, true);
            transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        }
        else
        {
            if (shijiaIndex >= 0)
            {
                if (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
                    (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                        }
                    }
                    // Same factor as in SelectMemberOther: (roll + 80) / 100.
                    float change = FormulaData.RelaxChangeShiJia(Memberindex, ((float)TrueRandom.GetRanom(40) + 80) / 100f, shijiaIndex, 0);
                    Mainload.Tip_Show.Add(new List<string> { "0", 
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0])
                            .Replace("$",change.ToString("f2")) });
                }
                if (Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] != "0")
                {
                    string[] Cur_A = Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@');
                    FormulaData.GuanZhi_Null(int.Parse(Cur_A[1]), int.Parse(Cur_A[2]), int.Parse(Cur_A[3]), int.Parse(Cur_A[4]), Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0], 2, Memberindex);
                }
            }
            else if (shijiaIndex == -100)
            {
                if (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) < GuanLv_JingCheng + 4 ||
                    (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <= GuanLv_JingCheng + 4 && Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
                        }
                    }
                    // Same roll-plus-20 change as in SelectMemberOther, written back to field 15.
                    float change = TrueRandom.GetRanom(10) + 20;
                    Mainload.Member_Hanmen[Memberindex][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[Memberindex][15], change + "", true);

                    Mainload.Tip_Show.Add(new List<string> { "0", 
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[Memberindex][2].Split('|')[0])
                            .Replace("$",change.ToString("f2")) });
                }
                if (Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] != "0")
                {

                    string[] Cur_B = Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@');
                    FormulaData.GuanZhi_Null(int.Parse(Cur_B[1]), int.Parse(Cur_B[2]), int.Parse(Cur_B[3]), int.Parse(Cur_B[4]), Mainload.Member_Hanmen[Memberindex][2].Split('|')[0], 2, Memberindex);
                }
            }
            // Refreshes PanelA after GuanZhi_Get.
            FormulaData.GuanZhi_Get(GuanLv_JingCheng + 4, GuanIndex_JingCheng, -1, -1, shijiaIndex, Memberindex, true);
            transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
        }
    }



    /// <summary>
    /// Only hides the panel; the next OnEnable rebuilds the grid.
    /// </summary>
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
