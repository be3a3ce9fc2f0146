/*
 * Settles one turn for every row of Mainload.Member_qu. Each row is a list of strings whose
 * numbered fields hold a member's values, some packed as '|'-separated sub-fields. The coroutine
 * walks the rows by index and yields after each one, so the work spreads over one frame per row.
 * For each row it may age it on a year change, applies and counts down the buffs in field 27, and
 * applies the per-turn changes to fields 16, 12 and 10. If field 16 stays above zero, it then adds
 * yields to fields 6 to 9, runs the field 18 and field 24 countdowns and raises events. Rows that
 * end go to FormulaData.Member_qu_Dead and the index steps back one; after the last index the
 * messages from FormulaData.AutoZhiZe are posted as one tip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Steamworks;
using DG.Tweening;

public partial class MainUpdate : MonoBehaviour
{

    // 生死粮思绪均由万物做好数据化准备工作，再汇入此函数中进行结算
    private IEnumerator Update_Member_qu(bool isYearChange = false)
    {
        // Collects the non-"null" strings returned by FormulaData.AutoZhiZe across all rows,
        // joined by newlines; the string "null" marks that nothing has been collected yet.
        string ZhiZeTip = "null";
        // The body decrements Membernum after each Member_qu_Dead call, and Count is read again on
        // every pass rather than cached.
        for (int Membernum = 0; Membernum < Mainload.Member_qu.Count; Membernum++)
        {
            bool dead = false;

            // Ageing runs only when the caller passes isYearChange; ordinary turns go straight to
            // the settlement below.
            if (isYearChange)
            {
                // Field 5 is compared with the sixth '|' sub-field of field 2; reaching or passing
                // it ends the row, e.g. 60 against a limit of 60.
                if (int.Parse(Mainload.Member_qu[Membernum][5]) >= int.Parse(Mainload.Member_qu[Membernum][2].Split('|')[5]))
                {
                    dead = true;
                    FormulaData.Member_qu_Dead(Membernum, "0", 0, "0");
                    // Stepping back one makes the loop's increment land on the same index again,
                    // so if Member_qu_Dead removed this row, the row that now sits there is not
                    // skipped.
                    Membernum--;
                }
                else
                {
                    // The three yearly changes read field 5 before it is incremented, so they use
                    // the value from the ending year.
                    Mainload.Member_qu[Membernum][15] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[Membernum][15], (FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_qu[Membernum][5]))).ToString(), true);
                    // Field 7 gets its yearly change only while it is above zero; a zero or
                    // negative value is left as it is.
                    if (float.Parse(Mainload.Member_qu[Membernum][7]) > 0)
                    {
                        Mainload.Member_qu[Membernum][7] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[Membernum][7], (FormulaData.WuliChangeYear(int.Parse(Mainload.Member_qu[Membernum][5]))).ToString(), true);
                    }
                    // This change is driven by the buff list in field 27 rather than by field 5.
                    Mainload.Member_qu[Membernum][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[Membernum][19], (FormulaData.JiMouChangeYear(Mainload.Member_qu[Membernum][27].Split('|'))).ToString(), false);
                    // Field 5 goes up by one per year change, e.g. "17" becomes "18".
                    Mainload.Member_qu[Membernum][5] = (int.Parse(Mainload.Member_qu[Membernum][5]) + 1).ToString();
                }
            }
            // Rows that ended in the year check skip the whole turn.
            if (!dead)
            {
                // These totals sum columns 2 to 8 of AllBuffData for each buff listed in field 27;
                // they start at zero, so a row with no buffs adds nothing.
                float buff_wuli = 0;
                float buff_nengliang = 0;
                float buff_liliang = 0;
                float buff_minjie = 0;

                int buff_jingshen = 0;
                int buff_liliangxiaofei = 0;
                float buff_zhikong = 0;

                // This multiplier applies to every yield below; it stays 1 unless buff id 19 is
                // present, which cuts all yields to 5 percent.
                float buff_wuzi = 1;

                // Field 27 holds "null" or entries of the form id@count joined by '|'.
                if (Mainload.Member_qu[Membernum][27] != "null")
                    // 18811@1|19159@-1
                {
                    string[] buffInfos = Mainload.Member_qu[Membernum][27].Split('|');   // 18811@1 19159@-1
                    // This is the rebuilt list; it stays "null" if every buff expires this turn.
                    string tempnew = "null";
                    for (int buffInfo = 0; buffInfo < buffInfos.Length; buffInfo++) // 18811@1
                    {
                        string[] buffValues = buffInfos[buffInfo].Split('@');
                        // The match is on the exact string "19", so ids such as 190 do not trigger
                        // it.
                        if (buffValues[0] == "19")
                            buff_wuzi = 0.05f;

                        // Every listed buff adds to the totals this turn, including one whose
                        // count is 1 and is dropped from the list below.
                        buff_wuli = buff_wuli + float.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][2]);
                        buff_nengliang = buff_nengliang + float.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][3]);
                        buff_liliang = buff_liliang + float.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][4]);
                        buff_minjie = buff_minjie + float.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][5]);
                        buff_jingshen = buff_jingshen + int.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][6]);
                        buff_liliangxiaofei = buff_liliangxiaofei + int.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][7]);
                        buff_zhikong = buff_zhikong + float.Parse(Mainload.AllBuffData[int.Parse(buffValues[0])][8]);

                        // A count of -1 marks a buff that is copied back unchanged; any other
                        // count of 1 or less is dropped, since only counts above 1 are written
                        // back.
                        if (buffValues[1] != "-1")
                        {
                            if (int.Parse(buffValues[1]) > 1)
                            {
                                // The count is reduced by 1 per turn; for example 18811@5 is
                                // stored as 18811@4, and 18811@1 is removed.
                                buffValues[1] = (int.Parse(buffValues[1]) - 1).ToString();
                                if (tempnew == "null")
                                    tempnew = buffValues[0] + "@" + buffValues[1];
                                else
                                    tempnew = tempnew + "|" + buffValues[0] + "@" + buffValues[1];
                            }
                        }
                        else
                        {
                            if (tempnew == "null")
                                tempnew = buffInfos[buffInfo];
                            else
                                tempnew = tempnew + "|" + buffInfos[buffInfo];
                        }
                    }
                    // Example: "18811@1|19159@-1" is written back as "19159@-1", and "18811@1"
                    // alone becomes "null".
                    Mainload.Member_qu[Membernum][27] = tempnew;
                }

                // Accumulates this turn's yields into fields 6 to 9; AutoAddShengYu later turns
                // the total into the field 12 change.
                float tempa = 0;
                // Index into Mainload.Fudi_now, taken from the first '|' sub-field of field 4.
                int fudiNum = int.Parse(Mainload.Member_qu[Membernum][4].Split('|')[0]);

                // 野外工作素材资源不足自主转职计算
                if (Mainload.Member_qu[Membernum][32] != "-1|0|0" && Mainload.Member_qu[Membernum][11] == "0")
                {
                    // Only rows whose field 32 differs from "-1|0|0" and whose field 11 is "0" are
                    // passed here.
                    string tempd = FormulaData.AutoZhiZe(Mainload.Member_qu[Membernum][32], 1, Membernum);

                    if (tempd != "null")
                    {
                        // Messages from several rows are stacked one per line in the single tip
                        // shown after the last row.
                        if (ZhiZeTip == "null")
                            ZhiZeTip = tempd;
                        else
                            ZhiZeTip = ZhiZeTip + "\n" + tempd;
                    }
                }

                // 健康值变化
                Mainload.Member_qu[Membernum][16] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][16], (int.Parse(Mainload.Member_qu[Membernum][21].Split('|')[0]) + buff_liliangxiaofei).ToString(), false);
                // Field 16 changes by the first sub-field of field 21 plus the column 7 buff
                // total, field 12 by the second sub-field, and field 10 by the third sub-field
                // plus the column 6 buff total.
                Mainload.Member_qu[Membernum][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][12], Mainload.Member_qu[Membernum][21].Split('|')[1], true);
                Mainload.Member_qu[Membernum][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][10], (int.Parse(Mainload.Member_qu[Membernum][21].Split('|')[2]) + buff_jingshen).ToString(), false);

                // 园区工作给住宿条件贡献不同值
                if (Mainload.Member_qu[Membernum][11] == "0" || Mainload.Member_qu[Membernum][11] == "14")
                {
                    // Rows whose field 11 is "0" or "14" take two more changes from
                    // GetXQ_JK_byHJBJ, fed by columns 30 and 32 of the Fudi_now row: element 0
                    // goes to field 10 and element 1 to field 16.
                    Mainload.Member_qu[Membernum][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][10], FormulaData.GetXQ_JK_byHJBJ(float.Parse(Mainload.Fudi_now[fudiNum][30]), float.Parse(Mainload.Fudi_now[fudiNum][32]))[0].ToString(), false);
                    Mainload.Member_qu[Membernum][16] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][16], FormulaData.GetXQ_JK_byHJBJ(float.Parse(Mainload.Fudi_now[fudiNum][30]), float.Parse(Mainload.Fudi_now[fudiNum][32]))[1].ToString(), false);

                    // The return value decides the level passed to RelaxFuqi_CostLv for field 31:
                    // the fourth sub-field of field 4 when true, 1 otherwise. Only the true case
                    // also adds the two sub-fields of field 22 to fields 16 and 10.
                    if (FormulaData.MemberCost_AddData_ZZhai(int.Parse(Mainload.Member_qu[Membernum][4].Split('|')[3]), 1, Membernum))
                    {
                        Mainload.Member_qu[Membernum][31] = FormulaData.RelaxFuqi_CostLv(Mainload.Member_qu[Membernum][31], int.Parse(Mainload.Member_qu[Membernum][4].Split('|')[3]));

                        //额外卫生条件
                        Mainload.Member_qu[Membernum][16] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][16], Mainload.Member_qu[Membernum][22].Split('|')[0], false);
                        Mainload.Member_qu[Membernum][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][10], Mainload.Member_qu[Membernum][22].Split('|')[1], false);
                    }
                    else
                        Mainload.Member_qu[Membernum][31] = FormulaData.RelaxFuqi_CostLv(Mainload.Member_qu[Membernum][31], 1);

                    // 心情值
                    Mainload.Member_qu[Membernum][10] = FormulaData.MoodForFuqiRelax(-1, Membernum);
                    // Field 10 was just assigned, not adjusted, from MoodForFuqiRelax, so its
                    // return is what remains after this block; FuFoodCost_AddData then runs for
                    // the same row.
                    FormulaData.FuFoodCost_AddData(1, Membernum);
                }

                // 确认存活则进行基础结算
                if (int.Parse(Mainload.Member_qu[Membernum][16]) > 0)
                {
                    // 事件轮询前处理
                    CreateMemberEvent.CreatEvent_Our(1, Membernum);
                    // Both event hooks run before the yield calculation, and only for rows still
                    // alive after the changes above.
                    CreateMemberEvent.AutoUpdateMemberEvent(-1, 1, Membernum);

                    // Example: field 16 of 80 and field 10 of 60 give 140/200 = 0.7, and field 22
                    // sub-fields of 10 and 10 give 20/20 = 1, so randomlv is 0.7.
                    float randomlv = (((float.Parse(Mainload.Member_qu[Membernum][16])) + (float.Parse(Mainload.Member_qu[Membernum][10])))) / 200 * ((float.Parse(Mainload.Member_qu[Membernum][22].Split('|')[0]) + float.Parse(Mainload.Member_qu[Membernum][22].Split('|')[1])) / 20);

                    // The third sub-field of field 2 picks which of the four yields gets a fixed
                    // factor; the fourth sub-field sets its size.
                    float zhuangtai = float.Parse(Mainload.Member_qu[Membernum][2].Split('|')[2]);
                    float tiansi = float.Parse(Mainload.Member_qu[Membernum][2].Split('|')[3]);

                    List<float> jiachengshagnyu = new List<float>();
                    // Random factor (GetRanom(50) + 50) / 100, e.g. a roll of 20 gives 0.7; the
                    // same j is reused for every slot that is not picked.
                    float j = (((float)TrueRandom.GetRanom(50) + 50) / 100);
                    // Column 4 of the AllMemberState row for the state in field 11 scales every
                    // slot.
                    float jian = float.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_qu[Membernum][11])][4]);
                    List<float> xiaoshouzhilv ;
                    
                    float CalcZhangJian;

                    // Base personal rates come from sub-fields 3 to 6 of field 21, one for each of
                    // fields 6 to 9.
                    xiaoshouzhilv = new List<float> {float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[3]), float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[4]), float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[5]), float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[6])};

                    // With 0, all four slots are random. With 1 to 4, the matching slot gets (1 +
                    // tiansi / 80) * jian instead, e.g. tiansi 40 gives 1.5 * jian, and its base
                    // rate becomes 0.15.
                    if (zhuangtai == 0)
                    {
                        jiachengshagnyu = new List<float> { j * jian, j * jian, j * jian, j * jian };
                    }
                    else if (zhuangtai == 1)
                    {
                        jiachengshagnyu = new List<float> { (1 + tiansi / 80) * jian, j * jian, j * jian, j * jian };
                        xiaoshouzhilv[0] = 0.15f;
                    }
                    else if (zhuangtai == 2)
                    {
                        jiachengshagnyu = new List<float> { j * jian, (1 + tiansi / 80) * jian, j * jian, j * jian };
                        xiaoshouzhilv[1] = 0.15f;
                    }
                    else if (zhuangtai == 3)
                    {
                        jiachengshagnyu = new List<float> { j * jian, j * jian, (1 + tiansi / 80) * jian, j * jian };
                        xiaoshouzhilv[2] = 0.15f;
                    }
                    else if (zhuangtai == 4)
                    {
                        jiachengshagnyu = new List<float> { j * jian, j * jian, j * jian, (1 + tiansi / 80) * jian };
                        xiaoshouzhilv[3] = 0.15f;
                    }

                    // The factor falls linearly with field 5: 10 gives 1.0, 25 gives 0.5, and 40
                    // or more gives 0 after the clamp, which zeroes every yield below.
                    CalcZhangJian = (float)(40 - float.Parse(Mainload.Member_qu[Membernum][5])) / 30;

                    if (CalcZhangJian < 0)
                        CalcZhangJian = 0;

                    // The Fudi_now share is added only when the index from field 4 is zero or
                    // more.
                    if (fudiNum >= 0)
                    {
                        float tempgz = float.Parse(Mainload.Fudi_now[fudiNum][5]);
                        // A column 5 value of zero or less is treated as 1, which keeps the 0.1 /
                        // tempgz divisor finite.
                        if (tempgz <= 0)
                            tempgz = 1;

                        //园区
                        Mainload.Member_qu[Membernum][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][6], (float.Parse(Mainload.Fudi_now[fudiNum][6]) * (0.1f / tempgz) * jiachengshagnyu[0] * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                        // Each of fields 6 to 9 adds its Fudi_now column times 0.1 / tempgz; e.g.
                        // a column value of 50 with tempgz 5 gives 1 before the slot, randomlv,
                        // buff and field 5 factors.
                        Mainload.Member_qu[Membernum][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][7], (float.Parse(Mainload.Fudi_now[fudiNum][7]) * (0.1f / tempgz) * jiachengshagnyu[1] * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                        Mainload.Member_qu[Membernum][8] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][8], (float.Parse(Mainload.Fudi_now[fudiNum][8]) * (0.1f / tempgz) * jiachengshagnyu[2] * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                        Mainload.Member_qu[Membernum][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][9], (float.Parse(Mainload.Fudi_now[fudiNum][9]) * (0.1f / tempgz) * jiachengshagnyu[3] * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);

                        // tempa repeats the four amounts just added, so the field 12 change below
                        // reflects them.
                        tempa = tempa + float.Parse(Mainload.Fudi_now[fudiNum][6]) * (0.1f / tempgz) * jiachengshagnyu[0] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Fudi_now[fudiNum][7]) * (0.1f / tempgz) * jiachengshagnyu[01] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Fudi_now[fudiNum][8]) * (0.1f / tempgz) * jiachengshagnyu[02] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Fudi_now[fudiNum][9]) * (0.1f / tempgz) * jiachengshagnyu[3] * randomlv * CalcZhangJian * buff_wuzi;
                    }

                    //个人
                    Mainload.Member_qu[Membernum][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][6], (((xiaoshouzhilv[0] + buff_wuli) * jiachengshagnyu[0]) * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                    // The personal share adds each base rate plus its matching buff total, and
                    // every line here scales by slot 0 of jiachengshagnyu.
                    Mainload.Member_qu[Membernum][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][7], (((xiaoshouzhilv[1] + buff_nengliang) * jiachengshagnyu[0]) * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                    Mainload.Member_qu[Membernum][8] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][8], (((xiaoshouzhilv[2] + buff_liliang) * jiachengshagnyu[0]) * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                    Mainload.Member_qu[Membernum][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][9], (((xiaoshouzhilv[3] + buff_minjie) * jiachengshagnyu[0]) * randomlv * buff_wuzi * CalcZhangJian).ToString(), true);
                    // This sum reads the field 21 sub-fields as stored, so the 0.15 override and
                    // the buff totals are not part of it.
                    tempa = tempa + float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[3]) * jiachengshagnyu[0] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[4]) * jiachengshagnyu[0] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[5]) * jiachengshagnyu[0] * randomlv * CalcZhangJian * buff_wuzi + float.Parse(Mainload.Member_qu[Membernum][21].Split('|')[6]) * jiachengshagnyu[0] * randomlv * CalcZhangJian * buff_wuzi;

                    // AutoAddShengYu converts the accumulated total into the field 12 change, and
                    // the column 8 buff total is added on top.
                    Mainload.Member_qu[Membernum][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Membernum][12], (FormulaData.AutoAddShengYu(tempa) + buff_zhikong).ToString(), true);

                    // 计算个人体力上限

                    if (Mainload.Member_qu[Membernum][32] == "-1|0|0")
                        Mainload.Member_qu[Membernum][20] = (FormulaData.GetTiliMax(int.Parse(Mainload.Member_qu[Membernum][5]))).ToString();
                    else
                        Mainload.Member_qu[Membernum][20] = Mathf.CeilToInt((FormulaData.GetTiliMax(int.Parse(Mainload.Member_qu[Membernum][5]))) / 4f).ToString();

                    // While field 13 is above zero, each turn subtracts column 3 of the current
                    // AllMemberState row.
                    if (int.Parse(Mainload.Member_qu[Membernum][13]) > 0)
                    {
                        Mainload.Member_qu[Membernum][13] = (int.Parse(Mainload.Member_qu[Membernum][13]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_qu[Membernum][11])][3])).ToString();
                    }

                    // 取消征召状态
                    if (int.Parse(Mainload.Member_qu[Membernum][13]) <= 0 && Mainload.Member_qu[Membernum][11] != "0")
                    {
                        // Once field 13 is zero or below and field 11 is not "0", the row is
                        // switched via MemberDataChangeForState.
                        FormulaData.MemberDataChangeForState(0, 1, -1, 1, Membernum);
                    }

                    // The field 18 timer can start only when it is idle at "-1" and the fifth
                    // sub-field of field 2 is "0".
                    if (Mainload.Member_qu[Membernum][18] == "-1" && Mainload.Member_qu[Membernum][2].Split('|')[4] == "0")
                    {
                        if (Mainload.Member_qu[Membernum][11] == "0" || Mainload.Member_qu[Membernum][11] == "16")
                        {
                            // Field 24 acts as a cooldown: while it is above zero it drops by one
                            // per qualifying turn and no roll is made.
                            if (int.Parse(Mainload.Member_qu[Membernum][24]) <= 0)
                            {
                                // The roll succeeds when GetRanom(100) falls below the chance
                                // returned by Rand_HuaiYun.
                                if ((TrueRandom.GetRanom(100)) < FormulaData.Rand_HuaiYun(-1, 1, Membernum, true))
                                {
                                    // The timer starting at 10 is also decremented later in this
                                    // same pass, so it reaches "0" nine turns later unless it is
                                    // cleared early below; field 24 restarts at 34.
                                    Mainload.Member_qu[Membernum][18] = "10";
                                    Mainload.Member_qu[Membernum][24] = "34";

                                    // If column 5 of event 57 is among the current decision ids,
                                    // the event is resolved at once; otherwise it is queued in
                                    // Event_now with the row's field 0 embedded.
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[57][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(57, -1, 0, -1, -1, 1, Membernum);
                                    }
                                    else
                                    {
                                        Mainload.Event_now.Add(new List<string> { "20", "57|6|-1@1@" + Mainload.Member_qu[Membernum][0] + "|null|0" });
                                    }
                                }
                            }
                            else
                                Mainload.Member_qu[Membernum][24] = (int.Parse(Mainload.Member_qu[Membernum][24]) - 1).ToString();
                        }
                    }

                    if (int.Parse(Mainload.Member_qu[Membernum][18]) > 0)
                    {
                        // The threshold for clearing the timer early is 30 minus field 16, e.g. 10
                        // gives 20; at 30 or above it is zero or negative.
                        if ((TrueRandom.GetRanom(100)) < (30 - int.Parse(Mainload.Member_qu[Membernum][16])))
                        {
                            Mainload.Member_qu[Membernum][18] = "-1";

                            // Event 68 follows the same resolve-or-queue rule as event 57.
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[68][5]))
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(68, -1, 0, -1, -1, 1, Membernum);
                            }
                            else
                            {
                                Mainload.Event_now.Add(new List<string> { "20", "68|6|-1@1@" + Mainload.Member_qu[Membernum][0] + "|null|0" });
                            }
                        }
                        else
                            Mainload.Member_qu[Membernum][18] = (int.Parse(Mainload.Member_qu[Membernum][18]) - 1).ToString();
                        // A fifth sub-field of "1" in field 2 returns the timer to idle whatever
                        // happened above.
                        if (Mainload.Member_qu[Membernum][2].Split('|')[4] == "1")
                            Mainload.Member_qu[Membernum][18] = "-1";
                    }

                    // Counts rows whose field 16 is above zero but at or below HealthWarnNum.
                    if (int.Parse(Mainload.Member_qu[Membernum][16]) > 0 && int.Parse(Mainload.Member_qu[Membernum][16]) <= Mainload.HealthWarnNum)
                    {
                        Mainload.MemberNumWillDead += 1;
                    }

                    // This is reached in the pass where the countdown lands on 0; the timer goes
                    // back to idle first.
                    if (Mainload.Member_qu[Membernum][18] == "0")
                    {
                        Mainload.Member_qu[Membernum][18] = "-1";
                        // The threshold is 50 minus field 16; if the roll fails, only
                        // New_MemberNow is called.
                        if ((TrueRandom.GetRanom(100)) < (50 - int.Parse(Mainload.Member_qu[Membernum][16])))
                        {
                            int suiji = 0;
                            // Read before any Member_qu_Dead call, because after that call the
                            // index may point to another row.
                            string zhuangtaiss = Mainload.Member_qu[Membernum][2].Split('|')[0];
                            // suiji records the outcome for event 56: 1 for the branch with
                            // New_MemberNow and Member_qu_Dead, 0 when the field 16 loss ends the
                            // row, and 2 when the row survives.
                            if ((TrueRandom.GetRanom(100)) < 50)
                            {
                                suiji = 1;
                                FormulaData.New_MemberNow(0, Membernum, -1, 1);
                                FormulaData.Member_qu_Dead(Membernum, "3", 0, "0");
                                Membernum--;
                            }
                            else
                            {
                                // Field 16 drops by GetRanom(20) + 40, e.g. 70 with a roll of 5
                                // becomes 25.
                                Mainload.Member_qu[Membernum][16] = (int.Parse(Mainload.Member_qu[Membernum][16]) - (TrueRandom.GetRanom(20) + 40)).ToString();

                                if (int.Parse(Mainload.Member_qu[Membernum][16]) <= 0)
                                {
                                    suiji = 0;
                                    FormulaData.Member_qu_Dead(Membernum, "3", 0, "0");
                                    Membernum--;
                                }
                                else
                                {
                                    suiji = 2;
                                    // Counts the surviving row if the loss has left field 16 in
                                    // the warning band.
                                    if (int.Parse(Mainload.Member_qu[Membernum][16]) > 0 && int.Parse(Mainload.Member_qu[Membernum][16]) <= Mainload.HealthWarnNum)
                                    {
                                        Mainload.MemberNumWillDead += 1;
                                    }
                                }
                            }

                            // Event 56 carries "14@" plus suiji, and the queued form also carries
                            // the field 2 sub-field saved above.
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[56][5]))
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(56, -1, 0, -1, -1, 1, Membernum, "14@" + suiji.ToString());
                            }
                            else
                            {
                                Mainload.Event_now.Add(new List<string> { "20", "56|6|null|14@" + suiji.ToString() + "@"+ zhuangtaiss +"|0" });
                            }
                        }
                        else
                        {
                            FormulaData.New_MemberNow(0, Membernum, -1, 1);
                        }
                    }
                }
                else
                {
                    // Field 16 at zero or below passes "1" as the second argument; the year check
                    // passes "0" and the branch above "3".
                    FormulaData.Member_qu_Dead(Membernum, "1", 0, "0");
                    Membernum--;
                }

            }

            // 更新结束
            if (Membernum >= Mainload.Member_qu.Count - 1)
            {
                // The last index ends the run: the named coroutine is stopped, PerData[0] takes
                // YiShu_AutoZhiZe_Temp and any collected messages are posted. With no rows the
                // loop never runs, so none of this happens.
                StopCoroutine("Update_Member_qu");

                // 再给个补发
                Mainload.PerData[0] = Mainload.YiShu_AutoZhiZe_Temp;

                if (ZhiZeTip != "null")
                {
                    // The tip entry wraps the joined text with the fixed values "0", "null" and
                    // "0".
                    Mainload.Event_Tip.Add(new List<string> { "0", "null", ZhiZeTip, "0" });
                }
            }
            // Yielding null returns control until the next frame, so each row is settled in its
            // own frame.
            yield return null;
        }
    }
}
