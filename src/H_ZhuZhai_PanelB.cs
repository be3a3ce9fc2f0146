/*
 * A UI panel that lists records from Mainload.Member_now and Mainload.Member_qu as a four-column
 * grid of PerMemberBT buttons, and moves a chosen record, with linked records, into the
 * BuildInto_m row at Mainload.BuildIndex_click in the fudi given by the scene ID. Each time it is
 * enabled it reads SceneIndex, clears the name search, rebuilds the fudi dropdown and shows every
 * record. The dropdown and the search input both rebuild the grid through FudiChange and
 * MemberShow. SelectBT writes the '|'-joined placement fields, keeps column 5 of Fudi_now in step
 * through Fudi_HSB_Member, then refreshes the sibling PanelA and hides this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class H_ZhuZhai_PanelB : MonoBehaviour
{
    /// <summary>
    /// Fudi_now row index that records are moved into. It is parsed on every enable from the second
    /// '|' part of Mainload.SceneID, so "x|3" gives 3, and it is written as part 0 of each moved
    /// placement.
    /// </summary>
    private int SceneIndex;

    /// <summary>
    /// Prefab instantiated once per listed record. It is loaded in Awake because Unity runs Awake
    /// before the first OnEnable, which already builds the grid.
    /// </summary>
    private GameObject perMemberBTA;
    private void Awake()
    {
        perMemberBTA = Resources.Load("PerMemberBT") as GameObject;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, after the first OnEnable, so the label texts are set only once while
        // the list is rebuilt on every open.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    private void OnEnable()
    {
        // Data must be reset first, because OnEnableShow reads the search sentinel and the
        // dropdown options that OnEnableData rebuilds.
        OnEnableData();
        OnEnableShow();
    }
    private void InitShow()
    {
        // Rows are picked by fixed index and the column by Mainload.SetData[4], as it was when
        // Start ran.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[100][Mainload.SetData[4]];
        transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[1578][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // int.Parse throws if SceneID has no second part or that part is not a number.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        // "null" is the sentinel string that MemberShow tests for meaning no name filter.
        Mainload.MemberName_SouSuo = "null";
        transform.Find("NameInPut").GetComponent<InputField>().text = null;
        // Options are replaced rather than appended, so reopening does not duplicate entries. The
        // two fixed entries are show modes 0 and 1. Each later option stands for one Fudi_now row
        // whose column 1 is not "null", in row order, which FudiShowID relies on to map back.
        transform.Find("AllFudi").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        Dropdown.OptionData A0 = new Dropdown.OptionData();
        A0.text = AllText.Text_UIA[517][Mainload.SetData[4]];
        transform.Find("AllFudi").GetComponent<Dropdown>().options.Add(A0);
        Dropdown.OptionData A1 = new Dropdown.OptionData();
        A1.text = AllText.Text_UIA[1654][Mainload.SetData[4]];
        transform.Find("AllFudi").GetComponent<Dropdown>().options.Add(A1);
        for(int i=0; i < Mainload.Fudi_now.Count; i++)
        {
            if(Mainload.Fudi_now[i][1] != "null")
            {
                Dropdown.OptionData i0 = new Dropdown.OptionData();
                i0.text = Mainload.Fudi_now[i][1];
                transform.Find("AllFudi").GetComponent<Dropdown>().options.Add(i0);
            }
        }
    }
    private void OnEnableShow()
    {
        // Unity's Dropdown skips a set to the value it already holds, so stepping through 1 before
        // 0 makes the caption redraw against the rebuilt options. At least two options always
        // exist here.
        transform.Find("AllFudi").GetComponent<Dropdown>().SetValueWithoutNotify(1);
        transform.Find("AllFudi").GetComponent<Dropdown>().SetValueWithoutNotify(0);
        // Mode 0 lists every member and spouse record, matching option 0.
        MemberShow(0);
    }
    /// <summary>
    /// Mode 0 lists all records, mode 1 lists those that pass the unplaced checks below, and mode 2
    /// or more lists records whose placement part 0 equals the mode minus 2, a Fudi_now row.
    /// Member_now rows come first, then Member_qu rows, and both share the showI counter so the
    /// grid has no gaps.
    /// </summary>
    private void MemberShow(int ShowID)             //成员显示
    {
        for (int A0 = 0; A0 < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; A0++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and every old button is removed.
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(A0).gameObject);
        }
        int showI = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // The name search (InPutA) keeps only the members whose name holds it.
            if (Mainload.MemberName_SouSuo != "null" && !Mainload.Member_now[i][4].Split('|')[0].Contains(Mainload.MemberName_SouSuo))
            {
                continue;
            }
            if (ShowID == 0)
            {
                GameObject Go0 = Instantiate(perMemberBTA);
                // The name is the row index within Member_now. Member_qu buttons reuse the same
                // numbering, so ShowId 5 or 6 tells the button which list its name indexes.
                Go0.name = i.ToString();
                Go0.transform.GetComponent<PerMemberBT>().ShowId = 5;
                Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                // Columns are 92 apart and rows 115 apart: showI 5 gives column 1, row 1, at (144,
                // -180).
                Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                showI = showI + 1;
            }
            else if (ShowID == 1)
            {
                // In mode 1, members are tested through FormulaData.isHaveHouseMemberNow_ZhuZhai,
                // while spouse records are tested below by their placement parts.
                if (FormulaData.isHaveHouseMemberNow_ZhuZhai(i) == false)
                {
                    GameObject Go0 = Instantiate(perMemberBTA);
                    Go0.name = i.ToString();
                    Go0.transform.GetComponent<PerMemberBT>().ShowId = 5;
                    Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                    Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                    showI = showI + 1;
                }
            }
            else if (ShowID > 1)
            {
                // Column 3 holds '|' parts: the fudi index, then the value from BuildInto_m column
                // 0. A record is shown only when the first part equals the selected row and the
                // second is set.
                if (Mainload.Member_now[i][3].Split('|')[0] == (ShowID - 2).ToString() && Mainload.Member_now[i][3].Split('|')[1] != "null")
                {
                    GameObject Go0 = Instantiate(perMemberBTA);
                    Go0.name = i.ToString();
                    Go0.transform.GetComponent<PerMemberBT>().ShowId = 5;
                    Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                    Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                    showI = showI + 1;
                }
            }
        }
        // Spouse records use column 2 for the name search and column 4 for placement, laid out
        // like member column 3.
        for(int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            if (Mainload.MemberName_SouSuo != "null" && !Mainload.Member_qu[i][2].Split('|')[0].Contains(Mainload.MemberName_SouSuo))
            {
                continue;
            }
            if(ShowID == 0)
            {
                GameObject Go0 = Instantiate(perMemberBTA);
                Go0.name = i.ToString();
                Go0.transform.GetComponent<PerMemberBT>().ShowId = 6;
                Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                showI = showI + 1;
            }
            else
            {
                if (ShowID == 1)
                {
                    // In mode 1 a spouse record counts as unplaced when either of its first two
                    // placement parts is "null".
                    if(Mainload.Member_qu[i][4].Split('|')[0] == "null" || Mainload.Member_qu[i][4].Split('|')[1] == "null")
                    {
                        GameObject Go0 = Instantiate(perMemberBTA);
                        Go0.name = i.ToString();
                        Go0.transform.GetComponent<PerMemberBT>().ShowId = 6;
                        Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                        Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                        showI = showI + 1;
                    }
                }
                if(ShowID > 1)
                {
                    if (Mainload.Member_qu[i][4].Split('|')[0] == (ShowID - 2).ToString() && Mainload.Member_qu[i][4].Split('|')[1] != "null")
                    {
                        GameObject Go0 = Instantiate(perMemberBTA);
                        Go0.name = i.ToString();
                        Go0.transform.GetComponent<PerMemberBT>().ShowId = 6;
                        Go0.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Go0.transform.localScale = new Vector3(1f, 1f, 1f);
                        Go0.transform.localPosition = new Vector3(52 + 92 * (showI % 4), -65 - 115 * Mathf.FloorToInt((float)((float)showI / (float)4)), 0);
                        showI = showI + 1;
                    }
                }
            }
        }
        // The height leaves room for every started row. Five buttons give 65 + 115 × 2 = 295, and
        // none gives 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt((float)((float)showI / (float)4)));
    }
    /// <summary>
    /// Class 0 indexes Member_now and also moves matching spouse records and listed linked members.
    /// Class 1 indexes Member_qu and moves that record and its listed members. Any other class does
    /// nothing.
    /// </summary>
    public void SelectBT(int MemberClass, int MemberIndex)      //选择搬家
    {
        if(MemberClass == 0)        //成员
        {
            string A0 = "null";
            string FudiClassA = "null";
            // The outfit backup runs only when the member is leaving another fudi that is set. It
            // reads column 19 as '~' pieces, the first of which holds '@' parts.
            if(Mainload.Member_now[MemberIndex][3].Split('|')[0] != SceneIndex.ToString() && Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")    //和原来福地不相符
            {
                string[] Member3 = Mainload.Member_now[MemberIndex][19].Split('~');
                if (int.Parse(Member3[0].Split('@')[1]) < 100)    //有服饰
                {
                    FormulaData.BackBook_MemberNow(Member3[1].Split('|')[Member3[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), Member3[0].Split('@')[2], MemberIndex, true);     //穿服饰备份
                }
            }
            // This is read before the placement is overwritten below, because the linked-members
            // loop moves only those still sharing this old second part.
            FudiClassA = Mainload.Member_now[MemberIndex][3].Split('|')[1];
            // Counts change only across fudis, so a move within SceneIndex keeps column 5, and a
            // move from "null" only adds one. Each −1 on the old row pairs with
            // Fudi_HSB_Member(old, 1), and each +1 with Fudi_HSB_Member(SceneIndex, −1).
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != SceneIndex.ToString())    //和原来福地不相符
            {
                if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")
                {
                    Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) - 1).ToString();
                    FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), 1);
                }

                Mainload.Fudi_now[SceneIndex][5] = (int.Parse(Mainload.Fudi_now[SceneIndex][5]) + 1).ToString();
                FormulaData.Fudi_HSB_Member(SceneIndex, -1);
            }
            // Part 2 of the old placement is kept, while parts 0, 1 and 3 come from SceneIndex and
            // the clicked BuildInto_m row.
            Mainload.Member_now[MemberIndex][3] = SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_now[MemberIndex][3].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
            // One result is shared by the member, the spouse records and the linked members below.
            // Its first two values replace parts 0 and 1 of column 32 and parts 2 to 5 are kept,
            // so column 32 needs at least six parts.
            List<int> new_jk = FormulaData.ZhuZhaiAddJK_XQ(FormulaData.ZhuZhai_SHPZ(Mainload.BuildIndex_click));      //根据建筑位置计算健康变化
            Mainload.Member_now[MemberIndex][32] = new_jk[0].ToString() + "|" + new_jk[1].ToString() + "|" + Mainload.Member_now[MemberIndex][32].Split(new char[] { '|' })[2] + "|" + Mainload.Member_now[MemberIndex][32].Split(new char[] { '|' })[3] + "|" + Mainload.Member_now[MemberIndex][32].Split(new char[] { '|' })[4] + "|" + Mainload.Member_now[MemberIndex][32].Split(new char[] { '|' })[5];

            // Column 2 is a '|' list of IDs, matched below against column 0 of Member_now rows.
            A0 = Mainload.Member_now[MemberIndex][2];
            for(int i = 0; i < Mainload.Member_qu.Count; i++)         //伴侣
            {
                // Every Member_qu row whose part 9 of column 2 equals this member's ID moves too,
                // with the same count, placement and column 22 updates.
                if (Mainload.Member_now[MemberIndex][0] == Mainload.Member_qu[i][2].Split('|')[9])
                {
                    if (Mainload.Member_qu[i][4].Split('|')[0] != SceneIndex.ToString())    //和原来福地不相符
                    {
                        if (Mainload.Member_qu[i][4].Split('|')[0] != "null")
                        {
                            Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][5]) - 1).ToString();
                            FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_qu[i][4].Split('|')[0]), 1);
                        }

                        Mainload.Fudi_now[SceneIndex][5] = (int.Parse(Mainload.Fudi_now[SceneIndex][5]) + 1).ToString();
                        FormulaData.Fudi_HSB_Member(SceneIndex, -1);
                    }
                    Mainload.Member_qu[i][4] = SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_qu[i][4].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];

                    Mainload.Member_qu[i][22] = new_jk[0].ToString() + "|" + new_jk[1].ToString() + "|" + Mainload.Member_qu[i][22].Split(new char[] { '|' })[2] + "|" + Mainload.Member_qu[i][22].Split(new char[] { '|' })[3] + "|" + Mainload.Member_qu[i][22].Split(new char[] { '|' })[4] + "|" + Mainload.Member_qu[i][22].Split(new char[] { '|' })[5];
                }
            }
            if (A0 != "null")
            {
                for (int i = 0; i < A0.Split('|').Length; i++)
                {
                    for(int a = 0; a < Mainload.Member_now.Count; a++)
                    {
                        // Only the first row with a matching ID is handled, and break then ends
                        // the search for that ID.
                        if (A0.Split('|')[i] == Mainload.Member_now[a][0])
                        {
                            // A linked member moves only if it still has the old BuildInto_m value
                            // and column 6 parses below Mainload.OldFenjie[1]. int.Parse throws on
                            // a non-numeric column 6.
                            if(Mainload.Member_now[a][3].Split('|')[1] == FudiClassA && int.Parse(Mainload.Member_now[a][6]) < Mainload.OldFenjie[1])
                            {
                                if (Mainload.Member_now[a][3].Split('|')[0] != SceneIndex.ToString())
                                {
                                    if (Mainload.Member_now[a][3].Split('|')[0] != "null")
                                    {
                                        string[] Member3 = Mainload.Member_now[a][19].Split('~');
                                        if (int.Parse(Member3[0].Split('@')[1]) < 100)    //有服饰
                                        {
                                            FormulaData.BackBook_MemberNow(Member3[1].Split('|')[Member3[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[a][3].Split('|')[0]), Member3[0].Split('@')[2], a, true);     //穿服饰备份
                                        }
                                        Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][5]) - 1).ToString();
                                        FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[a][3].Split('|')[0]), 1);
                                    }

                                    Mainload.Fudi_now[SceneIndex][5] = (int.Parse(Mainload.Fudi_now[SceneIndex][5]) + 1).ToString();
                                    FormulaData.Fudi_HSB_Member(SceneIndex, -1);
                                }
                                Mainload.Member_now[a][3] = SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_now[a][3].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
                                Mainload.Member_now[a][32] = new_jk[0].ToString() + "|" + new_jk[1].ToString() + "|" + Mainload.Member_now[a][32].Split(new char[] { '|' })[2] + "|" + Mainload.Member_now[a][32].Split(new char[] { '|' })[3] + "|" + Mainload.Member_now[a][32].Split(new char[] { '|' })[4] + "|" + Mainload.Member_now[a][32].Split(new char[] { '|' })[5];
                            }
                            break;
                        }
                    }
                }
            }
            // A listed ID has its entry removed, and an event row may be queued. Otherwise
            // FormulaData.AutoMarryCome runs, so exactly one of the two paths follows each member
            // move.
            if (Mainload.NeedTuoMei_MemberIDNow.Contains(Mainload.Member_now[MemberIndex][0]))    //该人物为需要脱魅的人物
            {
                Mainload.NeedTuoMei_MemberIDNow.Remove(Mainload.Member_now[MemberIndex][0]);
                if (Mainload.Member_now[MemberIndex][26] == "0" && Mainload.Member_now[MemberIndex][15] == "0")       //妻子怀孕和儿子数量为0
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "190|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|null|null|0" });        //添加事件
                }

            }
            else
            {
                FormulaData.AutoMarryCome(MemberIndex);     //自动迎娶
            }
            // These run after all the writes, so the counter and PanelA.UpdateShow see the new
            // placements. Hiding comes last, and OnEnable rebuilds everything on the next open.
            FormulaData.TaskOrder_AddNum(14, 1);       //任务命令计数
            transform.parent.Find("PanelA").GetComponent<H_ZhuZhai_PanelA>().UpdateShow();
            this.gameObject.SetActive(false);
        }
        else if(MemberClass == 1)   //伴侣
        {
            // A spouse record whose part 9 of column 2 starts with "M" is not moved, and a tip
            // from Text_TipShow row 363 is queued instead. Substring throws if that part is empty.
            if (Mainload.Member_qu[MemberIndex][2].Split('|')[9].Substring(0, 1) != "M")
            {
                string A0 = "null";
                string FudiClassA = "null";
                // The old second part is saved before column 4 is overwritten, for the
                // linked-members match below.
                FudiClassA = Mainload.Member_qu[MemberIndex][4].Split('|')[1];
                if (Mainload.Member_qu[MemberIndex][4].Split('|')[0] != SceneIndex.ToString())    //和原来福地不相符
                {
                    if (Mainload.Member_qu[MemberIndex][4].Split('|')[0] != "null")
                    {
                        Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex][4].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex][4].Split('|')[0])][5]) - 1).ToString();
                        FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_qu[MemberIndex][4].Split('|')[0]), 1);
                    }

                    Mainload.Fudi_now[SceneIndex][5] = (int.Parse(Mainload.Fudi_now[SceneIndex][5]) + 1).ToString();
                    FormulaData.Fudi_HSB_Member(SceneIndex, -1);
                }
                Mainload.Member_qu[MemberIndex][4] = SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_qu[MemberIndex][4].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];

                // Column 3 of a spouse record holds the '|' ID list, matched the same way as
                // column 2 of a member.
                A0 = Mainload.Member_qu[MemberIndex][3];
                if (A0 != "null")
                {
                    for (int i = 0; i < A0.Split('|').Length; i++)
                    {
                        for (int a = 0; a < Mainload.Member_now.Count; a++)
                        {
                            if (A0.Split('|')[i] == Mainload.Member_now[a][0])
                            {
                                if (Mainload.Member_now[a][3].Split('|')[1] == FudiClassA && int.Parse(Mainload.Member_now[a][6]) < Mainload.OldFenjie[1])
                                {
                                    if (Mainload.Member_now[a][3].Split('|')[0] != SceneIndex.ToString())
                                    {
                                        if (Mainload.Member_now[a][3].Split('|')[0] != "null")
                                        {
                                            string[] Member3 = Mainload.Member_now[a][19].Split('~');
                                            if (int.Parse(Member3[0].Split('@')[1]) < 100)    //有服饰
                                            {
                                                FormulaData.BackBook_MemberNow(Member3[1].Split('|')[Member3[1].Split('|').Length - 1], int.Parse(Mainload.Member_now[a][3].Split('|')[0]), Member3[0].Split('@')[2], a, true);     //穿服饰备份
                                            }
                                            Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[a][3].Split('|')[0])][5]) - 1).ToString();
                                            FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[a][3].Split('|')[0]), 1);
                                        }

                                        Mainload.Fudi_now[SceneIndex][5] = (int.Parse(Mainload.Fudi_now[SceneIndex][5]) + 1).ToString();
                                        FormulaData.Fudi_HSB_Member(SceneIndex, -1);
                                    }
                                    Mainload.Member_now[a][3] = SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.Member_now[a][3].Split('|')[2] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][4];
                                }
                                break;
                            }
                        }
                    }
                }

                FormulaData.TaskOrder_AddNum(14, 1);       //任务命令计数
                transform.parent.Find("PanelA").GetComponent<H_ZhuZhai_PanelA>().UpdateShow();
                this.gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[363][Mainload.SetData[4]] });
            }
        }
    }
    public void InPutA()      //搜索姓名
    {
        // Empty input keeps the previous search name; OnEnableData resets it to "null" on each
        // open. The list is then built again through it.
        if(transform.Find("NameInPut").GetComponent<InputField>().text.Length > 0)
        {
            Mainload.MemberName_SouSuo = transform.Find("NameInPut").GetComponent<InputField>().text;
        }
        // The grid is rebuilt with the dropdown's current mode, so the name search and the fudi
        // filter apply together.
        FudiChange();
    }
    public void FudiChange()        //福地改变
    {
        // Past option 1 the dropdown index is not a show mode, because rows with a "null" column 1
        // have no option, so FudiShowID maps it back.
        MemberShow(FudiShowID(transform.Find("AllFudi").GetComponent<Dropdown>().value));
    }
    /// <summary>
    /// Options 0 and 1 pass through unchanged. Option k ≥ 2 is the (k−2)th Fudi_now row with column
    /// 1 not "null", returned as its row index plus 2. With rows 0 and 2 set and row 1 "null",
    /// option 3 starts at n=1, passes row 0 (n becomes 0), skips row 1 and returns 4 for row 2.
    /// </summary>
    private int FudiShowID(int value)
    {
        if (value < 2) return value;
        int n = value - 2;
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if (Mainload.Fudi_now[i][1] != "null")
            {
                if (n == 0) return i + 2;
                n--;
            }
        }
        // This is reached only when the option index is past every listed row, and the raw value
        // is then used as the mode.
        return value;
    }
    private void CloseBT()
    {
        // The panel is only hidden here, and OnEnable rebuilds its state when it is shown again.
        this.gameObject.SetActive(false);
    }
}
