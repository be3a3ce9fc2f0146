/*
 * Advances the game state held in Mainload's static tables, which store values as pipe- and
 * at-sign-delimited strings that are parsed, changed and written back in place. UpdateKingCityData
 * works on KingCityData_now and the ZhengLing_Now slots, and can queue one entry of type "20" into
 * Mainload.Event_now. updateShijiaNowMonth and updateShijiaNow walk the ShiJia_Now clans whose
 * status field is "0", drift their field 11 and field 12 values, and can queue at most one event
 * 114 per call. King_DownShijia reads the signed values in ShiJia_king and either strips or raises
 * an office held by a player member, or by a member of one other clan. None of these methods calls
 * another.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
public partial class MainUpdate : MonoBehaviour

{
    /// <summary>
    /// Has four stages: the ZhengLing_Now[4] countdown, the field 13 balance with the second part
    /// of KingCityData_now[0], the first part of field 0 from that balance, and then the
    /// ZhengLing_Now rolls, which run only when FamilyData[9] is "0".
    /// </summary>
    private void UpdateKingCityData()
    {
        // ZhengLing_Now[4] is checked only when Time_now[1] equals 1. A positive value is
        // decremented by one, for example "3" becomes "2". At zero or below, one of the two
        // branches picked by Guan_JingCheng[0][3] runs on every such step, because this path never
        // raises the counter again.
        if (Mainload.Time_now[1] == 1)
        {
            if (int.Parse(Mainload.ZhengLing_Now[4]) <= 0)
            {
                // A first pipe part of "-1" leads to event 94 for the member id in the second pipe
                // part. The event is resolved at once through ZuZhang_ResolveShiJiaEvent when
                // ZuZhangJueCeID_now holds AllShiJiaEvent_Auto[72][5]; otherwise it is queued in
                // Event_now.
                if (Mainload.Guan_JingCheng[0][3].Split('|')[0] == "-1")
                {
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(94, -1, 0, FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][3].Split('|')[1]), -1, 0, -1, "0@" + FormulaData.AuroShuiFuContry().ToString());

                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "94|-1@0@" + Mainload.Guan_JingCheng[0][3].Split('|')[1] + "|null|0@" + FormulaData.AuroShuiFuContry().ToString() + "|0" } });
                    }


                }
                else
                 {
                    FormulaData.AutoTaxToJX();

                }




            }
            else
            {
                Mainload.ZhengLing_Now[4] = (int.Parse(Mainload.ZhengLing_Now[4]) - 1).ToString();
            }
        }
        // Gives 100 per unit by which the first part of field 0 exceeds 30000. For example,
        // "45000|60" yields (45000 - 30000) * 100 = 1,500,000. At 30000 or below the result is
        // zero or negative, so field 13 is left unchanged.
        int Need_liang = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - 30000) * 100;

        if (Need_liang > 0)
        {
            Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) - (Need_liang)).ToString();
        }

        // A negative field 13 lowers the second part of field 0 by GetRanom(2) when that part is
        // above 45 + GetRanom(20). Otherwise it raises it by GetRanom(CeilToInt(100 / value)); for
        // example, a value of 30 passes CeilToInt(3.33) = 4. A non-negative balance adds 1 +
        // GetRanom(4). Each path keeps the first part unchanged.
        if (long.Parse(Mainload.KingCityData_now[13]) < 0)
        {
            if (float.Parse(Mainload.KingCityData_now[0].Split('|')[1]) > (TrueRandom.GetRanom(20) + 45))
            {
                Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split('|')[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split('|')[1], (-TrueRandom.GetRanom(2)).ToString(), false);
            }
            else
            {
                int AddNum = Mathf.CeilToInt(100 / float.Parse(Mainload.KingCityData_now[0].Split('|')[1]));
                Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split('|')[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split('|')[1], TrueRandom.GetRanom(AddNum).ToString(), false);

            }

        }
        else
        {
            Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split('|')[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split('|')[1], (1 + TrueRandom.GetRanom(4)).ToString(), false);
        }


        // The first part grows by GetRanom(6) * 200 when field 13 exceeds 1.2 times Need_liang for
        // each of the 12 - Time_now[1] remaining steps and the part is under 300000. It shrinks by
        // GetRanom(4) * 200 when field 13 is below Need_liang times those steps and the part is
        // above 30000. For example, Need_liang 1,500,000 at Time_now[1] = 10 needs more than
        // 3,600,000 to grow.
        if ((long.Parse(Mainload.KingCityData_now[13]) > (Need_liang) * (12 - Mainload.Time_now[1]) * (1.2f)) && (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) < 300000))
        {
            Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) + TrueRandom.GetRanom(6) * 200) + "|" + Mainload.KingCityData_now[0].Split('|')[1];
        }
        else if ((long.Parse(Mainload.KingCityData_now[13]) < (Need_liang) * (12 - Mainload.Time_now[1])) && (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > 30000))
        {
            Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - TrueRandom.GetRanom(4) * 200) + "|" + Mainload.KingCityData_now[0].Split('|')[1];
        }






        // Any value in field 14 other than "null" runs ActKingGEvent on each call.
        if (Mainload.KingCityData_now[14] != "null")
        {
            FormulaData.ActKingGEvent();
        }



        // The rolls run in a fixed order: event 147, then slots 1, 2, 3 and 4. IsEvent is set only
        // together with queuing an event, so at most one of these events is queued per call.
        if (Mainload.FamilyData[9] == "0")
        {
            bool IsEvent = false;
            // The roll compares GetRanom(100) with ShiJia_Now.Count - 10, so 10 clans or fewer
            // give a threshold of zero or less. The rest needs the start year in part 2 of
            // All_KeJuData[5][4] and the period in part 0. For example, start 3 with period 3
            // matches Time_now[0] 3, 6 and 9. The middle part of ZhengLing_Now[0] becomes "1", and
            // this method never sets it back to "0".
            if (TrueRandom.GetRanom(100) < (Mainload.ShiJia_Now.Count - 10) && (Mainload.ZhengLing_Now[0].Split('|')[1] == "0") && Mainload.Time_now[1] < 5 && (Mainload.Time_now[0] - int.Parse(Mainload.All_KeJuData[5][4].Split('|')[2])) % int.Parse(Mainload.All_KeJuData[5][4].Split('|')[0]) == 0 && Mainload.Time_now[0] >= int.Parse(Mainload.All_KeJuData[5][4].Split('|')[2]) && Mainload.Time_now[0] > 1)
            {
                IsEvent = true;
                Mainload.ZhengLing_Now[0] = Mainload.ZhengLing_Now[0].Split('|')[0] + "|1|" + Mainload.ZhengLing_Now[0].Split('|')[2];
                Mainload.Event_now.Add(new List<string> { { "20" }, { "147|0|null|null|0" } });
            }

            // Slots 1 and 2 compare GetRanom(200) with Math.Min(count - 9, 2), so the threshold
            // never exceeds 2. A rolled value is stored, and an event queued, only when it differs
            // from the stored one. For slot 1, "0" queues 149 and anything else queues 148.
            if (!IsEvent && TrueRandom.GetRanom(200) < Math.Min((Mainload.ShiJia_Now.Count - 9), 2))
            {
                string rolledDecree = TrueRandom.GetRanom(2).ToString();
                if (Mainload.ZhengLing_Now[1] != rolledDecree)
                {
                    IsEvent = true;
                    Mainload.ZhengLing_Now[1] = rolledDecree;
                    if (Mainload.ZhengLing_Now[1] == "0")
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "149|0|null|null|0" } });
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "148|0|null|null|0" } });
                    }
                }
            }

            if (!IsEvent && TrueRandom.GetRanom(200) < Math.Min((Mainload.ShiJia_Now.Count - 9), 2))
            {
                int rolledRate = TrueRandom.GetRanom(6);
                // Any result above 3 becomes 0 before it is multiplied by 10. For example, 2
                // becomes "20" and 5 becomes "0". A zero result queues 150; any other result
                // queues 151 carrying the value.
                if (rolledRate > 3)
                {
                    rolledRate = 0;
                }
                rolledRate = rolledRate * 10;
                if (Mainload.ZhengLing_Now[2] != rolledRate.ToString())
                {
                    IsEvent = true;
                    Mainload.ZhengLing_Now[2] = rolledRate.ToString();
                    if (Mainload.ZhengLing_Now[2] == "0")
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "150|0|null|null|0" } });
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "151|0|null|10@" + rolledRate.ToString() + "@null|0" } });
                    }
                }
            }

            // Slot 3 uses count - 8, so it can fire with fewer clans than slots 1 and 2.
            if (!IsEvent && TrueRandom.GetRanom(200) < Math.Min((Mainload.ShiJia_Now.Count - 8), 2))
            {
                string rolledRateAndAmount = "0|0";
                // When GetRanom(100) is below 60, the slot gets "rate|amount", where rate is
                // GetRanom(20) + 15 and amount is (GetRanom(8) + 1) * 5000. For example, rolls 5
                // and 3 give "20|20000". Otherwise it stays "0|0", which queues 152 instead of
                // 153.
                if (TrueRandom.GetRanom(100) < 60)
                {
                    rolledRateAndAmount = (TrueRandom.GetRanom(20) + 15).ToString() + "|" + ((TrueRandom.GetRanom(8) + 1) * 5000).ToString();
                }
                if (Mainload.ZhengLing_Now[3] != rolledRateAndAmount)
                {
                    IsEvent = true;
                    Mainload.ZhengLing_Now[3] = rolledRateAndAmount;
                    if (Mainload.ZhengLing_Now[3] == "0|0")
                    {
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "152|0|null|null|0" } });
                    }
                    else
                    {
                        // The payload of event 153 lists the amount before the rate, which is the
                        // reverse of their stored order.
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "153|0|null|10@" + Mainload.ZhengLing_Now[3].Split('|')[1] + "@" + Mainload.ZhengLing_Now[3].Split('|')[0] + "|0" } });
                    }
                }
            }

            // Slot 4 is set only while it is "0" and the clan count exceeds 14. The value
            // GetRanom(3) + 2 is what the countdown at the top of this method later decrements.
            if (!IsEvent && TrueRandom.GetRanom(200) < Math.Min((Mainload.ShiJia_Now.Count - 14), 2) && Mainload.ZhengLing_Now[4] == "0")
            {

                IsEvent = true;
                Mainload.ZhengLing_Now[4] = (TrueRandom.GetRanom(3) + 2).ToString();
                Mainload.Event_now.Add(new List<string> { { "20" }, { "154|0|null|10@" + Mainload.ZhengLing_Now[4] + "@null|0" } });

            }

        }
    }
    /// <summary>
    /// Clan index i also indexes Member_other and Member_Other_qu, so these lists must stay aligned
    /// with ShiJia_Now. A status "1" clan is passed to NewShijia_InOldShijia. A clan switched to
    /// "1" in this pass is handled there only on a later call, because the checks are an if/else-if
    /// on the same entry.
    /// </summary>
    private void updateShijiaNowMonth()
    {
        bool IsEvent = false;
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            if (Mainload.ShiJia_Now[i][0] == "0")
            {
                bool revoltRolled = false;
                if (TrueRandom.GetRanom(10) < 3)
                {
                    // JunNum_Shijia_Update returns "target|type". Below the target, field 11 gains
                    // (GetRanom(3) + 1) * 100; for example, 800 with a roll of 1 becomes 1000.
                    // Otherwise, when GetRanom(100) is below 40, it loses (GetRanom(2) + 1) * 50.
                    // Either change replaces the second part with TypeJun[1].
                    string[] TypeJun = FormulaData.JunNum_Shijia_Update(int.Parse(Mainload.ShiJia_Now[i][2]), Mainload.ShiJia_Now[i][6], Mainload.Member_other[i].Count + Mainload.Member_Other_qu[i].Count).Split('|');
                    if (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) < int.Parse(TypeJun[0]))
                    {
                        Mainload.ShiJia_Now[i][11] = (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) + (TrueRandom.GetRanom(3) + 1) * 100).ToString() + "|" + TypeJun[1];
                    }
                    else if (TrueRandom.GetRanom(100) < 40)
                    {
                        Mainload.ShiJia_Now[i][11] = (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) - (TrueRandom.GetRanom(2) + 1) * 50).ToString() + "|" + TypeJun[1];
                    }
                }

                Mainload.ShiJia_Now[i][12] = FormulaData.YiBaiNumChange_Zheng(Mainload.ShiJia_Now[i][12], "3", false);
                // The chance threshold is (-field 3 - 30) / 5; for example, -80 gives 10. Field 3
                // is then raised by GetRanom(30) + 50. If that lifts it above -10, it is set to
                // -GetRanom(20) - 10 instead, so it stays at -10 or lower.
                if ((!IsEvent) && float.Parse(Mainload.ShiJia_Now[i][3]) <= -30 && TrueRandom.GetRanom(100) < (-float.Parse(Mainload.ShiJia_Now[i][3]) - 30) / 5 && int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) >= 1000)
                {
                    string EventType = FormulaData.MemberZhuDongAutoEvent();
                    if (EventType != "null")
                    {
                        Mainload.ShiJia_Now[i][3] = (float.Parse(Mainload.ShiJia_Now[i][3]) + TrueRandom.GetRanom(30) + 50).ToString();
                        if (float.Parse(Mainload.ShiJia_Now[i][3]) > -10)
                        {
                            Mainload.ShiJia_Now[i][3] = (-TrueRandom.GetRanom(20) - 10).ToString();
                        }
                        // needMoney is the first part of field 11 times (GetRanom(4) + 4) / 10,
                        // rounded up. For example, 2000 with a roll of 2 gives 1200. menID is the
                        // first pipe part of field 3 of a randomly picked player member.
                        string needMoney = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) * ((TrueRandom.GetRanom(4) + 4) / 10f)).ToString();
                        string menID = Mainload.Member_now[TrueRandom.GetRanom(Mainload.Member_now.Count)][3].Split('|')[0];
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "114|" + EventType + "|" + i.ToString() + "@0@null|31@" + needMoney + "@" + menID + "|0" } });
                    }

                    // revoltRolled and IsEvent are set even when no event type comes back. This clan
                    // then skips HuoPinShijia this month, and later clans cannot revolt in this
                    // call.
                    revoltRolled = true;
                    IsEvent = true;
                }

                if (!revoltRolled)
                {
                    CreateMemberEvent.HuoPinShijia(i);
                }
                // A clan with no members left in either list gets status "1".
                if (Mainload.Member_other[i].Count + Mainload.Member_Other_qu[i].Count <= 0)
                {
                    Mainload.ShiJia_Now[i][0] = "1";
                }
            }
            else if (Mainload.ShiJia_Now[i][0] == "1")
            {
                FormuAct.NewShijia_InOldShijia(i);
            }
        }
    }
    /// <summary>
    /// Shares the field 11, field 12 and event 114 logic with updateShijiaNowMonth. It never calls
    /// HuoPinShijia or changes clan status. It adds the level input for ShijiaOtherLvSW and an
    /// office check on player members. IsEvent is set even when no event type comes back.
    /// </summary>
    private void updateShijiaNow()
    {
        bool IsEvent = false;
        
        for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
        {
            if (Mainload.ShiJia_Now[i][0] == "0")
            {
                // The input is round(field 7 * 10) + field 9 * 50 + 10, capped at 40. For example,
                // field 7 "1.5" with field 9 "0" gives 25. Field 7 "0.5" with field 9 "1" gives
                // 65, which is capped to 40.
                int levelInput = Mathf.RoundToInt((float.Parse(Mainload.ShiJia_Now[i][7])) * 10) + int.Parse(Mainload.ShiJia_Now[i][9]) * 50 + 10;
                if (levelInput > 40)
                {
                    levelInput = 40;
                }

                FormulaData.ShijiaOtherLvSW(levelInput, i);

                if (TrueRandom.GetRanom(10) < 3)
                {
                    string[] TypeJun = FormulaData.JunNum_Shijia_Update(int.Parse(Mainload.ShiJia_Now[i][2]), Mainload.ShiJia_Now[i][6], Mainload.Member_other[i].Count + Mainload.Member_Other_qu[i].Count).Split('|');
                    if (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) < int.Parse(TypeJun[0]))
                    {
                        Mainload.ShiJia_Now[i][11] = (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) + (TrueRandom.GetRanom(3) + 1) * 100).ToString() + "|" + TypeJun[1];
                    }
                    else if (TrueRandom.GetRanom(100) < 40)
                    {
                        Mainload.ShiJia_Now[i][11] = (int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) - (TrueRandom.GetRanom(2) + 1) * 50).ToString() + "|" + TypeJun[1];
                    }
                }
                Mainload.ShiJia_Now[i][12] = FormulaData.YiBaiNumChange_Zheng(Mainload.ShiJia_Now[i][12], "3", false);
                if ((!IsEvent) && float.Parse(Mainload.ShiJia_Now[i][3]) <= -30 && TrueRandom.GetRanom(100) < (-float.Parse(Mainload.ShiJia_Now[i][3]) - 30) / 5 && int.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) >= 1000)
                {
                    string EventType = FormulaData.MemberZhuDongAutoEvent();
                    if (EventType != "null")
                    {
                        Mainload.ShiJia_Now[i][3] = (float.Parse(Mainload.ShiJia_Now[i][3]) + TrueRandom.GetRanom(30) + 50).ToString();
                        if (float.Parse(Mainload.ShiJia_Now[i][3]) > -10)
                        {
                            Mainload.ShiJia_Now[i][3] = (-TrueRandom.GetRanom(20) - 10).ToString();
                        }
                        string needMoney = Mathf.CeilToInt(float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) * ((TrueRandom.GetRanom(4) + 4) / 10f)).ToString();
                        string menID = Mainload.Member_now[TrueRandom.GetRanom(Mainload.Member_now.Count)][3].Split('|')[0];
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "114|" + EventType + "|" + i.ToString() + "@0@null|31@" + needMoney + "@" + menID + "|0" } });
                    }

                    IsEvent = true;
                }
                // For clans with field 9 "1", the threshold is twice the negated field 3; for
                // example, -20 gives 40, and a non-negative field 3 gives none. guanZhiParts is
                // the first pipe part of member field 12 split on '@', and five of its parts are
                // read.
                if (Mainload.ShiJia_Now[i][9] == "1" && Mainload.Member_now.Count > 0 && TrueRandom.GetRanom(100) < (-float.Parse(Mainload.ShiJia_Now[i][3]) * 2))
                {
                    int memberIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                    string[] guanZhiParts = Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@');
                    // Only office type "5" with a non-zero second part is affected. The event
                    // string is built from guanZhiParts before the post is cleared and the record
                    // reset, so that order must be kept.
                    if (guanZhiParts[0] == "5" && guanZhiParts[2] != "0")
                    {
                        // The payload carries clan index i. King_DownShijia builds the same event
                        // with -2 in that slot.
                        Mainload.Event_now.Add(new List<string> { { "20" }, { "99|-1@0@" + Mainload.Member_now[memberIndex][0] + "|null|25@" + i.ToString() + "@" + guanZhiParts[0]+ "@" + guanZhiParts[1] + "@" + guanZhiParts[2] + "@"+ guanZhiParts[3] + "@" + guanZhiParts[4] + "|0" } });
                        FormulaData.GuanZhi_Null(int.Parse(guanZhiParts[1]), int.Parse(guanZhiParts[2]), int.Parse(guanZhiParts[3]), int.Parse(guanZhiParts[4]), Mainload.Member_now[memberIndex][4].Split('|')[0], 1, memberIndex);
                        Mainload.Member_now[memberIndex][12] = "0@0@0@-1@-1|0";
                        FormulaData.MemberDataChangeForState(0, 1, -1, 0, memberIndex);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only changes member office strings and queues events or tips; it never writes to
    /// ShiJia_king.
    /// </summary>
    private void King_DownShijia()
    {
        // The sign of ShiJia_king[2] picks the branch. A negative value can strip a player
        // member's office through event 99, but only when FamilyData[9] is "0". A positive value
        // can raise the number after the pipe in member field 12.
        float shijia_down = float.Parse(Mainload.ShiJia_king[2]);
        // For example, -10 gives a threshold of 20.
        if (TrueRandom.GetRanom(100) < (-shijia_down * 2))
        {

            if (Mainload.Member_now.Count > 0 && Mainload.FamilyData[9] == "0")
            {
                int pickedMemberIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                string[] officeParts = Mainload.Member_now[pickedMemberIndex][12].Split('|')[0].Split('@');
                if (officeParts[0] == "5" && officeParts[2] != "0")
                {
                    Mainload.Event_now.Add(new List<string>{{"20"}, { "99|-1@0@" + Mainload.Member_now[pickedMemberIndex][0] + "|null|25@-2@" + officeParts[0] + "@" + officeParts[1] + "@" + officeParts[2] + "@" + officeParts[3] + "@" + officeParts[4] + "|0" } });
                    FormulaData.GuanZhi_Null(int.Parse(officeParts[1]), int.Parse(officeParts[2]), int.Parse(officeParts[3]), int.Parse(officeParts[4]), Mainload.Member_now[pickedMemberIndex][4].Split('|')[0], 1, pickedMemberIndex);
                    Mainload.Member_now[pickedMemberIndex][12] = "0@0@0@-1@-1|0";
                    FormulaData.MemberDataChangeForState(0, 1, -1, 0, pickedMemberIndex);
                }
            }



        }
        else if (TrueRandom.GetRanom(100) < (shijia_down * 2))
        {
            int pickedMemberIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
            string[] officeParts = Mainload.Member_now[pickedMemberIndex][12].Split('|')[0].Split('@');
            if (officeParts[0] == "5" && officeParts[2] != "0")
            {
                // The office string before the pipe is kept. For example, 1.5 gives a threshold of
                // 3 and adds CeilToInt(37.5) = 38 to the number after the pipe.
                Mainload.Member_now[pickedMemberIndex][12] = Mainload.Member_now[pickedMemberIndex][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[pickedMemberIndex][12].Split('|')[1]) + Mathf.CeilToInt(shijia_down * 25)).ToString();
            }
        }

        // The value holds "index@value" entries joined by '|'. One entry is picked at random per
        // call, and its value drives the same two branches for that clan's Member_other records,
        // using field 9 as the office string and field 2 for the name.
        if (Mainload.ShiJia_king[5] != "null")
        {
            string[] clanStandings;
            clanStandings = Mainload.ShiJia_king[5].Split('|');
            int pickedEntry = TrueRandom.GetRanom(clanStandings.Length);
            int otherClanIndex = int.Parse(clanStandings[pickedEntry].Split('@')[0]);
            float shijia_downs = float.Parse(clanStandings[pickedEntry].Split('@')[1]);
            if (TrueRandom.GetRanom(100) < (-shijia_downs * 2))
            {

                if (Mainload.Member_other[otherClanIndex].Count > 0)
                {
                    int indexshijia_member = TrueRandom.GetRanom(Mainload.Member_other[otherClanIndex].Count);
                    string[] officeParts = Mainload.Member_other[otherClanIndex][indexshijia_member][9].Split('|')[0].Split('@');
                    if (officeParts[0] == "5" && officeParts[2] != "0")
                    {
                        // The template from AllText.Text_UIA[1212] at index SetData[4] gets "$"
                        // replaced by the clan name and "@" by the member's name part. It goes to
                        // Event_Tip as a tip, not to Event_Now as an event.
                        string event_texts = AllText.Text_UIA[1212][Mainload.SetData[4]].Replace("$", FormulaData.GetShijiaName(otherClanIndex, false)).Replace("@", Mainload.Member_other[otherClanIndex][indexshijia_member][2].Split('|')[0]);
                        Mainload.Event_Tip.Add(new List<string>{"0", "null", event_texts, "0" });
                        FormulaData.GuanZhi_Null(int.Parse(officeParts[1]), int.Parse(officeParts[2]), int.Parse(officeParts[3]), int.Parse(officeParts[4]), Mainload.Member_other[otherClanIndex][indexshijia_member][2].Split('|')[0], 1, indexshijia_member);
                        Mainload.Member_other[otherClanIndex][indexshijia_member][9] = "0@0@0@-1@-1|0";
                        // The third argument is the clan index; player members pass -1 in that
                        // place.
                        FormulaData.MemberDataChangeForState(0, 1, otherClanIndex, 0, indexshijia_member);
                    }
                }
                
            }
            else if (TrueRandom.GetRanom(100) < (shijia_downs * 2))
            {
                if (Mainload.Member_other[otherClanIndex].Count > 0)
                {
                    int indexshijia_member = TrueRandom.GetRanom(Mainload.Member_other[otherClanIndex].Count);
                    string[] officeParts = Mainload.Member_other[otherClanIndex][indexshijia_member][9].Split('|')[0].Split('@');
                    if (officeParts[0] == "5" && officeParts[2] != "0")
                    {
                        // This mirrors the player branch, with the number after the pipe in field
                        // 9 raised by CeilToInt(value * 25).
                        Mainload.Member_other[otherClanIndex][indexshijia_member][9] = Mainload.Member_other[otherClanIndex][indexshijia_member][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_other[otherClanIndex][indexshijia_member][9].Split('|')[1]) + Mathf.CeilToInt(shijia_downs * 25)).ToString();
                    }
                }
                


            }
        }
    }
}
