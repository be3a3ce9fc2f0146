/*
 * Confirms and applies a change of king in the shared Mainload tables. Each time the panel is
 * enabled it reads Shijia_NewKing and MemberIndex_NewKing and lays out one PerOldKingMemberAct
 * card per row involved; when Shijia_NewKing is -2 it also records those rows' IDs for removal.
 * SureBT then takes one of two paths. For -2 it edits Member_King and Member_King_qu in place.
 * Otherwise it subtracts the Member_King_qu values, replaces both lists and, for -1 or an index of
 * 0 or more, rebuilds ShiJia_king and moves the chosen member and linked rows across through the
 * private copy helpers, deleting each source row only after it is copied.
 */
#define ENABLE_PROFILER
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class KingPanelC : MonoBehaviour
{
    /// <summary>
    /// Selects where the new king comes from and must be set before the panel is enabled, because
    /// OnEnable reads it. -2 picks a row already in Mainload.Member_King. -1 picks a row of
    /// Mainload.Member_now. 0 or more is an index into Mainload.ShiJia_Now, Member_other and
    /// Member_Other_qu.
    /// </summary>
    public int Shijia_NewKing;
    /// <summary>
    /// Row index of the chosen member inside the list selected by Shijia_NewKing. In the -2 case
    /// SureBT looks it up again by ID if the row has moved since the panel opened.
    /// </summary>
    public int MemberIndex_NewKing;

    /// <summary>
    /// Card prefab, loaded once in Awake and instantiated once per shown row in OnEnableShow.
    /// </summary>
    private GameObject PerOldKingMemberActA;
    /// <summary>
    /// IDs (column 0) of the Member_King rows shown as cards in the -2 case. SureBT removes every
    /// Member_King row whose ID is listed here. OnEnableData replaces the list on each enable and
    /// refresh, so IDs from an earlier opening are dropped.
    /// </summary>
    private List<string> MemberID_RemoveMemberKing;
    /// <summary>
    /// Same as MemberID_RemoveMemberKing, but for Member_King_qu rows, matched by their column 0.
    /// </summary>
    private List<string> MemberID_RemoveMemberKingQu;
    /// <summary>
    /// Column 0 of the chosen Member_King row, captured in OnEnable only when Shijia_NewKing is -2.
    /// SureBT uses it to find the same row even if its index shifts before the button is pressed.
    /// In the other cases it keeps its old value, and nothing reads it.
    /// </summary>
    private string MemberID_NewKing;
    // Use this for initialization
    void Awake()
    {
        // Awake runs before the first OnEnable, so the prefab is loaded before OnEnableShow first
        // instantiates it.
        PerOldKingMemberActA = (GameObject)Resources.Load("PerOldKingMemberAct");
    }
    void Start()
    {
        // Start runs only once per object, so the listener is added a single time even though the
        // panel is enabled and disabled repeatedly.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        // The title and button texts depend only on the text tables and Mainload.SetData[4], not
        // on the selected member, so setting them once is enough.
        InitShow();
    }
    /// <summary>
    /// Unity calls this on every activation, and on the first activation before Start. The cards
    /// are therefore built before the button is wired, and both public fields must already hold the
    /// new selection.
    /// </summary>
    void OnEnable()
    {    
        // The ID is taken before any list can change, so SureBT can check whether
        // MemberIndex_NewKing still points at the same row.
        if (Shijia_NewKing == -2)
        {
            MemberID_NewKing = Mainload.Member_King[MemberIndex_NewKing][0];
        }

        // The panel starts at zero scale and DOScale grows it to 1 over 0.3 seconds with OutBack
        // easing, which overshoots slightly before settling. The data and cards are built in
        // between, so they are already in place as the panel grows.
        transform.localScale = new Vector3(0f, 0f, 0f);
        // The removal lists must be fresh before OnEnableShow, which only appends to them.
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);

    }

    /// <summary>
    /// Rebuilds the removal lists and the cards without replaying the scale animation. It does not
    /// capture MemberID_NewKing again, so the ID taken in the last OnEnable stays in use.
    /// </summary>
    public void UpdateShow()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void InitShow()
    {
        // Rows 884 and 885 of AllText.Text_UIA give the title and the button label, indexed by
        // Mainload.SetData[4].
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[884][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[885][Mainload.SetData[4]];
    }
    /// <summary>
    /// Replacing the lists, rather than appending to the old ones, keeps each opening's removal set
    /// limited to the cards built by the following OnEnableShow.
    /// </summary>
    private void OnEnableData()
    {
        MemberID_RemoveMemberKing = new List<string>();
        MemberID_RemoveMemberKingQu = new List<string>();
    }
    /// <summary>
    /// Rebuilds the card grid from Mainload. In the -2 case it also fills both removal lists with
    /// exactly the rows it shows. Cards are placed five per row, and the scroll content height is
    /// then set to fit them.
    /// </summary>
    private void OnEnableShow()
    {
        // t counts the cards placed so far. It sets each card's grid position and, at the end, the
        // content height.
        int t;

        // Destroy is deferred to the end of the frame, so the children keep their indexes during
        // this loop and every old card is visited. The new cards are parented alongside them, and
        // the old ones disappear afterwards.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        t = 0;

        if (Shijia_NewKing == -2)
        {
            // In the -2 case a Member_King row is shown only if it is not the chosen king and its
            // rank is 5, 3 or 4. The rank is the second '@' field of the first '|' part of column
            // 9. Example: column 9 "6@4@0@-1@-1|0" yields "4", so the row is shown and listed for
            // removal.
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (MemberID_NewKing != Mainload.Member_King[i][0])
                {
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "3" || Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4")
                    {

                        // The ID is recorded at the same point the card is created, so SureBT
                        // removes exactly the rows that were shown.
                        MemberID_RemoveMemberKing.Add(Mainload.Member_King[i][0]);

                        GameObject PerOldKingMemberAct;
                        PerOldKingMemberAct = Instantiate(PerOldKingMemberActA);
                        // Member_Class is 0 in the Member_King loops and 1 in the Member_King_qu
                        // loops, and MemberIndex is the row index in that list, so each card is
                        // tied to one row of one list.
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 0;
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
                        // OnEnableShow runs while the panel scale is still zero from OnEnable.
                        // SetParent keeps the world transform by default, which would leave a
                        // broken local scale, so local scale and position are set explicitly
                        // afterwards.
                        PerOldKingMemberAct.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerOldKingMemberAct.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Cards sit five per row, 110 units apart horizontally and 200 units
                        // vertically. Example: t = 7 gives column 7 % 5 = 2 and row floor(7/5) =
                        // 1, so x = 70 + 220 = 290 and y = -70 - 200 = -270.
                        PerOldKingMemberAct.transform.localPosition = new Vector3(70f + 110f * (t % 5), -70f - 200f * Mathf.FloorToInt(t / 5f), 0f);
                        t++;
                    }
                }
            }
            // Member_King_qu rows are skipped when field 9 of their '|'-split column 2 equals the
            // chosen king's ID. The others are shown when the rank in column 18 is 5, 8, 4 or 3. t
            // carries on from the first loop, so these cards continue the same grid after the
            // Member_King cards.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {

                if (MemberID_NewKing != Mainload.Member_King_qu[i][2].Split('|')[9])
                {
                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "4" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "3")
                    {
                        // Column 0 is stored because SureBT matches removals against column 0 of
                        // Member_King_qu.
                        MemberID_RemoveMemberKingQu.Add(Mainload.Member_King_qu[i][0]);
                        GameObject PerOldKingMemberAct;
                        PerOldKingMemberAct = Instantiate(PerOldKingMemberActA);
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 1;
                        PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
                        PerOldKingMemberAct.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerOldKingMemberAct.transform.localScale = new Vector3(1f, 1f, 1f);
                        PerOldKingMemberAct.transform.localPosition = new Vector3(70f + 110f * (t % 5), -70f - 200f * Mathf.FloorToInt(t / 5f), 0f);
                        t++;
                    }
                }
            }
        }
        else
        {
            // Outside the -2 case every row of both lists gets a card and nothing is recorded,
            // because SureBT replaces both lists wholesale in that case.
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                GameObject PerOldKingMemberAct;
                PerOldKingMemberAct = Instantiate(PerOldKingMemberActA);
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 0;
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
                PerOldKingMemberAct.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerOldKingMemberAct.transform.localScale = new Vector3(1f, 1f, 1f);
                PerOldKingMemberAct.transform.localPosition = new Vector3(70f + 110f * (t % 5), -70f - 200f * Mathf.FloorToInt(t / 5f), 0f);
                t++;
            }
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                GameObject PerOldKingMemberAct;
                PerOldKingMemberAct = Instantiate(PerOldKingMemberActA);
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 1;
                PerOldKingMemberAct.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = i;
                PerOldKingMemberAct.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerOldKingMemberAct.transform.localScale = new Vector3(1f, 1f, 1f);
                PerOldKingMemberAct.transform.localPosition = new Vector3(70f + 110f * (t % 5), -70f - 200f * Mathf.FloorToInt(t / 5f), 0f);
                t++;
            }

        }


        // The height covers every row of cards: 100 plus 200 per row of five, rounded up. Example:
        // t = 7 gives CeilToInt(1.4) = 2 rows and a height of 500; with no cards the height is
        // 100.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100f + 200f * Mathf.CeilToInt(t / 5f));

    }

    /// <summary>
    /// Applies the change when the confirm button is pressed, then hides this panel. Shijia_NewKing
    /// -2 updates the existing rows and removes the rows recorded by OnEnableShow. Any other value
    /// first subtracts every Member_King_qu row's value and replaces both king lists. For -1, or
    /// for 0 or more, it then builds a new ShiJia_king entry and moves the chosen member and linked
    /// rows across.
    /// </summary>
    private void SureBT()
    {
        if (Shijia_NewKing == -2)
        {
            // The count test comes first, so the index is never read past the end of the list. If
            // the row at the stored index no longer carries MemberID_NewKing, Get_Memberindex
            // looks up the index again by that ID.
            if (MemberIndex_NewKing > Mainload.Member_King.Count - 1 || Mainload.Member_King[MemberIndex_NewKing][0] != MemberID_NewKing)
            {
                MemberIndex_NewKing = FormulaData.Get_Memberindex(-2, 0, MemberID_NewKing);
            }

            // Collects the IDs of Member_King rows whose parent slot (field 9 of column 2) holds
            // the new king's ID. Member_King_qu rows whose parent is one of them are reset further
            // down.
            List<string> ziji = new List<string>();



            FormulaData.FanWang_Rem(MemberIndex_NewKing);
            // The new king's rank becomes 5. Because OnEnableShow skips the king's own row, this
            // row is not in the removal list.
            Mainload.Member_King[MemberIndex_NewKing][9] = "6@5@0@-1@-1|0";
            FormuAct.JueWeiGet_ForTeacher(Mainload.Member_King[MemberIndex_NewKing][29]);
            Mainload.Member_King[MemberIndex_NewKing][28] = "6";
            FormuAct.XunXingEnd();
            // The value is a random number from TrueRandom.GetRanom(50) plus 50, stored as text
            // like every other column of the row.
            Mainload.Member_King[MemberIndex_NewKing][14] = (TrueRandom.GetRanom(50) + 50).ToString();//心情
            FormulaData.AddMemberStory(4, -2, MemberIndex_NewKing, "94", "null", "null");
            // MemberDataChangeForState gets -2 and 0 for Member_King indexes here and -2 and 1 for
            // Member_King_qu indexes below, matching the list each index refers to.
            FormulaData.MemberDataChangeForState(0, 1, -2, 0, MemberIndex_NewKing);


            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {

                // Rows are linked to their parent through field 9 of column 2, the slot that
                // MemberNowToMemberKingA and B fill with the parent ID.
                if (Mainload.Member_King[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex_NewKing][0])
                {
                    ziji.Add(Mainload.Member_King[i][0]);

                    // Field 4 of column 2 chooses the rank: "0" gives 3 and any other value gives
                    // 4.
                    if (Mainload.Member_King[i][2].Split('|')[4] == "0")
                    {
                        Mainload.Member_King[i][9] = "6@3@0@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_King[i][9] = "6@4@0@-1@-1|0";
                    }

                    FormulaData.MemberDataChangeForState(0, 1, -2, 0, i);
                }
            }


            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                // Member_King_qu rows whose parent is the new king get a new column 18. Its rank
                // is 5 if the old third field was "0", otherwise 8, and its third field is copied
                // from field 4 of column 2. Example: old "1@5@0@-1@-1|0" with field 4 "1" becomes
                // "1@5@1@-1@-1|0".
                if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex_NewKing][0])
                {

                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0")
                    {
                        Mainload.Member_King_qu[i][18] = "1@5@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";

                        if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                        {
                            // Rows whose column 2 field 1 is "-1" also queue an event of type
                            // "20". Its payload carries the row ID, then "1@" followed by the new
                            // column 18 text.
                            Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[i][0] + "|1@1@5@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0" });
                        }
                    }
                    else
                    {
                        Mainload.Member_King_qu[i][18] = "1@8@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";

                        if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[i][0] + "|1@1@8@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0" });
                        }
                    }

                    // The value goes to whichever side the row belongs to. Field 1 of column 2
                    // equal to "-1" sends it to FamilyLvSW, a value of 0 or more is passed as the
                    // index to ShijiaOtherLvSW, and any other negative value adds nothing. The
                    // amount is AllShenFenData[1][rank][1], read after column 18 was rewritten, so
                    // it follows the new rank.
                    if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                    {
                        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]));
                    }
                    else if (int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]) >= 0)
                    {
                        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]), int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                    }

                    FormulaData.MemberDataChangeForState(0, 1, -2, 1, i);


                }
            }
            // Runs after the loop above, so ziji is complete. Rows whose parent is any ziji member
            // get rank 4 when field 4 of column 2 is "0" and rank 3 otherwise. They keep their old
            // third field and add the matching value, routed the same way as above.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (ziji.Contains(Mainload.Member_King_qu[i][2].Split('|')[9]))
                {

                    if (Mainload.Member_King_qu[i][2].Split('|')[4] == "0")
                    {
                        Mainload.Member_King_qu[i][18] = "1@4@" + Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_King_qu[i][18] = "1@3@" + Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                    }

                    if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                    {
                        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]));
                    }
                    else if (int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]) >= 0)
                    {
                        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]), int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                    }

                    FormulaData.MemberDataChangeForState(0, 1, -2, 1, i);
                }
            }


            // Removal comes after every update above, so each index used there still pointed at
            // the right row. After a match is removed, i is stepped back so the element that
            // shifts into slot i is checked too. Example: rows A, B, C with B listed: B goes at i
            // = 1, i drops to 0, and the loop next reads C at index 1.
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (MemberID_RemoveMemberKing.Contains(Mainload.Member_King[i][0]))
                {
                    Mainload.Member_King.RemoveAt(i);
                    i--;
                }
            }
            // Same removal for Member_King_qu, matched by column 0 against the IDs recorded in
            // OnEnableShow.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (MemberID_RemoveMemberKingQu.Contains(Mainload.Member_King_qu[i][0]))
                {
                    Mainload.Member_King_qu.RemoveAt(i);
                    i--;
                }
            }




        }
        else //不是国王
        {
            // Before the lists are dropped, each Member_King_qu row's value is subtracted, using
            // the same AllShenFenData lookup and the same FamilyLvSW/ShijiaOtherLvSW routing as
            // when rows are added. This loop reads Member_King_qu, so it must run before the list
            // is replaced.
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                {
                    // The negated amount cancels what a copy helper added for the same rank.
                    // Example: a row with rank 8 whose column 2 field 1 is "2" calls
                    // ShijiaOtherLvSW with minus AllShenFenData[1][8][1] and list 2.
                    FormulaData.FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]));
                }
                else if (int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]) >= 0)
                {
                    FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1])][1]), int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]));
                }
            }



            // New list objects are assigned rather than the old ones cleared. Anything still
            // holding a reference to the old lists keeps seeing the old rows.
            Mainload.Member_King = new List<List<string>>();
            Mainload.Member_King_qu = new List<List<string>>();

            if (Shijia_NewKing == -1)
            {
                // For -1 the entry holds FamilyData[1], KingTongZhiForJun of the first '|' field
                // of KingCityData_now[0], "100", a random value from GetRanom(5) plus 5, then
                // "null" twice.
                Mainload.ShiJia_king = new List<string>() { Mainload.FamilyData[1], FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])).ToString(), "100", (TrueRandom.GetRanom(5) + 5).ToString(), "null", "null" };
                FormuAct.ShijiaRelax_King_Other(-1);
                // FamilyData[9] is "1" in this branch. In the branch for 0 or more it is "0", and
                // the chosen ShiJia_Now entry gets "1" in column 9 instead.
                Mainload.FamilyData[9] = "1";

                // Every ShiJia_Now entry gets "0" in column 9 and is queued in NewCreateShijia as
                // its column 5 and its index joined by '|'.
                for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
                {
                    Mainload.ShiJia_Now[i][9] = "0";
                    Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[i][5] + "|" + i.ToString());
                }
                // If the event ID from AllShiJiaEvent_Auto[84][5] is listed in ZuZhangJueCeID_now,
                // the event is resolved at once through CreateMemberEvent. Otherwise it is queued
                // in Event_now as type "20" with payload "84|0|null|null|0".
                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[84][5]))
                {
                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(84, -1, 0, -1, -1, 0, -1, "null");
                }
                else
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "84|0|null|null|0" });
                }

                // Must run before the SON scan and any delete. It reads
                // Member_now[MemberIndex_NewKing] and appends the new king to the fresh
                // Member_King.
                MemberNowToMemberKing();

                // SON1 holds the IDs listed in the king's column 2. SON2 gathers the IDs listed by
                // any row already in SON1 or SON2, so it keeps growing as the loop below walks
                // forward.
                List<string> SON1 = new List<string>();
                List<string> SON2 = new List<string>();

                // A "null" column 2 lists no IDs and leaves SON1 empty. Then only the king and the
                // Member_qu rows linked directly to the king move.
                if (Mainload.Member_now[MemberIndex_NewKing][2] != "null")
                {

                    string[] data = Mainload.Member_now[MemberIndex_NewKing][2].Split('|');

                    for (int j = 0; j < data.Length; j++)
                    {
                        SON1.Add(data[j]);
                    }
                }


                // The scan starts at the king's index and walks forward, so a listed member is
                // caught only if its row lies at or after the row that listed it. Example: the
                // king lists B and B lists C, with rows ordered king, B, C. B matches through SON1
                // and adds C to SON2, then C is reached and copied.
                for (int i = MemberIndex_NewKing; i < Mainload.Member_now.Count; i++)
                {
                    if (SON1.Contains(Mainload.Member_now[i][0]) || SON2.Contains(Mainload.Member_now[i][0]))
                    {
                        if (Mainload.Member_now[i][2] != "null")
                        {
                            string[] data = Mainload.Member_now[i][2].Split('|');

                            for (int j = 0; j < data.Length; j++)
                            {
                                SON2.Add(data[j]);
                            }

                        }
                    }

                    // SON1 rows get the king's ID as parent. SON2 rows get the ID of the first row
                    // whose column 2 lists them.
                    if (SON1.Contains(Mainload.Member_now[i][0]))
                    {
                        MemberNowToMemberKingA(i, Mainload.Member_now[MemberIndex_NewKing][0]);
                    }
                    else if (SON2.Contains(Mainload.Member_now[i][0]))
                    {
                        // Stays "null" if no row lists this ID, and that "null" becomes the parent
                        // slot of the copied row.
                        string id = "null";
                        for (int j = 0; j < Mainload.Member_now.Count; j++)
                        {
                            if (Mainload.Member_now[j][2] != "null")
                            {
                                string[] data = Mainload.Member_now[j][2].Split('|');
                                for (int k = 0; k < data.Length; k++)
                                {
                                    if (data[k] == Mainload.Member_now[i][0])
                                    {
                                        id = Mainload.Member_now[j][0];
                                        // Setting j beyond any list size ends the outer loop once
                                        // break leaves the inner one, so the first match wins.
                                        j = 1000000;
                                        break;
                                    }
                                }
                            }
                        }

                        MemberNowToMemberKingB(i, id);
                    }
                }

                // Deletion runs in a second pass, so the copy pass above saw every row at its
                // original index. i is stepped back after each delete so the next row, shifted
                // into slot i, is checked. The scan starts at the king's index, so rows before the
                // king are never deleted and MemberIndex_NewKing keeps pointing at the king.
                for (int i = MemberIndex_NewKing; i < Mainload.Member_now.Count; i++)
                {
                    if (SON1.Contains(Mainload.Member_now[i][0]) || SON2.Contains(Mainload.Member_now[i][0]))
                    {
                        FormulaData.Member_now_Delete(i, true);
                        i--;
                    }
                }
                // Member_qu rows are routed by the parent ID in field 9 of column 2. The king's ID
                // goes to the HF copy, a SON1 ID to the A copy and a SON2 ID to the B copy. Each
                // row is copied before Member_qu_Delete, and the index is stepped back after the
                // delete.
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    // The king's row is still in Member_now here, because it is deleted only after
                    // this loop.
                    if (Mainload.Member_now[MemberIndex_NewKing][0] == Mainload.Member_qu[i][2].Split('|')[9])
                    {
                        MemberQuToMemberKingQuHF(i);
                        FormulaData.Member_qu_Delete(i);
                        i--;
                    }
                    else if (SON1.Contains(Mainload.Member_qu[i][2].Split('|')[9]))
                    {
                        MemberQuToMemberKingQuA(i);
                        FormulaData.Member_qu_Delete(i);
                        i--;
                    }
                    else if (SON2.Contains(Mainload.Member_qu[i][2].Split('|')[9]))
                    {
                        MemberQuToMemberKingQuB(i);
                        FormulaData.Member_qu_Delete(i);
                        i--;
                    }
                }

                // Deleted last, so MemberIndex_NewKing referred to the king throughout every step
                // above.
                FormulaData.Member_now_Delete(MemberIndex_NewKing, true);



            }
            else if (Shijia_NewKing >= 0)
            {
                // EmpireFu keeps each '|' entry of column 8 whose first '@' field is not "-2",
                // then appends the new king's index with 100. Example: "-2@40|3@20" with
                // Shijia_NewKing 4 gives "3@20|4@100". A stored "null" passes the filter but
                // leaves the "null" start value unchanged, so the result is just "4@100".
                string[] data = Mainload.ShiJia_Now[Shijia_NewKing][8].Split('|');
                // The text "null" marks an empty result while the entries are joined.
                string EmpireFu = "null";
                for (int a = 0; a < data.Length; a++)
                {
                    if (data[a].Split('@')[0] != "-2")
                    {
                        if (EmpireFu == "null")
                        {
                            EmpireFu = data[a];
                        }
                        else
                        {
                            EmpireFu = EmpireFu + "|" + data[a];
                        }
                    }
                }
                if (EmpireFu == "null")
                {
                    EmpireFu = Shijia_NewKing.ToString() + "@" + "100";
                }
                else
                {
                    EmpireFu = EmpireFu + "|" + Shijia_NewKing.ToString() + "@" + "100";
                }

                // The entry holds column 1 of the chosen ShiJia_Now entry, KingTongZhiForJun of
                // the first field of KingCityData_now[0], YiBaiNumChange of column 3 with a random
                // value, a second random value, "null" and EmpireFu.
                Mainload.ShiJia_king = new List<string>() { Mainload.ShiJia_Now[Shijia_NewKing][1], FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])).ToString(), FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[Shijia_NewKing][3], (TrueRandom.GetRanom(30) + 30).ToString(), true), (TrueRandom.GetRanom(5) + 5).ToString(), "null", EmpireFu };
                FormuAct.ShijiaRelax_King_Other(Shijia_NewKing);
                Mainload.FamilyData[9] = "0";

                // Only the chosen entry gets "1" in column 9. Every entry is queued in
                // NewCreateShijia as in the -1 branch.
                for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
                {
                    if (i == Shijia_NewKing)
                    {
                        Mainload.ShiJia_Now[i][9] = "1";

                    }
                    else
                    {
                        Mainload.ShiJia_Now[i][9] = "0";
                    }

                    Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[i][5] + "|" + i.ToString());
                }

                // Copies the king out of Member_other before the SON scan and before any row of
                // that list is deleted.
                MemberOthertToMemberKing();


                List<string> SON1 = new List<string>();
                List<string> SON2 = new List<string>();

                // In Member_other the listed IDs come from column 14, not from column 2 as in
                // Member_now.
                if (Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][14] != "null")
                {

                    string[] sonData = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][14].Split('|');

                    for (int j = 0; j < sonData.Length; j++)
                    {
                        SON1.Add(sonData[j]);
                    }
                }


                // Unlike the Member_now branch, copying and deleting happen in one pass: each
                // match is copied, deleted, and i is stepped back. Only rows after the king shift,
                // so MemberIndex_NewKing stays on the king. SON2 rows keep their family column
                // unchanged, since MemberOtherToMemberKingB receives no parent ID.
                for (int i = MemberIndex_NewKing; i < Mainload.Member_other[Shijia_NewKing].Count; i++)
                {
                    if (SON1.Contains(Mainload.Member_other[Shijia_NewKing][i][0]) || SON2.Contains(Mainload.Member_other[Shijia_NewKing][i][0]))
                    {
                        if (Mainload.Member_other[Shijia_NewKing][i][14] != "null")
                        {
                            string[] sonData = Mainload.Member_other[Shijia_NewKing][i][14].Split('|');

                            for (int j = 0; j < sonData.Length; j++)
                            {
                                SON2.Add(sonData[j]);
                            }

                        }
                        if (SON1.Contains(Mainload.Member_other[Shijia_NewKing][i][0]))
                        {
                            MemberOtherToMemberKingA(i);
                        }
                        else
                        {
                            MemberOtherToMemberKingB(i);
                        }

                        FormulaData.Member_Other_Delete(Shijia_NewKing, i);
                        i--;
                    }
                }
                // Same routing as the Member_qu loop, using field 9 of column 2 in
                // Member_Other_qu[Shijia_NewKing]. The king's row is still present for the ID
                // comparison.
                for (int i = 0; i < Mainload.Member_Other_qu[Shijia_NewKing].Count; i++)
                {
                    if (Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][0] == Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[9])
                    {
                        MemberOtherQuToMemberKingQuHF(i);
                        FormulaData.Member_OtherQu_Delete(Shijia_NewKing, i);
                        i--;
                    }
                    else if (SON1.Contains(Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[9]))
                    {
                        MemberOtherQuToMemberKingQuA(i);
                        FormulaData.Member_OtherQu_Delete(Shijia_NewKing, i);
                        i--;
                    }
                    else if (SON2.Contains(Mainload.Member_Other_qu[Shijia_NewKing][i][2].Split('|')[9]))
                    {
                        MemberOtherQuToMemberKingQuB(i);
                        FormulaData.Member_OtherQu_Delete(Shijia_NewKing, i);
                        i--;
                    }
                }


                // Deleted last for the same reason as in the -1 branch: the scans above needed the
                // king's index to stay valid.
                FormulaData.Member_Other_Delete(Shijia_NewKing, MemberIndex_NewKing);
            }

            // The tip text has its "@" replaced by the name from GetShijiaName. In the Member_now
            // branch Shijia_NewKing is -1.
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[102][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(Shijia_NewKing, false)) });

        }


        // After confirming, sibling PanelG is shown, PanelD is hidden and this panel is disabled.
        // The next activation therefore runs OnEnable again with fresh lists.
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }


    //1号行为
    private void MemberNowToMemberKing()
    {
        //重置国玺控制人
        for (int i = 0; i < Mainload.WangGData_now.Count; i++)
        {
            Mainload.WangGData_now[i][0] = "null";
        }

        // Called with -1 and 0 before the fields are read, so the copy reflects Member_now after
        // that call has run.
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex_NewKing);
        //--------------------------------------------------------
        //新国王
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberXueXingIndex = "0";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "null";
        string MemberSW = "100";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "null";





        MemberID = Mainload.Member_now[MemberIndex_NewKing][0];
        MemberName = Mainload.Member_now[MemberIndex_NewKing][1];
        // Column 4 is rebuilt into a 10-field family string: fields 0, 9 and 2 to 7, then
        // Member_now column 5, then "null" in slot 9, where the A and B copies put the parent ID.
        // data needs at least 10 fields.
        string[] data = Mainload.Member_now[MemberIndex_NewKing][4].Split('|');
        MemberFamily = data[0] + "|" + data[9] + "|" + data[2] + "|" + data[3] + "|" + data[4] + "|" + data[5] + "|" + data[6] + "|" + data[7] + "|" + Mainload.Member_now[MemberIndex_NewKing][5] + "|null";
        MemberGender = Mainload.Member_now[MemberIndex_NewKing][6];
        MemberAge = Mainload.Member_now[MemberIndex_NewKing][7];
        MemberBeauty = Mainload.Member_now[MemberIndex_NewKing][8];
        MemberFrame = Mainload.Member_now[MemberIndex_NewKing][9];
        MemberFrameChild = Mainload.Member_now[MemberIndex_NewKing][10];
        MemberHoroscope = Mainload.Member_now[MemberIndex_NewKing][25];
        // Column 2 is the ID list that the SON scan reads. It goes into column 13 of the new row.
        MemberXueXingIndex = Mainload.Member_now[MemberIndex_NewKing][2];
        MemberSW = "100";
        MemberMoodLv = Mainload.Member_now[MemberIndex_NewKing][16];
        MemberQuYuYaoQiu = Mainload.Member_now[MemberIndex_NewKing][20];
        MemberZhiYiNum = Mainload.Member_now[MemberIndex_NewKing][21];
        MemberGWCImg = Mainload.Member_now[MemberIndex_NewKing][26];
        MemberBaseBianZhiLv = Mainload.Member_now[MemberIndex_NewKing][27];
        MemberCaoZhuoPer = Mainload.Member_now[MemberIndex_NewKing][31];
        MemberWuGongLi = Mainload.Member_now[MemberIndex_NewKing][33];
        MemberDeath = Mainload.Member_now[MemberIndex_NewKing][36];
        MemberZhiBieChen = Mainload.Member_now[MemberIndex_NewKing][23];





        //添加国王


        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            "6@5@0@-1@-1|0",
            "0|0",
            MemberHoroscope,
            "null",
            MemberXueXingIndex,
            MemberSW,
            "0",
            MemberMoodLv,
            "1",
            MemberQuYuYaoQiu,
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberWuGongLi,
            "null",
            MemberDeath,
            MemberZhiBieChen,
            data[8],
            "6",
            "-2|null",
            "0|0|0|0"
                   });

        // The new row has 31 columns. Column 8 holds a random value from GetRanom(40) plus 60,
        // column 9 holds rank 5, column 27 holds data[8], and column 29 holds "-2|null".
        FormuAct.XunXingEnd();

        // Count - 1 is the row just appended, so this call must follow the Add.
        FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
        // The amount is AllShenFenData[6][5][1]. Its two indexes equal the first and second '@'
        // fields of the state written to column 9, and every copy helper pairs its state string
        // with its table lookup this way.
        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]));


    }


    //2号行为
    private void MemberOthertToMemberKing()
    {




        //重置国玺控制人
        for (int i = 0; i < Mainload.WangGData_now.Count; i++)
        {
            Mainload.WangGData_now[i][0] = "null";
        }

        // Called with Shijia_NewKing and 0 before copying, the Member_other counterpart of the -1
        // and 0 call in MemberNowToMemberKing.
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 0, MemberIndex_NewKing);
        //--------------------------------------------------------
        //新国王
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberLastShijia = "0";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "null";
        string MemberVisitLimit = "null";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "0";


        MemberID = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][0];
        MemberName = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][1];
        // The family string is copied whole here, not rebuilt as in the Member_now copy, so its
        // fields keep their source order.
        MemberFamily = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][2];
        MemberGender = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][3];
        MemberAge = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][4];
        MemberBeauty = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][5];
        MemberFrame = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][6];
        MemberFrameChild = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][7];
        MemberHoroscope = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][12];
        // Column 14 is the ID list that the SON scan reads for Member_other. It lands in column 13
        // of the new row, the same slot the Member_now copy uses for its list.
        MemberVisitLimit = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][14];
        // The mood value passes through YiBaiNumChange with a random value from GetRanom(50) plus
        // 50, rather than being copied unchanged.
        MemberMoodLv = FormulaData.YiBaiNumChange(Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][15], (TrueRandom.GetRanom(50) + 50).ToString(), true);
        MemberQuYuYaoQiu = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][17];

        MemberZhiYiNum = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][19];

        MemberGWCImg = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][20];
        MemberBaseBianZhiLv = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][21];
        MemberCaoZhuoPer = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][22];
        MemberDeath = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][24];

        MemberWuGongLi = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][25];


        MemberZhiBieChen = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][27];
        MemberLastShijia = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][29];


        string MemoryLevel = Mainload.Member_other[Shijia_NewKing][MemberIndex_NewKing][31];


        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            "6@5@0@-1@-1|0",
            "0|0",
            MemberHoroscope,
            "null",
            MemberVisitLimit,
            MemberMoodLv,
            "0",
            MemberQuYuYaoQiu,
            "1",
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberDeath,
            MemberWuGongLi,
            "null",
            MemberZhiBieChen,
            MemberLastShijia,
            MemoryLevel,
            "6",
            "-2|null",
            "0|0|0|0"
                   });

        FormuAct.XunXingEnd();

        FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
        // The value goes to ShijiaOtherLvSW for the Shijia_NewKing list instead of FamilyLvSW,
        // with the same AllShenFenData[6][5] amount as the Member_now copy.
        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]), Shijia_NewKing);


    }


    /// <summary>
    /// Copies a SON1 row of Member_now into Member_King, with FuMuID in the parent slot so the row
    /// is linked to the new king. Field 4 of column 4 picks rank 3 for "0" or 4 for "1" and adds
    /// the matching AllShenFenData[6] value. Any other value leaves the state "null" and adds
    /// nothing.
    /// </summary>
    private void MemberNowToMemberKingA(int MemberIndex, string FuMuID)
    {


        // Called with -1 and 0 before the fields are read, as in the king copy.
        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        //--------------------------------------------------------
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberState = "null";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberXueXingIndex = "0";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "null";
        string MemberSW = "100";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "null";
        MemberID = Mainload.Member_now[MemberIndex][0];
        MemberName = Mainload.Member_now[MemberIndex][1];
        string[] data = Mainload.Member_now[MemberIndex][4].Split('|');
        // Same rebuild as for the king, but slot 9 holds FuMuID. The -2 path of SureBT reads that
        // slot to find rows whose parent is the king.
        MemberFamily = data[0] + "|" + data[9] + "|" + data[2] + "|" + data[3] + "|" + data[4] + "|" + data[5] + "|" + data[6] + "|" + data[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        MemberGender = Mainload.Member_now[MemberIndex][6];
        MemberAge = Mainload.Member_now[MemberIndex][7];
        MemberBeauty = Mainload.Member_now[MemberIndex][8];
        MemberFrame = Mainload.Member_now[MemberIndex][9];
        MemberFrameChild = Mainload.Member_now[MemberIndex][10];
        MemberHoroscope = Mainload.Member_now[MemberIndex][25];
        MemberXueXingIndex = Mainload.Member_now[MemberIndex][2];
        MemberSW = "100";
        MemberMoodLv = Mainload.Member_now[MemberIndex][16];
        MemberQuYuYaoQiu = Mainload.Member_now[MemberIndex][20];
        MemberZhiYiNum = Mainload.Member_now[MemberIndex][21];
        MemberGWCImg = Mainload.Member_now[MemberIndex][26];
        MemberBaseBianZhiLv = Mainload.Member_now[MemberIndex][27];
        MemberCaoZhuoPer = Mainload.Member_now[MemberIndex][31];
        MemberWuGongLi = Mainload.Member_now[MemberIndex][33];
        MemberDeath = Mainload.Member_now[MemberIndex][36];
        // The state's second field, 3 or 4, is also the AllShenFenData[6] row whose value
        // FamilyLvSW receives.
        if (data[4] == "0")
        {
            MemberState = "6@3@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]));


        }
        else if (data[4] == "1")
        {
            MemberState = "6@4@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]));


        }
        MemberZhiBieChen = Mainload.Member_now[MemberIndex][23];






        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            MemberState,
            "0|0",
            MemberHoroscope,
            "null",
            MemberXueXingIndex,
            MemberSW,
            "0",
            MemberMoodLv,
            "1",
            MemberQuYuYaoQiu,
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberWuGongLi,
            "null",
            MemberDeath,
            MemberZhiBieChen,
            data[8],
            "6",
            "-2|null",
            "0|0|0|0"
                   });
    }
    /// <summary>
    /// Copies a SON2 row of Member_now into Member_King. FuMuID is the ID of the first row found
    /// listing this member, or "null". Field 4 "0" gives rank 0 and "1" gives rank 1, each adding
    /// the matching AllShenFenData[6] value; other values leave the state "null".
    /// </summary>
    private void MemberNowToMemberKingB(int MemberIndex, string FuMuID)
    {



        FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
        //--------------------------------------------------------
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberState = "null";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberXueXingIndex = "0";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "null";
        string MemberSW = "100";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "null";
        MemberID = Mainload.Member_now[MemberIndex][0];
        MemberName = Mainload.Member_now[MemberIndex][1];
        string[] data = Mainload.Member_now[MemberIndex][4].Split('|');
        // The parent slot receives FuMuID, so the copied row points at the member that listed it,
        // not at the new king.
        MemberFamily = data[0] + "|" + data[9] + "|" + data[2] + "|" + data[3] + "|" + data[4] + "|" + data[5] + "|" + data[6] + "|" + data[7] + "|" + Mainload.Member_now[MemberIndex][5] + "|" + FuMuID;
        MemberGender = Mainload.Member_now[MemberIndex][6];
        MemberAge = Mainload.Member_now[MemberIndex][7];
        MemberBeauty = Mainload.Member_now[MemberIndex][8];
        MemberFrame = Mainload.Member_now[MemberIndex][9];
        MemberFrameChild = Mainload.Member_now[MemberIndex][10];
        MemberHoroscope = Mainload.Member_now[MemberIndex][25];
        MemberXueXingIndex = Mainload.Member_now[MemberIndex][2];
        MemberSW = "100";
        MemberMoodLv = Mainload.Member_now[MemberIndex][16];
        MemberQuYuYaoQiu = Mainload.Member_now[MemberIndex][20];
        MemberZhiYiNum = Mainload.Member_now[MemberIndex][21];
        MemberGWCImg = Mainload.Member_now[MemberIndex][26];
        MemberBaseBianZhiLv = Mainload.Member_now[MemberIndex][27];
        MemberCaoZhuoPer = Mainload.Member_now[MemberIndex][31];
        MemberWuGongLi = Mainload.Member_now[MemberIndex][33];

        MemberDeath = Mainload.Member_now[MemberIndex][36];
        if (data[4] == "0")
        {
            MemberState = "6@0@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]));


        }
        else if (data[4] == "1")
        {
            MemberState = "6@1@0@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]));


        }
        MemberZhiBieChen = Mainload.Member_now[MemberIndex][23];



        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            MemberState,
            "0|0",
            MemberHoroscope,
            "null",
            MemberXueXingIndex,
            MemberSW,
            "0",
            MemberMoodLv,
            "1",
            MemberQuYuYaoQiu,
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberWuGongLi,
            "null",
            MemberDeath,
            MemberZhiBieChen,
            data[8],
            "6",
            "-2|null",
            "0|0|0|0"
                   });
    }

    //3号行为
    private void MemberQuToMemberKingQuHF(int MemberIndex)
    {
        // Copies a Member_qu row whose parent is the new king into Member_King_qu.
        // MemberDataChangeForState gets -1 and 1, the Member_qu form of the call, before any field
        // is read.
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "null";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongChen = "0";
        string MemberGender = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "100";
        string MemberR_Y = "null";
        string MemberIntimacy = "0";
        string MemberFaith = "0";
        string MemberJiaoCheng = "0";
        string MemberBei2 = "null";
        string MemberXT = "null";
        string MemberMX = "0";
        string MemberBKW = "null";
        string MemberShow = "null";
        string MemberSW = "0|0";
        MemberID = Mainload.Member_qu[MemberIndex][0];
        MemberName = Mainload.Member_qu[MemberIndex][1];
        // The family string is kept whole, so its slot 9 still holds the new king's ID. The -2
        // path of SureBT uses that slot to find these rows.
        MemberFamily = Mainload.Member_qu[MemberIndex][2];
        MemberR_K = Mainload.Member_qu[MemberIndex][3];
        MemberXX = Mainload.Member_qu[MemberIndex][5];
        MemberAttitude = Mainload.Member_qu[MemberIndex][6];
        MemberBei = Mainload.Member_qu[MemberIndex][7];
        MemberZhongChen = Mainload.Member_qu[MemberIndex][8];
        MemberGender = Mainload.Member_qu[MemberIndex][9];
        MemberLv = Mainload.Member_qu[MemberIndex][10];
        MemberIntimacy = Mainload.Member_qu[MemberIndex][12];
        MemberQuYuYaoQiu = Mainload.Member_qu[MemberIndex][18];

        MemberFaith = Mainload.Member_qu[MemberIndex][15];
        MemberJiaoCheng = Mainload.Member_qu[MemberIndex][16];
        MemberShow = Mainload.Member_qu[MemberIndex][19];
        MemberBKW = Mainload.Member_qu[MemberIndex][21];


        MemberMX = Mainload.Member_qu[MemberIndex][23];
        MemberBei2 = Mainload.Member_qu[MemberIndex][26];
        MemberXT = Mainload.Member_qu[MemberIndex][27];
        MemberSW = Mainload.Member_qu[MemberIndex][31];
        // Column 29 "0" gives rank 5 and anything else rank 8. The third field is field 4 of the
        // family string. Example: column 29 "0" and family field 4 "1" give "1@5@1@-1@-1|0" and
        // add AllShenFenData[1][5][1].
        if (Mainload.Member_qu[MemberIndex][29] == "0")
        {

            MemberR_Y = "1@5@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]));
        }
        else
        {
            MemberR_Y = "1@8@" + Mainload.Member_qu[MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]));
        }

        // The new row has 27 columns, with the new state at index 18, the column that OnEnableShow
        // and SureBT read for Member_King_qu rows. Column 25 is "6".
        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongChen,
