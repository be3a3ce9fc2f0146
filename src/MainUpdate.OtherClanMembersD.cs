/*
 * Advances each entry of Mainload.Member_other[ShijiaIndex] by one update, handling one entry per
 * frame as a Unity coroutine that yields after each. Each pass may apply the yearly step: death at
 * the age limit, stat changes, aging and a one-time pick from field 26. It then folds the timed
 * buffs in field 29 into growth of fields 4 to 7 and into changes to fields 8, 17 and 20. Entries
 * whose field 20 stays above zero go on through state timers, pregnancy and birth, the KejuID
 * exam, events and automatic marriage; the rest go to FormulaData.Member_Other_Dead. All state
 * lives in Mainload's string fields, parsed and rewritten in place, and reaching the last entry
 * hands over to MemberOtherQu_UpdateD with the same ShijiaIndex.
 */
using System.Collections;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// The StopCoroutine("MemberOther_UpdateD") call at the end only affects runs of this method
    /// that were started through the string overload of StartCoroutine.
    /// </summary>
    private IEnumerator MemberOther_UpdateD(int ShijiaIndex)
    {
        // An index past the end of Member_other, or an empty list at a valid index, ends the
        // coroutine at once without starting MemberOtherQu_UpdateD.
        if (ShijiaIndex < Mainload.Member_other.Count)
        {
            int j = 0;
            // The bound is re-read on every pass, so a change in the list's size during a pass
            // moves the stopping point.
            while (j < Mainload.Member_other[ShijiaIndex].Count)
            {
                // Only the yearly age-limit death sets this flag; the later deaths driven by field
                // 20 step j back but leave it false.
                bool isDead = false;

                // 年龄 / 死亡相关
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
                {
                    // The yearly step runs only when Time_now[1] is 1 and Time_now[0] is above 1.
                    // An entry dies when field 3 has reached slot 5 of field 2; for example, field
                    // 3 = 60 with slot 5 = 60 dies, while 59 ages to 60 instead.
                    int problemnum = int.Parse(Mainload.Member_other[ShijiaIndex][j][3]);
                    if (problemnum >= int.Parse(Mainload.Member_other[ShijiaIndex][j][2].Split('|')[5]))
                    {
                        isDead = true;
                        FormulaData.Member_Other_Dead(ShijiaIndex, j);
                        // Stepping j back makes the j++ at the bottom of the loop revisit the same
                        // index.
                        j--;
                    }
                    else
                    {
                        // The yearly changes to fields 19 and 5 are computed from field 3 before
                        // it is incremented below, so they use last year's value.
                        Mainload.Member_other[ShijiaIndex][j][19] =
                            FormulaData.YiBaiNumChange_Zheng(
                                Mainload.Member_other[ShijiaIndex][j][19],
                                FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][j][3])).ToString(),
                                true);

                        // Field 5 only gets its yearly change while it is above zero, but the
                        // growth step below still adds addNum[1] to it either way.
                        if (float.Parse(Mainload.Member_other[ShijiaIndex][j][5]) > 0)
                        {
                            Mainload.Member_other[ShijiaIndex][j][5] =
                                FormulaData.YiBaiNumChange_Zheng(
                                    Mainload.Member_other[ShijiaIndex][j][5],
                                    FormulaData.WuliChangeYear(int.Parse(Mainload.Member_other[ShijiaIndex][j][3])).ToString(),
                                    true);
                        }

                        // Field 29 is read here before the buff loop below counts its entries
                        // down, so this change sees the buff list as it was at the start of the
                        // pass.
                        Mainload.Member_other[ShijiaIndex][j][22] =
                            FormulaData.YiBaiNumChange_Zheng(
                                Mainload.Member_other[ShijiaIndex][j][22],
                                FormulaData.JiMouChangeYear(Mainload.Member_other[ShijiaIndex][j][29].Split('|')).ToString(),
                                false);

                        // The increment comes after the stat changes, so the check that follows
                        // sees the new age.
                        Mainload.Member_other[ShijiaIndex][j][3] = (int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) + 1).ToString();

                        // This needs field 3 to have just become exactly OldFenjie[1], a
                        // GetRanom(100) roll below 40 and field 26 holding "a@b" entries. Because
                        // field 26 is then set to "null", it can succeed at most once per entry.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) == Mainload.OldFenjie[1] &&
                            TrueRandom.GetRanom(100) < 40 &&
                            Mainload.Member_other[ShijiaIndex][j][26] != "null")
                        {
                            var hiddenTalents = Mainload.Member_other[ShijiaIndex][j][26].Split('|');
                            // pick[0] goes into slot 6 of field 2, and pick[1] bounds the random
                            // value written to field 25.
                            var pick = hiddenTalents[TrueRandom.GetRanom(hiddenTalents.Length)].Split('@');
                            var field2Slots = Mainload.Member_other[ShijiaIndex][j][2].Split('|');
                            // Field 2 is rebuilt from slots 0 to 9 with only slot 6 replaced, so
                            // any slot past index 9 is not carried over, and fewer than ten slots
                            // would fail here.
                            Mainload.Member_other[ShijiaIndex][j][2] =
                                field2Slots[0] + "|" + field2Slots[1] + "|" + field2Slots[2] + "|" + field2Slots[3] + "|" +
                                field2Slots[4] + "|" + field2Slots[5] + "|" + pick[0] + "|" + field2Slots[7] + "|" +
                                field2Slots[8] + "|" + field2Slots[9];
                            // Field 25 becomes GetRanom(pick[1]) + 1; for example, pick[1] = "5"
                            // rolls on 5 and adds 1.
                            Mainload.Member_other[ShijiaIndex][j][25] = (TrueRandom.GetRanom(int.Parse(pick[1])) + 1).ToString();
                            Mainload.Member_other[ShijiaIndex][j][26] = "null";
                            // A second roll below 20 raises field 25 by GetRanom(10 - field 25) +
                            // 1; for example, a field 25 of 3 gains GetRanom(7) + 1.
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                Mainload.Member_other[ShijiaIndex][j][25] =
                                    (int.Parse(Mainload.Member_other[ShijiaIndex][j][25]) +
                                     (TrueRandom.GetRanom(10 - int.Parse(Mainload.Member_other[ShijiaIndex][j][25])) + 1)).ToString();
                            }
                        }
                    }
                }

                // 未死亡的正常刷新逻辑
                if (!isDead)
                {
                    // buff1 to buff4 feed the four growth values, buff5 feeds field 8, buff6 field
                    // 20, buff7 field 17 and buff9 AutoGuanNumUp. All start at zero, so an entry
                    // whose field 29 is "null" grows from its base values alone.
                    float buff1, buff2, buff3, buff4;
                    buff1 = buff2 = buff3 = buff4 = 0;
                    int buff5 = 0, buff6 = 0;
                    float buff7 = 0;
                    int buff9 = 0;
                    // growthScale stays 1 unless a buff with id 19 is present, which cuts the
                    // growth of fields 4 to 7 to 5 percent.
                    float growthScale = 1f;

                    // This roll needs slot 0 of field 9 to have "5" as its first '@' part and a
                    // non-"0" third part, and slot 8 of field 2 to be "2", "4" or "5". A
                    // GetRanom(100) roll below 2 then adds buff 18 through
                    // CreatMemberBuff_HouTian.
                    if (Mainload.Member_other[ShijiaIndex][j][9].Split('|')[0].Split('@')[0] == "5" &&
                        Mainload.Member_other[ShijiaIndex][j][9].Split('|')[0].Split('@')[2] != "0")
                    {
                        if (Mainload.Member_other[ShijiaIndex][j][2].Split('|')[8] == "2" ||
                            Mainload.Member_other[ShijiaIndex][j][2].Split('|')[8] == "4" ||
                            Mainload.Member_other[ShijiaIndex][j][2].Split('|')[8] == "5")
                        {
                            if (TrueRandom.GetRanom(100) < 2)
                            {
                                FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, j, 18);
                            }
                        }
                    }

                    // 应用并清理临时加成（只消耗次数型）
                    if (Mainload.Member_other[ShijiaIndex][j][29] != "null")
                    {
                        // Each entry is "id@count", and id selects the AllBuffData row whose
                        // columns 2 to 9 are summed into buff1 to buff7 and buff9. A count of "-1"
                        // is kept as is, a count above 1 is kept reduced by one, and any other
                        // count is dropped; when nothing is kept, field 29 becomes "null".
                        var buffArr = Mainload.Member_other[ShijiaIndex][j][29].Split('|');
                        string kept = "null";
                        for (int i = 0; i < buffArr.Length; i++)
                        {
                            var parts = buffArr[i].Split('@');
                            // Any number of id 19 entries gives the same 0.05; the scale is set,
                            // not multiplied.
                            if (parts[0] == "19")
                            {
                                growthScale = 0.05f;
                            }

                            // An entry is summed even in the pass it is dropped, so one stored
                            // with count 1 still counts once more.
                            buff1 += float.Parse(Mainload.AllBuffData[int.Parse(parts[0])][2]);
                            buff2 += float.Parse(Mainload.AllBuffData[int.Parse(parts[0])][3]);
                            buff3 += float.Parse(Mainload.AllBuffData[int.Parse(parts[0])][4]);
                            buff4 += float.Parse(Mainload.AllBuffData[int.Parse(parts[0])][5]);
                            buff5 += int.Parse(Mainload.AllBuffData[int.Parse(parts[0])][6]);
                            buff6 += int.Parse(Mainload.AllBuffData[int.Parse(parts[0])][7]);
                            buff7 += float.Parse(Mainload.AllBuffData[int.Parse(parts[0])][8]);
                            buff9 += int.Parse(Mainload.AllBuffData[int.Parse(parts[0])][9]);

                            if (parts[1] != "-1")
                            {
                                if (int.Parse(parts[1]) > 1)
                                {
                                    parts[1] = (int.Parse(parts[1]) - 1).ToString();
                                    // parts[1] has already been reduced by one and is written as
                                    // it is, so a stored count goes down by one per update (e.g. 5
                                    // becomes 4). A stored 2 is saved as 1, and that entry is then
                                    // dropped on the next update.
                                    kept = kept == "null" ? (parts[0] + "@" + parts[1]) : (kept + "|" + parts[0] + "@" + parts[1]);
                                }
                            }
                            else
                            {
                                // Entries with count -1 are copied unchanged and never expire
                                // here.
                                kept = kept == "null" ? buffArr[i] : kept + "|" + buffArr[i];
                            }
                        }
                        Mainload.Member_other[ShijiaIndex][j][29] = kept;
                    }

                    // AutoGuanNumUp receives the summed column 9 of this pass's buffs, after
                    // expired entries were removed from field 29.
                    AutoGuanNumUp(ShijiaIndex, j, buff9);

                    // Slot 2 of field 2 picks which growth value uses the skill formula, and slot
                    // 3 is the skill level that formula uses.
                    string id = Mainload.Member_other[ShijiaIndex][j][2].Split('|')[2];
                    float skillLevel = float.Parse(Mainload.Member_other[ShijiaIndex][j][2].Split('|')[3]);

                    // By default each growth value uses field 31 / 100 as its multiplier (field 31
                    // = 120 gives 1.2) and slots 3 to 6 of field 24 as its base values.
                    var addMaxValue = new System.Collections.Generic.List<float>
                    {
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][31]) / 100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][31]) / 100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][31]) / 100,
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][31]) / 100
                    };

                    var baseValue = new System.Collections.Generic.List<float>
                    {
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][24].Split('|')[3]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][24].Split('|')[4]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][24].Split('|')[5]),
                        float.Parse(Mainload.Member_other[ShijiaIndex][j][24].Split('|')[6])
                    };

                    // An id of "1" to "4" replaces the multiplier and base of one growth value
                    // with 1 + skillLevel / 70 and 0.15; for example, skillLevel 35 gives 1.5. Any
                    // other id leaves all four values on the defaults.
                    if (id == "1")
                    {
                        addMaxValue[0] = 1 + skillLevel / 70;
                        baseValue[0] = 0.15f;
                    }
                    else if (id == "2")
                    {
                        addMaxValue[1] = 1 + skillLevel / 70;
                        baseValue[1] = 0.15f;
                    }
                    else if (id == "3")
                    {
                        addMaxValue[2] = 1 + skillLevel / 70;
                        baseValue[2] = 0.15f;
                    }
                    else if (id == "4")
                    {
                        addMaxValue[3] = 1 + skillLevel / 70;
                        baseValue[3] = 0.15f;
                    }

                    // decline falls linearly with field 3 and is clamped at 0. Age 20 gives 1, age
                    // 35 gives 0.5, and age 50 or more gives 0, so fields 4 to 7 stop growing.
                    float decline = (50 - float.Parse(Mainload.Member_other[ShijiaIndex][j][3])) / 30;
                    if (decline < 0) decline = 0;
                    // The roll on ShiJia_Now[ShijiaIndex][2] is cast to float before the division
                    // by 40, so fractions are kept. A roll of 10 gives 1.25, and any roll of 20 or
                    // more is capped at 1.5.
                    float differ = ((float)(TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]))) / 40 + 1);
                    if (differ > 1.5f) differ = 1.5f;

                    // Each growth value is (base + buff) × multiplier × decline × growthScale ×
                    // differ; for example, base 0.15, no buff, multiplier 1.5, decline 1, scale 1
                    // and differ 1.25 give 0.28125.
                    var addNum = new System.Collections.Generic.List<float>
                    {
                        ((baseValue[0] + buff1) * addMaxValue[0] * decline * growthScale * differ),
                        ((baseValue[1] + buff2) * addMaxValue[1] * decline * growthScale * differ),
                        ((baseValue[2] + buff3) * addMaxValue[2] * decline * growthScale * differ),
                        ((baseValue[3] + buff4) * addMaxValue[3] * decline * growthScale * differ)
                    };

                    Mainload.Member_other[ShijiaIndex][j][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][4], addNum[0].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][j][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][5], addNum[1].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][j][6] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][6], addNum[2].ToString(), true);
                    Mainload.Member_other[ShijiaIndex][j][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][7], addNum[3].ToString(), true);

                    // The sum of the four growth values is turned into an addition to field 17 by
                    // AutoAddShengYu, and buff7 is added on top.
                    float addNumBZ = addNum[0] + addNum[1] + addNum[2] + addNum[3];
                    Mainload.Member_other[ShijiaIndex][j][17] =
                        FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][17], (FormulaData.AutoAddShengYu(addNumBZ) + buff7).ToString(), true);

                    // Field 8 moves by GetRanom(11) - 5 plus buff5, and slot 2 of field 24 is
                    // added to it further down.
                    int rand = TrueRandom.GetRanom(11) - 5;
                    Mainload.Member_other[ShijiaIndex][j][8] = FormulaData.YiBaiNumChange(
                        Mainload.Member_other[ShijiaIndex][j][8], (rand + buff5).ToString(), false);

                    // Field 20 changes by slot 0 of field 24 plus buff6, and this new value
                    // decides below whether the entry lives on.
                    Mainload.Member_other[ShijiaIndex][j][20] = FormulaData.YiBaiNumChange(
                        Mainload.Member_other[ShijiaIndex][j][20],
                        (int.Parse(Mainload.Member_other[ShijiaIndex][j][24].Split('|')[0]) + buff6).ToString(),
                        false);

                    // Fields 17 and 8 also receive fixed per-update amounts, from slots 1 and 2 of
                    // field 24.
                    Mainload.Member_other[ShijiaIndex][j][17] =
                        FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][17], Mainload.Member_other[ShijiaIndex][j][24].Split('|')[1], true);

                    Mainload.Member_other[ShijiaIndex][j][8] =
                        FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][j][8], Mainload.Member_other[ShijiaIndex][j][24].Split('|')[2], false);

                    // Everything from here depends on field 20 after this pass's changes; zero or
                    // less sends the entry to Member_Other_Dead in the else branch.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex][j][20]) > 0)
                    {
                        // 触发事件（可能影响状态）
                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 0, j);

                        // 出外为官
                        if (FormulaData.isAutoWaiChuWeiGuan(Mainload.Member_other[ShijiaIndex][j][9].Split('|')[0].Split('@')))
                        {
                            // When isAutoWaiChuWeiGuan accepts slot 0 of field 9, field 16 toggles
                            // on Time_now[1]: at 1 a state of "16" returns to 0, and at any other
                            // value a state of "0" becomes 16.
                            if (Mainload.Time_now[1] == 1)
                            {
                                if (Mainload.Member_other[ShijiaIndex][j][16] == "16")
                                {
                                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, j);
                                }
                            }
                            else
                            {
                                if (Mainload.Member_other[ShijiaIndex][j][16] == "0")
                                {
                                    FormulaData.MemberDataChangeForState(16, 1, ShijiaIndex, 0, j);
                                }
                            }
                        }

                        // 状态计时
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][j][18]) > 0)
                        {
                            // Field 18 counts down by column 3 of the AllMemberState row for field
                            // 16, which is read after the toggle above.
                            Mainload.Member_other[ShijiaIndex][j][18] =
                                (int.Parse(Mainload.Member_other[ShijiaIndex][j][18]) -
                                 int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][j][16])][3])).ToString();
                        }
                        // Once the countdown is used up and field 16 is not "0", the state returns
                        // to 0, even when field 18 was already at 0 or below before this pass.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][j][18]) <= 0 &&
                            Mainload.Member_other[ShijiaIndex][j][16] != "0")
                        {
                            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 0, j);
                        }

                        // 怀孕相关
                        if (Mainload.Member_other[ShijiaIndex][j][12] == "-1" &&
                            Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "0" &&
                            int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[1])
                        {
                            // A pregnancy starts only when field 12 is "-1", slot 4 of field 2 is
                            // "0", field 3 is at least OldFenjie[1] and field 16 is "0" or "16";
                            // success sets field 12 to 10.
                            if (Mainload.Member_other[ShijiaIndex][j][16] == "0" ||
                                Mainload.Member_other[ShijiaIndex][j][16] == "16")
                            {
                                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 0, j, true))
                                {
                                    Mainload.Member_other[ShijiaIndex][j][12] = "10";
                                }
                            }
                        }

                        // The countdown also runs in the pass that set 10, so a new pregnancy
                        // leaves this update at 9 or ended. Each pass ends it on a roll below 40 -
                        // field 20; for example, a field 20 of 30 ends it on a roll below 10.
                        if (int.Parse(Mainload.Member_other[ShijiaIndex][j][12]) > 0)
                        {
                            if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_other[ShijiaIndex][j][20]))
                            {
                                Mainload.Member_other[ShijiaIndex][j][12] = "-1";
                            }
                            else
                            {
                                Mainload.Member_other[ShijiaIndex][j][12] = (int.Parse(Mainload.Member_other[ShijiaIndex][j][12]) - 1).ToString();
                            }

                            // 终止怀孕
                            if (int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) < Mainload.OldFenjie[1] ||
                                Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "1")
                            {
                                // Entering this branch with field 3 below OldFenjie[1], or with
                                // slot 4 of field 2 equal to "1", ends the pregnancy whatever the
                                // roll did.
                                Mainload.Member_other[ShijiaIndex][j][12] = "-1";
                            }
                        }

                        // A field 12 of "0" means a birth this pass, and both outer branches reset
                        // field 12 to "-1".
                        if (Mainload.Member_other[ShijiaIndex][j][12] == "0")
                        {
                            // 生产
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_other[ShijiaIndex][j][20])) < 10)
                            {
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][j][0], "null", "0", false);
                                    Mainload.Member_other[ShijiaIndex][j][20] = "0";
                                }
                                else
                                {
                                    Mainload.Member_other[ShijiaIndex][j][20] =
                                        (int.Parse(Mainload.Member_other[ShijiaIndex][j][20]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }
                                Mainload.Member_other[ShijiaIndex][j][12] = "-1";
                            }
                            else
                            {
                                Mainload.Member_other[ShijiaIndex][j][12] = "-1";
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_other[ShijiaIndex][j][0], "null", "0", false);
                            }
                        }

                        if (int.Parse(Mainload.Member_other[ShijiaIndex][j][20]) <= 0)
                        {
                            FormulaData.Member_Other_Dead(ShijiaIndex, j);
                            // Stepping j back makes the j++ at the bottom revisit this index.
                            j--;
                        }
                        else
                        {
                            // 科举自动运作
                            if (KejuID >= 0 && Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "1" &&
                                Mainload.All_KeJuData[KejuID][0].Contains(Mainload.Member_other[ShijiaIndex][j][10]))
                            {
                                // Taking part needs KejuID to be non-negative, slot 4 of field 2
                                // to be "1" and All_KeJuData[KejuID][0] to contain field 10.
                                // KejuID 0 and 4 accept field 3 from OldFenjie[0], any KejuID
                                // accepts it from OldFenjie[1], and field 17 must not be negative.
                                if ((KejuID == 0 && int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[0]) ||
                                    (KejuID == 4 && int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[0]) ||
                                    int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[1])
                                {
                                    if (float.Parse(Mainload.Member_other[ShijiaIndex][j][17]) >= 0)
                                    {
                                        FormulaData.KeJu_Result(KejuID, j, ShijiaIndex, false, false);
                                    }
                                }
                            }

                            // These two event creators run for every surviving entry on each pass,
                            // after the exam step.
                            CreateMemberEvent.CreatEvent_TanHeBaMian_Our(ShijiaIndex, j);
                            CreateMemberEvent.CreatEvent_LiHuLiGuan(ShijiaIndex, j);

                            // 自动婚配
                            int age = int.Parse(Mainload.Member_other[ShijiaIndex][j][3]);
                            // Marriage needs field 3 at least OldFenjie[1] and field 16 "0" or
                            // "16", and every branch also needs slot 4 of field 2 to be "1". Field
                            // 21 picks the IsMarryAuto mode: "0" uses 1, "2"/"4"/"5"/"6" use 2,
                            // and "1"/"3" use 3 after isCanNaQie; other values never marry here.
                            if (age >= Mainload.OldFenjie[1] &&
                                (Mainload.Member_other[ShijiaIndex][j][16] == "0" || Mainload.Member_other[ShijiaIndex][j][16] == "16"))
                            {
                                if (Mainload.Member_other[ShijiaIndex][j][21] == "0")
                                {
                                    if (Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "1")
                                    {
                                        if (FormulaData.IsMarryAuto(age, 1))
                                        {
                                            FormulaData.Marry_MemberOther(1, ShijiaIndex, j, false);
                                        }
                                    }
                                }
                                else if (Mainload.Member_other[ShijiaIndex][j][21] == "2" ||
                                         Mainload.Member_other[ShijiaIndex][j][21] == "4" ||
                                         Mainload.Member_other[ShijiaIndex][j][21] == "5" ||
                                         Mainload.Member_other[ShijiaIndex][j][21] == "6")
                                {
                                    if (Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "1" &&
                                        FormulaData.IsMarryAuto(age, 2))
                                    {
                                        FormulaData.Marry_MemberOther(1, ShijiaIndex, j, false);
                                    }
                                }
                                else if (Mainload.Member_other[ShijiaIndex][j][21] == "1" ||
                                         Mainload.Member_other[ShijiaIndex][j][21] == "3")
                                {
                                    if (FormulaData.isCanNaQie(ShijiaIndex, j))
                                    {
                                        if (Mainload.Member_other[ShijiaIndex][j][2].Split('|')[4] == "1" &&
                                            FormulaData.IsMarryAuto(age, 3))
                                        {
                                            FormulaData.Marry_MemberOther(1, ShijiaIndex, j, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With field 20 at zero or below, events, pregnancy and marriage are
                        // skipped and the entry goes straight to Member_Other_Dead.
                        FormulaData.Member_Other_Dead(ShijiaIndex, j);
                        j--;
                    }
                }

                // The handoff fires once j reaches the last index, measured after any j-- in this
                // pass, and passes ShijiaIndex on to MemberOtherQu_UpdateD.
                if (j >= Mainload.Member_other[ShijiaIndex].Count - 1)
                {
                    StopCoroutine("MemberOther_UpdateD");
                    StartCoroutine("MemberOtherQu_UpdateD", ShijiaIndex);
                }

                // Yielding once per entry spreads the work over frames, so a list of N entries
                // takes about N frames.
                yield return null;
                j++;
            }
        }
    }
}
