/*
 * Advances the per-row state of several Mainload lists as Unity coroutines: the rows of one group
 * in Member_Other_qu, and the rows of Member_Ci, Member_Hanmen, Doctor_now and Horse_Have. Each
 * coroutine walks its list by index and yields after each row (after each group for Doctor_now),
 * so the work is spread one row per frame. Rows are string lists whose numbers are parsed, changed
 * and written back as strings; several fields pack sub-values split by '|', and buffs pack an id
 * and a count split by '@'. After a removal or a death call the index is stepped back so the same
 * slot is visited again. Each loop calls StopCoroutine with its own name once the index reaches
 * the last row, and an empty list ends at once without yielding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    //妻妾更新
    IEnumerator MemberOtherQu_UpdateD(int ShijiaIndex)
    {
        // An out-of-range ShijiaIndex ends the coroutine with no work. Each row of the group gets
        // one pass: a step gated on Time_now, then buff expiry, stat growth, field-16 handling,
        // the countdown in field 13, and a final death check on field 16.
        if (ShijiaIndex < Mainload.Member_Other_qu.Count)
        {
            for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex].Count; i++)
            {
                // isDead keeps a row ended by the check below out of the rest of this pass,
                // because after i-- the index no longer points to that row.
                bool isDead = false;
                
                //妻妾死亡判定检测
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
                {
                    // This check runs only when Time_now[0] > 1 and Time_now[1] == 1. Field 3 is
                    // compared with the sixth '|' part of field 2, and a row that reaches or
                    // passes that value is ended.
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) >= int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[5]))
                    {
                        isDead = true;
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                        // The step back makes the loop's i++ land on the same index again. If the
                        // only row ends, i becomes -1, and the end check -1 >= 0 - 1 stops the
                        // coroutine.
                        i--;
                    }
                    else//正式数据变更
                    {
                        // The three changes in this block read field 3 before it is incremented at
                        // the end of the block. Field 17's change also reads the buff list in
                        // field 24 before this pass lowers the buff counts.
                        Mainload.Member_Other_qu[ShijiaIndex][i][15] = 
                            FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][15],
                            FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])).ToString(), true);
                        // Field 5 changes only while it is positive, so a zero or negative value
                        // stays as it is.
                        if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][5]) > 0)
                        {
                            Mainload.Member_Other_qu[ShijiaIndex][i][5] =
                                FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][5],
                                FormulaData.WuliChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])).ToString(), true);
                        }
                        Mainload.Member_Other_qu[ShijiaIndex][i][17] = FormulaData.YiBaiNumChange_Zheng(
                            Mainload.Member_Other_qu[ShijiaIndex][i][17],FormulaData.JiMouChangeYear(
                            Mainload.Member_Other_qu[ShijiaIndex][i][24].Split('|')).ToString(),false);

                        // Field 3 goes up by one only for rows that pass the check above.
                        Mainload.Member_Other_qu[ShijiaIndex][i][3] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) + 1).ToString();
                    }
                }

                if (!isDead)
                {
                    // These totals cover every listed buff, with each column of AllBuffData
                    // feeding one total. They start at zero, so a row with no buffs adds only its
                    // own base values.
                    float bufferYuansuCount = 0, bufferYuansuCount_wuxing = 0, bufferYuansuCount_qingxu = 0, bufferYuansuCount_yushu = 0, bufferShengyu = 0;
                    int bufferID = 0, bufferHanYun = 0;

                    // bufferRelax multiplies all four gains computed below; the value 1 leaves
                    // them unchanged.
                    float bufferRelax = 1;

                    //计算扩展属性
                    //检查buff
                    if (Mainload.Member_Other_qu[ShijiaIndex][i][24] != "null")
                    {
                        string[] tempBuff = Mainload.Member_Other_qu[ShijiaIndex][i][24].Split('|');
                        string tempBuffStr = "null";
                        for (int g = 0; g < tempBuff.Length; g++)
                        {
                            string[] tempBuffOne = tempBuff[g].Split('@');

                            if (tempBuffOne[0] == "19")
                            {
                                // Any buff with id 19 scales the four gains to 5%, however many
                                // times it appears.
                                bufferRelax = 0.05f;
                            }

                            // Every listed buff takes effect in this pass, including one with
                            // count 1 that is then left out of the rebuilt list.
                            bufferYuansuCount += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][2]);
                            bufferYuansuCount_wuxing += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][3]);
                            bufferYuansuCount_qingxu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][4]);
                            bufferYuansuCount_yushu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][5]);
                            bufferID += int.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][6]);
                            bufferHanYun += int.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][7]);
                            bufferShengyu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][8]);

                            // A count of "-1" marks a buff that never expires; it is copied back
                            // unchanged.
                            if (tempBuffOne[1] != "-1")
                            {
                                if (int.Parse(tempBuffOne[1]) > 1)
                                {
                                    // Timed buffs lose one from their count each tick; a buff
                                    // stored with 2 is written back as 1, and a count of 1 is
                                    // dropped without being written back.
                                    tempBuffOne[1] = (int.Parse(tempBuffOne[1]) - 1).ToString();
                                    if (tempBuffStr == "null")
                                    {
                                        tempBuffStr = tempBuffOne[0] + "@" + tempBuffOne[1];
                                    }
                                    else
                                    {
                                        tempBuffStr = tempBuffStr + "|" + tempBuffOne[0] + "@" + tempBuffOne[1];
                                    }
                                }
                            }
                            else
                            {
                                if (tempBuffStr == "null")
                                {
                                    tempBuffStr = tempBuff[g];
                                }
                                else
                                {
                                    tempBuffStr = tempBuffStr + "|" + tempBuff[g];
                                }
                            }
                        }

                        // The list is written back only after the loop, so a row whose last buff
                        // expired is set to "null".
                        Mainload.Member_Other_qu[ShijiaIndex][i][24] = tempBuffStr;
                    }

                    //计算学识影响数值
                    string isKuo = Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[2];
                    // The third and fourth '|' parts of field 2 choose which of the four slots
                    // gets boosted and how strongly.
                    float isKuoEXP = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[3]);
                    // Each multiplier is (GetRanom(50) + 50) / 100, so a draw of 20 gives 0.7.
                    List<float> wuxingzhi = new List<float>
                {
                    (TrueRandom.GetRanom(50) + 50) / (float)100,
                    (TrueRandom.GetRanom(50) + 50)  / (float)100,
                    (TrueRandom.GetRanom(50) + 50) / (float)100,
                    (TrueRandom.GetRanom(50) + 50) / (float)100
                };
                    // The base gains come from parts 3 to 6 of field 18.
                    List<float> qingxuzhi = new List<float>
                {
                    float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[3]),
                    float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[4]),
                    float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[5]),
                    float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[6])
                };

                    // The values "1" to "4" pick slot 0 to 3. That slot's base becomes 0.15 and
                    // its multiplier becomes 1 + EXP / 80, so an EXP of 40 gives 1.5. Any other
                    // value keeps the field-18 bases and the random multipliers in all four slots.
                    if (isKuo == "1")
                    {
                        wuxingzhi[0] = 1 + (isKuoEXP / 80);
                        qingxuzhi[0] = 0.15f;
                    }
                    else if (isKuo == "2")
                    {
                        wuxingzhi[1] = 1 + (isKuoEXP / 80);
                        qingxuzhi[1] = 0.15f;
                    }
                    else if (isKuo == "3")
                    {
                        wuxingzhi[2] = 1 + (isKuoEXP / 80);
                        qingxuzhi[2] = 0.15f;
                    }
                    else if (isKuo == "4")
                    {
                        wuxingzhi[3] = 1 + (isKuoEXP / 80);
                        qingxuzhi[3] = 0.15f;
                    }
                    // This factor comes from field 3: 10 gives 1.0, 25 gives 0.5, and 40 or more
                    // gives 0 after the clamp. It is not capped above, so a value of 0 gives about
                    // 1.33.
                    float minAge = (40 - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])) / 30f;
                    if (minAge < 0)
                    {
                        minAge = 0;
                    }

                    // Each gain is (base + buff total) × multiplier × age factor × bufferRelax.
                    // For example, base 0.15, no buffs, multiplier 1.5 and field 3 at 25 give 0.15
                    // × 1.5 × 0.5 = 0.1125, and buff 19 would cut that to about 0.0056.
                    List<float> yuansuzhi = new List<float>
                {
                    ((qingxuzhi[0] + bufferYuansuCount)*wuxingzhi[0])*minAge*bufferRelax,
                    ((qingxuzhi[1]+ bufferYuansuCount_wuxing)*wuxingzhi[1])*minAge*bufferRelax,
                    ((qingxuzhi[2]+ bufferYuansuCount_qingxu) * wuxingzhi[2])*minAge * bufferRelax,
                    ((qingxuzhi[3]+ bufferYuansuCount_yushu)*wuxingzhi[3])*minAge * bufferRelax,
                };

                    //计算隐藏值：身价
                    Mainload.Member_Other_qu[ShijiaIndex][i][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][4], yuansuzhi[0].ToString(), true);
                    // Field 5 may already have changed earlier in this pass; this gain is added on
                    // top of that change.
                    Mainload.Member_Other_qu[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][5], yuansuzhi[1].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][i][6] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][6], yuansuzhi[2].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][i][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][7], yuansuzhi[3].ToString(), true);

                    // The sum of the four gains drives the AutoAddShengYu increase to field 10,
                    // and the buff column-8 total is added to it.
                    float shenjiaCount = yuansuzhi[0] + yuansuzhi[1] + yuansuzhi[2] + yuansuzhi[3];
                    Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][10], 
                        (FormulaData.AutoAddShengYu(shenjiaCount) + bufferShengyu).ToString(), true);

                    // randomNoice is GetRanom(11) minus 5; it goes into field 8 together with the
                    // buff column-6 total.
                    int randomNoice = TrueRandom.GetRanom(11) - 5;
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][8], (randomNoice + bufferID).ToString(),false);
                    // Field 16 moves by the first part of field 18 plus the buff column-7 total.
                    // The resulting value decides whether the row continues below.
                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][16], (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[0]) + bufferHanYun).ToString(), false);
                    //加成记忆
                    Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(
                        Mainload.Member_Other_qu[ShijiaIndex][i][10], float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[1]).ToString(), true);

                    //加成心情
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(
                        Mainload.Member_Other_qu[ShijiaIndex][i][8], int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[2]).ToString(), false);

                    //属性变更
                    Mainload.Member_Other_qu[ShijiaIndex][i][20] = FormulaData.RelaxFuqi_OtherKing(Mainload.Member_Other_qu[ShijiaIndex][i][20]);

                    // Field 8 is replaced by the value MoodForFuqiRelax returns when given only
                    // the row's indices. The earlier field-8 changes are already stored in the row
                    // when it is called.
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.MoodForFuqiRelax(ShijiaIndex, i);

                    // If field 16 is zero or below, the events and the field-13 countdown are
                    // skipped and the row goes straight to Member_OtherQu_Dead in the else branch.
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
                    {
                        //创建新事件
                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 1, i);

                        //检查怀孕
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) > 0)
                        {
                            // Field 11 counts down each pass by column 3 of the AllMemberState row
                            // that field 9 indexes.
                            Mainload.Member_Other_qu[ShijiaIndex][i][11] = 
                                (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][9])][3])).ToString();//减去难度小时数
                        }
                        else
                        {
                            // Once field 11 is no longer positive, a nonzero field 9 is passed to
                            // MemberDataChangeForState with 0.
                            if (Mainload.Member_Other_qu[ShijiaIndex][i][9] != "0")
                            {//没怀孕，并且不是怀孕状态，直接清空
                                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, i);
                            }
                        }

                        // A new countdown can start only when field 13 is "-1" and the fifth '|'
                        // part of field 2 is "0". Field 9 must also be "0" or "16".
                        if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "-1" && (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[4] == "0"))
                        {
                            //妻妾怀孕准备期，男性规定的时候进行怀孕
                            if (Mainload.Member_Other_qu[ShijiaIndex][i][9] == "0" || Mainload.Member_Other_qu[ShijiaIndex][i][9] == "16")
                            {
                                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 1, i, true))
                                {
                                    // The countdown block below runs in this same pass, so a
                                    // freshly set 10 leaves the pass as 9 or -1.
                                    Mainload.Member_Other_qu[ShijiaIndex][i][13] = "10";//10小时后没起反应就报提示
                                    // Events are queued only when the second '|' part of field 2
                                    // is "-1". The queued records differ only in their code (170
                                    // here, then 168, 169 and 157 below), and each carries
                                    // ShijiaIndex and field 0.
                                    if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                    {
                                        Mainload.Event_now.Add(new List<string>()
                                    {
                                        "20","170|2|"+ShijiaIndex.ToString()+"@1@"+Mainload.Member_Other_qu[ShijiaIndex][i][0]+"|null|0"
                                    });
                                    }
                                }
                            }
                        }

                        // While field 13 is positive, each pass cancels the countdown with a (40 -
                        // field 16) percent chance. At field 16 of 30 that is 10%, and at 40 or
                        // more it is never cancelled.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) > 0)
                        {
                            //妻妾怀孕相关
                            if (TrueRandom.GetRanom(100) < (40 - int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16])))
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";//随机停止
                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                {
                                    Mainload.Event_now.Add(new List<string>()
                                {
                                    "20","168|2|"+ShijiaIndex.ToString()+"@1@"+Mainload.Member_Other_qu[ShijiaIndex][i][0]+"|null|0"
                                });
                                }
                            }
                            else
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) - 1).ToString();
                            }
                        }

                        //怀孕时间到，流产检测
                        if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "0")
                        {
                            // When field 13 reaches "0" the countdown is resolved. Field 16 sets
                            // the bound of the draw that is compared with 10.
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16])) < 10)//体魄检测10失败，50%可能死亡
                            {
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    // In this half, New_MemberOther is still called, and field 16
                                    // is set to "0", which sends the row to the death check below.
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);
                                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = "0";
                                }
                                else
                                {
                                    // Otherwise field 16 drops by 40 plus GetRanom(20). If that
                                    // leaves it at zero or below, the row is also ended below.
                                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }

                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";//随机停止
                                // Event 169 is queued only while field 16 is still positive, so a
                                // row about to be ended gets no event.
                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1" && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
                                {
                                    Mainload.Event_now.Add(new List<string>()
                                    {
                                        "20","169|2|"+ShijiaIndex.ToString()+"@1@"+Mainload.Member_Other_qu[ShijiaIndex][i][0]+"|null|0"
                                    });
                                }
                            }
                            else
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";//随机停止
                                // On success, New_MemberOther receives the tenth '|' part of field
                                // 2 and field 0 of this row.
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);

                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                {
                                    Mainload.Event_now.Add(new List<string>()
                                {
                                    "20","157|2|"+ShijiaIndex.ToString()+"@1@"+Mainload.Member_Other_qu[ShijiaIndex][i][0]+"|null|0"
                                });
                                }
                            }
                        }

                        // This check catches field 16 being driven to zero or below by the steps
                        // above in this pass.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) <= 0)
                        {
                            FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                            i--;
                        }
                    }
                    else
                    {
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                        i--;
                    }
                }

                // This is reached at the last row, including after a death there, because i-- and
                // the shortened list move together.
                if (i >= Mainload.Member_Other_qu[ShijiaIndex].Count - 1)
                {
                    StopCoroutine("MemberOtherQu_UpdateD");
                }
                // Yielding here hands control back after each row, so one row is handled per
                // frame.
                yield return null;
            }
        }
    }
    //词人更新
    IEnumerator MemberCi_Update()
    {
        // Field 2 of each Member_Ci row goes up by one per pass. A row whose field 1 is "null" is
        // removed once field 2 reaches Mainload.YearsMemberCiCun; other rows keep counting and
        // stay in the list.
        for (int i = 0; i < Mainload.Member_Ci.Count; i++)
        {
            Mainload.Member_Ci[i][2] = (int.Parse(Mainload.Member_Ci[i][2]) + 1).ToString();
            if (int.Parse(Mainload.Member_Ci[i][2]) >= Mainload.YearsMemberCiCun && Mainload.Member_Ci[i][1] == "null")
            {
                // The step back makes the next iteration look at the row that moved into this
                // slot.
                Mainload.Member_Ci.RemoveAt(i);
                i--;
            }

            if (i >= Mainload.Member_Ci.Count - 1)
            {
                StopCoroutine("MemberCi_Update");
            }
            yield return null;
        }
    }
    //暖男更新
    IEnumerator MemberHanMen_Update(bool isYearChange)
    {
        // Each Member_Hanmen row gets one pass per frame. The buff handling matches the group
        // update, except that buff column 9 feeds AutoGuanNumUp and there is no id-19 scaling. The
        // lifespan step runs only when the caller passes isYearChange.
        for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
        {
            float bufferYuansuCount = 0, bufferYuansuCount_wuxing = 0, bufferYuansuCount_qingxu = 0, bufferYuansuCount_yushu = 0, bufferShengyu = 0;
            int bufferID = 0, bufferHanYun = 0, bufferGuan = 0;

            //计算扩展属性
            //检查buff
            if (Mainload.Member_Hanmen[i][26] != "null")
            {
                // Field 26 uses the same format and expiry as field 24 above: "-1" entries are
                // kept, counts above 1 are lowered, and a count of 1 is dropped after it takes
                // effect.
                string[] tempBuff = Mainload.Member_Hanmen[i][26].Split('|');
                string tempBuffStr = "null";
                for (int g = 0; g < tempBuff.Length; g++)
                {
                    string[] tempBuffOne = tempBuff[g].Split('@');

                    bufferYuansuCount += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][2]);
                    bufferYuansuCount_wuxing += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][3]);
                    bufferYuansuCount_qingxu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][4]);
                    bufferYuansuCount_yushu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][5]);
                    bufferID += int.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][6]);
                    bufferHanYun += int.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][7]);
                    bufferShengyu += float.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][8]);
                    bufferGuan += int.Parse(Mainload.AllBuffData[int.Parse(tempBuffOne[0])][9]);


                    if (tempBuffOne[1] != "-1")
                    {
                        if (int.Parse(tempBuffOne[1]) > 1)
                        {
                            tempBuffOne[1] = (int.Parse(tempBuffOne[1]) - 1).ToString();
                            if (tempBuffStr == "null")
                            {
                                tempBuffStr = tempBuffOne[0] + "@" + tempBuffOne[1];
                            }
                            else
                            {
                                tempBuffStr = tempBuffStr + "|" + tempBuffOne[0] + "@" + tempBuffOne[1];
                            }
                        }
                    }
                    else
                    {
                        if (tempBuffStr == "null")
                        {
                            tempBuffStr = tempBuff[g];
                        }
                        else
                        {
                            tempBuffStr = tempBuffStr + "|" + tempBuff[g];
                        }
                    }
                }

                Mainload.Member_Hanmen[i][26] = tempBuffStr;
            }


            // Field 20 moves by 5 - GetRanom(11) plus the buff column-7 total.
            Mainload.Member_Hanmen[i][20] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][20], (5 - TrueRandom.GetRanom(11) + bufferHanYun).ToString(), false);

            // This call happens for every row, including one that field 20 ends just below.
            AutoGuanNumUp(-100, i, bufferGuan);

            // This check runs before the field-23 bonus below is added, so a row that falls to
            // zero here is ended even if that bonus would have lifted it.
            if (int.Parse(Mainload.Member_Hanmen[i][20]) <= 0)
            {
                FormulaData.Member_HanMen_Dead(i);
                i--;
            }
            else
            {
                // Fields 4 to 7 change here only by the buff totals; there is no random or
                // age-based growth for these rows.
                Mainload.Member_Hanmen[i][4] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][4], bufferYuansuCount.ToString(), true);
                Mainload.Member_Hanmen[i][5] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][5], bufferYuansuCount_wuxing.ToString(), true);
                Mainload.Member_Hanmen[i][6] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][6], bufferYuansuCount_qingxu.ToString(), true);
                Mainload.Member_Hanmen[i][7] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][7], bufferYuansuCount_yushu.ToString(), true);

                Mainload.Member_Hanmen[i][8] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][8], (5 - TrueRandom.GetRanom(11) + bufferID).ToString(), false);
                // Field 20 receives the first '|' part of field 23 only after the death check.
                Mainload.Member_Hanmen[i][20] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[i][20], Mainload.Member_Hanmen[i][23].Split('|')[0], false);
                //加成记忆
                Mainload.Member_Hanmen[i][17] = FormulaData.YiBaiNumChange(
                   Mainload.Member_Hanmen[i][17], (float.Parse(Mainload.Member_Hanmen[i][23].Split('|')[1]) + bufferShengyu).ToString(), true);
                //加成心情
                Mainload.Member_Hanmen[i][8] = FormulaData.YiBaiNumChange(
                    Mainload.Member_Hanmen[i][8], Mainload.Member_Hanmen[i][23].Split('|')[2], false);

                //寿命检查
                if (isYearChange)
                {
                    // If field 3 is below the sixth '|' part of field 2, the row ages; once it
                    // reaches that value, the row is ended. Field 22's change here reads field 26
                    // after this pass's buff expiry, not before it.
                    if (int.Parse(Mainload.Member_Hanmen[i][3]) < int.Parse(Mainload.Member_Hanmen[i][2].Split('|')[5]))
                    {
                        Mainload.Member_Hanmen[i][19] = FormulaData.YiBaiNumChange_Zheng(
                            Mainload.Member_Hanmen[i][19],
                            FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_Hanmen[i][3])).ToString(), true);
                        if (float.Parse(Mainload.Member_Hanmen[i][5]) > 0)
                        {
                            Mainload.Member_Hanmen[i][5] =
                                FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Hanmen[i][5],
                                FormulaData.WuliChangeYear(int.Parse(Mainload.Member_Hanmen[i][3])).ToString(), true);
                        }
                        Mainload.Member_Hanmen[i][22] = FormulaData.YiBaiNumChange_Zheng(
                            Mainload.Member_Hanmen[i][22], FormulaData.JiMouChangeYear(
                            Mainload.Member_Hanmen[i][26].Split('|')).ToString(), false);

                        Mainload.Member_Hanmen[i][3] = (int.Parse(Mainload.Member_Hanmen[i][3]) + 1).ToString();
                    }
                    else
                    {
                        FormulaData.Member_HanMen_Dead(i);
                        i--;
                    }
                }
            }

            // Same end check as above: it is true at the last row, including after a death there.
            if (i >= Mainload.Member_Hanmen.Count - 1)
            {
                StopCoroutine("MemberHanMen_Update");
            }
            yield return null;
        }
    }
    /// <summary>
    /// Each group in Doctor_now is handled fully within one frame. Every entry's field 3 goes up by
    /// one, and entries that reach the third '|' part of field 2 are removed, with t stepped back.
    /// The yield happens once per group.
    /// </summary>
    IEnumerator UpdateDoctor()
    {
        for (int i = 0; i < Mainload.Doctor_now.Count; i++)
        {
            for (int t = 0; t < Mainload.Doctor_now[i].Count; t++)
            {
                Mainload.Doctor_now[i][t][3] = (int.Parse(Mainload.Doctor_now[i][t][3]) + 1).ToString();

                if (int.Parse(Mainload.Doctor_now[i][t][3]) >= int.Parse(Mainload.Doctor_now[i][t][2].Split('|')[2]))
                {
                    Mainload.Doctor_now[i].RemoveAt(t);
                    t--;
                }
            }

            if (i >= Mainload.Doctor_now.Count - 1)
            {
                // DoctorUpdate runs once, after the last group. If Doctor_now is empty, the loop
                // never runs and DoctorUpdate is not called.
                FormulaData.DoctorUpdate();

                StopCoroutine("UpdateDoctor");
            }
            yield return null;
        }
    }
    //驭兽师时间转换
    IEnumerator UpdateHorse()
    {
        // In each Horse_Have entry, field 1 counts up toward field 2. An entry already at or past
        // that value is removed, and FamilyData[6] goes up by one. For example, fields 2 and 3
        // become 3 and 3 in one pass, and the entry is removed on the next.
        for (int i = 0; i < Mainload.Horse_Have.Count; i++)
        {
            if (int.Parse(Mainload.Horse_Have[i][1]) < int.Parse(Mainload.Horse_Have[i][2]))
            {
                Mainload.Horse_Have[i][1] = (int.Parse(Mainload.Horse_Have[i][1]) + 1).ToString();
            }
            else
            {
                Mainload.Horse_Have.RemoveAt(i);
                Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) + 1).ToString();
                i--;
            }

            if (i >= Mainload.Horse_Have.Count - 1)
            {
                StopCoroutine("UpdateHorse");
            }
            yield return null;
        }
    }
}
