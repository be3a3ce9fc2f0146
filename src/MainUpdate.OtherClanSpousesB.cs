/*
 * Runs as a Unity coroutine over one list inside Mainload.Member_Other_qu and updates one
 * string-encoded record per frame, with every field parsed and written back in place. For each
 * record it may first apply yearly ageing or remove the record once its age reaches a limit. It
 * then counts down and sums buffs from Mainload.AllBuffData and grows four stats, scaled by random
 * factors and by age. It updates field 16 and mood, then runs state, pregnancy, miscarriage and
 * birth rolls while field 16 stays positive, and otherwise removes the record through
 * FormulaData.Member_OtherQu_Dead. Records whose field 2 part 1 is "-1" also queue notices on
 * Mainload.Event_now.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class MainUpdate: MonoBehaviour
{


    /// <summary>
    /// ShijiaIndex picks one list in Mainload.Member_Other_qu; an index past the end makes the
    /// coroutine finish at once. Each field is parsed with int.Parse or float.Parse when it is
    /// used, so a malformed field throws and ends the coroutine partway through the list.
    /// </summary>
    IEnumerator MemberOtherQu_UpdateB(int ShijiaIndex)
    {
       
        if (ShijiaIndex < Mainload.Member_Other_qu.Count)
        {
            // A plain index is used instead of foreach because removals can shrink the list during
            // the loop, and Count is read again on every pass.
            int b = 0;
            while (b < Mainload.Member_Other_qu[ShijiaIndex].Count)
            {
                //自然衰老增龄
                bool JiLuIsDead = false;
                // Ageing and the yearly stat shifts run only on the tick where Time_now[0] > 1 and
                // Time_now[1] == 1, so each record ages once per such call.
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
                {
                    // Field 3 is compared with part 5 of field 2, so a record with age 60 and
                    // limit 60 is removed here, and the rest of its update is skipped through
                    // JiLuIsDead.
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][3]) >= int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[5]))
                    {
                        JiLuIsDead = true;
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, b);
                        // This step back pairs with the b++ after the yield, so the same index is
                        // visited again.
                        b--;
                    }
                    else
                    {
                        // These shifts read field 3 before the increment below, so they use the
                        // age from before this year.
                        Mainload.Member_Other_qu[ShijiaIndex][b][15] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][b][15], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][3])).ToString(), true);
                        // Field 5 is only shifted while it is positive, so a zero or negative
                        // value stays as it is.
                        if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][5]) > 0)
                        {
                            Mainload.Member_Other_qu[ShijiaIndex][b][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][b][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][3])).ToString(), true);
                        }
                        Mainload.Member_Other_qu[ShijiaIndex][b][17] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][b][17], FormulaData.JiMouChangeYear(Mainload.Member_Other_qu[ShijiaIndex][b][24].Split('|')).ToString(), false);
                        Mainload.Member_Other_qu[ShijiaIndex][b][3] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][3]) + 1).ToString();
                    }

                }

                if (!JiLuIsDead)
                {


                    // These totals gather the stat columns of every active buff for this pass.
                    // YichuanSm stays at 1 unless buff 19 is present.
                    float BuffAddHp = 0;
                    float BuffAddAtk = 0;
                    float BuffAddWuDef = 0;
                    float BuffAddFaDef = 0;
                    int BuffAddLuk = 0;
                    int BuffAddMoodzm = 0;
                    float BuffAddShouming = 0;
                    float YichuanSm = 1f;
                    // The text "null" marks an empty buff list and is also written back when every
                    // buff has expired.
                    if (Mainload.Member_Other_qu[ShijiaIndex][b][24] != "null")
                    {
                        string[] BuffQu = Mainload.Member_Other_qu[ShijiaIndex][b][24].Split('|');
                        string NewBuff = "null";
                        // Entries have the form id@count, with "-1" meaning no expiry. For
                        // example, "3@2|7@-1|5@1" becomes "3@1|7@-1", and buff 5 still adds its
                        // effects on this last pass.
                        for (int i = 0; i < BuffQu.Length; i++)
                        {
                            string[] Buffbuy = BuffQu[i].Split('@');

                            // Buff 19 scales all four gains by 0.05, so a gain of 0.4 becomes
                            // 0.02.
                            if (Buffbuy[0] == "19")
                            {
                                YichuanSm = 0.05f;
                            }
                            // Columns 2 to 8 of AllBuffData hold, in order, the totals for the
                            // four stats, field 8, field 16 and field 10.
                            BuffAddHp += float.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][2]);
                            BuffAddAtk += float.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][3]);
                            BuffAddWuDef += float.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][4]);
                            BuffAddFaDef += float.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][5]);
                            BuffAddLuk += int.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][6]);
                            BuffAddMoodzm += int.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][7]);
                            BuffAddShouming += float.Parse(Mainload.AllBuffData[int.Parse(Buffbuy[0])][8]);
                            if (Buffbuy[1] != "-1")
                            {

                                // A count of 1 or lower is not copied into NewBuff, which drops
                                // the buff.
                                if (int.Parse(Buffbuy[1]) > 1)
                                {
                                    Buffbuy[1] = (int.Parse(Buffbuy[1]) - 1).ToString();
                                    if (NewBuff == "null")
                                    {
                                        // Buffbuy[1] was already lowered by one line above, so a
                                        // count of 5 is saved as 4.
                                        NewBuff = Buffbuy[0] + "@" + Buffbuy[1];
                                    }
                                    else
                                    {
                                        NewBuff += "|" + Buffbuy[0] + "@" + Buffbuy[1];
                                    }


                                }
                            }
                            else
                            {
                                if (NewBuff == "null")
                                {
                                    NewBuff = BuffQu[i];
                                }
                                else
                                {
                                    NewBuff = NewBuff + "|" + BuffQu[i];
                                }
                            }

                        }
                        // The rebuilt list replaces field 24 whole, so the counts only change
                        // through this write.
                        Mainload.Member_Other_qu[ShijiaIndex][b][24] = NewBuff;
                    }

                    //心情计算和往生
                    string wxz = Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[2];
                    // Part 2 of field 2 picks which of the four stats is favoured, and part 3 sets
                    // how strong that favour is.
                    float wxjy = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[3]);
                    // Each of the four stats gets its own random factor of (r + 50) / 100, where r
                    // comes from GetRanom(50).
                    List<float> Buffaddsk = new List<float>() { (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f };
                    // Parts 3 to 6 of field 18 give the base gain for each of the four stats.
                    List<float> AddBufffour = new List<float>() { float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[3]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[4]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[5]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[6]) };

                    // A favoured stat gets a fixed factor of 1 + wxjy / 80 and a base of 0.15, so
                    // wxjy 20 gives 1.25. Any other wxz leaves all four stats random.
                    if (wxz == "1")
                    {
                        Buffaddsk[0] = 1 + wxjy / 40 / 2;
                        AddBufffour[0] = 0.15f;
                    }
                    else if (wxz == "2")
                    {
                        Buffaddsk[1] = 1 + wxjy / 40 / 2;
                        AddBufffour[1] = 0.15f;
                    }
                    else if (wxz == "3")
                    {
                        Buffaddsk[2] = 1 + wxjy / 40 / 2;
                        AddBufffour[2] = 0.15f;
                    }
                    else if (wxz == "4")
                    {
                        Buffaddsk[3] = 1 + wxjy / 40 / 2;
                        AddBufffour[3] = 0.15f;
                    }
                    // Growth fades with age and is clamped at zero: age 10 gives 1.0, age 25 gives
                    // 0.5, and age 40 or more gives 0.
                    float AgeJiesheng = (40 - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][3])) / 30;
                    if (AgeJiesheng < 0)
                    {
                        AgeJiesheng = 0;
                    }

                    // Worked case: a base of 0.15 plus a buff of 0.05, a factor of 1.25, age 25
                    // and no buff 19 give 0.2 × 1.25 × 0.5 × 1 = 0.125.
                    List<float> Buffadd = new List<float>() { (AddBufffour[0] + BuffAddHp) * Buffaddsk[0] * AgeJiesheng * YichuanSm, (AddBufffour[1] + BuffAddAtk) * Buffaddsk[1] * AgeJiesheng * YichuanSm, (AddBufffour[2] + BuffAddWuDef) * Buffaddsk[2] * AgeJiesheng * YichuanSm, (AddBufffour[3] + BuffAddFaDef) * Buffaddsk[3] * AgeJiesheng * YichuanSm };
                    // Fields 4 to 7 take the four gains in the same order as Buffadd.
                    Mainload.Member_Other_qu[ShijiaIndex][b][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][4], Buffadd[0].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][b][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][5], Buffadd[1].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][b][6] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][6], Buffadd[2].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][b][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][7], Buffadd[3].ToString(), true);

                    float ZongAttr = Buffadd[0] + Buffadd[1] + Buffadd[2] + Buffadd[3];
                    // The total of all four gains goes through AutoAddShengYu and is added to
                    // field 10 along with the buff total for that column. Part 1 of field 18 is
                    // added to field 10 again below.
                    Mainload.Member_Other_qu[ShijiaIndex][b][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][10], (FormulaData.AutoAddShengYu(ZongAttr) + BuffAddShouming).ToString(), true);

                    // The mood step is shifted down by 5 so that it can lower field 8 as well as
                    // raise it.
                    int MoodAdd = TrueRandom.GetRanom(11) - 5;

                    Mainload.Member_Other_qu[ShijiaIndex][b][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][8], (MoodAdd + BuffAddLuk).ToString(), false);

                    // Field 16 moves by part 0 of field 18 plus the buff total, and its sign then
                    // decides whether the record lives on below.
                    Mainload.Member_Other_qu[ShijiaIndex][b][16] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][16], (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[0]) + BuffAddMoodzm).ToString(), false);
                    Mainload.Member_Other_qu[ShijiaIndex][b][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][10], float.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[1]).ToString(), true);

                    Mainload.Member_Other_qu[ShijiaIndex][b][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][b][8], int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][18].Split('|')[2]).ToString(), false);

                    // Field 20 is updated before MoodForFuqiRelax runs. That call gets only the
                    // indices, and its result replaces the two earlier writes to field 8.
                    Mainload.Member_Other_qu[ShijiaIndex][b][20] = FormulaData.RelaxFuqi_OtherKing(Mainload.Member_Other_qu[ShijiaIndex][b][20]);
                    Mainload.Member_Other_qu[ShijiaIndex][b][8] = FormulaData.MoodForFuqiRelax(ShijiaIndex, b);

                    //判断往生
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16]) > 0)
                    {

                        // Only records whose field 16 is still positive reach the event update and
                        // the rolls below.
                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 1, b);

                        // Field 11 counts down by column 3 of AllMemberState for the state in
                        // field 9, so 5 with a step of 2 goes to 3, 1, then -1. Once it is no
                        // longer positive, a state other than "0" goes to
                        // MemberDataChangeForState.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][11]) > 0)
                        {
                            Mainload.Member_Other_qu[ShijiaIndex][b][11] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][11]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][9])][3])).ToString();
                        }
                        else
                        {
                            if (Mainload.Member_Other_qu[ShijiaIndex][b][9] != "0")
                            {
                                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, b);
                            }
                        }
                        if (Mainload.Member_Other_qu[ShijiaIndex][b][13] == "-1")//怀孕判定
                        {

                            // Pregnancy can only start when part 4 of field 2 is "0" and field 9
                            // is "0" or "16".
                            if (Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[4] == "0")
                            {
                                if (Mainload.Member_Other_qu[ShijiaIndex][b][9] == "0" || Mainload.Member_Other_qu[ShijiaIndex][b][9] == "16")
                                {

                                    if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 1, b, true))
                                    {
                                        // A successful roll starts a countdown of 10 in field 13,
                                        // where "-1" means not pregnant.
                                        Mainload.Member_Other_qu[ShijiaIndex][b][13] = "10";
                                        if (Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[1] == "-1")
                                        {
                                            // The notice payload joins the list index, 1 and field
                                            // 0 with '@' and is queued only when part 1 of field 2
                                            // is "-1".
                                            string[] ChildInfo = new string[]{ (ShijiaIndex).ToString(), "1", Mainload.Member_Other_qu[ShijiaIndex][b][0] };

                                            Mainload.Event_now.Add(new List<string> { "20", "170|2" + "|" + string.Join("@", ChildInfo) + "|null|0" });
                                        }
                                    }
                                }
                            }
                        }

                        //流产判定
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][13]) > 0)
                        {
                            // The loss chance is 40 minus field 16, in percent, so field 16 at 25
                            // gives 15 and at 40 or more it gives none. A pregnancy started on
                            // this pass is tested here at once.
                            if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16]))
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][b][13] = "-1";
                                if (Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[1] == "-1")
                                {
                                    string[] ChildInfo = new string[] { (ShijiaIndex).ToString(), "1", Mainload.Member_Other_qu[ShijiaIndex][b][0] };

                                    Mainload.Event_now.Add(new List<string> { "20", "168|2" + "|" + string.Join("@", ChildInfo) + "|null|0" });
                                }
                            }
                            else
                            {
                                // A countdown that reaches 0 here goes into the birth check on
                                // this same pass.
                                Mainload.Member_Other_qu[ShijiaIndex][b][13] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][13]) - 1).ToString();
                            }
                        }
                        if (Mainload.Member_Other_qu[ShijiaIndex][b][13] == "0")//分娩判定
                        {
                            // The smaller field 16 is, the more often this roll falls under 10 and
                            // takes the harder branch.
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16])) < 10)
                            {
                                // In one outcome a child record is created and field 16 is set to
                                // 0, so the record is removed below. In the other, no child is
                                // made and field 16 drops by 40 plus a roll from GetRanom(20).
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][b][0], "0", false);
                                    Mainload.Member_Other_qu[ShijiaIndex][b][16] = "0";
                                }
                                else
                                {
                                    Mainload.Member_Other_qu[ShijiaIndex][b][16] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }
                                // The countdown resets to "-1" in both outcomes, so a new
                                // pregnancy can start on a later pass.
                                Mainload.Member_Other_qu[ShijiaIndex][b][13] = "-1";
                                // Notice 169 is only queued if the record still has a positive
                                // field 16.
                                if (Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[1] == "-1" && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16]) > 0)
                                {
                                    string[] ChildInfo = new string[] { (ShijiaIndex).ToString(), "1", Mainload.Member_Other_qu[ShijiaIndex][b][0] };

                                    Mainload.Event_now.Add(new List<string> { "20", "169|2" + "|" + string.Join("@", ChildInfo) + "|null|0" });
                                }
                            }
                            else
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][b][13] = "-1";
                                // For the usual outcome, a child record is built from part 9 of
                                // field 2 and field 0, and notice 157 is queued.
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][b][0], "0", false);
                                if (Mainload.Member_Other_qu[ShijiaIndex][b][2].Split('|')[1] == "-1")
                                {
                                    string[] ChildInfo = new string[] { (ShijiaIndex).ToString(), "1", Mainload.Member_Other_qu[ShijiaIndex][b][0] };

                                    Mainload.Event_now.Add(new List<string> { "20", "157|2" + "|" + string.Join("@", ChildInfo) + "|null|0" });
                                }
                            }

                        }


                        // Field 16 is checked again because the birth branch can lower it to zero
                        // or below.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][b][16]) <= 0)
                        {
                            FormulaData.Member_OtherQu_Dead(ShijiaIndex, b);
                            b--;
                        }
                    }
                    else
                    {
                        // This branch is reached when field 16 was already zero or below after
                        // this pass's changes.
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, b);
                        b--;
                    }
                }

                if (b >= Mainload.Member_Other_qu[ShijiaIndex].Count - 1)
                {
                    // This stops coroutines started under this name, and it runs once b reaches
                    // the last index.
                    StopCoroutine("MemberOtherQu_UpdateB");
                }
                // Yielding after each record spreads the list over frames, one record each.
                yield return null;
                // After a removal, the earlier b-- makes this increment land on the same index
                // again, so the record that slides into that slot is not skipped.
                b++;
            }

        }
    }


}
