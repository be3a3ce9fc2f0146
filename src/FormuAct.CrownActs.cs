/*
 * Applies the random outcomes of crown-side actions to the shared game tables in Mainload:
 * inspection tours, searches, commendations, granted marriages, levies, recommendations and
 * succession. Each method reads fields by splitting stored strings on Mainload.fengeB and '@',
 * rolls against them with TrueRandom.GetRanom, and writes the changed strings back in place.
 * Results reach the rest of the game by being queued into Mainload.Event_now, Event_Tip or
 * Tip_Show, or by being returned as text, a list, an index or a flag. Display text comes from
 * AllText tables indexed by the language slot Mainload.SetData[4]. FormulaData helpers do the
 * office removal, marriage, relation and number-clamping work.
 */
using System.Collections.Generic;
using UnityEngine;
 
public partial class FormuAct : MonoBehaviour
{

 
    /// <summary>
    /// 执行皇帝巡行 返回皇帝是否遇害
    /// </summary>
    /// <returns></returns>
    public static bool Event_KingXunXing(int CityID, int XianID, int MemberIndex_King)
    {
        // Return flag; it becomes true only on the path that ends in Member_King_Dead.
        bool _GaoZai = false;
        float _XunChaRelax = 0;
        // Both branches below overwrite this default.
        float _XXRan = 100;
        // A prefecture uses row 0 of CityData_now[CityID], and county n uses row n+1. The two row
        // kinds keep the same values at different positions: [0][0] part 2 and [0][8] for the
        // prefecture, [5] part 2 and [4] for a county.
        if (XianID == -1)
        {
            //州城
            _XXRan = float.Parse(Mainload.CityData_now[CityID][0][0].Split(Mainload.fengeB)[2]);
            _XunChaRelax = float.Parse(Mainload.CityData_now[CityID][0][8]);
        }
        else
        {
            //县城
            _XXRan = float.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split(Mainload.fengeB)[2]);
            _XunChaRelax = float.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
        }

