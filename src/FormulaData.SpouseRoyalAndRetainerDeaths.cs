/*
 * Removes one record from a Mainload list, picked by index. Before it does, it unwinds what other
 * Mainload tables hold for that record. There is one method each for Member_qu, Member_King,
 * Member_King_qu, MenKe_Now and Member_Hanmen, plus MenKe_Out, which undoes a MenKe_Now record's
 * ties with no text or event. Records are lists of strings whose fields pack values split on '|'
 * and then '@', so each step parses and rewrites those strings in place. Follow-up work is added
 * as rows to Mainload.Event_now and as messages to Mainload.Event_Tip. Every method reads its
 * record by index before RemoveAt, and a negative index makes any of them do nothing.
 */
using UnityEngine;
public partial class FormulaData :MonoBehaviour
{
    /// <summary>
    /// Takes an index into Mainload.Member_qu; DeadClassID picks the message and whether the record
    /// is removed. ShijiaIndex_Guanlian and MemberID_GuanLian are read only when DeadClassID is
    /// "2", where they go into the queued type "6" row. IDs outside "0" to "10" skip both the
    /// message and the removal, but the steps before them and ShijiaOut_Update still run.
    /// </summary>
    public static void Member_qu_Dead(int memberIndex, string DeadClassID, int ShijiaIndex_Guanlian, string MemberID_GuanLian = "null")
    {
        if (memberIndex >= 0)
        {
            // The ID in field 0 is listed in QMemberID_Remove even on the "2" path, where the
            // record itself stays in Member_qu.
            Mainload.QMemberID_Remove.Add(Mainload.Member_qu[memberIndex][0]);
            // Field 4's first '|' part indexes Fudi_now, and the first '|' part of that row's
            // field 0 in turn indexes WangGData_now. Both must be integer strings, or int.Parse
            // throws.
            int ghs = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[memberIndex][4].Split('|')[0])][0].Split('|')[0]));
            // A WangGData_now row whose field 0 is "null" adds nothing, and FamilyData[9] must
            // also be "0". Example: field 12 of "a|b|c|40" adds 40 to PerData[4].
            if (Mainload.WangGData_now[ghs][0] != "null" && Mainload.FamilyData[9] == "0")
            {
                Mainload.PerData[4] = Mainload.PerData[4] + int.Parse(Mainload.WangGData_now[ghs][12].Split('|')[3]);
            }
            // Field 5 of the same Fudi_now row holds an integer string and drops by one, with no
            // floor, so "6" becomes "5" and "0" becomes "-1".
            Mainload.Fudi_now[int.Parse(Mainload.Member_qu[memberIndex][4].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[memberIndex][4].Split('|')[0])][5]) - 1).ToString();
            Fudi_HSB_Member(int.Parse(Mainload.Member_qu[memberIndex][4].Split('|')[0]), 1);
            // Only the first Horse_Have row whose field 6 holds this record's ID is cleared to
            // "null"; any later match keeps the ID.
            for (int i = 0; i < Mainload.Horse_Have.Count; i++)
            {
                if (Mainload.Horse_Have[i][6] == Mainload.Member_qu[memberIndex][0])
                {
                    Mainload.Horse_Have[i][6] = "null";
                    break;
                }
            }
            // Looks for the Member_now row whose ID equals the tenth '|' part of field 2. The loop
            // stops at that first match whatever field 29 holds, and with no match nothing below
            // changes.
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (Mainload.Member_now[i][0] == Mainload.Member_qu[memberIndex][2].Split('|')[9])
                {
                    // Field 31's first part, scaled by 0.6, is the threshold for a roll of
                    // TrueRandom.GetRanom(100). A value of 50 gives 30, so the buff is added only
                    // when the roll is below 30.
                    if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[memberIndex][31].Split('|')[0]) * 0.6f)
                    {
                        CreatMemberBuff_HouTian(-1, 0, i, 12);
                    }
                    // Field 29 picks the change made to the matched row: "0" sets its field 26 to
                    // "2", "1" lowers its integer field 39 by one, and any other value changes
                    // neither.
                    if (Mainload.Member_qu[memberIndex][29] == "0")
                    {
                        Mainload.Member_now[i][26] = "2";
                        break;
                    }
                    else if (Mainload.Member_qu[memberIndex][29] == "1")
                    {
                        Mainload.Member_now[i][39] = (int.Parse(Mainload.Member_now[i][39]) - 1).ToString();
                        break;
                    }
                    break;
                }
            }
            // When the first '@' part of field 30's first '|' part is "2", its fourth '@' part is
            // passed as an integer, together with memberIndex, while that index still names this
            // record.
            if (Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[0] == "2")
            {
                ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[3]), -1, 1, memberIndex);
            }
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_qu[memberIndex][0], "null", "0");
            // Each listed ID picks a fixed row of Text_JiaoHuJinDu: "1" uses 369, "0" uses 370,
            // "4" to "9" use 371 to 376 in order, and "10" uses 443. In that text, '~' becomes
            // GetShijiaName(-1, false), '@' the first '|' part of field 2 and '$' field 5, taken
            // from language column SetData[4].
            if (DeadClassID == "0" || DeadClassID == "1" || DeadClassID == "4" || DeadClassID == "5" || DeadClassID == "6" || DeadClassID == "7" || DeadClassID == "8" || DeadClassID == "9" || DeadClassID == "10")
            {
                if (DeadClassID == "1")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[369][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "0")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[370][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "4")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[371][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "5")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[372][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "6")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[373][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "7")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[374][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "8")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[375][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "9")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[376][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                else if (DeadClassID == "10")
                {
                    Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[443][Mainload.SetData[4]].Replace("~", GetShijiaName(-1, false)).Replace("@", Mainload.Member_qu[memberIndex][2].Split('|')[0]).Replace("$", Mainload.Member_qu[memberIndex][5]), "0" });
                }
                // When MemberZhuDongAutoEvent returns "null", no follow-up row is queued; the
                // record is still removed.
                string zdsjsy = MemberZhuDongAutoEvent();
                if (zdsjsy != "null")
                {
                    // The '|' parts of field 32 are joined with '@'. "-1@0@0" is only the start
                    // value and is replaced by the first part, so "3|12|5" yields "3@12@5" and a
                    // lone "-1" yields "-1".
                    string zhize = "-1@0@0";
                    string[] zzs = Mainload.Member_qu[memberIndex][32].Split('|');
                    for (int i = 0; i < zzs.Length; i++)
                    {
                        if (zhize == "-1@0@0")
                        {
                            zhize = zzs[i];
                        }
                        else
                        {
                            zhize = zhize + "@" + zzs[i];
                        }
                    }
                    // A first part other than "-1" is used as a row of AllMemberZhize, and that
                    // row's second '|' part is added in brackets after the name; "-1" leaves the
                    // name bare.
                    if (zzs[0] != "-1")
                    {
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "107|" + zdsjsy + "|null|36@" + Mainload.Member_qu[memberIndex][2].Split('|')[0] + " (" + AllText.AllMemberZhize[int.Parse(zzs[0])][Mainload.SetData[4]].Split('|')[1] + ")@" + zhize + "|0" });
                    }
                    else
                    {
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "107|" + zdsjsy + "|null|36@" + Mainload.Member_qu[memberIndex][2].Split('|')[0] + "@" + zhize + "|0" });
                    }
                }
                // Removal comes last because every step above reads Member_qu[memberIndex].
                // Afterwards, each row past memberIndex sits one index lower.
                Mainload.Member_qu.RemoveAt(memberIndex);
            }
            else if (DeadClassID == "2")
            {
                // This path leaves the record in Member_qu. It passes the ID, the class and both
                // link arguments as one '|' string in a type "6" row of Event_now.
                Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "6", Mainload.Member_qu[memberIndex][0] + "|" + DeadClassID + "|" + ShijiaIndex_Guanlian.ToString() + "|" + MemberID_GuanLian });
            }
            else if (DeadClassID == "3")
            {
                // Same follow-up row and removal as the branch above, but no Event_Tip message is
                // added.
                string zdsjsy = MemberZhuDongAutoEvent();
                if (zdsjsy != "null")
                {
                    string zhize = "-1@0@0";
                    string[] zzs = Mainload.Member_qu[memberIndex][32].Split('|');
                    for (int i = 0; i < zzs.Length; i++)
                    {
                        if (zhize == "-1@0@0")
                        {
                            zhize = zzs[i];
                        }
                        else
                        {
                            zhize = zhize + "@" + zzs[i];
                        }
                    }
                    if (zzs[0] != "-1")
                    {
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "107|" + zdsjsy + "|null|36@" + Mainload.Member_qu[memberIndex][2].Split('|')[0] + " (" + AllText.AllMemberZhize[int.Parse(zzs[0])][Mainload.SetData[4]].Split('|')[1] + ")@" + zhize + "|0" });
                    }
                    else
                    {
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "107|" + zdsjsy + "|null|36@" + Mainload.Member_qu[memberIndex][2].Split('|')[0] + "@" + zhize + "|0" });
                    }
                }
                Mainload.Member_qu.RemoveAt(memberIndex);
            }
            // Runs for every DeadClassID, including those that keep the record or skip its
            // removal.
            ShijiaOut_Update(-1);
        }
    }
    /// <summary>
    /// Takes an index into Mainload.Member_King. Every call with a valid index ends with
    /// CostKing_FromGuoKu(6, 1000000), whether or not the record is removed.
    /// </summary>
    public static void Member_King_Dead(int memberIndex)
    {
        if (memberIndex >= 0)
        {
            // Field 10 is split before FanWang_Rem runs, so the check and FanWang_Add below use
            // the values the record had before that call.
            string[] m05 = Mainload.Member_King[memberIndex][10].Split('|');
            FanWang_Rem(memberIndex);
            // With a first part of "4" and ZhengLing_Now[1] equal to "1", part 1 passes to one
            // other Member_King row. That row is the first one whose field 2 has this record's ID
            // as its tenth '|' part, whose own field 10 does not start with "4", and whose field 9
            // starts with neither listed string. At most one row is chosen, and a type "20" row
            // records it.
            if (m05[0] == "4" && Mainload.ZhengLing_Now[1] == "1")
            {
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][2].Split('|')[9] == Mainload.Member_King[memberIndex][0] && Mainload.Member_King[i][10].Split('|')[0] != "4" && Mainload.Member_King[i][9].Split('|')[0] != "6@5@0@-1@-1" && Mainload.Member_King[i][9].Split('|')[0] != "6@4@1@-1@-1")
                    {
                        FanWang_Add(int.Parse(m05[1]), i, true);
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "140|0|-2@0@" + Mainload.Member_King[i][0] + "|34@0@" + m05[1] + "|0" });
                        break;
                    }
                }
            }
            // The ID is queued for removal and passed to AutoDeleteTask_Yanshi even when the
            // record stays in Member_King below.
            Mainload.QMemberID_Remove.Add(Mainload.Member_King[memberIndex][0]);
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_King[memberIndex][0], "null", "0");
            // When the second '@' part of field 9's first '|' part is "5", a type "9" row with the
            // ID is queued and the record stays in the list. Otherwise DeadMemberKingChangeShenfen
            // runs first, while memberIndex still names this record, and only then is the row
            // removed.
            if (Mainload.Member_King[memberIndex][9].Split('|')[0].Split('@')[1] == "5")
            {
                Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "9", Mainload.Member_King[memberIndex][0] });
                DeadMemberKingChangeShenfen(memberIndex);
            }
            else
            {
                DeadMemberKingChangeShenfen(memberIndex);
                Mainload.Member_King.RemoveAt(memberIndex);
            }
            CostKing_FromGuoKu(6, 1000000);
        }
    }
    /// <summary>
    /// Takes an index into Mainload.Member_King_qu. skzz is the tenth '|' part of field 2, looked
    /// up below as an ID in Member_King. The method ends with CostKing_FromGuoKu(6, 500000).
    /// </summary>
    public static void Member_KingQu_Dead(int memberIndex)
    {
        if (memberIndex >= 0)
        {
            Mainload.QMemberID_Remove.Add(Mainload.Member_King_qu[memberIndex][0]);
            string skzz = Mainload.Member_King_qu[memberIndex][2].Split('|')[9];
            // HMindex holds a Member_King index whose field 20 is set only after the removal, and
            // only once no other Member_King_qu row still names skzz.
            int HMindex = -1;
            // Field 18's first '|' part is split on '@', and its second part acts as a code; a
            // code of "5" starts a search among the other rows.
            if (Mainload.Member_King_qu[memberIndex][18].Split('|')[0].Split('@')[1] == "5")
            {
                int xinwang = -1000000;
                int xinkde = -1;
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    // Picks the row with code "8" and the highest integer in field 18's second '|'
                    // part, and because of >= a tie goes to the later row. Example: values 3 at
                    // index 2 and 7 at indexes 5 and 8 pick index 8. The row being removed has
                    // code "5", so it is never picked, and values below -1000000 never qualify.
                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8" && int.Parse(Mainload.Member_King_qu[i][18].Split('|')[1]) >= xinwang)
                    {
                        xinwang = int.Parse(Mainload.Member_King_qu[i][18].Split('|')[1]);
                        xinkde = i;
                    }
                }
                if (xinkde >= 0)
                {
                    // The chosen row takes code 5, with field 2's fifth '|' part as its third '@'
                    // part; that same part also picks the title text passed to AddMemberStory.
                    // xinkde is still valid here because the removal comes later.
                    Mainload.Member_King_qu[xinkde][18] = "1@5@" + Mainload.Member_King_qu[xinkde][2].Split('|')[4] + "@-1@-1|0";
                    FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]));
                    AddMemberStory(5, -2, xinkde, "90", AllText.Text_AllShenFen[1][5][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Member_King_qu[xinkde][2].Split('|')[4])], "null");
                    // A second '|' part of "-1" in field 2 also queues a type "20" row carrying
                    // the new field 18 value.
                    if (Mainload.Member_King_qu[xinkde][2].Split('|')[1] == "-1")
                    {
                        Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[xinkde][0] + "|1@1@5@" + Mainload.Member_King_qu[xinkde][2].Split('|')[4] + "@-1@-1|0" });
                    }
                }
                else
                {
                    // When no code "8" row exists, the Member_King row whose ID is skzz gets field
                    // 20 set to "2" straight away.
                    for (int i = 0; i < Mainload.Member_King.Count; i++)
                    {
                        if (Mainload.Member_King[i][0] == skzz)
                        {
                            Mainload.Member_King[i][20] = "2";
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][0] == skzz)
                    {
                        // Codes up to 4 whose third '@' part is not "1", and code "7", set field
                        // 20 to "2" right away; any other code defers that step through HMindex.
                        // int.Parse runs first, so the code must be an integer even when it is
                        // "7".
                        if ((int.Parse(Mainload.Member_King_qu[memberIndex][18].Split('|')[0].Split('@')[1]) <= 4 && Mainload.Member_King_qu[memberIndex][18].Split('|')[0].Split('@')[2] != "1") || (Mainload.Member_King_qu[memberIndex][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[memberIndex][18].Split('|')[0].Split('@')[1] == "7"))
                        {
                            Mainload.Member_King[i][20] = "2";
                        }
                        else
                        {
                            HMindex = i;
                        }
                        // Same roll as in Member_qu_Dead, using field 21's first part scaled by
                        // 0.6. It applies to the matched Member_King row, with -2 as the first
                        // argument.
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[memberIndex][21].Split('|')[0]) * 0.6f)
                        {
                            CreatMemberBuff_HouTian(-2, 0, i, 12);
                        }
                        break;
                    }
                }
            }
            CreateMemberEvent.AutoDeleteTask_Yanshi("1", Mainload.Member_King_qu[memberIndex][0], "null", "0");
            // A second '|' part of "-1" in field 2 queues a type "20" row naming GetShijiaName(-2,
            // false) and the record's name.
            if (Mainload.Member_King_qu[memberIndex][2].Split('|')[1] == "-1")
            {
                Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "158|2|null|10@" + GetShijiaName(-2, false) + "@" + Mainload.Member_King_qu[memberIndex][2].Split('|')[0] + "|0" });
            }
            Mainload.Member_King_qu.RemoveAt(memberIndex);
            // This check runs after RemoveAt so the removed row is not counted. HMindex stays
            // valid because only Member_King_qu shrank. Field 20 becomes "2" only when no
            // remaining row has skzz as the tenth '|' part of field 2.
            if (HMindex >= 0)
            {
                bool zaiqu = false;
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][2].Split('|')[9] == skzz)
                    {
                        zaiqu = true;
                        break;
                    }
                }
                if (!zaiqu)
                {
                    Mainload.Member_King[HMindex][20] = "2";
                }
            }
            CostKing_FromGuoKu(6, 500000);
        }
    }
    /// <summary>
    /// Undoes the same field 10 cases as MenKe_Out, then builds the text j001, queues a follow-up
    /// row and a tip, and removes the record. Neither this method nor MenKe_Out adds the ID to
    /// QMemberID_Remove.
    /// </summary>
    public static void MenKe_Dead(int memberIndex)
    {
        if (memberIndex >= 0)
        {
            // Text_UIA row 1419 is the default. It is kept for state "15", for any unlisted state,
            // and for "21" when no Member_now row matches.
            string j001 = AllText.Text_UIA[1419][Mainload.SetData[4]];
            if (Mainload.MenKe_Now[memberIndex][10] == "17")
            {
                // For states 17 to 20, field 9's first '|' part is a CityData_now index, and field
                // 16 of that city's row 0 holds four '|' parts; the state picks which part drops.
                // Example for "17": "10|4|2|1" with fields 4 and 5 of 3 and 2 becomes "5|4|2|1".
                // Any part past the fourth is lost when the string is rebuilt.
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                str1[0] = (float.Parse(str1[0]) - float.Parse(Mainload.MenKe_Now[memberIndex][4]) - float.Parse(Mainload.MenKe_Now[memberIndex][5])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
                j001 = AllText.Text_UIA[1420][Mainload.SetData[4]].Replace("@", GetCityXianName(cityid, -1)).Replace("$", AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]]);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "18")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                // State "18" lowers part 1 by field 6.
                str1[1] = (float.Parse(str1[1]) - float.Parse(Mainload.MenKe_Now[memberIndex][6])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
                j001 = AllText.Text_UIA[1420][Mainload.SetData[4]].Replace("@", GetCityXianName(cityid, -1)).Replace("$", AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]]);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "19")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                // States "19" and "20" both subtract field 15, from part 2 and part 3
                // respectively.
                str1[2] = (float.Parse(str1[2]) - float.Parse( Mainload.MenKe_Now[memberIndex][15])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
                j001 = AllText.Text_UIA[1420][Mainload.SetData[4]].Replace("@", GetCityXianName(cityid, -1)).Replace("$", AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]]);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "20")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                str1[3] = (float.Parse(str1[3]) -  float.Parse( Mainload.MenKe_Now[memberIndex][15])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
                j001 = AllText.Text_UIA[1420][Mainload.SetData[4]].Replace("@", GetCityXianName(cityid, -1)).Replace("$", AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]]);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "15")
            {
                // State "15" passes field 9's first part and this index to ChangeMemberSHEndGX
                // with 2 as the third argument, where Member_qu_Dead passes 1.
                ChangeMemberSHEndGX(int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]), -1, 2, memberIndex);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "21")
            {
                // State "21" finds the Member_now row whose ID is field 9's third '|' part; with
                // no match nothing is undone.
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.MenKe_Now[memberIndex][9].Split('|')[2] == Mainload.Member_now[i][0])
                    {
                        ChangeTeacher(i, memberIndex, -1);
                        j001 = AllText.Text_UIA[1421][Mainload.SetData[4]].Replace("@", Mainload.Member_now[i][4].Split('|')[0]);
                        break;
                    }
                }
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "22")
            {
                j001 = AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]];
                // State "22" subtracts field 20, parsed as a float, from field 9 of the Fudi_now
                // row named by field 9's first part.
                Mainload.Fudi_now[int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0])][9] = (float.Parse(Mainload.Fudi_now[int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0])][9]) - float.Parse(Mainload.MenKe_Now[memberIndex][20])).ToString();
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "23")
            {
                j001 = AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]];
                // States "23" and "24" differ only in the second argument, 0 or 1, given to
                // SchoolOutMenke.
                SchoolOutMenke(memberIndex, 0);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "24")
            {
                j001 = AllText.Text_AllMemberState[int.Parse(Mainload.MenKe_Now[memberIndex][10])][Mainload.SetData[4]];
                SchoolOutMenke(memberIndex, 1);
            }
            // The follow-up row packs, joined with '@': the name with j001 in brackets, field 10,
            // the first three '|' parts of field 9, fields 7, 20, 4, 5 and 6, and field 2's
            // seventh '|' part. Field 9 therefore needs at least three '|' parts here, whatever
            // the state.
            string zdsjsy = MemberZhuDongAutoEvent();
            if (zdsjsy != "null")
            {
                Mainload.Event_now.Add(new System.Collections.Generic.List<string>() { "20", "108|" + zdsjsy + "|null|35@" + Mainload.MenKe_Now[memberIndex][2].Split('|')[0] + " (" + j001 + ")@" + Mainload.MenKe_Now[memberIndex][10] + "@" + Mainload.MenKe_Now[memberIndex][9].Split('|')[0] + "@" + Mainload.MenKe_Now[memberIndex][9].Split('|')[1] + "@" + Mainload.MenKe_Now[memberIndex][9].Split('|')[2] + "@" + Mainload.MenKe_Now[memberIndex][7] + "@" + Mainload.MenKe_Now[memberIndex][20] + "@" + Mainload.MenKe_Now[memberIndex][4] + "@" + Mainload.MenKe_Now[memberIndex][5] + "@" + Mainload.MenKe_Now[memberIndex][6] + "@" + Mainload.MenKe_Now[memberIndex][2].Split('|')[6] + "|0" });
            }
            // The tip uses Text_JiaoHuJinDu row 377, with '@' as the name and '$' as field 3. It
            // and the row above must come before RemoveAt, which drops the record they read.
            Mainload.Event_Tip.Add(new System.Collections.Generic.List<string>() { "0", "null", AllText.Text_JiaoHuJinDu[377][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[memberIndex][2].Split('|')[0]).Replace("$", Mainload.MenKe_Now[memberIndex][3]), "0" });
            Mainload.MenKe_Now.RemoveAt(memberIndex);
        }
    }
    /// <summary>
    /// Performs the same per-state undo as MenKe_Dead and then removes the record, with no text,
    /// follow-up row or tip.
    /// </summary>
    public static void MenKe_Out(int memberIndex)
    {
        if (memberIndex >= 0)
        {
            if (Mainload.MenKe_Now[memberIndex][10] == "17")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                // Unlike MenKe_Dead, states 17 to 20 parse the city parts and the subtracted
                // fields with int.Parse. They must hold whole numbers here; a value such as "2.5"
                // throws FormatException.
                str1[0] = (int.Parse(str1[0]) - int.Parse(Mainload.MenKe_Now[memberIndex][4]) - int.Parse(Mainload.MenKe_Now[memberIndex][5])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "18")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                str1[1] = (int.Parse(str1[1]) - int.Parse(Mainload.MenKe_Now[memberIndex][6])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "19")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                str1[2] = (int.Parse(str1[2]) - int.Parse(Mainload.MenKe_Now[memberIndex][15])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "20")
            {
                int cityid = int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]);
                string[] str1 = Mainload.CityData_now[cityid][0][16].Split('|');
                str1[3] = (int.Parse(str1[3]) - int.Parse(Mainload.MenKe_Now[memberIndex][15])).ToString();
                Mainload.CityData_now[cityid][0][16] = str1[0] + "|" + str1[1] + "|" + str1[2] + "|" + str1[3];
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "15")
            {
                ChangeMemberSHEndGX(int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0]), -1, 2, memberIndex);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "21")
            {
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.MenKe_Now[memberIndex][9].Split('|')[2] == Mainload.Member_now[i][0])
                    {
                        ChangeTeacher(i, memberIndex, -1);
                        break;
                    }
                }
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "22")
            {
                // State "22" still parses as float, as in MenKe_Dead.
                Mainload.Fudi_now[int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0])][9] = (float.Parse(Mainload.Fudi_now[int.Parse(Mainload.MenKe_Now[memberIndex][9].Split('|')[0])][9]) - float.Parse(Mainload.MenKe_Now[memberIndex][20])).ToString();
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "23")
            {
                SchoolOutMenke(memberIndex, 0);
            }
            else if (Mainload.MenKe_Now[memberIndex][10] == "24")
            {
                SchoolOutMenke(memberIndex, 1);
            }
            Mainload.MenKe_Now.RemoveAt(memberIndex);
        }
    }
    /// <summary>
    /// Takes an index into Mainload.Member_Hanmen. It queues nothing and does not touch
    /// QMemberID_Remove.
    /// </summary>
    public static void Member_HanMen_Dead(int MemberIndex)
    {
        if (MemberIndex >= 0)
        {
            // Field 9's first '|' part is split on '@'. With part 0 equal to "5" and part 2 not
            // "0", parts 1 to 4 go to GuanZhi_Null as integers, along with the name and the index,
            // so that string needs at least five '@' parts. GuanZhi_Null runs before RemoveAt,
            // while the index still names this record.
            string[] zwz = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');
            if (zwz[0] == "5" && zwz[2] != "0")
            {
                GuanZhi_Null(int.Parse(zwz[1]), int.Parse(zwz[2]), int.Parse(zwz[3]), int.Parse(zwz[4]), Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0], 0, MemberIndex);
            }
            Mainload.Member_Hanmen.RemoveAt(MemberIndex);
        }
    }
}