MemberGender,
MemberLv,
"0",
MemberIntimacy,
"1",
"100",
MemberQuYuYaoQiu,
"null",
MemberFaith,
MemberJiaoCheng,
MemberShow,
MemberR_Y,
MemberBKW,
MemberMX,
MemberSW,
MemberBei2,
MemberR_K,
MemberXT,
"6",
"null"});

    }



    /// <summary>
    /// Copies a Member_qu row whose parent is a SON1 member. Family field 4 "1" gives rank 3 and
    /// anything else rank 4. Column 29 "0" puts 0 in the third field and anything else 1. Example:
    /// field 4 "0" with column 29 "2" gives "1@4@1@-1@-1|0" and adds AllShenFenData[1][4][1].
    /// </summary>
    private void MemberQuToMemberKingQuA(int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "null";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongChen = "0";
        string MemberGender = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "100";
        string MemberR_Y = "null";
        string MemberIntimacy = "0";
        string MemberFaith = "0";
        string MemberJiaoCheng = "0";
        string MemberBei2 = "null";
        string MemberXT = "null";
        string MemberMX = "0";
        string MemberBKW = "null";
        string MemberShow = "null";
        string MemberSW = "0|0";
        MemberID = Mainload.Member_qu[MemberIndex][0];
        MemberName = Mainload.Member_qu[MemberIndex][1];
        MemberFamily = Mainload.Member_qu[MemberIndex][2];
        MemberR_K = Mainload.Member_qu[MemberIndex][3];
        MemberXX = Mainload.Member_qu[MemberIndex][5];
        MemberAttitude = Mainload.Member_qu[MemberIndex][6];
        MemberBei = Mainload.Member_qu[MemberIndex][7];
        MemberZhongChen = Mainload.Member_qu[MemberIndex][8];
        MemberGender = Mainload.Member_qu[MemberIndex][9];
        MemberLv = Mainload.Member_qu[MemberIndex][10];
        MemberIntimacy = Mainload.Member_qu[MemberIndex][12];
        MemberQuYuYaoQiu = Mainload.Member_qu[MemberIndex][18];
        MemberFaith = Mainload.Member_qu[MemberIndex][15];
        MemberJiaoCheng = Mainload.Member_qu[MemberIndex][16];
        MemberShow = Mainload.Member_qu[MemberIndex][19];
        MemberBKW = Mainload.Member_qu[MemberIndex][21];


        MemberMX = Mainload.Member_qu[MemberIndex][23];
        MemberBei2 = Mainload.Member_qu[MemberIndex][26];
        MemberXT = Mainload.Member_qu[MemberIndex][27];
        MemberSW = Mainload.Member_qu[MemberIndex][31];

        if (MemberFamily.Split('|')[4] == "1")
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                MemberR_Y = "1@3@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@3@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]));

        }
        else
        {

            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                MemberR_Y = "1@4@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@4@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]));

        }


        // Same 27-column layout as the HF copy, with the state at index 18.
        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongChen,
