/*
 * Runs the per-pass update of every record in Mainload.Member_King as a coroutine that handles one
 * record per frame, reading and rewriting each record's string fields by index. For each record it
 * checks lifespan on a year change, ages it and adjusts several stats, applies and counts down the
 * buff entries in field 26, and applies growth to fields 4 to 7. It then runs the health, field 11
 * countdown, removal, position and marriage steps through FormulaData, FormuAct and
 * CreateMemberEvent. Flags and a candidate list gathered over the pass are acted on when the loop
 * reaches the last index, which also hands over to the Update_Member_king_Qu coroutine and charges
 * CostKing_FromGuoKu.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Read only in the field 9 "6@5@0@-1@-1" branch near the end of each record, where a false
    /// value lets FormuAct.AutoFengHuangHou run; nothing in this file assigns it.
    /// </summary>
    private bool isHaveHuangHou;
    /// <summary>
    /// isYearChange gates the lifespan check, the yearly stat changes and the age increment; the
    /// rest of the per-record work runs on every pass. With an empty Member_King the loop body
    /// never runs, so no end-of-pass events are queued, no follow-up coroutine starts and nothing
    /// is charged.
    /// </summary>
    IEnumerator Update_Member_king(bool isYearChange)
    {
        bool isHaveTaizi = false;
        bool isHaveHD = false;
        // Indices of records with code "6@4@0@-1@-1" that passed the age and field 10 checks this
        // pass; one of them is drawn at the end if isHaveTaizi stayed false.
        List<int> CanLi_TaiZi_MemberIndex = new List<int>();
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            bool isSiwang = false;
            // Field 9 holds '|'-separated entries whose first entry is an '@'-separated code; the
            // whole first entry is compared as one string.
            if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
            {
                isHaveHD = true;
                // Field 3 is read as the age; OldFenjie[1] is the age threshold that is reused
                // below for the field 11 and marriage checks.
                if (int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1])
                    FormulaData.KingHD_DownYourClan(float.Parse(Mainload.Member_King[i][14]));
                FormuAct.XunXingUpdata_King(Mainload.Member_King[i][0], i);
            }
            if (isYearChange)
            {
                // 皇帝寿命
                if (int.Parse(Mainload.Member_King[i][3]) >= int.Parse(Mainload.Member_King[i][2].Split('|')[5]))
                {
                    // isSiwang skips all the remaining per-record work for this pass, including
                    // the buff countdown and growth.
                    isSiwang = true;
                    // For any second '@' part other than "5", i is stepped back so that the next
                    // iteration reads the same index again; for "5" the loop advances as usual.
                    // The same pattern follows every Member_King_Dead call and some of the
                    // marriage calls below.
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5")
                    {
                        FormulaData.Member_King_Dead(i);
                        i--;
                    }
                    else
                    {
                        FormulaData.Member_King_Dead(i);
                    }
                }
                else
                {
                    // Field 18 is passed an age-based amount from MeiLiChangeYear and is clamped
                    // at zero a few lines later, after field 21 has been updated.
                    Mainload.Member_King[i][18] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King[i][18], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_King[i][3])).ToString(), true);
                    // 物理里程
                    if (float.Parse(Mainload.Member_King[i][5]) > 0)
                    {
                        // Only a positive field 5 gets the yearly age change, and the result is
                        // clamped so it never ends below "0"; a field 5 of exactly 0 is left
                        // untouched here.
                        Mainload.Member_King[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King[i][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_King[i][3])).ToString(), true);
                        if (float.Parse(Mainload.Member_King[i][5]) < 0)
                        {
                            Mainload.Member_King[i][5] = "0";
                        }
                    }
                    // Field 21's yearly change depends on the buff list in field 26 as it stands
                    // before this pass counts the buffs down.
                    Mainload.Member_King[i][21] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King[i][21], FormulaData.JiMouChangeYear(Mainload.Member_King[i][26].Split('|')).ToString(), false);
                    if (int.Parse(Mainload.Member_King[i][18]) < 0)
                    {
                        Mainload.Member_King[i][18] = "0";
                    }
                    // Age goes up after the three stat changes, so those changes used the old age,
                    // while the growth rate further down reads the new age.
                    Mainload.Member_King[i][3] = (int.Parse(Mainload.Member_King[i][3]) + 1).ToString();
                    // Because this is an equality test, the block fires only in the single pass
                    // where the age reaches OldFenjie[1], and not in later years.
                    if (int.Parse(Mainload.Member_King[i][3]) == Mainload.OldFenjie[1])
                    {
                        // Field 24 is a '|'-list of "value@limit" pairs. One pair is picked at
                        // random, its value replaces part 6 of field 2, and field 24 becomes
                        // "null" so the draw cannot happen again.
                        if (TrueRandom.GetRanom(100) < 40 && Mainload.Member_King[i][24] != "null")
                        {
                            string[] tm = Mainload.Member_King[i][24].Split('|');
                            string[] nm = tm[TrueRandom.GetRanom(tm.Length)].Split('@');
                            string[] sm = Mainload.Member_King[i][2].Split('|');
                            // Field 2 is rebuilt from its first ten parts with part 6 swapped, so
                            // it needs at least ten parts, and any part after index 9 is dropped.
                            Mainload.Member_King[i][2] = sm[0] + "|" + sm[1] + "|" + sm[2] + "|" + sm[3] + "|" + sm[4] + "|" + sm[5] + "|" + nm[0] + "|" + sm[7] + "|" + sm[8] + "|" + sm[9];
                            // Field 23 becomes GetRanom of the pair's limit plus one; for example,
                            // a limit of 5 gives GetRanom(5) + 1.
                            Mainload.Member_King[i][23] = (TrueRandom.GetRanom(int.Parse(nm[1])) + 1).ToString();
                            Mainload.Member_King[i][24] = "null";
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                // The bonus is GetRanom(10 - field 23) + 1, added on top of the
                                // value just set.
                                Mainload.Member_King[i][23] = (int.Parse(Mainload.Member_King[i][23]) + (TrueRandom.GetRanom(10 - int.Parse(Mainload.Member_King[i][23])) + 1)).ToString();
                            }
                        }
                    }
                }
            }
            // Reached by every record that did not hit its lifespan this pass, whether or not
            // isYearChange is set.
            if (!isSiwang)
            {
                // 体制相关功法
                float DaHuaiDan = 0;
                float SanKuangShi = 0;
                float JingTieRen = 0;
                float JiXieRen = 0;
                int LiLiangYinXiao = 0;
                int PinDeYinXiao = 0;
                float ShouChengPer = 0;
                // dRate multiplies all four growth values; a buff id 19 anywhere in field 26 drops
                // it to 0.05, and several id 19 entries do not stack.
                float dRate = 1;
                if (Mainload.Member_King[i][26] != "null")
                {
                    //一次体制功法发挥
                    string[] BufInfo2 = Mainload.Member_King[i][26].Split('|');
                    string Newbuf = "null";
                    for (int ji = 0; ji < BufInfo2.Length; ji++)
                    {
                        string[] tInfo = BufInfo2[ji].Split('@');
                        if (tInfo[0] == "19")
                            dRate = 0.05f;
                        // Every listed buff adds its columns 2 to 8 of AllBuffData, including
                        // entries whose counter expires in this same pass.
                        DaHuaiDan += float.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][2]);
                        SanKuangShi += float.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][3]);
                        JingTieRen += float.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][4]);
                        JiXieRen += float.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][5]);
                        LiLiangYinXiao += int.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][6]);
                        PinDeYinXiao += int.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][7]);
                        ShouChengPer += float.Parse(Mainload.AllBuffData[int.Parse(tInfo[0])][8]);
                        //积时积年积代
                        if (tInfo[1] != "-1")
                        {
                            // A counter of "-1" keeps the entry unchanged, a counter above 1 is
                            // decremented and kept, and a counter of 1 or less is dropped.
                            // Example: "3@2|19@-1|5@1" becomes "3@1|19@-1".
                            if (int.Parse(tInfo[1]) > 1)
                            {
                                tInfo[1] = (int.Parse(tInfo[1]) - 1).ToString();
                                if (Newbuf == "null")
                                {
                                    Newbuf = tInfo[0] + "@" + tInfo[1];
                                }
                                else
                                {
                                    Newbuf = Newbuf + "|" + tInfo[0] + "@" + tInfo[1];
                                }
                            }
                        }
                        else
                        {
                            if (Newbuf == "null")
                            {
                                Newbuf = BufInfo2[ji];
                            }
                            else
                            {
                                Newbuf = Newbuf + "|" + BufInfo2[ji];
                            }
                        }
                    }
                    // If every entry expired, field 26 is written back as "null", which the check
                    // above then treats as having no buffs.
                    Mainload.Member_King[i][26] = Newbuf;
                }
                //属性算法
                string Jb = Mainload.Member_King[i][2].Split('|')[2];
                // Part 2 of field 2 (Jb) selects which of the four growth channels gets the boost
                // below, and part 3 scales that boost.
                float ShuXingZhongCheng = float.Parse(Mainload.Member_King[i][2].Split('|')[3]);
                // All four multipliers start as field 27 divided by 100; for example, "80" gives
                // 0.8 each.
                List<float> KingTr = new List<float>() { float.Parse(Mainload.Member_King[i][27]) / 100, float.Parse(Mainload.Member_King[i][27]) / 100, float.Parse(Mainload.Member_King[i][27]) / 100, float.Parse(Mainload.Member_King[i][27]) / 100 };
                // The base growth per channel comes from parts 3 to 6 of field 22.
                List<float> Tcheng = new List<float>() { float.Parse(Mainload.Member_King[i][22].Split('|')[3]), float.Parse(Mainload.Member_King[i][22].Split('|')[4]), float.Parse(Mainload.Member_King[i][22].Split('|')[5]), float.Parse(Mainload.Member_King[i][22].Split('|')[6]) };
                //性格,师徒
                if (Mainload.Member_King[i][9].Split('|')[0] == "6@4@0@-1@-1" || Mainload.Member_King[i][9].Split('|')[0] == "6@4@1@-1@-1" || Mainload.Member_King[i][9].Split('|')[0] == "6@3@0@-1@-1")
                {
                    // For these three codes, parts 0 to 3 of field 30 are added to the base. A
                    // field 29 of "-2|null" triggers KingTeacher_AutoGet, while a field 29
                    // starting with "-1" triggers RelaxChangeShiJia instead.
                    Tcheng = new List<float>() { float.Parse(Mainload.Member_King[i][22].Split('|')[3]) + float.Parse(Mainload.Member_King[i][30].Split('|')[0]), float.Parse(Mainload.Member_King[i][22].Split('|')[4]) + float.Parse(Mainload.Member_King[i][30].Split('|')[1]), float.Parse(Mainload.Member_King[i][22].Split('|')[5]) + float.Parse(Mainload.Member_King[i][30].Split('|')[2]), float.Parse(Mainload.Member_King[i][22].Split('|')[6]) + float.Parse(Mainload.Member_King[i][30].Split('|')[3]) };
                    if (Mainload.Member_King[i][29] == "-2|null")
                    {
                        FormuAct.KingTeacher_AutoGet(i);
                    }
                    else
                    {
                        if (Mainload.Member_King[i][29].Split('|')[0] == "-1")
                        {
                            FormulaData.RelaxChangeShiJia(i,0.025f, -2, 0);
                        }
                    }
                }
                // For Jb "1" to "4", the matching channel's multiplier becomes 1 + part3/70 and
                // its base is fixed at 0.15, which replaces the field 22 and field 30 values; any
                // other Jb leaves all four channels as they are. Example: a part 3 of 35 gives
                // 1.5.
                if (Jb == "1")
                {
                    KingTr[0] = 1 + (ShuXingZhongCheng / 70);
                    Tcheng[0] = 0.15f;
                }
                else if (Jb == "2")
                {
                    KingTr[1] = 1 + (ShuXingZhongCheng / 70);
                    Tcheng[1] = 0.15f;
                }
                else if (Jb == "3")
                {
                    KingTr[2] = 1 + (ShuXingZhongCheng / 70);
                    Tcheng[2] = 0.15f;
                }
                else if (Jb == "4")
                {
                    KingTr[3] = 1 + (ShuXingZhongCheng / 70);
                    Tcheng[3] = 0.15f;
                }
                //增龄减能
                float curJnRate = (50 - float.Parse(Mainload.Member_King[i][3])) / 30;
                if (curJnRate < 0)
                {
                    curJnRate = 0f;
                }
                // Each channel's value is (base + matching buff sum) * multiplier * dRate * rate.
                // Example: a base of 0.15, no buff, a multiplier of 1.5, a dRate of 1 and age 35
                // give 0.15 * 1.5 * 1 * 0.5 = 0.1125.
                List<float> curChanL = new List<float>() { (Tcheng[0] + DaHuaiDan) * KingTr[0] * dRate * curJnRate, (Tcheng[1] + SanKuangShi) * KingTr[1] * dRate * curJnRate, (Tcheng[2] + JingTieRen) * KingTr[2] * dRate * curJnRate, (Tcheng[3] + JiXieRen) * KingTr[3] * dRate * curJnRate };
                Mainload.Member_King[i][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][4], curChanL[0].ToString(), true);
                Mainload.Member_King[i][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][5], curChanL[1].ToString(), true);
                Mainload.Member_King[i][6] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][6], curChanL[2].ToString(), true);
                Mainload.Member_King[i][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][7], curChanL[3].ToString(), true);
                float m = curChanL[0] + curChanL[1] + curChanL[2] + curChanL[3];
                // Field 16 is passed AutoAddShengYu of the summed growth plus the buff column 8
                // total.
                Mainload.Member_King[i][16] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][16], (FormulaData.AutoAddShengYu(m) + ShouChengPer).ToString(), true);
                // Field 8 is passed GetRanom(11) - 5 plus the buff column 6 total.
                int randValue = TrueRandom.GetRanom(11) - 5;
                Mainload.Member_King[i][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][8], (randValue + LiLiangYinXiao).ToString(), false);
                // A GetRanom(10) roll below 1 passes "1" to field 19, before the buff column 7
                // total and part 0 of field 22 are also applied.
                if (TrueRandom.GetRanom(10) < 1)
                {
                    Mainload.Member_King[i][19] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][19], "1", false);
                }
                if (PinDeYinXiao != 0)
                {
                    Mainload.Member_King[i][19] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][19], PinDeYinXiao.ToString(), false);
                }
                //对象德性影响
                Mainload.Member_King[i][19] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][19], Mainload.Member_King[i][22].Split('|')[0], false);
                //对象寿命影响
                Mainload.Member_King[i][16] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][16], Mainload.Member_King[i][22].Split('|')[1], true);
                // Parts 0, 1 and 2 of field 22 are applied on every pass to fields 19, 16 and 8
                // respectively.
                Mainload.Member_King[i][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][8], Mainload.Member_King[i][22].Split('|')[2], false);
                // Field 19 decides whether the record stays. Zero or below goes to
                // Member_King_Dead in the final else branch, without running the events, the field
                // 11 steps or the marriage steps.
                if (int.Parse(Mainload.Member_King[i][19]) > 0)
                {
                    CreateMemberEvent.CreatEvent_King(0, i);
                    CreateMemberEvent.AutoUpdateMemberEvent(-2, 0, i);
                    //生病减少
                    if (int.Parse(Mainload.Member_King[i][17]) > 0)
                    {
                        // Field 17 counts down by column 3 of AllMemberState for the state index
                        // held in field 15; once it reaches zero or below while the state is
                        // nonzero, MemberDataChangeForState runs.
                        Mainload.Member_King[i][17] = (int.Parse(Mainload.Member_King[i][17]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King[i][15])][3])).ToString();
                    }
                    if (int.Parse(Mainload.Member_King[i][17]) <= 0 && Mainload.Member_King[i][15] != "0")
                    {
                        FormulaData.MemberDataChangeForState(0, 1, -2, 0, i);
                    }
                    // A field 11 of "-1" means no countdown is running. A new one can start only
                    // when part 4 of field 2 is "0", the age is at least OldFenjie[1] and the
                    // state is "0" or "16", with a chance taken from Rand_HuaiYun.
                    if (Mainload.Member_King[i][11] == "-1" && Mainload.Member_King[i][2].Split('|')[4] == "0" && int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1])
                    {
                        if (Mainload.Member_King[i][15] == "0" || Mainload.Member_King[i][15] == "16")
                        {
                            if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(-2, 0, i, true))
                            {
                                // Once set to 10, the countdown is processed right away in the
                                // block below within the same pass.
                                Mainload.Member_King[i][11] = "10";
                            }
                        }
                    }
                    // On each pass, a running countdown is cancelled when GetRanom(100) is below
                    // 40 minus field 19, and is decremented otherwise. It is also cancelled
                    // outright when the age is below OldFenjie[1] or part 4 of field 2 is "1".
                    if (int.Parse(Mainload.Member_King[i][11]) > 0)
                    {
                        if (TrueRandom.GetRanom(100) < (40 - int.Parse(Mainload.Member_King[i][19])))
                        {
                            Mainload.Member_King[i][11] = "-1";
                        }
                        else
                        {
                            Mainload.Member_King[i][11] = (int.Parse(Mainload.Member_King[i][11]) - 1).ToString();
                        }
                        if (int.Parse(Mainload.Member_King[i][3]) < Mainload.OldFenjie[1] || Mainload.Member_King[i][2].Split('|')[4] == "1")
                        {
                            Mainload.Member_King[i][11] = "-1";
                        }
                    }
                    // At zero the countdown ends, and field 11 is reset to "-1" on every path.
                    if (Mainload.Member_King[i][11] == "0")
                    {
                        // A roll of GetRanom(field 19) below 10 leads to the branch that either
                        // zeroes or lowers field 19; otherwise New_MemberKing runs and field 19 is
                        // left as it is.
                        if (TrueRandom.GetRanom(int.Parse(Mainload.Member_King[i][19])) < 10)
                        {
                            if (TrueRandom.GetRanom(100) < 50)
                            {
                                FormulaData.New_MemberKing(1, Mainload.Member_King[i][0], "null", "0");
                                // Zeroing field 19 sends this record into Member_King_Dead in the
                                // check just below, within the same pass.
                                Mainload.Member_King[i][19] = "0";
                            }
                            else
                            {
                                // The other outcome lowers field 19 by GetRanom(20) + 40, which
                                // can also take it to zero or below.
                                Mainload.Member_King[i][19] = (int.Parse(Mainload.Member_King[i][19]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                            }
                            Mainload.Member_King[i][11] = "-1";
                        }
                        else
                        {
                            Mainload.Member_King[i][11] = "-1";
                            FormulaData.New_MemberKing(1, Mainload.Member_King[i][0], "null", "0");
                        }
                    }
                    // Uses the same index-step rule as the lifespan branch.
                    if (int.Parse(Mainload.Member_King[i][19]) <= 0)
                    {
                        if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5")
                        {
                            FormulaData.Member_King_Dead(i);
                            i--;
                        }
                        else
                        {
                            FormulaData.Member_King_Dead(i);
                        }
                    }
                    else
                    {
                        int Jjnge = int.Parse(Mainload.Member_King[i][3]);
                        // At most one of these three code checks applies to a record, tested in
                        // this order.
                        if (Mainload.Member_King[i][9].Split('|')[0] == "6@4@1@-1@-1")
                        {
                            isHaveTaizi = true;
                        }
                        // 可立太子盘点
                        else if (Mainload.Member_King[i][9].Split('|')[0] == "6@4@0@-1@-1" && int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[0])
                        {
                            // Records whose field 10 starts with "4" never become candidates.
                            if (Mainload.Member_King[i][10].Split('|')[0] != "4")
                            {
                                CanLi_TaiZi_MemberIndex.Add(i);
                            }
                        }
                        // 立后
                        else if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1" && !isHaveHuangHou && Jjnge >= Mainload.OldFenjie[1])
                        {
                            FormuAct.AutoFengHuangHou(Mainload.Member_King[i][0], i);
                        }
                        // SheZheng_KingMember runs for every surviving record whose field 28 is
                        // not "6".
                        if (Mainload.Member_King[i][28] != "6")
                            FormuAct.SheZheng_KingMember(0, i);
                        // The marriage steps require an age of at least OldFenjie[1] and a field
                        // 15 state of "0".
                        if (Jjnge >= Mainload.OldFenjie[1] && Mainload.Member_King[i][15] == "0")
                        {
                            float.Parse(Mainload.ShiJia_king[2]);
                            int.Parse(Mainload.FamilyData[2]);
                            TrueRandom.GetRanom(Mainload.Fudi_now.Count);
                            // Records with code part "6" are excluded from all the marriage steps.
                            if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "6")
                            {
                                //成婚
                                if (Mainload.Member_King[i][20] == "0" && FormulaData.IsMarryAuto(Jjnge, 1))
                                {
                                    // Only this combination steps i back after
                                    // Marry_Member_King_Other; the other calls let the loop
                                    // advance normally.
                                    if (Mainload.Member_King[i][2].Split('|')[4] == "0" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "4" && Mainload.Member_King[i][10].Split('|')[0] != "4")
                                    {
                                        FormulaData.Marry_Member_King_Other(1, i);
                                        i--;
                                    }
                                    else
                                    {
                                        FormulaData.Marry_Member_King_Other(1, i);
                                    }
                                }
                                else
                                {
                                    // Field 20 values "2", "5" and "6" use IsMarryAuto mode 2 with
                                    // the same index-step rule; "1" and "3" use mode 4 and marry
                                    // only when part 4 of field 2 is "1".
                                    if (Mainload.Member_King[i][20] == "2" || Mainload.Member_King[i][20] == "5" || Mainload.Member_King[i][20] == "6")
                                    {
                                        if (FormulaData.IsMarryAuto(Jjnge, 2))
                                        {
                                            if (Mainload.Member_King[i][2].Split('|')[4] == "0" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "4" && Mainload.Member_King[i][10].Split('|')[0] != "4")
                                            {
                                                FormulaData.Marry_Member_King_Other(1, i);
                                                i--;
                                            }
                                            else
                                            {
                                                FormulaData.Marry_Member_King_Other(1, i);
                                            }
                                        }
                                    }
                                    else if ((Mainload.Member_King[i][20] == "1" || Mainload.Member_King[i][20] == "3") && (FormulaData.IsMarryAuto(Jjnge, 4)))
                                    {
                                        if (Mainload.Member_King[i][2].Split('|')[4] == "1")
                                            FormulaData.Marry_Member_King_Other(1, i);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] != "5")
                    {
                        FormulaData.Member_King_Dead(i);
                        i--;
                    }
                    else
                    {
                        FormulaData.Member_King_Dead(i);
                    }
                }
            }
            // Runs once per pass when i reaches the last index, after that record's own update.
            if (i >= Mainload.Member_King.Count - 1)
            {
                // 无太子 5%的概率补充一次
                if (!isHaveTaizi)
                {
                    // When isHaveTaizi is false, a GetRanom(100) roll below 5 tries to fill the
                    // "6@4@1@-1@-1" code from the candidate list.
                    if (TrueRandom.GetRanom(100) < 5)
                    {
                        int c = -1;
                        if (CanLi_TaiZi_MemberIndex.Count > 0)
                        {
                            int cc = CanLi_TaiZi_MemberIndex[TrueRandom.GetRanom(CanLi_TaiZi_MemberIndex.Count)];
                            // The saved index is read again and must still hold code
                            // "6@4@0@-1@-1"; otherwise c stays -1 and nothing more happens in this
                            // block.
                            if (Mainload.Member_King[cc][9].Split('|')[0] == "6@4@0@-1@-1")
                            {
                                c = cc;
                            }
                        }

                        if (c >= 0)
                        {
                            int dd = -1;
                            // The scan of Member_now starts at the offset GetRanom(3) and steps by
                            // three, so only every third record is checked; the first whose field
                            // 12 code starts with "5", "6", "1" is taken.
                            for (int j = TrueRandom.GetRanom(3); j < Mainload.Member_now.Count; j += 3)
                            {
                                if (Mainload.Member_now[j][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[j][12].Split('|')[0].Split('@')[1] == "6" && Mainload.Member_now[j][12].Split('|')[0].Split('@')[2] == "1")
                                {
                                    dd = j;
                                    break;
                                }
                            }

                            if (dd >= 0)
                            {
                                // If event 81's id is in ZuZhangJueCeID_now, the event is resolved
                                // at once; otherwise it is queued in Event_now.
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[81][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(81, -1, 0, -1, -1, 0, dd, "28@52@0@0");
                                }
                                else
                                {
                                    Mainload.Event_now.Add(new List<string> { "20", "81|0|-1@0@" + Mainload.Member_now[dd][0] + "|28@52@0@0|0" });
                                }
                            }
                            // 没有太子,替补,开局可能性不大
                            else
                            {
                                // With no Member_now match, candidate c takes the code directly:
                                // FanWang_Rem runs, field 9 is overwritten (dropping its other
                                // entries), event 105 is queued and CostKing_FromGuoKu(3, 2000000)
                                // is charged.
                                FormulaData.FanWang_Rem(c);
                                Mainload.Member_King[c][9] = "6@4@1@-1@-1|0";
                                Mainload.Event_now.Add(new List<string> { "20", "105|0|-2@0@" + Mainload.Member_King[c][0] + "|null|0" });
                                FormulaData.CostKing_FromGuoKu(3, 2000000);
                            }
                        }
                    }
                }
                // 无后妃 必须补足
                if (!isHaveHD)
                {
                    // Queued on every pass in which no record carried the code "6@5@0@-1@-1".
                    Mainload.Event_now.Add(new List<string> { "9", "nullABC" });
                }
                // 把没有执行的代码转移到协程队列中去
                StopCoroutine("Update_Member_king");
                // The string overload of StopCoroutine only stops coroutines that were started by
                // name; the follow-up coroutine receives the same isYearChange flag.
                StartCoroutine("Update_Member_king_Qu", isYearChange);
                // The charge scales with the record count after this pass; for example, 12 records
                // give 1,200,000.
                FormulaData.CostKing_FromGuoKu(0, Mainload.Member_King.Count * 100000);
            }
            // Yields once per iteration, so a pass over N records spans at least N frames.
            yield return null;
        }
    }
}
