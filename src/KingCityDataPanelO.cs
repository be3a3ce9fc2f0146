/*
 * Displays the current royal house as a grid of member cards and, on confirm, hands the throne to
 * the player's family. OnEnable and UpdateShow rebuild the grid from Mainload.Member_King and
 * Mainload.Member_King_qu. SureBT subtracts the family values tied to the old Member_King_qu rows
 * and resets both lists and Mainload.ShiJia_king. It then moves the member at MemberIndex_NewKing,
 * the members reached through field 2 links, and the matching Member_qu prisoners into the royal
 * lists, and deletes their source rows. Each MemberNowTo* or MemberQuTo* helper copies one row
 * into the royal layout and adds the AllShenFenData value that its law detail names.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KingCityDataPanelO : MonoBehaviour
{
    /// <summary>
    /// Index into Mainload.Member_now of the member crowned by SureBT. It must point at a valid row
    /// when SureBT runs. Every removal from Member_now inside SureBT before its last step is made
    /// at this index or later, so the row stays here until SureBT deletes it at the end.
    /// </summary>
    public int MemberIndex_NewKing=0;
    private GameObject PerOldKingMemberActA;
    private List<string> MemberID_RemoveMemberKing;
    private List<string> MemberID_RemoveMemberKingQu;
    private string MemberID_NewKing;
    void Awake()
    {
        // Loaded in Awake because Awake runs before the first OnEnable, and OnEnableShow
        // instantiates this prefab for every card.
        PerOldKingMemberActA = (GameObject)Resources.Load("PerOldKingMemberAct");
    }
    void Start()
    {
        // Start runs once per object, so the click listener is added only once even though the
        // panel is shown and hidden repeatedly. The labels are set here as well because they do
        // not depend on the member data.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
    }
    void OnEnable()
    {
        // The scale starts at zero and DOScale grows it to 1 over 0.3 seconds with an OutBack ease
        // (overshoot 1), so the panel pops in. The content is rebuilt before the tween starts.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    public void UpdateShow()
    {
        // Rebuilds the grid from the current lists without the scale animation, for refreshing
        // while the panel is already open.
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        // Both label strings are rows of AllText.Text_UIA, read at the column given by
        // Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[884][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[885][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        MemberID_RemoveMemberKing = new List<string>();
        MemberID_RemoveMemberKingQu = new List<string>();
    }
    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and GetChild(i) reaches each old card once.
        for(int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int MemberCount;
        MemberCount = 0;
        for(int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // Cards for Member_King rows get Member_Class 0 and cards for Member_King_qu rows get
            // Member_Class 1. MemberIndex is the position inside that one list, so the pair
            // identifies the row that the card shows.
            GameObject go = Instantiate(PerOldKingMemberActA);
            go.transform.GetComponent<PerOldKingMemberAct>().ShowID = 1;
            go.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 0;
            go.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
            go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1, 1, 1);
            // MemberCount keeps running across both loops, so the second list continues the same
            // five-column grid. Example: the eighth card (MemberCount 7) is column 7 % 5 = 2 and
            // row floor(7/5) = 1, placed at (70+220, -70-200) = (290, -270).
            go.transform.localPosition = new Vector3(70 + 110 * (MemberCount % 5), -70 - 200 * Mathf.FloorToInt(MemberCount / 5f), 0);
            MemberCount++;
        }
        for(int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            GameObject go = Instantiate(PerOldKingMemberActA);
            go.transform.GetComponent<PerOldKingMemberAct>().ShowID = 1;
            go.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 1;
            go.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
            go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(70 + 110 * (MemberCount % 5), -70 - 200 * Mathf.FloorToInt(MemberCount / 5f), 0);
            MemberCount++;
        }
        // The content height fits the number of rows plus a margin. Seven cards give ceil(7/5) = 2
        // rows and a height of 100+400 = 500; with no cards it is 100.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 200 * Mathf.CeilToInt(MemberCount / 5f));
    }
    void SureBT()
    {
        //现任国君离任
        for(int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            // For each old Member_King_qu row, element 1 of field 2 picks whose value is reduced.
            // A value of -1 means the player's family through FamilyLvSW, 0 or more is an index
            // passed to ShijiaOtherLvSW, and any other negative value is skipped.
            if(Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
            {
                // The amount is read back from the row's own column 18, the LawDetail built by the
                // MemberQuTo* helpers. Example: "1@5@0@-1@-1|0" splits on '|' to "1@5@0@-1@-1",
                // then on '@' to row 5, so AllShenFenData[1][5][1] is subtracted, undoing what
                // MemberQuToMemberKingQuHF added.
                FormulaData.FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]));
            }
            else if(int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]) >= 0)
            {
                FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]), int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
            }
        }
        //任命新国君
        Mainload.Member_King = new List<List<string>>();
        // Both royal lists are replaced only after the loop above has read the old rows. From here
        // on they hold only the player's family members added below.
        Mainload.Member_King_qu = new List<List<string>>();
        // ShiJia_king becomes a six-entry list: FamilyData[1], the KingTongZhiForJun result for
        // the first '|' part of KingCityData_now[0], "100", 5 plus GetRanom(5), and two "null"
        // entries.
        List<string> TempList = new List<string>();
        TempList.Add(Mainload.FamilyData[1]);
        TempList.Add(FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])).ToString());
        TempList.Add("100");
        TempList.Add((TrueRandom.GetRanom(5)+5).ToString());
        TempList.Add("null");
        TempList.Add("null");
        Mainload.ShiJia_king = TempList;
        FormuAct.ShijiaRelax_King_Other(-1);
        // FamilyData[9] becomes "1" for the player's family, while field 9 of every ShiJia_Now row
        // is set to "0". Each of those rows is also queued in NewCreateShijia as its field 5 and
        // its index joined by '|', so row 3 adds "<field 5>|3".
        Mainload.FamilyData[9] = "1";
        for(int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            Mainload.ShiJia_Now[i][9] = "0";
            Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[i][5] + "|" + i.ToString());
        }
        //是否触发事件
        if(Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[84][5]))
        {
            // Event 84 is resolved at once when AllShiJiaEvent_Auto[84][5] is one of the
            // ZuZhangJueCeID_now entries. Otherwise it is queued in Event_now with type "20" and
            // the data string "84|0|null|null|0".
            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(84, -1, 0, -1, -1, 0, -1, "null");
        }
        else
        {
            Mainload.Event_now.Add(new List<string>() { "20", "84|0|null|null|0" });
        }
        //新国君至王宫
        MemberNowToMemberKing();
        //改变新国君父母ID
        List<string> FuMuIDR = new List<string>();
        // FuMuIDR holds the IDs listed in field 2 of the new king's row. FuMuIDRA collects, during
        // the scan below, the IDs listed in field 2 of every member already matched, so it grows
        // to include further levels of the chain.
        List<string> FuMuIDRA = new List<string>();
        if(Mainload.Member_now[MemberIndex_NewKing][2] != "null")
        {
            string[] FuMuID = Mainload.Member_now[MemberIndex_NewKing][2].Split('|');
            for(int i = 0; i < FuMuID.Length; i++)
            {
                FuMuIDR.Add(FuMuID[i]);
            }
        }
        // The scan starts at MemberIndex_NewKing and runs forward once, so a row is matched only
        // if its ID was collected from the new king or from a row met earlier in this pass. A row
        // found in FuMuIDR is checked first and goes to MemberNowToMemberKingA; a row found only
        // in FuMuIDRA goes to MemberNowToMemberKingB.
        for(int i = MemberIndex_NewKing; i < Mainload.Member_now.Count; i++)
        {
            if(FuMuIDR.Contains(Mainload.Member_now[i][0]) || FuMuIDRA.Contains(Mainload.Member_now[i][0]))
            {
                if(Mainload.Member_now[i][2] != "null")
                {
                    string[] FuMuID = Mainload.Member_now[i][2].Split('|');
                    for(int t = 0; t < FuMuID.Length; t++)
                    {
                        FuMuIDRA.Add(FuMuID[t]);
                    }
                }
                if(FuMuIDR.Contains(Mainload.Member_now[i][0]))
                {
                    MemberNowToMemberKingA(i, Mainload.Member_now[MemberIndex_NewKing][0]);
                }
                else
                {
                    // For a member matched only through FuMuIDRA, the link stored in its new row
                    // is the ID of the first Member_now row whose field 2 lists it. It stays
                    // "null" when no row lists it.
                    string MFuMuID = "null";
                    for(int t = 0; t < Mainload.Member_now.Count; t++)
                    {
                        if(Mainload.Member_now[t][2] != "null")
                        {
                            string[] TempStr = Mainload.Member_now[t][2].Split('|');
                            for(int j = 0; j < TempStr.Length; j++)
                            {
                                if(TempStr[j] == Mainload.Member_now[i][0])
                                {
                                    MFuMuID = Mainload.Member_now[t][0];
                                    // break leaves only the inner loop. Setting t past any real
                                    // count also ends the outer loop, so the first match is kept.
                                    t = 1000000;
                                    break;
                                }
                            }
                        }
                    }
                    MemberNowToMemberKingB(i, MFuMuID);
                }
            }
        }
        // Rows are deleted in a separate pass after all copies are made, so the index-based
        // copying above never sees shifted rows, and the two ID sets are final by now.
        for(int i = MemberIndex_NewKing; i < Mainload.Member_now.Count; i++)
        {
            if(FuMuIDR.Contains(Mainload.Member_now[i][0]) || FuMuIDRA.Contains(Mainload.Member_now[i][0]))
            {
                FormulaData.Member_now_Delete(i, true);
                // The i-- re-checks the row that moves into slot i after the delete. Because this
                // pass also starts at MemberIndex_NewKing, no row before the new king is removed,
                // and its index stays valid for the prisoner loop and the final delete.
                i--;
            }
        }
        //改变犯人数据
        for(int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            // Each Member_qu row is routed by element 9 of its field 2. A value equal to the new
            // king's ID goes to QuHF, one in FuMuIDR goes to QuA, and one in FuMuIDRA goes to QuB.
            // The first matching branch wins, and the row is then deleted, with i-- revisiting the
            // shifted slot.
            if(Mainload.Member_now[MemberIndex_NewKing][0] == Mainload.Member_qu[i][2].Split('|')[9])
            {
                MemberQuToMemberKingQuHF(i);
                FormulaData.Member_qu_Delete(i);
                i--;
            }
            else if(FuMuIDR.Contains(Mainload.Member_qu[i][2].Split('|')[9]))
            {
                MemberQuToMemberKingQuA(i);
                FormulaData.Member_qu_Delete(i);
                i--;
            }
            else if(FuMuIDRA.Contains(Mainload.Member_qu[i][2].Split('|')[9]))
            {
                MemberQuToMemberKingQuB(i);
                FormulaData.Member_qu_Delete(i);
                i--;
            }
        }
        //清理数据
        FormulaData.Member_now_Delete(MemberIndex_NewKing, true);
        //提示
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[102][Mainload.SetData[4]].Replace("@",FormulaData.GetShijiaName(-1,false)) });
        // By this point the tip has been queued and the new king's own row has been deleted as the
        // last data step. Then PanelP is shown, PanelQ is hidden and this panel closes; all three
        // share the same parent.
        transform.parent.Find("PanelP").gameObject.SetActive(true);
        transform.parent.Find("PanelQ").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Adds the new king as the first row of the freshly emptied Member_King, which is why
    /// AddMemberStory can address it as Member_King.Count - 1. Before that it empties column 0 of
    /// every WangGData_now entry.
    /// </summary>
    void MemberNowToMemberKing()
    {
        //清理王宫中成员
        for(int i = 0; i < Mainload.WangGData_now.Count; i++)
        {
            Mainload.WangGData_now[i][0] = "null";
        }
        // The same call is made for every row moved out of Member_now here. The MemberQuTo*
        // helpers make it with 1 instead of 0 as the fourth argument for Member_qu rows.
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex_NewKing);
        //成员信息处理
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string Sex = "0";
        string Age = "0";
        string BeiDong = "0";
        string EvenmentID = "0";
        string WorkID = "0";
        string ReserveID = "null";
        string Excludees = "null";
        string Keyeepees = "null";
        string Pro = "100";
        string Start = "0";
        string ShowID = "0";
        string StudyID = "0";
        string BeiDongTargetID = "null";
        string PDJDetail = "null";
        string WataHeadID = "0";
        string MemberAI = "null";
        string TargetOnceWork = "null";
        string OldLawDetail = "null";
        ID = Mainload.Member_now[MemberIndex_NewKing][0];
        Name = Mainload.Member_now[MemberIndex_NewKing][1];
        string[] FMI = Mainload.Member_now[MemberIndex_NewKing][4].Split('|');
        // The ten-part FMid keeps parts 0, 9 and 2 through 7 of field 4 in that order, appends
        // field 5, and ends with "null" because the king has no link member. Part 8 of field 4
        // goes to its own column near the end of the row, so field 4 needs at least ten parts.
        FMid = FMI[0] + "|" + FMI[9] + "|" + FMI[2] + "|" + FMI[3] + "|" + FMI[4] + "|" + FMI[5] + "|" + FMI[6] + "|" + FMI[7] + "|" + Mainload.Member_now[MemberIndex_NewKing][5] + "|" + "null";
        Sex = Mainload.Member_now[MemberIndex_NewKing][6];
        Age = Mainload.Member_now[MemberIndex_NewKing][7];
        BeiDong = Mainload.Member_now[MemberIndex_NewKing][8];
        EvenmentID = Mainload.Member_now[MemberIndex_NewKing][9];
        WorkID = Mainload.Member_now[MemberIndex_NewKing][10];
        ShowID = Mainload.Member_now[MemberIndex_NewKing][25];
        Excludees = Mainload.Member_now[MemberIndex_NewKing][2];
        Pro = "100";
        Start = Mainload.Member_now[MemberIndex_NewKing][16];
        MemberAI = Mainload.Member_now[MemberIndex_NewKing][20];
        StudyID = Mainload.Member_now[MemberIndex_NewKing][21];
        WataHeadID = Mainload.Member_now[MemberIndex_NewKing][26];
        BeiDongTargetID = Mainload.Member_now[MemberIndex_NewKing][27];
        TargetOnceWork = Mainload.Member_now[MemberIndex_NewKing][31];
        PDJDetail = Mainload.Member_now[MemberIndex_NewKing][33];
        Keyeepees = Mainload.Member_now[MemberIndex_NewKing][36];
        OldLawDetail = Mainload.Member_now[MemberIndex_NewKing][23];
        // The row has 31 columns in the Member_King layout. Besides the copied fields, it sets 60
        // plus GetRanom(40), the law detail "6@5@0@-1@-1|0", and fixed defaults such as "1", "6"
        // and "-2|null".
        Mainload.Member_King.Add(new List<string>() { ID, Name, FMid, Sex, Age, BeiDong, EvenmentID, WorkID,
            (TrueRandom.GetRanom(40)+60).ToString(), "6@5@0@-1@-1|0", "0|0", ShowID, ReserveID, Excludees, Pro, "0",
            Start, "1", MemberAI, StudyID, WataHeadID, BeiDongTargetID, TargetOnceWork, PDJDetail, "null", Keyeepees, OldLawDetail, FMI[8], "6", "-2|null",
            "0|0|0|0"});
        //消息提示
        FormuAct.XunXingEnd();
        //历史
        FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
        // The family value added comes from row 5 of AllShenFenData[6], the same row named by the
        // second '@' part of this row's law detail.
        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]));
    }
    /// <summary>
    /// Copies one Member_now row into Member_King for a member listed directly in the new king's
    /// field 2, storing the new king's ID as the last FMid part. The law detail and family value
    /// come from AllShenFenData[6] row 3 when part 4 of field 4 is "0" and row 4 when it is "1".
    /// For any other value the law detail stays "null" and nothing is added.
    /// </summary>
    void MemberNowToMemberKingA(int MemberIndex, string FuMuID)
    {
        //成员信息处理
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string Sex = "0";
        string Age = "0";
        string BeiDong = "0";
        string EvenmentID = "0";
        string WorkID = "0";
        string ReserveID = "null";
        string Excludees = "null";
        string Keyeepees = "null";
        string Pro = "100";
        string Start = "0";
        string ShowID = "0";
        string StudyID = "0";
        string BeiDongTargetID = "null";
        string PDJDetail = "null";
        string WataHeadID = "0";
        string MemberAI = "null";
        string TargetOnceWork = "null";
        string LawDetail = "null";
        string OldLawDetail = "null";
        ID = Mainload.Member_now[MemberIndex][0];
        Name = Mainload.Member_now[MemberIndex][1];
        string[] FMI = Mainload.Member_now[MemberIndex][4].Split('|');
        FMid = FMI[0] + "|" + FMI[9] + "|" + FMI[2] + "|" + FMI[3] + "|" + FMI[4] + "|" + FMI[5] + "|" + FMI[6] + "|" + FMI[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        Sex = Mainload.Member_now[MemberIndex][6];
        Age = Mainload.Member_now[MemberIndex][7];
        BeiDong = Mainload.Member_now[MemberIndex][8];
        EvenmentID = Mainload.Member_now[MemberIndex][9];
        WorkID = Mainload.Member_now[MemberIndex][10];
        ShowID = Mainload.Member_now[MemberIndex][25];
        Excludees = Mainload.Member_now[MemberIndex][2];
        Pro = "100";
        Start = Mainload.Member_now[MemberIndex][16];
        MemberAI = Mainload.Member_now[MemberIndex][20];
        StudyID = Mainload.Member_now[MemberIndex][21];
        WataHeadID = Mainload.Member_now[MemberIndex][26];
        BeiDongTargetID = Mainload.Member_now[MemberIndex][27];
        TargetOnceWork = Mainload.Member_now[MemberIndex][31];
        PDJDetail = Mainload.Member_now[MemberIndex][33];
        Keyeepees = Mainload.Member_now[MemberIndex][36];
        OldLawDetail = Mainload.Member_now[MemberIndex][23];
        if(FMI[4] == "0")
        {
            LawDetail = "6@3@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]));
        }
        else if(FMI[4] == "1")
        {
            LawDetail = "6@4@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]));
        }
        Mainload.Member_King.Add(new List<string>() { ID, Name, FMid, Sex, Age, BeiDong, EvenmentID, WorkID,
            (TrueRandom.GetRanom(40)+60).ToString(), LawDetail, "0|0", ShowID, ReserveID, Excludees, Pro, "0",
            Start, "1", MemberAI, StudyID, WataHeadID, BeiDongTargetID, TargetOnceWork, PDJDetail, "null", Keyeepees, OldLawDetail, FMI[8], "6", "-2|null","0|0|0|0"});
    }
    /// <summary>
    /// Works like MemberNowToMemberKingA but for members matched through FuMuIDRA. Here FuMuID is
    /// the ID found by the search in SureBT and may be "null", and the law detail rows are 0 and 1
    /// of AllShenFenData[6].
    /// </summary>
    void MemberNowToMemberKingB(int MemberIndex, string FuMuID)
    {
        //成员信息处理
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string Sex = "0";
        string Age = "0";
        string BeiDong = "0";
        string EvenmentID = "0";
        string WorkID = "0";
        string ReserveID = "null";
        string Excludees = "null";
        string Keyeepees = "null";
        string Pro = "100";
        string Start = "0";
        string ShowID = "0";
        string StudyID = "0";
        string BeiDongTargetID = "null";
        string PDJDetail = "null";
        string WataHeadID = "0";
        string MemberAI = "null";
        string TargetOnceWork = "null";
        string LawDetail = "null";
        string OldLawDetail = "null";
        ID = Mainload.Member_now[MemberIndex][0];
        Name = Mainload.Member_now[MemberIndex][1];
        string[] FMI = Mainload.Member_now[MemberIndex][4].Split('|');
        FMid = FMI[0] + "|" + FMI[9] + "|" + FMI[2] + "|" + FMI[3] + "|" + FMI[4] + "|" + FMI[5] + "|" + FMI[6] + "|" + FMI[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        Sex = Mainload.Member_now[MemberIndex][6];
        Age = Mainload.Member_now[MemberIndex][7];
        BeiDong = Mainload.Member_now[MemberIndex][8];
        EvenmentID = Mainload.Member_now[MemberIndex][9];
        WorkID = Mainload.Member_now[MemberIndex][10];
        ShowID = Mainload.Member_now[MemberIndex][25];
        Excludees = Mainload.Member_now[MemberIndex][2];
        Pro = "100";
        Start = Mainload.Member_now[MemberIndex][16];
        MemberAI = Mainload.Member_now[MemberIndex][20];
        StudyID = Mainload.Member_now[MemberIndex][21];
        WataHeadID = Mainload.Member_now[MemberIndex][26];
        BeiDongTargetID = Mainload.Member_now[MemberIndex][27];
        TargetOnceWork = Mainload.Member_now[MemberIndex][31];
        PDJDetail = Mainload.Member_now[MemberIndex][33];
        Keyeepees = Mainload.Member_now[MemberIndex][36];
        OldLawDetail = Mainload.Member_now[MemberIndex][23];
        if(FMI[4] == "0")
        {
            LawDetail = "6@0@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]));
        }
        else if(FMI[4] == "1")
        {
            LawDetail = "6@1@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]));
        }
        Mainload.Member_King.Add(new List<string>() { ID, Name, FMid, Sex, Age, BeiDong, EvenmentID, WorkID,
            (TrueRandom.GetRanom(40)+60).ToString(), LawDetail, "0|0", ShowID, ReserveID, Excludees, Pro, "0",
            Start, "1", MemberAI, StudyID, WataHeadID, BeiDongTargetID, TargetOnceWork, PDJDetail, "null", Keyeepees, OldLawDetail, FMI[8], "6", "-2|null","0|0|0|0"});
    }
    /// <summary>
    /// Moves a prisoner linked to the new king into Member_King_qu, copying field 2 whole. The law
    /// detail becomes "1@5@&lt;part 4 of field 2&gt;@-1@-1|0" with row 5 of AllShenFenData[1] when
    /// column 29 is "0", and row 8 otherwise. SureBT later reads that row number back from column
    /// 18 to undo the same amount.
    /// </summary>
    void MemberQuToMemberKingQuHF(int MemberIndex)
    {
        //成员信息处理
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string JZID = "null";
        string IsCome = "0";
        string BeiDong = "0";
        string Sex = "0";
        string ZhiWei = "0";
        string LawDetail = "0";
        string OldLawDetail = "0";
        string PunishBei = "0";
        string Go = "0";
        string Pro = "100";
        string ProOld = "0";
        string ReserveID = "null";
        string MemberAI = "null";
        string KSJS = "0";
        string GetStoryID = "0";
        string BDDetail = "null";
        string PanDetail = "null";
        string Keyeepees = "null";
        string BDTargetID = "0";
        string BeiDongTargetID = "0|0";
        ID = Mainload.Member_qu[MemberIndex][0];
        Name = Mainload.Member_qu[MemberIndex][1];
        FMid = Mainload.Member_qu[MemberIndex][2];
        JZID = Mainload.Member_qu[MemberIndex][3];
        Sex = Mainload.Member_qu[MemberIndex][5];
        BeiDong = Mainload.Member_qu[MemberIndex][6];
        PunishBei = Mainload.Member_qu[MemberIndex][7];
        IsCome = Mainload.Member_qu[MemberIndex][8];
        OldLawDetail = Mainload.Member_qu[MemberIndex][9];
        ZhiWei = Mainload.Member_qu[MemberIndex][10];
        Go = Mainload.Member_qu[MemberIndex][12];
        ProOld = Mainload.Member_qu[MemberIndex][18];
        MemberAI = Mainload.Member_qu[MemberIndex][15];
        KSJS = Mainload.Member_qu[MemberIndex][16];
        GetStoryID = Mainload.Member_qu[MemberIndex][19];
        BDDetail = Mainload.Member_qu[MemberIndex][21];
        PanDetail = Mainload.Member_qu[MemberIndex][23];
        BDTargetID = Mainload.Member_qu[MemberIndex][26];
        Keyeepees = Mainload.Member_qu[MemberIndex][27];
        BeiDongTargetID = Mainload.Member_qu[MemberIndex][31];
        if(Mainload.Member_qu[MemberIndex][29] == "0")
        {
            LawDetail = "1@5@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]));
        }
        else
        {
            LawDetail = "1@8@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]));
        }
        // The row has 27 columns in the Member_King_qu layout. LawDetail sits at index 18, which
        // is where the removal loop in SureBT reads it.
        Mainload.Member_King_qu.Add(new List<string>() { ID, Name, FMid, Sex, BeiDong, PunishBei, IsCome, OldLawDetail, ZhiWei, "0",
            Go, "1", Pro, ProOld, ReserveID, MemberAI, KSJS, GetStoryID, LawDetail, BDDetail, PanDetail, BeiDongTargetID, BDTargetID, JZID, Keyeepees, "6", "null"});
    }
    /// <summary>
    /// Moves a prisoner whose link is in FuMuIDR. Part 4 of field 2 picks the row: "1" gives row 3
    /// and anything else row 4. Column 29 sets the third law part to 0 when it is "0" and 1
    /// otherwise. For example, part 4 "2" with column 29 "5" gives "1@4@1@-1@-1|0" and adds
    /// AllShenFenData[1][4][1].
    /// </summary>
    void MemberQuToMemberKingQuA(int MemberIndex)
    {
        //成员信息处理
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string JZID = "null";
        string IsCome = "0";
        string BeiDong = "0";
        string Sex = "0";
        string ZhiWei = "0";
        string LawDetail = "0";
        string OldLawDetail = "0";
        string PunishBei = "0";
        string Go = "0";
        string Pro = "100";
        string ProOld = "0";
        string ReserveID = "null";
        string MemberAI = "null";
        string KSJS = "0";
        string GetStoryID = "0";
        string BDDetail = "null";
        string PanDetail = "null";
        string Keyeepees = "null";
        string BDTargetID = "0";
        string BeiDongTargetID = "0|0";
        ID = Mainload.Member_qu[MemberIndex][0];
        Name = Mainload.Member_qu[MemberIndex][1];
        FMid = Mainload.Member_qu[MemberIndex][2];
        JZID = Mainload.Member_qu[MemberIndex][3];
        Sex = Mainload.Member_qu[MemberIndex][5];
        BeiDong = Mainload.Member_qu[MemberIndex][6];
        PunishBei = Mainload.Member_qu[MemberIndex][7];
        IsCome = Mainload.Member_qu[MemberIndex][8];
        OldLawDetail = Mainload.Member_qu[MemberIndex][9];
        ZhiWei = Mainload.Member_qu[MemberIndex][10];
        Go = Mainload.Member_qu[MemberIndex][12];
        ProOld = Mainload.Member_qu[MemberIndex][18];
        MemberAI = Mainload.Member_qu[MemberIndex][15];
        KSJS = Mainload.Member_qu[MemberIndex][16];
        GetStoryID = Mainload.Member_qu[MemberIndex][19];
        BDDetail = Mainload.Member_qu[MemberIndex][21];
        PanDetail = Mainload.Member_qu[MemberIndex][23];
        BDTargetID = Mainload.Member_qu[MemberIndex][26];
        Keyeepees = Mainload.Member_qu[MemberIndex][27];
        BeiDongTargetID = Mainload.Member_qu[MemberIndex][31];
        if(FMid.Split('|')[4] == "1")
        {
            if(Mainload.Member_qu[MemberIndex][29] =="0")
            {
                LawDetail = "1@3@0@-1@-1|0";
            }
            else
            {
                LawDetail = "1@3@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]));
        }
        else
        {
            if(Mainload.Member_qu[MemberIndex][29] == "0")
            {
                LawDetail = "1@4@0@-1@-1|0";
            }
            else
            {
                LawDetail = "1@4@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]));
        }
        Mainload.Member_King_qu.Add(new List<string>() { ID, Name, FMid, Sex, BeiDong, PunishBei, IsCome, OldLawDetail, ZhiWei, "0",
            Go, "1", Pro, ProOld, ReserveID, MemberAI, KSJS, GetStoryID, LawDetail, BDDetail, PanDetail, BeiDongTargetID, BDTargetID, JZID, Keyeepees, "6", "null"});
    }
    /// <summary>
    /// Uses the same routing as MemberQuToMemberKingQuA for prisoners whose link is in FuMuIDRA,
    /// but with rows 0 and 1 of AllShenFenData[1] instead of 3 and 4.
    /// </summary>
    void MemberQuToMemberKingQuB(int MemberIndex)
    {
        //成员信息处理
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string ID = "null";
        string Name = "null";
        string FMid = "null";
        string JZID = "null";
        string IsCome = "0";
        string BeiDong = "0";
        string Sex = "0";
        string ZhiWei = "0";
        string LawDetail = "0";
        string OldLawDetail = "0";
        string PunishBei = "0";
        string Go = "0";
        string Pro = "100";
        string ProOld = "0";
        string ReserveID = "null";
        string MemberAI = "null";
        string KSJS = "0";
        string GetStoryID = "0";
        string BDDetail = "null";
        string PanDetail = "null";
        string Keyeepees = "null";
        string BDTargetID = "0";
        string BeiDongTargetID = "0|0";
        ID = Mainload.Member_qu[MemberIndex][0];
        Name = Mainload.Member_qu[MemberIndex][1];
        FMid = Mainload.Member_qu[MemberIndex][2];
        JZID = Mainload.Member_qu[MemberIndex][3];
        Sex = Mainload.Member_qu[MemberIndex][5];
        BeiDong = Mainload.Member_qu[MemberIndex][6];
        PunishBei = Mainload.Member_qu[MemberIndex][7];
        IsCome = Mainload.Member_qu[MemberIndex][8];
        OldLawDetail = Mainload.Member_qu[MemberIndex][9];
        ZhiWei = Mainload.Member_qu[MemberIndex][10];
        Go = Mainload.Member_qu[MemberIndex][12];
        ProOld = Mainload.Member_qu[MemberIndex][18];
        MemberAI = Mainload.Member_qu[MemberIndex][15];
        KSJS = Mainload.Member_qu[MemberIndex][16];
        GetStoryID = Mainload.Member_qu[MemberIndex][19];
        BDDetail = Mainload.Member_qu[MemberIndex][21];
        PanDetail = Mainload.Member_qu[MemberIndex][23];
        BDTargetID = Mainload.Member_qu[MemberIndex][26];
        Keyeepees = Mainload.Member_qu[MemberIndex][27];
        BeiDongTargetID = Mainload.Member_qu[MemberIndex][31];
        if(FMid.Split('|')[4] == "1")
        {
            if(Mainload.Member_qu[MemberIndex][29] == "0")
            {
                LawDetail = "1@0@0@-1@-1|0";
            }
            else
            {
                LawDetail = "1@0@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]));
        }
        else
        {
            if(Mainload.Member_qu[MemberIndex][29] == "0")
            {
                LawDetail = "1@1@0@-1@-1|0";
            }
            else
            {
                LawDetail = "1@1@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]));
        }
        Mainload.Member_King_qu.Add(new List<string>() { ID, Name, FMid, Sex, BeiDong, PunishBei, IsCome, OldLawDetail, ZhiWei, "0",
            Go, "1", Pro, ProOld, ReserveID, MemberAI, KSJS, GetStoryID, LawDetail, BDDetail, PanDetail, BeiDongTargetID, BDTargetID, JZID, Keyeepees, "6", "null"});
    }
}
