/*
 * Static helpers on the partial FormulaData class that read and rewrite the shared string tables
 * held in Mainload, most of which store records as '|', '~' and '@' delimited strings. Two war
 * routines decide whether a territory is attacked automatically: a county given by XianID, or the
 * city itself when XianID is -1. Each computes a randomized troop strength from the defenders'
 * power, checks a troop pool and existing entries, then deducts troops, appends a row to
 * Mainload.WarEvent_Now and may queue follow-up rows in Mainload.Event_now using a candidate from
 * MemberZhuDongAutoEvent. AutoGetBook_MemberNow and BackBook_MemberNow take a copy out of a
 * CangShuGeData_Now record and put it back, rebuilding the record string in place, with BooksClass
 * giving the field index for a prop ID. The remaining helpers reorder Prop_have, turn prop rewards
 * into a loyalty deduction, and compute costs, caps, prices and yes/no checks from table fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    #region 己方领域处理=====================================================================================================================
    //此处处理己方城池的内容
    public static bool ToWarCityXian_FanW(int CityID, int XianID)//战争中，自动化返回结算
    {
        // Returns true only when a war row was added; a duplicate battlefield or a pool that is
        // too small leaves every table untouched and returns false.
        bool anEvent = false;
        if (XianID != -1)
        {
            // The county record is a '|' string whose parts are a name, the defender power and the
            // defender count; county XianID lives at slot XianID+1, and slot 0 is what the XianID
            // -1 branch reads.
            string GDNameNow = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
            int GDZhanLi = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            int GDEnemyNum = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);
            // The attack strength is the defender power scaled by (10+roll)/10 and rounded up;
            // with power 1000 and a GetRanom(6) roll of 3 it is ceil(1000*13*0.1) = 1300.
            int FriendlyArmy = Mathf.CeilToInt((float)GDZhanLi * (float)(10 + TrueRandom.GetRanom(6)) * 0.1f);
            // Computed before the checks, but its three values are only used for the item-strength
            // field if the war is created.
            List<int> wuZiData = FormulaData.GetWuziNum_Zhan(FriendlyArmy);
            //检查战场是否重复
            bool repeatBattlefield = false;
            // Only the city part of each war's territory key is compared, so an ongoing war in any
            // county of this city, or in the city itself, blocks a new one.
            for (int j = 0; j < Mainload.WarEvent_Now.Count; j++)
            {
                if (Mainload.WarEvent_Now[j][3].Split('|')[0] == CityID.ToString())
                {
                    repeatBattlefield = true;
                    break;
                }
            }
            // The comparison is strict: a pool of 1300 against an army of 1300 launches nothing.
            if (int.Parse(Mainload.WangGData_now[CityID][5]) > FriendlyArmy && repeatBattlefield==false)
            {
                anEvent = true;
                // Called with a "-4@city@county" key, the same @-joined layout the event payloads
                // below use, before the troops are deducted.
                AutoCheTui_PanJun("-4@" + CityID.ToString() + "@" + XianID.ToString());
                // The pool is kept as a string, so it is parsed, reduced by the army and written
                // back.
                Mainload.WangGData_now[CityID][5] = (int.Parse(Mainload.WangGData_now[CityID][5]) - FriendlyArmy).ToString();
                // Field 0 "-3" marks this kind of war and field 3 holds the "city|county" key that
                // the duplicate scan and isWar_CityXian read. Each item strength is a wuZiData
                // entry times 2 + GetRanom(10)/10, rounded up; an entry of 50 with a roll of 4
                // gives ceil(50*2.4) = 120. The hour count is GetRanom(12)+24.
                List<string> war = new List<string>
                {
                    "-3",
                    "null",
                    "0",//战况（0进攻中1赢2平3输
                    CityID.ToString() + "|" + XianID.ToString(),//地盘名称
                    FriendlyArmy.ToString(),//部队战力
                    Mainload.WangGData_now[CityID][6],//副官名称
                    "0|" + GDNameNow,//副官名称名称
                    GDZhanLi.ToString(),//敌军战力
                    GDEnemyNum.ToString(),//敌军兵力
                    ((int)Mathf.CeilToInt(wuZiData[0] * (2f+ (float)TrueRandom.GetRanom(10) / 10f))).ToString() + "|" + ((int)Mathf.CeilToInt(wuZiData[1]*(2f + (float)TrueRandom.GetRanom(10) / 10f))).ToString() + "|" + ((int)Mathf.CeilToInt(wuZiData[2] *(2f + (float)TrueRandom.GetRanom(10) / 10f))).ToString(),//道具战力
                    "0",//己方死亡
                    "null",
                    (TrueRandom.GetRanom(12)+24).ToString(),//所需的小时
                    "0"
                };
                // Once added, this row makes the duplicate scan reject any later call for the same
                // city.
                Mainload.WarEvent_Now.Add(war);
                // The returned candidate is "null" when nobody qualifies; otherwise it goes
                // straight into an event "20" row with code 139 and the "7@city@county" payload.
                string zhendifuguan = FormulaData.MemberZhuDongAutoEvent();
                if (zhendifuguan != "null")
                {
                    Mainload.Event_now.Add(new List<string>
                    {
                        "20",
                        "139"+"|"+zhendifuguan+"|null"+"|7@"+CityID.ToString()+"@"+XianID.ToString()+"|0"
                    });
                }
            }
            // Reached on both outcomes of the check; anEvent stays false unless the war was
            // created.
            return anEvent;
        }
        else
        {
            // City-level attack: the defender record is slot 0's first field, with the same
            // name|power|count layout as a county record.
            string GDNameNow = Mainload.CityData_now[CityID][0][0].Split('|')[0];
            int GDZhanLi = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            int GDEnemyNum = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
            // Same strength formula as a county, e.g. power 2000 and a roll of 0 gives exactly
            // 2000.
            int FriendlyArmy = Mathf.CeilToInt((float)GDZhanLi * (float)(10 + TrueRandom.GetRanom(6)) * 0.1f);
            List<int> wuZiData = FormulaData.GetWuziNum_Zhan(FriendlyArmy);
            //检查战场是否重复
            bool repeatBattlefield = false;
            for (int j = 0; j < Mainload.WarEvent_Now.Count; j++)
            {
                if (Mainload.WarEvent_Now[j][3].Split('|')[0] == CityID.ToString())
                {
                    repeatBattlefield = true;
                    break;
                }
            }
            if (int.Parse(Mainload.WangGData_now[CityID][5]) > FriendlyArmy && repeatBattlefield == false)
            {
                anEvent = true;
                // The county part of the key is -1 here, matching the "city|-1" territory key
                // written into the war row.
                AutoCheTui_PanJun("-4@" + CityID.ToString() + "@-1");
                Mainload.WangGData_now[CityID][5] = (int.Parse(Mainload.WangGData_now[CityID][5]) - FriendlyArmy).ToString();
                // Differs from the county row in its key and in larger ranges: item multipliers
                // are 3 + GetRanom(20)/10 and the hours are GetRanom(24)+36.
                List<string> war = new List<string>
                {
                    "-3",
                    "null",
                    "0",//战况（0进攻中1赢2平3输
                    CityID.ToString() +"|-1",//地盘名称
                    FriendlyArmy.ToString(),//部队战力
                    Mainload.WangGData_now[CityID][6],//副官名称
                    "0|" + GDNameNow,//副官名称名称
                    GDZhanLi.ToString(),//敌军战力
                    GDEnemyNum.ToString(),//敌军兵力
                    ((int)Mathf.CeilToInt(wuZiData[0] * (3f+ (float)TrueRandom.GetRanom(20) / 10f))).ToString() + "|" + ((int)Mathf.CeilToInt(wuZiData[1]*(3f + (float)TrueRandom.GetRanom(20) / 10f))).ToString() + "|" + ((int)Mathf.CeilToInt(wuZiData[2] *(3f + (float)TrueRandom.GetRanom(20) / 10f))).ToString(),//道具战力
                    "0",//己方死亡
                    "null",
                    (TrueRandom.GetRanom(24)+36).ToString(),//所需的小时
                    "0"
                };
                Mainload.WarEvent_Now.Add(war);
                // Same candidate lookup as the county branch, with the payload's county part set
                // to -1.
                string zhendifuguan = FormulaData.MemberZhuDongAutoEvent();
                if (zhendifuguan != "null")
                {
                    Mainload.Event_now.Add(new List<string>
                    {
                        "20",
                        "139"+"|"+zhendifuguan+"|null"+"|7@"+CityID.ToString()+"@-1"+"|0"
                    });
                }
            }
            return anEvent;
        }
    }
    #endregion

    #region 敌方领域处理=======================================================================================================================
    /// <summary>
    /// Handles attacks on enemy territory using the pool in the first '|' part of
    /// KingCityData_now[0]. A territory is skipped if a TaskHD_Now entry already carries its key or
    /// if its name part is "-1". Past the pool check there are three outcomes: an event-97 route
    /// when Guan_JingCheng[0][6] starts with "-1", a queued event 59 when Member_ForZhuShuai
    /// supplies a member, or a direct war row. Only the direct war deducts troops.
    /// </summary>
    public static void ToWarCityXian_King(int CityID, int XianID)
    {
        if (XianID != -1)
        {
            bool isInEventTask = false;
            for (int i = 0; i < Mainload.TaskHD_Now.Count; i++)
            {
                // This is an exact match on "city|county" in field 1, unlike the city-only match
                // in ToWarCityXian_FanW.
                if (Mainload.TaskHD_Now[i][1] == CityID.ToString() + "|" + XianID.ToString())
                {
                    isInEventTask = true;
                    break;
                }
            }
            // Territories whose name part is "-1" are skipped.
            if (Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] != "-1" && isInEventTask == false)
            {
                string GuoJiaZhuName = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
                int GDZhanLi = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
                int GDEnemyNum = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);
                // The bonus is 6 minus the number of ShiJia_Now entries, floored at 0: 2 entries
                // give 4, and 6 or more give 0.
                float addNum = 6 - Mainload.ShiJia_Now.Count;
                if (addNum < 0f)
                {
                    addNum = 0f;
                }
                // The strength is power*(1+(roll+bonus)/10), rounded up; power 1000, roll 5 and
                // bonus 4 give 1000*1.9 = 1900.
                int FriendlyArmy = Mathf.CeilToInt(GDZhanLi * (1 + (TrueRandom.GetRanom(10) + addNum) / 10f));
                List<int> wuZiData = FormulaData.GetWuziNum_Zhan(FriendlyArmy);
                // The pool is the first '|' part of KingCityData_now[0]; the second part is the
                // name copied into the war row.
                if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > FriendlyArmy)
                {
                    // In this route no troops are deducted and no war row is written; only event
                    // 97 is raised, either resolved at once or queued.
                    if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
                    {
                        // Event 97 is resolved immediately when ZuZhangJueCeID_now contains field
                        // 5 of AllShiJiaEvent_Auto[97]; otherwise it is queued for later.
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[97][5]))
                        {
                            // The payload "13@city@county@power" carries the defender power
                            // GDZhanLi, not the computed FriendlyArmy.
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(97, -1, 0, Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][6].Split('|')[1]), -1, 0, -1, "13@" + CityID.ToString() + "@" + XianID.ToString() + "@" + GDZhanLi.ToString());
                        }
                        else
                        {
                            // This is the queued form of the same event, with the member written
                            // as "-1@0@" plus the second part of Guan_JingCheng[0][6].
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "97"+"|"+"-1@0@"+Mainload.Guan_JingCheng[0][6].Split('|')[1]+"|null|13@" +CityID.ToString()+"@"+XianID.ToString()+"@"+GDZhanLi.ToString()+"|0"
                            });
                        }
                    }
                    else
                    {
                        string xietiaomember = "null";
                        // Member_ForZhuShuai is consulted on a GetRanom(100) < 50 roll; if it is
                        // skipped or returns "null", the war starts directly.
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            xietiaomember = FormulaData.Member_ForZhuShuai();
                        }
                        if (xietiaomember == "null")
                        {
                            AutoCheTui_PanJun("-4@" + CityID.ToString() + "@" + XianID.ToString());
                            // Rewrites KingCityData_now[0] with the reduced pool while keeping its
                            // name part after the '|'.
                            Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - FriendlyArmy).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
                            // Field 0 "-2" marks enemy territory; the other fields follow the same
                            // layout as the "-3" rows above.
                            List<string> war = new List<string>
                            {
                                "-2",//地盘类型（敌方领土）
                                 "null",
                                "0",//战况（0进攻中1赢2平3输
                                 CityID.ToString() +"|"+XianID.ToString(),//地盘名称
                                FriendlyArmy.ToString(),//部队战力
                                Mainload.KingCityData_now[0].Split('|')[1],//副官名称
                                 "0|" + GuoJiaZhuName,//副官名称名称
                                GDZhanLi.ToString(),//敌军战力
                                GDEnemyNum.ToString(),//敌军兵力
                                (Mathf.CeilToInt(wuZiData[0] * (2f + (float)TrueRandom.GetRanom(10) / 10f))).ToString() + "|" + (Mathf.CeilToInt(wuZiData[1] * (2f + (float)TrueRandom.GetRanom(10) / 10f))).ToString()+ "|" + (Mathf.CeilToInt(wuZiData[2] *(2f + (float)TrueRandom.GetRanom(10) / 10f))).ToString(),//道具战力
                                "0",//己方死亡
                                "null",
                                (TrueRandom.GetRanom(12)+24).ToString(),//所需的小时
                                "0"//出发
                            };
                            Mainload.WarEvent_Now.Add(war);
                            // When a candidate exists, the follow-up here uses code 104 rather
                            // than the 139 used for the player's own territory.
                            string zhendifuguanS = FormulaData.MemberZhuDongAutoEvent();
                            if (zhendifuguanS != "null")
                            {
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "104"+"|"+zhendifuguanS+"|null"+"|7@"+CityID.ToString()+"@"+XianID.ToString()+"|0"
                                });
                            }
                        }
                        else
                        {
                            // Event 59 carries FriendlyArmy in its "21@city@county@army" payload;
                            // nothing is deducted at this point.
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "59"+"|"+"0"+"|"+"-1@0@"+xietiaomember+"|21@" +CityID.ToString()+"@"+XianID.ToString()+"@"+FriendlyArmy.ToString()+"|0"
                            });
                        }
                    }
                }
            }
        }
        else
        {
            // City-level variant: the key checked against TaskHD_Now is "city|-1".
            bool isInEventTask = false;
            for (int i = 0; i < Mainload.TaskHD_Now.Count; i++)
            {
                if (Mainload.TaskHD_Now[i][1] == CityID.ToString() + "|-1")
                {
                    isInEventTask = true;
                    break;
                }
            }
            if (Mainload.CityData_now[CityID][0][0].Split('|')[0] != "-1" && isInEventTask == false)
            {
                string GuoJiaZhuName = Mainload.CityData_now[CityID][0][0].Split('|')[0];
                int GDZhanLi = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
                int GDEnemyNum = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
                float addNum = 6 - Mainload.ShiJia_Now.Count;
                if (addNum < 0f)
                {
                    addNum = 0f;
                }
                int FriendlyArmy = Mathf.CeilToInt(GDZhanLi * (1 + (TrueRandom.GetRanom(10) + addNum) / 10f));
                //=================己方的实力会根据当前事家的数量获取不同额外加成数值0~6
                List<int> wuZiData = FormulaData.GetWuziNum_Zhan(FriendlyArmy);
                // Same strict pool check as the county branch.
                if (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > FriendlyArmy)
                {
                    if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
                    {
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[97][5]))
                        {
                            // Same event-97 handling, with the county part of the payload set to
                            // -1.
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(97, -1, 0, Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][6].Split('|')[1]), -1, 0, -1, "13@" + CityID.ToString() + "@-1"+ "@" + GDZhanLi.ToString());
                        }
                        else
                        {
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "97"+"|"+"-1@0@"+Mainload.Guan_JingCheng[0][6].Split('|')[1]+"|null|13@" +CityID.ToString()+"@-1"+"@"+GDZhanLi.ToString()+"|0"
                            });
                        }
                    }
                    else
                    {
                        string xietiaomember = "null";
                        if (TrueRandom.GetRanom(100) < 50)
                        {
                            xietiaomember = FormulaData.Member_ForZhuShuai();
                        }
                        if (xietiaomember == "null")
                        {
                            // The direct war uses the same "-4@city@-1" key as the player's city
                            // attack in ToWarCityXian_FanW.
                            AutoCheTui_PanJun("-4@" + CityID.ToString() + "@-1");
                            Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - FriendlyArmy).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
                            // Uses the larger city-level ranges: item multipliers of 3 +
                            // GetRanom(20)/10 and GetRanom(24)+36 hours.
                            List<string> war = new List<string>
                            {
                                "-2",//地盘类型（敌方领土）
                                "null",
                                "0",//战况（0进攻中1赢2平3输
                                 CityID.ToString() +"|-1",//地盘名称
                                FriendlyArmy.ToString(),//部队战力
                                Mainload.KingCityData_now[0].Split('|')[1],//副官名称
                                "0|" + GuoJiaZhuName,//副官名称名称
                                GDZhanLi.ToString(),//敌军战力
                                GDEnemyNum.ToString(),//敌军兵力
                                (Mathf.CeilToInt(wuZiData[0] * (3f + (float)TrueRandom.GetRanom(20) / 10f))).ToString() + "|" + (Mathf.CeilToInt(wuZiData[1] * (3f + (float)TrueRandom.GetRanom(20) / 10f))).ToString()
                                + "|" + (Mathf.CeilToInt(wuZiData[2] * (3f + (float)TrueRandom.GetRanom(20) / 10f))).ToString(),//道具战力
                                "0",//己方死亡
                                "null",
                                (TrueRandom.GetRanom(24)+36).ToString(),//所需的小时
                                "0"//出发
                            };
                            Mainload.WarEvent_Now.Add(war);
                            string zhendifuguanS = FormulaData.MemberZhuDongAutoEvent();
                            if (zhendifuguanS != "null")
                            {
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "104"+"|"+zhendifuguanS+"|null"+"|7@"+CityID.ToString()+"@-1"+"|0"
                                });
                            }
                        }
                        else
                        {
                            // The payload carries the computed army for the city, with the county
                            // part set to -1.
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "59"+"|"+"0"+"|"+"-1@0@"+xietiaomember+"|21@" +CityID.ToString()+"@-1"+"@"+FriendlyArmy.ToString()+"|0"
                            });
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region 宿舍道具整理=======================================================
    /// <summary>
    /// Reorders Mainload.Prop_have by the category string in field 1 of each prop's AllPropdata row
    /// and returns the sum of all quantities. Categories 2 to 23 come first in ascending order,
    /// then 0 and 1, then every remaining entry in its original order. For example, [[A,"3"] in
    /// category 0, [B,"2"] in category 4] becomes [[B,"2"],[A,"3"]] and the method returns 5.
    /// </summary>
    public static int ZhengLiProp()
    {
        int addTimeNum = 0;
        List<List<string>> PropStudy = new List<List<string>>();
        for (int i = 2; i <= 23; i++)
        {
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (i.ToString() == Mainload.AllPropdata[int.Parse(Mainload.Prop_have[j][0])][1])
                {
                    addTimeNum = addTimeNum + int.Parse(Mainload.Prop_have[j][1]);
                    PropStudy.Add(new List<string>
                    {
                        Mainload.Prop_have[j][0],
                        Mainload.Prop_have[j][1]
                    });
                    // Entries are removed from the live list as they are moved, so each prop is
                    // taken once; the j-- keeps the element that shifts into slot j from being
                    // skipped.
                    Mainload.Prop_have.RemoveAt(j);
                    j--;
                }
            }
        }
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (i.ToString() == Mainload.AllPropdata[int.Parse(Mainload.Prop_have[j][0])][1])
                {
                    addTimeNum = addTimeNum + int.Parse(Mainload.Prop_have[j][1]);
                    PropStudy.Add(new List<string>
                    {
                        Mainload.Prop_have[j][0],
                        Mainload.Prop_have[j][1]
                    });
                    Mainload.Prop_have.RemoveAt(j);
                    j--;
                }
            }
        }
        // Catches props whose category string is none of 0 to 23; they keep their relative order
        // at the end.
        for (int j = 0; j < Mainload.Prop_have.Count; j++)
        {
            addTimeNum = addTimeNum + int.Parse(Mainload.Prop_have[j][1]);
            PropStudy.Add(new List<string>
            {
                Mainload.Prop_have[j][0],
                Mainload.Prop_have[j][1]
            });
        }
        Mainload.Prop_have = new List<List<string>>();
        // The reordered list replaces Prop_have, with each entry's ID and quantity strings carried
        // over into new two-element lists.
        Mainload.Prop_have = PropStudy;
        return addTimeNum;
    }
    #endregion
    #region 军资金转为铜钱
    /// <summary>
    /// Linear in shop level: level 3 gives 30.
    /// </summary>
    public static int YunBaoToCoinsNum(int ShopLv)//军资金1级工坊///
    {
        return ShopLv * 10;
    }
    #endregion

    #region 其他事家加工坊数值
    /// <summary>
    /// Negative indexes do nothing; otherwise field 11 of the '|'-split seventh column of the
    /// building's AllBuilddata row, times 10, is passed to ShijiaOtherLvSW.
    /// </summary>
    public static void ShopAddSW_OtherShijia(int ShiJiaIndex, int BuildID)
    {
        if (ShiJiaIndex >= 0)
        {
            ShijiaOtherLvSW(int.Parse(Mainload.AllBuilddata[BuildID][7].Split('|')[11]) * 10, ShiJiaIndex);
        }
    }
    /// <summary>
    /// Matches the whole "city|county" key exactly, so XianID -1 only finds the city-level war, not
    /// county wars in the same city.
    /// </summary>
    public static bool isWar_CityXian(int CityID, int XianID)
    {
        bool isWar = false;
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
            {
                isWar = true;
                break;
            }
        }
        return isWar;
    }
    #endregion

    #region 计算建筑的数值=====================================================
    /// <summary>
    /// Mathf.RoundToInt rounds halves to even, so FamilyData[2] = 25 gives 2 while 35 gives 4.
    /// </summary>
    public static int CiTangMaxNum()
    {
        return Mathf.RoundToInt(float.Parse(Mainload.FamilyData[2]) / 10f);
    }
    /// <summary>
    /// Uses the same formula and input as CiTangMaxNum.
    /// </summary>
    public static int MiaoMaxNum()
    {
        return Mathf.RoundToInt(float.Parse(Mainload.FamilyData[2]) / 10f);
    }
    /// <summary>
    /// Half of the first '|' part of the building's cost column, rounded up: 301 gives 151.
    /// </summary>
    public static int FixBuildCost(int BuildID)
    {
        return (int)Mathf.CeilToInt(float.Parse(Mainload.AllBuilddata[BuildID][1].Split('|')[0]) * 0.5f);
    }
    #endregion
    #region 门客受到奖励道具减少门客的忠诚
    /// <summary>
    /// Each reward pair is [prop ID, count]; the cost sums the first AllPropdata field times the
    /// count. The total is divided by 500, rounded up and capped at 40; 1500 gives 3 and 30000
    /// gives 40. The result is subtracted from field 8 of MenKe_Now through YiBaiNumChange and
    /// reported in a tip.
    /// </summary>
    public static void RewardMenKe(List<List<int>> PropReward, int MenkeIndex)
    {
        int CostZhongcheng = 0;
        for (int i = 0; i < PropReward.Count; i++)
        {
            // The cost counts every pair, even one with no matching Prop_have entry to deduct
            // from.
            CostZhongcheng = CostZhongcheng + int.Parse(Mainload.AllPropdata[PropReward[i][0]][0]) * PropReward[i][1];
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.Prop_have[j][0] == PropReward[i][0].ToString())
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) - PropReward[i][1]).ToString();
                    if(int.Parse(Mainload.Prop_have[j][1]) <= 0)
                    {
                        // The removal is followed at once by the break, so the index shift it
                        // causes never affects the scan.
                        Mainload.Prop_have.RemoveAt(j);
                    }
                    break;
                }
            }
        }
        CostZhongcheng = (int)Mathf.CeilToInt(CostZhongcheng/500f);
        if(CostZhongcheng> 40)
        {
            CostZhongcheng = 40;
        }
        Mainload.MenKe_Now[MenkeIndex][8] = YiBaiNumChange(Mainload.MenKe_Now[MenkeIndex][8], CostZhongcheng.ToString(), false);
        // Tip template 73, in the language chosen by SetData[4], gets '@' replaced by the first
        // part of the name field and '$' by the deducted amount.
        Mainload.Tip_Show.Add(new List<string>
        {
            "0",
            AllText.Text_TipShow[73][Mainload.SetData[4]].Replace("@",Mainload.MenKe_Now[MenkeIndex][2].Split('|')[0]).Replace("$",CostZhongcheng.ToString())
        });
    }
    #endregion

    #region 推测民居的价格进行额外副官挥霍检查==================================
    /// <summary>
    /// The percentage threshold is the overprice ratio times 200: CoinsNow 110 against CoinsFit 100
    /// gives 20, and at or below the fit price the threshold is at most 0.
    /// </summary>
    public static bool isTuiZu_Minju(int CoinsNow, int CoinsFit)
    {
        bool istuizu = false;
        if (TrueRandom.GetRanom(100) < (float)(CoinsNow - CoinsFit) / (float)CoinsFit * 200f)
        {
            istuizu = true;
        }
        return istuizu;
    }
    #endregion

    #region 从藏书阁获得和归还书籍=============================================
    /// <summary>
    /// Picks one record from CangShuGeData_Now[FudiIndex]: a random one when there are more than
    /// 12, otherwise Time_now[1] modulo the count, and none when the list is empty. It returns
    /// [book ID or "null", the record's field 0 or "null"]. A record is '|' fields, and field
    /// BookClass holds a '~' list of "id@n@m" entries. The first entry with n &gt; 0 that is not in
    /// Books_Readed is taken, with n decreased by one and m increased by one.
    /// </summary>
    public static List<string> AutoGetBook_MemberNow(int FudiIndex, int BookClass, string Books_Readed)//自动获得书籍
    {
        bool isBook = false;
        List<string> getProp = new List<string>
        {
            "null",
            "null"
        };
        int BuildNum = Mainload.CangShuGeData_Now[FudiIndex].Count;
        int BuildID = -1;
        if (BuildNum > 12)
        {
            BuildID = TrueRandom.GetRanom(BuildNum);
        }
        else if (BuildNum > 0)
        {
            BuildID = Mainload.Time_now[1] % BuildNum;
        }
        if (BuildID >= 0)
        {
            // The record ID is filled in before any book is found, so a caller can get a record ID
            // together with a "null" book.
            getProp[1] = Mainload.CangShuGeData_Now[FudiIndex][BuildID].Split('|')[0];
            string[] BookData = Mainload.CangShuGeData_Now[FudiIndex][BuildID].Split('|');
            // A class field of "null" holds no entries, and nothing changes.
            if (BookData[BookClass] != "null")
            {
                string Books_Nowdi = "null";
                string[] bookData = BookData[BookClass].Split('~');
                for (int j = 0; j < bookData.Length; j++)
                {
                    // isBook stops after the first qualifying entry and every later entry is
                    // copied unchanged; the read check is a substring test on Books_Readed. With
                    // an empty read list, "170@2@0~171@0@1" becomes "170@1@1~171@0@1".
                    if (int.Parse(bookData[j].Split('@')[1]) > 0 && !Books_Readed.Contains(bookData[j].Split('@')[0]) && isBook == false)
                    {
                        isBook = true;
                        getProp[0] = bookData[j].Split('@')[0];
                        if (Books_Nowdi == "null")
                        {
                            Books_Nowdi = getProp[0] + "@" + (int.Parse(bookData[j].Split('@')[1]) - 1).ToString() + "@" + (int.Parse(bookData[j].Split('@')[2]) + 1).ToString();
                        }
                        else
                        {
                            Books_Nowdi = Books_Nowdi + "~" + getProp[0] + "@" + (int.Parse(bookData[j].Split('@')[1]) - 1).ToString() + "@" + (int.Parse(bookData[j].Split('@')[2]) + 1).ToString();
                        }
                    }
                    else
                    {
                        if (Books_Nowdi == "null")
                        {
                            Books_Nowdi = bookData[j];
                        }
                        else
                        {
                            Books_Nowdi = Books_Nowdi + "~" + bookData[j];
                        }
                    }
                }
                // The record string is rebuilt and stored only when a book was actually taken.
                if (getProp[0] != "null")
                {
                    string Back = "null";
                    // Rejoins the fields with '|', substituting the rebuilt list at index
                    // BookClass; "null" in Back serves as the marker for no fields joined yet.
                    for (int j = 0; j < BookData.Length; j++)
                    {
                        if (BookClass == j)
                        {
                            if (Back == "null")
                            {
                                Back = Books_Nowdi;
                            }
                            else
                            {
                                Back = Back + "|" + Books_Nowdi;
                            }
                        }
                        else
                        {
                            if (Back == "null")
                            {
                                Back = BookData[j];
                            }
                            else
                            {
                                Back = Back + "|" + BookData[j];
                            }
                        }
                    }
                    Mainload.CangShuGeData_Now[FudiIndex][BuildID] = Back;
                }
            }
        }
        return getProp;
    }

    /// <summary>
    /// Puts a book back into the record whose field 0 equals BuildID; "null" does nothing. In the
    /// matching entry, n is raised by DaiZou and m is lowered by one. DaiZou is 0 when isDaiZou is
    /// set or on a GetRanom(100) &lt; 20 roll, which also shows a tip; otherwise it is 1.
    /// </summary>
    public static void BackBook_MemberNow(string BookID, int FudiIndex, string BuildID, int memberIndex, bool isDaiZou)//归还门客的书籍到藏书阁
    {
        if (BuildID != "null")
        {
            int DaiZou = 1;
            if (isDaiZou == true)
            {
                DaiZou = 0;
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 20)
                {
                    // Text 1312 gets '@' replaced by the first part of the member's name field and
                    // '$' by the book's localized prop name.
                    Mainload.Event_Tip.Add(new List<string>
                    {
                        "0",
                        "null",
                        AllText.Text_UIA[1312][Mainload.SetData[4]].Replace("@",Mainload.Member_now[memberIndex][4].Split('|')[0]).Replace("$",AllText.Text_AllProp[int.Parse(BookID)][Mainload.SetData[4]]),
                        "0"
                    });
                    DaiZou = 0;
                }
            }
            // The class index must select the same field that AutoGetBook_MemberNow was given as
            // BookClass.
            int ClassID = BooksClass(int.Parse(BookID));
            for (int j = 0; j < Mainload.CangShuGeData_Now[FudiIndex].Count; j++)
            {
                if (Mainload.CangShuGeData_Now[FudiIndex][j].Split('|')[0] == BuildID)
                {
                    string[] BookData = Mainload.CangShuGeData_Now[FudiIndex][j].Split('|');
                    string[] bookAllData = BookData[ClassID].Split('~');
                    string Books_Nowdi = "null";
                    for (int k = 0; k < bookAllData.Length; k++)
                    {
                        if (bookAllData[k].Split('@')[0] == BookID)
                        {
                            int hoyouNum = int.Parse(bookAllData[k].Split('@')[1]) + DaiZou;
                            int hoyouNum_F = int.Parse(bookAllData[k].Split('@')[2]) - 1;
                            // An entry is dropped when n + m falls to 0 or below: "170@1@1"
                            // returned normally becomes "170@2@0", but "170@0@1" kept by the
                            // member becomes 0 and 0 and is removed.
                            if (hoyouNum + hoyouNum_F > 0)
                            {
                                if (Books_Nowdi == "null")
                                {
                                    Books_Nowdi = BookID + "@" + hoyouNum.ToString() + "@" + hoyouNum_F.ToString();
                                }
                                else
                                {
                                    Books_Nowdi = Books_Nowdi + "~" + BookID + "@" + hoyouNum.ToString() + "@" + hoyouNum_F.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (Books_Nowdi == "null")
                            {
                                Books_Nowdi = bookAllData[k];
                            }
                            else
                            {
                                Books_Nowdi = Books_Nowdi + "~" + bookAllData[k];
                            }
                        }
                    }
                    // If every entry was dropped, Books_Nowdi stays "null", and the field is
                    // written as "null", which AutoGetBook_MemberNow treats as empty.
                    string Back = "null";
                    for (int k = 0; k < BookData.Length; k++)
                    {
                        if (ClassID == k)
                        {
                            if (Back == "null")
                            {
                                Back = Books_Nowdi;
                            }
                            else
                            {
                                Back = Back + "|" + Books_Nowdi;
                            }
                        }
                        else
                        {
                            if (Back == "null")
                            {
                                Back = BookData[k];
                            }
                            else
                            {
                                Back = Back + "|" + BookData[k];
                            }
                        }
                    }
                    Mainload.CangShuGeData_Now[FudiIndex][j] = Back;
                    // Only the first record with a matching ID is updated.
                    break;
                }
            }
        }
    }
    #endregion
    #region 从藏书格获得和归还书籍
    /// <summary>
    /// Maps a prop ID to a book class by fixed ranges, so 200 gives 2 and 276 gives 10; any ID
    /// outside 169 to 281 gives 12.
    /// </summary>
    public static int BooksClass(int PropID)//书籍的int分类
    {
        int BookClass = 12;
        if (PropID >= 169 && PropID <= 191)
        {
            BookClass = 1;
        }
        else if (PropID >= 192 && PropID <= 206)
        {
            BookClass = 2;
        }
        else if (PropID >= 207 && PropID <= 217)
        {
            BookClass = 3;
        }
        else if (PropID >= 218 && PropID <= 237)
        {
            BookClass = 4;
        }
        else if (PropID >= 238 && PropID <= 251)
        {
            BookClass = 5;
        }
        else if (PropID >= 252 && PropID <= 256)
        {
            BookClass = 6;
        }
        else if (PropID >= 257 && PropID <= 264)
        {
            BookClass = 7;
        }
        else if (PropID >= 265 && PropID <= 269)
        {
            BookClass = 8;
        }
        else if (PropID >= 270 && PropID <= 274)
        {
            BookClass = 9;
        }
        else if (PropID >= 275 && PropID <= 276)
        {
            BookClass = 10;
        }
        else if (PropID >= 277 && PropID <= 281)
        {
            BookClass = 11;
        }
        return BookClass;
    }
    /// <summary>
    /// The per-level amount is the first '|' part of the fourth column of building row 8, times the
    /// level; level 0 gives 0.
    /// </summary>
    public static int BookSNumMax_CangshuGe(int Lv)//藏书阁容量上限
    {
        return int.Parse(Mainload.AllBuilddata[8][3].Split('|')[0]) * Lv;
    }
    #endregion
    #region 是否离开王城或曲城内者为判断===========================================
    /// <summary>
    /// Class 0 is false when Member_King field 15 is not "0" or field 3 is below OldFenjie[0];
    /// class 1 is false when Member_King_qu field 9 is not "0". Any other class returns true.
    /// </summary>
    public static bool isOutKingCity_MemberKingOrQu(int MemberClass, int MemberIndex)
    {
        bool isPD = true;
        if (MemberClass == 0)
        {
            if (Mainload.Member_King[MemberIndex][15] != "0" || int.Parse(Mainload.Member_King[MemberIndex][3]) < Mainload.OldFenjie[0])
            {
                isPD = false;
            }
        }
        else if (MemberClass == 1)
        {
            if (Mainload.Member_King_qu[MemberIndex][9] != "0")
            {
                isPD = false;
            }
        }
        return isPD;
    }
    #endregion
    #region 判定是否主诩派遣门客自动事件
    /// <summary>
    /// Returns a candidate string in priority order: "2" if any Fudi_now entry has field 2 above 0;
    /// else "-1@1@id" for the first Member_qu entry whose field 11 is "0"; else "-1@0@id" for the
    /// first Member_now entry whose field 15 is "0" and whose field 6 is at least OldFenjie[0]. If
    /// none of these match, it returns "null", and the war routines treat that as no follow-up
    /// event.
    /// </summary>
    public static string MemberZhuDongAutoEvent()
    {
        string MemberID = "null";
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if (int.Parse(Mainload.Fudi_now[i][2]) > 0)
            {
                MemberID = "2";
                break;
            }
        }
        if (MemberID == "null")
        {
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (Mainload.Member_qu[i][11] == "0")
                {
                    MemberID = "-1@1@" + Mainload.Member_qu[i][0];
                    break;
                }
            }
        }
        if (MemberID == "null")
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (Mainload.Member_now[i][15] == "0" && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0])
                {
                    MemberID = "-1@0@" + Mainload.Member_now[i][0];
                    break;
                }
            }
        }
        return MemberID;
    }
    #endregion
    #region 购买封地所需的经费值和额外优点
    /// <summary>
    /// Both values are linear in area: Mianji 3 gives [300000, 600].
    /// </summary>
    public static List<int> FudiPrice(int Mianji)
    {
        int a = Mianji * 100000;
        int b = Mianji * 200;
        return new List<int>
        {
            a,
            b
        };
    }
    #endregion
    #region 正式秘密清退在外实家
    /// <summary>
    /// Returns false unless ShenFenData[0] is "5". Otherwise it returns false for these pairs of
    /// [1] and [2]: "0" with "0" or "3", "1" with "0" or "2", "2" with "0" or "4", "3" with "0" or
    /// "2", and "4", "5" or "6" with "0". Every other pair returns true, including any [1] outside
    /// "0" to "6"; ["5","1","3"] is true and ["5","1","2"] is false.
    /// </summary>
    public static bool isAutoWaiChuWeiGuan(string[] ShenFenData)
    {
        bool isPD = true;
        if (ShenFenData[0] != "5")//排除不属临时任务秘密观察的任务
        {
            isPD = false;
        }
        else
        {
            if (ShenFenData[1] == "0")//国库位置
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
                else if (ShenFenData[2] == "3")//盗骗
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "1")//八部位置
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
                else if (ShenFenData[2] == "2")//密侦
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "2")//宿舍位置
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
                else if (ShenFenData[2] == "4")//防备
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "3")//御水
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
                else if (ShenFenData[2] == "2")//密侦
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "4")//页髓池
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "5")//军资金位置
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
            }
            else if (ShenFenData[1] == "6")//万兽园
            {
                if (ShenFenData[2] == "0")//警戒
                {
                    isPD = false;
                }
            }
        }
        return isPD;
    }
    #endregion
}
