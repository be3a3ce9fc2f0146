/*
 * Builds a spouse for a member of the house addressed as -2 (Mainload.Member_King) and records the
 * marriage in shared Mainload lists. ShowID 0 either removes a member whose sex code is "0", or
 * builds a random spouse record, possibly tied to a family in ShiJia_Now. It then appends that
 * record to Member_King_qu, marks the member and may add one or two children through
 * New_MemberKing. ShowID 1 first tries to pair the member with an eligible member of a random
 * other family through MemberMarry_act, changes relations and posts an Event_Tip. If the 60
 * percent roll fails or the family is blocked, it builds a spouse with no family and calls
 * CostKing_FromGuoKu with 1000000. Records are positional string lists, so field indexes written
 * here must stay in step with the code that reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
using Steamworks;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// MemberKingIndex must be a valid index into Mainload.Member_King, whose field 2 is a
    /// '|'-separated string with the name at position 0 and the sex code at position 4. A ShowID
    /// other than 0 or 1 does nothing.
    /// </summary>
    public static void Marry_Member_King_Other(int ShowID, int MemberKingIndex)
    {
        // sex_King steers every branch: "0" and "1" act as opposite codes, because each branch
        // gives the new spouse the other one.
        string sex_King = Mainload.Member_King[MemberKingIndex][2].Split('|')[4];
        string memberkingname = Mainload.Member_King[MemberKingIndex][2].Split('|')[0];
        string ggg;
        string text;
        string jiejia_name;
        int spouseSex;
        int rpinxing;
        string rpinxingname;
        List<float> lifedatalist;
        List<float> sonbuildlist;
        List<float> sonattrlist;
        int sonnum;
        int sonhelp;
        int sonage;
        int sonbase;
        int sonscount;
        string skillid;
        string skilllevel;
        int rlikeindex;
        int ss;
        string rGetSKillname;

        float zhanli;

        int tede;
        int tedenum;
        string jijijked;
        float jilvup;

        string rvalue;
        string egg;
        string ss1;
        string ss2;
        string ss3;
        string hpvalue;
        bool cost_bool;
        string value;
        if (ShowID == 0)
        {
            if (sex_King == "0")
            {
                // A member with sex code "0" is removed instead of being given a spouse. RemoveAt
                // shifts later entries down, so any index the caller holds past this one now
                // points one entry further on.
                Mainload.Member_King.RemoveAt(MemberKingIndex);
                return;
            }
            else if (sex_King == "1")
            {
                // New ids are "M" plus the counter IdIndex[0], which is incremented straight after
                // so ids stay unique: counter 57 gives "M57" and leaves 58.
                ggg = "M" + Mainload.IdIndex[0];
                Mainload.IdIndex[0] += 1;
                text = Create_LiHuiID(0);
                // -100 marks a spouse with no family. It is written into field 2 as it stands and
                // tested below before the family-specific rolls.
                ss = -100;
                //判断是否结交了世家
                if (TrueRandom.GetRanom(100) < 60)
                {
                    // GetRanom(n) serves as a list index here, so it yields 0 to n-1, and the
                    // ranges below read it that way. Relations between house -2 and the chosen
                    // family change by jilvup: a roll of 4 gives 0.5, and the full range is 0.1 to
                    // 1.0.
                    ss = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    jilvup = (TrueRandom.GetRanom(10) + 1) / 10f;
                    RelaxChange_OnLyShiJia(-2, ss, jilvup);
                }
                spouseSex = 0;
                jiejia_name = RandName.GetXing_Name("0");

                tede = 0;
                tedenum = 0;
                // A 20 percent roll gives the spouse a trait: tede picks one of the four
                // attributes (1 to 4) and tedenum its strength (1 to 80).
                if (TrueRandom.GetRanom(100) < 20)
                {
                    tede = TrueRandom.GetRanom(4) + 1;
                    tedenum = TrueRandom.GetRanom(80) + 1;
                }
                // Per-attribute multipliers stay at 1 unless the trait raises one: tedenum 35
                // makes it 1 + 35/70 = 1.5.
                lifedatalist = new List<float>() { 1f, 1f, 1f, 1f };
                if (tede == 1)
                {
                    lifedatalist[0] = 1 + tedenum / 70f;
                }
                else if (tede == 2)
                {
                    lifedatalist[1] = 1 + tedenum / 70f;
                }
                else if (tede == 3)
                {
                    lifedatalist[2] = 1 + tedenum / 70f;
                }
                else if (tede == 4)
                {
                    lifedatalist[3] = 1 + tedenum / 70f;
                }
                // Growth rates per attribute per unit of sonscount: 0.02 to 0.06, 0.01 to 0.03,
                // 0.01 to 0.03 and 0.02 to 0.51.
                sonbuildlist = new List<float> { TrueRandom.GetRanom(5) / 100f + 0.02f, TrueRandom.GetRanom(3) / 100f + 0.01f, TrueRandom.GetRanom(3) / 100f + 0.01f, TrueRandom.GetRanom(50) / 100f + 0.02f };
                // sonscount is the member's field 3 shifted by -3 to +3, so a field of 20 gives 17
                // to 23. It scales every attribute computed below.
                sonscount = int.Parse(Mainload.Member_King[MemberKingIndex][3]) + (TrueRandom.GetRanom(7) - 3);
                // sonhelp is 40 to 79, with a 10 percent chance of up to 19 more.
                sonhelp = TrueRandom.GetRanom(40) + 40;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    sonhelp += TrueRandom.GetRanom(20);
                }
                sonage = 0;
                if (sonscount >= 30)
                {
                    sonage += 30 - sonscount;
                }
                else if (sonscount <= 1)
                {
                    // A sonscount of 1 or less falls back to a flat 20 to 49.
                    sonage = TrueRandom.GetRanom(30) + 20;
                }
                else
                {
                    // Between the bounds the range widens with sonscount: at 20, GetRanom(30) +
                    // GetRanom(20) + 20 lies between 20 and 68.
                    sonage = TrueRandom.GetRanom(30) + TrueRandom.GetRanom(sonscount) + 20;
                }
                if (TrueRandom.GetRanom(100) < 10)
                {
                    sonage += TrueRandom.GetRanom(20);
                }
                sonbase = TrueRandom.GetRanom(40) + 40;
                if (TrueRandom.GetRanom(100) < 20)
                {
                    sonbase += TrueRandom.GetRanom(20);
                }
                //目标品性
                rpinxing = TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1;
                rpinxingname = rpinxing.ToString();

                // The member's own id (field 0) goes into position 9 of the spouse's field 2,
                // which links the spouse back to the partner.
                rGetSKillname = Mainload.Member_King[MemberKingIndex][0];

                rlikeindex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
                // Each attribute is rate × sonscount × 12 × multiplier × a factor of 0.60 to 0.99.
                // Rate 0.04, sonscount 20, multiplier 1 and factor 0.80 give 7.68.
                sonattrlist = new List<float>
                {
                    sonbuildlist[0] * sonscount * 12f * lifedatalist[0] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[1] * sonscount * 12f * lifedatalist[1] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[2] * sonscount * 12f * lifedatalist[2] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[3] * sonscount * 12f * lifedatalist[3] * ((TrueRandom.GetRanom(40) + 60) / 100f)
                };
                if (tede > 0)
                {
                    // The trait attribute drops its random rate and factor and uses a fixed 0.06
                    // rate with its multiplier: sonscount 20 and tedenum 35 give 0.06 × 20 × 12 ×
                    // 1.5 = 21.6.
                    sonattrlist[tede - 1] = 0.06f * sonscount * 12f * lifedatalist[tede - 1];
                }
                // Each attribute is capped at 100.
                if (sonattrlist[0] > 100f)
                {
                    sonattrlist[0] = 100f;
                }
                if (sonattrlist[1] > 100f)
                {
                    sonattrlist[1] = 100f;
                }
                if (sonattrlist[2] > 100f)
                {
                    sonattrlist[2] = 100f;
                }
                if (sonattrlist[3] > 100f)
                {
                    sonattrlist[3] = 100f;
                }

                // A spouse tied to a family is rerolled from that family's data. The name comes
                // from the family, and the trait, rates, sonhelp, sonage and attributes are all
                // replaced.
                if (ss != -100)
                {
                    jiejia_name = RandName.GetMemberNameShijia(spouseSex.ToString(), ss, -1);
                    // AllShijiaTeSeData is indexed by the family's field 6. Columns 1 to 4 are
                    // percent chances for each attribute, tried in order; the first that hits sets
                    // the trait, with a strength of at most that percentage.
                    for (int i = 1; i < 5; i++)
                    {
                        if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[ss][6])][i]))
                        {
                            tede = i;
                            tedenum = TrueRandom.GetRanom(int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[ss][6])][i])) + 1;
                            if (TrueRandom.GetRanom(100) < 15)
                            {
                                // 15 percent of hits push tedenum toward 100: adding GetRanom(100
                                // - tedenum) + 1 gives a value from tedenum + 1 to 100, so 30
                                // becomes 31 to 100.
                                tedenum = tedenum + TrueRandom.GetRanom(100 - tedenum) + 1;
                            }
                            break;
                        }
                    }
                    // This later 20 percent roll overrides whatever the family loop chose, with a
                    // strength of 1 to 50.
                    if (TrueRandom.GetRanom(100) < 20)
                    {
                        tede = TrueRandom.GetRanom(4) + 1;
                        tedenum = TrueRandom.GetRanom(50) + 1;
                    }
                    if (tede == 1)
                    {
                        lifedatalist[0] = 1 + tedenum / 70f;
                    }
                    else if (tede == 2)
                    {
                        lifedatalist[1] = 1 + tedenum / 70f;
                    }
                    else if (tede == 3)
                    {
                        lifedatalist[2] = 1 + tedenum / 70f;
                    }
                    else if (tede == 4)
                    {
                        lifedatalist[3] = 1 + tedenum / 70f;
                    }
                    // Every spouse tied to a family gets the flat 0.06 rate, so its attributes
                    // differ only by multiplier and random factor.
                    sonbuildlist = new List<float> { 0.06f, 0.06f, 0.06f, 0.06f };
                    sonhelp = (TrueRandom.GetRanom(30) + 40);
                    if (TrueRandom.GetRanom(100) < 15)
                    {
                        sonhelp += (TrueRandom.GetRanom(30));
                    }
                    // Keeps sonhelp above sonscount: with sonscount 45 and sonhelp 42, sonhelp
                    // becomes 46.
                    if (sonhelp <= sonscount)
                    {
                        sonhelp = sonscount + 1;
                    }

                    // sonage starts at 10 to 39. Column 0 of the family's data is the percent
                    // chance to raise it by GetRanom(100 - sonage) + 1, which never takes it past
                    // 100.
                    sonage = TrueRandom.GetRanom(30) + 10;
                    if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[ss][6])][0]))
                    {
                        sonage = sonage + TrueRandom.GetRanom(100 - sonage) + 1;
                    }

                    sonattrlist = new List<float>
                    {
                        sonbuildlist[0] * sonscount * 12f * lifedatalist[0] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                        sonbuildlist[1] * sonscount * 12f * lifedatalist[1] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                        sonbuildlist[2] * sonscount * 12f * lifedatalist[2] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                        sonbuildlist[3] * sonscount * 12f * lifedatalist[3] * ((TrueRandom.GetRanom(40) + 60) / 100f)
                    };
                    if (tede > 0)
                    {
                        sonattrlist[tede - 1] = 0.06f * sonscount * 12f * lifedatalist[tede - 1];
                    }
                    if (sonattrlist[0] > 100f)
                    {
                        sonattrlist[0] = 100f;
                    }
                    else if (sonattrlist[1] > 100f)
                    {
                        sonattrlist[1] = 100f;
                    }
                    else if (sonattrlist[2] > 100f)
                    {
                        sonattrlist[2] = 100f;
                    }
                    else if (sonattrlist[3] > 100f)
                    {
                        sonattrlist[3] = 100f;
                    }
                }

                // The remaining fields apply to both kinds of spouse. sonnum is 40 to 99. A 20
                // percent roll grants a skill whose id skips entry 0 of AllMemberSkilldata, at
                // level 1 to 5, with a 10 percent chance of up to 5 more levels.
                sonnum = TrueRandom.GetRanom(60) + 40;
                egg = "0";
                skillid = "0";
                skilllevel = "0";
                if (TrueRandom.GetRanom(100) < 20)
                {
                    skillid = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
                    skilllevel = (TrueRandom.GetRanom(5) + 1).ToString();
                    if (TrueRandom.GetRanom(100) < 10)
                    {
                        skilllevel = (int.Parse(skilllevel) + TrueRandom.GetRanom(6)).ToString();
                    }
                }
                // zhanli adds a value from sonage and trait strength to a bonus from the total of
                // the four attributes.
                zhanli = ShengYuInitGet(sonage, tedenum) + AutoAddShengYu(sonattrlist[0] + sonattrlist[1] + sonattrlist[2] + sonattrlist[3]);
                ss1 = "0";
                hpvalue = "100";
                // ss2 is sonscount scaled by 0.50 to 1.19 and rounded: 20 × 0.80 gives "16".
                ss2 = Mathf.RoundToInt(sonscount * ((TrueRandom.GetRanom(70) + 50) / 100f)).ToString();

                ss3 = GetShenfen_KingQuQin(MemberKingIndex, false);
                cost_bool = false;
                // cost_bool becomes true if any '|'-separated entry of the member's field 26 has
                // "0" or "1" before its first '@'. It is the first argument of MemberQu_Relaxinit.
                for (int allSK = 0; allSK < Mainload.Member_King[MemberKingIndex][26].Split('|').Length; allSK++)
                {
                    if (Mainload.Member_King[MemberKingIndex][26].Split('|')[allSK].Split('@')[0] == "0" || Mainload.Member_King[MemberKingIndex][26].Split('|')[allSK].Split('@')[0] == "1")
                    {
                        cost_bool = true;
                        break;
                    }
                }

                // The relation string comes from the partner's fields 4 to 7 and 18, position 8 of
                // field 2, and the spouse's attributes, sonage and pinxing. 1000000 is the same
                // amount that ShowID 1's fallback passes to CostKing_FromGuoKu.
                rvalue = MemberQu_Relaxinit(cost_bool, Mainload.Member_King[MemberKingIndex][4], Mainload.Member_King[MemberKingIndex][5],
                    Mainload.Member_King[MemberKingIndex][6], Mainload.Member_King[MemberKingIndex][7], Mainload.Member_King[MemberKingIndex][18],
                    Mainload.Member_King[MemberKingIndex][2].Split('|')[8], sonattrlist[0].ToString(), sonattrlist[1].ToString(),
                    sonattrlist[2].ToString(), sonattrlist[3].ToString(), sonage.ToString(),
                    rpinxingname, 1000000, 0);

                // The spouse record is positional. Field 0 is the id, 1 the portrait, 2 the '|'
                // string, 3 sonscount, 4 to 7 the attributes, 8 sonnum, 10 zhanli, 15 sonage, 16
                // hp, 17 ss2, 18 ss3, 20 the skill level and 21 rvalue. ShowID 1 reads field 21 of
                // the newest entry, so this order must not change.
                Mainload.Member_King_qu.Add(new List<string>
                {
                    ggg, text,
                    jiejia_name +
                    "|" + ss + "|" + tede + "|" + tedenum + "|" + spouseSex + "|" + sonhelp + "|" + skillid +
                    "|" + sonbase + "|" + rpinxingname + "|" + rGetSKillname + "|" + rlikeindex + "|null",
                    sonscount.ToString(),
                    sonattrlist[0].ToString(),
                    sonattrlist[1].ToString(),
                    sonattrlist[2].ToString(),
                    sonattrlist[3].ToString(),
                    sonnum.ToString(),
                    egg,
                    zhanli.ToString(),
                    ss1,
                    "0",
                    "-1",
                    "null",
                    sonage.ToString(),
                    hpvalue,
                    ss2,
                    ss3,
                    "0|0|0|0|0|0|0",
                    skilllevel,
                    rvalue,
                    "null",
                    "null",
                    "null",
                    "6",
                    "null"
                });
                // Marks the member in field 20. ShowID 1's fallback uses the same field, moving
                // "0" to "1" and several other codes to "3".
                Mainload.Member_King[MemberKingIndex][20] = "1";

                // Count - 1 points the story at the record just appended, so this call must come
                // after the Add.
                AddMemberStory(5, -2, Mainload.Member_King_qu.Count - 1, "-1", "null", "null");
                // One or two children are attempted. Each is younger than the member's field 3 by
                // OldFenjie[1] plus 0 to 7, and each later one by a further 1 to 4 per step. With
                // field 40, OldFenjie[1] 16 and a roll of 3, the first child gets 21.
                int otherchild = TrueRandom.GetRanom(2) + 1;
                int childage;
                for (int i = 0; i < otherchild; i++)
                {
                    childage = int.Parse(Mainload.Member_King[MemberKingIndex][3]) - (Mainload.OldFenjie[1] + TrueRandom.GetRanom(8)) - i * (TrueRandom.GetRanom(4) + 1);
                    // A child whose value is not positive is skipped. Each child created is linked
                    // to the member's id and the new spouse id ggg.
                    if (childage > 0)
                    {
                        New_MemberKing(childage, Mainload.Member_King[MemberKingIndex][0], ggg, "0");
                    }
                }
            }
        }
        else if (ShowID == 1)
        {//拉拢世家结婚
            // huoshalo blocks the alliance route when ShiJia_king[5] lists the chosen family as
            // "index@value" with a value below -20.
            bool huoshalo = false;
            int nowshijiaint = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            if (Mainload.ShiJia_king[5] != "null")
            {
                for (int i = 0; i < Mainload.ShiJia_king[5].Split('|').Length; i++)
                {
                    if (nowshijiaint + "" == (Mainload.ShiJia_king[5].Split('|')[i].Split('@')[0]) && float.Parse(Mainload.ShiJia_king[5].Split('|')[i].Split('@')[1]) < -20)
                    {
                        huoshalo = true;
                        break;
                    }
                }
            }
            // The alliance is tried 60 percent of the time unless blocked. If no candidate
            // qualifies, the method ends with no change, because the fallback is only the else of
            // this condition.
            if (!huoshalo && TrueRandom.GetRanom(100) < 60)
            {
                float tonum = 0;
                List<int> onlistmale = new List<int>();
                // Only every other member of the family is scanned, starting at 0 or 1 at random,
                // so a call considers only even or only odd positions.
                for (int i = TrueRandom.GetRanom(2); i < Mainload.Member_other[nowshijiaint].Count; i += 2)
                {
                    // A candidate needs field 3 from OldFenjie[1] up to 29, "0" in fields 21 and
                    // 16, a sex code different from the member's, and something other than "5"
                    // before the first '@' of field 9.
                    if (int.Parse(Mainload.Member_other[nowshijiaint][i][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[nowshijiaint][i][3]) < 30 &&
                        Mainload.Member_other[nowshijiaint][i][21] == "0" && Mainload.Member_other[nowshijiaint][i][2].Split('|')[4] != sex_King && Mainload.Member_other[nowshijiaint][i][16] == "0" &&
                        Mainload.Member_other[nowshijiaint][i][9].Split('|')[0].Split('@')[0] != "5")
                    {
                        onlistmale.Add(i);
                    }

                }
                if (onlistmale.Count > 0)
                {
                    int n = onlistmale[TrueRandom.GetRanom(onlistmale.Count)];
                    // text and jijijked are codes from the member's fields 9 and 10. Together with
                    // sex_King, they decide which side's spouse list receives the marriage.
                    text = Mainload.Member_King[MemberKingIndex][9].Split('|')[0].Split('@')[1];
                    jijijked = Mainload.Member_King[MemberKingIndex][10].Split('|')[0];
                    // With sex code "0" and neither code 4 nor 5, MemberMarry_act gets the other
                    // family first, and the result is read from the last entry of
                    // Member_Other_qu[nowshijiaint]. Otherwise the member comes first and the
                    // result is read from Member_King_qu.
                    if (sex_King == "0" && text != "5" && text != "4" && jijijked != "4")
                    {
                        MemberMarry_act(nowshijiaint, n, -2, MemberKingIndex, 0, "null", 0, false);

                        // The relation gain is 20 percent of ShijiaRelaxAdd_ForRelaxFuqi, applied
                        // to the first '|' part of field 20 of the newest spouse entry.
                        tonum = ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[nowshijiaint][(Mainload.Member_Other_qu[nowshijiaint].Count - 1)][20].Split('|')[0])) * 0.2f;

                        // The tip text is template 382 in language SetData[4]. @ and ^ become the
                        // two house names, $ the member's name and ~ the partner's name.
                        value = AllText.Text_JiaoHuJinDu[382][Mainload.SetData[4]].Replace("@", GetShijiaName(-2, false)).Replace("$", memberkingname)
                            .Replace("^", GetShijiaName(nowshijiaint, false)).Replace("~", Mainload.Member_other[nowshijiaint][n][2].Split('|')[0]);

                        // The second tip field starts with house@0@index@id for the family member,
                        // then after '|' gives the family index and the id of the newest spouse
                        // entry.
                        Mainload.Event_Tip.Add(new List<string>
                            {
                                "2",
                                nowshijiaint+"@0@"+(n)+"@"+Mainload.Member_other[nowshijiaint][n][0]+"|"+nowshijiaint+"@"+Mainload.Member_Other_qu[nowshijiaint][(Mainload.Member_Other_qu[nowshijiaint].Count - 1)][0],
                                value,
                                "0"
                            });
                    }
                    else
                    {
                        MemberMarry_act(-2, MemberKingIndex, nowshijiaint, n, 0, GetShenfen_KingQuQin(MemberKingIndex, false), 0, false);

                        // Reads field 21 of the newest Member_King_qu entry, the rvalue position
                        // in the record layout written above.
                        tonum = ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[(Mainload.Member_King_qu.Count - 1)][21].Split('|')[0])) * 0.2f;

                        value = AllText.Text_JiaoHuJinDu[382][Mainload.SetData[4]].Replace("@", GetShijiaName(-2, false)).Replace("$", memberkingname)
                            .Replace("^", GetShijiaName(nowshijiaint, false)).Replace("~", Mainload.Member_King_qu[(Mainload.Member_King_qu.Count - 1)][2].Split('|')[0]);

                        Mainload.Event_Tip.Add(new List<string>
                            {
                                "2",
                                "-2"+"@0@"+(MemberKingIndex)+"@"+
                                    Mainload.Member_King[MemberKingIndex][0]+"|"+nowshijiaint+"@"+Mainload.Member_King_qu[(Mainload.Member_King_qu.Count - 1)][0],
                                value,
                                "0"
                            });
                    }
                    // Both outcomes apply tonum to the relations between house -2 and that family.
                    // The return keeps the fallback below from also running.
                    RelaxChange_OnLyShiJia(-2, nowshijiaint, tonum);

                    return;
                }
            }
            else
            {
                // The fallback builds a spouse with no family (ss stays -100) in the same way as
                // ShowID 0's base case, then pays a cost at the end.
                ggg = "M" + Mainload.IdIndex[0];
                Mainload.IdIndex[0] += 1;
                text = Create_LiHuiID(0);
                ss = -100;
                spouseSex = 0;
                // The spouse gets code 1 when the member's code is "0", otherwise 0. The second
                // check reads the same field again.
                if (sex_King == "0")
                {
                    spouseSex = 1;
                }
                if (Mainload.Member_King[MemberKingIndex][2].Split('|')[4] == "0")
                {
                    spouseSex = 1;
                }
                jiejia_name = RandName.GetXing_Name(spouseSex.ToString());
                tede = 0;
                tedenum = 0;
                // Here the trait strength is 1 to 60.
                if (TrueRandom.GetRanom(100) < 20)
                {
                    tede = TrueRandom.GetRanom(4) + 1;
                    tedenum = TrueRandom.GetRanom(60) + 1;
                }
                lifedatalist = new List<float>() { 1f, 1f, 1f, 1f };
                if (tede == 1)
                {
                    lifedatalist[0] = 1 + tedenum / 70f;
                }
                else if (tede == 2)
                {
                    lifedatalist[1] = 1 + tedenum / 70f;
                }
                else if (tede == 3)
                {
                    lifedatalist[2] = 1 + tedenum / 70f;
                }
                else if (tede == 4)
                {
                    lifedatalist[3] = 1 + tedenum / 70f;
                }
                sonbuildlist = new List<float> { TrueRandom.GetRanom(5) / 100f + 0.02f, TrueRandom.GetRanom(3) / 100f + 0.01f, TrueRandom.GetRanom(3) / 100f + 0.01f, TrueRandom.GetRanom(50) / 100f + 0.02f };
                sonhelp = TrueRandom.GetRanom(40) + 40;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    sonhelp += TrueRandom.GetRanom(20);
                }
                // Here sonage is 40 to 79, with a 10 percent chance of up to 19 more, and does not
                // depend on sonscount.
                sonage = TrueRandom.GetRanom(40) + 40;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    sonage += TrueRandom.GetRanom(20);
                }
                sonbase = TrueRandom.GetRanom(40) + 40;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    sonbase += TrueRandom.GetRanom(20);
                }
                //目标品性
                rpinxing = TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1;
                rpinxingname = rpinxing.ToString();

                rGetSKillname = Mainload.Member_King[MemberKingIndex][0];

                rlikeindex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
                // sonscount is drawn after the other rolls but before the attributes, which need
                // it.
                sonscount = int.Parse(Mainload.Member_King[MemberKingIndex][3]) + (TrueRandom.GetRanom(7) - 3);
                sonattrlist = new List<float>
                {
                    sonbuildlist[0] * sonscount * 12f * lifedatalist[0] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[1] * sonscount * 12f * lifedatalist[1] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[2] * sonscount * 12f * lifedatalist[2] * ((TrueRandom.GetRanom(40) + 60) / 100f),
                    sonbuildlist[3] * sonscount * 12f * lifedatalist[3] * ((TrueRandom.GetRanom(40) + 60) / 100f)
                };
                if (tede > 0)
                {
                    sonattrlist[tede - 1] = 0.06f * sonscount * 12f * lifedatalist[tede - 1];
                }
                if (sonattrlist[0] > 100f)
                {
                    sonattrlist[0] = 100f;
                }
                if (sonattrlist[1] > 100f)
                {
                    sonattrlist[1] = 100f;
                }
                if (sonattrlist[2] > 100f)
                {
                    sonattrlist[2] = 100f;
                }
                if (sonattrlist[3] > 100f)
                {
                    sonattrlist[3] = 100f;
                }
                sonnum = TrueRandom.GetRanom(60) + 40;
                egg = "0";
                skillid = "0";
                skilllevel = "0";
                if (TrueRandom.GetRanom(100) < 20)
                {
                    skillid = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
                    skilllevel = (TrueRandom.GetRanom(5) + 1).ToString();
                    if (TrueRandom.GetRanom(100) < 10)
                    {
                        skilllevel = (int.Parse(skilllevel) + TrueRandom.GetRanom(6)).ToString();
                    }
                }

                zhanli = ShengYuInitGet(sonage, tedenum) + AutoAddShengYu(sonattrlist[0] + sonattrlist[1] + sonattrlist[2] + sonattrlist[3]);
                ss1 = "0";
                hpvalue = "100";
                // ss2 uses a factor of 0.80 to 1.19, so a sonscount of 20 gives 16 to 24.
                ss2 = Mathf.RoundToInt(sonscount * ((TrueRandom.GetRanom(40) + 80) / 100f)).ToString();

                ss3 = GetShenfen_KingQuQin(MemberKingIndex, false);
                cost_bool = false;
                for (int allSK = 0; allSK < Mainload.Member_King[MemberKingIndex][26].Split('|').Length; allSK++)
                {
                    if (Mainload.Member_King[MemberKingIndex][26].Split('|')[allSK].Split('@')[0] == "0" || Mainload.Member_King[MemberKingIndex][26].Split('|')[allSK].Split('@')[0] == "1")
                    {
                        cost_bool = true;
                        break;
                    }
                }

                rvalue = MemberQu_Relaxinit(cost_bool, Mainload.Member_King[MemberKingIndex][4], Mainload.Member_King[MemberKingIndex][5],
                    Mainload.Member_King[MemberKingIndex][6], Mainload.Member_King[MemberKingIndex][7], Mainload.Member_King[MemberKingIndex][18],
                    Mainload.Member_King[MemberKingIndex][2].Split('|')[8], sonattrlist[0].ToString(), sonattrlist[1].ToString(),
                    sonattrlist[2].ToString(), sonattrlist[3].ToString(), sonage.ToString(),
                    rpinxingname, 1000000, 0);

                Mainload.Member_King_qu.Add(new List<string>
                {
                    ggg, text,
                    jiejia_name +
                    "|" + ss + "|" + tede + "|" + tedenum + "|" + spouseSex + "|" + sonhelp + "|" + skillid +
                    "|" + sonbase + "|" + rpinxingname + "|" + rGetSKillname + "|" + rlikeindex + "|null",
                    sonscount.ToString(),
                    sonattrlist[0].ToString(),
                    sonattrlist[1].ToString(),
                    sonattrlist[2].ToString(),
                    sonattrlist[3].ToString(),
                    sonnum.ToString(),
                    egg,
                    zhanli.ToString(),
                    ss1,
                    "0",
                    "-1",
                    "null",
                    sonage.ToString(),
                    hpvalue,
                    ss2,
                    ss3,
                    "0|0|0|0|0|0|0",
                    skilllevel,
                    rvalue,
                    "null",
                    "null",
                    "null",
                    "6",
                    "null"
                });
                AddMemberStory(5, -2, Mainload.Member_King_qu.Count - 1, "-1", "null", "null");

                // Field 20 moves from "0" to "1", and from "2", "4", "5" or "6" to "3". Any other
                // value stays as it is.
                if (Mainload.Member_King[MemberKingIndex][20] == "0")
                {
                    Mainload.Member_King[MemberKingIndex][20] = "1";
                }
                else if (Mainload.Member_King[MemberKingIndex][20] == "2" || Mainload.Member_King[MemberKingIndex][20] == "4" ||
                    Mainload.Member_King[MemberKingIndex][20] == "5" || Mainload.Member_King[MemberKingIndex][20] == "6")
                {
                    Mainload.Member_King[MemberKingIndex][20] = "3";
                }
                // Calls CostKing_FromGuoKu with code 5 and 1000000, the amount also passed to
                // MemberQu_Relaxinit above.
                CostKing_FromGuoKu(5, 1000000);
            }
        }
    }

}
