/*
 * Static helpers that read and rewrite the shared game state in Mainload. They cover building a
 * fief's tiles, keeping a coin total split across two fields, formatting large numbers, turning
 * money or troops into morale and public-feeling changes, reassigning member roles when a leader
 * dies or takes office, and computing supplies and outputs. Most records are lists of strings, and
 * many fields pack sub-values with '|' and '@'. The methods depend on fixed column positions and
 * on those separators being present. Random values come from TrueRandom.GetRanom.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class FormulaData : MonoBehaviour
{

    /// <summary>
    /// Fills the fief's per-type lists (village, town, lake, forest, open land, mountain and mine)
    /// with one record per grid position. Each record starts with the "x|y" position and, except
    /// for mines, a size.
    /// </summary>
    public static void InitFengdiDX(int FengdiIndex)
    {
        // These are 49 "x|y" points in seven groups of seven, forming a diamond grid. Within a
        // group x falls by 3.2 and y by 1.6, and each new group starts 3.2 further right and 1.6
        // lower.
        List<string> PosList = new List<string>() { "0|9.6", "-3.2|8", "-6.4|6.4", "-9.6|4.8", "-12.8|3.2", "-16|1.6", "-19.2|0", "3.2|8", "0|6.4", "-3.2|4.8", "-6.4|3.2", "-9.6|1.6", "-12.8|0", "-16|-1.6", "6.4|6.4", "3.2|4.8", "0|3.2", "-3.2|1.6", "-6.4|0", "-9.6|-1.6", "-12.8|-3.2", "9.6|4.8", "6.4|3.2", "3.2|1.6", "0|0", "-3.2|-1.6", "-6.4|-3.2", "-9.6|-4.8", "12.8|3.2", "9.6|1.6", "6.4|0", "3.2|-1.6", "0|-3.2", "-3.2|-4.8", "-6.4|-6.4", "16|1.6", "12.8|0", "9.6|-1.6", "6.4|-3.2", "3.2|-4.8", "0|-6.4", "-3.2|-8", "19.2|0", "16|-1.6", "12.8|-3.2", "9.6|-4.8", "6.4|-6.4", "3.2|-8", "0|-9.6" };
        for (int i = 0; i < PosList.Count; i++)
        {
            // RanValue picks the tile kind for every position after the first two. Prop is a side
            // length, and the stored size is Prop * Prop, so a roll of 1 gives Prop 3 and size 9.
            int RanValue = TrueRandom.GetRanom(10);
            int Prop = TrueRandom.GetRanom(3) + 2;
            // The first two positions always become a village and a town, so each fief gets at
            // least one of each whatever the rolls.
            if (i == 0)
            {
                 
                // Village row after position and size: (roll+1)*50, roll+50, roll+5, roll+50.
                Mainload.Cun_now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(),( (TrueRandom.GetRanom(5) + 1) * 50).ToString(),  (TrueRandom.GetRanom(50) + 50).ToString(), (TrueRandom.GetRanom(5) + 5).ToString(),  (TrueRandom.GetRanom(30) + 50).ToString() });
            }
            else if (i == 1)
            {
                  
                // Town row after position and size: (roll+10)*50, roll+50, roll+50, roll+10. The
                // last two ranges come in the opposite order to the village row, so readers of the
                // two lists must index them differently.
                Mainload.Zhen_now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(),( (TrueRandom.GetRanom(10) + 10) * 50).ToString(),  (TrueRandom.GetRanom(50) + 50).ToString(),  (TrueRandom.GetRanom(30) + 50).ToString(),  (TrueRandom.GetRanom(10) + 10).ToString() });
            }
            else if (RanValue == 0)
            {
                
                // Lake, forest, open land and mountain rows share the layout position, size, "0",
                // "0|0", then a WorkNumForDiXing value whose first argument differs by kind.
                // Forest, open land and mountain rows add one extra type-specific field.
                Mainload.Hu_Now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(),  "0", "0|0",WorkNumForDiXing(2, (Prop * Prop)).ToString() });
            }
            else if (RanValue == 1)
            {
              
                Mainload.Sen_Now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(), "0", "0|0", WorkNumForDiXing(6, (Prop * Prop)).ToString(),  (TrueRandom.GetRanom(50) + 50).ToString() });
            }
            else if (RanValue == 2)
            {
                Mainload.Kong_now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(), "0", "0|0", WorkNumForDiXing(5, (Prop * Prop)).ToString(), CreateFeiWoData(0, (Prop * Prop)) });
            }
            else if (RanValue == 3)
            {

                Mainload.Shan_now[FengdiIndex].Add(new List<string>() { PosList[i], (Prop * Prop).ToString(), "0", "0|0", WorkNumForDiXing(1, (Prop * Prop)).ToString(),  LiuMinNum_Shan() });

                // About half the mountains also get a mine record at the same position, stored
                // separately in Kuang_now.
                if (TrueRandom.GetRanom(100) < 50)
                {
                    int KuangIndex = TrueRandom.GetRanom(Mainload.AllKuangdata.Count);
                    // The mine amount is the minimum in AllKuangdata column 1 plus a roll over the
                    // span to column 2. For example, min 100 and max 300 gives 100 +
                    // GetRanom(200). The fifth field is a tenth of the prop value named by column
                    // 3, rounded, so 250 becomes 25.
                    Mainload.Kuang_now[FengdiIndex].Add(new List<string>() { "-1", KuangIndex.ToString(), ( TrueRandom.GetRanom(int.Parse(Mainload.AllKuangdata[KuangIndex][2]) - int.Parse(Mainload.AllKuangdata[KuangIndex][1])) + int.Parse(Mainload.AllKuangdata[KuangIndex][1])).ToString(), "0",  Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[int.Parse(Mainload.AllKuangdata[KuangIndex][3])][0]) / 10f).ToString(),  PosList[i], "0","0" });
                }
            }
            else
            {
                // Every RanValue not handled above becomes a village 70 percent of the time and a
                // town otherwise, using the same row layouts as the first two positions.
                int RanLast = TrueRandom.GetRanom(100);
                if (RanLast < 70)
                {
                    Mainload.Cun_now[FengdiIndex].Add(new List<string>() { PosList[i],( Prop * Prop).ToString(), ((TrueRandom.GetRanom(5) + 1) * 50).ToString(), (TrueRandom.GetRanom(50) + 50).ToString(), (TrueRandom.GetRanom(5) + 5).ToString(),  (TrueRandom.GetRanom(30) + 50).ToString() });
                }
                else
                {
                    Mainload.Zhen_now[FengdiIndex].Add(new List<string>() { PosList[i],(Prop * Prop).ToString(),( (TrueRandom.GetRanom(10) + 10) * 50).ToString(),  (TrueRandom.GetRanom(50) + 50).ToString(), (TrueRandom.GetRanom(30) + 50).ToString(), (TrueRandom.GetRanom(10) + 10).ToString() });
                }
            }

        }
    }

    public static int GetInitFengdiXingFu(int FengdiIndex)
    {
        // The fief's column 1 selects an AllWuChandata row, and that row's first value times 15 is
        // the starting happiness. For example, 4 gives 60.
        return int.Parse(Mainload.AllWuChandata[int.Parse(Mainload.AllFengDiData[FengdiIndex][1])][0]) * 15;
    }

    /// <summary>
    /// Turns the value of supplied items into a per-troop result and also queues the matching tip.
    /// </summary>
    public static int GetRelax_ZiZhuPanJun(List<List<int>> PropZiZhu, int JunNumAll)
    {
        int Val = 0;

        for (int i = 0; i < PropZiZhu.Count; i++)
        {
            // Each entry is (prop index, quantity), and its value is the prop's column 0 times the
            // quantity.
            Val += int.Parse(Mainload.AllPropdata[PropZiZhu[i][0]][0]) * PropZiZhu[i][1];
        }
        // Floors the total value per 100 per troop. Items worth 200 with quantity 50 give 10000,
        // and 10 troops give 10000 / 1000 = 10.
        Val = Mathf.FloorToInt(Val / (JunNumAll * 100.0f));
        if (Val > 0)
        {
            // A positive result shows tip 115 with "@" replaced by the amount. Zero or less shows
            // tip 116 with type "1". The text column is chosen by SetData[4].
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[115][Mainload.SetData[4]].Replace("@", Val.ToString()) });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[116][Mainload.SetData[4]] });
        }

        return Val;

    }

    public static int GetCoinsNum()
    {
        // Coins are kept as CGNum[0] plus a counter in CGNum[2], and ChangeCoins keeps CGNum[0]
        // within about one billion either way. This adds or subtracts a single 1,000,000,000 based
        // only on the counter's sign. For example, 500 with counter 3 returns 1,000,000,500, which
        // stays inside int range.
        int CoinsNum = int.Parse(Mainload.CGNum[0]);
        if (int.Parse(Mainload.CGNum[2]) > 0)
        {
            CoinsNum += 1000000000;
        }
        else if (int.Parse(Mainload.CGNum[2]) < 0)
        {
            CoinsNum -= 1000000000;
        }

        return CoinsNum;
    }

    public static void ChangeCoins(int Num)
    {
        // Adds the amount, then performs at most one carry or borrow between CGNum[0] and the
        // CGNum[2] counter.
        Mainload.CGNum[0] = (int.Parse(Mainload.CGNum[0]) + Num).ToString();

        // Carry: 999,999,000 + 5,000 = 1,000,004,000, which becomes 4,000 with the counter raised
        // by 1.
        if (int.Parse(Mainload.CGNum[0]) > 1000000000)
        {
            Mainload.CGNum[0] = (int.Parse(Mainload.CGNum[0]) - 1000000000).ToString();
            Mainload.CGNum[2] = (int.Parse(Mainload.CGNum[2]) + 1).ToString();
        }
        else if (int.Parse(Mainload.CGNum[0]) <= 0 && int.Parse(Mainload.CGNum[2]) > 0)
        {
            Mainload.CGNum[0] = (int.Parse(Mainload.CGNum[0]) + 1000000000).ToString();
            Mainload.CGNum[2] = (int.Parse(Mainload.CGNum[2]) - 1).ToString();
        }
        else if (int.Parse(Mainload.CGNum[0]) < (-1000000000))
        {
            // A negative overflow with no positive counter pushes the counter further below zero,
            // and GetCoinsNum then subtracts one billion.
            Mainload.CGNum[0] = (int.Parse(Mainload.CGNum[0]) + 1000000000).ToString();
            Mainload.CGNum[2] = (int.Parse(Mainload.CGNum[2]) - 1).ToString();
        }
    }


    //这个可以转换为字符串
    public static string NumShow(long num)
    {
        string NumStr = null;
        // Both unit systems switch at the same points, 100,000,000 and 100,000, so the Chinese and
        // K/M forms cover the same value ranges.
        if (num >= 100000000 || num <= -100000000)
        {
            if (Mainload.SetData[4] == 0)
            {
                // SetData[4] == 0 selects the Chinese units, with 亿 for 100,000,000 and 万 for
                // 10,000. For example, 300,000,000 shows as "3.00亿" and in the other setting as
                // "300.0M".
                NumStr = (num / 100000000.0f).ToString("f2") + "亿";
            }
            else
            {
                NumStr = (num / 1000000.0f).ToString("f1") + "M";
            }
        }
        else if (num >= 100000 || num <= -100000)
        {
            if (Mainload.SetData[4] == 0)
            {
                // 250,000 shows as "25.0万" here and as "250.0K" in the other setting. Because the
                // value goes through float, very large amounts lose low digits before formatting.
                NumStr = (num / 10000.0f).ToString("f1") + "万";
            }
            else
            {
                NumStr = (num / 1000.0f).ToString("f1") + "K";
            }
        }
        else
        {
            // Magnitudes below 100,000 print in full with no unit.
            NumStr = num.ToString();
        }
        return NumStr;
    }

    ///-------------  get 数据

    public static int AddShiQiForMoney(int MoneyNum, int JunNum)
    {
        int Shiqi = 0;
        if (JunNum > 0)
        {
            // One morale point per 20 money per troop, floored. For example, 10,000 money and 50
            // troops give 10. With zero troops the result stays 0 instead of dividing.
            Shiqi = Mathf.FloorToInt(MoneyNum / (JunNum * 20.0f));
        }

        return Shiqi;
    }


    public static int MinYuanChangeForMoney(int MoneyNum, int cityID, int XianID, int ActID)
    {
        int MinYuan = 0;
        // A county uses row XianID+1, column 3, of the city's data. XianID -1 means the city
        // itself, which uses row 0, column 7.
        if (XianID != -1)
        {
            MinYuan = int.Parse(Mainload.CityData_now[cityID][XianID + 1][3]);
        }
        else
        {
            MinYuan = int.Parse(Mainload.CityData_now[cityID][0][7]);
        }
        // Larger MinYuan values and higher ActID values both shrink the change, since the divisor
        // grows by a factor of 2*ActID+1. For example, 5000 money with MinYuan 20 gives 100 at
        // ActID 0 and 33 at ActID 1.
        int MinYuanValue = Mathf.RoundToInt(MoneyNum / ((MinYuan) * 2.5f * (ActID * 2 + 1)));
        if (ActID == 0)
        {
            // Only ActID 0 is further scaled by the city's order effect.
            MinYuanValue = Mathf.RoundToInt(MinYuanValue * FormuAct.ZhengLingCity_Efffect(cityID, XianID, 0));

        }

        return MinYuanValue;
    }



    public static int MinYuanChangeForJunAdd(int AddJunNum, int cityID, int XianID)
    {
        int MinYuan = 0;
        if (XianID != -1)
        {
            MinYuan = int.Parse(Mainload.CityData_now[cityID][XianID + 1][3]);
        }
        else
        {
            MinYuan = int.Parse(Mainload.CityData_now[cityID][0][7]);
        }
        // The same MinYuan lookup as above, with 400 per troop divided by MinYuan. For example, 10
        // troops and MinYuan 20 give 200.
        return Mathf.RoundToInt(AddJunNum * 400.0f / (MinYuan));
    }

    public static void DeadMemberKingChangeShenfen(int MemberIndex)
    {
        // The role code is the second '@' field of the first '|' part of field 9. The members
        // "linked" below are those whose field 2, part 9, holds the dead member's id.
        string ShenFenID = Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1];
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // The role test does not depend on i. Only when the dead member's role is "4" are
            // linked members with field 2, part 4, equal to "1" set to role 2. Then the first
            // second-list entry linked to each such member gets role 2, keeping its own third
            // field.
            if (Mainload.Member_King[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0] && ShenFenID == "4" && Mainload.Member_King[i][2].Split('|')[4] == "1")
            {
                Mainload.Member_King[i][9] = "6@2@0@-1@-1|0";
                for (int k = 0; k < Mainload.Member_King_qu.Count; k++)
                {
                    if (Mainload.Member_King_qu[k][2].Split('|')[9] == Mainload.Member_King[i][0])
                    {
                        Mainload.Member_King_qu[k][18] = "1@2@" + Mainload.Member_King_qu[k][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            // Second-list entries linked to the dead member are reassigned. Under a role "5"
            // leader, role 5 becomes 7 and role 8 becomes 6, and other roles are left alone. Under
            // any other leader every linked entry becomes role 6. In each case the third field is
            // taken from field 2, part 4.
            if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0])
            {
                if (ShenFenID == "5")
                {
                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5")
                    {
                        Mainload.Member_King_qu[i][18] = "1@7@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                    }
                    else if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8")
                    {

                        Mainload.Member_King_qu[i][18] = "1@6@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                    }
                }
                else
                {

                    Mainload.Member_King_qu[i][18] = "1@6@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                }

                //人死了      plotid是164 

                if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "164|2|-2@1@" + Mainload.Member_King_qu[i][0] + "|null|0" });
                }
            }
        }

    }


    //新的大领袖上任，改变所有成员当前的神分

    public static void NewMemberKingChangeShenfen(int MemberIndex)
    {
        for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
        {
            // A "null" role is replaced first so the splits that follow always find the '@'
            // fields.
            if (Mainload.Member_King_qu[i][18] == "null")
            {
                Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
            }
            // Roles 5 to 8 are tied to the previous leader, so they are reset to role 6 before the
            // new links are applied.
            if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "6" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "7" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "8")
            {
                Mainload.Member_King_qu[i][18] = "1@6@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
            }

            // An entry whose field 23 lists the new leader's id among its '|' items gets role 7.
            // Because the linked-member check below runs afterwards, it can still override this.
            foreach (string item in Mainload.Member_King_qu[i][23].Split('|'))
            {
                if (item == Mainload.Member_King[MemberIndex][0])
                {
                    Mainload.Member_King_qu[i][18] = "1@7@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                }
            }

            if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0])
            {
                // Directly linked entries get role 5 when their third field is "0" or "2", and
                // role 8 otherwise. The third field was just rewritten from field 2, part 4, so
                // that sub-value decides. Each such entry also gets a story line, and an event 83
                // is queued when field 2, part 1, is "-1".
                if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "2")
                {
                    Mainload.Member_King_qu[i][18] = "1@5@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                    // The story text is the SetData[4] language column of role text 5, split by
                    // '|' and indexed by field 2, part 4.
                    AddMemberStory(5, -2, i, "90", AllText.Text_AllShenFen[1][5][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Member_King_qu[i][2].Split('|')[4])], "null");
                    if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[i][0] + "|1@1@5@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0" });

                    }
                }
                else
                {
                    Mainload.Member_King_qu[i][18] = "1@8@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0";
                    AddMemberStory(5, -2, i, "90", AllText.Text_AllShenFen[1][8][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Member_King_qu[i][2].Split('|')[4])], "null");
                    if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1")
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "83|0|-2@1@" + Mainload.Member_King_qu[i][0] + "|1@1@8@" + Mainload.Member_King_qu[i][2].Split('|')[4] + "@-1@-1|0" });

                    }
                }
            }
            //新大领袖，随从也改变
            else if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "4")
            {
                // Entries still at role 4 become role 2, with third field 0 for old values "0" or
                // "2" and 1 otherwise.
                if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "2")
                {
                    Mainload.Member_King_qu[i][18] = "1@2@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_King_qu[i][18] = "1@2@1@-1@-1|0";
                }
            }

        }


        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            // Pass over the first list. The member named in the new leader's field 2, part 9, gets
            // "6@6". Any remaining "6@4" is demoted to "6@2". Members linked to the new leader get
            // "6@4" or "6@3", depending on whether field 2, part 4, is "1", and their linked
            // second-list entries follow.
            if (Mainload.Member_King[MemberIndex][2].Split('|')[9] == Mainload.Member_King[i][0])
            {
                Mainload.Member_King[i][9] = "6@6@0@-1@-1|0";
            }
            // The demotion comes before the promotion for the same i, so a member promoted to role
            // 4 in this pass keeps it.
            if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[0] == "6" && Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4")
            {
                Mainload.Member_King[i][9] = "6@2@0@-1@-1|0";
            }
            if (Mainload.Member_King[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0])
            {
                if (Mainload.Member_King[i][2].Split('|')[4] == "1")
                {
                    Mainload.Member_King[i][9] = "6@4@0@-1@-1|0";
                    for (int k = 0; k < Mainload.Member_King_qu.Count; k++)
                    {
                        if (Mainload.Member_King_qu[k][2].Split('|')[9] == Mainload.Member_King[i][0])
                        {
                            Mainload.Member_King_qu[k][18] = "1@4@" + Mainload.Member_King_qu[k][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                        }
                    }
                }
                else
                {
                    Mainload.Member_King[i][9] = "6@3@0@-1@-1|0";
                    for (int k = 0; k < Mainload.Member_King_qu.Count; k++)
                    {
                        if (Mainload.Member_King_qu[k][2].Split('|')[9] == Mainload.Member_King[i][0])
                        {
                            Mainload.Member_King_qu[k][18] = "1@3@" + Mainload.Member_King_qu[k][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                        }
                    }
                }
            }
        }


        // FanWang_Rem runs before the leader's own field 9 is overwritten with role 5.
        FanWang_Rem(MemberIndex);

        Mainload.Member_King[MemberIndex][9] = "6@5@0@-1@-1|0";
        Mainload.Member_King[MemberIndex][15] = "0";
        Mainload.Member_King[MemberIndex][28] = "6";

        FormuAct.XunXingEnd();
        FormuAct.JueWeiGet_ForTeacher(Mainload.Member_King[MemberIndex][29]);
        AddMemberStory(4, -2, MemberIndex, "94", "null", "null");
        // Taking office also ends a tour, grants a title through field 29, adds story 94 and draws
        // 10,000,000 from the treasury.
        CostKing_FromGuoKu(2, 10000000);

    }


    //得到饲料量
    public static int GetFeiLiaoNum(int FeiWoNum)
    {
        //每一个饭堆可以饲料50
        return FeiWoNum * 50;
    }



    //返回的int列表是粮食，肉食，酒列表
    public static List<int> GetWuziNum_Zhan(int JunNum_zhan)
    {
        List<int> WuZiNumList = new List<int>();

        // Wartime needs are 12 times the monthly ones. For example, 10 troops need 120 grain, 60
        // meat and 12 wine.
        WuZiNumList.Add(JunNum_zhan * 12);
        WuZiNumList.Add(Mathf.CeilToInt(JunNum_zhan * 6));
        WuZiNumList.Add(Mathf.CeilToInt(JunNum_zhan * 1.2f));

        return WuZiNumList;
    }

    public static List<int> CostWuZiNum_Month(int JunNum)
    {
        List<int> WuZiNumList = new List<int>();

        // Monthly use is 1, 0.5 and 0.1 per troop, each rounded up. For example, 7 troops use 7, 4
        // and 1.
        WuZiNumList.Add(JunNum);
        WuZiNumList.Add(Mathf.CeilToInt(JunNum * 0.5f));
        WuZiNumList.Add(Mathf.CeilToInt(JunNum * 0.1f));

        return WuZiNumList;
    }

    public static int Coins_AddJunShiQi(int JunNum)
    {

        // 30 coins per troop. For example, 20 troops cost 600.
        int CoinsCost = JunNum * 30;

        return CoinsCost;
    }


    public static void WarZhu_ShijiaKing(int num, int ShowID)
    {
        float value = 0;
        // ShowID 0 scales by 50,000 and ShowID 1 by 5,000. The event chance in percent is value *
        // 60, so 25,000 at ShowID 0 gives 0.5 and a 30 percent chance. Any other ShowID leaves
        // value at 0.
        if (ShowID == 0)
        {
            value = num / 50000.0f;
            if (TrueRandom.GetRanom(100) < value * 60)
            {
                // If the current decision list holds event 85's column 5, the event is resolved at
                // once. Otherwise it is queued.
                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[85][5]))
                {
                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(85, -1, 0, -1, -1, 0, -1, "9@0@0");
                }
                else
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "85|0|null|9@0@0|0" });
                }
            }
        }
        else if (ShowID == 1)
        {
            value = num / 5000.0f;
            if (TrueRandom.GetRanom(100) < value * 60)
            {
                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[85][5]))
                {
                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(85, -1, 0, -1, -1, 0, -1, "9@1@1");
                }
                else
                {
                    Mainload.Event_now.Add(new List<string>() { "20", "85|0|null|9@0@1|0" });
                }
            }
        }
        // The cap applies only after the roll, so the chance uses the uncapped value while the
        // stored change is at most 5.
        if (value > 5)
        {
            value = 5;
        }
        Mainload.ShiJia_king[2] = YiBaiNumChange(Mainload.ShiJia_king[2], value.ToString(), true);
    }

    public static void WarZhu_ShijiaOther(int ShijiaIndex, int num, int ShowID)
    {
        float value = 0;
        if (ShowID == 0)
        {
            // The divisors are ten times smaller than for the ruling house. For example, 2,500 at
            // ShowID 0 gives 0.5, capped at 5, applied to the house's field 3.
            value = num / 5000.0f;
        }
        else if (ShowID == 1)
        {
            value = num / 500.0f;
        }
        if (value > 5)
        {
            value = 5;
        }


        Mainload.ShiJia_Now[ShijiaIndex][3] = YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], value.ToString(), true);
    }

    public static bool KingJunToWar()
    {
        bool isWar = false;
        // One less than the number of families, but never below 2, so with few families the chance
        // is not inflated.
        float familyFactor = Mainload.ShiJia_Now.Count - 1;
        if (familyFactor < 2)
        {
            familyFactor = 2;
        }
        // Percent chance of war. Example: 60000 in the first field and 5 families gives familyFactor 4,
        // (60000-20000)/8000 = 5, so 5 percent. At 20000 or below the value is zero or negative.
        float value = (float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) - 20000) / (2000 * familyFactor);
        if (TrueRandom.GetRanom(100) < value)
        {
            isWar = true;
        }
        return isWar;
    }

    public static void isCityAllBack(int CityID)
    {
        bool isBack = true;
        // The city counts as fully back only if row 0, column 0, and every county's column 5 start
        // with "-1".
        if (Mainload.CityData_now[CityID][0][0].Split('|')[0] != "-1")
        {
            isBack = false;
        }
        for (int i = 1; i < Mainload.CityData_now[CityID].Count; i++)
        {
            if (Mainload.CityData_now[CityID][i][5].Split('|')[0] != "-1")
            {
                isBack = false;
                break;
            }
        }
        if (isBack)
        {
            // Then column 15 is set to "2" and the city is dropped from the attackable list.
            Mainload.CityData_now[CityID][0][15] = "2";
            Mainload.CityID_CanAttack.Remove(CityID);
        }
    }

    public static void CreatNewZhuangTou(int FengdiIndex, int NongZIndex)
    {
        int SexRan = TrueRandom.GetRanom(2);
        //第二智力
        int IQ = 30 + TrueRandom.GetRanom(10);
        //第三是物品

        int WeaponNum = IQ + 10 + TrueRandom.GetRanom(30);

        //第四 种类
        string PeopleType = TrueRandom.GetRanom(AllText.Text_PinXing.Count).ToString();

        //第五个属性
        int ShuXing = 50 + TrueRandom.GetRanom(30);
        //第六个个性
        int GeXing = 40 + TrueRandom.GetRanom(40);

        // The id is "M" plus the shared counter, so the counter is read here and advanced right
        // after to keep ids unique. Field 2 packs name|sex|WeaponNum|PeopleType.
        Mainload.ZhuangTou_now[FengdiIndex][NongZIndex].Add(new List<string>() { "M" + Mainload.IdIndex[0], Create_LiHuiID(3), RandName.GetXing_Name(SexRan.ToString()) + "|" + SexRan.ToString() + "|" + WeaponNum + "|" + PeopleType, IQ.ToString(), ShuXing.ToString(), GeXing.ToString() });

        Mainload.IdIndex[0]++;

    }


    ///传入的农作，种植，动物，作坊亩数
    public static int NongZZhongZhiOut(int OutInit, float FeiWo, int DiZu)
    {
        // FeiWo is a float, so rounding matters here. For example, 10 * 1.5 * 3 gives 45.
        return Mathf.RoundToInt(OutInit * FeiWo * DiZu);

    }
    public static int NongZAniamalOut(int OutInit, int DiZu, int Lv
        )
    {
        // All factors are ints, so the rounding changes nothing. For example, 10 * 2 * 3 gives 60.
        return Mathf.RoundToInt(OutInit * DiZu * Lv);
    }

    public static int NongZZuoFangOut(int OutInit, int DiZu,int Lv
        )
    {
        return Mathf.RoundToInt(OutInit * DiZu * Lv);
    }
}