MemberGender,
MemberLv,
"0",
MemberIntimacy,
"1",
"100",
MemberQuYuYaoQiu,
"null",
MemberFaith,
MemberJiaoCheng,
MemberShow,
MemberR_Y,
MemberBKW,
MemberMX,
MemberSW,
MemberBei2,
MemberR_K,
MemberXT,
"6",
"null"});

    }


    /// <summary>
    /// Copies a Member_qu row whose parent is a SON2 member. Family field 4 "1" gives rank 0 and
    /// anything else rank 1, and the third field follows column 29 as in the A copy.
    /// </summary>
    private void MemberQuToMemberKingQuB(int MemberIndex)
    {
        FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "null";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongChen = "0";
        string MemberGender = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "100";
        string MemberR_Y = "null";
        string MemberIntimacy = "0";
        string MemberFaith = "0";
        string MemberJiaoCheng = "0";
        string MemberBei2 = "null";
        string MemberXT = "null";
        string MemberMX = "0";
        string MemberBKW = "null";
        string MemberShow = "null";
        string MemberSW = "0|0";
        MemberID = Mainload.Member_qu[MemberIndex][0];
        MemberName = Mainload.Member_qu[MemberIndex][1];
        MemberFamily = Mainload.Member_qu[MemberIndex][2];
        MemberR_K = Mainload.Member_qu[MemberIndex][3];
        MemberXX = Mainload.Member_qu[MemberIndex][5];
        MemberAttitude = Mainload.Member_qu[MemberIndex][6];
        MemberBei = Mainload.Member_qu[MemberIndex][7];
        MemberZhongChen = Mainload.Member_qu[MemberIndex][8];
        MemberGender = Mainload.Member_qu[MemberIndex][9];
        MemberLv = Mainload.Member_qu[MemberIndex][10];
        MemberIntimacy = Mainload.Member_qu[MemberIndex][12];
        MemberQuYuYaoQiu = Mainload.Member_qu[MemberIndex][18];
        MemberFaith = Mainload.Member_qu[MemberIndex][15];
        MemberJiaoCheng = Mainload.Member_qu[MemberIndex][16];
        MemberShow = Mainload.Member_qu[MemberIndex][19];
        MemberBKW = Mainload.Member_qu[MemberIndex][21];


        MemberMX = Mainload.Member_qu[MemberIndex][23];
        MemberBei2 = Mainload.Member_qu[MemberIndex][26];
        MemberXT = Mainload.Member_qu[MemberIndex][27];
        MemberSW = Mainload.Member_qu[MemberIndex][31];

        if (MemberFamily.Split('|')[4] == "1")
        {
            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                MemberR_Y = "1@0@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@0@1@-1@-1|0";
            }
            // The amount comes from AllShenFenData[1] at the rank just written, as in every qu
            // copy.
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]));

        }
        else
        {

            if (Mainload.Member_qu[MemberIndex][29] == "0")
            {
                MemberR_Y = "1@1@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@1@1@-1@-1|0";
            }
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]));

        }


        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongChen,
