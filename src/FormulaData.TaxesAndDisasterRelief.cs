/*
 * Static game-rule helpers that read and rewrite the shared Mainload tables, whose rows are
 * strings split on '|', '@', '~' and '^'. Most of the work centres on Mainload.CityData_now, where
 * for each city row 0 is the city itself and row XianID + 1 is county XianID. Field 6 of a row
 * holds a '|'-joined list of "D~type^amount^1^0^null^0^null" entries, or the word "null" when it
 * is empty. AutoTaxToJX and AutoTaxToJX_FanWang either queue an event in Mainload.Event_now or
 * append such an entry. GuanEventDataUpdate_D advances one entry of type 2 to 6 and may end or
 * remove it, and ZhenZaiResult pays coins against an entry and shrinks, replaces or removes it.
 * The remaining helpers are random rolls, a capped ratio, a code mapping and text lookups that do
 * not write to CityData_now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    #region 劫掠城建筑资源相关

    //是否产生资源-拆
    public static void GetProp_ChaiZuZhai()//是否产生资源点-拆
    {
        // Rolls against (6 - Mainload.Prop_have.Count) * 5, so 2 entries in Prop_have give a
        // threshold of 20 and 6 or more give 0 or less; when the roll fails, FindProp_FeiXu keeps
        // whatever it held before.
        if (TrueRandom.GetRanom(100) < (6 - Mainload.Prop_have.Count) * 5)
        {
            // Number of draws from Prop_FeiXuHave, one more than the roll.
            int i1 = TrueRandom.GetRanom(2) + 1;
            // A fresh list is built each time the roll passes; each entry is the pair {type drawn
            // from Prop_FeiXuHave, 1}.
            Mainload.FindProp_FeiXu = new List<List<int>>();
            for (int i = 0; i < i1; i++)
            {
                int feixuType = Mainload.Prop_FeiXuHave[TrueRandom.GetRanom(Mainload.Prop_FeiXuHave.Count)];
                // The first draw is always stored; a later draw is stored only when it differs
                // from the type in entry i - 1, so a repeated type yields fewer entries than
                // draws.
                if (i == 0)
                {
                    Mainload.FindProp_FeiXu.Add(new List<int>() { feixuType, 1 });
                }
                else if (Mainload.FindProp_FeiXu[i - 1][0] != feixuType)
                {
                    Mainload.FindProp_FeiXu.Add(new List<int>() { feixuType, 1 });
                }
            }
        }
    }

    #endregion

    #region 访问相关

    /// <summary>
    /// Decides by one random roll whether the visit is accepted, comparing it with XiaoXi * 40 +
    /// WeiShi + CityTypePer + QuanLiPer - minZhiWei * 20 + XiaoXiLou. Class 0 reads Member_King for
    /// the visited side and Member_now for the visitor; class 1 reads Member_King_qu and Member_qu;
    /// other class values leave their terms at zero. Example: CityTypePer 30, QuanLiPer 60,
    /// minZhiWei 5 and XiaoXi 2 give 30 + 60 - 100 + 80 = 70.
    /// </summary>
    public static bool isCanKingMemberPost(int MemberClass_Baifang, int MemberIndex_Baifang, int MemberClass_ToVisit, int MemberIndex_ToVisit)
    {
        bool isCan = false;
        // The third field of ShiJia_king is parsed on every call and added straight into the
        // threshold.
        float CityTypePer = float.Parse(Mainload.ShiJia_king[2]);
        float QuanLiPer = 0;
        float minZhiWei = 0;
        int XiaoXi = 0;
        int WeiShi = 0;
        int XiaoXiLou = 0;

        if (MemberClass_ToVisit == 0)
        {
            // Takes the number after the first '@' in the first '|' segment of field 9 and adds 2;
            // each point of minZhiWei lowers the threshold by 20, so a stored 3 costs 100.
            minZhiWei = int.Parse(Mainload.Member_King[MemberIndex_ToVisit][9].Split('|')[0].Split('@')[1]) + 2;
            QuanLiPer = float.Parse(Mainload.Member_King[MemberIndex_ToVisit][14]);
            // When the visitor is class 0 and field 29 of the visited member is "-1|" followed by
            // the visitor's id, 1000000 is added to the threshold; a matching visitor check
            // further down replaces it with 50.
            if (MemberClass_Baifang == 0 && Mainload.Member_King[MemberIndex_ToVisit][29] == "-1|" + Mainload.Member_now[MemberIndex_Baifang][0])
            {
                XiaoXiLou = 1000000;
            }
        }
        else if (MemberClass_ToVisit == 1)
        {
            // Same '@' value, read from field 18 without the +2, capped at 5 so this term takes
            // off at most 100.
            minZhiWei = int.Parse(Mainload.Member_King_qu[MemberIndex_ToVisit][18].Split('|')[0].Split('@')[1]);
            if (minZhiWei > 5)
            {
                minZhiWei = 5;
            }
            QuanLiPer = float.Parse(Mainload.Member_King_qu[MemberIndex_ToVisit][12]);
        }

        if (MemberClass_Baifang == 0)
        {
            // The visitor's second '@' field counts, at 40 points per unit, only when the first
            // segment of field 12 starts with "5" and its third '@' field is not "0".
            if (Mainload.Member_now[MemberIndex_Baifang][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[MemberIndex_Baifang][12].Split('|')[0].Split('@')[2] != "0")
            {
                XiaoXi = int.Parse(Mainload.Member_now[MemberIndex_Baifang][12].Split('|')[0].Split('@')[1]);
            }
            // An exact match of the whole first segment sets the bonus to 50, replacing any
            // earlier value.
            if (Mainload.Member_now[MemberIndex_Baifang][12].Split('|')[0] == "5@4@4@-1@-1")
            {
                XiaoXiLou = 50;
            }
        }
        else if (MemberClass_Baifang == 1)
        {
            // A second '|' field of "-2" in Member_qu field 2 adds a flat 50.
            if (Mainload.Member_qu[MemberIndex_Baifang][2].Split('|')[1] == "-2")
            {
                WeiShi = 50;
            }
        }

        // Convert.ToSingle only turns the int product into a float; all terms are summed as float
        // before the comparison.
        if (TrueRandom.GetRanom(100) < Convert.ToSingle(XiaoXi * 40) + WeiShi + CityTypePer + QuanLiPer - minZhiWei * 20 + XiaoXiLou)
        {
            isCan = true;
        }

        return isCan;
    }
    #endregion   

    #region 数值计算相关

    #region 江南领地

    #region 国防
    /// <summary>
    /// Floors (WuNum - 50) / 10, so 75 gives 2, 50 gives 0 and 45 gives -1, because flooring goes
    /// toward negative infinity.
    /// </summary>
    public static int RandNum_GetWuGuan(float WuNum)
    {
        return Mathf.FloorToInt((Convert.ToSingle(WuNum) - 50) / 10);
    }

    #endregion
    #endregion
    #endregion

    #region 【城池和郡县名称，id转文本】

    /// <summary>
    /// Looks up the city text row in the language column given by SetData[4]. The part before '~'
    /// is the city name and the part after is a '|' list of county names, so XianID -1 selects the
    /// city and any other value must be a valid index into that list.
    /// </summary>
    public static string GetCityXianName(int CityID, int XianID)
    {
        // "null" is always replaced by one of the branches below.
        string CityXianName = "null";
        if (XianID == -1)
        {
            CityXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }
        else
        {
            CityXianName = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        return CityXianName;
    }
    #endregion

    #region 判断 郡守 太守 判断各类数值

    //郡守是否在城 和 派兵
    public static bool JunCity_HaveZai_PanL(int CityID)
    {
        //郡守是否在城
        bool JunCity_HaveZai = false;
        // Scans row 0 and every county row of the city; rows whose field 6 is "null" are skipped.
        for (int i = 0; i < Mainload.CityData_now[CityID].Count; i++)
        {
            // Returns true when any row's field 6 holds an entry whose part before '^' is D~2 to
            // D~6.
            if (Mainload.CityData_now[CityID][i][6] != "null")
            {
                string[] GData = Mainload.CityData_now[CityID][i][6].Split('|');
                for (int j = 0; j < GData.Length; j++)
                {
                    //派兵
                    if (GData[j].Split('^')[0] == "D~2" || GData[j].Split('^')[0] == "D~3" || GData[j].Split('^')[0] == "D~4" || GData[j].Split('^')[0] == "D~5" || GData[j].Split('^')[0] == "D~6")
                    {
                        JunCity_HaveZai = true;
                        // Pushing i past any row count ends the outer loop once a match is found,
                        // while break ends the inner one.
                        i = 100000;
                        break;
                    }
                }
            }
        }
        return JunCity_HaveZai;
    }

    public static float AddRelax_AddCoinsToJunXian(int CoinsNum, int CityOrXian)
    {
        // Divides the coins by (CityOrXian * 3 + 1) million: 2,000,000 coins give 2 with
        // CityOrXian 0 and 0.5 with CityOrXian 1, and 10,000,000 with 0 would give 10 and is
        // capped to 3.
        float addNum = (Convert.ToSingle(CoinsNum) / ((Convert.ToSingle(CityOrXian) * 3 + 1) * 1000000));
        if (addNum > 3)
        {
            addNum = 3;
        }
        return addNum;
    }


    #endregion

    #region 亲卫计算

    /// <summary>
    /// Maps a '@'-separated record to a display code: anything not starting with "5" gives "-1". A
    /// second field of 0 to 3 gives that code, or 7 to 10 when the third field holds the value
    /// checked for that row. Any other second field is returned as it is. Example: "5@2@4" gives
    /// "9", "5@2@1" gives "2" and "5@6@0" gives "6". A second field of 0 to 3 needs a third field,
    /// or the index throws.
    /// </summary>
    public static string GetGuanFuShowID_MemberQ(string ShenFenData)
    {
        //five 官吏职位 代表的其他数字集合
        string ShowID = "-1";
        if (ShenFenData.Split('@')[0] == "5")
        {
            if (ShenFenData.Split('@')[1] == "0")
            {
                if (ShenFenData.Split('@')[2] == "3")
                {
                    ShowID = "7";//刺史
                }
                else
                {
                    ShowID = "0";//官吏
                }
            }
            else if (ShenFenData.Split('@')[1] == "1")
            {
                if (ShenFenData.Split('@')[2] == "2")
                {

                    ShowID = "8";//太守
                }
                else
                {
                    ShowID = "1";//郡尉
                }
            }
            else if (ShenFenData.Split('@')[1] == "2")
            {
                if (ShenFenData.Split('@')[2] == "4")
                {
                    ShowID = "9";//郡守
                }
                else
                {
                    ShowID = "2";//主簿
                }
            }
            else if (ShenFenData.Split('@')[1] == "3")
            {
                if (ShenFenData.Split('@')[2] == "0" || ShenFenData.Split('@')[2] == "1")
                {
                    ShowID = "3";//太守侍卫

                }
                else
                {
                    ShowID = "10";//王俊侍卫
                }
            }
            else
            {
                ShowID = ShenFenData.Split('@')[1];
            }
        }
        return ShowID;
    }
    #endregion

    #region 探合过滤
    /// <summary>
    /// Reports whether any event id the member currently carries appears among the ids listed in
    /// Mainload.CanTanHeEventID; a negative MemberIndex returns false without reading anything.
    /// </summary>
    public static bool isTanHeNow(int ShijiaIndex, int MemberIndex)
    {
        bool isNow = false;

        if (MemberIndex >= 0)
        {
            // Collects the second '|' field of every CanTanHeEventID entry as the set of ids to
            // match.
            List<string> sss = new List<string>();
            for (int i = 0; i < Mainload.CanTanHeEventID.Count; i++)
            {
                sss.Add(Mainload.CanTanHeEventID[i].Split('|')[1]);
            }
            string[] ssss = new string[0];
            // ShijiaIndex picks the table: -1 reads Member_now field 24, -2 reads Member_King
            // field 12, -100 reads Member_Hanmen field 13, and zero or more reads
            // Member_other[ShijiaIndex] field 13. Any other negative value, or a "null" field,
            // leaves the list empty, so the result is false.
            if (ShijiaIndex == -1)
            {
                if (Mainload.Member_now[MemberIndex][24] != "null")
                {
                    ssss = Mainload.Member_now[MemberIndex][24].Split('|');
                }
            }
            else if (ShijiaIndex == -2)
            {
                if (Mainload.Member_King[MemberIndex][12] != "null")
                {
                    ssss = Mainload.Member_King[MemberIndex][12].Split('|');
                }
            }
            else if (ShijiaIndex == -100)
            {
                if (Mainload.Member_Hanmen[MemberIndex][13] != "null")
                {
                    ssss = Mainload.Member_Hanmen[MemberIndex][13].Split('|');
                }
            }
            else if (ShijiaIndex >= 0)
            {
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][13] != "null")
                {
                    ssss = Mainload.Member_other[ShijiaIndex][MemberIndex][13].Split('|');
                }
            }
            for (int i = 0; i < ssss.Length; i++)
            {
                // Only the part before '@' of each entry is compared, so "45@3" matches an id of
                // "45".
                if (sss.Contains(ssss[i].Split('@')[0]))
                {
                    isNow = true;
                    break;
                }
            }
        }
        return isNow;
    }
    #endregion

    /// <summary>
    /// When row 0 field 1 starts with "-1" and field 25 is "0", the whole city's coins are summed
    /// into one queued event 132. Otherwise each part is paid through a D~7 entry appended to its
    /// own field 6, except counties whose field 0 starts with "-1" and field 8 is "0", which each
    /// get a queued event 133 instead. Only counties whose field 5 starts with "-1" take part in
    /// either path.
    /// </summary>
    public static void AutoTaxToJX_FanWang(int CityID,int TaxNumPer)
    {
        if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[CityID][0][25] == "0")
        {
            // Field 7 of row 0 plus field 3 of each qualifying county: with 1000, 200 and 300 and
            // TaxNumPer 2, this gives 3000 coins.
            int TaxNum_FanWang = int.Parse(Mainload.CityData_now[CityID][0][7]);
            for (int i = 1; i < Mainload.CityData_now[CityID].Count; i++)
            {
                if (Mainload.CityData_now[CityID][i][5].Split('|')[0] == "-1")
                {
                    TaxNum_FanWang += int.Parse(Mainload.CityData_now[CityID][i][3]);
                }
            }
            int GiveCoins = TaxNum_FanWang * TaxNumPer;
            if (GiveCoins > 0)
            {
                // The payload "13@city@-1@coins" uses -1 in the county slot to mark the city as a
                // whole.
                Mainload.Event_now.Add(new List<string>() { "20", "132|5|null|13@" + CityID + "@-1@" + GiveCoins + "|0" });
            }
        }
        else
        {
            int GiveCoins = int.Parse(Mainload.CityData_now[CityID][0][7])*TaxNumPer;
            // Entries are written only for a positive TaxNumPer; zero or a negative rate leaves
            // field 6 and the counties untouched.
            if (TaxNumPer > 0)
            {
                // Field 6 holds "null" when empty, so the first entry is written alone and later
                // ones are joined with '|'.
                if (Mainload.CityData_now[CityID][0][6] == "null")
                {
                    Mainload.CityData_now[CityID][0][6] = "D~7^" + GiveCoins + "^1^0^null^0^null";
                }
                else
                {
                    Mainload.CityData_now[CityID][0][6] = Mainload.CityData_now[CityID][0][6] + "|" + "D~7^" + GiveCoins + "^1^0^null^0^null";
                }
                for (int i = 1; i < Mainload.CityData_now[CityID].Count; i++)
                {
                    if (Mainload.CityData_now[CityID][i][5].Split('|')[0] == "-1")
                    {
                        GiveCoins = int.Parse(Mainload.CityData_now[CityID][i][3]) * TaxNumPer;
                        if (Mainload.CityData_now[CityID][i][0].Split('|')[0] == "-1" && Mainload.CityData_now[CityID][i][8] == "0")
                        {
                            // County rows start at 1, so i - 1 is the county index used in the
                            // payload.
                            Mainload.Event_now.Add(new List<string>() { "20", "133|5|null|13@" +CityID+"@"+ (i - 1) + "@" + GiveCoins + "|0" });
                            
                        }
                        else if (Mainload.CityData_now[CityID][i][6] == "null")
                        {
                            Mainload.CityData_now[CityID][i][6] = "D~7^" + GiveCoins + "^1^0^null^0^null";
                        }
                        else
                        {
                            Mainload.CityData_now[CityID][i][6] = Mainload.CityData_now[CityID][i][6] + "|" + "D~7^" + GiveCoins + "^1^0^null^0^null";
                        }
                    }
                }
            }
        }
    }
        

    //州府郡县阚泽上奏
    public static void AutoTaxToJX()
    {
        // Same scheme as AutoTaxToJX_FanWang, applied to every city whose row 0 field 15 is "2",
        // using the rate Mainload.TaxPerRen, D~1 entries, and events 55 and 71.
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            if (Mainload.CityData_now[i][0][15] == "2")
            {
                if (Mainload.CityData_now[i][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[i][0][25] == "0")
                {
                    int TaxNum_FanWang = int.Parse(Mainload.CityData_now[i][0][7]);
                    for (int ii = 1; ii < Mainload.CityData_now[i].Count; ii++)
                    {
                        if (Mainload.CityData_now[i][ii][5].Split('|')[0] == "-1")
                        {
                            TaxNum_FanWang += int.Parse(Mainload.CityData_now[i][ii][3]);
                        }
                    }
                    int GiveCoins = TaxNum_FanWang * Mainload.TaxPerRen;
                    // If the id in AllShiJiaEvent_Auto[55][5] is among ZuZhangJueCeID_now, the
                    // event is resolved at once through ZuZhang_ResolveShiJiaEvent with the same
                    // payload; otherwise it is queued.
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(55, -1, 0, -1, -1, 0, -1, "13@" + i + "@-1@" + GiveCoins);
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "55|5|null|13@" + i + "@-1@" + GiveCoins + "|0" });
                    }
                }
                else
                {
                    int GiveCoins = int.Parse(Mainload.CityData_now[i][0][7]) * Mainload.TaxPerRen;
                    if (Mainload.CityData_now[i][0][6] == "null")
                    {
                        Mainload.CityData_now[i][0][6] = "D~1^" + GiveCoins + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[i][0][6] = Mainload.CityData_now[i][0][6] + "|" + "D~1^" + GiveCoins + "^1^0^null^0^null";
                    }
                    for (int ii = 1; ii < Mainload.CityData_now[i].Count; ii++)
                    {
                        if (Mainload.CityData_now[i][ii][5].Split('|')[0] == "-1")
                        {
                            GiveCoins = int.Parse(Mainload.CityData_now[i][ii][3])* Mainload.TaxPerRen;
                            if (Mainload.CityData_now[i][ii][0].Split('|')[0] == "-1" && Mainload.CityData_now[i][ii][8] == "0")
                            {
                                // The same check on entry 55 decides whether county event 71 is
                                // resolved now or queued.
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[55][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(71, -1, 0, -1, -1, 0, -1, "13@" + i + "@" + (ii - 1) + "@" + GiveCoins);
                                }
                                else
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "71|5|null|13@" + i + "@" + (ii - 1) + "@" + GiveCoins + "|0" });
                                }
                            }
                            else if (Mainload.CityData_now[i][ii][6] == "null")
                            {
                                Mainload.CityData_now[i][ii][6] = "D~1^" + GiveCoins + "^1^0^null^0^null";
                            }
                            else
                            {
                                Mainload.CityData_now[i][ii][6] = Mainload.CityData_now[i][ii][6] + "|" + "D~1^" + GiveCoins + "^1^0^null^0^null";
                            }
                        }
                    }
                }       
            }
        }
    }

    //自动 税负 和自动增加 州县民心
    public static int AuroShuiFuContry()
    {
        // Sums over cities whose row 0 field 15 is not "0": row 0 field 7 when row 0 field 0
        // starts with "-1", plus field 3 of each county whose field 5 starts with "-1".
        int ShuiFuCoinNum = 0;
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            if (Mainload.CityData_now[i][0][15] != "0")
            {
                if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
                {
                    ShuiFuCoinNum += int.Parse(Mainload.CityData_now[i][0][7]);
                }
                for (int ii = 1; ii < Mainload.CityData_now[i].Count; ii++)
                {
                    if (Mainload.CityData_now[i][ii][5].Split('|')[0] == "-1")
                    {
                        ShuiFuCoinNum += int.Parse(Mainload.CityData_now[i][ii][3]);
                    }
                }
            }
        }
        // The cap applies to the summed base before the rate, so a base of 50,000,000 with
        // TaxPerRen 2 returns 80,000,000.
        if (ShuiFuCoinNum > 40000000)
        {
            ShuiFuCoinNum = 40000000;
        }
        // Rounded up after the float product.
        return Mathf.CeilToInt(Convert.ToSingle(Mainload.TaxPerRen) * ShuiFuCoinNum);
    }

    /// <summary>
    /// Advances one field 6 entry of a city (XianID -1) or county and returns what should stand in
    /// its place. That is the rewritten entry, "ISEND" when the place was taken over, or "null"
    /// when the entry was removed through RemoveEventG. Entries that are not of type D, or are of a
    /// D type other than 2 to 6, come back unchanged.
    /// </summary>
    public static string GuanEventDataUpdate_D(int CityID,int XianID,string EventData,int EventIndex)
    {
        string nowData = EventData;
        string[] DDD = EventData.Split('^');

        if (DDD[0].Split('~')[0] == "D")
        {
            string EifendTypeD = DDD[0].Split('~')[1];
            if (EifendTypeD == "2")
            {
                //郡太守
                if (XianID == -1)
                {
                    float JunMinXin = float.Parse(Mainload.CityData_now[CityID][0][8]);
                    // Grows the amount by ceil(amount * (field 8 - 50) / 500): 1000 with field 8
                    // at 75 becomes 1050, and with field 8 at 40 it becomes 980.
                    DDD[1] = (int.Parse(DDD[1]) + Mathf.CeilToInt(float.Parse(DDD[1]) * ((JunMinXin - 50) / 500))).ToString();
                    // The takeover needs the new amount to exceed the second '|' field of row 0
                    // field 0, a roll under 40, and a city id different from XunXing_King[0].
                    if (int.Parse(DDD[1]) > int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]) && TrueRandom.GetRanom(100) < 40 && Mainload.XunXing_King[0] != CityID.ToString())
                    {
                        // Field 0 is overwritten with "18|amount|" followed by two random values
                        // before CityXian_LunXian runs for the same place.
                        Mainload.CityData_now[CityID][0][0] = "18|" + DDD[1] + "|" + (TrueRandom.GetRanom(40) + 60) + "|" + (-TrueRandom.GetRanom(50));
                        CityXian_LunXian(CityID, XianID);
                        nowData = "ISEND";
                        Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1306][Mainload.SetData[4]].Replace("@", GetCityXianName(CityID, XianID)), "0" });
                    }
                    else
                    {
                        // Rebuilt entries keep only the type and amount; the trailing fields are
                        // reset to "1^0^null^0^null".
                        nowData = "D~" + EifendTypeD + "^" + DDD[1] + "^1^0^null^0^null";
                    }
                }
                //县令  小游侠
                else
                {
                    // Same growth, using county field 4, with the takeover test against county
                    // field 5 and no XunXing_King check.
                    float XianMinXin = float.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
                    DDD[1] = (int.Parse(DDD[1]) + Mathf.CeilToInt(float.Parse(DDD[1]) * ((XianMinXin - 50) / 500))).ToString();
                    if (int.Parse(DDD[1]) > int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]) && TrueRandom.GetRanom(100) < 40)
                    {
                        Mainload.CityData_now[CityID][XianID + 1][5] = "18|" + DDD[1] + "|" + (TrueRandom.GetRanom(40) + 60) + "|" + (-TrueRandom.GetRanom(50));
                        CityXian_LunXian(CityID, XianID);
                        nowData = "ISEND";
                        Mainload.Event_Tip.Add(new List<string>() { "0", "null", AllText.Text_UIA[1306][Mainload.SetData[4]].Replace("@", GetCityXianName(CityID, XianID)), "0" });

                        //游侠
                        int CoinNum = -1;
                        // After a county takeover, a non-"null" name from MemberZhuDongAutoEvent
                        // leads to a follow-up event, but only if some Fudi_now row's field 0
                        // starts with "CityID|XianID".
                        string YouXiaName = MemberZhuDongAutoEvent();
                        if (YouXiaName != "null")
                        {
                            for (int i = 0; i < Mainload.Fudi_now.Count; i++)
                            {
                                if (Mainload.Fudi_now[i][0].Split('|')[0] == CityID.ToString() && Mainload.Fudi_now[i][0].Split('|')[1] == XianID.ToString())
                                {
                                    CoinNum = i;
                                    break;
                                }
                            }
                            if (CoinNum >= 0)
                            {
                                int HaveJunYingCoin = 0;
                                // Any non-empty list in JunYing_now queues event 117 with no coin
                                // change; otherwise coins are taken.
                                for (int i = 0; i < Mainload.JunYing_now.Count; i++)
                                {
                                    if (Mainload.JunYing_now[i].Count > 0)
                                    {
                                        HaveJunYingCoin = 1;
                                        break;
                                    }
                                }
                                
                                if (HaveJunYingCoin > 0)
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "117|" + YouXiaName + "|null|19@" + CoinNum + "@0|0" });
                                }
                                else
                                {
                                    // Divides GetCoinsNum by Fudi_now.Count times (GetRanom(3) +
                                    // 2), rounded up: 12000 coins, 3 rows and a multiplier of 3
                                    // give 1334, which is passed negated to ChangeCoins before
                                    // event 58 is queued.
                                    int GetCoins = Mathf.CeilToInt(Convert.ToSingle(GetCoinsNum()) / (Mainload.Fudi_now.Count * (TrueRandom.GetRanom(3) + 2)));
                                    ChangeCoins(-GetCoins);
                                    Mainload.Event_now.Add(new List<string>() { "20", "58|" + YouXiaName + "|null|19@" + CoinNum+"@"+ GetCoins + "|0" });
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        nowData = "D~" + EifendTypeD + "^" + DDD[1] + "^1^0^null^0^null";
                    }
                }
            }
            //税收
            else if (EifendTypeD == "3" || EifendTypeD == "4" || EifendTypeD == "5" || EifendTypeD == "6")
            {
                //郡太守
                if (XianID == -1)
                {
                    int JunMinShu = int.Parse(Mainload.CityData_now[CityID][0][7]);

                    // Types 3 to 6 shrink by five times row 0 field 7: 5000 with field 7 at 800
                    // leaves 1000, while field 7 at 1200 leaves -1000 and the entry is removed.
                    DDD[1] = (int.Parse(DDD[1]) - JunMinShu * 5).ToString();

                    // Field 8 is replaced by YiBaiNumChange_Zheng applied to it with a value of
                    // GetRanom(10) + 10 and false; this happens on every step, including the step
                    // that removes the entry.
                    Mainload.CityData_now[CityID][0][8] = YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][0][8], (TrueRandom.GetRanom(10) + 10).ToString(), false);

                    if (int.Parse(DDD[1]) <= 0)
                    {
                        RemoveEventG(CityID, XianID, EventIndex);
                        nowData = "null";
                    }
                    else
                    {
                        nowData = "D~" + EifendTypeD + "^" + DDD[1] + "^1^0^null^0^null";
                    }
                }
                //县令  小游侠
                else
                {
                    int XianMinShu = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);

                    // The county version uses field 3 for the reduction and field 4 for the
                    // YiBaiNumChange_Zheng update.
                    DDD[1] = (int.Parse(DDD[1]) - XianMinShu * 5).ToString();

                    Mainload.CityData_now[CityID][XianID + 1][4] = YiBaiNumChange_Zheng(Mainload.CityData_now[CityID][XianID + 1][4], (TrueRandom.GetRanom(10) + 10).ToString(), false);

                    if (int.Parse(DDD[1]) <= 0)
                    {
                        RemoveEventG(CityID, XianID, EventIndex);
                        nowData = "null";
                    }
                    else
                    {
                        nowData = "D~" + EifendTypeD + "^" + DDD[1] + "^1^0^null^0^null";
                    }
                }
            }
        }
        return nowData;
    }
    

    /// <summary>
    /// Pays CoinsSelect toward an entry needing CoinsNeed for a city (XianID -1) or county and
    /// returns the matching text. The coins are always taken from the stock first: row 0 field 9
    /// for a city, county field 7 otherwise. A full payment rewards the holder and removes the
    /// entry at EventIndex, while a partial one stores the remainder as a D~EventID entry.
    /// </summary>
    public static string ZhenZaiResult(int CityID, int XianID, int CoinsNeed, int CoinsSelect, int EventID, int EventIndex = -1)
    {
        // Text 270 is returned for a partial payment; a full payment switches it to 271.
        string tip = AllText.Text_JiaoHuJinDu[270][Mainload.SetData[4]];
        if (XianID == -1)
        {
            // Subtracted before the comparison, so the stock drops by CoinsSelect even when it
            // falls short of CoinsNeed.
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - (CoinsSelect)).ToString();
            if (CoinsNeed <= CoinsSelect)
            {
                string MemberID = "null";
                string MemberName = "null";
                // The holder id comes from field 1 when it starts with "-1", else from field 2
                // under the same test.
                if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
                {
                    MemberID = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
                {
                    MemberID = Mainload.CityData_now[CityID][0][2].Split('|')[1];
                }
                if (MemberID != "null")
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MemberID == Mainload.Member_now[i][0])
                        {
                            // Adds 1000 to the second '|' field of the member's field 12 and keeps
                            // the first field as it was.
                            Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) + 1000);
                            MemberName = Mainload.Member_now[i][4].Split('|')[0];
                            break;
                        }
                    }
                    // The tip is shown once a holder id is found, even if no Member_now row
                    // matched it, in which case the name stays "null".
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[249][Mainload.SetData[4]].Replace("@", MemberName) });
                }
                tip = AllText.Text_JiaoHuJinDu[271][Mainload.SetData[4]];
                if (EventIndex >= 0)
                {
                    RemoveEventG(CityID, XianID, EventIndex);
                }
            }
            else
            {
                // CoinsNeed 5000 with CoinsSelect 3000 leaves 2000, stored as
                // "D~EventID^2000^1^0^null^0^null".
                int needMoreCoins = CoinsNeed - (CoinsSelect);
                // EventIndex -1 appends a new entry; an existing index has its entry replaced in
                // place.
                if (EventIndex == -1)
                {
                    if (Mainload.CityData_now[CityID][0][6] == "null")
                    {
                        Mainload.CityData_now[CityID][0][6] = "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[CityID][0][6] = Mainload.CityData_now[CityID][0][6] + "|" + "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                    }
                }
                else if (EventIndex >= 0)
                {
                    // Rebuilds the list, swapping only the entry at EventIndex; an index past the
                    // end leaves every entry as it was.
                    string[] GEventList = Mainload.CityData_now[CityID][0][6].Split('|');
                    string nowString_all = "null";
                    for (int i = 0; i < GEventList.Length; i++)
                    {
                        string nowString = "null";
                        if (i == EventIndex)
                        {
                            nowString = "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                        }
                        else
                        {
                            nowString = GEventList[i];
                        }
                        if (nowString_all == "null")
                        {
                            nowString_all = nowString;
                        }
                        else
                        {
                            nowString_all = nowString_all + "|" + nowString;
                        }
                    }
                    Mainload.CityData_now[CityID][0][6] = nowString_all;
                }
            }
        }
        else
        {
            // The county branch mirrors the city one, using county field 7 for the stock, fields 0
            // and 1 for the holder and field 6 for the list.
            Mainload.CityData_now[CityID][XianID+1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) - (CoinsSelect)).ToString();
            if (CoinsNeed <= CoinsSelect)
            {
                string MemberID = "null";
                string MemberName = "null";
                if (Mainload.CityData_now[CityID][XianID+1][0].Split('|')[0] == "-1")
                {
                    MemberID = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[0] == "-1")
                {
                    MemberID = Mainload.CityData_now[CityID][XianID + 1][1].Split('|')[1];
                }
                if (MemberID != "null")
                {
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (MemberID == Mainload.Member_now[i][0])
                        {
                            Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0]+"|"+(int.Parse(Mainload.Member_now[i][12].Split('|')[1])+1000);
                            MemberName = Mainload.Member_now[i][4].Split('|')[0];
                            break;
                        }
                    }
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[249][Mainload.SetData[4]].Replace("@", MemberName) });
                }
                tip = AllText.Text_JiaoHuJinDu[271][Mainload.SetData[4]];
                if (EventIndex >= 0)
                {
                    RemoveEventG(CityID, XianID, EventIndex);
                }
            }
            else
            {
                int needMoreCoins = CoinsNeed - (CoinsSelect);
                if (EventIndex == -1)
                {
                    if (Mainload.CityData_now[CityID][XianID+1][6] == "null")
                    {
                        Mainload.CityData_now[CityID][XianID+1][6] = "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                    }
                    else
                    {
                        Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                    }
                }
                else if (EventIndex >= 0)
                {
                    string[] GEventList = Mainload.CityData_now[CityID][XianID + 1][6].Split('|');
                    string nowString_all = "null";
                    for (int i = 0; i < GEventList.Length; i++)
                    {
                        string nowString = "null";
                        if (i == EventIndex)
                        {
                            nowString = "D~" + EventID + "^" + needMoreCoins + "^1^0^null^0^null";
                        }
                        else
                        {
                            nowString = GEventList[i];
                        }
                        if (nowString_all == "null")
                        {
                            nowString_all = nowString;
                        }
                        else
                        {
                            nowString_all = nowString_all + "|" + nowString;
                        }
                    }
                    Mainload.CityData_now[CityID][XianID + 1][6] = nowString_all;
                }
            }
        }
        return tip;
    }
}
