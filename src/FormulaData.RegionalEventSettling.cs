/*
 * Settles regional events that are stored as '|'-separated lists in city, county and
 * KingCityData_now records. RemoveEventG deletes one entry by its position. AutoRemove_JX_GEvent
 * reads one entry, applies its outcome, and in most branches then calls RemoveEventG to drop it.
 * Each entry is a '^'-separated record whose first field is 'Type~Sub': type L is a case between
 * two family members, with penalties taken from AllMemberEventData, and type D carries a Sub code
 * that leads to ZhengShuiNormal, ZhenYa_PanLuan or plain removal. The owner stored on the region
 * row decides who settles the case: a family index of 0 or above may take a side, -100 punishes
 * both sides, -1 hands the case on through ZuZhang_ResolveShiJiaEvent or Event_now, and -2 just
 * drops it. All state lives in the static Mainload tables, and removal is done only after the
 * entry has been read, because removing an entry moves every later entry down one position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class FormulaData:MonoBehaviour 
{
    /// <summary>
    /// Removes the entry at position EventIndex from one '|'-separated event list and writes the
    /// remaining entries back, still joined by '|'. KingCityData_now[14] is used only when both
    /// CityID and XianID are -1. Otherwise a XianID of 0 or above selects county row XianID+1 of
    /// CityData_now[CityID], and a negative XianID selects row 0, the city's own row; field 6 holds
    /// the list in both cases. Example: 'a|b|c' with EventIndex 1 becomes 'a|c'. An index outside
    /// the list leaves the contents unchanged, and removing the only entry stores the literal
    /// "null".
    /// </summary>
    public static void RemoveEventG(int CityID, int XianID, int EventIndex)
	{
		//去掉这个事件
		if (CityID == -1 && XianID == -1)
		{
			string[] FGEvents_split = Mainload.KingCityData_now[14].Split('|');
			// The accumulator starts at "null" so that the first kept entry is written without a
			// leading '|'. If no entry is kept, "null" itself is written back, and
			// AutoRemove_JX_GEvent treats that value as an empty list.
			string EventIndex2 = "null";
			for (int i = 0; i < FGEvents_split.Length; i++)
			{
				// Every position except EventIndex is copied in its original order, so each entry
				// after the removed one ends up one position lower.
				if (i != EventIndex)
				{
					if (EventIndex2 == "null")
					{
						EventIndex2 = FGEvents_split[i];
					}
					else
					{
						EventIndex2 = EventIndex2 + "|" + FGEvents_split[i];
					}
				}
			}
			// The list is overwritten in place. Any position remembered for a later entry in this
			// list is one too high after this call.
			Mainload.KingCityData_now[14] = EventIndex2;
		}
		else
		{
			// County rows sit one place after the city row, which is why XianID+1 is used below.
			// Row 0 is the city's own row.
			if (XianID >= 0)
			{
				string[] FGEvents_split = Mainload.CityData_now[CityID][XianID+1][6].Split('|');
				string EventIndex2 = "null";
				for (int i = 0; i < FGEvents_split.Length; i++)
				{
					FGEvents_split [i].Split ('^');
					if (i != EventIndex)
					{
						if (EventIndex2 == "null")
						{
						EventIndex2 = FGEvents_split[i];
						}
						else
						{
						EventIndex2 = EventIndex2 + "|" + FGEvents_split[i];
						}
					}
				}
				Mainload.CityData_now[CityID][XianID+1][6] = EventIndex2;
			}
			else
			{
				// A negative XianID here (the case where not both ids are -1) uses the city row 0.
				string[] FGEvents_split = Mainload.CityData_now[CityID][0][6].Split('|');
				string EventIndex2 = "null";
				for (int i = 0; i < FGEvents_split.Length; i++)
				{
					FGEvents_split [i].Split ('^');
					if (i != EventIndex)
					{
						if (EventIndex2 == "null")
						{
							EventIndex2 = FGEvents_split[i];
						}
						else
						{
							EventIndex2 = EventIndex2 + "|" + FGEvents_split[i];
						}
					}
				}
				Mainload.CityData_now[CityID][0][6] = EventIndex2;
			}
		}
	}
    /// <summary>
    /// Settles the event at EventIndex in a city list (XianID -1) or a county list (any other
    /// XianID) without waiting for the player when the stored owner is a family index or -100, and
    /// passes the case on when the owner is -1. The owner and a member id, fa_npc_id, are read from
    /// the region row. The entry is split on '^', and its 'Type~Sub' field selects how it is
    /// handled. Nothing happens when the list holds "null". Most branches end with RemoveEventG,
    /// called with the same three arguments after all reads of the entry are done.
    /// </summary>
    public static void AutoRemove_JX_GEvent(int cityID ,int XianID , int EventIndex)
    {
            // These defaults are kept only when the list is "null". In that case AutoRe_GEvent
            // stays "null" and the method makes no change.
            string AutoRe_GEvent = "null";
            int shijia_ID = -2;
            string fa_npc_id = "null";
            // XianID -1 means the city row. Any other value is used as a county index, which maps
            // to row XianID+1.
            if (XianID == -1)
            {
                // EventIndex must name an existing entry of the split list, otherwise the indexing
                // below throws.
                if (Mainload.CityData_now [cityID] [0] [6] != "null")
                {
                    AutoRe_GEvent = Mainload.CityData_now [cityID] [0] [6].Split ('|') [EventIndex];
                    // For a city, field 1 of row 0 holds 'owner|memberId'. The first part is
                    // parsed as an int, so it must be numeric, even for the special values -100,
                    // -1 and -2.
                    shijia_ID = int.Parse(Mainload.CityData_now [cityID] [0] [1].Split ('|') [0]);
                    fa_npc_id = Mainload.CityData_now [cityID] [0] [1].Split ('|') [1];
                }
            }
            else
            {
                if (Mainload.CityData_now [cityID] [XianID+1] [6] != "null")
                {
                    AutoRe_GEvent = Mainload.CityData_now [cityID] [XianID+1] [6].Split ('|') [EventIndex];
                    // County rows keep the same 'owner|memberId' pair in field 0 rather than field
                    // 1.
                    shijia_ID = int.Parse (Mainload.CityData_now [cityID] [XianID+1] [0].Split ('|') [0]);
                    fa_npc_id = Mainload.CityData_now [cityID] [XianID+1] [0].Split ('|') [1];
                }
            }
            // Everything below runs only when an entry was read. An owner of 0 or above is a
            // family index into ShiJia_Now and Member_other. Any other value goes to the else
            // branch, which handles -2, -100 and -1.
            if (AutoRe_GEvent != "null")
           {
               if (shijia_ID >= 0)
               {
                        // Entry layout used here: field 0 is 'Type~Sub' and field 1 is an int
                        // argument for D entries. For an L entry, fields 3 and 4 hold the family
                        // index and member id of the first party, and fields 5 and 6 hold the same
                        // for the second party.
                        string[] otherEvent_split2 = AutoRe_GEvent.Split('^');

                        // For an L entry, Sub is die_ID, the row of AllMemberEventData whose
                        // fields 1 and 2 hold the penalties for the first and second party.
                        if (otherEvent_split2[0].Split('~')[0] == "L")
                        {
                            int die_ID = int.Parse(otherEvent_split2[0].Split('~')[1]);
                            int sjindex1 = int.Parse(otherEvent_split2[3]);
                            string npcid_1 = otherEvent_split2[4];
                            int sjindex2 = int.Parse(otherEvent_split2[5]);
                            string npcid_2 = otherEvent_split2[6];
                            // need_F records the owning family's choice: 0 punishes both parties,
                            // 1 spares the first party and punishes the second, and 2 spares the
                            // second and punishes the first.
                            int need_F = -1;
                            // An index of -1 means the member was found in no list. Member_ChuFa
                            // for the second party is skipped in that case.
                            int npc1_ID = -1;
                            int npc2_ID = -1;
                            // Set to 0 when the member was found in the main list and 1 when it
                            // was found in the matching '_qu' list. It is passed to Member_ChuFa
                            // together with the index, because the index only has meaning within
                            // the list it came from.
                            int index_greenzhi1 = 0;
                            int index_greenzhi2 = 0;
                            string shijianame1 = "null";
                            string name1_ = "null";
                            string shijianame2 = "null";
                            string name2_ = "null";
                            // The member lookup runs only when the first party has an id. With
                            // "null", both parties keep index -1 and the name "null", because the
                            // second party's lookup is also nested inside this block.
                            if (npcid_1 != "null")
                            {
                                // Family name for the tip text. It is fetched before the member
                                // search and does not depend on its result.
                                shijianame1 = GetShijiaName(sjindex1, false);
                                // Family -1 is searched first in Member_now, where the name is in
                                // field 4, and then in Member_qu, where it is in field 2. Only the
                                // text before the first '|' is kept as the name.
                                if (sjindex1 == -1)//该事件是君主家族的
                                {
                                    bool findIt = false;
                                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                                    {
                                        if (npcid_1 == Mainload.Member_now[i][0])
                                        {
                                            findIt = true;
                                            npc1_ID = i;
                                            index_greenzhi1 = 0;
                                            name1_ = Mainload.Member_now[i][4].Split('|')[0];
                                            break;
                                        }
                                    }
                                    // The '_qu' list is tried only when the main list has no
                                    // match, so an id present in both resolves to the main list
                                    // with index_greenzhi1 set to 0.
                                    if (!findIt)
                                    {
                                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                                        {
                                            if (npcid_1 == Mainload.Member_qu[i][0])
                                            {
                                                findIt = true;
                                                npc1_ID = i;
                                                index_greenzhi1 = 1;
                                                name1_ = Mainload.Member_qu[i][2].Split('|')[0];
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    bool findIt = false;
                                    // Any other family index searches Member_other[sjindex1] and
                                    // then Member_Other_qu[sjindex1], both with the name in field
                                    // 2. sjindex1 must be a valid family slot in both tables.
                                    for (int i = 0; i < Mainload.Member_other[sjindex1].Count; i++)
                                    {
                                        if (npcid_1 == Mainload.Member_other[sjindex1][i][0])
                                        {
                                            findIt = true;
                                            npc1_ID = i;
                                            index_greenzhi1 = 0;
                                            name1_ = Mainload.Member_other[sjindex1][i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                    if (!findIt)
                                    {
                                        for (int i = 0; i < Mainload.Member_Other_qu[sjindex1].Count; i++)
                                        {
                                            if (npcid_1 == Mainload.Member_Other_qu[sjindex1][i][0])
                                            {
                                                findIt = true;
                                                npc1_ID = i;
                                                index_greenzhi1 = 1;
                                                name1_ = Mainload.Member_Other_qu[sjindex1][i][2].Split('|')[0];
                                                break;
                                            }
                                        }
                                    }
                                }
                                // The second party is resolved the same way, into npc2_ID,
                                // index_greenzhi2 and name2_.
                                shijianame2 = GetShijiaName(sjindex2, false);
                                if (sjindex2 == -1)//该事件是君主家族的
                                {
                                    bool findIt = false;
                                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                                    {
                                        if (npcid_2 == Mainload.Member_now[i][0])
                                        {
                                            findIt = true;
                                            npc2_ID = i;
                                            index_greenzhi2 = 0;
                                            name2_ = Mainload.Member_now[i][4].Split('|')[0];
                                            break;
                                        }
                                    }
                                    if (!findIt)
                                    {
                                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                                        {
                                            if (npcid_2 == Mainload.Member_qu[i][0])
                                            {
                                            findIt = true;
                                            npc2_ID = i;
                                            index_greenzhi2 = 1;
                                            name2_ = Mainload.Member_qu[i][2].Split('|')[0];
                                            break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    bool findIt = false;
                                    for (int i = 0; i < Mainload.Member_other[sjindex2].Count; i++)
                                    {
                                        if (npcid_2 == Mainload.Member_other[sjindex2][i][0])
                                        {
                                            findIt = true;
                                            npc2_ID = i;
                                            index_greenzhi2 = 0;
                                            name2_ = Mainload.Member_other[sjindex2][i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                    if (!findIt)
                                    {
                                        for (int i = 0; i < Mainload.Member_Other_qu[sjindex2].Count; i++)
                                        {
                                            if (npcid_2 == Mainload.Member_Other_qu[sjindex2][i][0])
                                            {
                                                findIt = true;
                                                npc2_ID = i;
                                                index_greenzhi2 = 1;
                                                name2_ = Mainload.Member_Other_qu[sjindex2][i][2].Split('|')[0];
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The default punishes both parties. It stands whenever the roll below
                            // fails or no rule picks a side.
                            need_F = 0;
                            // A roll against 40 of 100 decides whether the owning family takes a
                            // side at all.
                            if (TrueRandom.GetRanom(100) < 40)//子嗣出事帮助家族的概率
                            {
                                // The first party belongs to family -1. Its strength for
                                // comparison is FamilyData[2], while other families use field 2 of
                                // their ShiJia_Now row. The owner's ShiJia_Now field 3 serves as a
                                // float threshold.
                                if (sjindex1 == -1)///玩家家族拉拢并帮忙
                                {
                                    // If the second party was not found and the owner's field 3 is
                                    // above 40, the first party leans towards being spared. The
                                    // checks that follow in this branch can still overwrite this
                                    // value.
                                    if (npc2_ID == -1 && float.Parse(Mainload.ShiJia_Now[shijia_ID][3]) > 40)
                                    {
                                        need_F = 1;
                                    }
                                    // When the owner's field 2 is at least that of both sides, the
                                    // owner's field 3 decides first: below -20 the family -1
                                    // member is punished, above 40 it is spared. Otherwise the
                                    // side with the higher field 2 is spared, and a tie leaves
                                    // need_F as it was. Example: owner 5, FamilyData 3, second
                                    // family 4, field 3 at 10. The owner is highest, 10 is between
                                    // the limits, and 3 < 4, so need_F becomes 2 and the first
                                    // party is punished.
                                    if (int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.FamilyData[2]) && int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                    {
                                        if (float.Parse(Mainload.ShiJia_Now[shijia_ID][3]) < -20)
                                        {
                                            need_F = 2;
                                        }
                                        else if (float.Parse(Mainload.ShiJia_Now[shijia_ID][3]) > 40)
                                        {
                                            need_F = 1;
                                        }
                                        else if (int.Parse(Mainload.FamilyData[2]) > int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                        {
                                            need_F = 1;
                                        }
                                        else if (int.Parse(Mainload.FamilyData[2]) < int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                        {
                                            need_F = 2;
                                        }
                                    }
                                    else if (int.Parse(Mainload.FamilyData[2]) > int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                    {
                                        // When the owner ranks below one of the two sides, the
                                        // field 2 comparison decides on its own. The higher side
                                        // is spared, and a tie keeps the earlier value.
                                        need_F = 1;
                                    }
                                    else if (int.Parse(Mainload.FamilyData[2]) < int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                    {
                                        need_F = 2;
                                    }
                                }
                                else if (sjindex2 == -1)
                                {
                                    // This mirrors the case above for a second party in family -1.
                                    // The thresholds are the same and the values 1 and 2 are
                                    // swapped, so field 3 below -20 still punishes the family -1
                                    // member and above 40 still spares it. There is no
                                    // missing-member check in this branch.
                                    if (int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.FamilyData[2]) && int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.ShiJia_Now[sjindex1][2]))
                                    {
                                        if (float.Parse(Mainload.ShiJia_Now[shijia_ID][3]) < -20)
                                        {
                                            need_F = 1;
                                        }
                                        else if (float.Parse(Mainload.ShiJia_Now[shijia_ID][3]) > 40)
                                        {
                                            need_F = 2;
                                        }
                                        else if (int.Parse(Mainload.FamilyData[2]) > int.Parse(Mainload.ShiJia_Now[sjindex1][2]))
                                        {
                                            need_F = 2;
                                        }
                                        else if (int.Parse(Mainload.FamilyData[2]) < int.Parse(Mainload.ShiJia_Now[sjindex1][2]))
                                        {
                                            need_F = 1;
                                        }
                                    }
                                    else if (int.Parse(Mainload.FamilyData[2]) > int.Parse(Mainload.ShiJia_Now[sjindex1][2]))
                                    {
                                        need_F = 2;
                                    }
                                    else if (int.Parse(Mainload.FamilyData[2]) < int.Parse(Mainload.ShiJia_Now[sjindex1][2]))
                                    {
                                        need_F = 1;
                                    }
                                }
                                else if (npc2_ID == -1)
                                {
                                    // Neither party is in family -1, and the second party was not
                                    // found. The owner's field 8 is a '|' list of
                                    // 'familyIndex@points' entries, and only a negative value
                                    // toward the first family sets need_F to 2.
                                    string[] ShijiaRelation_split = Mainload.ShiJia_Now[shijia_ID][8].Split('|');
                                    float FF_points = 0;
                                    for (int i = 0; i < ShijiaRelation_split.Length; i++)
                                    {
                                        // Entries are matched by the family index as text. With
                                        // repeated indexes the last match wins, and with no match
                                        // the points stay at 0.
                                        if (ShijiaRelation_split[i].Split('@')[0] == sjindex1.ToString())
                                        {
                                            FF_points = float.Parse(ShijiaRelation_split[i].Split('@')[1]);
                                        }
                                    }
                                    if (FF_points < 0)
                                    {
                                        need_F = 2;
                                    }
                                }
                                else if (int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.ShiJia_Now[sjindex1][2]) && int.Parse(Mainload.ShiJia_Now[shijia_ID][2]) >= int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                {
                                    // The owner's field 2 is at least that of both families. The
                                    // party whose family the owner holds more points toward is
                                    // spared. A family missing from field 8 counts as 0, and equal
                                    // points fall back to comparing the two families' field 2.
                                    string[] ShijiaRelation_split = Mainload.ShiJia_Now[shijia_ID][8].Split('|');
                                    float FF_points1 = 0;
                                    float FF_points2 = 0;
                                    for (int i = 0; i < ShijiaRelation_split.Length; i++)
                                    {
                                        if (ShijiaRelation_split[i].Split('@')[0] == sjindex1.ToString())
                                        {
                                            FF_points1 = float.Parse(ShijiaRelation_split[i].Split('@')[1]);
                                        }
                                        else if (ShijiaRelation_split[i].Split('@')[0] == sjindex2.ToString())
                                        {
                                            FF_points2 = float.Parse(ShijiaRelation_split[i].Split('@')[1]);
                                        }
                                    }
                                    // Example: 12 points toward the first family and -5 toward the
                                    // second give 12 > -5, so need_F is 1 and only the second
                                    // party is punished.
                                    if (FF_points1 < FF_points2)
                                    {
                                        need_F = 2;
                                    }
                                    else if (FF_points1 > FF_points2)
                                    {
                                        need_F = 1;
                                    }
                                    else if (int.Parse(Mainload.ShiJia_Now[sjindex1][2]) > int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                    {
                                        need_F = 1;
                                    }
                                    else if (int.Parse(Mainload.ShiJia_Now[sjindex1][2]) < int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                    {
                                        need_F = 2;
                                    }
                                }
                                else if (int.Parse(Mainload.ShiJia_Now[sjindex1][2]) > int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                {
                                    // When the owner ranks below either family, the member of the
                                    // family with the higher field 2 is spared. A tie keeps need_F
                                    // at 0.
                                    need_F = 1;
                                }
                                else if (int.Parse(Mainload.ShiJia_Now[sjindex1][2]) < int.Parse(Mainload.ShiJia_Now[sjindex2][2]))
                                {
                                    need_F = 2;
                                }
                            }

                            // Fields 1 and 2 of the die_ID row each hold 'a|b' for one party. a
                            // indexes Text_AllXingFa and AllXingFaData, b indexes Text_AllZeFa and
                            // AllZeFaData, and a negative value means that penalty is not applied.
                            string[] leftevents_split1 = Mainload.AllMemberEventData[die_ID][1].Split('|');
                            string[] leftevents_split2 = Mainload.AllMemberEventData[die_ID][2].Split('|');

                                // Both parties are punished, the second only when it was found.
                                // Every Member_ChuFa call in this method passes true for both
                                // trailing flags.
                                if (need_F == 0)
                                {
                                    Member_ChuFa(index_greenzhi1, sjindex1, npc1_ID, int.Parse(leftevents_split1[0]), int.Parse(leftevents_split1[1]), true, true);
                                    if (npc2_ID != -1)
                                    {
                                        Member_ChuFa(index_greenzhi2, sjindex2, npc2_ID, int.Parse(leftevents_split2[0]), int.Parse(leftevents_split2[1]), true, true);
                                    }

                                // Each party's tip is built from Text_UIA entry 1191 in the
                                // language SetData[4]: '@' becomes the family name, '$' the member
                                // name and '^' the penalty name, taken as the text before the
                                // first '|'. A second penalty is appended through entry 1192, in
                                // which only '^' is replaced.
                                string tip_text = "null";
                                string tip_text2 = "null";
                                if (int.Parse(leftevents_split1[0]) >= 0)
                                {
                                    tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame1).Replace("$",name1_).Replace("^",AllText.Text_AllXingFa[int.Parse(leftevents_split1[0])][Mainload.SetData[4]].Split('|')[0]);
                                }
                                // If there was no XingFa penalty, the ZeFa penalty starts a full
                                // sentence of its own. Otherwise it is appended to the sentence
                                // already built.
                                if (int.Parse(leftevents_split1[1]) >= 0)
                                {
                                    if(tip_text == "null")
                                    {
                                        tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame1).Replace("$", name1_).Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split1[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                    else
                                    {
                                        tip_text = tip_text + AllText.Text_UIA[1192][Mainload.SetData[4]].Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split1[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                }
                                if (int.Parse(leftevents_split2[0]) >= 0)
                                {
                                    tip_text2 = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllXingFa[int.Parse(leftevents_split2[0])][Mainload.SetData[4]].Split('|')[0]);
                                }
                                if (int.Parse(leftevents_split2[1]) >= 0)
                                {
                                    if (tip_text2 == "null")
                                    {
                                        tip_text2 = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                    else
                                    {
                                        tip_text2 = tip_text2 + AllText.Text_UIA[1192][Mainload.SetData[4]].Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                }
                                // The two parties' texts are joined with a full-width comma, or
                                // whichever one exists is used alone. Nothing is queued when both
                                // are "null".
                                string tip_text3 = "null";
                                if (tip_text != "null")
                                {
                                    tip_text3 = tip_text;
                                }
                                if (tip_text2 != "null" )
                                {
                                    if (tip_text3 == "null")
                                    {
                                        tip_text3 = tip_text2;
                                    }
                                    else
                                    {
                                        tip_text3 = tip_text3 + "，" + tip_text2;
                                    }
                                }
                                if (tip_text3 != "null")
                                {
                                    // Queues one tip in Event_Tip with the fixed layout {"0",
                                    // "null", text, "0"}. Every tip in this method uses this
                                    // shape.
                                    Mainload.Event_Tip.Add(new List<string> { "0", "null", tip_text3,"0" });
                                }

                                }
                                else if (need_F == 1)
                                {
                                    // With need_F 1, only the second party is punished and
                                    // reported, and only when it was found.
                                    if (npc2_ID != -1)
                                    {
                                        Member_ChuFa(index_greenzhi2, sjindex2, npc2_ID, int.Parse(leftevents_split2[0]), int.Parse(leftevents_split2[1]), true, true);
                                    string tip_text2 = "null";
                                if (int.Parse(leftevents_split2[0]) >= 0)
                                {
                                    tip_text2 = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllXingFa[int.Parse(leftevents_split2[0])][Mainload.SetData[4]].Split('|')[0]);
                                }
                                if (int.Parse(leftevents_split2[1]) >= 0)
                                {
                                    if (tip_text2 == "null")
                                    {
                                        tip_text2 = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                    else
                                    {
                                        tip_text2 = tip_text2 + AllText.Text_UIA[1192][Mainload.SetData[4]].Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                }
                                if (tip_text2 != "null")
                                {
                                    Mainload.Event_Tip.Add(new List<string> { "0", "null", tip_text2, "0" });
                                }
                            }
                                    // The spared first party still carried at least one penalty.
                                    // On another roll against 40 of 100, a member event is added
                                    // for the owner family's member whose id equals fa_npc_id.
                                    if (int.Parse(leftevents_split1[0]) >= 0 || int.Parse(leftevents_split1[1]) >= 0)
                                    {
                                        int bai_NUM = 0;
                                        if (int.Parse(leftevents_split1[0]) >= 0)
                                        {
                                            bai_NUM = bai_NUM + (Mainload.AllXingFaData.Count - int.Parse(leftevents_split1[0])) * 2;
                                        }
                                        if (int.Parse(leftevents_split1[1]) >= 0)
                                        {
                                            bai_NUM = bai_NUM + Mainload.AllZeFaData.Count - int.Parse(leftevents_split1[1]);
                                        }
                                        if (TrueRandom.GetRanom(100) < 40)
                                        {
                                        // Only Member_other[shijia_ID] is searched, and the loop
                                        // stops at the first match. If fa_npc_id is not in that
                                        // list, nothing is added.
                                        for (int j = 0; j < Mainload.Member_other[shijia_ID].Count; j++)
                                        {
                                            if (fa_npc_id == Mainload.Member_other[shijia_ID][j][0])
                                            {

                                                CreateMemberEvent.AddMemberEvent("6@0@null@0@1", shijia_ID, 0, j, 0, "null", false, true);
                                                break;
                                            }
                                        }
                                        }
                                    }
                                }
                                else if (need_F == 2)
                                {
                                    // need_F 2 mirrors the case above. The first party is punished
                                    // and reported, and the spared second party's penalties can
                                    // trigger the same member event for the owner.
                                    Member_ChuFa(index_greenzhi1, sjindex1, npc1_ID, int.Parse(leftevents_split1[0]), int.Parse(leftevents_split1[1]), true, true);
                                string tip_text = "null";
                                if (int.Parse(leftevents_split1[0]) >= 0)
                                {
                                    tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame1).Replace("$", name1_).Replace("^", AllText.Text_AllXingFa[int.Parse(leftevents_split1[0])][Mainload.SetData[4]].Split('|')[0]);
                                }
                                if (int.Parse(leftevents_split1[1]) >= 0)
                                {
                                    if (tip_text == "null")
                                    {
                                        tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame1).Replace("$", name1_).Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split1[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                    else
                                    {
                                        tip_text = tip_text + AllText.Text_UIA[1192][Mainload.SetData[4]].Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split1[1])][Mainload.SetData[4]].Split('|')[0]);
                                    }
                                }
                                if (tip_text != "null")
                                {
                                    Mainload.Event_Tip.Add(new List<string> { "0", "null", tip_text, "0" });
                                }

                                if (int.Parse(leftevents_split2[0]) >= 0 || int.Parse(leftevents_split2[1]) >= 0)
                                {
                                    int bai_NUM = 0;
                                    if (int.Parse(leftevents_split2[0]) >= 0)
                                    {
                                        bai_NUM = bai_NUM + (Mainload.AllXingFaData.Count - int.Parse(leftevents_split2[0])) * 2;
                                    }
                                    if (int.Parse(leftevents_split2[1]) >= 0)
                                    {
                                        bai_NUM = bai_NUM + Mainload.AllZeFaData.Count - int.Parse(leftevents_split2[1]);
                                    }
                                    if (TrueRandom.GetRanom(100) < 40)
                                    {
                                    for (int j = 0; j < Mainload.Member_other[shijia_ID].Count; j++)
                                    {
                                        if (fa_npc_id == Mainload.Member_other[shijia_ID][j][0])
                                        {

                                            CreateMemberEvent.AddMemberEvent("6@0@null@0@1", shijia_ID, 0, j, 0, "null", false, true);
                                            break;
                                        }
                                    }
                                    }
                                }
                                }
                                // Runs after every L outcome and comes last, because the entry was
                                // read by EventIndex and removing it moves later entries down.
                                RemoveEventG(cityID, XianID, EventIndex);
                        }
                        else if (otherEvent_split2[0].Split('~')[0] == "D")
                        {
                            // For a D entry with Sub '1' or '7', ZhengShuiNormal receives field 1
                            // as an int together with the Sub text, and the entry is then dropped.
                            if (otherEvent_split2[0].Split('~')[1] == "1" ||  otherEvent_split2[0].Split('~')[1] == "7")
                            {
                                ZhengShuiNormal(int.Parse(otherEvent_split2[1]), cityID, XianID, otherEvent_split2[0].Split('~')[1]);
                                RemoveEventG(cityID, XianID, EventIndex);
                            }
                            else if (otherEvent_split2[0].Split('~')[1] == "2")
                            {
                                // Sub '2' hands the region and EventIndex to ZhenYa_PanLuan.
                                // RemoveEventG is not called on this path.
                                ZhenYa_PanLuan(cityID, XianID, int.Parse(otherEvent_split2[1]), EventIndex);
                            }
                            else if (otherEvent_split2[0].Split('~')[1] == "3" || otherEvent_split2[0].Split('~')[1] == "4" || otherEvent_split2[0].Split('~')[1] == "5" ||
                                       otherEvent_split2[0].Split('~')[1] == "6")
                            {
                                // Subs '3' to '6' are dropped with no other effect. Any other Sub
                                // leaves the entry in the list.
                                RemoveEventG(cityID, XianID, EventIndex);
                            }
                        }
            }
            else
            {
                // A stored owner of -2 drops the entry with no other effect.
                if (shijia_ID == -2)
                {
                    RemoveEventG(cityID,XianID,EventIndex);
                }
                else if (shijia_ID == -100)//君主决策
                {
                    // Owner -100 gets the same L and D handling as a family owner, except that no
                    // roll is made and no side is chosen.
                    string[] otherEvent_split2 = AutoRe_GEvent.Split('^');

                    if (otherEvent_split2[0].Split('~')[0] == "L")
                    {
                        int die_ID = int.Parse(otherEvent_split2[0].Split('~')[1]);
                        int sjindex1 = int.Parse(otherEvent_split2[3]);
                        string npcid_1 = otherEvent_split2[4];
                        int sjindex2 = int.Parse(otherEvent_split2[5]);
                        string npcid_2 = otherEvent_split2[6];
                        int npc1_ID = -1;
                        int npc2_ID = -1;
                        int index_greenzhi1 = 0;
                        int index_greenzhi2 = 0;
                        string shijianame1 = "null";
                        string name1_ = "null";
                        string shijianame2 = "null";
                        string name2_ = "null";
                        // Member lookup works exactly as in the family-owner branch, filling the
                        // same index, list flag and name variables.
                        if (npcid_1 != "null")
                        {
                            shijianame1 = GetShijiaName(sjindex1, false);
                            if (sjindex1 == -1)//该事件是君主家族的
                            {
                                bool findIt = false;
                                for (int i = 0; i < Mainload.Member_now.Count; i++)
                                {
                                    if (npcid_1 == Mainload.Member_now[i][0])
                                    {
                                        findIt = true;
                                        npc1_ID = i;
                                        index_greenzhi1 = 0;
                                        name1_ = Mainload.Member_now[i][4].Split('|')[0];
                                        break;
                                    }
                                }
                                if (!findIt)
                                {
                                    for (int i = 0; i < Mainload.Member_qu.Count; i++)
                                    {
                                        if (npcid_1 == Mainload.Member_qu[i][0])
                                        {
                                            findIt = true;
                                            npc1_ID = i;
                                            index_greenzhi1 = 1;
                                            name1_ = Mainload.Member_qu[i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool findIt = false;
                                for (int i = 0; i < Mainload.Member_other[sjindex1].Count; i++)
                                {
                                    if (npcid_1 == Mainload.Member_other[sjindex1][i][0])
                                    {
                                        findIt = true;
                                        npc1_ID = i;
                                        index_greenzhi1 = 0;
                                        name1_ = Mainload.Member_other[sjindex1][i][2].Split('|')[0];
                                        break;
                                    }
                                }
                                if (!findIt)
                                {
                                    for (int i = 0; i < Mainload.Member_Other_qu[sjindex1].Count; i++)
                                    {
                                        if (npcid_1 == Mainload.Member_Other_qu[sjindex1][i][0])
                                        {
                                            findIt = true;
                                            npc1_ID = i;
                                            index_greenzhi1 = 1;
                                            name1_ = Mainload.Member_Other_qu[sjindex1][i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                }
                            }
                            shijianame2 = GetShijiaName(sjindex2, false);
                            if (sjindex2 == -1)//该事件是君主家族的
                            {
                                bool findIt = false;
                                for (int i = 0; i < Mainload.Member_now.Count; i++)
                                {
                                    if (npcid_2 == Mainload.Member_now[i][0])
                                    {
                                        findIt = true;
                                        npc2_ID = i;
                                        index_greenzhi2 = 0;
                                        name2_ = Mainload.Member_now[i][4].Split('|')[0];
                                        break;
                                    }
                                }
                                if (!findIt)
                                {
                                    for (int i = 0; i < Mainload.Member_qu.Count; i++)
                                    {
                                        if (npcid_2 == Mainload.Member_qu[i][0])
                                        {
                                            findIt = true;
                                            npc2_ID = i;
                                            index_greenzhi2 = 1;
                                            name2_ = Mainload.Member_qu[i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool findIt = false;
                                for (int i = 0; i < Mainload.Member_other[sjindex2].Count; i++)
                                {
                                    if (npcid_2 == Mainload.Member_other[sjindex2][i][0])
                                    {
                                        findIt = true;
                                        npc2_ID = i;
                                        index_greenzhi2 = 0;
                                        name2_ = Mainload.Member_other[sjindex2][i][2].Split('|')[0];
                                        break;
                                    }
                                }
                                if (!findIt)
                                {
                                    for (int i = 0; i < Mainload.Member_Other_qu[sjindex2].Count; i++)
                                    {
                                        if (npcid_2 == Mainload.Member_Other_qu[sjindex2][i][0])
                                        {
                                            findIt = true;
                                            npc2_ID = i;
                                            index_greenzhi2 = 1;
                                            name2_ = Mainload.Member_Other_qu[sjindex2][i][2].Split('|')[0];
                                            break;
                                        }
                                    }
                                }
                            }
                        }


                        // Penalties come from the same die_ID row. Both parties are punished
                        // without a roll, the second only when it was found.
                        string[] leftevents_split1 = Mainload.AllMemberEventData[die_ID][1].Split('|');
                        string[] leftevents_split2 = Mainload.AllMemberEventData[die_ID][2].Split('|');

                        Member_ChuFa(index_greenzhi1, sjindex1, npc1_ID, int.Parse(leftevents_split1[0]), int.Parse(leftevents_split1[1]), true, true);
                        if (npc2_ID != -1)
                        {
                            Member_ChuFa(index_greenzhi2, sjindex2, npc2_ID, int.Parse(leftevents_split2[0]), int.Parse(leftevents_split2[1]), true, true);
                        }

                        // Only the second party's penalties are reported here. The first party is
                        // punished without a tip.
                        string tip_text = "null";
                        if (int.Parse(leftevents_split2[0]) >= 0)
                        {
                            tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllXingFa[int.Parse(leftevents_split2[0])][Mainload.SetData[4]].Split('|')[0]);
                        }
                        if (int.Parse(leftevents_split2[1]) >= 0)
                        {
                            if (tip_text == "null")
                            {
                                tip_text = AllText.Text_UIA[1191][Mainload.SetData[4]].Replace("@", shijianame2).Replace("$", name2_).Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                            }
                            else
                            {
                                tip_text = tip_text + AllText.Text_UIA[1192][Mainload.SetData[4]].Replace("^", AllText.Text_AllZeFa[int.Parse(leftevents_split2[1])][Mainload.SetData[4]].Split('|')[0]);
                            }
                        }
                        string tip_text3 = "null";
                        if (tip_text != "null")
                        {
                            tip_text3 = tip_text;
                        }
                        if (tip_text3 != "null")
                        {
                            Mainload.Event_Tip.Add(new List<string> { "0", "null", tip_text3, "0" });
                        }
                        // Removal comes last for the same index-shift reason as in the
                        // family-owner branch.
                        RemoveEventG(cityID, XianID, EventIndex);
                    }
                    else if (otherEvent_split2[0].Split('~')[0] == "D")
                    {
                        // D handling matches the family-owner branch: '1'/'7' calls
                        // ZhengShuiNormal and is removed, '2' goes to ZhenYa_PanLuan, '3' to '6'
                        // is removed, and other Subs stay.
                        if (otherEvent_split2[0].Split('~')[1] == "1" || otherEvent_split2[0].Split('~')[1] == "7")
                        {
                            ZhengShuiNormal(int.Parse(otherEvent_split2[1]), cityID, XianID, otherEvent_split2[0].Split('~')[1]);
                            RemoveEventG(cityID, XianID, EventIndex);
                        }
                        else if (otherEvent_split2[0].Split('~')[1] == "2")
                        {
                            ZhenYa_PanLuan(cityID, XianID, int.Parse(otherEvent_split2[1]), EventIndex);
                        }
                        else if (otherEvent_split2[0].Split('~')[1] == "3" || otherEvent_split2[0].Split('~')[1] == "4" || otherEvent_split2[0].Split('~')[1] == "5" ||
                                   otherEvent_split2[0].Split('~')[1] == "6")
                        {
                            RemoveEventG(cityID, XianID, EventIndex);
                        }
                    }
                }
                else if (shijia_ID == -1)
                {
                    // With owner -1, an L case is not settled here. It is resolved through
                    // ZuZhang_ResolveShiJiaEvent, queued in Event_now, or dropped.
                    string[] otherEvent_split2 = AutoRe_GEvent.Split('^');

                    if (otherEvent_split2[0].Split('~')[0] == "L")
                    {
                        // Each party must be found by Get_Memberindex in list 0 or list 1 of its
                        // family. If either is missing, the entry is simply dropped.
                        bool bothFound = true;
                        int sjindex1 = int.Parse(otherEvent_split2[3]);
                        string npcid_1 = otherEvent_split2[4];
                        int sjindex2 = int.Parse(otherEvent_split2[5]);
                        string npcid_2 = otherEvent_split2[6];
                        if (Get_Memberindex(sjindex1, 0, npcid_1) == -1 && Get_Memberindex(sjindex1, 1, npcid_1) == -1)
                        {
                            bothFound = false;
                        }
                        // The second party is checked only while the first party still counts as
                        // found.
                        if (bothFound && Get_Memberindex(sjindex2, 0, npcid_2) == -1 && Get_Memberindex(sjindex2, 1, npcid_2) == -1)
                        {
                            bothFound = false;
                        }
                        if (!bothFound)
                        {
                            RemoveEventG(cityID, XianID, EventIndex);
                        }
                        else if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[98][5]))
                        {
                            // When ZuZhangJueCeID_now contains field 5 of AllShiJiaEvent_Auto[98],
                            // the case is resolved at once. fa_npc_id's index in list 0 of family
                            // -1 is passed along with the context '24@EventIndex@cityID@XianID';
                            // for example, EventIndex 2, city 5 and county -1 give '24@2@5@-1'.
                            // The entry is not removed on this path.
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(98, -1, 0, Get_Memberindex(-1, 0, fa_npc_id), -1, 0, -1, "24@" + EventIndex + "@" + cityID + "@" + XianID);
                        }
                        else
                        {
                            // Otherwise a type "20" entry is queued in Event_now carrying the same
                            // 98 and context, with fa_npc_id itself in place of an index. This
                            // method leaves the region entry in its list.
                            Mainload.Event_now.Add(new List<string> { "20", "98|-1@0@" + fa_npc_id + "|null|24@" + EventIndex + "@" + cityID + "@" + XianID + "|0" });
                        }
                    }
                    else if (otherEvent_split2[0].Split('~')[0] == "D")
                    {

                        // For Sub '1' or '7', a flag on the region row decides whether
                        // ZhengShuiNormal runs now. The entry is removed either way. Other D Subs
                        // are left untouched when the owner is -1.
                        if (otherEvent_split2[0].Split('~')[1] == "1" || otherEvent_split2[0].Split('~')[1] == "7")
                        {
                            bool can = false;
                            if(XianID == -1)
                            {
                                // City rows keep this flag in field 26 of row 0, and county rows
                                // keep it in field 8 of row XianID+1. Only the exact text "1"
                                // counts as set.
                                if(Mainload.CityData_now[cityID][0][26] == "1")
                                {
                                    can = true;
                                }
                            }
                            else
                            {
                                if(Mainload.CityData_now[cityID][XianID + 1][8] == "1")
                                {
                                    can = true;
                                }
                            }
                            if (can)
                            {
                                ZhengShuiNormal(int.Parse(otherEvent_split2[1]), cityID, XianID, otherEvent_split2[0].Split('~')[1]);
                            }
                            else
                            {
                                // When the flag is not set, a type "20" entry is queued instead.
                                // Example: city 3, county 0 and field 1 '40' give the payload
                                // '133|5|null|13@3@0@40|0'.
                                Mainload.Event_now.Add(new List<string> { "20", "133|5|null|13@"+cityID + "@" + XianID + "@" + otherEvent_split2[1] + "|0" });
                            }
                            // Runs on both flag outcomes, after the entry's fields have been read.
                            RemoveEventG(cityID, XianID, EventIndex);
                        }
                    }
                }
            }
            }
    }
}