MemberGender,
MemberLv,
"0",
MemberIntimacy,
"1",
"100",
MemberQuYuYaoQiu,
"null",
MemberFaith,
MemberJiaoCheng,
MemberShow,
MemberR_Y,
MemberBKW,
MemberMX,
MemberSW,
MemberBei2,
MemberR_K,
MemberXT,
"6",
"null"});

    }


    //4号行为
    private void MemberOtherToMemberKingA(int MemberIndex)
    {
        // Copies a SON1 row of Member_other[Shijia_NewKing] into Member_King. The family column is
        // copied unchanged, so slot 9 keeps the parent ID the source held. Field 4 "0" gives rank
        // 3 and "1" gives rank 4, each adding its value through ShijiaOtherLvSW for
        // Shijia_NewKing; other values leave the state "null".
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 0, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberState = "null";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberLastShijia = "null";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "0";
        string MemberVisitLimit = "null";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "0";

        MemberID = Mainload.Member_other[Shijia_NewKing][MemberIndex][0];
        MemberName = Mainload.Member_other[Shijia_NewKing][MemberIndex][1];
        MemberFamily = Mainload.Member_other[Shijia_NewKing][MemberIndex][2];

        MemberGender = Mainload.Member_other[Shijia_NewKing][MemberIndex][3];
        MemberAge = Mainload.Member_other[Shijia_NewKing][MemberIndex][4];
        MemberBeauty = Mainload.Member_other[Shijia_NewKing][MemberIndex][5];
        MemberFrame = Mainload.Member_other[Shijia_NewKing][MemberIndex][6];
        MemberFrameChild = Mainload.Member_other[Shijia_NewKing][MemberIndex][7];
        MemberHoroscope = Mainload.Member_other[Shijia_NewKing][MemberIndex][12];
        MemberVisitLimit = Mainload.Member_other[Shijia_NewKing][MemberIndex][14];
        // Mood is copied unchanged here, while the king copy passes it through YiBaiNumChange.
        MemberMoodLv = Mainload.Member_other[Shijia_NewKing][MemberIndex][15];
        MemberQuYuYaoQiu = Mainload.Member_other[Shijia_NewKing][MemberIndex][17];

        MemberZhiYiNum = Mainload.Member_other[Shijia_NewKing][MemberIndex][19];

        MemberGWCImg = Mainload.Member_other[Shijia_NewKing][MemberIndex][20];
        MemberBaseBianZhiLv = Mainload.Member_other[Shijia_NewKing][MemberIndex][21];
        MemberCaoZhuoPer = Mainload.Member_other[Shijia_NewKing][MemberIndex][22];
        MemberDeath = Mainload.Member_other[Shijia_NewKing][MemberIndex][24];

        MemberWuGongLi = Mainload.Member_other[Shijia_NewKing][MemberIndex][25];

        MemberZhiBieChen = Mainload.Member_other[Shijia_NewKing][MemberIndex][27];

        MemberLastShijia = Mainload.Member_other[Shijia_NewKing][MemberIndex][29];

        string MemoryLevel = Mainload.Member_other[Shijia_NewKing][MemberIndex][31];

        if (MemberFamily.Split('|')[4] == "0")
        {
            MemberState = "6@3@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]), Shijia_NewKing);


        }
        else if (MemberFamily.Split('|')[4] == "1")
        {
            MemberState = "6@4@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]), Shijia_NewKing);



        }

        // Same 31-column layout as the row built in MemberOthertToMemberKing, with the
        // rank-dependent state in column 9.
        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            MemberState,
            "0|0",
            MemberHoroscope,
            "null",
            MemberVisitLimit,
            MemberMoodLv,
            "0",
            MemberQuYuYaoQiu,
            "1",
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberDeath,
            MemberWuGongLi,
            "null",
            MemberZhiBieChen,
            MemberLastShijia,
            MemoryLevel,
            "6",
            "-2|null",
            "0|0|0|0"
                   });









    }
    private void MemberOtherToMemberKingB(int MemberIndex)
    {
        // SON2 counterpart of MemberOtherToMemberKingA. Field 4 "0" gives rank 0 and "1" gives
        // rank 1, with values routed to ShijiaOtherLvSW for Shijia_NewKing.
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 0, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberGender = "0";
        string MemberAge = "0";
        string MemberBeauty = "0";
        string MemberFrame = "0";
        string MemberFrameChild = "0";
        string MemberState = "null";
        string MemberMoodLv = "0";
        string MemberHoroscope = "0";
        string MemberLastShijia = "null";
        string MemberBaseBianZhiLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberZhiYiNum = "0";
        string MemberZhiBieChen = "null";
        string MemberGWCImg = "0";
        string MemberVisitLimit = "null";
        string MemberCaoZhuoPer = "0";
        string MemberWuGongLi = "0";
        string MemberDeath = "0";



        MemberID = Mainload.Member_other[Shijia_NewKing][MemberIndex][0];
        MemberName = Mainload.Member_other[Shijia_NewKing][MemberIndex][1];
        MemberFamily = Mainload.Member_other[Shijia_NewKing][MemberIndex][2];

        MemberGender = Mainload.Member_other[Shijia_NewKing][MemberIndex][3];
        MemberAge = Mainload.Member_other[Shijia_NewKing][MemberIndex][4];
        MemberBeauty = Mainload.Member_other[Shijia_NewKing][MemberIndex][5];
        MemberFrame = Mainload.Member_other[Shijia_NewKing][MemberIndex][6];
        MemberFrameChild = Mainload.Member_other[Shijia_NewKing][MemberIndex][7];
        MemberHoroscope = Mainload.Member_other[Shijia_NewKing][MemberIndex][12];
        MemberVisitLimit = Mainload.Member_other[Shijia_NewKing][MemberIndex][14];
        MemberMoodLv = Mainload.Member_other[Shijia_NewKing][MemberIndex][15];
        MemberQuYuYaoQiu = Mainload.Member_other[Shijia_NewKing][MemberIndex][17];

        MemberZhiYiNum = Mainload.Member_other[Shijia_NewKing][MemberIndex][19];

        MemberGWCImg = Mainload.Member_other[Shijia_NewKing][MemberIndex][20];
        MemberBaseBianZhiLv = Mainload.Member_other[Shijia_NewKing][MemberIndex][21];
        MemberCaoZhuoPer = Mainload.Member_other[Shijia_NewKing][MemberIndex][22];
        MemberDeath = Mainload.Member_other[Shijia_NewKing][MemberIndex][24];

        MemberWuGongLi = Mainload.Member_other[Shijia_NewKing][MemberIndex][25];

        MemberZhiBieChen = Mainload.Member_other[Shijia_NewKing][MemberIndex][27];

        MemberLastShijia = Mainload.Member_other[Shijia_NewKing][MemberIndex][29];
        string MemoryLevel = Mainload.Member_other[Shijia_NewKing][MemberIndex][31];

        if (MemberFamily.Split('|')[4] == "0")
        {
            MemberState = "6@0@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]), Shijia_NewKing);


        }
        else if (MemberFamily.Split('|')[4] == "1")
        {
            MemberState = "6@1@0@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]), Shijia_NewKing);



        }





        Mainload.Member_King.Add(new List<string>() {
            MemberID,                                //(0)成员ID
            MemberName,                                //(1)成员名字
            MemberFamily,
            MemberGender,
            MemberAge,
            MemberBeauty,
            MemberFrame,
            MemberFrameChild,
            (TrueRandom.GetRanom(40) + 60).ToString(),
            MemberState,
            "0|0",
            MemberHoroscope,
            "null",
            MemberVisitLimit,
            MemberMoodLv,
            "0",
            MemberQuYuYaoQiu,
            "1",
            MemberZhiYiNum,
            MemberGWCImg,
            MemberBaseBianZhiLv,
            MemberCaoZhuoPer,
            MemberDeath,
            MemberWuGongLi,
            "null",
            MemberZhiBieChen,
            MemberLastShijia,
            MemoryLevel,
            "6",
            "-2|null",
            "0|0|0|0"
                   });








    }
    //5号行为
    private void MemberOtherQuToMemberKingQuHF(int MemberIndex)
    {

        // Copies a Member_Other_qu row whose parent is the new king into Member_King_qu. It reads
        // the Member_Other_qu column positions, for example gender at 8 and the rank choice at 22,
        // but writes the new state at the shared index 18.
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "0";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongCheng = "0";
        string MemberGender = "0";
        string MemberBei3 = "0";
        string MemberShijia = "0";
        string MemberChengShi = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberYaoQiu = "0";
        string MemberR_Y = "null";
        string MemberLastR_Y = "null";
        string MemberShow = "0";
        string MemberIntimacy = "0|0";
        string MemberFaith = "null";
        string MemberJiaoCheng = "null";
        string MemberXT = "null";




        MemberID = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][0];
        MemberName = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][1];
        MemberFamily = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][2];
        MemberR_K = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][3];
        MemberXX = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][4];
        MemberAttitude = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][5];
        MemberBei = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][6];
        MemberZhongCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][7];
        MemberGender = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][8];
        MemberBei3 = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][10];
        MemberShijia = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][12];
        MemberChengShi = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][13];
        MemberLv = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][15];
        MemberQuYuYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][16];
        MemberYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][17];
        MemberLastR_Y = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][18];
        MemberShow = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][19];
        MemberFaith = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][21];
        MemberJiaoCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][23];
        MemberXT = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][24];
        MemberIntimacy = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][20];

        // Column 22 "0" gives rank 5 and anything else rank 8. The value goes to ShijiaOtherLvSW
        // for Shijia_NewKing, not to FamilyLvSW.
        if (Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][22] == "0")
        {

            MemberR_Y = "1@5@" + Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]), Shijia_NewKing);
        }
        else
        {
            MemberR_Y = "1@8@" + Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][2].Split('|')[4] + "@-1@-1|0";
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]), Shijia_NewKing);

        }

        // The source's old column 18 is kept at index 19 of the new row, next to the new state at
        // index 18.
        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberR_K,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongCheng,
