/*
 * Game rules that read and rewrite the shared static tables in Mainload, where most rows are
 * strings packed with '|' and '@' separators that are split and parsed on every read. One group
 * works on the city table CityData_now, where row 0 of each city is its seat and row XianID + 1 is
 * county XianID. These methods draft guard troops from it, kill and clear the officials of a
 * fallen seat or county, and start court or rebel attacks on it; an attack adds a record to
 * WarEvent_Now and may add follow-up entries to Event_now. The other methods pick draft candidates
 * from other families, roll a sacrifice reward and a horse's survival, map an accusation to an
 * event id, and find where an event sits in a member's pending list. A malformed numeric field
 * makes int.Parse or float.Parse throw, and nothing is caught here.
 */
using System.Collections.Generic;
using UnityEngine;


public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// 解决晋郡兆行动有效性，重新计算玩家下属郡拥有人口带来的禁军上限，每个下属只能削减自己总兵力10%兵力作为禁军上限
    /// </summary>
    public static int JinJunZhao_HD(long NeedNum)//玩家传的是所需招募禁军数
    {
        // Pass one totals the counts of every city whose row 0 field 15 is not "0": field 7 of the
        // seat and field 3 of each county, each only when the row's first '|' field is "-1". This
        // total divides every share in pass two, so it must be complete before any count is
        // reduced.
        int CouldGetMax = 0;
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            int NowCityHaveJunNum = 0;
            if (Mainload.CityData_now[i][0][15] != "0")//有效城市
            {
                if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
                {
                    NowCityHaveJunNum += int.Parse(Mainload.CityData_now[i][0][7]);
                }
                for (int j = 1; j < Mainload.CityData_now[i].Count; j++)
                {
                    if (Mainload.CityData_now[i][j][5].Split('|')[0] == "-1")
                    {
                        NowCityHaveJunNum += int.Parse(Mainload.CityData_now[i][j][3]);
                    }
                }
            }
            CouldGetMax += NowCityHaveJunNum;//总兵力
        }

        // Returning 0 when nothing qualifies also keeps pass two from dividing by zero.
        if (CouldGetMax <= 0)
        {
            return 0;
        }

        // Pass two gives each qualifying entry a share in proportion to its own count and caps
        // that share at a tenth of the count. Example: entries of 600 and 400 with NeedNum 200 get
        // shares of 120 and 80, capped to 60 and 40, so 100 is returned rather than 200.
        int ReturnNum = 0;
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            int NowCityHaveJunNum = 0;
            if (Mainload.CityData_now[i][0][15] != "0")//有效城市
            {
                if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
                {
                    // Parsing as float keeps the division fractional; with integer division, every
                    // entry smaller than the total would get 0. FloorToInt then rounds each share
                    // down, so the sum can fall short of NeedNum even when no cap applies.
                    int GetZhaoReal = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[i][0][7]) / CouldGetMax * NeedNum);
                    if (GetZhaoReal > (float.Parse(Mainload.CityData_now[i][0][7]) / 10f))
                    {
                        GetZhaoReal = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[i][0][7]) / 10f);
                    }
                    NowCityHaveJunNum += GetZhaoReal;
                    // The drafted troops are taken from the seat's count. Field 8 is then changed
                    // through YiBaiNumChange, using the value MinYuanChangeForJunAdd gives for
                    // that number, with -1 as the county argument for the seat row.
                    Mainload.CityData_now[i][0][7] = (int.Parse(Mainload.CityData_now[i][0][7]) - GetZhaoReal).ToString();
                    Mainload.CityData_now[i][0][8] = YiBaiNumChange(Mainload.CityData_now[i][0][8], MinYuanChangeForJunAdd(GetZhaoReal, i, -1).ToString(), false);
                }
                for (int j = 1; j < Mainload.CityData_now[i].Count; j++)
                {
                    if (Mainload.CityData_now[i][j][5].Split('|')[0] == "-1")
                    {
                        int GetZhaoReal = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[i][j][3]) / CouldGetMax * NeedNum);
                        if (GetZhaoReal > (float.Parse(Mainload.CityData_now[i][j][3]) / 10f))
                        {
                            GetZhaoReal = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[i][j][3]) / 10f);
                        }
                        NowCityHaveJunNum += GetZhaoReal;
                        // County rows use fields 3 and 4 instead of 7 and 8, and pass j - 1
                        // because county rows begin at index 1.
                        Mainload.CityData_now[i][j][3] = (int.Parse(Mainload.CityData_now[i][j][3]) - GetZhaoReal).ToString();
                        Mainload.CityData_now[i][j][4] = YiBaiNumChange(Mainload.CityData_now[i][j][4], MinYuanChangeForJunAdd(GetZhaoReal, i, j - 1).ToString(), false);
                    }
                }
            }
            ReturnNum += NowCityHaveJunNum;//所有可动用兵力
        }

        // A negative sum can come only from negative stored counts, and it is reported as 0.
        if (ReturnNum < 0)
        {
            ReturnNum = 0;
        }
        return ReturnNum;
    }



    /// <summary>
    /// 从随机5个世家中挑选符合条件的选秀成员
    /// </summary>
    public static List<List<string>> ComeMemberXuanXiu(string SexID)
    {
        List<List<string>> ReturnMember = new List<List<string>>();

        // PanYanIndex records the families already scanned. A repeated draw is skipped, not
        // redrawn, so from one to five families are scanned.
        List<int> PanYanIndex = new List<int>();

        for (int i = 0; i < 5; i++)
        {
            // The index is drawn from the size of ShiJia_Now but used on Member_other, so the two
            // lists must line up index for index.
            int Sj = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            if (!PanYanIndex.Contains(Sj))
            {
                PanYanIndex.Add(Sj);

                for (int j = 0; j < Mainload.Member_other[Sj].Count; j++)
                {
                    // All conditions must hold. A roll must fall under (40 - field 3) * 6, which
                    // is 120 at 20, 60 at 30 and 0 at 40. Field 3 must also lie in [OldFenjie[1],
                    // OldFenjie[2]), and a GetRanom(5) roll must exceed field 10. Field 16 must be
                    // "0", field 21 not "1" or "3", and the code before the first '@' of field 9
                    // not "5". Finally, the fifth '|' field of field 2 must equal SexID.
                    if (TrueRandom.GetRanom(100) < (40 - int.Parse(Mainload.Member_other[Sj][j][3])) * 6
                       && TrueRandom.GetRanom(5) > int.Parse(Mainload.Member_other[Sj][j][10])
                       && (int.Parse(Mainload.Member_other[Sj][j][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[Sj][j][3]) < Mainload.OldFenjie[2])
                       && Mainload.Member_other[Sj][j][9].Split('|')[0].Split('@')[0] != "5"
                       && Mainload.Member_other[Sj][j][21] != "1"
                       && Mainload.Member_other[Sj][j][21] != "3"
                       &&Mainload.Member_other[Sj][j][16]=="0"
                        && Mainload.Member_other[Sj][j][2].Split('|')[4] == SexID)
                    {
                        // Each hit is stored as a pair: the family index as a string and the
                        // member's field 0.
                        ReturnMember.Add(new List<string>() { Sj.ToString() ,Mainload.Member_other[Sj][j][0]});

                    }
                }

            }



        }


        return ReturnMember;


    }





    /// <summary>
    /// 发生祭祀结果
    /// </summary>
    public static string JiSiResult()
    {
        int Result = 0;

        int FamilyGuan = 0;
        // FamilyGuan comes from the first Member_King row whose field 9 has "5" as the second '@'
        // part of its first '|' segment. It is read from the eighth '|' field of that row's field
        // 2, and it stays 0 if no row matches.
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
            {
                FamilyGuan = int.Parse(Mainload.Member_King[i][2].Split('|')[7]);
                break;
            }

        }
        // Example: FamilyGuan 7 gives CeilToInt(3.5) = 4, so the reward is GetRanom(4) + 5, and it
        // is added to PerData[3] before the message is built.
        Result = TrueRandom.GetRanom(Mathf.CeilToInt(FamilyGuan / 2f)) + 5;
        Mainload.PerData[3] = Mainload.PerData[3] + Result;

        // The message is text entry 475 in the language chosen by SetData[4], with every "@"
        // replaced by the reward.
        return AllText.Text_JiaoHuJinDu[475][Mainload.SetData[4]].Replace("@", Result.ToString());
    }


    /// <summary>
    /// 战马在战场上的存活判定
    /// </summary>
    public static bool WarLiveForHorse(int HorseIndex)
    {
        bool Liveornot = false;
        float AttPer = float.Parse(Mainload.Horse_Have[HorseIndex][3]);
        float DefPer = float.Parse(Mainload.Horse_Have[HorseIndex][4]);
        float AwardPer = float.Parse(Mainload.Horse_Have[HorseIndex][5]);
        // The survival chance is the sum of fields 3, 4 and 5, compared with a GetRanom(100) roll.
        // Example: 20 + 15 + 10 means the roll must be under 45.
        if (TrueRandom.GetRanom(100) < AttPer + DefPer + AwardPer)
        {
            Liveornot = true;
        }


        return Liveornot;
    }




    /// <summary>
    /// 获得弹劾对应事件id
    /// </summary>
    public static string GetTanheID(int FanZuiID)
    {
        // Ids 0 to 8 map to 38 to 46 and ids 9 to 11 map to 49 to 51, skipping 47 and 48. Any
        // other value, negatives included, falls back to "38".
        string Event_ID = "38";
        if (FanZuiID == 0)
        {
            Event_ID = "38";
        }
        else if (FanZuiID == 1)
        {
            Event_ID = "39";
        }
        else if (FanZuiID == 2)
        {
            Event_ID = "40";
        }
        else if (FanZuiID == 3)
        {
            Event_ID = "41";
        }
        else if (FanZuiID == 4)
        {
            Event_ID = "42";
        }
        else if (FanZuiID == 5)
        {
            Event_ID = "43";
        }
        else if (FanZuiID == 6)
        {
            Event_ID = "44";
        }
        else if (FanZuiID == 7)
        {
            Event_ID = "45";
        }
        else if (FanZuiID == 8)
        {
            Event_ID = "46";
        }
        else if (FanZuiID == 9)
        {
            Event_ID = "49";
        }
        else if (FanZuiID == 10)
        {
            Event_ID = "50";
        }
        else if (FanZuiID == 11)
        {
            Event_ID = "51";
        }

        return Event_ID;
    }


    /// <summary>
    /// 计算生育需求数量
    /// </summary>
    public static int GetShengYuNum(int GuanLv)
    {
        // The requirement is one more than GuanLv, so level 0 needs 1 and level 3 needs 4.
        return GuanLv + 1;
    }


    /// <summary>
    /// 回等待事件列表的对应点
    /// </summary>
    public static int GetMemberEventIndex(int shijiaIndex, int MemberClass, int MemberIndex, string Eventdata)
    {
        // The result is the position of the first '|' field equal to Eventdata in the member's
        // event list. It is -1 when no field matches, or when the family and class pair fits no
        // branch, such as MemberClass 2 or family -3.
        int ReturnIndex = -1;
        if (shijiaIndex == -1)//如果是玩家本家
        {
            // Family -1 is the player's house: males are read from Member_now field 24, females
            // from Member_qu field 17.
            if (MemberClass == 0)//男
            {
                string[] EventIDDATA = Mainload.Member_now[MemberIndex][24].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)//玩家女性
            {
                string[] EventIDDATA = Mainload.Member_qu[MemberIndex][17].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
        }
        else if (shijiaIndex == -2)//天子
        {
            // Family -2 reads Member_King field 12 for class 0 and Member_King_qu field 14 for
            // class 1.
            if (MemberClass == 0)
            {
                string[] EventIDDATA = Mainload.Member_King[MemberIndex][12].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)
            {
                string[] EventIDDATA = Mainload.Member_King_qu[MemberIndex][14].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
        }
        else if (shijiaIndex == -100)//如果是旁支本家汉子
        {
            // Family -100 reads Member_Hanmen field 13 and ignores MemberClass.
            string[] EventIDDATA = Mainload.Member_Hanmen[MemberIndex][13].Split('|');
            for (int i = 0; i < EventIDDATA.Length; i++)
            {
                if (EventIDDATA[i] == Eventdata)
                {
                    ReturnIndex = i;
                    break;
                }
            }
        }
        else if (shijiaIndex >= 0)//如果是后代世家 或 是域界的家族
        {
            // A non-negative family value indexes Member_other (field 13) for males and
            // Member_Other_qu (field 14) for females.
            if (MemberClass == 0)//男
            {
                string[] EventIDDATA = Mainload.Member_other[shijiaIndex][MemberIndex][13].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
            else if (MemberClass == 1)//女
            {
                string[] EventIDDATA = Mainload.Member_Other_qu[shijiaIndex][MemberIndex][14].Split('|');
                for (int i = 0; i < EventIDDATA.Length; i++)
                {
                    if (EventIDDATA[i] == Eventdata)
                    {
                        ReturnIndex = i;
                        break;
                    }
                }
            }
        }
        return ReturnIndex;

    }




    /// <summary>
    /// 城镇或县沦陷，在任官员全部身亡
    /// </summary>
    public static void CityXian_LunXian(int CityID, int XianID)
    {
        // XianID -1 means the city seat, whose row 0 holds four officials in fields 1 to 4. Any
        // other value means county XianID at row XianID + 1, whose fields 0 to 2 hold three
        // officials.
        if (XianID == -1)
        {
            // Each post is stored as "class|id". Class -2 is vacant, -1 is the player's house,
            // -100 is Member_Hanmen, and a non-negative class is another family's index.
            // Get_Memberindex turns the id into a list index just before each death call.
            int CityMan = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
            string CityManID = Mainload.CityData_now[CityID][0][1].Split('|')[1];

            int FClass = int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]);
            string FID = Mainload.CityData_now[CityID][0][2].Split('|')[1];

            int SClass = int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]);
            string SID = Mainload.CityData_now[CityID][0][3].Split('|')[1];

            int TClass = int.Parse(Mainload.CityData_now[CityID][0][4].Split('|')[0]);
            string TID = Mainload.CityData_now[CityID][0][4].Split('|')[1];

            //处理成员
            if (CityMan != -2)
            {
                // A class outside these values kills no one, but the post is still cleared below.
                if (CityMan == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, CityManID), "5");//死亡
                }
                else if (CityMan == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, CityManID));//死亡
                }
                else if (CityMan >= 0)
                {
                    Member_Other_Dead(CityMan, Get_Memberindex(CityMan, 0, CityManID));//死亡
                }
            }
            if (FClass != -2)
            {
                if (FClass == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, FID), "5");//死亡
                }
                else if (FClass == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, FID));//死亡
                }
                else if (FClass >= 0)
                {
                    Member_Other_Dead(FClass, Get_Memberindex(FClass, 0, FID));//死亡
                }
            }
            if (SClass != -2)
            {
                if (SClass == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, SID), "5");//死亡
                }
                else if (SClass == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, SID));//死亡
                }
                else if (SClass >= 0)
                {
                    Member_Other_Dead(SClass, Get_Memberindex(SClass, 0, SID));//死亡
                }
            }
            if (TClass != -2)
            {
                if (TClass == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, TID), "5");//死亡
                }
                else if (TClass == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, TID));//死亡
                }
                else if (TClass >= 0)
                {
                    Member_Other_Dead(TClass, Get_Memberindex(TClass, 0, TID));//死亡
                }
            }
            //清空官职
            Mainload.CityData_now[CityID][0][1] = "-2|null";
            // All four posts are reset to the vacant marker "-2|null" and field 6 to "null". Field
            // 8 goes through YiBaiNumChange with "100" as the base and the negated current value
            // as the change.
            Mainload.CityData_now[CityID][0][2] = "-2|null";
            Mainload.CityData_now[CityID][0][3] = "-2|null";
            Mainload.CityData_now[CityID][0][4] = "-2|null";
            Mainload.CityData_now[CityID][0][6] = "null";
            Mainload.CityData_now[CityID][0][8] = YiBaiNumChange("100", (-int.Parse(Mainload.CityData_now[CityID][0][8])).ToString(),false);
            // Field 15 becomes "1"; JinJunZhao_HD skips only cities whose field 15 is "0", so a
            // fallen city still counts there.
            Mainload.CityData_now[CityID][0][15] = "1";

            // The check keeps each city at most once in CityID_CanAttack.
            if (!Mainload.CityID_CanAttack.Contains(CityID))
            {
                Mainload.CityID_CanAttack.Add(CityID);
            }

        }
        else
        {
            // In the county branch the row is XianID + 1, because row 0 is the seat.
            int XianMan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);//县官
            string XianManID = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];

            int WeiSou = int.Parse(Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[0]);//尉
            string WeiSouID = Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[1];

            int ZhuBu = int.Parse(Mainload.CityData_now[CityID][XianID + 1][2].Split('|')[0]);//主簿
            string ZhuBuID = Mainload.CityData_now[CityID][XianID + 1][2].Split('|')[1];
            //处理成员
            if (XianMan != -2)
            {
                if (XianMan == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, XianManID), "5");//死亡
                }
                else if (XianMan == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, XianManID));//死亡
                }
                else if (XianMan >= 0)
                {
                    Member_Other_Dead(XianMan, Get_Memberindex(XianMan, 0, XianManID));//死亡
                }
            }
            if (WeiSou != -2)
            {
                if (WeiSou == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, WeiSouID), "5");//死亡
                }
                else if (WeiSou == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, WeiSouID));//死亡
                }
                else if (WeiSou >= 0)
                {
                    Member_Other_Dead(WeiSou, Get_Memberindex(WeiSou, 0, WeiSouID));//死亡
                }
            }
            if (ZhuBu != -2)
            {
                if (ZhuBu == -1)
                {
                    Member_now_Dead(Get_Memberindex(-1, 0, ZhuBuID), "5");//死亡
                }
                else if (ZhuBu == -100)
                {
                    Member_HanMen_Dead(Get_Memberindex(-100, 0, ZhuBuID));//死亡
                }
                else if (ZhuBu >= 0)
                {
                    Member_Other_Dead(ZhuBu, Get_Memberindex(ZhuBu, 0, ZhuBuID));//死亡
                }
            }
            // This is the same reset as for the seat, but on county fields 0 to 2, 6 and 4. Field
            // 15 is still written on the city's row 0, not on the county row.
            Mainload.CityData_now[CityID][XianID + 1][0] = "-2|null";
            Mainload.CityData_now[CityID][XianID + 1][1] = "-2|null";
            Mainload.CityData_now[CityID][XianID + 1][2] = "-2|null";
            Mainload.CityData_now[CityID][XianID + 1][6] = "null";
            Mainload.CityData_now[CityID][XianID + 1][4] = YiBaiNumChange("100", (-int.Parse(Mainload.CityData_now[CityID][XianID + 1][4])).ToString(),false);
            Mainload.CityData_now[CityID][0][15] = "1";

            if (!Mainload.CityID_CanAttack.Contains(CityID))
            {
                Mainload.CityID_CanAttack.Add(CityID);
            }

        }

    }


    /// <summary>
    /// Starts a court attack on a county (XianID &gt;= 0) or on the city seat (XianID -1). The two
    /// branches differ only in which row holds the "name|Cang|Jian" defence field and in the supply
    /// and final-number ranges of the war record.
    /// </summary>
    public static void ToWarCityXian_KingZhuDong(int CityID, int XianID)
    {
        if (XianID != -1)
        {
            // Field 5 of the county row is "name|Cang|Jian". Cang sizes the attack, and both
            // numbers are copied into the war record.
            string FazhName = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
            int Cang = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            int Jian = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);
            // QuJianAdd is 5 minus the number of families, floored at 0. With 3 families it is 2;
            // with 5 or more it is 0.
            float QuJianAdd = 5 - Mainload.ShiJia_Now.Count;
            if (QuJianAdd < 0)
            {
                QuJianAdd = 0;
            }

            // Example: Cang 1000, QuJianAdd 2 and a roll of 4 give CeilToInt(1000 * 1.6) = 1600
            // troops.
            int NeedJin = Mathf.CeilToInt((Cang * (1 + (TrueRandom.GetRanom(10) + QuJianAdd) / 10f)));


            // The need is capped at the court's troops, the first field of KingCityData_now[0], so
            // the later subtraction cannot take a non-negative count below zero.
            if (NeedJin > int.Parse(Mainload.KingCityData_now[0].Split('|')[0]))
            {
                NeedJin = int.Parse(Mainload.KingCityData_now[0].Split('|')[0]);
            }
            // Only indexes 0 to 2 of this list are used, for the three supply values of the war
            // record.
            List<int> XianWuzi = GetWuziNum_Zhan(NeedJin);

            //判断是否能掌握县军权  :若没有则发起事件判断是否有长官率部杀死严监察使
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
            {
                // When field 6 of Guan_JingCheng[0] has class -1, no war starts. Event 97 is
                // queued with that official's id and "13@City@Xian@Cang", and no troops are
                // deducted.
                Mainload.Event_now.Add(new List<string>() { "20", "97|-1@0@" + Mainload.Guan_JingCheng[0][6].Split('|')[1] + "|null|13@" + CityID + "@" + XianID + "@" + Cang + "|0" });
            }
            else
            {
                //统帅
                string ManID = "null";
                // A commander is sought through Member_ForZhuShuai only half the time. ManID stays
                // "null" on the other half, and also when that call returns "null".
                if (TrueRandom.GetRanom(100) < 50)
                {
                   
                     ManID = Member_ForZhuShuai();
                }
                // With no commander the attack starts at once. AutoCheTui_PanJun gets the
                // "-4@City@Xian" target, then the troops leave the court's count before the record
                // is written.
                if (ManID == "null")
                {
                    //自动撤退判军
                    AutoCheTui_PanJun("-4@" + CityID + "@" + XianID);


                    //从正军扣除带走的军队
                    Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - NeedJin) + "|" + Mainload.KingCityData_now[0].Split('|')[1];

                    // Record entries in order: attacker code "-2", "null", "0", target
                    // "City|Xian", troops, the court's second field, "0|name", Cang and Jian. Then
                    // come three supply values, each scaled by 2 plus a tenth of a GetRanom(10)
                    // roll, then "0", "null", GetRanom(12) + 24 and "0".
                    Mainload.WarEvent_Now.Add(new List<string>() { "-2", "null", "0", CityID + "|" + XianID, NeedJin.ToString(), Mainload.KingCityData_now[0].Split('|')[1], "0|" + FazhName, Cang + "", Jian + "", Mathf.CeilToInt(XianWuzi[0] * (2f + TrueRandom.GetRanom(10) / 10f)) + "|" + Mathf.CeilToInt(XianWuzi[1] * (2f + TrueRandom.GetRanom(10) / 10f)) + "|" + Mathf.CeilToInt(XianWuzi[2] * (2f + TrueRandom.GetRanom(10) / 10f)), "0", "null", (TrueRandom.GetRanom(12) + 24) + "", "0" });

                    //对应检查是否有能主动呼应的军队
                    string EventID = MemberZhuDongAutoEvent();
                    // If MemberZhuDongAutoEvent returns anything other than "null", event 104 is
                    // queued for the same target with that id.
                    if (EventID != "null")
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "104|" + EventID + "|null|7@" + CityID + "@" + XianID + "|0" });
                    }
                }
                else if (ManID != "null")//等着选择是否迎战
                {
                    // With a commander the war is deferred. Event 59 carries "-1@0@", the
                    // commander id and "21@City@Xian@NeedJin", and no troops are deducted here.
                    string FClassVSMyClass = "|-1@0@";
                    Mainload.Event_now.Add(new List<string>() { "20", "59|0" + FClassVSMyClass + ManID + "|21@" + CityID + "@" + XianID + "@" + NeedJin + "|0" });
                }
            }




        }
        else
        {
            // In the seat branch the defence field is field 0 of row 0, and every target string
            // uses -1 as the county.
            string FazhName = Mainload.CityData_now[CityID][0][0].Split('|')[0];
            int Cang = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            int Jian = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
            float QuJianAdd = 5 - Mainload.ShiJia_Now.Count;
            if (QuJianAdd < 0)
            {
                QuJianAdd = 0;
            }


            int NeedJin = Mathf.CeilToInt(Cang * (1 + (TrueRandom.GetRanom(10) + QuJianAdd) / 10f));

            if (NeedJin > int.Parse(Mainload.KingCityData_now[0].Split('|')[0]))
            {
                NeedJin = int.Parse(Mainload.KingCityData_now[0].Split('|')[0]);
            }
            List<int> CityWuzi = GetWuziNum_Zhan(NeedJin);

            //判断是否能掌握镇军权  :若没有则发起事件判断是否有长官率部杀死严监察使
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
            {
                Mainload.Event_now.Add(new List<string>() { "20", "97|-1@0@" + Mainload.Guan_JingCheng[0][6].Split('|')[1] + "|null|13@" + CityID + "@-1@" + Cang + "|0" }); 
            }
            else
            {
                //统帅
                string ManID = "null";
                if (TrueRandom.GetRanom(100) < 50)
                {
                     ManID = Member_ForZhuShuai();
                }
                if (ManID == "null")
                {
                    //自动撤退判军
                    AutoCheTui_PanJun("-4@" + CityID + "@-1");

                    //从正军扣除带走的军队
                    Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - NeedJin) + "|" + Mainload.KingCityData_now[0].Split('|')[1];

                    // This record matches the county one, except that supplies scale by 3 plus a
                    // tenth of a GetRanom(20) roll and the final number is GetRanom(24) + 36.
                    Mainload.WarEvent_Now.Add(new List<string>() { "-2", "null", "0", CityID + "|-1", NeedJin.ToString(), Mainload.KingCityData_now[0].Split('|')[1], "0|" + FazhName, Cang + "", Jian + "", Mathf.CeilToInt(CityWuzi[0] * (3f + TrueRandom.GetRanom(20) / 10f)) + "|" + Mathf.CeilToInt(CityWuzi[1] * (3f + TrueRandom.GetRanom(20) / 10f)) + "|" + Mathf.CeilToInt(CityWuzi[2] * (3f + TrueRandom.GetRanom(20) / 10f)), "0", "null", (TrueRandom.GetRanom(24) + 36) + "", "0" });

                    //对应检查是否有能主动呼应的军队

                    string EventID = MemberZhuDongAutoEvent();
                    if (EventID != "null")
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "104|" + EventID + "|null|7@" + CityID + "@-1|0" });
                    }
                }
                else if (ManID != "null")//等着选择是否迎战
                {
                    string FClassVSMyClass = "|-1@0@";
                    Mainload.Event_now.Add(new List<string>() { "20", "59|0" + FClassVSMyClass + ManID + "|21@" + CityID + "@-1@" + NeedJin + "|0" });
                }
            }
        }
    }




    /// <summary>
    /// 反王进攻城镇或县，兵力足够时发起战事，返回是否发起
    /// </summary>
    public static bool ToWarCityXian_FanWHD(int FanWingIndex, int CityID, int XianID)
    {
        bool ChuFa = false;

        if (XianID != -1)
        {

            string FazhName = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
            int Cang = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            int Jian = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);

            // The need is Cang times (10 + GetRanom(6)) tenths. Example: Cang 800 and a roll of 3
            // give CeilToInt(800 * 1.3) = 1040. Unlike the court attack, there is no family bonus
            // and no cap.
            int NeedJin = Mathf.CeilToInt((float)Cang * (float)(10 + TrueRandom.GetRanom(6)) * 0.1f);
            List<int> XianWuzi = GetWuziNum_Zhan(NeedJin);

            // The rebel row's field 5 must be strictly greater than the need; otherwise nothing
            // changes and false is returned. With 1040 needed, holding exactly 1040 is not enough.
            if (int.Parse(Mainload.WangGData_now[FanWingIndex][5]) > NeedJin)
            {
                ChuFa = true;
                //自动撤退判军
                AutoCheTui_PanJun("-4@" + CityID + "@" + XianID);

                //虚拟军队扣除军队
                Mainload.WangGData_now[FanWingIndex][5] = (int.Parse(Mainload.WangGData_now[FanWingIndex][5]) - NeedJin) + "";


                // After the deduction, the record uses attacker code "-3" and the rebel row's
                // field 6 where the court attack uses its own second field. Supply and
                // final-number ranges match the court's county case.
                Mainload.WarEvent_Now.Add(new List<string>() { "-3", "null", "0", CityID + "|" + XianID, NeedJin.ToString(), Mainload.WangGData_now[FanWingIndex][6], "0|" + FazhName, Cang + "", Jian + "", Mathf.CeilToInt(XianWuzi[0] * (2f + TrueRandom.GetRanom(10) / 10f)) + "|" + Mathf.CeilToInt(XianWuzi[1] * (2f + TrueRandom.GetRanom(10) / 10f)) + "|" + Mathf.CeilToInt(XianWuzi[2] * (2f + TrueRandom.GetRanom(10) / 10f)), "0", "null", (TrueRandom.GetRanom(12) + 24) + "", "0" });


                //对应检查是否有能呼应的军队

                string EventID = MemberZhuDongAutoEvent();
                if (EventID != "null")
                {
                    // The follow-up event here is 139, not the court's 104.
                    Mainload.Event_now.Add(new List<string>() { "20", "139|" + EventID + "|null|7@" + CityID + "@" + XianID + "|0" });
                }

            }
        }
        else
        {
            string FazhName = Mainload.CityData_now[CityID][0][0].Split('|')[0];
            int Cang = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            int Jian = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);

            int NeedJin = Mathf.CeilToInt((float)Cang * (float)(10 + TrueRandom.GetRanom(6)) * 0.1f);
            List<int> CityWuzi = GetWuziNum_Zhan(NeedJin);

            // The seat uses the same strict troop test as the county.
            if (int.Parse(Mainload.WangGData_now[FanWingIndex][5]) > NeedJin)
            {
                ChuFa = true;
                //自动撤退判军
                AutoCheTui_PanJun("-4@" + CityID + "@-1");

                //虚拟军队扣除军队
                Mainload.WangGData_now[FanWingIndex][5] = (int.Parse(Mainload.WangGData_now[FanWingIndex][5]) - NeedJin) + "";


                // The seat record uses the larger supply and final-number ranges, as in the
                // court's seat branch.
                Mainload.WarEvent_Now.Add(new List<string>() { "-3", "null", "0", CityID + "|-1", NeedJin.ToString(), Mainload.WangGData_now[FanWingIndex][6], "0|" + FazhName, Cang + "", Jian + "", Mathf.CeilToInt(CityWuzi[0] * (3f + TrueRandom.GetRanom(20) / 10f)) + "|" + Mathf.CeilToInt(CityWuzi[1] * (3f + TrueRandom.GetRanom(20) / 10f)) + "|" + Mathf.CeilToInt(CityWuzi[2] * (3f + TrueRandom.GetRanom(20) / 10f)), "0", "null", (TrueRandom.GetRanom(24) + 36) + "", "0" });

                //对应检查是否有能呼应的军队
                string EventID = MemberZhuDongAutoEvent();
                if (EventID != "null")
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "139|" + EventID + "|null|7@" + CityID + "@-1|0" });
                }
            }

        }
        // The result is true only when a war record was added and troops were deducted.
        return ChuFa;
    }
}