        // With _XunChaRelax 20 and _XXRan 60, the branch runs if GetRanom(140) is below 20.
        // Otherwise it still runs if GetRanom(70) is above 60. Because || short-circuits, the
        // second draw happens only when the first one fails.
        if (TrueRandom.GetRanom(140) < _XunChaRelax || TrueRandom.GetRanom(70) > _XXRan)
        {
            // These sentinels stay in place when the post is empty. An empty post is stored as
            // "-2" + fengeB + "null", and then neither punishment branch below can match.
            int _JGShiJiaID = -2;
            int _JGMemberIndex = -1;
            string _JGShiJiaName = "null";
            string _JGText = "null";
            string _JGCityXianName = "null";
            if (XianID == -1)
            {
                // The post string is "house id" + fengeB + "member key". Get_Memberindex turns the
                // key into an index within that house.
                if (Mainload.CityData_now[CityID][0][1] != "-2" + Mainload.fengeB + "null")
                {
                    _JGShiJiaID = int.Parse(Mainload.CityData_now[CityID][0][1].Split(Mainload.fengeB)[0]);
                    _JGMemberIndex = FormulaData.Get_Memberindex(_JGShiJiaID, 0, Mainload.CityData_now[CityID][0][1].Split(Mainload.fengeB)[1]);
                    // Part 0 of a Text_City entry, split on fengeAA, is the prefecture name. Part
                    // 1 is the county names split on fengeB, indexed by XianID.
                    _JGCityXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split(Mainload.fengeAA)[0];
                    _JGText = AllText.Text_AllShenFen[5][3][Mainload.SetData[4]].Split(Mainload.fengeB)[1].Replace("@", _JGCityXianName);
                }
            }
            else
            {
                if (Mainload.CityData_now[CityID][XianID + 1][0] != "-2" + Mainload.fengeB + "null")
                {
                    _JGShiJiaID = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split(Mainload.fengeB)[0]);
                    _JGMemberIndex = FormulaData.Get_Memberindex(_JGShiJiaID, 0, Mainload.CityData_now[CityID][XianID + 1][0].Split(Mainload.fengeB)[1]);
                    _JGCityXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split(Mainload.fengeAA)[1].Split(Mainload.fengeB)[XianID];
                    _JGText = AllText.Text_AllShenFen[5][1][Mainload.SetData[4]].Split(Mainload.fengeB)[1].Replace("@", _JGCityXianName);
                }
            }
            // House id -1 addresses Mainload.Member_now, and ids 0 and up index Member_other. The
            // 20% draw applies only to the -1 case. If that draw fails, the else-if cannot match
            // either, so nobody is punished.
            if (_JGShiJiaID == -1 && _JGMemberIndex >= 0 && TrueRandom.GetRanom(100) < 20 + 0)
            {
                _JGShiJiaName = Mainload.Member_now[_JGMemberIndex][4].Split(Mainload.fengeB)[0];
                string[] aa2 = Mainload.Member_now[_JGMemberIndex][12].Split(Mainload.fengeB)[0].Split('@');
                // aa2 must be read before the office field is overwritten, because GuanZhi_Null
                // receives the old office coordinates aa2[1..4].
                int _guanli = int.Parse(aa2[1]) - 1;//降一级
                FormulaData.GuanZhi_Null(int.Parse(aa2[1]), int.Parse(aa2[2]), int.Parse(aa2[3]), int.Parse(aa2[4]), Mainload.Member_now[_JGMemberIndex][4].Split(Mainload.fengeB)[0], 1, _JGMemberIndex);
                // The official drops one level. For example, aa2[1]="3" gives "5@2@0@-1@-1". At
                // level 0 the result would be -1, so the field is reset to "0@0@0@-1@-1" instead.
                if (_guanli >= 0)
                {
                    Mainload.Member_now[_JGMemberIndex][12] = "5" + "@" + _guanli.ToString() + "@" + 0 + "@" + -1 + "@" + -1 + Mainload.fengeB + "0";
                }
                else
                {
                    Mainload.Member_now[_JGMemberIndex][12] = "0" + "@" + 0 + "@" + 0 + "@" + -1 + "@" + -1 + Mainload.fengeB + "0";
                }


                // Field 11 changes by -(GetRanom(30)+30), a loss of at least 30. YiBaiNumChange
                // performs the bounded update.
                Mainload.Member_now[_JGMemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[_JGMemberIndex][11], (-TrueRandom.GetRanom(30) - 30).ToString(), false);

                FormulaData.MemberDataChangeForState(0, 1, -1, 0, _JGMemberIndex);

                // The event record carries code 178, the member's id from field 0, and the
                // localized post text inside a "10@...@0" block.
                Mainload.Event_now.Add(new List<string> { "20", "178" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_JGMemberIndex][0] + Mainload.fengeB + "null" + Mainload.fengeB + "10@" + _JGText + "@0" + Mainload.fengeB + "0" });

            }
            else if (_JGShiJiaID >= 0 && _JGMemberIndex >= 0)
            {
                // Other houses keep the name in field 2, the office in field 9 and the lowered
                // value in field 8. This case reports through Event_Tip with template 1743 instead
                // of an event.
                _JGShiJiaName = Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][2].Split(Mainload.fengeB)[0];
                string[] aa2 = Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][9].Split(Mainload.fengeB)[0].Split('@');
                int _guanli = int.Parse(aa2[1]) - 1;//降一级
                FormulaData.GuanZhi_Null(int.Parse(aa2[1]), int.Parse(aa2[2]), int.Parse(aa2[3]), int.Parse(aa2[4]), Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][2].Split(Mainload.fengeB)[0], 1, _JGMemberIndex);
                if (_guanli >= 0)
                {
                    Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][9] = "5" + "@" + _guanli.ToString() + "@" + 0 + "@" + -1 + "@" + -1 + Mainload.fengeB + "0";
                }
                else
                {
                    Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][9] = "0" + "@" + 0 + "@" + 0 + "@" + -1 + "@" + -1 + Mainload.fengeB + "0";
                }
                Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_other[_JGShiJiaID][_JGMemberIndex][8], (-TrueRandom.GetRanom(30) - 30).ToString(), false);


                FormulaData.MemberDataChangeForState(0, 1, _JGShiJiaID, 0, _JGMemberIndex);

                Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_UIA[1743][Mainload.SetData[4]].Replace("@", _JGCityXianName).Replace("$", _JGText).Replace("^", _JGShiJiaName), "0" });
            }
        }
        // This second phase does not depend on the first. It runs for every county listed in
        // ShijiaOutXianPoint[CityID].
        if (XianID != -1 && Mainload.ShijiaOutXianPoint[CityID].Contains(XianID))
        {
            for (int qq = 0; qq < Mainload.ShiJia_Now.Count; qq++)
            {
                // Only the first house whose field 5 equals "CityID" + fengeB + "XianID" and whose
                // field 0 is "0" is handled. The break at the end of this block stops the search
                // there.
                if (Mainload.ShiJia_Now[qq][5] == CityID.ToString() + Mainload.fengeB + XianID.ToString() && Mainload.ShiJia_Now[qq][0] == "0")
                {
                    float _Char_King = 0;
                    // Field 8 is a fengeB list of "id@value" pairs. The pair with id -2 gives
                    // _Char_King, which stays 0 when that pair is absent.
                    string[] Mp = Mainload.ShiJia_Now[qq][8].Split(Mainload.fengeB);
                    for (int pp = 0; pp < Mp.Length; pp++)
                    {
                        if (Mp[pp].Split('@')[0] == "-2")
                        {
                            _Char_King = float.Parse(Mp[pp].Split('@')[1]);
                            break;
                        }
                    }
                    // A lower _Char_King raises the risk. At -30, any GetRanom(70) result below 30
                    // takes this branch.
                    if (TrueRandom.GetRanom(70) < -_Char_King)
                    {
                        // Death follows only when this king member's office string is exactly
                        // "6@5@0@-1@-1". In any other case the failed roll has no effect at all.
                        if (Mainload.Member_King[MemberIndex_King][9].Split(Mainload.fengeB)[0] == "6@5@0@-1@-1")
                        {
                            _GaoZai = true;
                            string xxit = AllText.Text_City[CityID][Mainload.SetData[4]].Split(Mainload.fengeAA)[1].Split(Mainload.fengeB)[XianID];
                            Mainload.Event_now.Add(new List<string> { "20", "179" + Mainload.fengeB + "2" + Mainload.fengeB + "null" + Mainload.fengeB + "10@" + xxit + "@0" + Mainload.fengeB + "0" });
                            FormulaData.Member_King_Dead(MemberIndex_King);
                        }
                    }
                    else
                    {
                        // The relation amount is GetRanom(8)+3. The same number is substituted for
                        // "^" in tip 1744.
                        int _RelaxChange = TrueRandom.GetRanom(8) + 3;
                        FormulaData.RelaxChange_OnLyShiJia(-2, qq, _RelaxChange);
                        string xxit = AllText.Text_City[CityID][Mainload.SetData[4]].Split(Mainload.fengeAA)[1].Split(Mainload.fengeB)[XianID];
                        Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_UIA[1744][Mainload.SetData[4]].Replace("@", xxit).Replace("$", FormulaData.GetShijiaName(qq, false)).Replace("^", _RelaxChange.ToString()), "0" });


                        ///门客被抓 家仆或门客有人被抓
                        if (Mainload.Member_other[qq].Count > 0 && Mainload.Member_King[MemberIndex_King][9].Split(Mainload.fengeB)[0] == "6@5@0@-1@-1")
                        {
                            // At most two random members of the house are tried. The first one
                            // that qualifies is married to the king member through
                            // MemberMarry_act, and then the loop stops.
                            for (int qq33 = 0; qq33 < 2; qq33++)
                            {
                                if (Mainload.Member_other[qq].Count > 0)
                                {
                                    // Each try draws a fresh index, so the same member can be
                                    // drawn twice.
                                    int _di = TrueRandom.GetRanom(Mainload.Member_other[qq].Count - 0);
                                    // To qualify, field 3 must lie between OldFenjie[1] and 30,
                                    // fields 16 and 21 must both be "0", the office type must not
                                    // be "5", and part 4 of field 2 must differ from the king's.
                                    // That same part 4 is embedded in the office record passed to
                                    // MemberMarry_act.
                                    if (int.Parse(Mainload.Member_other[qq][_di][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[qq][_di][3]) <= 30 && Mainload.Member_other[qq][_di][16] == "0" && Mainload.Member_other[qq][_di][21] == "0" && Mainload.Member_other[qq][_di][9].Split(Mainload.fengeB)[0].Split('@')[0] != "5" && Mainload.Member_King[MemberIndex_King][2].Split(Mainload.fengeB)[4] != Mainload.Member_other[qq][_di][2].Split(Mainload.fengeB)[4])
                                    {
                                        Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_UIA[1745][Mainload.SetData[4]].Replace("$", FormulaData.GetShijiaName(qq, false)).Replace("^", Mainload.Member_other[qq][_di][2].Split(Mainload.fengeB)[0]), "0" });
                                        FormulaData.MemberMarry_act(-2, MemberIndex_King,
                                            qq, _di, 0, "1@8@" + Mainload.Member_other[qq][_di][2].Split(Mainload.fengeB)[4] + "@-1@-1" + Mainload.fengeB + "0", 1000000, false);
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }
        return _GaoZai;
    }
    /// <summary>
    /// 执行公告搜查 返回被搜查的势力ID 没搜查返回-1
    /// </summary>
    /// <returns></returns>
    public static int SouCha_King(int ShijiaIndex)
    {
        // -1 means no search happens. Any other value is an index into ShijiaZui_KingSouCha.
        int _Back = -1;
        int Count_Qin = 0;
        int Count = 0;
        // Count_Qin counts entries whose field 2 part 1 is "-2" and whose field 9 is "0", and each
        // one must also pass its own roll. For example, field 17 = 10 and field 20 = 50 give a
        // threshold of 10 + (80 - 50) = 40.
        for (int qq = 0; qq < Mainload.Member_Other_qu[ShijiaIndex].Count; qq++)
        {
            if (Mainload.Member_Other_qu[ShijiaIndex][qq][2].Split(Mainload.fengeB)[1] == "-2" && Mainload.Member_Other_qu[ShijiaIndex][qq][9] == "0"
                && TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][qq][17]) + (80 - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][qq][20].Split(Mainload.fengeB)[0])))
            {
                Count_Qin += 1;
            }
        }
        // Count is the number of members with field 3 at least OldFenjie[1] and field 16 equal to
        // "0" or "16".
        for (int qq = 0; qq < Mainload.Member_other[ShijiaIndex].Count; qq++)
        {
            if (int.Parse(Mainload.Member_other[ShijiaIndex][qq][3]) >= Mainload.OldFenjie[1])
            {
                if (Mainload.Member_other[ShijiaIndex][qq][16] == "0" || Mainload.Member_other[ShijiaIndex][qq][16] == "16")
                {
                    Count += 1;
                }
            }
        }
        // The chance grows by 20 per counted entry, so two entries give a threshold of 60. A house
        // with Count 0 is never searched.
        if (TrueRandom.GetRanom(100) < Count_Qin * 20 + 20 && Count > 0)
        {
            // The index is the sum of two draws. It is clamped to the last entry so the caller can
            // always index ShijiaZui_KingSouCha.
            _Back = TrueRandom.GetRanom(4) + TrueRandom.GetRanom(Count_Qin);
            if (_Back >= AllText.ShijiaZui_KingSouCha.Count)
            {
                _Back = AllText.ShijiaZui_KingSouCha.Count - 1;
            }
        }


        return _Back;
    }

    /// <summary>
    /// 公告表彰
    /// </summary>
    /// <param name="ShijiaIndex"></param>
    /// <returns></returns>
    public static string BiaoZhang_King(int ShijiaIndex)
    {
        // The relation gain is GetRanom(3)+3, and it is also shown in text 609 through "$".
        float RelaxChange = TrueRandom.GetRanom(3) + 3;
        int Jiaohu = 0;
        FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, RelaxChange);
        // Field 2 rises by 1 only while it is below 80, so it tops out at 80. Jiaohu records 1 or
        // 0 for the "@" slot.
        if (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) < 80)
        {
            Mainload.ShiJia_Now[ShijiaIndex][2] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) + 1).ToString();
            Jiaohu = 1;
        }
        return AllText.Text_JiaoHuJinDu[609][Mainload.SetData[4]].Replace("@", Jiaohu.ToString()).Replace("$", RelaxChange.ToString());
    }

 

    public static string CiHun_QiuHD(int ShijiaIndexA, int MemberIndexA, int ShijiaIndexB, int MemberB_ClassID, int MemberIndexB, int ShijiaIndexC, int MemberIndexC, int ShijiaIndexD, int MemberIndexD)
    {
        // Text 599 is returned when the roll fails or when MemberB_ClassID is neither 0 nor 1.
        string Back = AllText.Text_JiaoHuJinDu[599][Mainload.SetData[4]];
        // Class 0 charges stamina from Member_now field 30, and class 1 charges it from Member_qu
        // field 20. The cost is deducted before the roll, so it is paid even when the request
        // fails.
        if (MemberB_ClassID == 0)
        {
            Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//提示体力

            // The success threshold is the king member's field 14 plus ShiJia_king[2]. For
            // example, 30 + 20 gives 50.
            if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberIndexA][14]) + float.Parse(Mainload.ShiJia_king[2]))
            {//前提 对方性别为1女或者无角色角儿 或者有野男有角色 让野男入赘
                //入赘与召回的双方位置是相反的
                if (Mainload.Member_now[MemberIndexC][4].Split(Mainload.fengeB)[4] == "0" && Mainload.Member_now[MemberIndexC][12].Split(Mainload.fengeB)[0].Split('@')[0] != "5" || Mainload.Member_other[ShijiaIndexD][MemberIndexD][9].Split(Mainload.fengeB)[0].Split('@')[0] == "5")
                {
                    FormulaData.MemberMarry_act(ShijiaIndexD, MemberIndexD, ShijiaIndexC, MemberIndexC, 0, "null", 1000000, false);
                    // In this class-0 path the relation gain is random, GetRanom(3)+1. In the
                    // class-1 path it is a fixed 1.
                    FormulaData.RelaxChangeShiJia(MemberIndexD, TrueRandom.GetRanom(3) + 1, ShijiaIndexD, 0);
                }
                else
                {
                    FormulaData.MemberMarry_act(ShijiaIndexC, MemberIndexC, ShijiaIndexD, MemberIndexD, 0, "null", 1000000, false);
                    FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(3) + 1, ShijiaIndexD, 0);
                }
                Back = AllText.Text_JiaoHuJinDu[600][Mainload.SetData[4]];
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
            }
        }
        else if (MemberB_ClassID == 1)
        {
            Mainload.Member_qu[MemberIndexB][20] = (int.Parse(Mainload.Member_qu[MemberIndexB][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//提示体力
            if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberIndexA][14]) + float.Parse(Mainload.ShiJia_king[2]))
            {//前提 对方性别为1女或者无角色角儿 或者有野男有角色 让野男入赘
                //入赘与召回的双方位置是相反的
                if (Mainload.Member_now[MemberIndexC][4].Split(Mainload.fengeB)[4] == "0" && Mainload.Member_now[MemberIndexC][12].Split(Mainload.fengeB)[0].Split('@')[0] != "5" || Mainload.Member_other[ShijiaIndexD][MemberIndexD][9].Split(Mainload.fengeB)[0].Split('@')[0] == "5")
                {
                    FormulaData.MemberMarry_act(ShijiaIndexD, MemberIndexD, ShijiaIndexC, MemberIndexC, 0, "null", 1000000, false);
                    FormulaData.RelaxChangeShiJia(MemberIndexD, 1, ShijiaIndexD, 0);
                }
                else
                {
                    FormulaData.MemberMarry_act(ShijiaIndexC, MemberIndexC, ShijiaIndexD, MemberIndexD, 0, "null", 1000000, false);
                    FormulaData.RelaxChangeShiJia(-1, 1, ShijiaIndexD, 0);
                }
                Back = AllText.Text_JiaoHuJinDu[600][Mainload.SetData[4]];
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[167][Mainload.SetData[4]] });
            }
        }

        // This is set on every call, whether the request succeeded or not.
        Mainload.isTimeGoDay = true;
        return Back;
    }
    
 
    /// <summary>
    /// 获得县城搜查检查的官差随机摄入
    /// </summary>
    /// <param name="CityID"></param>
    /// <param name="XianID"></param>
    /// <returns></returns>
    public static List<string> CityXianShenCha(int CityID, int XianID)
    {
        // Returns the post strings of the officials caught. Each filled post is checked on its
        // own, so the list is empty or holds up to four entries for a prefecture and three for a
        // county.
        List<string> Back = new List<string>();
        if (XianID == -1)
        {
            //州城
            if (Mainload.CityData_now[CityID][0][1] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(60) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][0][1]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][0][1]);
            }
            if (Mainload.CityData_now[CityID][0][2] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(60) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][0][2]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][0][2]);
            }
            if (Mainload.CityData_now[CityID][0][3] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(60) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][0][3]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][0][3]);
            }
            // The fourth prefecture post rolls against 80 instead of 60.
            if (Mainload.CityData_now[CityID][0][4] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(80) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][0][4]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][0][4]);
            }
        }
        else
        {
            //县城
            if (Mainload.CityData_now[CityID][XianID + 1][0] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(50) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][XianID + 1][0]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][XianID + 1][0]);
            }
            if (Mainload.CityData_now[CityID][XianID + 1][1] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(50) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][XianID + 1][1]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][XianID + 1][1]);
            }
            if (Mainload.CityData_now[CityID][XianID + 1][2] != "-2" + Mainload.fengeB + "null" && TrueRandom.GetRanom(50) < FormulaData.GetJiMouNum_Guan(Mainload.Guan_JingCheng[0][3]) - FormulaData.GetJiMouNum_Guan(Mainload.CityData_now[CityID][XianID + 1][2]) && TrueRandom.GetRanom(100) < 30)
            {
                Back.Add(Mainload.CityData_now[CityID][XianID + 1][2]);
            }
        }
        return Back;
    }
    /// <summary>
    /// 势力马匹增减确认
    /// </summary>
    /// <param name="ShijiaIndex"></param>
    public static string GetJunXiang_ShiJia(int ShijiaIndex)
    {
        int _get = 0;
        // The first part of Guan_JingCheng[0][6] decides which branch runs. With "-1", the house's
        // field 3 drives the amount.
        if (Mainload.Guan_JingCheng[0][6].Split(Mainload.fengeB)[0] == "-1")
        {
            float Javl = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            // For example, Javl 5 gives (15) * 200000 = 3,000,000. Javl -10 or below gives zero or
            // less, which is clamped to 0.
            _get = Mathf.FloorToInt((10 + Javl) * 20000 * 10);
            if (_get < 0)
            {
                _get = 0;//这里是获得金币
            }
            if (_get > 0)
            {
                // Field 3 is lowered by 5 to 10 only when something was actually gained.
                Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-5 - TrueRandom.GetRanom(6)).ToString(), true);//向死方向而行
            }
        }
        else
        {
            float Javl = 0;
            // Javl comes from the "-2" entry in field 8, the same lookup as in the tour code. It
            // stays 0 when field 8 is "null" or has no such entry.
            if (Mainload.ShiJia_Now[ShijiaIndex][8] != "null")
            {
                string[] Mp2 = Mainload.ShiJia_Now[ShijiaIndex][8].Split(Mainload.fengeB);
                for (int pp = 0; pp < Mp2.Length; pp++)
                {
                    if (Mp2[pp].Split('@')[0] == "-2")
                    {
                        Javl = float.Parse(Mp2[pp].Split('@')[1]);
                        break;
                    }
                }
            }
            // At Javl 0 this gives 4,000,000.
            _get = Mathf.FloorToInt((10 + Javl) * 40000 * 10);
            if (_get < 0)
            {
                _get = 0;//这里就是马匹
            }
            if (_get > 0)
            {
                // The relation drops by -3-GetRanom(3) only when the amount is positive.
                FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, -3 - TrueRandom.GetRanom(3));
            }
        }

        // KingCityData_now[13] is parsed as long. The string is rewritten even when _get is 0.
        Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) + _get).ToString();
        return AllText.Text_JiaoHuJinDu[587][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(_get));
    }

    /// <summary>
    /// 势力召唤
    /// </summary>
    /// <param name="ShijiaIndex"></param>
    /// <returns></returns>
    public static string ZhaoJun_ShiJia(int ShijiaIndex)
    {
        int _get = 0;
        if (Mainload.Guan_JingCheng[0][6].Split(Mainload.fengeB)[0] == "-1")
        {
            // For example, field 3 = 20 gives 300 before the cap.
            _get = Mathf.FloorToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 10) + 100;
            if (_get < 0)
            {
                _get = 0;//这里是获得金币
            }
            // The amount is capped at 20% of the first part of field 11. A field 11 of 1000 limits
            // it to 200.
            if (_get > Mathf.FloorToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) * 0.2f))
            {
                _get = Mathf.FloorToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) * 0.2f);
            }
            if (_get > 0)
            {

                // The amount moves from the house's field 11 into the first part of
                // KingCityData_now[0]. Both second parts are kept unchanged.
                Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split(Mainload.fengeB)[0]) + _get).ToString() + Mainload.fengeB + Mainload.KingCityData_now[0].Split(Mainload.fengeB)[1];
                Mainload.ShiJia_Now[ShijiaIndex][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) - _get).ToString() + Mainload.fengeB + Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[1];//向死方向而行
                Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-5 - TrueRandom.GetRanom(6)).ToString(), true);//向死方向而行
            }
        }
        else
        {
            float Javl = 0;
            if (Mainload.ShiJia_Now[ShijiaIndex][8] != "null")
            {
                string[] Mp2 = Mainload.ShiJia_Now[ShijiaIndex][8].Split(Mainload.fengeB);
                for (int pp = 0; pp < Mp2.Length; pp++)
                {
                    if (Mp2[pp].Split('@')[0] == "-2")
                    {
                        Javl = float.Parse(Mp2[pp].Split('@')[1]);
                        break;
                    }
                }
            }
            // Javl -10 gives -100, which is clamped to 0, so nothing moves and the relation is not
            // lowered.
            _get = Mathf.FloorToInt(Javl * 20) + 100;
            if (_get < 0)
            {
                _get = 0;//这里就是马匹
            }
            if (_get > Mathf.FloorToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) * 0.2f))
            {
                _get = Mathf.FloorToInt(float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) * 0.2f);
            }
            if (_get > 0)
            {
                Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split(Mainload.fengeB)[0]) + _get).ToString() + Mainload.fengeB + Mainload.KingCityData_now[0].Split(Mainload.fengeB)[1];
                Mainload.ShiJia_Now[ShijiaIndex][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[0]) - _get).ToString() + Mainload.fengeB + Mainload.ShiJia_Now[ShijiaIndex][11].Split(Mainload.fengeB)[1];//向死方向而行
                FormulaData.RelaxChange_OnLyShiJia(-2, ShijiaIndex, -3 - TrueRandom.GetRanom(3));
            }
        }
        return AllText.Text_JiaoHuJinDu[588][Mainload.SetData[4]].Replace("@", _get.ToString());
    }

    public static string JingGuan_JuJian(int GuanLv, int shijiaIndex, int MemberIndex)
    {
        // The result is a flag "0" or "1", then fengeB, then the text. It starts as the failure
        // text 582.
        string _Back = "0" + Mainload.fengeB + AllText.Text_JiaoHuJinDu[582][Mainload.SetData[4]];
        float mpT2 = 0;
        // -1 reads Member_now fields 7 and 8. -100 reads Member_Hanmen fields 4 and 5. A house
        // index of 0 or above reads Member_other fields 4 and 5. Any other negative index leaves
        // mpT2 at 0.
        if (shijiaIndex == -1)
        {
            mpT2 = float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][8]);
        }
        else if (shijiaIndex == -100)
        {
            mpT2 = float.Parse(Mainload.Member_Hanmen[MemberIndex][4]) + float.Parse(Mainload.Member_Hanmen[MemberIndex][5]);
        }
        else if (shijiaIndex >= 0)
        {
            mpT2 = float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][4]) + float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][5]);
        }
        float Char_King = 0;
        // The bonus comes from the first Member_King entry whose office is "6@5@0@-1@-1". It stays
        // 0 if there is none.
        for (int qq = 0; qq < Mainload.Member_King.Count; qq++)
        {
            if (Mainload.Member_King[qq][9].Split(Mainload.fengeB)[0] == "6@5@0@-1@-1")
            {
                Char_King = float.Parse(Mainload.Member_King[qq][14]);
                break;
            }
        }
        // A higher GuanLv widens the draw. With GuanLv 2 the draw is GetRanom(140), and with mpT2
        // 60 and Char_King 20 the draw must fall below 80.
        if (TrueRandom.GetRanom(100 + GuanLv * 20) < mpT2 + Char_King)
        {
            _Back = "1" + Mainload.fengeB + AllText.Text_JiaoHuJinDu[583][Mainload.SetData[4]];
        }
        return _Back;
    }
    public static void JueWeiChengXi_Event(int MemberIndex_ChengXi, List<int> MemberIndex_CanChengXi)
    {
        // The successor's field 11 rises by 50 to 99 before any candidate is checked.
        Mainload.Member_now[MemberIndex_ChengXi][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ChengXi][11], (TrueRandom.GetRanom(50) + 50).ToString(), false);

        int _CXindex = MemberIndex_CanChengXi[TrueRandom.GetRanom(MemberIndex_CanChengXi.Count)];
        // Up to five redraws replace a candidate that is the successor itself or whose field 6 is
        // below OldFenjie[1]. If all five fail, the check below skips the rest.
        for (int pp = 0; pp < 5; pp++)
        {
            if (_CXindex == MemberIndex_ChengXi || int.Parse(Mainload.Member_now[_CXindex][6]) < Mainload.OldFenjie[1])
            {
                _CXindex = MemberIndex_CanChengXi[TrueRandom.GetRanom(MemberIndex_CanChengXi.Count)];
            }
        }
        if (_CXindex != MemberIndex_ChengXi && int.Parse(Mainload.Member_now[_CXindex][6]) >= Mainload.OldFenjie[1])
        {
            // _Ai and _Bi are the sums of fields 7 to 10 for the successor and the candidate. _Aci
            // and _Bci are their field 6 values.
            float _Ai = float.Parse(Mainload.Member_now[MemberIndex_ChengXi][7]) + float.Parse(Mainload.Member_now[MemberIndex_ChengXi][8]) + float.Parse(Mainload.Member_now[MemberIndex_ChengXi][9]) + float.Parse(Mainload.Member_now[MemberIndex_ChengXi][10]);
            float _Bi = float.Parse(Mainload.Member_now[_CXindex][7]) + float.Parse(Mainload.Member_now[_CXindex][8]) + float.Parse(Mainload.Member_now[_CXindex][9]) + float.Parse(Mainload.Member_now[_CXindex][10]);
            int _Aci = int.Parse(Mainload.Member_now[MemberIndex_ChengXi][6]);
            int _Bci = int.Parse(Mainload.Member_now[_CXindex][6]);
            // Despite the A prefix, this is the candidate's field 5.
            string _Amenzhi = Mainload.Member_now[_CXindex][5];
            // If the successor has the higher field 6 but the lower total, event 165 is queued
            // unless the candidate's field 5 is 8, 9, 10 or 13.
            if (_Aci > _Bci && _Ai < _Bi)
            {
                if (_Amenzhi != "8" && _Amenzhi != "9" && _Amenzhi != "10" && _Amenzhi != "13")
                {
                    Mainload.Event_now.Add(new List<string> { "20", "165" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_CXindex][0] + Mainload.fengeB + "-1@0@" + Mainload.Member_now[MemberIndex_ChengXi][0] + Mainload.fengeB + "37@" + Mainload.Member_now[MemberIndex_ChengXi][14].Split(Mainload.fengeB)[0] + "@" + Mainload.Member_now[MemberIndex_ChengXi][14].Split(Mainload.fengeB)[1] + Mainload.fengeB + "0" });
                }
            }
            else if (_Aci < _Bci)
            {
                if (_Amenzhi != "8" && _Amenzhi != "9" && _Amenzhi != "10" && _Amenzhi != "13")
                {

                    Mainload.Event_now.Add(new List<string> { "20", "172" + Mainload.fengeB + "0" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_CXindex][0] + Mainload.fengeB + "37@" + Mainload.Member_now[MemberIndex_ChengXi][14].Split(Mainload.fengeB)[0] + "@" + Mainload.Member_now[MemberIndex_ChengXi][14].Split(Mainload.fengeB)[1] + Mainload.fengeB + "0" });
                }
            }
            else
            {
                if (_Amenzhi == "11")//酒侍异人才
                {
                    Mainload.Event_now.Add(new List<string> { "20", "171" + Mainload.fengeB + "2" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_CXindex][0] + Mainload.fengeB + "20@" + Mainload.Member_now[MemberIndex_ChengXi][4].Split(Mainload.fengeB)[0] + Mainload.fengeB + "0" });
                }
                else if (_Amenzhi == "1" || _Amenzhi == "7" || _Amenzhi == "8" || _Amenzhi == "13")
                {
                    Mainload.Event_now.Add(new List<string> { "20", "160" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_CXindex][0] + Mainload.fengeB + "null" + Mainload.fengeB + "null" + Mainload.fengeB + "0" });
                }
                else if (_Amenzhi == "3" || _Amenzhi == "12" || _Amenzhi == "14")
                {
                    // The successor's field 16 drops by 5 to 15 before event 173 names both
                    // members.
                    Mainload.Member_now[MemberIndex_ChengXi][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ChengXi][16], (-TrueRandom.GetRanom(11) - 5).ToString(), false);//减少貌美
                    Mainload.Event_now.Add(new List<string> { "20", "173" + Mainload.fengeB + "-1@0@" + Mainload.Member_now[MemberIndex_ChengXi][0] + Mainload.fengeB + "-1@0@" + Mainload.Member_now[_CXindex][0] + Mainload.fengeB + "null" + Mainload.fengeB + "0" });
                }
            }
        }
    }
}
