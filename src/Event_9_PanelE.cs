/*
 * Runs one event panel that, each time it is enabled, picks which family becomes
 * Mainload.ShiJia_king from the candidates in ShijiaIndex_GetKing and rebuilds
 * Mainload.Member_King and Member_King_qu for it. OnEnableData fills ShijiaIndex_Success and
 * MemberIndex_Success, and OnEnableShow then takes one of three paths. For another family with a
 * qualifying member, the conversion runs at once. For the player's family, a candidate grid is
 * shown and the conversion waits for SelectMember. In every other case a family is generated from
 * random data. Both conversion paths copy a lead member first, then relatives found through ID
 * lists, then linked _qu rows, and delete each source row after it is copied; SureBT then hands
 * control to the sibling PanelG.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_9_PanelE : MonoBehaviour
{
    /// <summary>
    /// Candidates that OnEnableData reads on each enable. A non-negative entry indexes
    /// Mainload.ShiJia_Now and is scored by its column 7. An entry of -1 is scored by
    /// Mainload.FamilyData[4]. Any other negative entry is skipped. Nothing in this class fills the
    /// list, so it must be set before the panel is enabled.
    /// </summary>
    public List<int> ShijiaIndex_GetKing;
    /// <summary>
    /// Outcome of the choice, which OnEnableShow branches on. It is -2 when nothing scored above 0
    /// or when the player's family won but had no candidate, -1 when the player's family won, and
    /// otherwise the ShiJia_Now index of the winning family.
    /// </summary>
    int ShijiaIndex_Success;
    /// <summary>
    /// Row of the lead member in Mainload.Member_other[ShijiaIndex_Success]. It stays -1 when the
    /// winning family has no qualifying row, and that sends OnEnableShow to its fallback branch
    /// even though ShijiaIndex_Success is non-negative.
    /// </summary>
    int MemberIndex_Success;
    /// <summary>
    /// Prefab for the single portrait placed under ShowA/MemberShow. It is instantiated by the
    /// other-family branch, the fallback branch and SelectMember.
    /// </summary>
    GameObject PerLiHuiBigA;
    /// <summary>
    /// Prefab for the candidate buttons in the ShowB grid, which only the player's-family branch
    /// builds.
    /// </summary>
    GameObject PerMemberBTA;
    /// <summary>
    /// The prefabs are loaded here rather than in Start because Unity calls Awake before the first
    /// OnEnable but calls Start after it, and OnEnableShow already instantiates them on the first
    /// activation. A missing resource yields null and only fails later at Instantiate. An asset
    /// that is not a GameObject makes the cast throw.
    /// </summary>
    private void Awake()
    {
        PerLiHuiBigA = (GameObject)Resources.Load("PerLiHuiBig");
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    /// <summary>
    /// Runs once, after the first OnEnable has already written the branch texts. Adding the
    /// listener here rather than in OnEnable keeps SureBT from being registered again each time the
    /// panel is re-enabled.
    /// </summary>
    void Start()
    {
        transform.Find("ShowA").Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    /// <summary>
    /// The order is required: OnEnableShow only reads the two index fields that OnEnableData sets.
    /// Every activation is a fresh run of the whole event against the current Mainload data, not a
    /// redisplay of an earlier result.
    /// </summary>
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    /// <summary>
    /// Sets the two labels that do not depend on the outcome. They use the same SetData[4] column
    /// of AllText.Text_UIA as every other text on this panel.
    /// </summary>
    void initShow()
    {
        transform.Find("ShowB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[507][Mainload.SetData[4]];
        transform.Find("ShowA").Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    /// <summary>
    /// Keeps the candidate with the highest score. Example: with ShijiaIndex_GetKing = [2, -1, 5],
    /// ShiJia_Now[2][7] = "30", FamilyData[4] = "45" and ShiJia_Now[5][7] = "45", entry 2 wins
    /// first, then -1 wins at 45. Entry 5 only ties, so -1 is kept and MemberIndex_Success is left
    /// at -1.
    /// </summary>
    void OnEnableData()
    {
        // A start of 0 with a strict < means a candidate scoring 0 or less is never chosen, and on
        // a tie the earlier entry keeps the win.
        float OldValue = 0;
        // Both indexes are reset on every call, so the result of an earlier activation cannot
        // carry into this one.
        ShijiaIndex_Success = -2;
        MemberIndex_Success = -1;
        for (int q = 0; q < ShijiaIndex_GetKing.Count; q++)
        {
            if (ShijiaIndex_GetKing[q] >= 0)
            {
                if (OldValue < float.Parse(Mainload.ShiJia_Now[ShijiaIndex_GetKing[q]][7]))
                {
                    OldValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex_GetKing[q]][7]);
                    ShijiaIndex_Success = ShijiaIndex_GetKing[q];
                }
            }
            else if (ShijiaIndex_GetKing[q] == -1)
            {
                // The player's family is scored from FamilyData[4] instead of a ShiJia_Now row,
                // under the same strict comparison.
                if (OldValue < float.Parse(Mainload.FamilyData[4]))
                {
                    OldValue = float.Parse(Mainload.FamilyData[4]);
                    ShijiaIndex_Success = ShijiaIndex_GetKing[q];
                }
            }
        }
        // Takes the first row of the winning family, in list order, that passes both tests, then
        // returns at once. If no row passes, MemberIndex_Success stays -1.
        if (ShijiaIndex_Success >= 0)
        {
            for (int q = 0; q < Mainload.Member_other[ShijiaIndex_Success].Count; q++)
            {
                // Column 3 is parsed as an integer and must reach OldFenjie[1]. Then the fifth '|'
                // segment of column 2 must be exactly "1". A row that passes the first test but
                // has fewer than five segments in column 2 makes Split(...)[4] throw.
                if (int.Parse(Mainload.Member_other[ShijiaIndex_Success][q][3]) >= Mainload.OldFenjie[1])
                {
                    if (Mainload.Member_other[ShijiaIndex_Success][q][2].Split('|')[4] == "1")
                    {
                        MemberIndex_Success = q;
                        return;
                    }
                }
            }
        }
        else if (ShijiaIndex_Success == -1)
        {
            // If no member of the player's family could be offered as a candidate, a random
            // family is founded instead.
            bool HasCandidate = false;
            // This filter (column 6 at or above OldFenjie[1], and column 15 equal to "0" or "16")
            // is the same one the ShowB grid uses in OnEnableShow. The two must stay identical, or
            // the player's family could be chosen and then show an empty grid.
            for (int q = 0; q < Mainload.Member_now.Count; q++)
            {
                if (int.Parse(Mainload.Member_now[q][6]) >= Mainload.OldFenjie[1] && (Mainload.Member_now[q][15] == "0" || Mainload.Member_now[q][15] == "16"))
                {
                    HasCandidate = true;
                }
            }
            if (!HasCandidate)
            {
                // Demoting to -2 sends OnEnableShow to its fallback branch instead of the
                // candidate grid.
                ShijiaIndex_Success = -2;
            }
        }
    }
    /// <summary>
    /// Dispatches on the two indexes. (&gt;=0, &gt;=0) converts the winning family's lead member.
    /// -1 shows the player's grid. Everything else builds a generated family, including -2 and a
    /// winning family with MemberIndex_Success still -1. Each branch sets FamilyData[9] and column
    /// 9 of every ShiJia_Now row, and appends one entry per family to NewCreateShijia.
    /// </summary>
    void OnEnableShow()
    {
        if (ShijiaIndex_Success >= 0 && MemberIndex_Success >= 0)
        {
            //更改家族状态
            string[] ShijiaGuanXi = Mainload.ShiJia_Now[ShijiaIndex_Success][8].Split('|');
            // Rebuilds column 8 of the winning family, dropping entries whose first '@' part is
            // "-2", then appends the winner's own index with 100. For column 8 "3@40|-2@10|7@5"
            // and index 5 the result is "3@40|7@5|5@100". The text "null" doubles as the empty
            // marker, so a column 8 of "null" also yields just "5@100".
            string ToShijia = "null";
            for (int q = 0; q < ShijiaGuanXi.Length; q++)
            {
                if (ShijiaGuanXi[q].Split('@')[0] != "-2")
                {
                    if (ToShijia == "null") { ToShijia = ShijiaGuanXi[q]; }
                    else { ToShijia = ToShijia + "|" + ShijiaGuanXi[q]; }
                }
            }
            if (ToShijia == "null")
            {
                ToShijia = ShijiaIndex_Success.ToString() + "@100";
            }
            else
            {
                ToShijia = ToShijia + "|" + ShijiaIndex_Success.ToString() + "@100";
            }
            // Title 508 is shared with SelectMember, the other path that ends with a converted
            // lead member.
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[508][Mainload.SetData[4]];
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);
            // The displayed name is the first '|' segment of the lead row's column 2. It is read
            // here, before the row is deleted at the end of this branch.
            transform.Find("ShowA").Find("MemberName").GetComponent<Text>().text = Mainload.Member_other[ShijiaIndex_Success][MemberIndex_Success][2].Split('|')[0];
            transform.Find("ShowA").Find("ShijiaName").GetComponent<Text>().text = AllText.Text_UIA[509][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_Success, false));
            List<string> MemberData_x = new List<string>();
            // The new ShiJia_king row has six entries: the family's column 1; the
            // KingTongZhiForJun value for the first '|' segment of KingCityData_now[0]; the
            // family's column 3; a random draw plus 5; "null"; and ToShijia. SelectMember and the
            // fallback branch build the same six-entry shape from other sources.
            MemberData_x.Add(Mainload.ShiJia_Now[ShijiaIndex_Success][1]);
            MemberData_x.Add(FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])) + "");
            MemberData_x.Add(Mainload.ShiJia_Now[ShijiaIndex_Success][3]);
            MemberData_x.Add((TrueRandom.GetRanom(5) + 5) + "");
            MemberData_x.Add("null");
            MemberData_x.Add(ToShijia);
            Mainload.ShiJia_king = MemberData_x;
            // The winner's index is passed here, -1 in SelectMember and -100 for a generated
            // family. These are the same values each path hands to GetShijiaName for the family
            // label.
            FormuAct.ShijiaRelax_King_Other(ShijiaIndex_Success);
            Mainload.FamilyData[9] = "0";
            // Both lists are replaced with empty ones before any converter appends, so afterwards
            // they hold only rows from this event.
            Mainload.Member_King = new List<List<string>>();
            Mainload.Member_King_qu = new List<List<string>>();
            // Column 9 becomes "1" only for the winning family and "0" for all others.
            // NewCreateShijia is appended to and never cleared here, gaining one "<column 5>|<row
            // index>" entry per family on each run.
            for (int q = 0; q < Mainload.ShiJia_Now.Count; q++)
            {
                if (q == ShijiaIndex_Success)
                {
                    Mainload.ShiJia_Now[q][9] = "1";
                }
                else
                {
                    Mainload.ShiJia_Now[q][9] = "0";
                }
                Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[q][5] + "|" + q.ToString());
            }
            // The lead member is copied first but deleted only at the very end. The relative scan
            // below starts at MemberIndex_Success, and the _qu scan keeps reading that row's ID
            // through the same index.
            MemberOthertToMemberKing(ShijiaIndex_Success, MemberIndex_Success);
            // Unity defers Destroy to the end of the frame, so childCount and GetChild(q) stay
            // stable while this loop walks the old children.
            for (int q = 0; q < transform.Find("ShowA").Find("MemberShow").childCount; q++)
            {
                Destroy(transform.Find("ShowA").Find("MemberShow").GetChild(q).gameObject);
            }
            // One portrait replaces the old ones. Scale and local position are set after SetParent
            // so the instance sits at the container's origin at unit size.
            GameObject TempObj = GameObject.Instantiate(PerLiHuiBigA);
            TempObj.name = "0";
            TempObj.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
            TempObj.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
            TempObj.transform.SetParent(transform.Find("ShowA").Find("MemberShow"));
            TempObj.transform.localScale = new Vector3(1f, 1f, 1f);
            TempObj.transform.localPosition = new Vector3(0, 0, 0);
            // TiaoQinNameList holds the IDs in the lead row's column 14. TiaoQinNameList_B grows
            // during the scan with the column 14 IDs of every row that gets moved, so the chain
            // continues through rows moved by either list.
            List<string> TiaoQinNameList = new List<string>();
            List<string> TiaoQinNameList_B = new List<string>();
            if (Mainload.Member_other[ShijiaIndex_Success][MemberIndex_Success][14] != "null")
            {
                var TiaoQinList = Mainload.Member_other[ShijiaIndex_Success][MemberIndex_Success][14].Split('|');
                for (int q = 0; q < TiaoQinList.Length; q++)
                {
                    TiaoQinNameList.Add(TiaoQinList[q]);
                }
            }
            // The scan runs forward only, from the lead row onward. A listed ID whose row lies
            // before the lead row is not moved. An ID added to TiaoQinNameList_B is only caught if
            // its row comes after the row that added it. A row in both lists goes through the A
            // converter.
            for (int q = MemberIndex_Success; q < Mainload.Member_other[ShijiaIndex_Success].Count; q++)
            {
                if (TiaoQinNameList.Contains(Mainload.Member_other[ShijiaIndex_Success][q][0]) || TiaoQinNameList_B.Contains(Mainload.Member_other[ShijiaIndex_Success][q][0]))
                {
                    if (Mainload.Member_other[ShijiaIndex_Success][q][14] != "null")
                    {
                        var TiaoQinList = Mainload.Member_other[ShijiaIndex_Success][q][14].Split('|');
                        for (int w = 0; w < TiaoQinList.Length; w++)
                        {
                            TiaoQinNameList_B.Add(TiaoQinList[w]);
                        }
                    }
                    if (TiaoQinNameList.Contains(Mainload.Member_other[ShijiaIndex_Success][q][0]))
                    {
                        MemberOtherToMemberKingA(ShijiaIndex_Success, q);
                    }
                    else
                    {
                        MemberOtherToMemberKingB(ShijiaIndex_Success, q);
                    }
                    // Deleting row q shifts the next row into q, so q is stepped back to examine
                    // that row on the next pass.
                    FormulaData.Member_Other_Delete(ShijiaIndex_Success, q);
                    q = q - 1;
                }
            }
            // Each _qu row is linked by the tenth '|' segment of its column 2. A link to the lead
            // member goes to HF, a link to a TiaoQinNameList ID goes to A, and a link to a
            // TiaoQinNameList_B ID goes to B; the first match wins and unlinked rows stay.
            for (int q = 0; q < Mainload.Member_Other_qu[ShijiaIndex_Success].Count; q++)
            {
                if (Mainload.Member_other[ShijiaIndex_Success][MemberIndex_Success][0] == Mainload.Member_Other_qu[ShijiaIndex_Success][q][2].Split('|')[9])
                {
                    MemberOtherQuToMemberKingQuHF(ShijiaIndex_Success, q);
                    FormulaData.Member_OtherQu_Delete(ShijiaIndex_Success, q);
                    q = q - 1;
                }
                else if (TiaoQinNameList.Contains(Mainload.Member_Other_qu[ShijiaIndex_Success][q][2].Split('|')[9]))
                {
                    MemberOtherQuToMemberKingQuA(ShijiaIndex_Success, q);
                    FormulaData.Member_OtherQu_Delete(ShijiaIndex_Success, q);
                    q = q - 1;
                }
                else if (TiaoQinNameList_B.Contains(Mainload.Member_Other_qu[ShijiaIndex_Success][q][2].Split('|')[9]))
                {
                    MemberOtherQuToMemberKingQuB(ShijiaIndex_Success, q);
                    FormulaData.Member_OtherQu_Delete(ShijiaIndex_Success, q);
                    q = q - 1;
                }
            }
            // The lead row is removed last, after every step that reads it by index.
            FormulaData.Member_Other_Delete(ShijiaIndex_Success, MemberIndex_Success);
        }
        else if (ShijiaIndex_Success == -1)
        {
            // Nothing moves in this branch; the conversion waits for SelectMember. FamilyData[9]
            // is "1" only here, and no ShiJia_Now row gets column 9 set to "1".
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[510][Mainload.SetData[4]];
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);
            Mainload.FamilyData[9] = "1";
            for (int q = 0; q < Mainload.ShiJia_Now.Count; q++)
            {
                Mainload.ShiJia_Now[q][9] = "0";
                Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[q][5] + "|" + q.ToString());
            }
            // Old candidate buttons are cleared the same deferred way before the grid is rebuilt.
            for (int q = 0; q < transform.Find("ShowB").Find("AllMember").Find("Viewport").Find("Content").childCount; q++)
            {
                Destroy(transform.Find("ShowB").Find("AllMember").Find("Viewport").Find("Content").GetChild(q).gameObject);
            }
            int Index = 0;
            // Index counts only the buttons actually created, so filtered-out members leave no
            // gaps in the grid.
            for (int q = 0; q < Mainload.Member_now.Count; q++)
            {
                if (int.Parse(Mainload.Member_now[q][6]) >= Mainload.OldFenjie[1])
                {
                    if (Mainload.Member_now[q][15] == "0" || Mainload.Member_now[q][15] == "16")
                    {
                        GameObject TempObj = GameObject.Instantiate(PerMemberBTA);
                        // Each button is named with the member's row index in Member_now, not its
                        // grid position. That is the same kind of index SelectMember takes.
                        TempObj.name = q.ToString();
                        TempObj.transform.GetComponent<PerMemberBT>().ShowId = 114;
                        TempObj.transform.SetParent(transform.Find("ShowB").Find("AllMember").Find("Viewport").Find("Content"));
                        TempObj.transform.localScale = new Vector3(1f, 1f, 1f);
                        // The grid has four columns, 92 units apart, with rows 115 units apart.
                        // For Index 5 the column is 5 % 4 = 1 and the row is floor(1.25) = 1,
                        // giving local position (144, -180).
                        TempObj.transform.localPosition = new Vector3(52 + 92 * (Index % 4), -65 - 115 * (Mathf.FloorToInt(Index / 4f)), 0);
                        Index = Index + 1;
                    }
                }
            }
            // The content height covers whole rows. Five buttons give 65 + 115 * ceil(1.25) = 295,
            // and no buttons give 65.
            transform.Find("ShowB").Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * (Mathf.CeilToInt(Index / 4f)));
        }
        else
        {
            // Reached for -2 and for a winning family without a qualifying member. The generated
            // family is identified as -100 in the ShijiaRelax_King_Other and GetShijiaName calls.
            Mainload.FamilyData[9] = "0";
            //随机产生一个家族，家族成员为随机数据
            for (int q = 0; q < Mainload.ShiJia_Now.Count; q++)
            {
                Mainload.ShiJia_Now[q][9] = "0";
                Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[q][5] + "|" + q.ToString());
            }
            transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[511][Mainload.SetData[4]];
            // Same six-entry ShiJia_king shape, here holding a surname from RandName, the
            // KingTongZhiForJun value, a fixed "0" where the other paths put column 3 or "100", a
            // random draw plus 5 and two "null" entries.
            List<string> ShiJiaData_x = new List<string>();
            ShiJiaData_x.Add(RandName.GetXingShiOnly());
            ShiJiaData_x.Add(FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])) + "");
            ShiJiaData_x.Add("0");
            ShiJiaData_x.Add((TrueRandom.GetRanom(5) + 5) + "");
            ShiJiaData_x.Add("null");
            ShiJiaData_x.Add("null");
            Mainload.ShiJia_king = ShiJiaData_x;
            FormuAct.ShijiaRelax_King_Other(-100);
            Mainload.Member_King = new List<List<string>>();
            Mainload.Member_King_qu = new List<List<string>>();
            {
                {
                    // Three members are generated. Each gets a first argument of a random draw
                    // plus 40, and only the first call passes "1" as its last argument.
                    int NumA = 3;
                    for (int q = 0; q < NumA; q++)
                    {
                        if (q == 0)
                        {
                            FormulaData.New_MemberKing(TrueRandom.GetRanom(20) + 40, "null", "null", "1");
                        }
                        else
                        {
                            FormulaData.New_MemberKing(TrueRandom.GetRanom(20) + 40, "null", "null", "0");
                        }
                    }
                }
                transform.Find("ShowA").gameObject.SetActive(true);
                transform.Find("ShowB").gameObject.SetActive(false);
                // This reads Member_King[0] from the list emptied just above, so it depends on the
                // New_MemberKing calls having appended to Member_King. The first generated member
                // is the one named.
                transform.Find("ShowA").Find("MemberName").GetComponent<Text>().text = Mainload.Member_King[0][2].Split('|')[0];
                transform.Find("ShowA").Find("ShijiaName").GetComponent<Text>().text = AllText.Text_UIA[509][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-100, false));
                for (int q = 0; q < transform.Find("ShowA").Find("MemberShow").childCount; q++)
                {
                    Destroy(transform.Find("ShowA").Find("MemberShow").GetChild(q).gameObject);
                }
                // Same single portrait as the other-family branch, placed after the old ones are
                // destroyed.
                GameObject TempObj = GameObject.Instantiate(PerLiHuiBigA);
                TempObj.name = "0";
                TempObj.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
                TempObj.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
                TempObj.transform.SetParent(transform.Find("ShowA").Find("MemberShow"));
                TempObj.transform.localScale = new Vector3(1f, 1f, 1f);
                TempObj.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }
    /// <summary>
    /// Finishes the player's-family path for row MemberIndex of Member_now. It rebuilds ShiJia_king
    /// from FamilyData and resolves or queues event 84. It then copies the member and the relatives
    /// reached through column 2 ID lists into Member_King and moves linked Member_qu rows into
    /// Member_King_qu. Deletions happen last, in separate passes, so every index and ID lookup runs
    /// against unchanged lists.
    /// </summary>
    public void SelectMember(int MemberIndex)
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[508][Mainload.SetData[4]];
        transform.Find("ShowA").gameObject.SetActive(true);
        transform.Find("ShowB").gameObject.SetActive(false);
        transform.Find("ShowA").Find("MemberName").GetComponent<Text>().text = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        transform.Find("ShowA").Find("ShijiaName").GetComponent<Text>().text = AllText.Text_UIA[509][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(-1, false));
        List<string> MemberData_x = new List<string>();
        // ShiJia_king takes FamilyData[1] as the family name entry and a fixed "100" in the third
        // slot. Its last slot is "null", where the other-family path stores ToShijia.
        MemberData_x.Add(Mainload.FamilyData[1]);
        MemberData_x.Add(FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])) + "");
        MemberData_x.Add("100");
        MemberData_x.Add((TrueRandom.GetRanom(5) + 5) + "");
        MemberData_x.Add("null");
        MemberData_x.Add("null");
        Mainload.ShiJia_king = MemberData_x;
        FormuAct.ShijiaRelax_King_Other(-1);
        Mainload.Member_King = new List<List<string>>();
        Mainload.Member_King_qu = new List<List<string>>();
        // Event 84 is handled immediately through CreateMemberEvent when
        // AllShiJiaEvent_Auto[84][5] is among ZuZhangJueCeID_now. Otherwise an entry whose first
        // element is "20" and whose text starts with "84" is queued in Event_now.
        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[84][5]))
        {
            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(84, -1, 0, -1, -1, 0, -1, "null");
        }
        else
        {
            Mainload.Event_now.Add(new List<string> { "20", "84" + "|" + "0" + "|" + "null" + "|" + "null" + "|" + "0" });
        }
        // The chosen member is copied while MemberIndex still points at it. It is deleted only on
        // the last line.
        MemberNowToMemberKing(MemberIndex);
        for (int q = 0; q < transform.Find("ShowA").Find("MemberShow").childCount; q++)
        {
            Destroy(transform.Find("ShowA").Find("MemberShow").GetChild(q).gameObject);
        }
        GameObject TempObj = GameObject.Instantiate(PerLiHuiBigA);
        TempObj.name = "0";
        TempObj.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
        TempObj.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        TempObj.transform.SetParent(transform.Find("ShowA").Find("MemberShow"));
        TempObj.transform.localScale = new Vector3(1f, 1f, 1f);
        TempObj.transform.localPosition = new Vector3(0, 0, 0);

        // Unlike the other-family path, the ID list here comes from column 2 of a Member_now row.
        List<string> TiaoQinNameList = new List<string>();
        List<string> TiaoQinNameList_B = new List<string>();
        if (Mainload.Member_now[MemberIndex][2] != "null")
        {
            var TiaoQinList = Mainload.Member_now[MemberIndex][2].Split('|');
            for (int q = 0; q < TiaoQinList.Length; q++)
            {
                TiaoQinNameList.Add(TiaoQinList[q]);
            }
        }
        // Same forward-only scan as the other-family path. The A converter receives the chosen
        // member's ID as its FuMuID argument.
        for (int q = MemberIndex; q < Mainload.Member_now.Count; q++)
        {
            if (TiaoQinNameList.Contains(Mainload.Member_now[q][0]) || TiaoQinNameList_B.Contains(Mainload.Member_now[q][0]))
            {
                if (Mainload.Member_now[q][2] != "null")
                {
                    var TiaoQinList = Mainload.Member_now[q][2].Split('|');
                    for (int w = 0; w < TiaoQinList.Length; w++)
                    {
                        TiaoQinNameList_B.Add(TiaoQinList[w]);
                    }
                }
                if (TiaoQinNameList.Contains(Mainload.Member_now[q][0]))
                {
                    MemberNowToMemberKingA(q, Mainload.Member_now[MemberIndex][0]);
                }
                else
                {
                    // For a row reached only through TiaoQinNameList_B, the parent ID is the ID of
                    // the first Member_now row, in list order, whose column 2 lists this row's ID,
                    // or "null" if none does. Setting w to 1000000 ends the outer loop once break
                    // leaves the foreach. If row C has column 2 "G1|G2" and no earlier row lists
                    // G2, row G2 gets "C".
                    string FuMuID = "null";
                    for (int w = 0; w < Mainload.Member_now.Count; w++)
                    {
                        if (Mainload.Member_now[w][2] != "null")
                        {
                            string[] TiaoQinList = Mainload.Member_now[w][2].Split('|');
                            foreach (string ChildID in TiaoQinList)
                            {
                                if (ChildID == Mainload.Member_now[q][0])
                                {
                                    FuMuID = Mainload.Member_now[w][0];
                                    w = 1000000;
                                    break;
                                }
                            }
                        }
                    }
                    MemberNowToMemberKingB(q, FuMuID);
                }
            }
        }
        // Rows are deleted in a second pass, not inside the first loop, so the parent search above
        // still sees every row. This pass deletes every row from MemberIndex on whose ID is in
        // either list as the lists stand after the first loop.
        for (int q = MemberIndex; q < Mainload.Member_now.Count; q++)
        {
            if (TiaoQinNameList.Contains(Mainload.Member_now[q][0]) || TiaoQinNameList_B.Contains(Mainload.Member_now[q][0]))
            {
                FormulaData.Member_now_Delete(q, true);
                q = q - 1;
            }
        }
        // Same linking rules as the other-family _qu scan. Member_now[MemberIndex] still holds the
        // chosen member here as long as its own ID is in neither list, because only rows matching
        // the lists were deleted.
        for (int q = 0; q < Mainload.Member_qu.Count; q++)
        {
            if (Mainload.Member_now[MemberIndex][0] == Mainload.Member_qu[q][2].Split('|')[9])
            {
                MemberQuToMemberKingQuHF(q);
                FormulaData.Member_qu_Delete(q);
                q = q - 1;
            }
            else if (TiaoQinNameList.Contains(Mainload.Member_qu[q][2].Split('|')[9]))
            {
                MemberQuToMemberKingQuA(q);
                FormulaData.Member_qu_Delete(q);
                q = q - 1;
            }
            else if (TiaoQinNameList_B.Contains(Mainload.Member_qu[q][2].Split('|')[9]))
            {
                MemberQuToMemberKingQuB(q);
                FormulaData.Member_qu_Delete(q);
                q = q - 1;
            }
        }
        // The chosen member's row goes last, after every read through MemberIndex.
        FormulaData.Member_now_Delete(MemberIndex, true);
    }
    /// <summary>
    /// Activates the sibling PanelG and deactivates this panel. The next activation runs OnEnable,
    /// and with it the whole event, again.
    /// </summary>
    void SureBT()
    {
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds the 31-entry Member_King row for the chosen player-family member. Positions 0 and 1
    /// copy columns 0 and 1, position 2 is a rebuilt name string, and positions 3 to 7 copy columns
    /// 6 to 10. Later positions take columns 25, 2, 16, 20, 21, 26, 27, 31, 33, 36 and 23, with
    /// fixed values in between.
    /// </summary>
    void MemberNowToMemberKing(int memberIndex)
    {
        // Column 0 of every WangGData_now row is cleared. Only the two lead-member converters do
        // this; the relative converters leave WangGData_now alone.
        for (int q=0;q<Mainload.WangGData_now.Count;q++)
        {
            Mainload.WangGData_now[q][0] = "null";
        }
        // In every player-family converter the third argument is -1; the other-family converters
        // pass the family index. The fourth argument is 0 for member rows and 1 for _qu rows.
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, memberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = "null";        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        // The first two '@' parts, 6 and 5, match the AllShenFenData[6][5] lookup at the end.
        // Every converter in this class pairs its map string with its level lookup this way.
        string _MapIndex = "6@5@0@-1@-1|0";
        _ID = Mainload.Member_now[memberIndex][0];
        _Name = Mainload.Member_now[memberIndex][1];
        string[] Temp = Mainload.Member_now[memberIndex][4].Split('|');
        // With column 4 "n0|n1|...|n9" and column 5 "f5", this gives
        // "n0|n9|n2|n3|n4|n5|n6|n7|f5|null". Segments 1 and 8 are left out, and "null" fills the
        // last slot that the relative converters use for a parent ID.
        _NameB = Temp[0] + "|" + Temp[9] + "|" + Temp[2] + "|" + Temp[3] + "|" + Temp[4] + "|" + Temp[5] + "|" + Temp[6] + "|" + Temp[7] + "|" + Mainload.Member_now[memberIndex][5] + "|null";
        _Sex = Mainload.Member_now[memberIndex][6];           //为女性则不能继承
        _Father = Mainload.Member_now[memberIndex][7];
        _Mother = Mainload.Member_now[memberIndex][8];
        _HusbandWife = Mainload.Member_now[memberIndex][9];
        _TiaoQin = Mainload.Member_now[memberIndex][10];
        _hp = Mainload.Member_now[memberIndex][25];         // 生命
        _FuMuID = Mainload.Member_now[memberIndex][2];        //父母ID
        // The Member_now converters put a fixed "100" at position 14, where the Member_other
        // converters copy column 15.
        _HP_T = "100";    //生命(最高)Old
        _DF = Mainload.Member_now[memberIndex][16];             //抵抗值
        _WZVision = Mainload.Member_now[memberIndex][20];   //外貌值Old     
        _CZBool = Mainload.Member_now[memberIndex][21];     //是否为初阵
        _BestValue = Mainload.Member_now[memberIndex][26];    //忠诚度Old
        _ZhiTangLuckValue = Mainload.Member_now[memberIndex][27];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_now[memberIndex][31];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_now[memberIndex][33];

        _JuQing = Mainload.Member_now[memberIndex][36];          //族人剧情
        _LYDes = Mainload.Member_now[memberIndex][23];
        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        // Position 8 is a fresh random draw plus 60 for each converted member, not a value carried
        // over from the source row.
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        // Position 27 takes the ninth '|' segment of column 4, which the rebuilt name at position
        // 2 leaves out.
        WangGData_x.Add(Temp[8]);
        WangGData_x.Add("6");        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        // XunXingEnd and the FamilyLvSW level call run only after the row has been appended.
        Mainload.Member_King.Add(WangGData_x);
        FormuAct.XunXingEnd();
        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]));
    }
    /// <summary>
    /// Other-family counterpart for the lead member. Column 2 is copied whole instead of rebuilt,
    /// and the values come from the Member_other layout (columns 12, 14, 15, 17, 19 to 22, 24, 25,
    /// 27, 29 and 31). The level call is ShijiaOtherLvSW on that family instead of FamilyLvSW.
    /// </summary>
    void MemberOthertToMemberKing(int ShijiaIndex, int memberIndex)
    {
        for (int q = 0; q < Mainload.WangGData_now.Count; q++)
        {
            Mainload.WangGData_now[q][0] = "null";
        }
        // The family index goes where the player-family converters pass -1.
        FormulaData.MemberDataChangeForState(0,1, ShijiaIndex, 0, memberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = "null";        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        string _map = "6";
        string _MapIndex = "6@5@0@-1@-1|0";
        string _ActNum = "100";
        _ID = Mainload.Member_other[ShijiaIndex][memberIndex][0];
        _Name = Mainload.Member_other[ShijiaIndex][memberIndex][1];
        // Because the name string is copied unchanged, its fifth segment is the one OnEnableData
        // required to be "1".
        _NameB = Mainload.Member_other[ShijiaIndex][memberIndex][2];
        _Sex = Mainload.Member_other[ShijiaIndex][memberIndex][3];           //为女性则不能继承
        _Father = Mainload.Member_other[ShijiaIndex][memberIndex][4];
        _Mother = Mainload.Member_other[ShijiaIndex][memberIndex][5];
        _HusbandWife = Mainload.Member_other[ShijiaIndex][memberIndex][6];
        _TiaoQin = Mainload.Member_other[ShijiaIndex][memberIndex][7];
        _hp = Mainload.Member_other[ShijiaIndex][memberIndex][12];      // 生命
        _FuMuID = Mainload.Member_other[ShijiaIndex][memberIndex][14];     //父母ID
        _HP_T = Mainload.Member_other[ShijiaIndex][memberIndex][15];    //生命(最高)Old
        _DF = Mainload.Member_other[ShijiaIndex][memberIndex][17];             //抵抗值
        _WZVision = Mainload.Member_other[ShijiaIndex][memberIndex][19];   //外貌值Old     
        _CZBool = Mainload.Member_other[ShijiaIndex][memberIndex][20];     //是否为初阵
        _BestValue = Mainload.Member_other[ShijiaIndex][memberIndex][21];    //忠诚度
        _ZhiTangLuckValue = Mainload.Member_other[ShijiaIndex][memberIndex][22];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_other[ShijiaIndex][memberIndex][24];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_other[ShijiaIndex][memberIndex][25];

        _JuQing = Mainload.Member_other[ShijiaIndex][memberIndex][27];          //族人剧情
        _LYDes = Mainload.Member_other[ShijiaIndex][memberIndex][29];
        // Column 31 fills position 27, the slot where the player version stores a name segment.
        _ActNum = Mainload.Member_other[ShijiaIndex][memberIndex][31];

        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        WangGData_x.Add(_ActNum);
        WangGData_x.Add(_map);        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        Mainload.Member_King.Add(WangGData_x);
        FormuAct.XunXingEnd();
        // Level lookup at AllShenFenData[6][5], matching the 6@5 map string, applied to this
        // family.
        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]), ShijiaIndex);
    }
    /// <summary>
    /// Converts a relative from the first ID list of the chosen player-family member. The FuMuID
    /// argument reaches the row only as the last segment of position 2, since _FuMuID is reassigned
    /// from column 2 before the row is built. The fifth segment of column 4 picks the placement:
    /// "0" gives 6@3 and "1" gives 6@4, each with the matching FamilyLvSW call. Any other value
    /// leaves _MapIndex "null" and makes no level call.
    /// </summary>
    void MemberNowToMemberKingA(int MemberIndex, string FuMuID)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = FuMuID;        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        string _map = "6";
        string _MapIndex = "null";
        _ID = Mainload.Member_now[MemberIndex][0];
        _Name = Mainload.Member_now[MemberIndex][1];
        string[] Temp = Mainload.Member_now[MemberIndex][4].Split('|');
        // Same rebuild as for the chosen member, except the last segment holds FuMuID instead of
        // "null".
        _NameB = Temp[0] + "|" + Temp[9] + "|" + Temp[2] + "|" + Temp[3] + "|" + Temp[4] + "|" + Temp[5] + "|" + Temp[6] + "|" + Temp[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        _Sex = Mainload.Member_now[MemberIndex][6];           //为女性则不能继承
        _Father = Mainload.Member_now[MemberIndex][7];
        _Mother = Mainload.Member_now[MemberIndex][8];
        _HusbandWife = Mainload.Member_now[MemberIndex][9];
        _TiaoQin = Mainload.Member_now[MemberIndex][10];
        _hp = Mainload.Member_now[MemberIndex][25];         // 生命
        _FuMuID = Mainload.Member_now[MemberIndex][2];        //父母ID
        _HP_T = "100";    //生命(最高)Old
        _DF = Mainload.Member_now[MemberIndex][16];             //抵抗值
        _WZVision = Mainload.Member_now[MemberIndex][20];   //外貌值Old     
        _CZBool = Mainload.Member_now[MemberIndex][21];     //是否为初阵
        _BestValue = Mainload.Member_now[MemberIndex][26];    //忠诚度Old
        _ZhiTangLuckValue = Mainload.Member_now[MemberIndex][27];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_now[MemberIndex][31];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_now[MemberIndex][33];

        _JuQing = Mainload.Member_now[MemberIndex][36];          //族人剧情
        _LYDes = Mainload.Member_now[MemberIndex][23];
        if (Temp[4] == "0")
        {
            _MapIndex = "6@3@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]));
        }
        else if (Temp[4] == "1")
        {
            _MapIndex = "6@4@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]));
        }
        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        WangGData_x.Add(Temp[8]);
        WangGData_x.Add(_map);        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        // No WangGData_now reset and no XunXingEnd here; those run only for lead members.
        Mainload.Member_King.Add(WangGData_x);
    }
    /// <summary>
    /// Same as the A converter, but for relatives reached through TiaoQinNameList_B. The placements
    /// are 6@0 for "0" and 6@1 for "1", with the matching AllShenFenData[6][0] or [6][1] level
    /// call. FuMuID is the parent found by the search in SelectMember, or "null".
    /// </summary>
    void MemberNowToMemberKingB(int MemberIndex, string FuMuID)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = FuMuID;        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        string _map = "6";
        string _MapIndex = "null";
        _ID = Mainload.Member_now[MemberIndex][0];
        _Name = Mainload.Member_now[MemberIndex][1];
        string[] Temp = Mainload.Member_now[MemberIndex][4].Split('|');
        _NameB = Temp[0] + "|" + Temp[9] + "|" + Temp[2] + "|" + Temp[3] + "|" + Temp[4] + "|" + Temp[5] + "|" + Temp[6] + "|" + Temp[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        _Sex = Mainload.Member_now[MemberIndex][6];           //为女性则不能继承
        _Father = Mainload.Member_now[MemberIndex][7];
        _Mother = Mainload.Member_now[MemberIndex][8];
        _HusbandWife = Mainload.Member_now[MemberIndex][9];
        _TiaoQin = Mainload.Member_now[MemberIndex][10];
        _hp = Mainload.Member_now[MemberIndex][25];         // 生命
        _FuMuID = Mainload.Member_now[MemberIndex][2];        //父母ID
        _HP_T = "100";    //生命(最高)Old
        _DF = Mainload.Member_now[MemberIndex][16];             //抵抗值
        _WZVision = Mainload.Member_now[MemberIndex][20];   //外貌值Old     
        _CZBool = Mainload.Member_now[MemberIndex][21];     //是否为初阵
        _BestValue = Mainload.Member_now[MemberIndex][26];    //忠诚度Old
        _ZhiTangLuckValue = Mainload.Member_now[MemberIndex][27];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_now[MemberIndex][31];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_now[MemberIndex][33];

        _JuQing = Mainload.Member_now[MemberIndex][36];          //族人剧情
        _LYDes = Mainload.Member_now[MemberIndex][23];
        if (Temp[4] == "0")
        {
            _MapIndex = "6@0@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]));
        }
        else if (Temp[4] == "1")
        {
            _MapIndex = "6@1@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]));
        }
        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        WangGData_x.Add(Temp[8]);
        WangGData_x.Add(_map);        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        Mainload.Member_King.Add(WangGData_x);
    }
    /// <summary>
    /// Moves a Member_qu row linked to the chosen member itself into a 27-entry Member_King_qu row.
    /// Column 29 picks the pair: "0" gives 1@5 and anything else 1@8, with the matching
    /// AllShenFenData[1][5] or [1][8] level call. For column 29 "0" and a column 2 whose fifth
    /// segment is "1", FamilyENName is "1@5@1@-1@-1|0".
    /// </summary>
    void MemberQuToMemberKingQuHF(int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "100";
        string _AFamily = "0";
        string _ZhiWei = "null";
        string _Des = "0|0";
        string _Des_Mor = "0";
        string _JuQing = "null";
        string _RenWuID = "6";
        string _Des_MorB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_qu[MemberIndex][0];
        _Name = Mainload.Member_qu[MemberIndex][1];
        _Jishi = Mainload.Member_qu[MemberIndex][2];
        _GuiDa = Mainload.Member_qu[MemberIndex][3];
        _QiangHuaST = Mainload.Member_qu[MemberIndex][5];
        _HuaZhy = Mainload.Member_qu[MemberIndex][6];
        _YZXD = Mainload.Member_qu[MemberIndex][7];
        _QiangHuaQD = Mainload.Member_qu[MemberIndex][8];
        _YYEnd = Mainload.Member_qu[MemberIndex][9];
        _YYNum_T = Mainload.Member_qu[MemberIndex][10];
        _FamilyIn = Mainload.Member_qu[MemberIndex][12];
        _HasStopNum = Mainload.Member_qu[MemberIndex][18];
        _AFamily = Mainload.Member_qu[MemberIndex][15];
        _ZhiWei = Mainload.Member_qu[MemberIndex][16];
        _Des = Mainload.Member_qu[MemberIndex][19];
        _Des_Mor = Mainload.Member_qu[MemberIndex][21];
        _RenWuID = Mainload.Member_qu[MemberIndex][23];
        _JuQing = Mainload.Member_qu[MemberIndex][26];
        _Des_MorB = Mainload.Member_qu[MemberIndex][27];
        _AuthDes = Mainload.Member_qu[MemberIndex][31];
        string FamilyENName = "null";
        if (Mainload.Member_qu[MemberIndex][29] == "0")
        {
            FamilyENName = "1@5@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]));
        }
        else
        {
            FamilyENName = "1@8@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]));
        }
        // Positions 0, 1, 2, 9, 11, 13 to 19, 21, 22, 25 and 26 receive the same local or literal
        // as in the Member_Other_qu converters. Positions 3 to 8, 10, 12, 20, 23 and 24 are
        // arranged differently, so changing either order changes what readers of Member_King_qu
        // find there.
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("0");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add("1");
        KinQu_x.Add("100");
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_Des_MorB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        Mainload.Member_King_qu.Add(KinQu_x);
    }
    /// <summary>
    /// Moves a Member_qu row linked to a first-list relative. The fifth segment of column 2 picks
    /// the pair: "1" gives 1@3 and any other value 1@4. Column 29 sets the third '@' part to 0 when
    /// it is "0" and to 1 otherwise, and the level lookup matches the pair.
    /// </summary>
    void MemberQuToMemberKingQuA(int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "100";
        string _AFamily = "0";
        string _ZhiWei = "null";
        string _Des = "0|0";
        string _Des_Mor = "0";
        string _JuQing = "null";
        string _RenWuID = "6";
        string _Des_MorB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_qu[MemberIndex][0];
        _Name = Mainload.Member_qu[MemberIndex][1];
        _Jishi = Mainload.Member_qu[MemberIndex][2];
        _GuiDa = Mainload.Member_qu[MemberIndex][3];
        _QiangHuaST = Mainload.Member_qu[MemberIndex][5];
        _HuaZhy = Mainload.Member_qu[MemberIndex][6];
        _YZXD = Mainload.Member_qu[MemberIndex][7];
        _QiangHuaQD = Mainload.Member_qu[MemberIndex][8];
        _YYEnd = Mainload.Member_qu[MemberIndex][9];
        _YYNum_T = Mainload.Member_qu[MemberIndex][10];
        _FamilyIn = Mainload.Member_qu[MemberIndex][12];
        _HasStopNum = Mainload.Member_qu[MemberIndex][18];
        _AFamily = Mainload.Member_qu[MemberIndex][15];
        _ZhiWei = Mainload.Member_qu[MemberIndex][16];
        _Des = Mainload.Member_qu[MemberIndex][19];
        _Des_Mor = Mainload.Member_qu[MemberIndex][21];
        _RenWuID = Mainload.Member_qu[MemberIndex][23];
        _JuQing = Mainload.Member_qu[MemberIndex][26];
        _Des_MorB = Mainload.Member_qu[MemberIndex][27];
        _AuthDes = Mainload.Member_qu[MemberIndex][31];
        string FamilyENName = "null";
        // Example: fifth segment "0" and column 29 "2" give "1@4@1@-1@-1|0", with the level taken
        // from AllShenFenData[1][4].
        if (Mainload.Member_qu[MemberIndex][2].Split('|')[4] == "1")
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                FamilyENName = "1@3@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@3@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]));
        }
        else
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                FamilyENName = "1@4@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@4@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]));
        }
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("0");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add("1");
        KinQu_x.Add("100");
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_Des_MorB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        Mainload.Member_King_qu.Add(KinQu_x);
    }
    /// <summary>
    /// Moves a Member_qu row linked to a TiaoQinNameList_B relative. The fifth segment of column 2
    /// gives 1@0 for "1" and 1@1 otherwise. Column 29 sets the third '@' part as in the A version.
    /// </summary>
    void MemberQuToMemberKingQuB(int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "100";
        string _AFamily = "0";
        string _ZhiWei = "null";
        string _Des = "0|0";
        string _Des_Mor = "0";
        string _JuQing = "null";
        string _RenWuID = "6";
        string _Des_MorB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_qu[MemberIndex][0];
        _Name = Mainload.Member_qu[MemberIndex][1];
        _Jishi = Mainload.Member_qu[MemberIndex][2];
        _GuiDa = Mainload.Member_qu[MemberIndex][3];
        _QiangHuaST = Mainload.Member_qu[MemberIndex][5];
        _HuaZhy = Mainload.Member_qu[MemberIndex][6];
        _YZXD = Mainload.Member_qu[MemberIndex][7];
        _QiangHuaQD = Mainload.Member_qu[MemberIndex][8];
        _YYEnd = Mainload.Member_qu[MemberIndex][9];
        _YYNum_T = Mainload.Member_qu[MemberIndex][10];
        _FamilyIn = Mainload.Member_qu[MemberIndex][12];
        _HasStopNum = Mainload.Member_qu[MemberIndex][18];
        _AFamily = Mainload.Member_qu[MemberIndex][15];
        _ZhiWei = Mainload.Member_qu[MemberIndex][16];
        _Des = Mainload.Member_qu[MemberIndex][19];
        _Des_Mor = Mainload.Member_qu[MemberIndex][21];
        _RenWuID = Mainload.Member_qu[MemberIndex][23];
        _JuQing = Mainload.Member_qu[MemberIndex][26];
        _Des_MorB = Mainload.Member_qu[MemberIndex][27];
        _AuthDes = Mainload.Member_qu[MemberIndex][31];
        string FamilyENName = "null";
        if (Mainload.Member_qu[MemberIndex][2].Split('|')[4] == "1")
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                FamilyENName = "1@0@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@0@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]));
        }
        else
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                FamilyENName = "1@1@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@1@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]));
        }
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("0");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add("1");
        KinQu_x.Add("100");
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_Des_MorB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        Mainload.Member_King_qu.Add(KinQu_x);
    }

    /// <summary>
    /// Other-family counterpart of MemberNowToMemberKingA. Column 2 is copied whole, and its fifth
    /// segment picks 6@3 for "0" or 6@4 for "1", with ShijiaOtherLvSW on the family. Any other
    /// value leaves _MapIndex "null" and skips the level call. Position 13 keeps the row's own
    /// column 14, and no parent ID is written into the name.
    /// </summary>
    void MemberOtherToMemberKingA(int ShijiaIndex, int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = "null";        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        string _map = "6";
        string _MapIndex = "null";
        string _ActNum = "100";
        _ID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
        _Name = Mainload.Member_other[ShijiaIndex][MemberIndex][1];
        _NameB = Mainload.Member_other[ShijiaIndex][MemberIndex][2];
        _Sex = Mainload.Member_other[ShijiaIndex][MemberIndex][3];           //为女性则不能继承
        _Father = Mainload.Member_other[ShijiaIndex][MemberIndex][4];
        _Mother = Mainload.Member_other[ShijiaIndex][MemberIndex][5];
        _HusbandWife = Mainload.Member_other[ShijiaIndex][MemberIndex][6];
        _TiaoQin = Mainload.Member_other[ShijiaIndex][MemberIndex][7];
        _hp = Mainload.Member_other[ShijiaIndex][MemberIndex][12];      // 生命
        _FuMuID = Mainload.Member_other[ShijiaIndex][MemberIndex][14];     //父母ID
        _HP_T = Mainload.Member_other[ShijiaIndex][MemberIndex][15];    //生命(最高)Old
        _DF = Mainload.Member_other[ShijiaIndex][MemberIndex][17];             //抵抗值
        _WZVision = Mainload.Member_other[ShijiaIndex][MemberIndex][19];   //外貌值Old     
        _CZBool = Mainload.Member_other[ShijiaIndex][MemberIndex][20];     //是否为初阵
        _BestValue = Mainload.Member_other[ShijiaIndex][MemberIndex][21];    //忠诚度
        _ZhiTangLuckValue = Mainload.Member_other[ShijiaIndex][MemberIndex][22];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_other[ShijiaIndex][MemberIndex][24];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_other[ShijiaIndex][MemberIndex][25];

        _JuQing = Mainload.Member_other[ShijiaIndex][MemberIndex][27];          //族人剧情
        _LYDes = Mainload.Member_other[ShijiaIndex][MemberIndex][29];
        _ActNum = Mainload.Member_other[ShijiaIndex][MemberIndex][31];

        if (_NameB.Split('|')[4] == "0")
        {
            _MapIndex = "6@3@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]), ShijiaIndex);
        }
        else if (_NameB.Split('|')[4] == "1")
        {
            _MapIndex = "6@4@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]), ShijiaIndex);
        }
        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        WangGData_x.Add(_ActNum);
        WangGData_x.Add(_map);        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        Mainload.Member_King.Add(WangGData_x);
    }
    /// <summary>
    /// Other-family counterpart of MemberNowToMemberKingB. The placements are 6@0 for "0" and 6@1
    /// for "1", and the name string is copied unchanged with no parent ID added.
    /// </summary>
    void MemberOtherToMemberKingB(int ShijiaIndex, int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, MemberIndex);
        string _ID = "null";
        string _Name = "null";
        string _NameB = "null";
        string _Sex = "0";           //为女性则不能继承
        string _Father = "0";
        string _Mother = "0";
        string _HusbandWife = "0";
        string _TiaoQin = "0";
        string _hp = "null";         // 生命
        string _FuMuID = "null";        //父母ID
        string _JuQing = "null";          //族人剧情
        string _HP_T = "100";    //生命(最高)Old
        string _DF = "0";             //抵抗值
        string _WZVision = "0";   //外貌值Old     
        string _CZBool = "0";     //是否为初阵
        string _BestValue = "0";    //忠诚度Old
        string _ZhiTangLuckValue = "0";       //荫头运
        string _ZhiTangDieOrRun = "0";        //荫头逃或死
        string _YaKuLuYouQueueList = "null";
        string _LYDes = "null";
        string _map = "6";
        string _MapIndex = "null";
        string _ActNum = "100";
        _ID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
        _Name = Mainload.Member_other[ShijiaIndex][MemberIndex][1];
        _NameB = Mainload.Member_other[ShijiaIndex][MemberIndex][2];
        _Sex = Mainload.Member_other[ShijiaIndex][MemberIndex][3];           //为女性则不能继承
        _Father = Mainload.Member_other[ShijiaIndex][MemberIndex][4];
        _Mother = Mainload.Member_other[ShijiaIndex][MemberIndex][5];
        _HusbandWife = Mainload.Member_other[ShijiaIndex][MemberIndex][6];
        _TiaoQin = Mainload.Member_other[ShijiaIndex][MemberIndex][7];
        _hp = Mainload.Member_other[ShijiaIndex][MemberIndex][12];      // 生命
        _FuMuID = Mainload.Member_other[ShijiaIndex][MemberIndex][14];     //父母ID
        _HP_T = Mainload.Member_other[ShijiaIndex][MemberIndex][15];    //生命(最高)Old
        _DF = Mainload.Member_other[ShijiaIndex][MemberIndex][17];             //抵抗值
        _WZVision = Mainload.Member_other[ShijiaIndex][MemberIndex][19];   //外貌值Old     
        _CZBool = Mainload.Member_other[ShijiaIndex][MemberIndex][20];     //是否为初阵
        _BestValue = Mainload.Member_other[ShijiaIndex][MemberIndex][21];    //忠诚度
        _ZhiTangLuckValue = Mainload.Member_other[ShijiaIndex][MemberIndex][22];       //荫头运
        _ZhiTangDieOrRun = Mainload.Member_other[ShijiaIndex][MemberIndex][24];        //荫头逃或死
        _YaKuLuYouQueueList = Mainload.Member_other[ShijiaIndex][MemberIndex][25];

        _JuQing = Mainload.Member_other[ShijiaIndex][MemberIndex][27];          //族人剧情
        _LYDes = Mainload.Member_other[ShijiaIndex][MemberIndex][29];
        _ActNum = Mainload.Member_other[ShijiaIndex][MemberIndex][31];

        if (_NameB.Split('|')[4] == "0")
        {
            _MapIndex = "6@0@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]), ShijiaIndex);
        }
        else if (_NameB.Split('|')[4] == "1")
        {
            _MapIndex = "6@1@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]), ShijiaIndex);
        }
        List<string> WangGData_x = new List<string>();
        WangGData_x.Add(_ID);
        WangGData_x.Add(_Name);
        WangGData_x.Add(_NameB);
        WangGData_x.Add(_Sex);
        WangGData_x.Add(_Father);
        WangGData_x.Add(_Mother);
        WangGData_x.Add(_HusbandWife);
        WangGData_x.Add(_TiaoQin);
        WangGData_x.Add((TrueRandom.GetRanom(40) + 60) + "");
        WangGData_x.Add(_MapIndex);
        WangGData_x.Add("0" + "|" + "0");
        WangGData_x.Add(_hp);
        WangGData_x.Add("null");
        WangGData_x.Add(_FuMuID);        //父母ID
        WangGData_x.Add(_HP_T);
        WangGData_x.Add("0");
        WangGData_x.Add(_DF);
        WangGData_x.Add("1");
        WangGData_x.Add(_WZVision);
        WangGData_x.Add(_CZBool);
        WangGData_x.Add(_BestValue);
        WangGData_x.Add(_ZhiTangLuckValue);
        WangGData_x.Add(_ZhiTangDieOrRun);
        WangGData_x.Add(_YaKuLuYouQueueList);
        WangGData_x.Add("null");        //外族ID,没有则为null
        WangGData_x.Add(_JuQing);        //族人剧情
        WangGData_x.Add(_LYDes);        //历阅
        WangGData_x.Add(_ActNum);
        WangGData_x.Add(_map);        //地图信息
        WangGData_x.Add("-2|null");   //活动状态(当前活动状态,当前调遣冷却时间(只有世家成员则是调遣冷却时间))
        WangGData_x.Add("0" + "|" + "0" + "|" + "0" + "|" + "0");   //阅历总和|技能|战技|战力
        Mainload.Member_King.Add(WangGData_x);
    }
    /// <summary>
    /// Moves a Member_Other_qu row linked to the lead member. Column 22 chooses 1@5 when "0" and
    /// 1@8 otherwise, with the fifth segment of column 2 as the third '@' part and ShijiaOtherLvSW
    /// on the family. After appending it may also queue an event, which the Member_qu version never
    /// does.
    /// </summary>
    void MemberOtherQuToMemberKingQuHF(int ShijiaIndex, int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "0";
        string _AFamily = "null";
        string _ZhiWei = "null";
        string _Des = "0";
        string _Des_Mor = "0";
        string _DesB = "0";
        string _JuQing = "null";
        string _RenWuID = "null";
        string _ZhiWeiB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
        _Name = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][1];
        _Jishi = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2];
        _GuiDa = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][3];
        _QiangHuaST = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][4];
        _HuaZhy = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][5];
        _YZXD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][6];
        _QiangHuaQD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][7];
        _YYEnd = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][8];
        _YYNum_T = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][10];
        _FamilyIn = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][12];
        _HasStopNum = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][13];
        _AFamily = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][15];
        _ZhiWei = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][16];
        _Des = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][17];
        _Des_Mor = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18];
        _DesB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][19];
        _AuthDes = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][20];
        _JuQing = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21];
        _RenWuID = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][23];
        _ZhiWeiB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24];

        string FamilyENName = "null";
        if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][22] == "0")
        {

            FamilyENName = "1@5@" + Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]), ShijiaIndex);
        }
        else
        {
            FamilyENName = "1@8@" + Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]), ShijiaIndex);
        }
        // Source columns 9, 11 and 14 are not copied. Those same positions hold the literals "0",
        // "1" and "null".
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add("0");
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("1");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_DesB);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_ZhiWeiB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        Mainload.Member_King_qu.Add(KinQu_x);

        // KingQuIndex is the row just appended. FamilyENName was set to a 5 or an 8 pair above, so
        // exactly one of the two branches below runs.
        int KingQuIndex = Mainload.Member_King_qu.Count - 1;
        if (FamilyENName.Split('|')[0].Split('@')[1] == "5")
        {
            // The event is queued only when the second segment of the copied column 2 is "-1". Its
            // text embeds the row ID, the pair number and the fifth segment of column 2. For ID
            // "m7", pair 5 and segment "0" it reads "83|0|-2@1@m7|1@1@5@0@-1@-1|0", with (1)
            // turned into "1" by string concatenation.
            if (Mainload.Member_King_qu[KingQuIndex][2].Split('|')[1] == "-1")
            {
                //事件,家族不能死亡
                Mainload.Event_now.Add(new List<string> { "20", "83" + "|" + "0" + "|" + "-2" + "@" + (1) + "@" + Mainload.Member_King_qu[KingQuIndex][0] + "|" + "1" + "@" + "1" + "@" + "5" + "@" + Mainload.Member_King_qu[KingQuIndex][2].Split('|')[4] + "@" + "-1" + "@" + "-1" + "|" + "0" });
            }
        }
        else if (FamilyENName.Split('|')[0].Split('@')[1] == "8")
        {
            // Same event text as the 5 case, with 8 in the pair position.
            if (Mainload.Member_King_qu[KingQuIndex][2].Split('|')[1] == "-1")
            {
                //事件,家族不能死亡
                Mainload.Event_now.Add(new List<string> { "20", "83" + "|" + "0" + "|" + "-2" + "@" + (1) + "@" + Mainload.Member_King_qu[KingQuIndex][0] + "|" + "1" + "@" + "1" + "@" + "8" + "@" + Mainload.Member_King_qu[KingQuIndex][2].Split('|')[4] + "@" + "-1" + "@" + "-1" + "|" + "0" });
            }
        }
    }
    /// <summary>
    /// Moves a Member_Other_qu row linked to a first-list relative. The fifth segment of column 2
    /// gives 1@3 for "1" and 1@4 otherwise. Column 22 sets the third '@' part to 0 when "0" and to
    /// 1 otherwise, and ShijiaOtherLvSW applies the matching level.
    /// </summary>
    void MemberOtherQuToMemberKingQuA(int ShijiaIndex, int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "0";
        string _AFamily = "null";
        string _ZhiWei = "null";
        string _Des = "0";
        string _Des_Mor = "0";
        string _DesB = "0";
        string _JuQing = "null";
        string _RenWuID = "null";
        string _ZhiWeiB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
        _Name = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][1];
        _Jishi = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2];
        _GuiDa = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][3];
        _QiangHuaST = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][4];
        _HuaZhy = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][5];
        _YZXD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][6];
        _QiangHuaQD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][7];
        _YYEnd = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][8];
        _YYNum_T = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][10];
        _FamilyIn = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][12];
        _HasStopNum = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][13];
        _AFamily = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][15];
        _ZhiWei = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][16];
        _Des = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][17];
        _Des_Mor = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18];
        _DesB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][19];
        _AuthDes = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][20];
        _JuQing = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21];
        _RenWuID = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][23];
        _ZhiWeiB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24];

        string FamilyENName = "null";
        // Example: fifth segment "1" and column 22 "0" give "1@3@0@-1@-1|0", with the level taken
        // from AllShenFenData[1][3].
        if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] == "1")
        {
            if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][22] == "0")
            {
                FamilyENName = "1@3@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@3@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]), ShijiaIndex);
        }
        else
        {
            if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][22] == "0")
            {
                FamilyENName = "1@4@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@4@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]), ShijiaIndex);
        }
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add("0");
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("1");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_DesB);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_ZhiWeiB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        Mainload.Member_King_qu.Add(KinQu_x);
    }
    /// <summary>
    /// Moves a Member_Other_qu row linked to a TiaoQinNameList_B relative: 1@0 for a fifth segment
    /// of "1", 1@1 otherwise. The third part comes from column 22, as in the A version.
    /// </summary>
    void MemberOtherQuToMemberKingQuB(int ShijiaIndex, int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, MemberIndex);
        string _IDA = "null";
        string _Name = "null";
        string _Jishi = "null";
        string _GuiDa = "null";
        string _QiangHuaST = "0";
        string _HuaZhy = "0";
        string _YZXD = "0";
        string _QiangHuaQD = "0";
        string _YYEnd = "0";
        string _YYNum_T = "0";
        string _FamilyIn = "0";
        string _HasStopNum = "0";
        string _AFamily = "null";
        string _ZhiWei = "null";
        string _Des = "0";
        string _Des_Mor = "0";
        string _DesB = "0";
        string _JuQing = "null";
        string _RenWuID = "null";
        string _ZhiWeiB = "null";
        string _AuthDes = "0|0";
        _IDA = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
        _Name = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][1];
        _Jishi = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2];
        _GuiDa = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][3];
        _QiangHuaST = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][4];
        _HuaZhy = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][5];
        _YZXD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][6];
        _QiangHuaQD = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][7];
        _YYEnd = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][8];
        _YYNum_T = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][10];
        _FamilyIn = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][12];
        _HasStopNum = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][13];
        _AFamily = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][15];
        _ZhiWei = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][16];
        _Des = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][17];
        _Des_Mor = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18];
        _DesB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][19];
        _AuthDes = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][20];
        _JuQing = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][21];
        _RenWuID = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][23];
        _ZhiWeiB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24];

        string FamilyENName = "null";
        if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] == "1")
        {
            if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][22] == "0")
            {
                FamilyENName = "1@0@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@0@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]), ShijiaIndex);
        }
        else
        {
            if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][22] == "0")
            {
                FamilyENName = "1@1@0@-1@-1|0";
            }
            else
            {
                FamilyENName = "1@1@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]), ShijiaIndex);
        }
        List<string> KinQu_x = new List<string>();
        KinQu_x.Add(_IDA);
        KinQu_x.Add(_Name);
        KinQu_x.Add(_Jishi);
        KinQu_x.Add(_GuiDa);
        KinQu_x.Add(_QiangHuaST);
        KinQu_x.Add(_HuaZhy);
        KinQu_x.Add(_YZXD);
        KinQu_x.Add(_QiangHuaQD);
        KinQu_x.Add(_YYEnd);
        KinQu_x.Add("0");
        KinQu_x.Add(_YYNum_T);
        KinQu_x.Add("1");
        KinQu_x.Add(_FamilyIn);
        KinQu_x.Add(_HasStopNum);
        KinQu_x.Add("null");
        KinQu_x.Add(_AFamily);
        KinQu_x.Add(_ZhiWei);
        KinQu_x.Add(_Des);
        KinQu_x.Add(FamilyENName);
        KinQu_x.Add(_Des_Mor);
        KinQu_x.Add(_DesB);
        KinQu_x.Add(_AuthDes);
        KinQu_x.Add(_JuQing);
        KinQu_x.Add(_RenWuID);
        KinQu_x.Add(_ZhiWeiB);
        KinQu_x.Add("6");
        KinQu_x.Add("null");
        // None of the _qu converters deletes its source row. The caller deletes it right after
        // this returns and steps its index back, so the copy must be complete by this point.
        Mainload.Member_King_qu.Add(KinQu_x);
    }
}
