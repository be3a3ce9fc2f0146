/*
 * Resolves a family member's errand (bookkeeping, street trading, selling) or a case plea, and
 * returns an outcome for the caller to show. Each method takes a member class (0 reads
 * Mainload.Member_now, 1 reads Mainload.Member_qu, 2 reads Mainload.MenKe_Now) and a row index. It
 * charges stamina from Mainload.TiliCost[Mainload.TiliCostIndex], makes TrueRandom rolls against
 * stats parsed from string fields, and then writes the stat, coin, tip or event changes back into
 * the shared Mainload tables. Every method sets Mainload.isTimeGoDay before it returns. The string
 * methods return "code@a@b@c@d|text", or "null|text" when there is no follow-up action.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Linq;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Bookkeeping errand. WorkData is a '|' separated string whose second field is the coin
    /// reward, so "x|300" pays 300. The worker's skill field (9, 8 or 6 by class) sets the failure
    /// chance and is also the stat that can grow. On failure the method returns code 4. On success
    /// it grants coins and queues a tip, and the result stays the default "null|" string.
    /// </summary>
    public static string ZhangFang_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)//掌
    {
        // Default result for success or for an unmatched class. The text column comes from
        // Mainload.SetData[4], as it does everywhere in these methods.
        string TalkBack_S = "null|" + AllText.Text_JiaoHuJinDu[70][Mainload.SetData[4]];
        // Skill gain for this errand: 0.01 when the roll is below 40, otherwise 0. The reward
        // paths add it to the skill field even when it is 0, and the tip shows it with two
        // decimals as "$".
        float Yibaicost = 0;
        if(TrueRandom.GetRanom(100) < 40)
        {
            Yibaicost = 0.01f;
        }
        if (MemberClass_Worker == 0)
        {
            // Stamina is charged before the outcome roll, so it is spent whether the errand
            // succeeds or fails.
            Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Failure threshold is 50 minus the skill field. A skill of 30 gives a threshold of
            // 20, so rolls 0 to 19 fail, and higher skill makes failure rarer.
            if (TrueRandom.GetRanom(100) < 50 - float.Parse(Mainload.Member_now[MemberIndex_Worker][9]))
            {
                // Failure result with code 4. The four numeric slots are all 0, no coins are
                // granted and the skill does not grow.
                TalkBack_S = "4@0@0@0@0|" + AllText.Text_JiaoHuJinDu[71][Mainload.SetData[4]];
            }
            else 
            {
                if(TrueRandom.GetRanom(100) < 0)
                {
                    if(Mainload.Member_now[MemberIndex_Worker][5] == "0" || Mainload.Member_now[MemberIndex_Worker][5] == "7" || Mainload.Member_now[MemberIndex_Worker][5] == "8" ||
                        Mainload.Member_now[MemberIndex_Worker][5] == "10" || Mainload.Member_now[MemberIndex_Worker][5] == "11" || Mainload.Member_now[MemberIndex_Worker][5] == "12" ||
                        Mainload.Member_now[MemberIndex_Worker][5] == "13" || Mainload.Member_now[MemberIndex_Worker][5] == "14")
                    {
                        int ShanshiO = (TrueRandom.GetRanom(5) + 2) * 100;
                        TalkBack_S = "5@0@0@0@" + ShanshiO.ToString() + "|" + AllText.Text_JiaoHuJinDu[72][Mainload.SetData[4]];
                    }
                    else
                    {
                        Mainload.Member_now[MemberIndex_Worker][9] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][9]) + Yibaicost).ToString();
                        FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });//掌方工作，获得@铜钱
                    }
                }
                else
                {
                    // Reward path: add the skill gain, credit WorkData's coin amount, and queue a
                    // type "0" tip with "@" replaced by the coins and "$" by the gain.
                    Mainload.Member_now[MemberIndex_Worker][9] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][9]) + Yibaicost).ToString();
                    FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
                }
            }    
        }
        else if (MemberClass_Worker == 1)
        {
            // Class 1 follows the same flow as class 0, but in Member_qu stamina is field 20 and
            // skill is field 8.
            Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            if (TrueRandom.GetRanom(100) < 50 - float.Parse(Mainload.Member_qu[MemberIndex_Worker][8]))
            {
                TalkBack_S = "4@0@0@0@0|" + AllText.Text_JiaoHuJinDu[71][Mainload.SetData[4]];
            }
            else 
            {
                if(TrueRandom.GetRanom(100) < 0)
                {
                    if(Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "0" || Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "7" || Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "8" || 
                        Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "10" || Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "11" || Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "12" || 
                        Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "13" || Mainload.Member_qu[MemberIndex_Worker][2].Split('|')[8] == "14")
                    {
                        int ShanshiO = (TrueRandom.GetRanom(5) + 2) * 100;
                        TalkBack_S = "5@0@0@0@" + ShanshiO.ToString() + "|" + AllText.Text_JiaoHuJinDu[72][Mainload.SetData[4]];
                    }
                    else
                    {
                        Mainload.Member_qu[MemberIndex_Worker][8] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][8]) + Yibaicost).ToString();
                        FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
                    }
                }
                else
                {
                    Mainload.Member_qu[MemberIndex_Worker][8] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][8]) + Yibaicost).ToString();
                    FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
                }   
            }
        }
        else if (MemberClass_Worker == 2)
        {
            // Class 2 (MenKe_Now) uses stamina field 19 and skill field 6. It has no inner
            // sub-branch: if the difficulty roll passes, coins are paid directly.
            Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            if (TrueRandom.GetRanom(100) < 50 - float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][6]))//难度判定
            {
                TalkBack_S = "4@0@0@0@0|" + AllText.Text_JiaoHuJinDu[71][Mainload.SetData[4]];
            }
            else//授予铜钱
            {
                Mainload.MenKe_Now[MemberIndex_Worker][6] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][6]) + Yibaicost).ToString();
                FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
            }    
        }
        // Set on every path, including failure and unmatched classes.
        Mainload.isTimeGoDay = true;
        return TalkBack_S;
    }

    /// <summary>
    /// Street-trading errand. It has no failure roll: any matched class pays stamina, gains 0 or
    /// 0.01 in field 10 (class 0), 9 (class 1) or 7 (class 2), and receives WorkData's second field
    /// in coins, announced by tip text 79.
    /// </summary>
    public static string JieTouMaiYi_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)//接
    {
        // Always returned as given, because this method has no branch that changes the result.
        string TalkBack_S = "null|" + AllText.Text_JiaoHuJinDu[463][Mainload.SetData[4]];
        float Yibaicost = 0;
        if (TrueRandom.GetRanom(100) < 40)
        {
            Yibaicost = 0.01f;
        }
        if (MemberClass_Worker == 0)
        {
            Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_now[MemberIndex_Worker][10] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][10]) + Yibaicost).ToString();
            FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
        }
        else if (MemberClass_Worker == 1)
        {
            Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_qu[MemberIndex_Worker][9] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][9]) + Yibaicost).ToString();
            FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
        }
        else if (MemberClass_Worker == 2)
        {
            Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.MenKe_Now[MemberIndex_Worker][7] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][7]) + Yibaicost).ToString();
            FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
        }
        Mainload.isTimeGoDay = true;
        return TalkBack_S;
    }
    /// <summary>
    /// Selling errand. It picks a random clan and a random member of that clan, then may turn the
    /// errand into a clan contact (codes 6 or 0) instead of paying coins. Class 2 can be hurt
    /// instead. Clan index and member index are carried in slots two and four of the result.
    /// </summary>
    public static string MaiYi_Work(int MemberClass_Worker, int MemberIndex_Worker, string WorkData)//卖
    {
        string TalkBack_S = "null|" + AllText.Text_JiaoHuJinDu[73][Mainload.SetData[4]];
        float Yibaicost = 0;
        if (TrueRandom.GetRanom(100) < 40)
        {
            // The selling errand's skill gain is larger: 0.05 instead of 0.01, with the same
            // below-40 roll.
            Yibaicost = 0.05f;
        }
        if (MemberClass_Worker == 0)
        {
            Mainload.Member_now[MemberIndex_Worker][30] = (int.Parse(Mainload.Member_now[MemberIndex_Worker][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Class 0's second contact check reads field 10 as a float skill and field 20 as an
            // int.
            float ZongHeZhengFang = float.Parse(Mainload.Member_now[MemberIndex_Worker][10]);
            int LingXing = int.Parse(Mainload.Member_now[MemberIndex_Worker][20]);
            int TouShi = int.Parse(Mainload.FamilyData[2]);
            // Mainload.ShiJia_Now and Mainload.Member_other are indexed by the same clan index, so
            // the member roll uses the member list of the clan just chosen.
            int ShiJiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            int QuOtherIndex = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaIndex].Count);
            // First contact check, all parts required: a roll below 20, clan field 0 equal to "0",
            // clan field 3 plus the member's field 15 at most 30, and FamilyData[2] no greater
            // than clan field 2. For example, 12 + 15 = 27 passes the sum test, while 20 + 15 = 35
            // does not.
            if (TrueRandom.GetRanom(100) < 20 && Mainload.ShiJia_Now[ShiJiaIndex][0] == "0" && float.Parse(Mainload.ShiJia_Now[ShiJiaIndex][3]) + float.Parse(Mainload.Member_other[ShiJiaIndex][QuOtherIndex][15]) <= 30f && TouShi <= int.Parse(Mainload.ShiJia_Now[ShiJiaIndex][2]))
            {
                // Code 6 result. The clan and member indices go into the second and fourth '@'
                // slots for the caller. No coins are paid on this path.
                TalkBack_S = "6@" + ShiJiaIndex.ToString() + "@0@" + QuOtherIndex.ToString() + "@0|" + AllText.Text_JiaoHuJinDu[74][Mainload.SetData[4]];//推送投试邀请
            }
            else if (TrueRandom.GetRanom(100) < 20 && Mainload.ShiJia_Now[ShiJiaIndex][0] == "0" && ZongHeZhengFang + LingXing >= 120f)
            {
                // Second check, tried only if the first fails. It makes a fresh roll below 20 and
                // needs skill plus field 20 to be at least 120, e.g. 75.5 + 45 = 120.5. It returns
                // code 0 and changes no other data.
                TalkBack_S = "0@" + ShiJiaIndex.ToString() + "@0@" + QuOtherIndex.ToString() + "@0|" + AllText.Text_JiaoHuJinDu[74][Mainload.SetData[4]];//推送投试邀请
            }
            else
            {
                // Neither contact happened, so the errand pays out like street trading, using tip
                // text 79.
                Mainload.Member_now[MemberIndex_Worker][10] = (float.Parse(Mainload.Member_now[MemberIndex_Worker][10]) + Yibaicost).ToString();
                FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
            }    
        }
        else if (MemberClass_Worker == 1)
        {
            Mainload.Member_qu[MemberIndex_Worker][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Worker][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Class 1 reads skill from field 9 and the second stat from field 15 of Member_qu.
            float QuZhengFang = float.Parse(Mainload.Member_qu[MemberIndex_Worker][9]);
            int LingXing = int.Parse(Mainload.Member_qu[MemberIndex_Worker][15]);
            int TouShi = int.Parse(Mainload.FamilyData[2]);
            int ShiJiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            int QuOtherIndex = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaIndex].Count);
            if (TrueRandom.GetRanom(100) < 20 && Mainload.ShiJia_Now[ShiJiaIndex][0] == "0" && float.Parse(Mainload.ShiJia_Now[ShiJiaIndex][3])
                + float.Parse(Mainload.Member_other[ShiJiaIndex][QuOtherIndex][15]) <= 30f && TouShi <= int.Parse(Mainload.ShiJia_Now[ShiJiaIndex][2]))
            {
                TalkBack_S = "6@" + ShiJiaIndex.ToString() + "@0@" + QuOtherIndex.ToString() + "@0|" + AllText.Text_JiaoHuJinDu[74][Mainload.SetData[4]];//推送投试邀请
            }
            else if (TrueRandom.GetRanom(100) < 20 && Mainload.ShiJia_Now[ShiJiaIndex][0] == "0" && QuZhengFang + LingXing >= 120f)
            {
                // Unlike class 0, class 1's code 0 path also raises the chosen clan member's field
                // 15 through YiBaiNumChange. It adds half the skill plus half of field 15: with 80
                // and 50 it passes "65". It then returns text 75 rather than 74.
                Mainload.Member_other[ShiJiaIndex][QuOtherIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShiJiaIndex][QuOtherIndex][15], (QuZhengFang / 2 + LingXing / 2f).ToString(), true);
                TalkBack_S = "0@" + ShiJiaIndex.ToString() + "@0@" + QuOtherIndex.ToString() + "@0|" + AllText.Text_JiaoHuJinDu[75][Mainload.SetData[4]];//推送投试邀请
            }
            else
            {
                Mainload.Member_qu[MemberIndex_Worker][9] = (float.Parse(Mainload.Member_qu[MemberIndex_Worker][9]) + Yibaicost).ToString();
                FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
            }
        }
        else if (MemberClass_Worker == 2)
        {
            // Class 2 has only the first check, and it leads to harm instead of a contact result.
            Mainload.MenKe_Now[MemberIndex_Worker][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            int TouShi = int.Parse(Mainload.FamilyData[2]);
            int ShiJiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            int QuOtherIndex = TrueRandom.GetRanom(Mainload.Member_other[ShiJiaIndex].Count);
            if (TrueRandom.GetRanom(100) < 20 && Mainload.ShiJia_Now[ShiJiaIndex][0] == "0" && float.Parse(Mainload.ShiJia_Now[ShiJiaIndex][3]) + float.Parse(Mainload.Member_other[ShiJiaIndex][QuOtherIndex][15]) <= 30f && TouShi <= int.Parse(Mainload.ShiJia_Now[ShiJiaIndex][2]))
            {
                // Penalties come from AllMemberEventData row 67: the first '|' part of column 6 is
                // taken from field 8, and the first '|' part of column 7 from field 14.
                Mainload.MenKe_Now[MemberIndex_Worker][8] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][8]) - int.Parse(Mainload.AllMemberEventData[67][6].Split('|')[0])).ToString();
                Mainload.MenKe_Now[MemberIndex_Worker][14] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) - int.Parse(Mainload.AllMemberEventData[67][7].Split('|')[0])).ToString();
                // Field 14 at or below zero after the penalty triggers FormulaData.MenKe_Dead for
                // this row.
                if (int.Parse(Mainload.MenKe_Now[MemberIndex_Worker][14]) <= 0)//门客死亡
                {
                    FormulaData.MenKe_Dead(MemberIndex_Worker);
                }
                // The type "1" tip puts the first '|' part of field 2 in place of "@". The result
                // text stays the default "null|" string.
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[80][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[MemberIndex_Worker][2].Split('|')[0])});
            }
            else
            {
                Mainload.MenKe_Now[MemberIndex_Worker][7] = (float.Parse(Mainload.MenKe_Now[MemberIndex_Worker][7]) + Yibaicost).ToString();
                FormulaData.ChangeCoins(int.Parse(WorkData.Split('|')[1]));//掌方工作，获得@铜钱
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[79][Mainload.SetData[4]].Replace("@", WorkData.Split('|')[1]).Replace("$", Yibaicost.ToString("f2")) });
            }    
        }
        Mainload.isTimeGoDay = true;
        return TalkBack_S;
    }
    /// <summary>
    /// Investigates a farm's manager (ZhuangTou) and returns an int: 1 found a secret, 2 failed and
    /// was hurt, 3 failed and died, 0 neither. It gets FengdiIndex and NongZIndex, which pick the
    /// farm's entry in both Mainload.ZhuangTou_now and Mainload.NongZ_now.
    /// </summary>
    public static int DiaoCha_ZT(int MemberClass, int MemberIndex, int FengdiIndex, int NongZIndex)//调查庄头
    {
        int TalkBack = 0;
        float ZongHeZhengFang = 0;
        float ZhuangTouZhengFang = 0;
        int ZhuangTouMiwen = 0;
        int ZhuangTouAnganwen = 0;
        // Finds the manager whose id (field 0) matches the farm's field 16, and reads the values
        // in fields 4 and 5. If no entry matches, both stay 0.
        for (int i = 0; i < Mainload.ZhuangTou_now[FengdiIndex][NongZIndex].Count; i++)
        {
            if (Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][i][0] == Mainload.NongZ_now[FengdiIndex][NongZIndex][16])
            {
                ZhuangTouMiwen = int.Parse(Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][i][4]);
                ZhuangTouAnganwen = int.Parse(Mainload.ZhuangTou_now[FengdiIndex][NongZIndex][i][5]);
                break;
            }
        }
        // Each class reads a general skill and a second value that is skill plus an int field
        // (class 0: 8, and 9+27; class 1: 7, and 8+19; class 2: 5, and 6+15). It also pays
        // stamina.
        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            ZongHeZhengFang = float.Parse(Mainload.Member_now[MemberIndex][8]);
            ZhuangTouZhengFang = float.Parse(Mainload.Member_now[MemberIndex][9]) + int.Parse(Mainload.Member_now[MemberIndex][27]);
        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            ZongHeZhengFang = float.Parse(Mainload.Member_qu[MemberIndex][7]);
            ZhuangTouZhengFang = float.Parse(Mainload.Member_qu[MemberIndex][8]) + int.Parse(Mainload.Member_qu[MemberIndex][19]); ;
        }
        else if (MemberClass == 2)
        {
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            ZongHeZhengFang = float.Parse(Mainload.MenKe_Now[MemberIndex][5]);
            ZhuangTouZhengFang = float.Parse(Mainload.MenKe_Now[MemberIndex][6]) + int.Parse(Mainload.MenKe_Now[MemberIndex][15]);
        }
        // The secret check comes first, so it takes precedence over failure. Its chance is (second
        // value − field 4) × 10, so 8 − 5 gives 30, and it also requires the farm's field 9 not to
        // be "null".
        if (TrueRandom.GetRanom(100) < (ZhuangTouZhengFang - ZhuangTouMiwen) * 10 && Mainload.NongZ_now[FengdiIndex][NongZIndex][9] != "null")//调查到庄头秘闻
        {
            TalkBack = 1;
        }
        else if (TrueRandom.GetRanom(100) < 100 - ZhuangTouAnganwen - ZongHeZhengFang)//调查失败
        {
            // This check uses a fresh roll below 100 − field 5 − general skill. Damage is
            // (GetRanom(4) + 1) × 5, so an inner roll of 2 costs 15.
            int Spend = (TrueRandom.GetRanom(4) + 1) * 5;
            // Damage is taken from field 21 (class 0), 16 (class 1) or 14 (class 2). If the value
            // stays above 0 the result is 2. Otherwise it is 3 and the class's death routine runs,
            // with reason "7" for members.
            if (MemberClass == 0)
            {
                Mainload.Member_now[MemberIndex][21] = (int.Parse(Mainload.Member_now[MemberIndex][21]) - Spend).ToString();
                if(int.Parse(Mainload.Member_now[MemberIndex][21]) > 0)
                {
                    TalkBack = 2;
                }
                else
                {
                    TalkBack = 3;
                    FormulaData.Member_now_Dead(MemberIndex, "7", 0, null);
                }
            }
            else if (MemberClass == 1)
            {
                Mainload.Member_qu[MemberIndex][16] = (int.Parse(Mainload.Member_qu[MemberIndex][16]) - Spend).ToString();
                if (int.Parse(Mainload.Member_qu[MemberIndex][16]) > 0)
                {
                    TalkBack = 2;
                }
                else
                {
                    TalkBack = 3;
                    FormulaData.Member_qu_Dead(MemberIndex, "7", 0, null);
                }
            }
            else if (MemberClass == 2)
            {
                Mainload.MenKe_Now[MemberIndex][14] = (int.Parse(Mainload.MenKe_Now[MemberIndex][14]) - Spend).ToString();
                if (int.Parse(Mainload.MenKe_Now[MemberIndex][14]) > 0)
                {
                    TalkBack = 2;
                }
                else
                {
                    TalkBack = 3;
                    FormulaData.MenKe_Dead(MemberIndex);
                }
            }     
        }
        // If both rolls miss, TalkBack stays 0, meaning no secret and no harm.
        Mainload.isTimeGoDay = true;
        return TalkBack;
    }
    /// <summary>
    /// Urges an official to settle a case. ShijiaIndex_Guan −100 means the official is in
    /// Mainload.Member_Hanmen, and 0 or more means a clan member in Mainload.Member_other. Success
    /// removes the case event named by EventGData and returns text 88. Otherwise it returns text
    /// 87.
    /// </summary>
    public static string Du_Cu_Ban_An(int ShijiaIndex_Guan, int MemberIndex_Guan, int MemberClass_Yours, int MemberIndex_Yours, string EventGData)//督促办案
    {
        string TalkBack = AllText.Text_JiaoHuJinDu[87][Mainload.SetData[4]];
        float Youyunxingshu = 0;
        int YoursDuanAnWen = 0;
        // Only class 0 supplies a case skill: the value after '@' in the first '|' part of field
        // 12. Other classes keep 0, and only class 1 also pays stamina here.
        if(MemberClass_Yours == 0)
        {
            YoursDuanAnWen = int.Parse(Mainload.Member_now[MemberIndex_Yours][12].Split('|')[0].Split('@')[1]);
            Mainload.Member_now[MemberIndex_Yours][30] = (int.Parse(Mainload.Member_now[MemberIndex_Yours][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }else if (MemberClass_Yours == 1)
        {
            Mainload.Member_qu[MemberIndex_Yours][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Yours][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        if (ShijiaIndex_Guan == -100)
        {
            // Chance for an official from Member_Hanmen: FamilyData[4] × 20, plus (your case skill
            // − the official's) × 50, where the official's skill comes from field 9 parsed the
            // same way. With 2 and a skill difference of 1 this gives 90.
            Youyunxingshu = float.Parse(Mainload.FamilyData[4]) * 20 + (YoursDuanAnWen - int.Parse(Mainload.Member_Hanmen[MemberIndex_Guan][9].Split('|')[0].Split('@')[1])) * 50;
        }
        else if(ShijiaIndex_Guan >= 0)
        {
            // Chance for a clan official: (FamilyData[4] − clan field 7) × 20, plus skill
            // difference × 50, plus clan field 3, plus the official's field 15. For example, 1 ×
            // 20 + 1 × 50 + 10 + 5 = 85. Other negative indices leave the chance at 0.
            Youyunxingshu = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex_Guan][7])) * 20 + (YoursDuanAnWen - int.Parse(Mainload.Member_other[ShijiaIndex_Guan][MemberIndex_Guan][9].Split('|')[0].Split('@')[1])) * 50 + float.Parse(Mainload.ShiJia_Now[ShijiaIndex_Guan][3]) + float.Parse(Mainload.Member_other[ShijiaIndex_Guan][MemberIndex_Guan][15]);
        }
        if (TrueRandom.GetRanom(100) < Youyunxingshu)//督促成功
        {
            // EventGData is "index|from|dataIndex", and all three are parsed as ints for
            // FormulaData.AutoRemove_JX_GEvent.
            int EventG_Index = int.Parse(EventGData.Split('|')[0]);
            int EventG_From = int.Parse(EventGData.Split('|')[1]);
            int EventGDataIndex = int.Parse(EventGData.Split('|')[2]);
            FormulaData.AutoRemove_JX_GEvent(EventG_Index, EventG_From, EventGDataIndex);
            TalkBack = AllText.Text_JiaoHuJinDu[88][Mainload.SetData[4]];
        }
        Mainload.isTimeGoDay = true;
        return TalkBack;
    }
    /// <summary>
    /// The defendant pleads for leniency. The chance out of 200 sums the official's base value, a
    /// relationship balance between the two clans, your value, the rank gap and the coins offered.
    /// Success may add a member event for the official and removes the case event.
    /// </summary>
    public static string Bei_Gao_Qiu_Qing(int ShijiaIndex_Guan, int MemberIndex_Guan, int MemberClass_Yours, int MemberIndex_Yours, int ShijiaIndex_YuanGao, int ShijiaIndex_BeiGao, string EventGData, int CoinsSong)//被告求情
    {
        string TalkBack = AllText.Text_JiaoHuJinDu[89][Mainload.SetData[4]];
        float Youyunxingshu = 0;
        int YoursFengTou = 0;
        int CoinsLove = 0;
        // Default rank term: FamilyData[4] × 40. It is kept for −100 officials, and clan officials
        // replace it with the gap against clan field 7.
        float Guanfengtou = float.Parse(Mainload.FamilyData[4]) * 40;
        // The gift counts one point per 10000 coins, rounded down and capped at 60. So 250000
        // coins count 25, and 1000000 coins count only 60.
        int SongCoins = Mathf.FloorToInt(CoinsSong / 10000f);
       if(SongCoins > 60)
        {
            SongCoins = 60;
        }
        if (ShijiaIndex_Guan >= 0)
        {
            Guanfengtou = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex_Guan][7])) * 40;
            // An official whose field 2 has "2" as its ninth '|' part gets −1000000. This pulls
            // the total deep below zero, so the plea effectively fails.
            if (Mainload.Member_other[ShijiaIndex_Guan][MemberIndex_Guan][2].Split('|')[8] == "2")
            {
                Youyunxingshu = -1000000;
            }
            else
            {
                Youyunxingshu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex_Guan][3]) + float.Parse(Mainload.Member_other[ShijiaIndex_Guan][MemberIndex_Guan][15]);
            }
            // Clan field 8 is a '|' list of "clan@amount". The plaintiff's amount is subtracted
            // and the defendant's is added, so "3@20|5@10" with plaintiff 3 and defendant 5 gives
            // −10.
            string[] ShiJia_GuanCoins = Mainload.ShiJia_Now[ShijiaIndex_Guan][8].Split('|');
            for (int i = 0; i < ShiJia_GuanCoins.Length; i++)
            {
                if (ShijiaIndex_YuanGao.ToString() == ShiJia_GuanCoins[i].Split('@')[0])
                {
                    CoinsLove -= int.Parse(ShiJia_GuanCoins[i].Split('@')[1]);
                }
                else if (ShijiaIndex_BeiGao.ToString() == ShiJia_GuanCoins[i].Split('@')[0])
                {
                    CoinsLove += int.Parse(ShiJia_GuanCoins[i].Split('@')[1]);
                }
            }
        }
        else if (ShijiaIndex_Guan == -100)
        {
            // For officials from Member_Hanmen, only the "2" block applies, and the base value
            // otherwise stays 0 with no relationship term.
            if (Mainload.Member_Hanmen[MemberIndex_Guan][2].Split('|')[8] == "2")
            {
                Youyunxingshu = -1000000;
            }
        }
        // This reads your value from field 27, 19 or 15 by class and pays stamina from the same
        // stamina fields as the errands.
        if (MemberClass_Yours == 0)
        {
            Mainload.Member_now[MemberIndex_Yours][30] = (int.Parse(Mainload.Member_now[MemberIndex_Yours][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            YoursFengTou = int.Parse(Mainload.Member_now[MemberIndex_Yours][27]);
        }else if (MemberClass_Yours == 1)
        {
            Mainload.Member_qu[MemberIndex_Yours][20] = (int.Parse(Mainload.Member_qu[MemberIndex_Yours][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            YoursFengTou = int.Parse(Mainload.Member_qu[MemberIndex_Yours][19]);
        }
        else if (MemberClass_Yours == 2)
        {
            Mainload.MenKe_Now[MemberIndex_Yours][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex_Yours][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            YoursFengTou = int.Parse(Mainload.MenKe_Now[MemberIndex_Yours][15]);
        }
        // Example: base 15, relationship −10, your value 30, rank term 40 and gift 25 give 100,
        // which is roughly an even chance on a 200 roll.
        if (TrueRandom.GetRanom(200) < Youyunxingshu + CoinsLove + YoursFengTou + Guanfengtou + SongCoins)//求情成功
        {
            // Only clan officials can get this follow-up, and only on a roll below 40. It passes
            // the fixed event string "5@0@null@0@1" to CreateMemberEvent.AddMemberEvent.
            if (TrueRandom.GetRanom(100) < 40 && ShijiaIndex_Guan >= 0)
            {
                CreateMemberEvent.AddMemberEvent("5@0@null@0@1" ,ShijiaIndex_Guan, 0, MemberIndex_Guan, 0, "null", false, true);
            }

            TalkBack = AllText.Text_JiaoHuJinDu[90][Mainload.SetData[4]];
            // EventGData has the same "index|from|dataIndex" format as in Du_Cu_Ban_An.
            int EventG_Index = int.Parse(EventGData.Split('|')[0]);
            int EventG_From = int.Parse(EventGData.Split('|')[1]);
            int EventGDataIndex = int.Parse(EventGData.Split('|')[2]);
            if(EventG_Index != -1)
            {
                FormulaData.RemoveEventG(EventG_Index, EventG_From, EventGDataIndex);
            }
            else
            {
                // When the index is −1, the "from" field is ignored and −1 is passed in its place,
                // with only dataIndex kept.
                FormulaData.RemoveEventG(-1, -1, EventGDataIndex);
            }
        }
        Mainload.isTimeGoDay = true;
        return TalkBack;
    }
}
