/*
 * Advances every row of Mainload.Member_King_qu by one tick inside a coroutine that handles one
 * row per frame. On a year change a row is first either passed to FormulaData.Member_KingQu_Dead,
 * once field 3 reaches the limit in slot 5 of field 2, or has fields 15, 5 and 17 adjusted and
 * field 3 raised by one. Rows that are still alive then sum their active buffs from
 * Mainload.AllBuffData, grow fields 4 to 7 and 10, shift fields 8 and 16, and run the counter in
 * field 13, which can call FormulaData.New_MemberKing. A row whose field 16 ends at zero or below
 * is passed to Member_KingQu_Dead, and isHaveHuangHou is rebuilt from the rows that remain. At the
 * final index FormulaData.CostKing_FromGuoKu is called with 50000 per remaining row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Each row is a list of strings indexed by position, and several positions hold further '|' or
    /// '@' separated values, so every numeric step parses, changes and writes back a string;
    /// isYearChange only controls the aging block.
    /// </summary>
    private IEnumerator Update_Member_king_Qu(bool isYearChange)
    {
        // Cleared before the loop so the flag only reflects rows that survive this pass; it is set
        // again near the end of each surviving row.
        isHaveHuangHou = false;
        // The list is read live on every pass, so rows removed or added by the calls below change
        // Count while the loop is running.
        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            bool isdead = false;
            if (isYearChange)
            {
                // The limit is slot 5 of the '|' list in field 2; with a limit of 60, a row whose
                // field 3 is already 60 or more goes to the death call instead of being aged.
                if (int.Parse(Mainload.Member_King_qu[i][3]) >= int.Parse(Mainload.Member_King_qu[i][2].Split('|')[5]))
                {
                    isdead = true;
                    FormulaData.Member_KingQu_Dead(i);
                    // Stepping i back means index i is visited again on the next pass, which
                    // matters where Member_KingQu_Dead removes the row, because the next row then
                    // occupies this index.
                    i--;
                }
                else
                {
                    // The yearly change for field 15 is computed from field 3 before field 3 is
                    // incremented below, so it uses the value from the previous year.
                    Mainload.Member_King_qu[i][15] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King_qu[i][15], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_King_qu[i][3])).ToString());

                    // Field 5 is only reduced while it is above zero, and it is clamped back to
                    // "0" if the yearly change takes it below zero, so this step never leaves it
                    // negative.
                    if (float.Parse(Mainload.Member_King_qu[i][5]) > 0)
                    {
                        Mainload.Member_King_qu[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King_qu[i][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_King_qu[i][3])).ToString());
                        if (float.Parse(Mainload.Member_King_qu[i][5]) < 0)
                        {
                            Mainload.Member_King_qu[i][5] = "0";
                        }
                    }
                    // Unlike fields 15 and 5, the change for field 17 depends on the buff list in
                    // field 24 rather than on field 3.
                    Mainload.Member_King_qu[i][17] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_King_qu[i][17], FormulaData.JiMouChangeYear(Mainload.Member_King_qu[i][24].Split('|')).ToString(), false);
                    Mainload.Member_King_qu[i][3] = (int.Parse(Mainload.Member_King_qu[i][3]) + 1).ToString();

                }
            }
            if (!isdead)
            {

                // These totals add up columns 2 to 8 of each active buff's row in
                // Mainload.AllBuffData and are then used for this tick's growth.
                float buffWu = 0;
                float buffMou = 0;
                float buffZhi = 0;
                float buffZheng = 0;
                int yisheng = 0;
                int fuchou = 0;

                float jinli = 0;
                // This stays at 1 unless buff id "19" is present, in which case all four growth
                // values below are scaled down to 5 percent.
                float jinliKingUP = 1;
                if (Mainload.Member_King_qu[i][24] != "null")
                {
                    // 清除过期buff
                    string[] mebuff = Mainload.Member_King_qu[i][24].Split('|');
                    // Holds the rebuilt buff string; it stays "null" when no buff survives,
                    // matching the marker tested above.
                    string dy = "null";
                    for (int y = 0; y < mebuff.Length; y++)
                    {
                        string[] mediff2 = mebuff[y].Split('@');
                        if (mediff2[0] == "19")
                        {
                            jinliKingUP = 0.05f;
                        }
                        // A buff's effects are added before its duration is checked, so a buff
                        // that is dropped on this tick still counts once more.
                        buffWu += float.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][2]);
                        buffMou += float.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][3]);
                        buffZhi += float.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][4]);
                        buffZheng += float.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][5]);
                        yisheng += int.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][6]);
                        fuchou += int.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][7]);
                        jinli += float.Parse(Mainload.AllBuffData[int.Parse(mediff2[0])][8]);


                        // A duration of "-1" is kept unchanged, so that buff never expires.
                        if (mediff2[1] != "-1")
                        {
                            if (int.Parse(mediff2[1]) > 1)
                            {
                                // The duration is decremented once here and written back, so
                                // a stored 5 becomes 4; a buff with 1 left is dropped.
                                mediff2[1] = (int.Parse(mediff2[1]) - 1).ToString();

                                if (dy == "null")
                                {
                                    dy = mediff2[0] + "@" + mediff2[1];
                                }
                                else
                                {
                                    dy = dy + "|" + mediff2[0] + "@" + mediff2[1];
                                }

                            }
                        }
                        else
                        {
                            if (dy == "null")
                            {
                                dy = mebuff[y];
                            }
                            else
                            {
                                dy = dy + "|" + mebuff[y];
                            }
                        }
                    }
                    // The rebuilt list replaces field 24, keeping the "id@duration" entries joined
                    // by '|', or "null" when the list is empty.
                    Mainload.Member_King_qu[i][24] = dy;


                }

                string lv = Mainload.Member_King_qu[i][2].Split('|')[2];
                float age = float.Parse(Mainload.Member_King_qu[i][2].Split('|')[3]);
                // Each of the four factors starts as (GetRanom(50) + 50) / 100, so every growth
                // value gets its own random scale unless the level below overrides it.
                List<float> jinliKing = new List<float>() { (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f, (TrueRandom.GetRanom(50) + 50) / 100f };
                List<float> jinliState = new List<float>();
				// Slots 3 to 6 of field 19 give the base growth for each of the four values, in
				// the same order as fields 4 to 7.
				jinliState.Add(float.Parse(Mainload.Member_King_qu[i][19].Split('|')[3]));
				jinliState.Add(float.Parse(Mainload.Member_King_qu[i][19].Split('|')[4]));
				jinliState.Add(float.Parse(Mainload.Member_King_qu[i][19].Split('|')[5]));
				jinliState.Add(float.Parse(Mainload.Member_King_qu[i][19].Split('|')[6]));

                // At most one of these matches: the value picked by lv gets the fixed factor 1 +
                // age / 80 (age 40 gives 1.5) and a base of 0.15 instead of its value from field
                // 19.
                if (lv == "1")
                {
                    jinliKing[0] = 1 + age / 80f;
                    jinliState[0] = 0.15f;
                }
                if (lv == "2")
                {
                    jinliKing[1] = 1 + age / 80f;
                    jinliState[1] = 0.15f;
                }
                if (lv == "3")
                {
                    jinliKing[2] = 1 + age / 80f;
                    jinliState[2] = 0.15f;
                }
                if (lv == "4")
                {
                    jinliKing[3] = 1 + age / 80f;
                    jinliState[3] = 0.15f;
                }

                // This factor falls as field 3 rises: 10 gives 1, 25 gives 0.5, and 40 or above is
                // clamped to 0, which stops all growth below.
                float jinkongzhi = (40 - (float.Parse(Mainload.Member_King_qu[i][3]))) / 30;
                if (jinkongzhi < 0 )
                {
                    jinkongzhi = 0;
                }

                // Example: base 0.15, buff 0, factor 1.5, no buff 19, field 3 at 25 gives 0.15 ×
                // 1.5 × 1 × 0.5 = 0.1125 added to the matching field.
                List<float> jinliadd = new List<float>() { ((jinliState[0] + buffWu) * jinliKing[0] * jinliKingUP * jinkongzhi), ((jinliState[1] + buffMou) * jinliKing[1] * jinliKingUP * jinkongzhi), ((jinliState[2] + buffZhi) * jinliKing[2] * jinliKingUP * jinkongzhi), ((jinliState[3] + buffZheng) * jinliKing[3] * jinliKingUP * jinkongzhi) };

                Mainload.Member_King_qu[i][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][4], jinliadd[0].ToString(), true);
                Mainload.Member_King_qu[i][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][5], jinliadd[1].ToString(), true);
                Mainload.Member_King_qu[i][6] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][6], jinliadd[2].ToString(), true);
                Mainload.Member_King_qu[i][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][7], jinliadd[3].ToString(), true);
                float allJL = jinliadd[0] + jinliadd[1] + jinliadd[2] + jinliadd[3];
                // Field 10 gains the value AutoAddShengYu returns for the total of the four growth
                // values, plus the summed column 8 of the buffs.
                Mainload.Member_King_qu[i][10] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][10], (FormulaData.AutoAddShengYu(allJL) + jinli).ToString(), true);
                // BODY is GetRanom(11) - 5, a random shift around zero, and the buffs' column 6
                // total is added to field 8 with it.
                int BODY = TrueRandom.GetRanom(11) - 5;
                Mainload.Member_King_qu[i][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][8], (BODY + yisheng).ToString(), false);
                // Field 16 can gain 1 at random, then always gets slot 0 of field 19 plus the
                // buffs' column 7 total.
                if (TrueRandom.GetRanom(10) < 1)
                {
                    Mainload.Member_King_qu[i][16] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][16], "1", false);
                }
                Mainload.Member_King_qu[i][16] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][16], (int.Parse(Mainload.Member_King_qu[i][19].Split('|')[0]) + fuchou).ToString(), false);

                Mainload.Member_King_qu[i][10] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][10], Mainload.Member_King_qu[i][19].Split('|')[1], true);
                Mainload.Member_King_qu[i][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[i][8], Mainload.Member_King_qu[i][19].Split('|')[2], false);
                Mainload.Member_King_qu[i][21] = FormulaData.RelaxFuqi_OtherKing(Mainload.Member_King_qu[i][21]);
                // The value returned by MoodForFuqiRelax replaces field 8 outright, after the
                // changes made to field 8 above.
                Mainload.Member_King_qu[i][8] = FormulaData.MoodForFuqiRelax(-2, i);
                // Only rows whose field 16 is still positive go on with the event and counter
                // steps; any other row is passed to the death call.
                if (int.Parse(Mainload.Member_King_qu[i][16]) > 0)
                {
                    CreateMemberEvent.CreatEvent_King(1, i);
                    CreateMemberEvent.AutoUpdateMemberEvent(-2, 1, i);

                    // Field 11 is reduced by column 3 of the Mainload.AllMemberState row that
                    // field 9 selects, and once it is at or below zero with field 9 not "0",
                    // MemberDataChangeForState is called.
                    if (int.Parse(Mainload.Member_King_qu[i][11]) > 0)
                    {
                        Mainload.Member_King_qu[i][11] = (int.Parse(Mainload.Member_King_qu[i][11]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King_qu[i][9])][3])).ToString();
                    }
                    if (int.Parse(Mainload.Member_King_qu[i][11]) <= 0 && Mainload.Member_King_qu[i][9] != "0")
                    {
                        FormulaData.MemberDataChangeForState(0, 1, -2, 1, i);
                    }
                    if (int.Parse(Mainload.Member_King_qu[i][13]) > 0)//判断是否怀孕 大于0 就怀了或者改成-1 判断分娩倒计时
                    {
                        // The chance of ending the count early falls as field 16 grows: at 40 or
                        // more it never happens. Otherwise the counter drops by one, so a 1
                        // becomes 0 and reaches the branch below in this same tick.
                        if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_King_qu[i][16]))
                        {
                            Mainload.Member_King_qu[i][13] = "-1";
                            if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1") //玩家家人
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "168|2|-2@1@" + Mainload.Member_King_qu[i][0] + "|null|0" });
                            }
                        }
                        else
                        {
                            Mainload.Member_King_qu[i][13] = (int.Parse(Mainload.Member_King_qu[i][13]) - 1).ToString();
                        }
                        // When slot 4 of field 2 is "1", the counter is forced to "-1" however the
                        // roll above went.
                        if (Mainload.Member_King_qu[i][2].Split('|')[4] == "1")
                        {
                            Mainload.Member_King_qu[i][13] = "-1";
                        }

                    }
                    // A counter that was set to "-1" earlier in this tick can be rolled here
                    // straight away; success sets it to 10, so it runs for ten ticks before
                    // reaching 0.
                    if (Mainload.Member_King_qu[i][13] == "-1" && Mainload.Member_King_qu[i][2].Split('|')[4] == "0")//判断交配结束空胎后NPC增加怀孕率
                    {
                        if (Mainload.Member_King_qu[i][9] == "0" || Mainload.Member_King_qu[i][9] == "16")
                        {
                            if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(-2, 1, i))
                            {
                                Mainload.Member_King_qu[i][13] = "10";//调整为10个月
                                if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1") //玩家家人
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "170|2|-2@1@" + Mainload.Member_King_qu[i][0] + "|null|0" });
                                }
                            }



                        }

                    }
                    // Reaching "0" always ends at "-1" again. The roll against field 16 succeeds
                    // more easily when field 16 is small.
                    if (Mainload.Member_King_qu[i][13] == "0") //分娩收养
                    {
                        if (TrueRandom.GetRanom(int.Parse(Mainload.Member_King_qu[i][16])) < 10)
                        {
                            if (TrueRandom.GetRanom(100) < 50)
                            {
                                FormulaData.New_MemberKing(1, Mainload.Member_King_qu[i][2].Split('|')[9], Mainload.Member_King_qu[i][0], "0");
                                // Setting field 16 to "0" means the death check below passes this
                                // row to Member_KingQu_Dead in the same tick, and the event for
                                // this branch is skipped because field 16 is not positive.
                                Mainload.Member_King_qu[i][16] = "0";
                            }
                            else
                            {
                                // The other outcome removes 40 plus GetRanom(20) from field 16,
                                // which can also take it to zero or below.
                                Mainload.Member_King_qu[i][16] = (int.Parse(Mainload.Member_King_qu[i][16]) - TrueRandom.GetRanom(20) - 40).ToString();
                            }

                            Mainload.Member_King_qu[i][13] = "-1";
                            if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1" && int.Parse(Mainload.Member_King_qu[i][16]) > 0) //玩家家人
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "169|2|-2@1@" + Mainload.Member_King_qu[i][0] + "|null|0" });
                            }
                        }
                        else
                        {
                            Mainload.Member_King_qu[i][13] = "-1";
                            // When the roll against field 16 fails, New_MemberKing is always
                            // called and event 157 is queued for rows whose slot 1 of field 2 is
                            // "-1".
                            FormulaData.New_MemberKing(1, Mainload.Member_King_qu[i][2].Split('|')[9], Mainload.Member_King_qu[i][0], "0");
                            if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")//玩家家人
                            {
                                Mainload.Event_now.Add(new List<string>() { "20", "157|2|-2@1@" + Mainload.Member_King_qu[i][0] + "|null|0" });
                            }

                        }

                    }
                    if (int.Parse(Mainload.Member_King_qu[i][16]) <= 0)//是否NPC死亡
                    {


                        FormulaData.Member_KingQu_Dead(i);
                        i--;
                    }
                    else
                    {
                        // Rows with field 25 equal to "6" skip SheZheng_KingMember.
                        if (Mainload.Member_King_qu[i][25] != "6")
                        {
                            FormuAct.SheZheng_KingMember(1, i);
                        }

                        // The flag is set when slot 1 of the first '@' group in field 18 is "5";
                        // once set it stays true for the rest of the pass.
                        if (!isHaveHuangHou && Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5")
                        {
                            isHaveHuangHou = true;
                        }


                        FormuAct.AutoFenghao(i);
                    }

                }
                else
                {
                    FormulaData.Member_KingQu_Dead(i);
                    i--;
                }

            }


            // This runs when i reaches the last index of the list as it is now, so the charge uses
            // the count after any deaths in this pass; 4 remaining rows give 200000.
            if (i >= Mainload.Member_King_qu.Count - 1)
            {
                StopCoroutine("Update_Member_king_Qu");
				FormulaData.CostKing_FromGuoKu(0, Mainload.Member_King_qu.Count*50000);
            }
            // The coroutine waits one frame after every row.
            yield return null;
        }
    }
}
