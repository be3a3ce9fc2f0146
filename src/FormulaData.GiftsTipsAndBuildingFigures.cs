/*
 * Static helpers that turn the shared Mainload tables into numbers, tips and new rows. The tables
 * are mostly string lists with '|'- or '@'-separated fields. The gift routines add up item prices
 * from Mainload.AllPropdata column 0 times counts and turn the total into a relax value. They then
 * queue localized lines in Mainload.Tip_Show, picking the language with Mainload.SetData[4].
 * EventTip_Show resolves member names across several member tables and returns a "flag|text"
 * string. MemberComeJiHui rolls TrueRandom draws per member to build an attendee list. The
 * remaining methods compute building caps, costs, shop profit and teaching effects, and append a
 * new NongZ row. Every method indexes Mainload lists directly, so those lists must already be
 * loaded and the indexes passed in must be in range.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//公式数据
public partial class FormulaData : MonoBehaviour
{
    public static int CoinsJieNumMax(int shijiaindex)
    {
        // The cap grows by 5000 per unit of FamilyData[2] and is clipped at 100000. For example,
        // "7" gives 35000 and "30" gives 150000, which is clipped to 100000.
        int coinsCap = int.Parse(Mainload.FamilyData[2]) * 5000;
        if (coinsCap > 100000)
            coinsCap = 100000;
        // A negative index forces the cap to 0, but FamilyData[2] is still parsed first, so it
        // must hold an integer even in that case.
        if (shijiaindex < 0)
            coinsCap = 0;
        return coinsCap;
    }
    /// <summary>
    /// Each PropSong entry is read as [prop id, count]. The gift total sets one relax value that is
    /// passed to RelaxChangeShiJia for both members, A with last argument 0 and B with 1. The
    /// returned gains then drive up to two tips.
    /// </summary>
    public static void GetRelax_SongLi(List<List<int>> PropSong,int ShijiaIndex,int MemberIndex_A,int MemberIndex_B)
    {
        float songCoin = 0;
        for (int i = 0; i < PropSong.Count; i++)
        {
            // Price is column 0 of the prop's AllPropdata row, as an integer, multiplied by the
            // count. The sum is kept in a float so the division below is not integer division.
            songCoin += int.Parse(Mainload.AllPropdata[PropSong[i][0]][0]) * PropSong[i][1];
        }
        // 400000 in gift value maps to 1.0, capped at 2. For example, 200000 gives 0.5, and
        // 1000000 gives 2.5, which is clipped to 2.
        float relaxval = (songCoin / 400000);
        if (relaxval > 2)
            relaxval = 2;
        //士女A方
        float gainA = 0;
        float gainB = 0;
        // RelaxChangeShiJia is called even when a member index is negative. Only the tip below is
        // skipped in that case, because the name stays "null".
        gainA = RelaxChangeShiJia(MemberIndex_A, relaxval, ShijiaIndex, 0);
        gainB = RelaxChangeShiJia(MemberIndex_B, relaxval, ShijiaIndex, 1);
        string A_name = "null";
        string B_name = "null";
        // Names are looked up only for ShijiaIndex -2 (Member_King and Member_King_qu) or
        // ShijiaIndex >= 0 (Member_other and Member_Other_qu, indexed by ShijiaIndex). For any
        // other selector the name stays "null", and no tip is shown.
        if (MemberIndex_A >= 0)
        {
            if (ShijiaIndex==-2)
                A_name = Mainload.Member_King[MemberIndex_A][2].Split('|')[0];
            else if(ShijiaIndex>=0)
                A_name = Mainload.Member_other[ShijiaIndex][MemberIndex_A][2].Split('|')[0];
        }
        if (MemberIndex_B >= 0)
        {
            if(ShijiaIndex==-2)
                B_name = Mainload.Member_King_qu[MemberIndex_B][2].Split('|')[0];
            else if(ShijiaIndex>=0)
                B_name = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex_B][2].Split('|')[0];
        }
        if (gainA != 0&& A_name!="null")
        {
            // Template 103 gets the member name for "@" and the gain with two decimals for "$".
            // For example, a gain of 0.5 prints as "0.50".
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", A_name).Replace("$", gainA.ToString("f2")) });
        }
        if(gainB!=0&& B_name != "null")
        {
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", B_name).Replace("$", gainB.ToString("f2")) });
        }
    }
    //事件Tip显示
    public static string EventTip_Show(List<string> EventTipData)
    {
        // The result is "flag|text". Types "0" and "2" pass EventTipData[2] through as text. Any
        // type other than "0", "1" or "2" returns the default "0|null".
        string tip = "0|null";
        if (EventTipData[0] == "0" || EventTipData[0] == "2")
            tip = "0|" + EventTipData[2];
        else if (EventTipData[0] == "1")
        {
            // For type "1", api is the first '|' field of EventTipData[1] split on '@'. api[0]
            // selects the table group (-1, -2, -100 or an index >= 0), api[1] selects list 0 or 1,
            // api[2] is an index hint and api[3] is the member id. req holds the event row
            // (req[0]), a selector (req[1]) and an optional member id (req[2]).
            string[] api = EventTipData[1].Split('|')[0].Split('@');
            string[] req = EventTipData[2].Split('@');
            string API = EventTipData[3];
            // This is the default closing mark appended to most tips. It is replaced when API is
            // "1".
            string gujiastr = "！";
            //key
            string keyshijiaName = "null";
            string keycityName = "null";
            string keyCityFudiName = "null";
            string keynongrenName = "null";
            string keyName = "null";
            // When req[2] is "null", no key member is needed. keyName then stays "null", and the
            // failure test below ignores it.
            if (req[2] != "null")
            {
                keycityName = GetShijiaName(int.Parse(req[1]), false);
                if (req[1] == "-1")
                {
                    // For selector -1, the id is searched in Member_now first (name in column 4),
                    // then in Member_qu (name in column 2). The first match wins.
                    bool finded = false;
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (Mainload.Member_now[i][0] == req[2])
                        {
                            keyName = Mainload.Member_now[i][4].Split('|')[0];
                            finded = true;
                            break;
                        }
                    }
                    if (!finded)
                    {
                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                        {
                            if (Mainload.Member_qu[i][0] == req[2])
                            {
                                keyName = Mainload.Member_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                else if (req[1] == "-2")
                {
                    bool finded = false;
                    for (int i = 0; i < Mainload.Member_King.Count; i++)
                    {
                        if (Mainload.Member_King[i][0] == req[2])
                        {
                            keyName = Mainload.Member_King[i][2].Split('|')[0];
                            finded = true;
                            break;
                        }
                    }
                    if (!finded)
                    {
                        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                        {
                            if (Mainload.Member_King_qu[i][0] == req[2])
                            {
                                keyName = Mainload.Member_King_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                else if (int.Parse(req[1]) >= 0)
                {
                    bool finded = false;
                    // req[1] is reparsed on every access. It must be a valid index into both
                    // Member_other and Member_Other_qu.
                    for (int i = 0; i < Mainload.Member_other[int.Parse(req[1])].Count; i++)
                    {
                        if (Mainload.Member_other[int.Parse(req[1])][i][0] == req[2])
                        {
                            keyName = Mainload.Member_other[int.Parse(req[1])][i][2].Split('|')[0];
                            finded = true;
                            break;
                        }
                    }
                    if (!finded)
                    {
                        for (int i = 0; i < Mainload.Member_Other_qu[int.Parse(req[1])].Count; i++)
                        {
                            if (Mainload.Member_Other_qu[int.Parse(req[1])][i][0] == req[2])
                            {
                                keyName = Mainload.Member_Other_qu[int.Parse(req[1])][i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
            }
            // api[0] is parsed as an integer here for every branch, including -100, so it must
            // always be numeric.
            keyshijiaName = GetShijiaName(int.Parse(api[0]), false);
            if (api[0] == "-1")
            {
                if (api[1] == "0")
                {
                    // Fast path: if the row at the hinted index api[2] carries id api[3], that row
                    // is used without scanning. Otherwise a linear scan finds the first row with
                    // that id. The hint is parsed and indexed before the comparison, so it must be
                    // in range even when it is stale.
                    if (api[3] == Mainload.Member_now[int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_now[int.Parse(api[2])][4].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_now.Count; i++)
                        {
                            if (api[3] == Mainload.Member_now[i][0])
                            {
                                keyCityFudiName = Mainload.Member_now[i][4].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                else if (api[1] == "1")
                {
                    if (api[3] == Mainload.Member_qu[int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_qu[int.Parse(api[2])][2].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                        {
                            if (api[3] == Mainload.Member_qu[i][0])
                            {
                                keyCityFudiName = Mainload.Member_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
            }
            else if (api[0] == "-100")
            {
                // Selector -100 uses only Member_Hanmen and ignores api[1].
                if (api[3] == Mainload.Member_Hanmen[int.Parse(api[2])][0])
                    keyCityFudiName = Mainload.Member_Hanmen[int.Parse(api[2])][2].Split('|')[0];
                else
                {
                    for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
                    {
                        if (api[3] == Mainload.Member_Hanmen[i][0])
                        {
                            keyCityFudiName = Mainload.Member_Hanmen[i][2].Split('|')[0];
                            break;
                        }
                    }
                }
            }
            else if (api[0] == "-2")
            {
                if (api[1] == "0")
                {
                    if (api[3] == Mainload.Member_King[int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_King[int.Parse(api[2])][2].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_King.Count; i++)
                        {
                            if (api[3] == Mainload.Member_King[i][0])
                            {
                                keyCityFudiName = Mainload.Member_King[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                else if (api[1] == "1")
                {
                    if (api[3] == Mainload.Member_King_qu[int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_King_qu[int.Parse(api[2])][2].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                        {
                            if (api[3] == Mainload.Member_King_qu[i][0])
                            {
                                keyCityFudiName = Mainload.Member_King_qu[i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
            }
            else if (int.Parse(api[0]) >= 0)
            {
                if (api[1] == "0")
                {
                    if (api[3] == Mainload.Member_other[int.Parse(api[0])][int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_other[int.Parse(api[0])][int.Parse(api[2])][2].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_other[int.Parse(api[0])].Count; i++)
                        {
                            if (api[3] == Mainload.Member_other[int.Parse(api[0])][i][0])
                            {
                                keyCityFudiName = Mainload.Member_other[int.Parse(api[0])][i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
                else if (api[1] == "1")
                {
                    if (api[3] == Mainload.Member_Other_qu[int.Parse(api[0])][int.Parse(api[2])][0])
                        keyCityFudiName = Mainload.Member_Other_qu[int.Parse(api[0])][int.Parse(api[2])][2].Split('|')[0];
                    else
                    {
                        for (int i = 0; i < Mainload.Member_Other_qu[int.Parse(api[0])].Count; i++)
                        {
                            if (api[3] == Mainload.Member_Other_qu[int.Parse(api[0])][i][0])
                            {
                                keyCityFudiName = Mainload.Member_Other_qu[int.Parse(api[0])][i][2].Split('|')[0];
                                break;
                            }
                        }
                    }
                }
            }
            // The tip falls back to "1|" plus UIA text 306 when the source name was not resolved,
            // or when a required key member (req[2] not "null") was not found.
            if (keyCityFudiName == "null" || (keyName == "null" && req[2] != "null"))
            {
                tip = "1|" + AllText.Text_UIA[306][Mainload.SetData[4]];
            }
            else
            {
                if (API == "1")
                    gujiastr = AllText.Text_UIA[307][Mainload.SetData[4]];
                // Column 7 of the event's AllMemberEventData row picks the template. "0"/"3"
                // embeds the event text, with city, coloured name and "~" removed, into 308 at
                // "^". "1" embeds the raw event text into 309. "2"/"4" appends the event text
                // after 1218 and also strips the coin brackets. "5" uses 325 with no closing mark.
                // Any other value leaves the tip as "0|null". Replace with null removes each
                // match.
                if (Mainload.AllMemberEventData[int.Parse(req[0])][7] == "0"|| Mainload.AllMemberEventData[int.Parse(req[0])][7] == "3")
                    tip = "0|" + AllText.Text_UIA[308][Mainload.SetData[4]].Replace("@", keyshijiaName).Replace("$", keyCityFudiName).Replace("^", AllText.Text_AllMemberEvent[int.Parse(req[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", keycityName).Replace("$", "<color=#31211Dff>" + keyName + "</color>").Replace("~", null)) + gujiastr;
                else if (Mainload.AllMemberEventData[int.Parse(req[0])][7] == "1")
                    tip = "0|" + AllText.Text_UIA[309][Mainload.SetData[4]].Replace("@", keyshijiaName).Replace("$", keyCityFudiName).Replace("^", AllText.Text_AllMemberEvent[int.Parse(req[0])][Mainload.SetData[4]].Split('|')[0]) + gujiastr;
                else if (Mainload.AllMemberEventData[int.Parse(req[0])][7] == "2"|| Mainload.AllMemberEventData[int.Parse(req[0])][7] == "4")
                    tip = "0|" + AllText.Text_UIA[1218][Mainload.SetData[4]].Replace("@", keyshijiaName).Replace("$", keyCityFudiName) + AllText.Text_AllMemberEvent[int.Parse(req[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", keycityName).Replace("$", "<color=#31211Dff>" + keyName + "</color>").Replace("~", null).Replace("（铜钱~）", null).Replace("(Coin ×~)", null) + gujiastr;
                else if (Mainload.AllMemberEventData[int.Parse(req[0])][7] == "5")
                    tip = "0|" + AllText.Text_UIA[325][Mainload.SetData[4]].Replace("@", keyshijiaName).Replace("$", keyCityFudiName).Replace("^", AllText.Text_AllMemberEvent[int.Parse(req[0])][Mainload.SetData[4]].Split('|')[0].Replace("@", keycityName).Replace("$", "<color=#31211Dff>" + keyName + "</color>"));
            }
        }
        return tip;
    }
    //计算会场选举的人数(士绅级别:0伪竖,1竖,2副监,3监,4上副,5中副,6下副,7帝王)
    public static List<List<int>> MemberComeJiHui(int JiHuiID,int PropPrice,List<int> ShjiaIndex_Selected,int XiQuIndex)
    {
        // Each entry is [selector, list, row]. List 0 means Member_now or Member_other, and list 1
        // means Member_qu or Member_Other_qu. rin.Count is shared across all selected groups, so
        // members added earlier lower the chances of everyone checked later.
        List<List<int>> rin = new List<List<int>>();
        // Columns 1 and 2 of the event row are percent thresholds. Field 4 of a member's info
        // string decides which one applies: "1" uses getInt, "0" uses noInt. A member with any
        // other value in that field never passes the first test.
        int getInt = int.Parse(Mainload.AllJiHuidata[JiHuiID][1]);
        int noInt = int.Parse(Mainload.AllJiHuidata[JiHuiID][2]);
        int xiquAddnum = 0;
        // Only event 3 reads the XiQuHave_Now row at XiQuIndex. For every other event, that index
        // is not used.
        if (JiHuiID == 3)
            xiquAddnum = int.Parse(Mainload.XiQuHave_Now[XiQuIndex][2]);
        for (int i = 0; i < ShjiaIndex_Selected.Count; i++)
        {
            //世纪为-1以上
            if (ShjiaIndex_Selected[i]==-1)
            {
                // For selector -1, the gift bonus is PropPrice/1000, capped at 50. The
                // second-stage chance is bonus + 50 + xiquAddnum − 5 per member already added. For
                // example, PropPrice 20000 with three members already in gives 20 + 50 − 15 = 55,
                // and GetRanom(100) must be below it.
                float JiHui_LiWu = PropPrice / 1000f;
                if (JiHui_LiWu > 50)
                    JiHui_LiWu = 50;
                for (int j = 0; j < Mainload.Member_now.Count; j++)
                {
                    if ((Mainload.Member_now[j][4].Split('|')[4] == "0"&&TrueRandom.GetRanom(100)<noInt)||(Mainload.Member_now[j][4].Split('|')[4] == "1" && TrueRandom.GetRanom(100) < getInt))
                    {
                        // Member_now rows also need column 6 >= OldFenjie[0] and column 15 equal
                        // to "0". These are checked before the random draw, so members who fail
                        // them consume no draw here.
                        if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[j][15] == "0" && TrueRandom.GetRanom(100) < (JiHui_LiWu + 50+xiquAddnum - (rin.Count * 5)))
                            rin.Add(new List<int> { -1,0,j});//添加士女人员
                    }
                }
                for (int j = 0; j < Mainload.Member_qu.Count; j++)
                {
                    if ((Mainload.Member_qu[j][2].Split('|')[4] == "0" && TrueRandom.GetRanom(100) < noInt) || (Mainload.Member_qu[j][2].Split('|')[4] == "1" && TrueRandom.GetRanom(100) < getInt))
                    {
                        // For Member_qu, the draw comes before the column 11 check, so a draw is
                        // taken even for rows that the "0" test then rejects.
                        if (TrueRandom.GetRanom(100) < (JiHui_LiWu + 50+xiquAddnum - (rin.Count * 5)) && Mainload.Member_qu[j][11] == "0")
                            rin.Add(new List<int> { -1, 1, j });//添加士女人员
                    }
                }
            }
            //士家添加成员
            else if (ShjiaIndex_Selected[i]>=0)
            {
                // For a group index >= 0, the group weight (ShiJia_Now column 3), a gift bonus of
                // PropPrice/10000 capped at 10, the member's own value and 0.3 × xiquAddnum are
                // added together. Any other selector, such as -2, adds nobody.
                float shijiaQuanZ = float.Parse(Mainload.ShiJia_Now[ShjiaIndex_Selected[i]][3]);
                float JiHui_LiWu = PropPrice / 10000f;
                if (JiHui_LiWu > 10)
                    JiHui_LiWu = 10;
                for (int j=0;j<Mainload.Member_other[ShjiaIndex_Selected[i]].Count;j++)
                {
                    if ((Mainload.Member_other[ShjiaIndex_Selected[i]][j][2].Split('|')[4] == "0" && TrueRandom.GetRanom(100) < noInt) || (Mainload.Member_other[ShjiaIndex_Selected[i]][j][2].Split('|')[4] == "1" && TrueRandom.GetRanom(100) < getInt))
                    {
                        // Member_other rows need column 3 >= OldFenjie[1] and column 16 equal to
                        // "0". Member_Other_qu rows use column 9 for the "0" check and column 12
                        // as the member value.
                        if (int.Parse(Mainload.Member_other[ShjiaIndex_Selected[i]][j][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShjiaIndex_Selected[i]][j][16] == "0")
                        {
                            // The crowd penalty starts only after two members are in the list,
                            // then grows by 25 per member. For example, a bonus of 5, weight 20,
                            // member value 10 and three members already in gives 5 + 20 + 10 − 25
                            // = 10.
                            int rinshu = (rin.Count - 2) * 25;
                            if (rinshu < 0)
                                rinshu = 0;
                            //渐缩小
                            if (TrueRandom.GetRanom(100) < (JiHui_LiWu+ shijiaQuanZ+ float.Parse(Mainload.Member_other[ShjiaIndex_Selected[i]][j][15])+xiquAddnum*0.3f - rinshu))
                                rin.Add(new List<int> { ShjiaIndex_Selected[i], 0, j });//添加士家人员
                        }
                    }
                }
                for (int j = 0; j < Mainload.Member_Other_qu[ShjiaIndex_Selected[i]].Count; j++)
                {
                    if ((Mainload.Member_Other_qu[ShjiaIndex_Selected[i]][j][2].Split('|')[4] == "0" && TrueRandom.GetRanom(100) < noInt) || (Mainload.Member_Other_qu[ShjiaIndex_Selected[i]][j][2].Split('|')[4] == "1" && TrueRandom.GetRanom(100) < getInt))
                    {
                        int rinshu = (rin.Count - 2) * 25;
                        if (rinshu < 0)
                            rinshu = 0;
                        if (TrueRandom.GetRanom(100) < (JiHui_LiWu + shijiaQuanZ + float.Parse(Mainload.Member_Other_qu[ShjiaIndex_Selected[i]][j][12]) + xiquAddnum * 0.3f - rinshu) && Mainload.Member_Other_qu[ShjiaIndex_Selected[i]][j][9] == "0")
                            rin.Add(new List<int> { ShjiaIndex_Selected[i], 1, j });//添加士家人员
                    }
                }
            }
        }
        return rin; 
    }
    //会场权重影响
    public static float AddShijiaRelax_JiHui(int PropPrice)
    {
        // One million in gift value maps to 1.0, capped at 0.2, so the cap is reached at 200000.
        // For example, 150000 gives 0.15.
        float AddRelax = PropPrice / 1000000f;
        if (AddRelax > 0.2f)
            AddRelax = 0.2f;
        return AddRelax;
    }
    //厅医治疗消耗
    public static int CostForDoctor(int YiShuLv)
    {
        return YiShuLv * 1000;
    }
    public static void TaskOrder_AddNum(int TaskId,int AddNum = 1)
    {
        // Progress is counted only while Guide_order equals 10000. At any other value the call
        // does nothing.
        if(Mainload.Guide_order==10000)
        {
            int shownTaskCount = 0;
            // Only the first min(Count, TaskOrderShowNum) tasks are searched. A matching task
            // further down the list is not advanced.
            if (Mainload.TaskOrderData_Now.Count > Mainload.TaskOrderShowNum)
                shownTaskCount = Mainload.TaskOrderShowNum;
            else
                shownTaskCount = Mainload.TaskOrderData_Now.Count;
            for (int i = 0; i < shownTaskCount; i++)
            {
                // Column 0 holds the task id and column 1 its progress. Only the first match is
                // increased, by AddNum (1 by default).
                if (TaskId == Mainload.TaskOrderData_Now[i][0])
                {
                    Mainload.TaskOrderData_Now[i][1] = Mainload.TaskOrderData_Now[i][1] + AddNum;
                    break;
                }
            }
        }
    }
    //使用送礼公式
    public static void PropGiveToMember(List<List<int>> PropGive, int MemberClass, int MemberIndex)
    {
        int AddRelax = 0;
        float Gold = 0;
        string Username = "null";
        float huabi = 0;
        // MemberClass 0 reads Member_now column 6, and class 1 reads Member_qu column 5. The gain
        // falls with the square of this value.
        if (MemberClass == 0)
            huabi = float.Parse(Mainload.Member_now[MemberIndex][6]);
        else if(MemberClass==1)
            huabi = float.Parse(Mainload.Member_qu[MemberIndex][5]);
        for (int i = 0; i < PropGive.Count; i++)
        {
            Gold += int.Parse(Mainload.AllPropdata[PropGive[i][0]][0]) * PropGive[i][1];
        }
        // The gain is floor(gift value / value²). For example, gifts worth 5000 to a member whose
        // value is 10 give floor(5000 / 100) = 50.
        AddRelax = Mathf.FloorToInt(Gold / (huabi * huabi));
        if (MemberClass == 0)
        {
            // The gain is merged into Member_now column 11 (or Member_qu column 10) through
            // YiBaiNumChange with false as its last argument. The name comes from the first '|'
            // field of the info string.
            Mainload.Member_now[MemberIndex][11] = YiBaiNumChange(Mainload.Member_now[MemberIndex][11], AddRelax.ToString(), false);
            Username = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][10] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], AddRelax.ToString(), false);
            Username = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
        }
        // The tip is queued only for a positive gain, so a result of 0 updates the member
        // silently.
        if (AddRelax > 0)
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[73][Mainload.SetData[4]].Replace("@", Username).Replace("$", AddRelax.ToString()) });
    }
    //计算所有科考人数
    public static int GetCanKejuNumMax()
    {
        // Reads the same FamilyData[2] value that scales CoinsJieNumMax.
        return int.Parse(Mainload.FamilyData[2]);
    }
    //科举时消耗的钱
    public static int CostCoinsForKeju(int memberNum,int kejuID)
    {
        // Cost is linear: the member count times column 5 of the exam row.
        return memberNum * int.Parse(Mainload.All_KeJuData[kejuID][5]);
    }
    //迁移到科举省份的声望
    public static int ShengWangForLv(int Lv)
    {
        return Lv *20;
    }
    //至少需要向东建筑数量
    public static int NeedXiangNum_Bai(int LingYanNum)
    {
        // Two are needed for each started block of ten. For example, 0 gives 0, 10 gives 2 and 11
        // gives 4.
        return Mathf.CeilToInt(LingYanNum / 10f)*2;
    }
    //可以建造的岭户数量
    public static int LingYanBuild(int Lv)
    {
        return Lv * 10;
    }
    //创建左右郡农庄
    public static void CreatNewNongZOutFengdi(int ShijiaIndex,int CityID,int XianID)
    {
        // mianji is a side length of 2 plus GetRanom(3). The stored area is its square, and
        // fertility data is generated for that many cells at level 1.
        int mianji = TrueRandom.GetRanom(3) + 2;
        string feiwostr = CreateFeiWoData(1, mianji * mianji);
        string isME = "0";
        // When FamilyData[0] equals "CityID|XianID", the row is marked as its own (isME "1"). It
        // is then forced to side 2 (area 4), and its fertility data is regenerated at level 0.
        if (Mainload.FamilyData[0] == CityID.ToString() + "|" + XianID.ToString())
        {
            isME = "1";
            mianji = 2;
            feiwostr = CreateFeiWoData(0, mianji * mianji);
        }
        // The new row is appended to NongZ_now[0] with 27 fields. Field 7 starts at "0". Field 10
        // is 20 plus GetRanom(30). Field 17 is the current Time_now[0], and field 25 is one less.
        // Field 24 is a "0|0|0" counter triple that the loop below increments.
        Mainload.NongZ_now[0].Add(new List<string>
        {
            ShijiaIndex.ToString(),"null", feiwostr, "1",CityID.ToString() + "|" + XianID.ToString(),(mianji * mianji).ToString(),RandName.GetNongZName(),"0",isME,"null", (TrueRandom.GetRanom(30) + 20).ToString(),"0","0","0",
            "null","null","null",Mainload.Time_now[0].ToString(),"null","null" ,"null","null","null","null","0|0|0",(Mainload.Time_now[0]-1).ToString(),"5|3|2"
        });
        // An empty list is appended to ZhuangTou_now[0] at the same time, so both lists share the
        // new row's index.
        Mainload.ZhuangTou_now[0].Add(new List<List<string>>());
        //归属自己
        if (Mainload.FamilyData[0] == CityID.ToString() + "|" + XianID.ToString())
        {
            // For an owned row, the default building list is saved under the new row's index. Each
            // building is then registered through BuildZ_AddData_NewNongZ in list order.
            List<List<string>> BuildC = InitBuildData.BuildDataNongZ();
            SaveData.SaveBuild_NongZOutFendi_Addlater(BuildC, "0",(Mainload.NongZ_now[0].Count-1).ToString());
            for (int i = 0; i < BuildC.Count; i++)
                BuildZ_AddData_NewNongZ(BuildC, 0, Mainload.NongZ_now[0].Count - 1, i);
        }
        // Field 7 of the new row sets the number of passes. Each pass takes a GetRanom(10) draw:
        // 0–6 adds one to the first counter of field 24, 7–8 to the second and 9 to the third.
        for (int i = 0; i < (int.Parse(Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][7])) ; i++)
        {
            int sendCont = TrueRandom.GetRanom(10);
            if (sendCont >= 0 && sendCont <= 6)
                Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24] = (int.Parse(Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[0]) + 1) + "|" + Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[1] + "|" + Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[2];
            else if (sendCont >= 7 && sendCont <= 8)
                Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24] = Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[0] + "|" + (int.Parse(Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[1]) + 1) + "|" + Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[2];
            else if (sendCont == 9)
                Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24] = Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[0] + "|" + Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[1] + "|" + (int.Parse(Mainload.NongZ_now[0][Mainload.NongZ_now[0].Count - 1][24].Split('|')[2]) + 1);
        }
    }
    //创建农庄肥沃度数据
    public static string CreateFeiWoData(int lv,int MianJI)
    {
        // The string always has 25 '|'-separated values. Slot 0 is GetRanom(lv*3)+1, slots 1 to
        // MianJI−1 use GetRanom(lv*5)+1, and all later slots are "0". For example, MianJI 4 gives
        // four random values followed by 21 zeros. Slot 0 is filled whatever MianJI is, and any
        // MianJI above 25 is cut at 25.
        string shuju_NZ = null;
        for (int i = 0; i < 25; i++)
        {
            if (i == 0)
                shuju_NZ = (TrueRandom.GetRanom(lv * 3) + 1).ToString();
            else if (i < MianJI)
                shuju_NZ = shuju_NZ + "|" + (TrueRandom.GetRanom(lv * 5) + 1).ToString();
            else
                shuju_NZ = shuju_NZ + "|0";
        }
        return shuju_NZ;
    }

    //升级建筑花费
    public static int UpBuildCost(int BuildClassID,int Lv)
    {
        // Cost is linear in level: column 2 of the building type times Lv.
        return int.Parse(Mainload.AllBuilddata[BuildClassID][2]) * Lv;
    }
    //计算店铺利润
    public static int GetShopLiRun(int IndexA, int IndexB)
    {
        float fudiGuanlin = 0;
        for(int i=0;i<Mainload.Fudi_now.Count;i++)
        {
            // Column 8 is summed over all Fudi_now rows. Every 200 of the total adds 100%, capped
            // at 100%.
            fudiGuanlin += float.Parse(Mainload.Fudi_now[i][8]);
        }
        //每200关林和平加成100%
        float HeP = fudiGuanlin / 200f;
        if (HeP > 1)
            HeP = 1;

        //综合金融和人任资源增值（都是x/200）
        float JinRongRenRen = float.Parse(Mainload.ShangHui_now[IndexA][3]) / 200f;
        // Profit = round((10 + field 2 + field 3) × (1 + HeP + bonus) × (150 + city value / 5) ×
        // type multiplier) − field 3 × field 8. For example, fields 5 and 5, HeP 0.5, bonus 0.25,
        // city value 100 and multiplier 2 give round(20 × 1.75 × 170 × 2) = 11900. With field 8 =
        // 3 this becomes 11900 − 15 = 11885.
        return Mathf.RoundToInt((10+ float.Parse(Mainload.BuildInto_s[IndexB][2])+ float.Parse(Mainload.BuildInto_s[IndexB][3])) * (1f + HeP + JinRongRenRen) * (150 + float.Parse(Mainload.CityData_now[IndexA][0][10]) / 5) * int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_s[IndexB][1])][3].Split('|')[1])) - int.Parse(Mainload.BuildInto_s[IndexB][3])*int.Parse(Mainload.BuildInto_s[IndexB][8]);
    }
    //不同建筑不同等级员工上限
    public static int GetShopManNumMax(int BuildClassID,int Lv)
    {
        // Uses '|' field 0 of the same column 3 whose field 1 is the profit multiplier above,
        // times Lv.
        return int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[0]) * Lv;
    }
    //计算住宅增加诸侯居住数量
    public static List<int> ZhuZhaiAddJK_XQ(int LifeLv)
    {
        List<int> rint = new List<int>();
        // Returns [ceil(LifeLv/2), LifeLv]. For example, 5 gives [3, 5] and 0 gives [0, 0].
        rint.Add(Mathf.CeilToInt(LifeLv * 0.5f));
        rint.Add(LifeLv);
        return rint;
    }
    //计算住宅增加的诸侯上限
    public static int ZhuZhai_SHPZ(int Bindex)
    {
        float Locked = float.Parse(Mainload.BuildInto_m[Bindex][3]);
        int DifLv = int.Parse(Mainload.BuildInto_m[Bindex][4]);
        // The type's column 8 base, plus one per full 10 of column 3, plus the column 4 level. For
        // example, 4 + floor(37/10) + 2 = 9.
        return int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[Bindex][1])][8]) + Mathf.FloorToInt(Locked / 10f) + DifLv;
    }
    //计算库房的存货上限
    public static int CunNum_KuFang(int BuildClassID, int Lv)
    {
        // Both storage caps scale a per-type '|' field of column 7 by Lv. This one uses field 19,
        // and the horse cap below uses field 20.
        return int.Parse(Mainload.AllBuilddata[BuildClassID][7].Split('|')[19]) * Lv;
    }
    //计算厩舍的容马上限
    public static int MaNum_HorseRoom(int buildClassID, int Lv)
    {
        return int.Parse(Mainload.AllBuilddata[buildClassID][7].Split('|')[20]) * Lv;
    }
    //计算私塾授课牌子上限和学生数(一个牌子五个)
    public static List<int> SiShuTSnum(int BIndex)
    {
        int TKNum = int.Parse(Mainload.BuildInto_m[BIndex][2]);
        // One board covers five students, rounded up. For example, 12 gives 3 boards, and the
        // student cap equals the raw count of 12.
        int TS = Mathf.CeilToInt(TKNum / 5f);
        int Xueshengmax = TKNum;
        int nowXS = 0;
        int nowTS = 0;
        // Students are MenKe_Now rows whose column 9 field 1 equals this building's id (column 0).
        // Teachers are Member_now rows whose column 3 field 2 equals it. The result is [boards,
        // cap, students, teachers].
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            if (Mainload.BuildInto_m[BIndex][0] == Mainload.MenKe_Now[i][9].Split('|')[1])
                nowXS++;
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (Mainload.BuildInto_m[BIndex][0] == Mainload.Member_now[i][3].Split('|')[2])
                nowTS++;
        }
        return new List<int> { TS, Xueshengmax, nowXS, nowTS };
    }
    //授课增加大学士属性
    //class0 enbu,class1 shu
    public static void SchoolOutMenke(int Menkeindex,int SchoolClass)
    {
        // menkeID is the building id taken from the MenKe_Now row, the same field SiShuTSnum
        // matches on. Only Member_now rows linked to that building with column 6 below
        // OldFenjie[1] are changed.
        string menkeID = Mainload.MenKe_Now[Menkeindex][9].Split('|')[1];
        if (SchoolClass == 0)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (int.Parse(Mainload.Member_now[i][6]) < Mainload.OldFenjie[1])
                {
                    if (Mainload.Member_now[i][3].Split('|')[2] == menkeID)
                    {
                        // Each changed field drops by the MenKe_Now value divided by
                        // TeacherAddData. For example, 50 − 20/10 = 48. Class 0 lowers fields 2, 4
                        // and 5 of column 32, using MenKe columns 4, 6 and 7, and keeps field 3.
                        float soudu = float.Parse(Mainload.Member_now[i][32].Split('|')[2]) - float.Parse(Mainload.MenKe_Now[Menkeindex][4]) / Mainload.TeacherAddData;
                        string jinkuai = Mainload.Member_now[i][32].Split('|')[3];
                        float angli = float.Parse(Mainload.Member_now[i][32].Split('|')[4]) - float.Parse(Mainload.MenKe_Now[Menkeindex][6]) / Mainload.TeacherAddData;
                        float yigui = float.Parse(Mainload.Member_now[i][32].Split('|')[5]) - float.Parse(Mainload.MenKe_Now[Menkeindex][7]) / Mainload.TeacherAddData;
                        Mainload.Member_now[i][32] = Mainload.Member_now[i][32].Split('|')[0]+ "|"+ Mainload.Member_now[i][32].Split('|')[1] + "|" + soudu.ToString() + "|" + jinkuai + "|" + angli.ToString() + "|" + yigui.ToString();
                    }
                }
            }
        }
        else if (SchoolClass == 1)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (int.Parse(Mainload.Member_now[i][6]) < Mainload.OldFenjie[1])
                {
                    if (Mainload.Member_now[i][3].Split('|')[2] == menkeID)
                    {
                        // Class 1 lowers only field 3 by MenKe column 5 / TeacherAddData. Fields
                        // 0–2, 4 and 5 are rebuilt unchanged, so column 32 keeps exactly six
                        // fields.
                        string yuhun = Mainload.Member_now[i][32].Split('|')[2];
                        float daodi = float.Parse(Mainload.Member_now[i][32].Split('|')[3]) - float.Parse(Mainload.MenKe_Now[Menkeindex][5]) / Mainload.TeacherAddData;
                        string haoxue = Mainload.Member_now[i][32].Split('|')[4];
                        string weida = Mainload.Member_now[i][32].Split('|')[5];
                        Mainload.Member_now[i][32] = Mainload.Member_now[i][32].Split('|')[0] + "|" + Mainload.Member_now[i][32].Split('|')[1] + "|" + yuhun + "|" + daodi.ToString() + "|" + haoxue + "|" + weida;
                    }
                }
            }
        }
    }
}
