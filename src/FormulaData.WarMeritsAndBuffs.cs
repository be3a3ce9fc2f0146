/*
 * Works out war-merit rewards for a member who served in an army, and creates or adds member
 * buffs. All of it reads and rewrites the '|' and '@' delimited string fields held in Mainload's
 * member and fief tables. CongJunMemberLiGong finds the member by ID and picks a candidate rank,
 * or a fief grant, from the member's current identity field. It then makes one weighted roll that
 * either applies or drops that rank, writing stories, achievements, family standing and events
 * along the way. CreatMemberBuff_XianTian only returns a buff string for the caller to store,
 * while CreatMemberBuff_HouTian writes a buff straight into the table chosen by family and member
 * class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Returns {rankLv, rankIndex}. rankLv is -1 when no member matches MemberID, when the roll
    /// fails, or when a fief is granted instead of a rank. It is also always -1 for other families
    /// (ShijiaIndex &gt;= 0), because it is reset before the return. ShijiaIndex -1 searches the
    /// player's Member_now, and any value below -1 matches neither branch and returns {-1, 0}.
    /// isZhuShuai is multiplied by 10000, so a value of 1 outweighs any roll bound used here (at
    /// most 160).
    /// </summary>
    public static List<int> CongJunMemberLiGong(int ShijiaIndex, string MemberID, int CityID, int XianID, int isZhuShuai)
    {
        // rankLv -1 means no promotion. rankIndex picks a title from the '|' separated text of
        // Text_AllShenFen[5][rankLv].
        int rankLv = -1;
        int rankIndex = 0;
        float statValue = 0;
        float attrValue = 0;
        // XianID -1 adds a flat 30 to the success score and is also required for any fief grant.
        int xianBonus = 0;
        if (XianID == -1)
        {
            xianBonus = 30;
        }
        if (ShijiaIndex == -1)
        {
            for (int memberIndex = 0; memberIndex < Mainload.Member_now.Count; memberIndex++)
            {
                // Linear search on column 0. The loop breaks after the first match, so only that
                // member is processed.
                if (MemberID == Mainload.Member_now[memberIndex][0])
                {
                    // Score inputs: column 8 counts in full, and the eighth '|' field of column 4
                    // counts at half weight.
                    statValue = float.Parse(Mainload.Member_now[memberIndex][8]);
                    attrValue = float.Parse(Mainload.Member_now[memberIndex][4].Split('|')[7]);
                    // Column 12's first '|' segment is split on '@'. Field 0 is the identity type,
                    // field 1 its level, and field 2 is checked later for the king-city case. Any
                    // type other than 5 starts the member at rankLv 0 with rankIndex 3.
                    if (Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[0] != "5")
                    {
                        rankLv = 0;
                        rankIndex = 3;
                    }
                    else if (int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[1]) < 3)
                    {
                        rankLv = int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[1]) + 1;
                        if (rankLv == 1)
                        {
                            rankIndex = 2;
                        }
                        else if (rankLv == 2)
                        {
                            rankIndex = 4;
                        }
                        else if (rankLv == 3)
                        {
                            rankIndex = 2;
                        }
                    }
                    else if (Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[1] == "3")
                    {
                        // Counts fief slots already marked "1", starting from index 1, so index 0
                        // is never counted.
                        int fengdiCount = 0;
                        for (int fengdiIndex = 1; fengdiIndex < Mainload.Fengdi_now.Count; fengdiIndex++)
                        {
                            if (Mainload.Fengdi_now[fengdiIndex][0] == "1")
                            {
                                fengdiCount += 1;
                            }
                        }
                        // The fief chance in percent is (3 - count)² × 10: 90 with no fiefs, 40
                        // with one, 10 with two and 0 with three.
                        if (TrueRandom.GetRanom(100) < (3 - fengdiCount) * (3 - fengdiCount) * 10)
                        {
                            // The grant also needs XianID -1, the fief slot CityID + 1 still
                            // marked "0", and a jueWei level (first field of column 14) below 3.
                            // rankLv stays -1 on this path, so the merit roll below cannot also
                            // promote the member.
                            if (XianID == -1 && Mainload.Fengdi_now[CityID + 1][0] == "0" && int.Parse(Mainload.Member_now[memberIndex][14].Split('|')[0]) < 3)
                            {
                                string fengdiID = (CityID + 1).ToString();
                                string jueWeiLv = "null";
                                string jueWeiText = "null";
                                string cityText = "null";
                                // The slot is marked as held before the title is raised one step.
                                // Each branch adds 10, 20 or 30 to column 16 through
                                // YiBaiNumChange, rewrites column 14 as "level|fief", logs story
                                // 90 and reports achievement 19, 20 or 21.
                                Mainload.Fengdi_now[CityID + 1][0] = "1";
                                if (Mainload.Member_now[memberIndex][14].Split('|')[0] == "0")
                                {
                                    Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], "10", true);
                                    Mainload.Member_now[memberIndex][14] = "1|" + fengdiID;
                                    jueWeiLv = "1";
                                    jueWeiText = AllText.Text_UIA[386][Mainload.SetData[4]].Replace("@", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]));
                                    FormulaData.AddMemberStory(0, -1, memberIndex, "90", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]), "null");
                                    Mainload.AchDataUpdate.Add(new List<int> { 19, 1 });
                                }
                                else if (Mainload.Member_now[memberIndex][14].Split('|')[0] == "1")
                                {
                                    Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], "20", true);
                                    Mainload.Member_now[memberIndex][14] = "2|" + fengdiID;
                                    jueWeiLv = "2";
                                    jueWeiText = AllText.Text_UIA[386][Mainload.SetData[4]].Replace("@", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]));
                                    FormulaData.AddMemberStory(0, -1, memberIndex, "90", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]), "null");
                                    Mainload.AchDataUpdate.Add(new List<int> { 20, 1 });
                                }
                                else if (Mainload.Member_now[memberIndex][14].Split('|')[0] == "2")
                                {
                                    Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], "30", true);
                                    Mainload.Member_now[memberIndex][14] = "3|" + fengdiID;
                                    jueWeiLv = "3";
                                    jueWeiText = AllText.Text_UIA[386][Mainload.SetData[4]].Replace("@", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]));
                                    FormulaData.AddMemberStory(0, -1, memberIndex, "90", AllText.Text_AllJueWei[int.Parse(jueWeiLv)][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]), "null");
                                    Mainload.AchDataUpdate.Add(new List<int> { 21, 1 });
                                }
                                // Builds the city text and the title-plus-fief text that travel
                                // with event 80.
                                cityText = AllText.Text_UIA[1193][Mainload.SetData[4]].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
                                jueWeiText = jueWeiText + ", " + AllText.Text_UIA[387][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(fengdiID)][Mainload.SetData[4]]);
                                if (fengdiID != "null" || jueWeiLv != "null")
                                {
                                    // If the clan leader's standing decisions contain event 80's
                                    // key, the event is resolved at once for this member.
                                    // Otherwise it is queued in Event_now as type 20, with the
                                    // member ID and both texts packed into its string.
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[80][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(80, -2, 0, -1, -1, 0, memberIndex, "10@" + cityText + "@" + jueWeiText);
                                    }
                                    else
                                    {
                                        Mainload.Event_now.Add(new List<string> { "20", "80|0|-1@0@" + Mainload.Member_now[memberIndex][0] + "|10@" + cityText + "@" + jueWeiText + "|0" });
                                    }
                                }
                            }
                        }
                        else if (TrueRandom.GetRanom(100) < 40 && Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[2] == "2")
                        {
                            // A king city is picked at random. Only when its KingCityData_now
                            // entry is exactly "-2|null" does the member target rankLv 3 with
                            // rankIndex = city + 2; for example, city 5 gives rankIndex 7.
                            int kingCityIndex = TrueRandom.GetRanom(12) + 1;
                            if (Mainload.KingCityData_now[kingCityIndex] == "-2|null")
                            {
                                rankLv = 3;
                                rankIndex = kingCityIndex + 2;
                            }
                        }
                    }
                    // Success needs the roll to fall under score = stat + attr/2 + xianBonus +
                    // isZhuShuai*10000, with a bound of rankLv*40 + 40. Example: rankLv 1 gives a
                    // bound of 80, and stat 30, attr 20 and XianID -1 give a score of 30 + 10 + 30
                    // = 70, so any roll of 70 or more clears rankLv.
                    if (TrueRandom.GetRanom((rankLv * 40 + 40)) >= statValue + attrValue * .5f + xianBonus + isZhuShuai * 10000)
                    {
                        rankLv = -1;
                    }
                    if (rankLv >= 0)
                    {
                        // King-city titles go through GuanZhi_Get. A rankLv 3 reached from the
                        // level-2 step carries rankIndex 2, so it takes the else path. There the
                        // rank is written as "5@rankLv@rankIndex@-1@-1|0", rankLv + 1 is added to
                        // column 16, and achievement id rankLv is reported.
                        if (rankLv == 3 && rankIndex >= 3)
                        {
                            FormulaData.GuanZhi_Get(rankLv, rankIndex, -1, -1, ShijiaIndex, memberIndex, true);
                        }
                        else
                        {
                            Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], (rankLv + 1).ToString(), true);
                            Mainload.Member_now[memberIndex][12] = "5@" + rankLv.ToString() + "@" + rankIndex.ToString() + "@-1@-1|0";
                            Mainload.AchDataUpdate.Add(new List<int> { rankLv, 1 });
                        }
                        // Both paths log story 89 with the new title and pass the rank's
                        // AllShenFenData[5][rankLv][1] value to FamilyLvSW.
                        FormulaData.AddMemberStory(0, -1, memberIndex, "89", AllText.Text_AllShenFen[5][rankLv][Mainload.SetData[4]].Split('|')[rankIndex], "null");
                        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][rankLv][1]));
                    }
                    break;
                }
            }
        }
        else if (ShijiaIndex >= 0)
        {
            // Other families use a different column layout: 5 and 2 for the score, 9 for identity,
            // 11 for jueWei and 17 for the value changed by YiBaiNumChange.
            for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndex].Count; memberIndex++)
            {
                if (MemberID == Mainload.Member_other[ShijiaIndex][memberIndex][0])
                {
                    statValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][5]);
                    attrValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][2].Split('|')[7]);
                    if (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@')[0] != "5")
                    {
                        rankLv = 0;
                        rankIndex = 3;
                    }
                    else if (int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@')[1]) < 3)
                    {
                        rankLv = int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@')[1]) + 1;
                        if (rankLv == 1)
                        {
                            rankIndex = 2;
                        }
                        else if (rankLv == 2)
                        {
                            rankIndex = 4;
                        }
                        else if (rankLv == 3)
                        {
                            rankIndex = 2;
                        }
                    }
                    else if (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@')[1] == "3")
                    {
                        // The order differs from the player branch. The 40% king-city roll comes
                        // first, and a fief is tried only if it fails, at a flat 20% with no count
                        // of held fiefs.
                        if (TrueRandom.GetRanom(100) < 40 && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@')[2] == "2")
                        {
                            int kingCityIndex = TrueRandom.GetRanom(12) + 1;
                            if (Mainload.KingCityData_now[kingCityIndex] == "-2|null")
                            {
                                rankLv = 3;
                                rankIndex = kingCityIndex + 2;
                            }
                        }
                        else if (TrueRandom.GetRanom(100) < 20 && XianID == -1 && Mainload.Fengdi_now[CityID + 1][0] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][11].Split('|')[0]) < 3)
                        {
                            // Raises the jueWei level one step as in the player branch, but logs
                            // the story under class 2 and reports no achievement or event.
                            int jueWeiLv = 0;
                            if (Mainload.Member_other[ShijiaIndex][memberIndex][11].Split('|')[0] == "0")
                            {
                                Mainload.Member_other[ShijiaIndex][memberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][memberIndex][17], "10", true);
                                Mainload.Member_other[ShijiaIndex][memberIndex][11] = "1|" + (CityID + 1).ToString();
                                jueWeiLv = 1;
                                FormulaData.AddMemberStory(2, ShijiaIndex, memberIndex, "90", AllText.Text_AllJueWei[jueWeiLv][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[CityID + 1][Mainload.SetData[4]]), "null");
                            }
                            else if (Mainload.Member_other[ShijiaIndex][memberIndex][11].Split('|')[0] == "1")
                            {
                                Mainload.Member_other[ShijiaIndex][memberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][memberIndex][17], "20", true);
                                Mainload.Member_other[ShijiaIndex][memberIndex][11] = "2|" + (CityID + 1).ToString();
                                jueWeiLv = 2;
                                FormulaData.AddMemberStory(2, ShijiaIndex, memberIndex, "90", AllText.Text_AllJueWei[jueWeiLv][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[CityID + 1][Mainload.SetData[4]]), "null");
                            }
                            else if (Mainload.Member_other[ShijiaIndex][memberIndex][11].Split('|')[0] == "2")
                            {
                                Mainload.Member_other[ShijiaIndex][memberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][memberIndex][17], "30", true);
                                Mainload.Member_other[ShijiaIndex][memberIndex][11] = "3|" + (CityID + 1).ToString();
                                jueWeiLv = 3;
                                FormulaData.AddMemberStory(2, ShijiaIndex, memberIndex, "90", AllText.Text_AllJueWei[jueWeiLv][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[CityID + 1][Mainload.SetData[4]]), "null");
                            }
                            // The slot is marked "2" here, where the player branch uses "1".
                            Mainload.Fengdi_now[CityID + 1][0] = "2";
                        }
                    }
                    // The bound here is rankLv*25 + 40, for example 65 for rankLv 1. The rankLv >=
                    // 0 test stops a fief grant, which leaves rankLv at -1, from also promoting.
                    if (TrueRandom.GetRanom((rankLv * 25 + 40)) < statValue + attrValue * .5f + xianBonus + isZhuShuai * 10000 && rankLv >= 0)
                    {
                        if (rankLv == 3 && rankIndex >= 3)
                        {
                            FormulaData.GuanZhi_Get(rankLv, rankIndex, -1, -1, ShijiaIndex, memberIndex, true);
                        }
                        else
                        {
                            Mainload.Member_other[ShijiaIndex][memberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][memberIndex][17], (rankLv + 1).ToString(), true);
                            Mainload.Member_other[ShijiaIndex][memberIndex][9] = "5@" + rankLv.ToString() + "@" + rankIndex.ToString() + "@-1@-1|0";
                        }
                        FormulaData.AddMemberStory(2, ShijiaIndex, memberIndex, "89", AllText.Text_AllShenFen[5][rankLv][Mainload.SetData[4]].Split('|')[rankIndex], "null");
                        // Family standing for other families goes through ShijiaOtherLvSW with the
                        // family index, in place of FamilyLvSW.
                        FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][rankLv][1]), ShijiaIndex);
                    }
                    // Cleared after processing, so callers always receive -1 for other families,
                    // even after a promotion.
                    rankLv = -1;
                    break;
                }
            }
        }
        // Still {-1, 0} when no member matched MemberID.
        return new List<int> { rankLv, rankIndex };
    }

    /// <summary>
    /// 初次生成Buff XianTian
    /// </summary>
    public static string CreatMemberBuff_XianTian(int SexID, int old_now, int ChiDaiRandAdd, int ShijiaIndex)
    {
        // The result is "null" unless the first 20% roll passes, and otherwise is a single "id@-1"
        // entry.
        string BuffAdd = "null";
        // The row is chosen by SexID, so SexID must be 0 or 1. Row 0 holds nine ids and row 1
        // holds eight.
        List<List<int>> ManBuff = new List<List<int>>()
        {
            new List<int>(){ 1, 2, 3, 5, 7, 8, 9, 10, 11 },
            new List<int>(){ 0, 2, 3, 4, 6, 8, 10, 11 },
        };
        List<List<int>> BuffAddList = ManBuff;
        if (TrueRandom.GetRanom(100) < 20)
        {
            // The chance of buff 19 in percent is SCRand + ChiDaiRandAdd. For the player's family,
            // SCRand is member count minus 5, capped at 4: 7 members give 2, and 3 members give
            // -2, which lowers the chance. Other families use 4.
            int SCRand = 4;
            if (ShijiaIndex == -1)
            {
                SCRand = Mainload.Member_now.Count - 5;
            }
            if (SCRand > 4)
            {
                SCRand = 4;
            }
            // Only members with old_now at most 1 can get buff 19. Everyone else falls through to
            // a random id from their row.
            if (TrueRandom.GetRanom(100) < (SCRand + ChiDaiRandAdd) && old_now <= 1)
            {
                BuffAdd = "19@-1";
            }
            else
            {
                BuffAdd = BuffAddList[SexID][TrueRandom.GetRanom(BuffAddList[SexID].Count)] + "@-1";
            }
        }
        return BuffAdd;
    }
    /// <summary>
    /// 新Buff添加
    /// </summary>
    public static void CreatMemberBuff_HouTian(int ShijiaIndex, int MemberClass, int MemberIndex, int BuffID_HouTian)
    {
        // Buff fields hold "null" or '|' separated "id@value" entries, where value comes from
        // AllBuffData[id][0]. Each branch either replaces "null" with the first entry or appends a
        // new one, unless an entry with the same id already exists, in which case the stored value
        // is left as is. ShijiaIndex -2, -1, -100 and >= 0 select the table and column, and
        // MemberClass 0 or 1 picks the main or the _qu table. Any other combination writes
        // nothing.
        if (ShijiaIndex == -2)
        {
            if (MemberClass == 0)
            {
                if (Mainload.Member_King[MemberIndex][26] == "null")
                {
                    Mainload.Member_King[MemberIndex][26] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    // The id is compared as text against the part before '@', so "3" does not
                    // match an entry "13@…".
                    foreach (string Buff_iii in Mainload.Member_King[MemberIndex][26].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_King[MemberIndex][26] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
            else if (MemberClass == 1)
            {
                // Class 1 uses Member_King_qu column 24, where class 0 uses Member_King column 26.
                if (Mainload.Member_King_qu[MemberIndex][24] == "null")
                {
                    Mainload.Member_King_qu[MemberIndex][24] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    foreach (string Buff_iii in Mainload.Member_King_qu[MemberIndex][24].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_King_qu[MemberIndex][24] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
        }
        else if (ShijiaIndex == -1)
        {
            if (MemberClass == 0)
            {
                // The player's own members keep buffs in column 23, and their _qu counterparts in
                // column 27.
                if (Mainload.Member_now[MemberIndex][23] == "null")
                {
                    Mainload.Member_now[MemberIndex][23] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    foreach (string Buff_iii in Mainload.Member_now[MemberIndex][23].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_now[MemberIndex][23] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
            else if (MemberClass == 1)
            {
                if (Mainload.Member_qu[MemberIndex][27] == "null")
                {
                    Mainload.Member_qu[MemberIndex][27] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    foreach (string Buff_iii in Mainload.Member_qu[MemberIndex][27].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_qu[MemberIndex][27] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
        }
        //韩门
        else if (ShijiaIndex == -100)
        {
            // MemberClass is ignored here; every index is looked up in Member_Hanmen column 26.
            if (Mainload.Member_Hanmen[MemberIndex][26] == "null")
            {
                Mainload.Member_Hanmen[MemberIndex][26] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
            }
            else
            {
                bool isHave = false;
                foreach (string Buff_iii in Mainload.Member_Hanmen[MemberIndex][26].Split('|'))
                {
                    if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                    {
                        isHave = true;
                        break;
                    }
                }
                if (!isHave)
                {
                    Mainload.Member_Hanmen[MemberIndex][26] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
            }
        }
        //世家NPC
        else if (ShijiaIndex >= 0)
        {
            if (MemberClass == 0)
            {
                // Other families keep buffs in column 29 of Member_other, and in column 24 of
                // Member_Other_qu for class 1. Both are indexed by family first, then member.
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][29] == "null")
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][29] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    foreach (string Buff_iii in Mainload.Member_other[ShijiaIndex][MemberIndex][29].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_other[ShijiaIndex][MemberIndex][29] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
            else if (MemberClass == 1)
            {
                if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24] == "null")
                {
                    Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24] = BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                }
                else
                {
                    bool isHave = false;
                    foreach (string Buff_iii in Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24].Split('|'))
                    {
                        if (Buff_iii.Split('@')[0] == BuffID_HouTian.ToString())
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][24] += "|" + BuffID_HouTian + "@" + Mainload.AllBuffData[BuffID_HouTian][0];
                    }
                }
            }
        }
    }
}