MemberGender,
"0",
MemberBei3,
"1",
MemberShijia,
MemberChengShi,
"null",
MemberLv,
MemberQuYuYaoQiu,
MemberYaoQiu,
MemberR_Y,
MemberLastR_Y,
MemberShow,
MemberIntimacy,
MemberFaith,
MemberJiaoCheng,
MemberXT,
"6",
"null"});

        // Reads back the family string just appended, which equals MemberFamily.
        string[] data = Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][2].Split('|');


        // For rows whose family field 1 is "-1", an event of type "20" is queued, as in the -2
        // path of SureBT. Example: ID "m1", rank 5 and family field 4 "0" give
        // "83|0|-2@1@m1|1@1@5@0@-1@-1|0".
        if (MemberR_Y.Split('|')[0].Split('@')[1] == "5")
        {
            if (data[1] == "-1")
            {
                Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][0] + "|1@1@5@" + Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][2].Split('|')[4] + "@-1@-1|0" });
            }
        }
        else if (MemberR_Y.Split('|')[0].Split('@')[1] == "8")
        {
            if (data[1] == "-1")
            {
                Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][0] + "|1@1@8@" + Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][2].Split('|')[4] + "@-1@-1|0" });
            }
        }

    }

    //6
    private void MemberOtherQuToMemberKingQuA(int MemberIndex)
    {
        // Copies a Member_Other_qu row whose parent is a SON1 member. Ranks 3 and 4 and the third
        // field follow family field 4 and column 22, the same way the Member_qu A copy uses field
        // 4 and column 29.
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "0";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongCheng = "0";
        string MemberGender = "0";
        string MemberBei3 = "0";
        string MemberShijia = "0";
        string MemberChengShi = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberYaoQiu = "0";
        string MemberR_Y = "null";
        string MemberLastR_Y = "null";
        string MemberShow = "0";
        string MemberIntimacy = "0|0";
        string MemberFaith = "null";
        string MemberJiaoCheng = "null";
        string MemberXT = "null";




        MemberID = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][0];
        MemberName = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][1];
        MemberFamily = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][2];
        MemberR_K = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][3];
        MemberXX = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][4];
        MemberAttitude = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][5];
        MemberBei = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][6];
        MemberZhongCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][7];
        MemberGender = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][8];
        MemberBei3 = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][10];
        MemberShijia = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][12];
        MemberChengShi = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][13];
        MemberLv = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][15];
        MemberQuYuYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][16];
        MemberYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][17];
        MemberLastR_Y = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][18];
        MemberShow = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][19];
        MemberFaith = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][21];
        MemberJiaoCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][23];
        MemberXT = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][24];
        MemberIntimacy = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][20];

        if (MemberFamily.Split('|')[4] == "1")
        {
            if (Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][22] == "0")
            {
                MemberR_Y = "1@3@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@3@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]), Shijia_NewKing);

        }
        else
        {

            if (Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][22] == "0")
            {
                MemberR_Y = "1@4@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@4@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]), Shijia_NewKing);

        }


        // Same 27-column layout as the other HF copy, but no event is queued afterwards.
        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberR_K,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongCheng,
