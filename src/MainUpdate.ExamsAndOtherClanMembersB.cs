/*
 * Runs the monthly pass over other clans' members. KeJu_TimeUpdate stores this month's exam round
 * in KejuID. The MemberOther_UpdateB coroutine then walks one clan's list in Member_other, one
 * member per frame, parsing each record's numbered string fields, changing them and writing them
 * back as text. In month 1 of every year after the first, a member ages and may die of old age.
 * Every month, members still alive get buff-scaled growth, state timers, pregnancy and birth,
 * exams while KejuID is set, office events and marriage. After the last member, the coroutine
 * passes the same clan index to MemberOtherQu_UpdateB.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// The exam held this month (row of All_KeJuData), or -1 for none; the member updates below
    /// enter other clans' members in it.
    /// </summary>
    int KejuID = -1;

    /// <summary>
    /// At each month's tick: KejuID becomes the round of All_KeJuData held this month (field 4
    /// "interval|month|first year"; rounds 0-3 while field 0 of ZhengLing_Now[0] is "1", rounds
    /// 4-7 while field 1 is), else -1. A round that starts frees its places (KeJuTop) and is put to
    /// the player as the exam event (kind "3", the round in its data).
    /// </summary>
    void KeJu_TimeUpdate()
    {
        // Reset first so that a month matching no round leaves KejuID at -1, and the member walk
        // then skips the exam block.
        KejuID = -1;
        for (int i = 0; i < Mainload.All_KeJuData.Count; i++)
        {
            string[] time = Mainload.All_KeJuData[i][4].Split('|');
            // i / 4 picks the switch field for the round's group. The round is held when the month
            // equals time[1], the year is at least time[2], and the years since time[2] are a
            // multiple of time[0]. Example: interval 3, month 2, first year 1 matches month 2 of
            // years 1, 4, 7 and so on.
            if (Mainload.ZhengLing_Now[0].Split('|')[i / 4] == "1" && Mainload.Time_now[1] == int.Parse(time[1]) && Mainload.Time_now[0] >= int.Parse(time[2]) && (Mainload.Time_now[0] - int.Parse(time[2])) % int.Parse(time[0]) == 0)
            {
                KejuID = i;
                // One zeroed slot per '|' field of the round's field 2, so the new round starts
                // with every place unfilled.
                Mainload.KeJuTop = new List<int>(new int[Mainload.All_KeJuData[i][2].Split('|').Length]);
                Mainload.Event_now.Add(new List<string> { "3", i.ToString() });
                // Only the first matching round is used in a month.
                break;
            }
        }
    }

    /// <summary>
    /// 势家之内成员刷新
    /// </summary>
    IEnumerator MemberOther_UpdateB(int ShijiaIndex)
    {
        // An index past the end of Member_other does nothing and starts no follow-up coroutine.
        if (ShijiaIndex < Mainload.Member_other.Count)
        {
            for (int b = 0; b < Mainload.Member_other[ShijiaIndex].Count; b++)
            {
                bool DeadSign = false;
                // Time_now[0] > 1 keeps the yearly ageing out of the first year.
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)//一年一次随机属性变化
                {
                    // Field 3 is the age. Sub-field 5 of field 2 is the age limit, and reaching it
                    // ends the member's turn through Member_Other_Dead.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) >= int.Parse(Mainload.Member_other[ShijiaIndex][b][2].Split('|')[5]))//衰老死亡
                    {
                        DeadSign = true;
                        FormulaData.Member_Other_Dead(ShijiaIndex,b);
                        // Stepping b back makes the loop's increment land on index b again. If the
                        // dead member left the list, the member that moved into that slot is not
                        // skipped.
                        b--;
                    }
                    else
                    {
                        // Fields 19, 5 and 22 get their yearly change before the age goes up, so
                        // the age-based formulas see last year's age. Field 5 is only changed
                        // while it is above zero.
                        Mainload.Member_other[ShijiaIndex][b][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][b][19],FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][b][3])).ToString(), true);
                        if (float.Parse(Mainload.Member_other[ShijiaIndex][b][5]) > 0)
                        {
                            Mainload.Member_other[ShijiaIndex][b][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][b][5],FormulaData.WuliChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][b][3])).ToString(), true);
                        }
                        Mainload.Member_other[ShijiaIndex][b][22] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_other[ShijiaIndex][b][22],FormulaData.JiMouChangeYear(Mainload.Member_other[ShijiaIndex][b][29].Split('|')).ToString(), false);
                        Mainload.Member_other[ShijiaIndex][b][3] = (int.Parse(Mainload.Member_other[ShijiaIndex][b][3])+1).ToString();
                        // Happens only in the year the member reaches OldFenjie[1], and only if
                        // field 26 still holds a list. Clearing field 26 to "null" below stops it
                        // from happening again.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) == Mainload.OldFenjie[1] && TrueRandom.GetRanom(100) < 40 && Mainload.Member_other[ShijiaIndex][b][26] != "null")
                        {
                            string[] CiFu = Mainload.Member_other[ShijiaIndex][b][26].Split('|');
                            // Each entry of field 26 is "value@bound". A random entry's value
                            // replaces sub-field 6 of field 2, and its bound caps the new field
                            // 25.
                            string[] Fell = CiFu[TrueRandom.GetRanom(CiFu.Length)].Split('@');
                            string[] AAA = Mainload.Member_other[ShijiaIndex][b][2].Split('|');
                            // Field 2 is rebuilt from its ten sub-fields with only sub-field 6
                            // swapped.
                            Mainload.Member_other[ShijiaIndex][b][2] = AAA[0]+"|"+ AAA[1] + "|" + AAA[2] + "|" + AAA[3] + "|" + AAA[4] + "|" + AAA[5] + "|" + Fell[0] + "|" + AAA[7] + "|" + AAA[8] + "|" + AAA[9];
                            Mainload.Member_other[ShijiaIndex][b][25] = (TrueRandom.GetRanom(int.Parse(Fell[1]))+1).ToString();
                            Mainload.Member_other[ShijiaIndex][b][26] = "null";
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                // Adds GetRanom(10 - value) + 1 to field 25. With field 25 at 3,
                                // that is GetRanom(7) + 1.
                                Mainload.Member_other[ShijiaIndex][b][25] = (int.Parse(Mainload.Member_other[ShijiaIndex][b][25]) + (TrueRandom.GetRanom(10- int.Parse(Mainload.Member_other[ShijiaIndex][b][25]))+1)).ToString();
                            }
                        }
                    }
                }
                if (!DeadSign)
                {
                    float XinLi = 0, LiLiang = 0, MinJie = 0, MeiLi = 0;
                    int Intelligence = 0, Speed =0;
                    float ShengCHan = 0;
                    int Health = 0;
                    float ManagAdd = 1;
                    // Uses the first '|' entry of field 9, split on '@'. That entry must be kind
                    // "5" with a third part not "0", and sub-field 8 of field 2 must be 2, 4 or 5.
                    // Then a 2-in-100 roll adds buff 18.
                    if (Mainload.Member_other[ShijiaIndex][b][9].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_other[ShijiaIndex][b][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        if (Mainload.Member_other[ShijiaIndex][b][2].Split('|')[8] == "2"|| Mainload.Member_other[ShijiaIndex][b][2].Split('|')[8] == "4" || Mainload.Member_other[ShijiaIndex][b][2].Split('|')[8] == "5")
                        {
                            if (TrueRandom.GetRanom(100) < 2)
                            {
                                FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, b, 18);
                            }
                        }
                    }

                    #region 拥有Buff属性影响
                    if (Mainload.Member_other[ShijiaIndex][b][29] != "null")
                    {
                        string[] Buff_All = Mainload.Member_other[ShijiaIndex][b][29].Split('|');
                        string NewBuff_All = "null";
                        for (int c = 0; c < Buff_All.Length; c++)
                        {
                            string[] Buff_Use = Buff_All[c].Split('@');
                            if (Buff_Use[0] == "19")
                            {
                                // Buff 19 cuts every growth value computed below to 5% through
                                // ManagAdd.
                                ManagAdd = 0.05f;
                            }
                            // Each buff's id is a row of AllBuffData. Its columns 2 to 9 are
                            // summed into the eight locals, which feed growth, output, field 8,
                            // field 20 and AutoGuanNumUp.
                            XinLi += float.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][2]);
                            LiLiang += float.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][3]);
                            MinJie += float.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][4]);
                            MeiLi += float.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][5]);
                            Intelligence += int.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][6]);
                            Speed += int.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][7]);
                            ShengCHan += float.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][8]);
                            Health += int.Parse(Mainload.AllBuffData[int.Parse(Buff_Use[0])][9]);
                            // A duration of "-1" means the buff never runs out and is kept
                            // unchanged. A timed buff is kept only while its count is above 1. It
                            // is written back reduced by 1. For example, 5 is stored as 4, and 1
                            // is dropped.
                            if (Buff_Use[1] != "-1")
                            {
                                if (int.Parse(Buff_Use[1]) > 1)
                                {
                                    Buff_Use[1] = (int.Parse(Buff_Use[1]) - 1).ToString();
                                    if (NewBuff_All == "null")
                                    {
                                        NewBuff_All = Buff_Use[0] + "@" + Buff_Use[1];
                                    }
                                    else
                                    {
                                        NewBuff_All = NewBuff_All + "|" + Buff_Use[0] + "@" + Buff_Use[1];
                                    }
                                }
                            }
                            else
                            {
                                if (NewBuff_All == "null")
                                {
                                    NewBuff_All = Buff_All[c];
                                }
                                else
                                {
                                    NewBuff_All = NewBuff_All + "|" + Buff_All[c];
                                }
                            }
                        }
                        // If every timed buff ran out and none is permanent, the field goes back
                        // to "null".
                        Mainload.Member_other[ShijiaIndex][b][29] = NewBuff_All;
                    }
                    #endregion
                    // Health, the sum of buff column 9, is used only by this call.
                    AutoGuanNumUp(ShijiaIndex, b, Health);
                    string AllHave = Mainload.Member_other[ShijiaIndex][b][2].Split('|')[2];
                    float ZhongCheng = float.Parse(Mainload.Member_other[ShijiaIndex][b][2].Split('|')[3]);
                    // By default all four growth multipliers are field 31 divided by 100. Field
                    // 24's sub-fields 3 to 6 give the four base growth values.
                    List<float> ShiChang = new List<float>() { float.Parse(Mainload.Member_other[ShijiaIndex][b][31])/100, float.Parse(Mainload.Member_other[ShijiaIndex][b][31]) / 100, float.Parse(Mainload.Member_other[ShijiaIndex][b][31]) / 100, float.Parse(Mainload.Member_other[ShijiaIndex][b][31]) / 100 };
                    List<float> TryValue = new List<float>() { float.Parse(Mainload.Member_other[ShijiaIndex][b][24].Split('|')[3]), float.Parse(Mainload.Member_other[ShijiaIndex][b][24].Split('|')[4]), float.Parse(Mainload.Member_other[ShijiaIndex][b][24].Split('|')[5]), float.Parse(Mainload.Member_other[ShijiaIndex][b][24].Split('|')[6]) };
                    // Sub-field 2 of field 2 picks at most one of the four slots. That slot gets
                    // base 0.15 and multiplier 1 + ZhongCheng / 70 in place of the field 31
                    // values. Example: ZhongCheng 35 gives 1.5.
                    if (AllHave == "1")
                    {
                        ShiChang[0] = 1+(ZhongCheng / 70);
                        TryValue[0] = 0.15f;
                    }
                    else if (AllHave == "2")
                    {
                        ShiChang[1] = 1 + (ZhongCheng / 70);
                        TryValue[1] = 0.15f;
                    }
                    else if (AllHave == "3")
                    {
                        ShiChang[2] = 1 + (ZhongCheng / 70);
                        TryValue[2] = 0.15f;
                    }
                    else if (AllHave == "4")
                    {
                        ShiChang[3] = 1 + (ZhongCheng / 70);
                        TryValue[3] = 0.15f;
                    }
                    // The age factor falls linearly and is clamped at 0. Age 20 gives 1.0, age 35
                    // gives 0.5, and from age 50 on growth is zero.
                    float NianLinValue = (50- float.Parse(Mainload.Member_other[ShijiaIndex][b][3])) / 30;
                    if (NianLinValue < 0)
                    {
                        NianLinValue = 0;
                    }
                    // Random bonus from the clan's field 2 in ShiJia_Now, divided by 40, plus 1,
                    // capped at 1.5. A roll of 10 gives 1.25. A roll of 30 gives 1.75, which is
                    // cut to 1.5.
                    float Add = (TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]))/40f)+1;
                    if (Add > 1.5f)
                    {
                        Add = 1.5f;
                    }
                    // Growth = (base + buff) × multiplier × age factor × ManagAdd × bonus.
                    // Example: 0.15 base, no buff, multiplier 1.5, age factor 1, no buff 19, bonus
                    // 1.25 gives 0.28125.
                    List<float> All_ShuXing = new List<float>() { (TryValue[0] + XinLi) * ShiChang[0]* NianLinValue* ManagAdd * Add, (TryValue[1] + LiLiang) * ShiChang[1] * NianLinValue* ManagAdd * Add, (TryValue[2] + MinJie) * ShiChang[2] * NianLinValue* ManagAdd * Add, (TryValue[3] + MeiLi) * ShiChang[3] * NianLinValue* ManagAdd * Add };
                    Mainload.Member_other[ShijiaIndex][b][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][4],All_ShuXing[0].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][b][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][5], All_ShuXing[1].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][b][6] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][6], All_ShuXing[2].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][b][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][7], All_ShuXing[3].ToString(), true);
                    float ALLss = All_ShuXing[0] + All_ShuXing[1] + All_ShuXing[2] + All_ShuXing[3];
                    // Field 17 gains an amount derived from the four growth values together, plus
                    // the buffs' column 8 sum.
                    Mainload.Member_other[ShijiaIndex][b][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][17], (FormulaData.AutoAddShengYu(ALLss)+ ShengCHan).ToString(), true);
                    int NowInTelligence = TrueRandom.GetRanom(11) - 5;
                    Mainload.Member_other[ShijiaIndex][b][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][8], (NowInTelligence + Intelligence).ToString(), false);
                    // Field 24 also holds fixed monthly drifts: sub-field 0 for field 20,
                    // sub-field 1 for field 17 and sub-field 2 for field 8.
                    Mainload.Member_other[ShijiaIndex][b][20] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][20], (int.Parse(Mainload.Member_other[ShijiaIndex][b][24].Split('|')[0]) + Speed).ToString(), false);
                    Mainload.Member_other[ShijiaIndex][b][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][17], Mainload.Member_other[ShijiaIndex][b][24].Split('|')[1], true);
                    Mainload.Member_other[ShijiaIndex][b][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][b][8], Mainload.Member_other[ShijiaIndex][b][24].Split('|')[2], false);
                    // Field 20 must still be above zero after this month's changes. Otherwise the
                    // member dies in the else branch.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][b][20]) > 0)
                    {
                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 0,b);

                        // For members whose field 9 entry passes isAutoWaiChuWeiGuan, state 16 is
                        // left in month 1 and entered in any other month from state 0.
                        if (FormulaData.isAutoWaiChuWeiGuan(Mainload.Member_other[ShijiaIndex][b][9].Split('|')[0].Split('@')))
                        {
                            if (Mainload.Time_now[1] == 1)
                            {
                                if (Mainload.Member_other[ShijiaIndex][b][16] == "16")
                                {
                                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, b);
                                }
                            }
                            else
                            {
                                if (Mainload.Member_other[ShijiaIndex][b][16] == "0")
                                {
                                    FormulaData.MemberDataChangeForState(16, 1, ShijiaIndex, 0, b);
                                }
                            }
                        }
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][b][18]) > 0)
                        {
                            // Field 18 is a countdown, lowered each month by column 3 of the
                            // current state's row in AllMemberState. Example: 5 with a step of 2
                            // goes 3, 1, -1.
                            Mainload.Member_other[ShijiaIndex][b][18] = (int.Parse(Mainload.Member_other[ShijiaIndex][b][18]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][b][16])][3])).ToString();
                        }
                        // Once the countdown is at or below zero, any state other than "0" goes
                        // back to "0". This includes a countdown that was already zero.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][b][18]) <= 0 && Mainload.Member_other[ShijiaIndex][b][16] != "0")
                        {
                            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, b);
                        }
                        // Field 12 is the pregnancy counter, with "-1" meaning none. Only
                        // sub-field 4 "0", age of at least OldFenjie[1] and state 0 or 16 allow a
                        // roll against Rand_HuaiYun.
                        if (Mainload.Member_other[ShijiaIndex][b][12] == "-1" && Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4] == "0")//怀孕判定
                        {
                            if (int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) >= Mainload.OldFenjie[1])
                            {
                                if (Mainload.Member_other[ShijiaIndex][b][16] == "0" || Mainload.Member_other[ShijiaIndex][b][16] == "16")
                                {
                                    if (TrueRandom.GetRanom(100)< FormulaData.Rand_HuaiYun(ShijiaIndex, 0, b, true))
                                    {
                                        Mainload.Member_other[ShijiaIndex][b][12] = "10";
                                    }
                                }
                            }
                        }
                        // A counter set to 10 this month is lowered to 9 in the same pass. If
                        // nothing ends it, it reaches 0 nine months later, and the birth check
                        // below runs in that same pass.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][b][12]) > 0)//怀孕判定
                        {
                            // The chance to end the pregnancy is 40 minus field 20. With field 20
                            // at 30, the roll must be below 10.
                            if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_other[ShijiaIndex][b][20]))
                            {
                                Mainload.Member_other[ShijiaIndex][b][12] = "-1";
                            }
                            else
                            {
                                Mainload.Member_other[ShijiaIndex][b][12] = (int.Parse(Mainload.Member_other[ShijiaIndex][b][12]) - 1).ToString();
                            }
                            //非女性清除
                            if (int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) < Mainload.OldFenjie[1]|| Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4]=="1")
                            {
                                Mainload.Member_other[ShijiaIndex][b][12] = "-1";
                            }
                        }
                        if (Mainload.Member_other[ShijiaIndex][b][12] == "0")//生产事件判定
                        {
                            // With field 20 at 15, this branch needs GetRanom(15) below 10. Half
                            // the time a child is added and field 20 is set to 0, so the check
                            // below then kills the member. Otherwise field 20 loses GetRanom(20) +
                            // 40.
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_other[ShijiaIndex][b][20])) < 10)
                            {
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][b][0], "null", "0", false);
                                    Mainload.Member_other[ShijiaIndex][b][20] = "0";
                                }
                                else
                                {
                                    Mainload.Member_other[ShijiaIndex][b][20] = (int.Parse(Mainload.Member_other[ShijiaIndex][b][20]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }
                                Mainload.Member_other[ShijiaIndex][b][12] = "-1";
                            }
                            else
                            {
                                Mainload.Member_other[ShijiaIndex][b][12] = "-1";
                                // A normal birth adds the child through New_MemberOther with this
                                // member's field 0. Every path clears field 12 to "-1".
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][b][0], "null", "0", false);
                            }
                        }
                        //状态判定
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][b][20]) <= 0)
                        {
                            FormulaData.Member_Other_Dead(ShijiaIndex, b);
                            b--;
                        }
                        else
                        {
                            #region 科举事务判定
                            // Needs a round this month, sub-field 4 of field 2 equal to "1", and
                            // field 10's text found inside the round's field 0.
                            if (KejuID >= 0 && Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4] == "1" && Mainload.All_KeJuData[KejuID][0].Contains(Mainload.Member_other[ShijiaIndex][b][10]))
                            {
                                // By operator precedence, round 4 accepts ages from OldFenjie[0]
                                // and any round accepts ages from OldFenjie[1]. Round 0 also has
                                // its own OldFenjie[0] clause.
                                if ((KejuID == 0 && int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) >= Mainload.OldFenjie[0]) || ((KejuID == 4 && int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) >= Mainload.OldFenjie[0] || int.Parse(Mainload.Member_other[ShijiaIndex][b][3]) >= Mainload.OldFenjie[1])))
                                {
                                    // A negative field 17 keeps the member out of the exam.
                                    if (float.Parse(Mainload.Member_other[ShijiaIndex][b][17]) >= 0)
                                    {
                                        FormulaData.KeJu_Result(KejuID, b, ShijiaIndex, false, false);
                                    }
                                }
                            }
                            #endregion
                            #region 官场事物判定
                            // Office events run every month for each member still alive at this
                            // point.
                            CreateMemberEvent.CreatEvent_TanHeBaMian_Our(ShijiaIndex, b);
                            CreateMemberEvent.CreatEvent_LiHuLiGuan(ShijiaIndex, b);
                            #endregion
                            int NianLing = int.Parse(Mainload.Member_other[ShijiaIndex][b][3]);
                            if (NianLing >= Mainload.OldFenjie[1])
                            {
                                //婚配判定
                                if (Mainload.Member_other[ShijiaIndex][b][16] == "0" || Mainload.Member_other[ShijiaIndex][b][16] == "16")
                                {
                                    // Field 21 chooses the mode passed to IsMarryAuto: "0" gives
                                    // mode 1, "2", "4", "5" and "6" give mode 2, and "1" and "3"
                                    // give mode 3 when isCanNaQie allows. All three modes call
                                    // Marry_MemberOther the same way.
                                    if (Mainload.Member_other[ShijiaIndex][b][21] == "0" && Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4] == "1" && FormulaData.IsMarryAuto(NianLing, 1))
                                    {
                                        FormulaData.Marry_MemberOther(1, ShijiaIndex, b,false);
                                    }
                                    else
                                    {
                                        if ((Mainload.Member_other[ShijiaIndex][b][21] == "2" || Mainload.Member_other[ShijiaIndex][b][21] == "4" || Mainload.Member_other[ShijiaIndex][b][21] == "5" || Mainload.Member_other[ShijiaIndex][b][21] == "6") && Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4] == "1" && FormulaData.IsMarryAuto(NianLing, 2))
                                        {
                                            FormulaData.Marry_MemberOther(1, ShijiaIndex, b, false);
                                        }
                                        else if ((Mainload.Member_other[ShijiaIndex][b][21] == "1" || Mainload.Member_other[ShijiaIndex][b][21] == "3") && FormulaData.isCanNaQie(ShijiaIndex,b) && Mainload.Member_other[ShijiaIndex][b][2].Split('|')[4] == "1" && FormulaData.IsMarryAuto(NianLing, 3))
                                        {
                                            FormulaData.Marry_MemberOther(1, ShijiaIndex, b, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        FormulaData.Member_Other_Dead(ShijiaIndex, b);
                        b--;
                    }
                }
                // Runs once b reaches the last index, counting from the list's current length
                // after any deaths. The coroutine then hands the same clan index to
                // MemberOtherQu_UpdateB.
                if (b >= Mainload.Member_other[ShijiaIndex].Count - 1)
                {
                    StopCoroutine("MemberOther_UpdateB");
                    StartCoroutine("MemberOtherQu_UpdateB", ShijiaIndex);
                }
                // Yields one frame per member so a large clan is spread across frames.
                yield return null;
            }
        }
    }
}
