/*
 * Runs the regional simulation on the string tables in Mainload. ZhenYa_PanLuan settles a
 * rebellion at a prefecture seat (XianID -1, which uses row 0) or at a county (which uses row
 * XianID + 1). Create_GEvent_JX rolls disasters and harvest events for one such place.
 * CityShopLiRunUpdate totals shop profit into a city row. Pending regional events are kept in
 * field 6 of the place's row as a '|' list of "D~kind^amount^..." entries, and
 * isHavePanluanOrTianzai reads that list so Create_GEvent_JX never adds a second disaster or a
 * second farm event to one place. All effects land on shared static lists (CityData_now,
 * Member_now, Event_now, Tip_Show) apart from the returned text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Returns outcome text in the language chosen by SetData[4]: entry 258 when the place holds,
    /// or the default entry 248 when it falls. Holding needs Charm (field 1 of the place's status
    /// string) to exceed PanJunNum scaled by (100 - 0.6 × field 2) / 100. For example, field 2 = 50
    /// gives a factor of 0.7, so 1000 rebels need Charm above 700. A non-negative EventIndex names
    /// the rebellion entry to remove on success, and a negative one skips removal.
    /// </summary>
    public static string ZhenYa_PanLuan(int CityID, int XianID, int PanJunNum, int EventIndex)//镇压叛乱,给出结果
    {
        string result = AllText.Text_JiaoHuJinDu[248][Mainload.SetData[4]];
        int Charm = 0;

        if (XianID == -1)//州城
        {
            // For a prefecture seat the status string is row 0, field 0, split on '|'. Only its
            // fields 1 and 2 enter the test, but all four fields are written back below.
            Charm = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            if (Charm > PanJunNum * ((100 - float.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]) * 0.6f) / 100))
            {
                string MemberID = "null";
                string MemberName = "null";
                // A first '|' field of "-1" marks the player's side, and the second field is then
                // that side's member ID. The attacker field is checked before the defender field,
                // so if both carry the marker the attacker's member is rewarded.
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")//攻城方是玩家
                {
                    MemberID = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")//守城方是玩家
                {
                    MemberID = Mainload.CityData_now[CityID][0][2].Split('|')[1];
                }
                //提示
                if (MemberID != "null")
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MemberID == Mainload.Member_now[i][0])
                        {

                            // Adds 1000 to the second '|' part of the matched member's field 12
                            // and keeps the first part. The loop stops at the first row whose ID
                            // matches.
                            Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) + 1000).ToString();
                            MemberName = Mainload.Member_now[i][4].Split('|')[0];
                            break;
                        }
                    }
                    Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[249][Mainload.SetData[4]].Replace("@", MemberName) });
                }
                result = AllText.Text_JiaoHuJinDu[258][Mainload.SetData[4]];
                // UseNum and the Charm loss below come from two separate random draws, so they can
                // differ. For example, 1000 rebels with GetRanom(3) returning 1 gives a factor of
                // 0.4, which is ceil(400) = 400.
                int UseNum = Mathf.CeilToInt(PanJunNum * ((TrueRandom.GetRanom(3) + 3) / 10.0f));
                Charm -= Mathf.CeilToInt(PanJunNum * ((TrueRandom.GetRanom(3) + 3) / 10.0f));
                // Rebuilds the status string with only field 1 (Charm) replaced. No lower bound is
                // put on the new Charm.
                Mainload.CityData_now[CityID][0][0] = Mainload.CityData_now[CityID][0][0].Split('|')[0] + "|" + Charm.ToString() + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[2] + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[3];
                // Field 7 is the same counter that Create_GEvent_JX scales disaster casualties
                // from. Here it drops by UseNum, and if that takes it to 0 or below it is reset to
                // "100".
                Mainload.CityData_now[CityID][0][7] = (int.Parse(Mainload.CityData_now[CityID][0][7]) - UseNum).ToString();
                if (int.Parse(Mainload.CityData_now[CityID][0][7]) <= 0)
                {
                    Mainload.CityData_now[CityID][0][7] = "100";
                }
                //删除叛乱文本
                if (EventIndex >= 0)
                {
                    // Removal runs only on the success path, after the row has been updated.
                    RemoveEventG(CityID, XianID, EventIndex);
                }
            }
            else
            {
                
                // Rebels left after a failed suppression are PanJunNum minus a random share of
                // Charm. For example, 1000 rebels, Charm 600 and GetRanom(4) returning 2 give 1000
                // - ceil(600 × 0.5) = 700.
                int LaiMin = PanJunNum - Mathf.CeilToInt(Charm * ((TrueRandom.GetRanom(4) + 3) / 10.0f));
                // Replaces the whole status string with kind 18. LaiMin goes into the second field
                // (the one read as Charm), then a third field from GetRanom(40) + 60 and a negated
                // GetRanom(50) fourth. This is written before CityXian_LunXian is called.
                Mainload.CityData_now[CityID][0][0] = "18" + "|" + LaiMin.ToString() + "|" + (TrueRandom.GetRanom(40) + 60).ToString() + "|" + (-TrueRandom.GetRanom(50)).ToString();
                CityXian_LunXian(CityID, XianID);
                // The seat path clears the city panel flag, and the county path clears
                // isXianDataPanelOpen instead.
                Mainload.isCityDataPanelOpen = false;
            }
        }
        else//县城
        {
            // For a county the status string is field 5 of row XianID + 1. The player markers sit
            // in fields 0 and 1, and the counter lowered on success is field 3.
            Charm = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            if (Charm > PanJunNum * ((100 - float.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]) * 0.6f) / 100))
            {
                string MemberID = "null";
                string MemberName = "null";
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")//攻城方是玩家
                {
                    MemberID = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[0] == "-1")//守城方是玩家
                {
                    MemberID = Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[1];
                }
                //提示
                if (MemberID != "null")
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MemberID == Mainload.Member_now[i][0])
                        {

                            Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) + 1000).ToString();
                            MemberName = Mainload.Member_now[i][4].Split('|')[0];
                            break;
                        }
                    }
                    Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[249][Mainload.SetData[4]].Replace("@", MemberName) });
                }
                result = AllText.Text_JiaoHuJinDu[258][Mainload.SetData[4]];
                int UseNum = Mathf.CeilToInt(PanJunNum * ((TrueRandom.GetRanom(3) + 3) / 10.0f));
                Charm -= Mathf.CeilToInt(PanJunNum * ((TrueRandom.GetRanom(3) + 3) / 10.0f));
                Mainload.CityData_now[CityID][XianID + 1][5] = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] + "|" + Charm.ToString() + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[3];
                Mainload.CityData_now[CityID][XianID + 1][3] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) - UseNum).ToString();
                if (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) <= 0)
                {
                    Mainload.CityData_now[CityID][XianID + 1][3] = "100";
                }
                //删除叛乱文本
                if (EventIndex >= 0)
                {
                    RemoveEventG(CityID, XianID, EventIndex);
                }
            }
            else
            {
                #region 请求支援
                // Only the county path asks for support. MemberZhuDongAutoEvent returns "null"
                // when no member is offered, and then nothing is charged.
                int FulanuId = -1;
                string ZhuDongAutoEvent_giveMemberID = MemberZhuDongAutoEvent();
                if (ZhuDongAutoEvent_giveMemberID != "null")
                {
                    for (int i = 0; i < Mainload.Fudi_now.Count; i++)
                    {
                        // Looks for the Fudi_now entry whose first field starts with
                        // "CityID|XianID". Without a match no coins are taken and no event is
                        // queued.
                        if (Mainload.Fudi_now[i][0].Split('|')[0] == CityID.ToString() && Mainload.Fudi_now[i][0].Split('|')[1] == XianID.ToString())
                        {
                            FulanuId = i;
                            break;
                        }
                    }
                    if (FulanuId >= 0)
                    {
                        // The cost is current coins divided by Fudi_now.Count × (GetRanom(3) + 2),
                        // rounded up. For example, 12000 coins, 3 entries and a draw of 1 give
                        // ceil(12000 / 9) = 1334. The count is at least 1 here because an entry
                        // was found.
                        int ChengBen = Mathf.CeilToInt(GetCoinsNum() / (float)(Mainload.Fudi_now.Count * (TrueRandom.GetRanom(3) + 2)));
                        // Coins are deducted before the event kind is chosen, in both cases.
                        ChangeCoins(-ChengBen);

                        // When JunYing_now has entries the queued event is 117 with a cost slot of
                        // "0". Otherwise it is event 58 carrying ChengBen.
                        if (Mainload.JunYing_now.Count > 0)
                        {
                            Mainload.Event_now.Add(new List<string> { "20", "117" + "|" + ZhuDongAutoEvent_giveMemberID + "|null" + "|19@" + FulanuId.ToString() + "@0" + "|0" });
                        }
                        else
                        {
                            Mainload.Event_now.Add(new List<string> { "20", "58" + "|" + ZhuDongAutoEvent_giveMemberID + "|null" + "|19@" + FulanuId.ToString() + "@" + ChengBen.ToString() + "|0" });
                        }
                    }
                }
                #endregion
                // This is the same remaining-rebels formula and status overwrite as the seat path,
                // applied to field 5.
                int LaiMin = PanJunNum - Mathf.CeilToInt(Charm * ((TrueRandom.GetRanom(4) + 3) / 10.0f));
                Mainload.CityData_now[CityID][XianID + 1][5] = "18" + "|" + LaiMin.ToString() + "|" + (TrueRandom.GetRanom(40) + 60).ToString() + "|" + (-TrueRandom.GetRanom(50)).ToString();
                CityXian_LunXian(CityID, XianID);
                Mainload.isXianDataPanelOpen = false;
            }
        }
        return result;
    }
    /// <summary>
    /// Creates at most one new regional event per call. The disaster roll comes first. If its
    /// condition fails, the farm events are tried in order (spring tillage, summer harvest, minor
    /// grain, bumper harvest), each with its own random roll, and the first one that passes is
    /// used.
    /// </summary>
    public static void Create_GEvent_JX(int CityID, int XianID)//创建郡县事件
    {
        if (XianID == -1)//州城
        {
            //随机灾异
            int EventCF = isHavePanluanOrTianzai(CityID, XianID);
            // A disaster needs GetRanom(200) + 60 to fall below field 8 of row 0, so a larger
            // field 8 makes it likelier. EventCF 1 or 3 means a disaster is already listed, and
            // the roll is then skipped.
            if (TrueRandom.GetRanom(200) + 60 < float.Parse(Mainload.CityData_now[CityID][0][8]) && EventCF != 1 && EventCF != 3)
            {
                // For example, field 7 = 200000 with GetRanom(3) returning 1 gives ceil(200000 × 2
                // / 200) = 2000 casualties. A result below 500 creates nothing.
                int PeopleKillNum = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][0][7]) * ((TrueRandom.GetRanom(3) + 1) / 200.0f));
                if (PeopleKillNum >= 500)
                {
                    // A place carrying the player marker gets event 88 instead of a field 6 entry.
                    // Both routes return before the append, so isHavePanluanOrTianzai will not see
                    // this disaster on later calls.
                    if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
                    {
                        // If AllShiJiaEvent_Auto[55][5] is among the ZuZhang decision IDs, event
                        // 88 is resolved at once rather than queued. The payload is
                        // "13@City@-1@casualties".
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))//组长事件
                        {
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(88, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@-1" + "@" + PeopleKillNum.ToString());
                            return;
                        }
                        Mainload.Event_now.Add(new List<string> { "20", "88" + "|5|null|" + "13@" + CityID.ToString() + "@-1"+"@" + PeopleKillNum.ToString() + "|0" });
                        return;
                    }
                    // Field 6 reads "null" when empty and is otherwise a '|' list. Each new entry
                    // is "D~kind^amount^1^0^null^0^null", and isHavePanluanOrTianzai reads only
                    // the kind.
                    if (Mainload.CityData_now[CityID][0][6] == "null")
                    {
                        Mainload.CityData_now[CityID][0][6] = "D~2^" + PeopleKillNum + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[CityID][0][6] = Mainload.CityData_now[CityID][0][6] + "|" + "D~2^" + PeopleKillNum + "^1^0^null^0^null";
                    }
                }
            }
        }
        else//县城
        {
            // BigList holds the city IDs that may get spring tillage events. BigList2 holds those
            // that may get summer harvest events.
            List<int> BigList = new List<int> { 0, 1, 4, 8, 9, 11 };
            List<int> BigList2 = new List<int> { 0, 1, 2, 3, 5, 6, 7, 9, 10, 11 };
            int EventCF = isHavePanluanOrTianzai(CityID, XianID);
            if (TrueRandom.GetRanom(200) + 60 < float.Parse(Mainload.CityData_now[CityID][XianID + 1][4]) && EventCF != 1 && EventCF != 3)//随机灾异
            {
                // County disasters use field 4 for the roll and field 3 × (GetRanom(3) + 1) / 100
                // for casualties, with a minimum of 200. For example, field 3 = 10000 and a draw
                // of 1 give 200, which just qualifies.
                int PeopleKillNum = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) * ((TrueRandom.GetRanom(3) + 1) / 100.0f));
                if (PeopleKillNum >= 200)
                {
                    if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
                    {
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))//组长事件
                        {
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(88, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID + "@" + PeopleKillNum.ToString());
                            return;
                        }
                        Mainload.Event_now.Add(new List<string> { "20", "88" + "|5|null|" + "13@" + CityID.ToString() + "@" + XianID + "@" + PeopleKillNum.ToString() + "|0" });
                        return;
                    }
                    if (Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                    {
                        Mainload.CityData_now[CityID][XianID + 1][6] = "D~2^" + PeopleKillNum + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~2^" + PeopleKillNum + "^1^0^null^0^null";
                    }
                }
            }
            else if (Mainload.Time_now[1] <= 5 && BigList.Contains(CityID) && TrueRandom.GetRanom(600) < 4 * ((50 - Mainload.PerData[3]) / 50.0f) && EventCF != 2 && EventCF != 3)//春耕
            {
                // Food is field 3 × (GetRanom(4) + 2) × 5. For example, 10000 with a draw of 1
                // gives 150000.
                string Food = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) * (TrueRandom.GetRanom(4) + 2) * 5).ToString();
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
                {
                    // Events 89 and 90 test AllShiJiaEvent_Auto[55][5] for ZuZhang handling, while
                    // 91 and 92 test their own rows.
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))//组长事件
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(89, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID + "@" + Food);
                        return;
                    }
                    Mainload.Event_now.Add(new List<string> { "20", "89" + "|5|null|" + "13@" + CityID.ToString() + "@" + XianID + "@" + Food + "|0" });
                    return;
                }
                //寻找有几率的人,进行请求支援
                for (int i = 0, i2 = Mathf.CeilToInt(Mainload.ShiJia_Now.Count / 3.0f); i < i2; i++)
                {
                    int ShiJiaMenmberNum = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    if (Mainload.ShiJia_Now[ShiJiaMenmberNum][5].Split('|')[0] == CityID.ToString() && Mainload.Member_other[ShiJiaMenmberNum].Count > 0)
                    {
                        int MemberNum_now = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaMenmberNum].Count);
                        string MemberID = Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][0];
                        float huoli1 = float.Parse(Mainload.ShiJia_Now[ShiJiaMenmberNum][3]);
                        float huoli2 = float.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][15]);
                        // The chance is the family's field 3 plus the member's field 15, capped at
                        // 30. For example, 18 + 20 = 38 is cut to 30.
                        float huoli = huoli1 + huoli2;
                        if (huoli > 30)
                        {
                            huoli = 30;
                        }
                        //满足情况
                        if (TrueRandom.GetRanom(100) < huoli && huoli2 >= 0 && (Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "0" || Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "16") && int.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][3]) >= Mainload.OldFenjie[1])
                        {
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[34][5]))//组长事件
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(34, ShiJiaMenmberNum, 0, MemberNum_now, -1, 0, -1, "null");
                                break;
                            }
                            // The payload for event 34 is "familyIndex@0@memberID", then "null",
                            // then "7@City@Xian".
                            Mainload.Event_now.Add(new List<string> { "20", "34" + "|" + ShiJiaMenmberNum.ToString() + "@" + "0" + "@" + MemberID +"|null|7@"+CityID.ToString()+"@"+XianID.ToString()+"|0" });
                            break;
                        }
                        break;
                    }
                }
                // The harvest entry is still added to field 6 whether or not a helper was found.
                if (Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = "D~3^" + Food + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~3^" + Food + "^1^0^null^0^null";
                }
            }
            else if (Mainload.Time_now[1] >= 6 && Mainload.Time_now[1] <= 9 && BigList2.Contains(CityID) && TrueRandom.GetRanom(600) < 4 * ((50 - Mainload.PerData[3]) / 50.0f) && EventCF != 2 && EventCF != 3)//夏收
            {
                string Food = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) * (TrueRandom.GetRanom(4) + 2) * 5).ToString();
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
                {
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))//组长事件
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(90, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID + "@" + Food);
                        return;
                    }
                    Mainload.Event_now.Add(new List<string> { "20", "90" + "|5|null|" + "13@" + CityID.ToString() + "@" + XianID + "@" + Food + "|0" });
                    return;
                }
                //寻找有几率的人,进行请求支援
                for (int i = 0, i2 = Mathf.CeilToInt(Mainload.ShiJia_Now.Count / 3.0f); i < i2; i++)
                {
                    int ShiJiaMenmberNum = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    if (Mainload.ShiJia_Now[ShiJiaMenmberNum][5].Split('|')[0] == CityID.ToString() && Mainload.Member_other[ShiJiaMenmberNum].Count > 0)
                    {
                        int MemberNum_now = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaMenmberNum].Count);
                        string MemberID = Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][0];
                        float huoli1 = float.Parse(Mainload.ShiJia_Now[ShiJiaMenmberNum][3]);
                        float huoli2 = float.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][15]);
                        float huoli = huoli1 + huoli2;
                        if (huoli > 30)
                        {
                            huoli = 30;
                        }
                        //满足情况
                        if (TrueRandom.GetRanom(100) < huoli && huoli2 >= 0 && (Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "0" || Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "16") && int.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][3]) >= Mainload.OldFenjie[1])
                        {
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[34][5]))//组长事件
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(34, ShiJiaMenmberNum, 0, MemberNum_now, -1, 0, -1, "null");
                                break;
                            }
                            Mainload.Event_now.Add(new List<string> { "20", "34" + "|" + ShiJiaMenmberNum.ToString() + "@" + "0" + "@" + MemberID +"|null|7@" + CityID.ToString() + "@" + XianID.ToString() + "|0" });
                            break;
                        }
                        break;
                    }
                }
                if (Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = "D~4^" + Food + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~4^" + Food + "^1^0^null^0^null";
                }
            }
            else if (Mainload.Time_now[1] >= 5 && Mainload.Time_now[1] <= 9 && TrueRandom.GetRanom(600) < 4 * ((50 - Mainload.PerData[3]) / 50.0f) && EventCF != 2 && EventCF != 3) //杂粮
            {
                string Food = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) * (TrueRandom.GetRanom(4) + 2) * 5).ToString();
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
                {
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[91][5]))//组长事件
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(91, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID + "@" + Food);
                        return;
                    }
                    Mainload.Event_now.Add(new List<string> { "20", "91" + "|5|null|" + "13@" + CityID.ToString() + "@" + XianID + "@" + Food + "|0" });
                    return;
                }
                //寻找有几率的人,进行请求支援
                for (int i = 0, i2 = Mathf.CeilToInt(Mainload.ShiJia_Now.Count / 3.0f); i < i2; i++)
                {
                    int ShiJiaMenmberNum = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    if (Mainload.ShiJia_Now[ShiJiaMenmberNum][5].Split('|')[0] == CityID.ToString() && Mainload.Member_other[ShiJiaMenmberNum].Count > 0)
                    {
                        int MemberNum_now = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaMenmberNum].Count);
                        string MemberID = Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][0];
                        float huoli1 = float.Parse(Mainload.ShiJia_Now[ShiJiaMenmberNum][3]);
                        float huoli2 = float.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][15]);
                        float huoli = huoli1 + huoli2;
                        if (huoli > 30)
                        {
                            huoli = 30;
                        }
                        //满足情况
                        if (TrueRandom.GetRanom(100) < huoli && huoli2 >= 0 && (Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "0" || Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "16") && int.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][3]) >= Mainload.OldFenjie[1])
                        {
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[34][5]))//组长事件
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(34, ShiJiaMenmberNum, 0, MemberNum_now, -1, 0, -1, "null");
                                break;
                            }
                            Mainload.Event_now.Add(new List<string> { "20", "34" + "|" + ShiJiaMenmberNum.ToString() + "@" + "0" + "@" + MemberID +"|null|7@"+CityID.ToString()+"@"+XianID.ToString()+"|0" });
                            break;
                        }
                        break;
                    }
                }
                if (Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = "D~5^" + Food + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~5^" + Food + "^1^0^null^0^null";
                }
            }
            else if (TrueRandom.GetRanom(600) < 4 * ((50 - Mainload.PerData[3]) / 50.0f) && EventCF != 2 && EventCF != 3)//大丰收
            {
                string Food = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) * (TrueRandom.GetRanom(4) + 2) * 5).ToString();
                if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1")
                {
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[92][5]))//组长事件
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(92, -1, 0, -1, -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID + "@" + Food);
                        return;
                    }
                    Mainload.Event_now.Add(new List<string> { "20", "92" + "|5|null|" + "13@" + CityID.ToString() + "@" + XianID + "@" + Food + "|0" });
                    return;
                }
                //寻找有几率的人,进行请求支援
                for (int i = 0, i2 = Mathf.CeilToInt(Mainload.ShiJia_Now.Count / 3.0f); i < i2; i++)
                {
                    int ShiJiaMenmberNum = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    if (Mainload.ShiJia_Now[ShiJiaMenmberNum][5].Split('|')[0] == CityID.ToString() && Mainload.Member_other[ShiJiaMenmberNum].Count > 0)
                    {
                        int MemberNum_now = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaMenmberNum].Count);
                        string MemberID = Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][0];
                        float huoli1 = float.Parse(Mainload.ShiJia_Now[ShiJiaMenmberNum][3]);
                        float huoli2 = float.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][15]);
                        float huoli = huoli1 + huoli2;
                        if (huoli > 30)
                        {
                            huoli = 30;
                        }
                        //满足情况
                        if (TrueRandom.GetRanom(100) < huoli && huoli2 >= 0 && (Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "0" || Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][16] == "16") && int.Parse(Mainload.Member_other[ShiJiaMenmberNum][MemberNum_now][3]) >= Mainload.OldFenjie[1])
                        {
                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[34][5]))//组长事件
                            {
                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(34, ShiJiaMenmberNum, 0, MemberNum_now, -1, 0, -1, "null");
                                break;
                            }
                            Mainload.Event_now.Add(new List<string> { "20", "34" + "|" + ShiJiaMenmberNum.ToString() + "@" + "0" + "@" + MemberID +"|null|7@"+CityID.ToString()+"@"+XianID.ToString()+"|0" });
                            break;
                        }
                        break;
                    }
                }
                if (Mainload.CityData_now[CityID][XianID + 1][6] == "null")
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = "D~6^" + Food + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~6^" + Food + "^1^0^null^0^null";
                }
            }
        }
    }
    /// <summary>
    /// Returns 0 for none, 1 for a listed disaster (D~2), 2 for a listed farm event (D~3 to D~6),
    /// and 3 for both. For example, "D~3^…|D~2^…" goes 0, then 2, then 3.
    /// </summary>
    public static int isHavePanluanOrTianzai(int CityID, int XianID)//检查是否有同类郡县事件,1,灾异 2,农事 3,两者都有
    {
        int result = 0;
        string[] ts = new string[0];
        if (XianID == -1)//州城
        {
            ts = Mainload.CityData_now[CityID][0][6].Split('|');
        }
        else
        {
            ts = Mainload.CityData_now[CityID][XianID + 1][6].Split('|');
        }
        for (int i = 0; i < ts.Length; i++)
        {
            // Takes the text before the first '^' and splits it on '~'. An empty list reads
            // "null", whose only part is not "D", so it returns 0. The && keeps t[1] from being
            // read for such parts.
            string[] t = ts[i].Split('^')[0].Split('~');
            if (t[0] == "D" && t[1] == "2")
            {
                if (result == 2)
                {
                    result = 3;
                }
                else if (result == 0)
                {
                    result = 1;
                }
            }
            else if (t[0] == "D")
            {
                // Entries with other kinds after "D~" leave the result unchanged.
                if (t[1] == "3" || t[1] == "4" || t[1] == "5" || t[1] == "6")
                {
                    if (result == 1)
                    {
                        result = 3;
                    }
                    else if (result == 0)
                    {
                        result = 2;
                    }
                }
            }
            // Stops once both kinds are found, because the result cannot change after that.
            if (result == 3)
            {
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Recomputes row 0, field 18 from zero on each call, so repeated calls do not pile up. It adds
    /// GetShopLiRun(CityID, i) for each BuildInto_s entry whose field 6 is "-1".
    /// </summary>
    public static void CityShopLiRunUpdate(int CityID)
    {
        Mainload.CityData_now[CityID][0][18] = "0";
        for (int i = 0; i < Mainload.BuildInto_s.Count; i++)
        {
            if (Mainload.BuildInto_s[i][6] == "-1")
            {
                Mainload.CityData_now[CityID][0][18] = (int.Parse(Mainload.CityData_now[CityID][0][18]) + GetShopLiRun(CityID, i)).ToString();
            }
        }
    }
}
