/*
 * Advances per-frame world state for the entries in Mainload.WangGData_now and fills vacant
 * offices, all through shared static Mainload data. UpdateWangG is a coroutine that handles one
 * entry per frame. For a live entry it collects yearly tax into PerData[4], adjusts columns 5 and
 * 6, drains column 10, and then tries a chain of randomly rolled outcomes, of which at most one is
 * taken per entry per pass. At the last entry it charges the accumulated tax as coins.
 * GuanZhiJun_AutoBu and GuanZhiZY_AutoBu fill at most one vacant "-2|null" slot per call, either
 * by queuing a prompt event or by starting GuanChange_AutoB, and GuanZhiJun_AutoBu then always
 * starts GuanZhiXian_AutoBu to walk the county rows one per frame. AutoGuanNumUp adds a computed
 * increment to the number after "|" in a member's office field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// 反王更新
    /// </summary>
    /// <returns></returns>
    IEnumerator UpdateWangG(bool isYearChange)
    {
        // Limits the revolt event to one per run of the coroutine. It is set only once a revolt
        // event is actually queued, and it is checked before the revolt roll of every later entry.
        bool isHaveZaoFan = false;
        // The yield at the end of the body means each entry is handled on its own frame, so one
        // full pass spans WangGData_now.Count frames.
        for (int i = 0; i < Mainload.WangGData_now.Count; i++)
        {
            //反王更新
            if (Mainload.WangGData_now[i][0] != "null")
            {
                //缴纳城税
                if (isYearChange)
                {
                    // The yearly tax for this entry goes through FormulaData.AutoTaxToJX_FanWang,
                    // using column 11 of the entry.
                    FormulaData.AutoTaxToJX_FanWang(i, int.Parse(Mainload.WangGData_now[i][11]));
                    // When FamilyData[9] is "0", the player's holdings in city i add to
                    // PerData[4]. This sum builds up across all entries and is charged only once,
                    // at the last index.
                    if (Mainload.FamilyData[9] == "0")
                    {
                        for (int j = 0; j < Mainload.Fudi_now.Count; j++)
                        {
                            // A Fudi_now row belongs to city i when the first '|' field of its
                            // column 0 equals i. The charge is (column 2 + column 5) times the
                            // first '|' part of WangGData column 12. For example, 3 and 2 with a
                            // rate of "10|4" add 50.
                            if (Mainload.Fudi_now[j][0].Split('|')[0] == i.ToString())
                            {
                                Mainload.PerData[4] += (int.Parse(Mainload.Fudi_now[j][2]) + int.Parse(Mainload.Fudi_now[j][5])) * int.Parse(Mainload.WangGData_now[i][12].Split('|')[0]);
                            }
                        }
                        for (int j = 0; j < Mainload.NongZ_now[0].Count; j++)
                        {
                            // Only NongZ_now[0] rows whose column 0 is "-1" and whose column 4
                            // points at city i count here. Each is charged column 5 times the
                            // second '|' part of column 12. For example, 6 with "10|4" adds 24.
                            if (Mainload.NongZ_now[0][j][4].Split('|')[0] == i.ToString() && Mainload.NongZ_now[0][j][0] == "-1")
                            {
                                Mainload.PerData[4] += int.Parse(Mainload.NongZ_now[0][j][5]) * int.Parse(Mainload.WangGData_now[i][12].Split('|')[1]);
                            }
                        }
                    }
                }
                //反王士兵数变化
                if (int.Parse(Mainload.WangGData_now[i][5]) < Mainload.JunNumMax_FanWang)
                {
                    //士兵增加
                    if (int.Parse(Mainload.WangGData_now[i][5]) * 100 * (18 - Mainload.Time_now[1]) < long.Parse(Mainload.WangGData_now[i][10]))
                    {
                        // This branch is reached only when column 10 exceeds column 5 × 100 × (18
                        // − Time_now[1]). For example, 2000 soldiers at Time_now[1] = 6 need more
                        // than 2,400,000. Soldiers then grow by (GetRanom(2)+1)×100, and column 6
                        // rises through YiBaiNumChange_Zheng.
                        Mainload.WangGData_now[i][5] = (int.Parse(Mainload.WangGData_now[i][5]) + (TrueRandom.GetRanom(2) + 1) * 100).ToString();
                        // The change to column 6 is applied as a string offset of GetRanom(3)+2,
                        // and the result is written back as a string.
                        Mainload.WangGData_now[i][6] = FormulaData.YiBaiNumChange_Zheng(Mainload.WangGData_now[i][6], (TrueRandom.GetRanom(3) + 2).ToString(), false);
                    }
                    else if (int.Parse(Mainload.WangGData_now[i][5]) * 100 * (13 - Mainload.Time_now[1]) > long.Parse(Mainload.WangGData_now[i][10]))
                    {
                        // This shrink branch is taken when column 10 is below column 5 × 100 × (13
                        // − Time_now[1]). Soldiers only drop while above 1000, and they drop by
                        // (GetRanom(4)+1)×200.
                        if (int.Parse(Mainload.WangGData_now[i][5]) > 1000)
                        {
                            Mainload.WangGData_now[i][5] = (int.Parse(Mainload.WangGData_now[i][5]) - (TrueRandom.GetRanom(4) + 1) * 200).ToString();
                        }
                        // Column 6 is lowered only while it is above 30.
                        if (int.Parse(Mainload.WangGData_now[i][6]) > 30)
                        {
                            Mainload.WangGData_now[i][6] = FormulaData.YiBaiNumChange_Zheng(Mainload.WangGData_now[i][6], (-(TrueRandom.GetRanom(2) + 1)).ToString(), false);
                        }
                    }
                    else if (int.Parse(Mainload.WangGData_now[i][6]) > 90)
                    {
                        // When neither threshold applies, column 6 above 90 drifts down by
                        // GetRanom(2). Otherwise it drifts up by the same amount.
                        Mainload.WangGData_now[i][6] = FormulaData.YiBaiNumChange_Zheng(Mainload.WangGData_now[i][6], (-(TrueRandom.GetRanom(2))).ToString(), false);
                    }
                    else
                    {
                        Mainload.WangGData_now[i][6] = FormulaData.YiBaiNumChange_Zheng(Mainload.WangGData_now[i][6], (TrueRandom.GetRanom(2)).ToString(), false);
                    }
                }
                // Every live entry pays column 5 × 100 from column 10 on each pass, including when
                // soldiers are at JunNumMax_FanWang and the block above was skipped. For example,
                // 3000 soldiers cost 300,000.
                Mainload.WangGData_now[i][10] = (long.Parse(Mainload.WangGData_now[i][10]) - int.Parse(Mainload.WangGData_now[i][5]) * 100).ToString();
                //讨伐概率
                int tfgl = 2;
                // tfgl starts at 2. When both the soldier count and the first '|' field of
                // KingCityData_now[0] are positive, it becomes 1 + ceil(ratio). For example, 5000
                // / 2000 gives 1 + 3 = 4. The guard also keeps the division away from zero.
                if (int.Parse(Mainload.WangGData_now[i][5]) > 0 && int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > 0)
                {
                    tfgl = 1 + Mathf.CeilToInt(float.Parse(Mainload.WangGData_now[i][5]) / float.Parse(Mainload.KingCityData_now[0].Split('|')[0]));
                }
                if (tfgl > 8)
                {
                    // The cap of 8 applies before the ZhengLing adjustments below, so the final
                    // tfgl can still exceed 8.
                    tfgl = 8;
                }
                // bandNum is floor((ZhengLing_Now[2] − 20) / 5), with negative results raised to
                // 0. For example, 37 gives 3, and 15 gives 0.
                int bandNum = Mathf.FloorToInt((float.Parse(Mainload.ZhengLing_Now[2]) - 20f) / 5f);
                if (bandNum < 0)
                {
                    bandNum = 0;
                }
                // A ZhengLing_Now[1] of "0" adds 5, and "1" adds nothing. Continuing the example,
                // 4 + 5 + 3 = 12, which is later compared against GetRanom(100).
                tfgl += (1 - int.Parse(Mainload.ZhengLing_Now[1])) * 5 + bandNum;

                //攻打州县
                if (Mainload.CityID_CanAttack.Contains(i) && TrueRandom.GetRanom(100) < 30)
                {
                    // Attacks need FamilyData[2] ≥ 4. When this fails, nothing else happens for
                    // the entry this pass, because the chain has already been entered.
                    if (int.Parse(Mainload.FamilyData[2]) >= 4)
                    {
                        int cityID = i;
                        List<int> shis = new List<int>();
                        // Row 0 of a city is skipped. A county row qualifies when the first field
                        // of its column 5 is not "-1". Indices are stored zero-based (j−1), and −1
                        // is passed when no row qualifies.
                        for (int j = 1; j < Mainload.CityData_now[cityID].Count; j++)
                        {
                            if (Mainload.CityData_now[cityID][j][5].Split('|')[0] != "-1")
                            {
                                shis.Add((j - 1));
                            }
                        }
                        if (shis.Count > 0)
                        {
                            int shiID = shis[TrueRandom.GetRanom(shis.Count)];
                            FormulaData.ToWarCityXian_FanW(cityID, shiID);
                        }
                        else
                        {
                            FormulaData.ToWarCityXian_FanW(cityID, -1);
                        }
                    }
                }
                else if (TrueRandom.GetRanom(100) < 5)
                {
                    // FormulaData.Get_Memberindex(-2, 0, column 0) locates the entry's member in
                    // Member_King. A negative result marks the entry "null", which sends every
                    // later pass for it to the else branch at the bottom.
                    int indexM = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[i][0]);
                    if (indexM >= 0)
                    {
                        // An office is granted only when Member_King column 14 exceeds 50.
                        if (float.Parse(Mainload.Member_King[indexM][14]) > 50f)
                        {
                            FormulaData.GetGuan_FanWang(indexM, i);
                        }
                    }
                    else
                    {
                        Mainload.WangGData_now[i][0] = "null";
                    }
                }
                else
                {
                    //造反
                    if (TrueRandom.GetRanom(100) < tfgl && !isHaveZaoFan)
                    {
                        // A revolt needs column 5 × column 6 to exceed 1.5 × the product of the
                        // two KingCityData_now[0] fields, and at least 3000 soldiers. For example,
                        // 4000×80 = 320,000 passes against 2000×90×1.5 = 270,000.
                        if (float.Parse(Mainload.WangGData_now[i][5]) * float.Parse(Mainload.WangGData_now[i][6]) > float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) * float.Parse(Mainload.KingCityData_now[0].Split('|')[1]) * 1.5f && float.Parse(Mainload.WangGData_now[i][5]) >= 3000f)
                        {
                            int indexM = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[i][0]);
                            if (indexM >= 0)
                            {
                                // The member also needs column 15 "0", column 3 ≥ OldFenjie[1] and
                                // column 5 ≥ 50.
                                if (Mainload.Member_King[indexM][15] == "0" && int.Parse(Mainload.Member_King[indexM][3]) >= Mainload.OldFenjie[1] && float.Parse(Mainload.Member_King[indexM][5]) >= 50f)
                                {
                                    // A "null" result skips the event and leaves isHaveZaoFan
                                    // false, so a later entry can still revolt in this run.
                                    string zftg = FormulaData.MemberZhuDongAutoEvent();
                                    if (zftg != "null")
                                    {
                                        isHaveZaoFan = true;
                                        // The success threshold is 60 + (1 − ZhengLing_Now[1])×20
                                        // + floor(ZhengLing_Now[2]/2). For example, 0 and 30 give
                                        // 60 + 20 + 15 = 95. A threshold of 100 or more always
                                        // passes.
                                        if (TrueRandom.GetRanom(100) < (60 + (1 - int.Parse(Mainload.ZhengLing_Now[1])) * 20 + Mathf.FloorToInt(float.Parse(Mainload.ZhengLing_Now[2]) / 2f)))//成功率
                                        {
                                            // On success, only the "134" event is queued, carrying
                                            // the soldier count and the city index.
                                            Mainload.Event_now.Add(new List<string> { "20", "134|" + zftg + "|null|34@" + Mainload.WangGData_now[i][5] + "@" + i.ToString() + "|0" });
                                        }
                                        else
                                        {
                                            // On failure, a "137" event is queued ahead of the
                                            // same "134" event, so both are processed in that
                                            // order.
                                            Mainload.Event_now.Add(new List<string> { "20", "137|" + zftg + "|null|34@0@" + i.ToString() + "|0" });
                                            Mainload.Event_now.Add(new List<string> { "20", "134|" + zftg + "|null|34@" + Mainload.WangGData_now[i][5] + "@" + i.ToString() + "|0" });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Mainload.WangGData_now[i][0] = "null";
                            }
                        }
                    }
                    else if (TrueRandom.GetRanom(100) < 6 && Mainload.FamilyData[9] == "0" && int.Parse(Mainload.WangGData_now[i][5]) >= 3000)
                    {
                        //投奔反王
                        if (Mainload.WangGData_now[i][9].Split('|').Length < 10)
                        {
                            // There is a 55% chance to pick a family member and 45% to pick a
                            // spouse from Member_qu. The spouse pick is skipped when Member_qu
                            // is empty.
                            if (TrueRandom.GetRanom(100) < 55)
                            {
                                // A member of Member_now is drawn at random. The first '|' field
                                // of its column 3 indexes Fudi_now, and that row must belong to
                                // city i. Column 6 must also be at least OldFenjie[0].
                                int memberID = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                int qyID = int.Parse(Mainload.Member_now[memberID][3].Split('|')[0]);
                                if (Mainload.Fudi_now[qyID][0].Split('|')[0] == i.ToString() && int.Parse(Mainload.Member_now[memberID][6]) >= Mainload.OldFenjie[0])
                                {
                                    //将领在城
                                    if (Mainload.Member_now[memberID][15] == "0" && Mainload.Member_now[memberID][12].Split('|')[0].Split('@')[0] != "5")
                                    {
                                        int indexM = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[i][0]);
                                        if (indexM >= 0)
                                        {
                                            // Defection needs Member_King column 14 below 0.
                                            // Compare this with the office grant above, which
                                            // needs the same column above 50.
                                            if (float.Parse(Mainload.Member_King[indexM][14]) < 0f)//不压制
                                            {
                                                // The state change is applied whether or not the
                                                // "141" event is queued, and the member is also
                                                // recorded in column 9 below.
                                                FormulaData.MemberDataChangeForState(26, 1, -1, 0, memberID);
                                                string name = FormulaData.MemberZhuDongAutoEvent();
                                                if (name != "null")
                                                {
                                                    Mainload.Event_now.Add(new List<string> { "20", "141|" + name + "|-1@0@" + Mainload.Member_now[memberID][0] + "|34@0@" + i.ToString() + "|0" });
                                                }
                                                // Column 9 holds "null" while empty. The first
                                                // record replaces it, and later records are appended
                                                // after '|'. Because "null" splits into one element,
                                                // the Length < 10 check allows up to ten records.
                                                if (Mainload.WangGData_now[i][9] == "null")
                                                {
                                                    Mainload.WangGData_now[i][9] = "-1@0@" + Mainload.Member_now[memberID][0];
                                                }
                                                else
                                                {
                                                    Mainload.WangGData_now[i][9] += "|-1@0@" + Mainload.Member_now[memberID][0];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Mainload.WangGData_now[i][0] = "null";
                                        }
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                // A Member_qu entry is located through column 4, and it must have
                                // column 11 "0". It is recorded with the tag "-1@1@" instead of
                                // "-1@0@".
                                int QuID = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                int qyID = int.Parse(Mainload.Member_qu[QuID][4].Split('|')[0]);
                                if (Mainload.Fudi_now[qyID][0].Split('|')[0] == i.ToString())
                                {
                                    if (Mainload.Member_qu[QuID][11] == "0")
                                    {
                                        int indexM = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[i][0]);
                                        if (indexM >= 0)
                                        {
                                            if (float.Parse(Mainload.Member_King[indexM][14]) < 0f)//不压制
                                            {
                                                // This is the same state change as for Member_now,
                                                // but with a fourth argument of 1 and the Member_qu
                                                // index.
                                                FormulaData.MemberDataChangeForState(26, 1, -1, 1, QuID);
                                                string name = FormulaData.MemberZhuDongAutoEvent();
                                                if (name != "null")
                                                {
                                                    Mainload.Event_now.Add(new List<string> { "20", "141|" + name + "|-1@1@" + Mainload.Member_qu[QuID][0] + "|34@0@" + i.ToString() + "|0" });
                                                }
                                                if (Mainload.WangGData_now[i][9] == "null")
                                                {
                                                    Mainload.WangGData_now[i][9] = "-1@1@" + Mainload.Member_qu[QuID][0];
                                                }
                                                else
                                                {
                                                    Mainload.WangGData_now[i][9] += "|-1@1@" + Mainload.Member_qu[QuID][0];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Mainload.WangGData_now[i][0] = "null";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (TrueRandom.GetRanom(100) < 10 && Mainload.FamilyData[9] == "0")//压制反王
                    {
                        // For suppression, the random member must be in city i, have column 6
                        // within [OldFenjie[1], OldFenjie[2]), and have column 10 or column 20 at
                        // least 50.
                        int memberID = TrueRandom.GetRanom(Mainload.Member_now.Count);
                        int qyID = int.Parse(Mainload.Member_now[memberID][3].Split('|')[0]);
                        if (Mainload.Fudi_now[qyID][0].Split('|')[0] == i.ToString() && int.Parse(Mainload.Member_now[memberID][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberID][6]) < Mainload.OldFenjie[2] && (float.Parse(Mainload.Member_now[memberID][10]) >= 50f || float.Parse(Mainload.Member_now[memberID][20]) >= 50f))
                        {
                            //将领在城
                            if (Mainload.Member_now[memberID][15] == "0" && Mainload.Member_now[memberID][12].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_now[memberID][14] == "0|0" && Mainload.Member_now[memberID][26] == "0")
                            {
                                // The member also needs column 15 "0", an office field not
                                // starting with "5", column 14 "0|0" and column 26 "0" before the
                                // Member_King lookup.
                                int indexM = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[i][0]);
                                if (indexM >= 0)
                                {

                                    // The "143" event is queued only when the fifth '|' field of
                                    // Member_King column 2 differs from the fifth '|' field of the
                                    // member's column 4.
                                    if (Mainload.Member_King[indexM][2].Split('|')[4] != Mainload.Member_now[memberID][4].Split('|')[4])
                                    {
                                        string yazhi = FormulaData.MemberZhuDongAutoEvent();
                                        if (yazhi != "null")
                                        {
                                            Mainload.Event_now.Add(new List<string> { "20", "143|" + yazhi + "|-1@0@" + Mainload.Member_now[memberID][0] + "|34@0@" + i.ToString() + "|0" });
                                        }
                                    }
                                }
                                else
                                {
                                    Mainload.WangGData_now[i][0] = "null";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // For an entry already marked "null", when the first field of
                // CityData_now[i][0][0] is "-1", the jail release and AutoFengFanWang run on every
                // pass that sees this.
                if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
                {
                    FormuAct.MemberOutForJianYu_FW(i);
                    FormulaData.AutoFengFanWang(i);
                }
            }
            // The last index settles the year's tax. If WangGData_now is empty, the loop never
            // runs and PerData[4] is not settled.
            if (i >= (Mainload.WangGData_now.Count - 1))
            {
                if (isYearChange)
                {
                    // PerData[4] only grows during year-change passes, so this block charges
                    // exactly what this pass collected. The tip text comes from
                    // AllText.Text_UIA[1621], indexed by SetData[4], with "@" replaced by the
                    // rounded amount.
                    if (Mathf.RoundToInt(Mainload.PerData[4]) > 0)
                    {
                        Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_UIA[1621][Mainload.SetData[4]].Replace("@", Mathf.RoundToInt(Mainload.PerData[4]).ToString()), "0" });
                        FormulaData.ChangeCoins(-Mathf.RoundToInt(Mainload.PerData[4]));
                    }
                    // PerData[5] keeps the rounded total, even when it is 0, and PerData[4] is
                    // cleared so the next year starts from zero.
                    Mainload.PerData[5] = Mathf.RoundToInt(Mainload.PerData[4]);
                    Mainload.PerData[4] = 0;
                }
                // Stopping by name affects coroutines of this behaviour started with the string
                // "UpdateWangG". The loop would also end after the final yield.
                base.StopCoroutine("UpdateWangG");
            }
            yield return null;
        }
    }


    /// <summary>
    /// 县官自动补缺
    /// </summary>
    /// <param name="CityID"></param>
    /// <returns></returns>
    IEnumerator GuanZhiXian_AutoBu(int CityID)
    {
        // Rows start at 1 because row 0 is handled by GuanZhiJun_AutoBu. The yield at the end
        // makes each row take one frame.
        for (int SI = 1; SI < Mainload.CityData_now[CityID].Count; SI++)
        {
            // Only rows whose column 5 first field is "-1" are filled. Within such a row, columns
            // 1, 2 and 0 are checked in that order, and only the first vacant one is filled per
            // pass.
            if (Mainload.CityData_now[CityID][SI][5].Split('|')[0] == "-1")
            {
                if (Mainload.CityData_now[CityID][SI][1] == "-2|null")
                {
                    // A prompt event is queued instead of an automatic fill when the row's column
                    // 0 first field is "-1" and PerData[1] is 0. The row is passed zero-based as
                    // SI−1.
                    if (Mainload.CityData_now[CityID][SI][0].Split('|')[0] == "-1" && Mainload.PerData[1] == 0)
                    {
                        Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@0@1@" + CityID.ToString() + "@" + (SI - 1).ToString() + "|0" });
                    }
                    else
                    {
                        // The third and fourth arguments (0,1), (0,2) and (1,1) differ per column
                        // and match the values embedded in the prompt event string.
                        FormulaData.GuanChange_Auto(CityID, SI - 1, 0, 1, true);
                    }
                }
                else if (Mainload.CityData_now[CityID][SI][2] == "-2|null")
                {
                    if (Mainload.CityData_now[CityID][SI][0].Split('|')[0] == "-1" && Mainload.PerData[1] == 0)
                    {
                        Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@0@2@" + CityID.ToString() + "@" + (SI - 1).ToString() + "|0" });
                    }
                    else
                    {
                        FormulaData.GuanChange_Auto(CityID, SI - 1, 0, 2, true);
                    }
                }
                else if (Mainload.CityData_now[CityID][SI][0] == "-2|null")
                {
                    // For column 0, the prompt condition looks at the city row 0 column 1 instead,
                    // and allows PerData[1] of 0 or 6.
                    if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] == 6))
                    {
                        Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@1@1@" + CityID.ToString() + "@" + (SI - 1).ToString() + "|0" });
                    }
                    else
                    {
                        FormulaData.GuanChange_Auto(CityID, SI - 1, 1, 1, true);
                    }
                }
            }
            // On the last row, the coroutine stops instances started by the name
            // "GuanZhiXian_AutoBu", which is how GuanZhiJun_AutoBu starts it.
            if (SI >= (Mainload.CityData_now[CityID].Count - 1))
            {
                base.StopCoroutine("GuanZhiXian_AutoBu");
            }
            yield return null;
        }
    }
    /// <summary>
    /// 郡官自动补缺
    /// </summary>
    /// <param name="CityID"></param>
    void GuanZhiJun_AutoBu(int CityID)
    {
        // Row 0 is filled only when the first field of its column 0 is "-1". Columns 2, 3, 4 and 1
        // are then checked in that order, and only the first vacant one is handled.
        if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")
        {
            if (Mainload.CityData_now[CityID][0][2] == "-2|null")
            {
                // A prompt event is queued when row 0 column 1 is "-1" and PerData[1] is 0 or at
                // least 5. Otherwise the fill runs through the GuanChange_AutoB coroutine.
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 5))
                {
                    Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@2@1@" + CityID.ToString() + "@-1|0" });
                }
                else
                {
                    List<int> Ints = new List<int> { CityID, -1, 2, 1 };
                    // GuanChange_AutoB receives {CityID, -1, 2, n}, where n is 1, 2 or 3 for
                    // columns 2, 3 and 4. The −1 stands where a county index would go.
                    base.StartCoroutine("GuanChange_AutoB", Ints);
                }
            }
            else if (Mainload.CityData_now[CityID][0][3] == "-2|null")
            {
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 5))
                {
                    Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@2@2@" + CityID.ToString() + "@-1|0" });
                }
                else
                {
                    List<int> Ints = new List<int> { CityID, -1, 2, 2 };
                    base.StartCoroutine("GuanChange_AutoB", Ints);
                }
            }
            else if (Mainload.CityData_now[CityID][0][4] == "-2|null")
            {
                // For column 4, the prompt depends on whether any of Guan_JingCheng[0] columns 7
                // to 10 has "-1" as its first field.
                if ((Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1"
                    || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1"
                    || Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1"
                    || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1"
                    )
                    && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 5))
                {
                    Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@2@3@" + CityID.ToString() + "@-1|0" });
                }
                else
                {
                    List<int> Ints = new List<int> { CityID, -1, 2, 3 };
                    base.StartCoroutine("GuanChange_AutoB", Ints);
                }
            }
            else if (Mainload.CityData_now[CityID][0][1] == "-2|null")
            {
                // Column 1 never prompts. It is filled directly and synchronously with arguments
                // (3, 1).
                FormulaData.GuanChange_Auto(CityID, -1, 3, 1, true);
            }
        }
        // The county pass starts even when row 0 was skipped. It is started by name so that the
        // StopCoroutine call inside it can match it.
        base.StartCoroutine("GuanZhiXian_AutoBu", CityID);
    }
    /// <summary>
    /// 京城官员自动补缺
    /// </summary>
    void GuanZhiZY_AutoBu()
    {
        // One of three groups of Guan_JingCheng is handled per call, chosen by Time_now[1] % 3.
        // For example, 7 selects group 1.
        int guanZY = Mainload.Time_now[1] % 3;
        // Column 0 of the group is skipped. Only the first "-2|null" slot is handled, and both
        // branches return right after it.
        for (int i = 1; i < Mainload.Guan_JingCheng[guanZY].Count; i++)
        {
            if (Mainload.Guan_JingCheng[guanZY][i] == "-2|null")
            {
                bool isTip = false;
                // In group 0, slots 1 to 6 depend on Guan_JingCheng[1][1] and later slots depend
                // on Guan_JingCheng[1][2]. Group 1 checks Guan_JingCheng[2][1], and group 2
                // prompts only when FamilyData[9] is "1".
                if (guanZY == 0 && i <= 6 && Mainload.Guan_JingCheng[1][1].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 3))
                {
                    isTip = true;
                }
                else if (guanZY == 0 && i > 6 && Mainload.Guan_JingCheng[1][2].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 3))
                {
                    isTip = true;
                }
                else if (guanZY == 1 && Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1" && (Mainload.PerData[1] == 0 || Mainload.PerData[1] >= 2))
                {
                    isTip = true;
                }
                else if (guanZY == 2 && Mainload.FamilyData[9] == "1")
                {
                    isTip = true;
                }

                if (isTip)
                {
                    // Both the event and GuanChange_AutoB carry guanZY + 4 and the slot index. For
                    // example, group 2 sends 6.
                    Mainload.Event_now.Add(new List<string> { "20", "93|5|null|1@5@" + (guanZY + 4).ToString() + "@" + i.ToString() + "@-1@-1|0" });
                    return;
                }
                else
                {
                    List<int> Ints = new List<int> { -1, -1, 4 + guanZY, i };
                    base.StartCoroutine("GuanChange_AutoB", Ints);
                    return;
                }
            }
        }
    }


    /// <summary>
    /// 自动增加官员的官数
    /// </summary>
    /// <param name="ShijiaIndex"></param>
    /// <param name="MemberIndex"></param>
    /// <param name="GuanNumAddOther"></param>
    void AutoGuanNumUp(int ShijiaIndex, int MemberIndex, int GuanNumAddOther)
    {
        // ShijiaIndex ≥ 0 selects Member_other[ShijiaIndex], −1 selects Member_now, and −100
        // selects Member_Hanmen. Any other negative value changes nothing.
        if (ShijiaIndex >= 0)
        {
            if (Mainload.Member_other[ShijiaIndex].Count > 0)
            {
                // The number is raised only when the first '|' part of column 9 is a non-WuGuan
                // office with '@' field 0 "5" and field 2 not "0", or a WuGuan office with '@'
                // field 1 "3".
                if ((!FormulaData.is_WuGuan(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0])
                    && Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[0] == "5"
                    && Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[2] != "0")
                    ||
                    (FormulaData.is_WuGuan(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0])
                    && Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[1] == "3"))
                {
                    // addN1 is ceil(ShiJia_Now column 7 × 100), capped at 100 further down. For
                    // example, 0.734 gives 74.
                    int addN1 = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]) * 100);
                    // addN2 is ceil of columns 4 + 5 + 22 plus a random roll bounded by the eighth
                    // '|' field of column 2. For example, 12.5 + 30 + 7.2 gives 50 plus the roll.
                    int addN2 = Mathf.CeilToInt(float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][4]) + float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][5]) + float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][22])) + TrueRandom.GetRanom(int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[7]));
                    int addN3 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][9]) * 100;
                    int addN4 = 0;
                    if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3" || int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][28]) > 0)
                    {
                        // The scan only runs when column 21 is "1" or "3", or column 28 is
                        // positive. It starts at a random offset and steps by 1 to 5, so it
                        // samples Member_Other_qu rather than checking every row. The first
                        // matching row ends the scan.
                        for (int i = TrueRandom.GetRanom(5); i < Mainload.Member_Other_qu[ShijiaIndex].Count; i += TrueRandom.GetRanom(5) + 1)
                        {
                            if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[9] == Mainload.Member_other[ShijiaIndex][MemberIndex][0])
                            {
                                int qyID = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1]);
                                // The source of addN4 is chosen by qyID. −2 gives a flat 200, an
                                // index ≥ 0 gives that ShiJia_Now column 7 × 100, −1 gives
                                // FamilyData[4] × 100, and anything else leaves 0.
                                if (qyID == -2)
                                {
                                    addN4 = 200;
                                    break;
                                }
                                else if (qyID >= 0)
                                {
                                    addN4 = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[qyID][7]) * 100);
                                    break;
                                }
                                else if (qyID == -1)
                                {
                                    addN4 = Mathf.CeilToInt(float.Parse(Mainload.FamilyData[4]) * 100);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Both caps apply after addN4 is chosen, so addN1 never exceeds 100 and addN4
                    // never exceeds 200.
                    if (addN1 > 100)
                    {
                        addN1 = 100;
                    }
                    if (addN4 > 200)
                    {
                        addN4 = 200;
                    }
                    // The office part before '|' is kept, and the increment is added to the number
                    // after it. For example, 300 + 74 + 55 + 120 + 100 + 10 gives "…|659".
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[1]) + addN1 + addN2 + addN4 + addN3 + GuanNumAddOther).ToString();
                }
            }
        }
        else if (ShijiaIndex == -1)
        {
            if (Mainload.Member_now.Count > 0)
            {
                if ((!FormulaData.is_WuGuan(Mainload.Member_now[MemberIndex][12].Split('|')[0])
                    && Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0] == "5"
                    && Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[2] != "0")
                    ||
                    (FormulaData.is_WuGuan(Mainload.Member_now[MemberIndex][12].Split('|')[0])
                    && Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1] == "3"))
                {
                    // For Member_now, the same formula draws addN1 from FamilyData[4], addN2 from
                    // columns 7, 8 and 27, and addN3 from FamilyData[9] × 100.
                    int addN1 = Mathf.CeilToInt(float.Parse(Mainload.FamilyData[4]) * 100);
                    int addN2 = Mathf.CeilToInt(float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][8]) + float.Parse(Mainload.Member_now[MemberIndex][27])) + TrueRandom.GetRanom(int.Parse(Mainload.Member_now[MemberIndex][4].Split('|')[7]));
                    int addN3 = int.Parse(Mainload.FamilyData[9]) * 100;
                    int addN4 = 0;
                    // The scan condition here uses columns 26 and 39. Unlike the Member_other
                    // branch, a qyID of −1 leaves addN4 at 0.
                    if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3" || int.Parse(Mainload.Member_now[MemberIndex][39]) > 0)
                    {
                        for (int i = TrueRandom.GetRanom(5); i < Mainload.Member_qu.Count; i += TrueRandom.GetRanom(5) + 1)
                        {
                            if (Mainload.Member_qu[i][2].Split('|')[9] == Mainload.Member_now[MemberIndex][0])
                            {
                                int qyID = int.Parse(Mainload.Member_qu[i][2].Split('|')[1]);
                                if (qyID == -2)
                                {
                                    addN4 = 200;
                                    break;
                                }
                                else if (qyID >= 0)
                                {
                                    addN4 = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[qyID][7]) * 100);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (addN1 > 100)
                    {
                        addN1 = 100;
                    }
                    if (addN4 > 200)
                    {
                        addN4 = 200;
                    }
                    Mainload.Member_now[MemberIndex][12] = Mainload.Member_now[MemberIndex][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[1]) + addN1 + addN2 + addN4 + addN3 + GuanNumAddOther).ToString();
                }
            }
        }
        else if (ShijiaIndex == -100)
        {
            // For Member_Hanmen, there is no office check and no other terms: only the column 4 +
            // 5 + 22 sum, the random roll and GuanNumAddOther are added.
            Mainload.Member_Hanmen[MemberIndex][9] = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_Hanmen[MemberIndex][9].Split('|')[1]) + Mathf.CeilToInt(float.Parse(Mainload.Member_Hanmen[MemberIndex][4]) + float.Parse(Mainload.Member_Hanmen[MemberIndex][5]) + float.Parse(Mainload.Member_Hanmen[MemberIndex][22])) + TrueRandom.GetRanom(int.Parse(Mainload.Member_Hanmen[MemberIndex][2].Split('|')[7])) + GuanNumAddOther).ToString();
        }
    }
}
