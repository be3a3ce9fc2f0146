/*
 * Advances each member of one other clan, held as a list of string records in
 * Mainload.Member_other[ShijiaIndex], by one member per frame as a Unity coroutine. On the tick
 * where Mainload.Time_now[1] is 1 (after the first year), it first ages the member, applies the
 * yearly stat drift, or removes them once their age limit is reached. On every tick it then totals
 * active buffs, grows the four attributes, updates state, pregnancy and field 20, and runs the
 * exam, event and marriage hooks. Fields are strings with '|' and '@' sub-parts, so values are
 * parsed and written back in place. After the last member it hands off to the
 * MemberOtherQu_UpdateC coroutine for the same clan.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
using Steamworks;
using System;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Started by name, so the StopCoroutine call by the same name can end it; it yields once per
    /// member, so a large clan is spread over many frames.
    /// </summary>
    IEnumerator MemberOther_UpdateC(int ShijiaIndex)
    {
        // An out-of-range clan index makes the coroutine end at once, with no handoff to
        // MemberOtherQu_UpdateC.
        if (ShijiaIndex < Mainload.Member_other.Count)
        {
            // Count is read on each pass because members can be removed inside the loop, and every
            // removal is paired with i-- so the member that shifts into slot i is not skipped.
            for (int i = 0; i < Mainload.Member_other[ShijiaIndex].Count; i++)
            {
                // Set only when the yearly age check removes the member, so the per-tick update
                // below is skipped for that slot.
                bool isBreak = false;
                // Yearly step: it runs only when Time_now[1] is 1 and Time_now[0] is above 1.
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
                {
                    // Field 3 is the age and segment 5 of field 2 is the limit it is compared
                    // with; reaching the limit removes the member before any growth.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= int.Parse(Mainload.Member_other[ShijiaIndex][i][2].Split('|')[5]))
                    {
                        isBreak = true;
                        FormulaData.Member_Other_Dead(ShijiaIndex, i);
                        // Steps back so the next pass revisits the same index, which now holds the
                        // following member.
                        i--;
                    }
                    else
                    {
                        // Field 19 drifts by an age-based amount from MeiLiChangeYear, using the
                        // age before this year's increment.
                        Mainload.Member_other[ShijiaIndex][i][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][i][19], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][i][3])).ToString(), true);

                        // Only a positive field 5 gets the yearly change, so a zero or negative
                        // value stays as it is.
                        if (float.Parse(Mainload.Member_other[ShijiaIndex][i][5]) > 0)
                        {
                            Mainload.Member_other[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][i][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][i][3])).ToString(), true);
                        }
                        // Field 22 changes by an amount that JiMouChangeYear derives from the
                        // current buff list in field 29.
                        Mainload.Member_other[ShijiaIndex][i][22] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][i][22], FormulaData.JiMouChangeYear(Mainload.Member_other[ShijiaIndex][i][29].Split('|')).ToString(), false);
                        // The age goes up here, so every later check in this pass sees the new
                        // age.
                        Mainload.Member_other[ShijiaIndex][i][3] = (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) + 1).ToString();
                        // Fires only in the year the new age equals OldFenjie[1], with a 40
                        // percent roll, and only if field 26 still holds a list; clearing field 26
                        // below keeps it from firing again.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) == Mainload.OldFenjie[1] && TrueRandom.GetRanom(100) < 40 && Mainload.Member_other[ShijiaIndex][i][26] != "null")
                        {
                            string[] sk = Mainload.Member_other[ShijiaIndex][i][26].Split('|');
                            // Picks one random '|' entry of field 26 and splits it into a value
                            // and an upper bound, e.g. "7@4" gives "7" and "4".
                            string[] sk2 = sk[TrueRandom.GetRanom(sk.Length)].Split('@');

                            string[] sk3 = Mainload.Member_other[ShijiaIndex][i][2].Split('|');
                            // Rebuilds field 2 with segment 6 replaced by the picked value; the
                            // other nine segments are copied unchanged, so field 2 must have at
                            // least ten segments.
                            Mainload.Member_other[ShijiaIndex][i][2] = sk3[0] + "|" + sk3[1] + "|" + sk3[2] + "|" + sk3[3] + "|" + sk3[4] + "|" + sk3[5] + "|" + sk2[0] + "|" + sk3[7] + "|" + sk3[8] + "|" + sk3[9];

                            // Field 25 becomes GetRanom of the entry's bound plus one, e.g. a
                            // bound of 4 passed to GetRanom.
                            Mainload.Member_other[ShijiaIndex][i][25] = (TrueRandom.GetRanom(int.Parse(sk2[1])) + 1).ToString();
                            // Marks the list as used, so this one-time roll cannot repeat.
                            Mainload.Member_other[ShijiaIndex][i][26] = "null";

                            // A further 20 percent roll raises field 25 again, by GetRanom(10 -
                            // current) + 1.
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                Mainload.Member_other[ShijiaIndex][i][25] = (int.Parse(Mainload.Member_other[ShijiaIndex][i][25]) + (TrueRandom.GetRanom(10 - int.Parse(Mainload.Member_other[ShijiaIndex][i][25])) + 1)).ToString();
                            }
                        }
                    }
                }

                // Per-tick update for a member who was not removed by the yearly check.
                if (!isBreak)
                {
                    float SkillAdd1 = 0;
                    float SkillAdd2 = 0;
                    float SkillAdd3 = 0;
                    float SkillAdd4 = 0;
                    int TianPei = 0;
                    int Shengyu = 0;
                    float ShoufaAdd = 0;
                    int MMM = 0;
                    // Multiplier for all attribute growth; buff id 19 cuts it to 0.05, otherwise
                    // it stays 1.
                    float JuQingZhiXia_X = 1;

                    // Reads the first '|' entry of field 9 split by '@'; when its first part is
                    // "5" and its third is not "0", and field 2 segment 8 is 2, 4 or 5, a 2
                    // percent roll adds buff 18.
                    if (Mainload.Member_other[ShijiaIndex][i][9].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_other[ShijiaIndex][i][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        if (Mainload.Member_other[ShijiaIndex][i][2].Split('|')[8] == "2" || Mainload.Member_other[ShijiaIndex][i][2].Split('|')[8] == "4" || Mainload.Member_other[ShijiaIndex][i][2].Split('|')[8]=="5")
                        {
                            if (TrueRandom.GetRanom(100) < 2)
                            {
                                FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, i, 18);
                            }
                        }
                    }



                    // Field 29 holds active buffs as "id@turns" joined by '|', or "null"; each id
                    // indexes a row of Mainload.AllBuffData whose columns 2 to 9 are summed into
                    // the locals above.
                    if (Mainload.Member_other[ShijiaIndex][i][29] != "null")
                    {
                        string[] k = Mainload.Member_other[ShijiaIndex][i][29].Split('|');
                        string k2 = "null";
                        for (int k3 = 0; k3 < k.Length; k3++)
                        {
                            string[] k4 = k[k3].Split('@');
                            // Buff 19 only lowers the growth multiplier; its row columns are still
                            // added like any other buff.
                            if (k4[0] == "19")
                            {
                                JuQingZhiXia_X = 0.05f;
                            }
                            // The buff id must be a valid row of AllBuffData, and each column must
                            // parse as a number.
                            SkillAdd1 += float.Parse(Mainload.AllBuffData[int.Parse(k4[0])][2]);
                            SkillAdd2 += float.Parse(Mainload.AllBuffData[int.Parse(k4[0])][3]);
                            SkillAdd3 += float.Parse(Mainload.AllBuffData[int.Parse(k4[0])][4]);
                            SkillAdd4 += float.Parse(Mainload.AllBuffData[int.Parse(k4[0])][5]);
                            TianPei += int.Parse(Mainload.AllBuffData[int.Parse(k4[0])][6]);
                            MMM += int.Parse(Mainload.AllBuffData[int.Parse(k4[0])][7]);
                            ShoufaAdd += float.Parse(Mainload.AllBuffData[int.Parse(k4[0])][8]);
                            Shengyu += int.Parse(Mainload.AllBuffData[int.Parse(k4[0])][9]);
                            // Turns of -1 mean the buff is kept unchanged; otherwise a count above
                            // 1 is lowered by one and kept, and a count of 1 or less is dropped
                            // after adding to this tick. For example "3@2|19@-1|7@1" becomes
                            // "3@1|19@-1".
                            if (k4[1] != "-1")
                            {
                                if (int.Parse(k4[1]) > 1)
                                {
                                    k4[1] = (int.Parse(k4[1]) - 1).ToString();
                                    if (k2 == "null")
                                    {
                                        k2 = k4[0] + "@" + k4[1];
                                    }
                                    else
                                    {
                                        k2 += "|" + k4[0] + "@" + k4[1];
                                    }
                                }
                            }
                            else
                            {
                                if (k2 == "null")
                                {
                                    k2 = k[k3];
                                }
                                else
                                {
                                    k2 += "|" + k[k3];
                                }
                            }
                        }
                        // If every buff expired, k2 is still "null", so the field returns to the
                        // empty marker.
                        Mainload.Member_other[ShijiaIndex][i][29] = k2;
                    }

                    // Passes the summed buff column 9 on to AutoGuanNumUp.
                    AutoGuanNumUp(ShijiaIndex, i, Shengyu);

                    string JuQing_Shuxing = Mainload.Member_other[ShijiaIndex][i][2].Split('|')[2];
                    float JuQing_Zhishu = float.Parse(Mainload.Member_other[ShijiaIndex][i][2].Split('|')[3]);

                    // Field 31 divided by 100 is the default growth rate for all four attributes,
                    // e.g. 80 gives 0.8.
                    List<float> JuQing_BeiLv = new List<float>()
                    {
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][31])/100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][31])/100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][31])/100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][31])/100
                    };

                    // Segments 3 to 6 of field 24 are the default base gains for the four
                    // attributes.
                    List<float> JuQing_Jichu = new List<float>()
                    {
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][24].Split('|')[3]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][24].Split('|')[4]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][24].Split('|')[5]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][i][24].Split('|')[6])
                    };

                    // Segment 2 of field 2 picks one attribute, "1" to "4". That attribute's rate
                    // becomes 1 + segment 3 / 70 and its base becomes 0.15, e.g. a segment 3 of 35
                    // gives a rate of 1.5. Any other value leaves all four at their defaults.
                    if (JuQing_Shuxing == "1")
                    {
                        JuQing_BeiLv[0] = 1 + JuQing_Zhishu / 70;
                        JuQing_Jichu[0] = 0.15f;
                    }
                    else if (JuQing_Shuxing == "2")
                    {
                        JuQing_BeiLv[1] = 1 + JuQing_Zhishu / 70;
                        JuQing_Jichu[1] = 0.15f;
                    }
                    else if (JuQing_Shuxing == "3")
                    {
                        JuQing_BeiLv[2] = 1 + JuQing_Zhishu / 70;
                        JuQing_Jichu[2] = 0.15f;
                    }
                    else if (JuQing_Shuxing == "4")
                    {
                        JuQing_BeiLv[3] = 1 + JuQing_Zhishu / 70;
                        JuQing_Jichu[3] = 0.15f;
                    }


                    // Growth falls with age: age 20 gives 1, age 35 gives 0.5, and age 50 or older
                    // is clamped to 0, so no attribute growth. Young ages go above 1, e.g. age 5
                    // gives 1.5.
                    float AgeX = (50 - float.Parse(Mainload.Member_other[ShijiaIndex][i][3])) / 30;
                    if (AgeX < 0)
                    {
                        AgeX = 0;
                    }

                    // A random roll bounded by field 2 of the clan's ShiJia_Now row, divided by 40
                    // plus 1 and capped at 1.5. A roll of 10 gives 1.25, and any roll of 20 or
                    // more gives the cap.
                    float KaiLi_X = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) / 40f + 1;
                    if (KaiLi_X > 1.5f)
                    {
                        KaiLi_X = 1.5f;
                    }

                    // Each attribute gain is (base + buff column) × rate × age factor × buff-19
                    // multiplier × clan factor.
                    List<float> AddInfo = new List<float>()
                    {
                        (JuQing_Jichu[0] + SkillAdd1) * JuQing_BeiLv[0] * AgeX*JuQingZhiXia_X*KaiLi_X,
                         (JuQing_Jichu[1] + SkillAdd2) * JuQing_BeiLv[1]*AgeX*JuQingZhiXia_X * KaiLi_X,
                         (JuQing_Jichu[2] + SkillAdd3) * JuQing_BeiLv[2]*AgeX*JuQingZhiXia_X * KaiLi_X,
                         (JuQing_Jichu[3] + SkillAdd4) * JuQing_BeiLv[3]*AgeX * JuQingZhiXia_X * KaiLi_X,
                    };

                    // The four gains are added in order to fields 4 to 7 through YiBaiNumChange.
                    Mainload.Member_other[ShijiaIndex][i][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][4], AddInfo[0].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][5], AddInfo[1].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][i][6] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][6], AddInfo[2].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][i][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][7], AddInfo[3].ToString(), true);

                    // The total of the four gains is passed to AutoAddShengYu, and buff column 8
                    // is added on top, before the result goes into field 17.
                    float AddGoal = AddInfo[0] + AddInfo[1] + AddInfo[2] + AddInfo[3];
                    Mainload.Member_other[ShijiaIndex][i][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][17], (FormulaData.AutoAddShengYu(AddGoal) + ShoufaAdd).ToString(), true);


                    // Field 8 moves by a random offset from GetRanom(11) - 5 plus the summed buff
                    // column 6.
                    int TianPeiAdd = TrueRandom.GetRanom(11) - 5;
                    Mainload.Member_other[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][8], (TianPeiAdd + TianPei).ToString(), false);
                    // Field 20 moves by field 24 segment 0 plus buff column 7. Because of this,
                    // buffs and segment 0 can push it to zero or below.
                    Mainload.Member_other[ShijiaIndex][i][20] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][20], (int.Parse(Mainload.Member_other[ShijiaIndex][i][24].Split('|')[0]) + MMM).ToString(), false);
                    // Field 17 and field 8 then also take field 24 segments 1 and 2 as fixed
                    // per-tick changes.
                    Mainload.Member_other[ShijiaIndex][i][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][17], Mainload.Member_other[ShijiaIndex][i][24].Split('|')[1], true);
                    Mainload.Member_other[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][i][8], Mainload.Member_other[ShijiaIndex][i][24].Split('|')[2], false);
                    // A member whose field 20 is zero or below skips all of this and is removed in
                    // the else branch.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][i][20]) > 0)
                    {
                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 0, i);

                        // Members passing isAutoWaiChuWeiGuan switch state: on Time_now[1] 1 state
                        // 16 returns to 0, and in any other month state 0 becomes 16.
                        if (FormulaData.isAutoWaiChuWeiGuan(Mainload.Member_other[ShijiaIndex][i][9].Split('|')[0].Split('@')))
                        {
                            if (Mainload.Time_now[1] == 1)
                            {
                                if (Mainload.Member_other[ShijiaIndex][i][16] == "16")
                                {
                                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, i);
                                }
                            }
                            else
                            {
                                if (Mainload.Member_other[ShijiaIndex][i][16] == "0")
                                {
                                    FormulaData.MemberDataChangeForState(16, 1, ShijiaIndex, 0, i);
                                }
                            }
                        }



                        // Field 18 is a countdown for the current state in field 16; each tick it
                        // drops by column 3 of that state's AllMemberState row, and at zero or
                        // below a state other than 0 is reset to 0.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][i][18]) > 0)
                        {
                            Mainload.Member_other[ShijiaIndex][i][18] = (int.Parse(Mainload.Member_other[ShijiaIndex][i][18]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][i][16])][3])).ToString();
                        }
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][i][18]) <= 0 && Mainload.Member_other[ShijiaIndex][i][16] != "0")
                        {
                            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, i);
                        }






                        // Field 12 of -1 means not pregnant, and field 2 segment 4 must be "0" and
                        // the age at least OldFenjie[1].
                        if (Mainload.Member_other[ShijiaIndex][i][12] == "-1" && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1])
                        {
                            if (Mainload.Member_other[ShijiaIndex][i][16] == "0" || Mainload.Member_other[ShijiaIndex][i][16] == "16")//判断太太是否外出
                            {
                                // The chance out of 100 comes from Rand_HuaiYun.
                                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 0, i, true))//判断概率是否怀孕
                                {
                                    // Pregnancy starts at 10, but the block below lowers it in the
                                    // same tick, so it is 9 after this pass.
                                    Mainload.Member_other[ShijiaIndex][i][12] = "10";                                }
                            }
                        }


                        // Each tick a pregnancy ends with a chance of 40 minus field 20 out of
                        // 100; a field 20 of 40 or more makes that threshold zero or negative.
                        // Otherwise the count drops by one, and it also ends if the age or segment
                        // 4 no longer qualify.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][i][12]) > 0)
                        {
                            if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_other[ShijiaIndex][i][20]))
                            {
                                Mainload.Member_other[ShijiaIndex][i][12] = "-1";
                            }
                            else
                            {
                                Mainload.Member_other[ShijiaIndex][i][12] = (int.Parse(Mainload.Member_other[ShijiaIndex][i][12]) - 1).ToString();
                            }
                            if (int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) < Mainload.OldFenjie[1] || Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "1")
                            {
                                Mainload.Member_other[ShijiaIndex][i][12] = "-1";
                            }
                        }


                        // A count that reached 0 this tick means birth.
                        if (Mainload.Member_other[ShijiaIndex][i][12] == "0")
                        {
                            // When GetRanom over field 20 is below 10, the outcome is risky: half
                            // the time a child is created and field 20 becomes 0, so the check
                            // below removes the mother in this same pass; the other half no child
                            // is created and field 20 loses 40 plus GetRanom(20). A low field 20
                            // makes this branch more likely.
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_other[ShijiaIndex][i][20])) < 10)
                            {
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][i][0], "null", "0", false);
                                    Mainload.Member_other[ShijiaIndex][i][20] = "0";
                                }
                                else
                                {
                                    Mainload.Member_other[ShijiaIndex][i][20] = (int.Parse(Mainload.Member_other[ShijiaIndex][i][20]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }
                                Mainload.Member_other[ShijiaIndex][i][12] = "-1";
                            }
                            else
                            {
                                // Otherwise the birth is uneventful and the child record is
                                // created with the mother's field 0 as its link.
                                Mainload.Member_other[ShijiaIndex][i][12] = "-1";
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][i][0], "null", "0", false);
                            }
                        }


                        // Field 20 at zero or below, from buffs, segment 0 or a birth, removes the
                        // member here, and i-- again keeps the next member from being skipped.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][i][20]) <= 0)
                        {
                            FormulaData.Member_Other_Dead(ShijiaIndex, i);
                            i--;
                        }
                        else
                        {

                            //科举
                            if (KejuID >= 0 && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "1")
                            {
                                // Exam entry needs a running exam (KejuID of 0 or more), segment 4
                                // "1", and field 10 contained in column 0 of that exam's
                                // All_KeJuData row.
                                if (Mainload.All_KeJuData[KejuID][0].Contains(Mainload.Member_other[ShijiaIndex][i][10]))
                                {
                                    // By operator precedence this reads: exam 0 or 4 with age at
                                    // least OldFenjie[0], or any exam with age at least
                                    // OldFenjie[1]. A negative field 17 then blocks the result.
                                    if (KejuID == 0 && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[0] ||
                                        KejuID == 4 && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[0] || int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1])
                                    {
                                        if (float.Parse(Mainload.Member_other[ShijiaIndex][i][17]) >= 0)
                                        {
                                            FormulaData.KeJu_Result(KejuID, i, ShijiaIndex, false, false);
                                        }
                                    }
                                }
                            }


                            // Both event hooks run for every surviving member on every tick.
                            CreateMemberEvent.CreatEvent_TanHeBaMian_Our(ShijiaIndex, i);
                            CreateMemberEvent.CreatEvent_LiHuLiGuan(ShijiaIndex, i);


                            //成员成年后生成配偶

                            int isNaQie_Age = int.Parse(Mainload.Member_other[ShijiaIndex][i][3]);

                            // Marriage is checked only for adults at OldFenjie[1] or older whose
                            // state is 0 or 16, and every branch also needs segment 4 "1".
                            if (isNaQie_Age >= Mainload.OldFenjie[1] && (Mainload.Member_other[ShijiaIndex][i][16] == "0" || Mainload.Member_other[ShijiaIndex][i][16] == "16"))
                            {
                                // Field 21 chooses the IsMarryAuto mode: "0" uses mode 1; "2",
                                // "4", "5" or "6" use mode 2; "1" or "3" use mode 3 and also need
                                // isCanNaQie. Every mode calls Marry_MemberOther in the same way.
                                if (Mainload.Member_other[ShijiaIndex][i][21] == "0" && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "1" && FormulaData.IsMarryAuto(isNaQie_Age, 1))
                                {
                                    FormulaData.Marry_MemberOther(1, ShijiaIndex, i, false);
                                }
                                else if ((Mainload.Member_other[ShijiaIndex][i][21] == "2" || Mainload.Member_other[ShijiaIndex][i][21] == "4" || Mainload.Member_other[ShijiaIndex][i][21] == "5" ||
                                    Mainload.Member_other[ShijiaIndex][i][21] == "6") && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "1")
                                {
                                    if (FormulaData.IsMarryAuto(isNaQie_Age, 2))
                                    {
                                        FormulaData.Marry_MemberOther(1, ShijiaIndex, i, false);
                                    }
                                }
                                else if ((Mainload.Member_other[ShijiaIndex][i][21] == "1" || Mainload.Member_other[ShijiaIndex][i][21] == "3") &&
                                    FormulaData.isCanNaQie(ShijiaIndex, i) && Mainload.Member_other[ShijiaIndex][i][2].Split('|')[4] == "1" && FormulaData.IsMarryAuto(isNaQie_Age, 3))
                                {
                                    FormulaData.Marry_MemberOther(1, ShijiaIndex, i, false);
                                }
                            }
                        }


                    }
                    else
                    {
                        FormulaData.Member_Other_Dead(ShijiaIndex, i);
                        i--;
                    }
                }
                // Reached also after a removal, since i-- can make i equal Count - 1. When the
                // last member is removed, i becomes -1 and Count 0, which still passes, so the
                // handoff always happens once the end is reached.
                if (i >= Mainload.Member_other[ShijiaIndex].Count-1)
                {
                    // Stops this coroutine by name and starts the next stage for the same clan.
                    // The loop then ends on its own after the yield, since i moves past Count.
                    StopCoroutine("MemberOther_UpdateC");
                    StartCoroutine("MemberOtherQu_UpdateC", ShijiaIndex);
                }

                // One member per frame keeps a large clan from stalling a single frame.
                yield return null;
            }
        }
    }
}