MemberGender,
"0",
MemberBei3,
"1",
MemberShijia,
MemberChengShi,
"null",
MemberLv,
MemberQuYuYaoQiu,
MemberYaoQiu,
MemberR_Y,
MemberLastR_Y,
MemberShow,
MemberIntimacy,
MemberFaith,
MemberJiaoCheng,
MemberXT,
"6",
"null"});




    }


    //7
    private void MemberOtherQuToMemberKingQuB(int MemberIndex)
    {
        // SON2 counterpart of MemberOtherQuToMemberKingQuA, using ranks 0 and 1 with values routed
        // to ShijiaOtherLvSW for Shijia_NewKing.
        FormulaData.MemberDataChangeForState(0, 1, Shijia_NewKing, 1, MemberIndex);
        string MemberID = "null";
        string MemberName = "null";
        string MemberFamily = "null";
        string MemberR_K = "0";
        string MemberXX = "0";
        string MemberAttitude = "0";
        string MemberBei = "0";
        string MemberZhongCheng = "0";
        string MemberGender = "0";
        string MemberBei3 = "0";
        string MemberShijia = "0";
        string MemberChengShi = "0";
        string MemberLv = "0";
        string MemberQuYuYaoQiu = "0";
        string MemberYaoQiu = "0";
        string MemberR_Y = "null";
        string MemberLastR_Y = "null";
        string MemberShow = "0";
        string MemberIntimacy = "0|0";
        string MemberFaith = "null";
        string MemberJiaoCheng = "null";
        string MemberXT = "null";




        MemberID = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][0];
        MemberName = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][1];
        MemberFamily = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][2];
        MemberR_K = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][3];
        MemberXX = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][4];
        MemberAttitude = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][5];
        MemberBei = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][6];
        MemberZhongCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][7];
        MemberGender = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][8];
        MemberBei3 = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][10];
        MemberShijia = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][12];
        MemberChengShi = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][13];
        MemberLv = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][15];
        MemberQuYuYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][16];
        MemberYaoQiu = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][17];
        MemberLastR_Y = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][18];
        MemberShow = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][19];
        MemberFaith = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][21];
        MemberJiaoCheng = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][23];
        MemberXT = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][24];
        MemberIntimacy = Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][20];

        if (MemberFamily.Split('|')[4] == "1")
        {
            if (Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][22] == "0")
            {
                MemberR_Y = "1@0@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@0@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]), Shijia_NewKing);

        }
        else
        {

            if (Mainload.Member_Other_qu[Shijia_NewKing][MemberIndex][22] == "0")
            {
                MemberR_Y = "1@1@0@-1@-1|0";
            }
            else
            {
                MemberR_Y = "1@1@1@-1@-1|0";
            }
            FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]), Shijia_NewKing);

        }


        // The row is appended before SureBT calls Member_OtherQu_Delete on the source row, so
        // every field is read while the source still exists.
        Mainload.Member_King_qu.Add(new List<string>() {
 MemberID,
MemberName,
MemberFamily,
MemberR_K,
MemberXX,
MemberAttitude,
MemberBei,
MemberZhongCheng,
MemberGender,
"0",
MemberBei3,
"1",
MemberShijia,
MemberChengShi,
"null",
MemberLv,
MemberQuYuYaoQiu,
MemberYaoQiu,
MemberR_Y,
MemberLastR_Y,
MemberShow,
MemberIntimacy,
MemberFaith,
MemberJiaoCheng,
MemberXT,
"6",
"null"});






    }
}
