/*
 * Resolves one-off actions against the shared string tables in Mainload, and each method returns a
 * result the caller displays or applies. A method reads fields from '|' and '@' separated records
 * with int.Parse or float.Parse, builds a success threshold from them, and compares a
 * TrueRandom.GetRanom draw against it. Results are written back into the same tables as strings,
 * and text is picked from AllText by the language index Mainload.SetData[4]. Where a MemberClass
 * argument appears, 0, 1 and 2 select Member_now, Member_qu and MenKe_Now, whose matching fields
 * sit in different columns. All methods but KonwMember_ChaGuan and StartYaoYi end by setting
 * Mainload.isTimeGoDay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;
using Steamworks;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Charges the member the current TiliCost entry, raises column 11 (Member_now) or column 10
    /// (Member_qu) by Changes, queues a tip and counts task 44. A MemberClassID other than 0 or 1
    /// changes no member, but the tip is still queued with the name "null".
    /// </summary>
    public static void GetXingFu_ChaGuan(int MemberClassID,int MemberIndex,int SeatID)
    {
        // The seat term favours low SeatID values: seat 0 adds 5, seat 1 adds 3 and seat 2 adds 1
        // to the draw, so seat 1 with a draw of 1 gives 4.
        int Changes = TrueRandom.GetRanom(2) +  (2- SeatID) * 2+ 1  ;
        string MemName = "null";
        if (MemberClassID == 0)
        {
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30])- Mainload.TiliCost[Mainload.TiliCostIndex]) .ToString();
            Mainload.Member_now[MemberIndex][11] =  FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], Changes.ToString(), false).ToString();
            // The display name is the first '|' segment of column 4 here and of column 2 for
            // Member_qu.
            MemName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        }
        else if (MemberClassID == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_qu[MemberIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], Changes.ToString(), false);
            MemName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
        }


        // Tip entries are pairs of "0" and text; template 73 gets the name in place of "@" and the
        // amount in place of "$", and RandMarryQingLou reuses the same template.
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[73][Mainload.SetData[4]].Replace("@", MemName).Replace("$", Changes.ToString()) });



        FormulaData.TaskOrder_AddNum(44, 1);

     

        Mainload.isTimeGoDay = true;
    }

    /// <summary>
    /// Returns "familyIndex|memberIndex|gain" when another family's member gains in column 15, or
    /// "null" otherwise. There are two stages: a chance roll, then one random family and one random
    /// member. If either of them fails its checks, the result is "null" with no retry.
    /// </summary>
    public static string KonwMember_ChaGuan(int MemberClassID, int MemberIndex, int CityID)
    {
        string str = "null";

        float OK_Rate = 0f;
        if (MemberClassID == 0)
        {
            // Example: columns 16 and 20 of 60 and 40 give (60 + 40) / 5 = 20.
            OK_Rate = (float.Parse(Mainload.Member_now[MemberIndex][16]) + float.Parse(Mainload.Member_now[MemberIndex][20])) / 5f;
        }
        else if (MemberClassID == 1)
        {
            OK_Rate = (float.Parse(Mainload.Member_qu[MemberIndex][12]) + float.Parse(Mainload.Member_qu[MemberIndex][15])) / 5f;

        }

        // Each entry in ShiJia_Now adds one to the threshold, so a rate of 20 with 10 families
        // compares the draw against 30.
        if (TrueRandom.GetRanom(100) < OK_Rate + Mainload.ShiJia_Now.Count)
        {
            // The same index is used for ShiJia_Now and Member_other, so Member_other must hold at
            // least as many entries as ShiJia_Now.
            int WhatTimeSj = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            // All four conditions must hold: column 0 is "0", the first '|' segment of column 5
            // equals CityID, column 3 is not negative, and the family's member list is not empty.
            if (Mainload.ShiJia_Now[WhatTimeSj][0] == "0"
                && Mainload.ShiJia_Now[WhatTimeSj][5].Split('|')[0] == CityID.ToString()
                && float.Parse(Mainload.ShiJia_Now[WhatTimeSj][3]) >= 0f
                      && Mainload.Member_other[WhatTimeSj].Count > 0)
            {
                int WhatMem = TrueRandom.GetRanom(Mainload.Member_other[WhatTimeSj].Count);
                // The chosen member must have column 3 at or above Mainload.OldFenjie[1] and
                // column 16 equal to "0".
                if (int.Parse(Mainload.Member_other[WhatTimeSj][WhatMem][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[WhatTimeSj][WhatMem][16] == "0")
                {
                    // The gain is the sum of two draws plus 2. It is applied with YiBaiNumChange
                    // using the true flag, unlike the false flag used for the player's own
                    // members.
                    int Up_Sp = TrueRandom.GetRanom(5) + TrueRandom.GetRanom(4) + 2;
                    Mainload.Member_other[WhatTimeSj][WhatMem][15] =
                      FormulaData.YiBaiNumChange(Mainload.Member_other[WhatTimeSj][WhatMem][15], Up_Sp.ToString(), true);

                    // The caller is expected to split this on '|' to find which record changed and
                    // by how much.
                    str = WhatTimeSj + "|" + WhatMem + "|" + Up_Sp;
                }
            }


        }

        return str;
    }

    

    /// <summary>
    /// Returns a success rate for the caller to roll, and that rate stays 0 unless both the status
    /// check and the sex check pass. The cost deduction, the column 11 gain, the tip and
    /// isTimeGoDay are applied on every call, whatever rate is returned.
    /// </summary>
    public static float RandMarryQingLou(int SceneIndex, int MemberIndex_QingLou, int MemberIndex_Now,int ActID)
    {
        float OK_rate = 0;

        int age = int.Parse(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][5]);
        int face = int.Parse(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][8]);
        int ren_mei = int.Parse(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][10]);
        int GuangHuiNum = int.Parse(Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][13]);

        // The fifth '|' segment (index 4) of each record is compared to tell whether the two
        // people differ.
        string MemSexQingLou = Mainload.Member_Qinglou[SceneIndex][MemberIndex_QingLou][3].Split('|')[4];
        string MemSexNow = Mainload.Member_now[MemberIndex_Now][4].Split('|')[4];


        float MemMenPai = float.Parse(Mainload.Member_now[MemberIndex_Now][16]);
        int family_level = int.Parse(Mainload.FamilyData[2]);

        // && binds tighter than ||, so this reads as (column 26 is neither "1" nor "3") OR
        // isCanNaQie(-1, MemberIndex_Now) returns true.
        if (Mainload.Member_now[MemberIndex_Now][26] != "1" && Mainload.Member_now[MemberIndex_Now][26] != "3" || FormulaData.isCanNaQie(-1, MemberIndex_Now))
        {
            if (MemSexNow != MemSexQingLou)
            {//性别不同

                // Example: family level 3, column 16 of 50, age 18, face 40, column 10 of 20 and
                // no GuangHui give 15 + 50 - 78 = -13, which the lower bound raises to 10. With no
                // GuangHui, any positive raw rate above the cap is cut to 20 for ActID 0 or 30 for
                // ActID 1.
                OK_rate = family_level * 5 + MemMenPai - (age + face + ren_mei) - GuangHuiNum * 50;

                if (OK_rate > 20 + ActID * 10)
                {
                    OK_rate = 20 + ActID * 10;
                }
                else if (OK_rate < 10)
                {
                    OK_rate = 10;
                }


            }
        }

        //                                           妒忌状态


        bool isJealousy = false;
        // Column 23 is a '|' list of '@' entries, and any entry whose code is "0" or "1" sets the
        // flag.
        string[] JealShow = Mainload.Member_now[MemberIndex_Now][23].Split('|');
        for (int i = 0; i < JealShow.Length; i++)
        {
            if (JealShow[i].Split('@')[0] == "0" || JealShow[i].Split('@')[0] == "1")
            {
                isJealousy = true;
                break;
            }
        }
        // The multiplier is 1 when the sexes differ and the flag is clear, or when they match and
        // the flag is set; every other case keeps 0.2.
        float PMM = 0.2f;
        if (MemSexNow != MemSexQingLou && !isJealousy)
        {
            PMM = 1;
        }
        else if (MemSexNow == MemSexQingLou && isJealousy)
        {
            PMM = 1f;
        }
        // Column 10 is weighted ten times. Example: 18 + 40 + 200 = 258, and 2.58 × 1 rounds up to
        // 3, while 2.58 × 0.2 = 0.516 rounds up to 1. ActID 1 then doubles the result.
        int LingliNum = Mathf.CeilToInt((age + face + ren_mei *10) /100f * PMM);

        if (ActID == 1)
        {
            LingliNum *= 2;
        }



        Mainload.isTimeGoDay = true;
        string MemName = Mainload.Member_now[MemberIndex_Now][4].Split('|')[0];
        Mainload.Member_now[MemberIndex_Now][30] = (int.Parse(Mainload.Member_now[MemberIndex_Now][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        Mainload.Member_now[MemberIndex_Now][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_Now][11], LingliNum.ToString(), false);
      
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[73][Mainload.SetData[4]].Replace("@", MemName).Replace("$", LingliNum.ToString()) });



    


        return OK_rate;
    }



    /// <summary>
    /// Sums column 2 over every Cun_now and Zhen_now row of the given index and allows one unit per
    /// 10 of that total. It returns the smaller of that allowance and MinNumNeed, and it changes no
    /// table.
    /// </summary>
    public static int ZhengDiaoRenNum(int FengdiIndex, int MinNumNeed)
    {
        int NumOK = 0;
        // Keeping the sum as a float makes the division by 10 fractional before it is floored.
        float NumHavaStay = 0;
        for(int i = 0; i < Mainload.Cun_now[FengdiIndex].Count; i++)
        {
            NumHavaStay += int.Parse(Mainload.Cun_now[FengdiIndex][i][2]);
        }
        for (int i = 0; i < Mainload.Zhen_now[FengdiIndex].Count; i++)
        {
            NumHavaStay += int.Parse(Mainload.Zhen_now[FengdiIndex][i][2]);
        }

        // Example: a total of 235 allows 23, so a request of 30 returns 23 and a request of 20
        // returns 20.
        if (MinNumNeed <= Mathf.FloorToInt(NumHavaStay / 10))
        {
            NumOK = MinNumNeed;
        }
        else
        {
            NumOK = Mathf.FloorToInt(NumHavaStay / 10);
        }

        
        Mainload.isTimeGoDay = true;

        return NumOK;
    }


    /// <summary>
    /// DiXingClassId 0 to 3 selects Shan_now, Hu_Now, Kong_now or Sen_Now. Column 2 of the chosen
    /// entry takes ActId, and column 3 takes "Nuli_num|Min_num". Any other class id writes no
    /// entry, but RenOut_FengDi, the NuLiNum deduction and task 74 still run.
    /// </summary>
    public static void StartYaoYi(int FengdiIndex, int DiXingIndex, int DiXingClassId, int ActId, int Min_num,int Nuli_num)
    {

        if (DiXingClassId == 0)
        {
            Mainload.Shan_now[FengdiIndex][DiXingIndex][2] = ActId.ToString();
            // Example: Nuli_num 5 and Min_num 20 are stored as "5|20".
            Mainload.Shan_now[FengdiIndex][DiXingIndex][3] = Nuli_num.ToString() + "|" + Min_num;
        }
        else if(DiXingClassId == 1)
        {
            Mainload.Hu_Now[FengdiIndex][DiXingIndex][2] = ActId.ToString();
            Mainload.Hu_Now[FengdiIndex][DiXingIndex][3] = Nuli_num.ToString() + "|" + Min_num;
        }
        else if (DiXingClassId == 2)
        {
            Mainload.Kong_now[FengdiIndex][DiXingIndex][2] = ActId.ToString();
            Mainload.Kong_now[FengdiIndex][DiXingIndex][3] = Nuli_num.ToString() + "|" + Min_num;
        }
        else if (DiXingClassId == 3)
        {
            Mainload.Sen_Now[FengdiIndex][DiXingIndex][2] = ActId.ToString();
            Mainload.Sen_Now[FengdiIndex][DiXingIndex][3] = Nuli_num.ToString() + "|" + Min_num;
        }
        // Min_num is passed on with the true flag, and Nuli_num is taken from the global
        // Mainload.NuLiNum pool on the next line.
        FormulaData.RenOut_FengDi(FengdiIndex, Min_num, true);
        Mainload.NuLiNum -= Nuli_num;
        FormulaData.TaskOrder_AddNum(74, 1);
    }


    /// <summary>
    /// Returns text 703 when the roll fails. On success it moves RenNum from column 3 to column 2
    /// of the current Fudi_now row and adds it to the clicked building, then returns text 704 with
    /// the number filled in.
    /// </summary>
    public static string ZhaoPuRen(int RenNum)
    {
        string Say = AllText.Text_UIA[703][Mainload.SetData[4]];

        // The second '|' segment of SceneID is the index into Fudi_now.
        int FengDi_Now = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Example: FamilyData[2] of 7 gives ceil(1.4) = 2, so 2 × 200 = 400. With 350 already in
        // column 2, the draw is compared against 50, and the threshold keeps shrinking as column 2
        // grows.
        if(TrueRandom.GetRanom(100) <
            Mathf.CeilToInt( float.Parse(Mainload.FamilyData[2])/5f)*200-int.Parse(Mainload.Fudi_now[FengDi_Now][2]))
        {

            Mainload.Fudi_now[FengDi_Now][2] = (int.Parse(Mainload.Fudi_now[FengDi_Now][2]) + RenNum).ToString();
            Mainload.Fudi_now[FengDi_Now][3] = (int.Parse(Mainload.Fudi_now[FengDi_Now][3]) - RenNum).ToString();
            Mainload.BuildInto_m[Mainload.BuildIndex_click][3] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][3]) + RenNum).ToString();

            Mainload.PLNQCanShowNow += RenNum;
            // PLNQCanShowNow grows with each success but is capped at MemberQShowNum[0].
            if (Mainload.PLNQCanShowNow >= Mainload.MemberQShowNum[0])
            {
                Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[0];
            }

            Say = AllText.Text_UIA[704][Mainload.SetData[4]].Replace("@",RenNum.ToString());

            FormulaData.TaskOrder_AddNum(39,RenNum);

            int RenLiNum = 0;
            // The total across every Fudi_now row is queued as achievement 23, so the value sent
            // is the overall total, not this call's increment.
            for (int i = 0; i < Mainload.Fudi_now.Count; i++)
            {
              
                 RenLiNum += int.Parse(Mainload.Fudi_now[i][2]);
            }
            Mainload.AchDataUpdate.Add(new List<int>() { 23, RenLiNum });

        }


        Mainload.isTimeGoDay = true;
        return Say;
    }






    /// <summary>
    /// Returns "a|b|c" supply amounts, with "0|0|0" when the roll fails. The chance is column 3
    /// times 3, capped at 60. Each of the three amounts is the shortfall between
    /// GetWuziNum_Zhan(JunNum) and WuziNow, scaled by its own independent draw.
    /// </summary>
    public static string Jie_Liang_Shijia_StartWar(int ShijiaIndex, int JunNum, List<int> WuziNow)
    {
        string str = "0|0|0";
        float str_rate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 3f;
        if (str_rate > 60)
        {
            str_rate = 60;
        }
        if (TrueRandom.GetRanom(100) < str_rate)
        {
            // The draw bound is column 2 times 5, so the 100 cap only matters once column 2
            // exceeds 20.
            float Wu = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            float Chu = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            float San = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            if (Wu > 100f)
            {
                Wu = 100f;
            }
            if (Chu > 100f)
            {
                Chu = 100f;
            }
            if (San > 100f)
            {
                San = 100f;
            }
            float Wu_P = Wu / 100;
            float Chu_P = Chu / 100;
            float San_P = San / 100;

            // Example: a need of 1000 against 400 in stock with a fraction of 0.37 gives ceil(600
            // × 0.37) = 222. Stock above the need gives a negative product, which is floored to 0
            // below.
            int Wu_Num = Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(JunNum)[0] - WuziNow[0]) * Wu_P);
            int Chu_Num = Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(JunNum)[1] - WuziNow[1]) * Chu_P);
            int San_Num = Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(JunNum)[2] - WuziNow[2]) * San_P);

            if (Wu_Num < 0)
            {
                Wu_Num = 0;
            }
            if (Chu_Num < 0)
            {
                Chu_Num = 0;
            }
            if (San_Num < 0)
            {
                San_Num = 0;
            }

            str = Wu_Num.ToString() + "|" + Chu_Num.ToString() + "|" + San_Num.ToString();
        }
        Mainload.isTimeGoDay = true;
        return str;
    }

    /// <summary>
    /// Uses the same scheme as Jie_Liang_Shijia_StartWar, but the chance cap is 80. The troop count
    /// comes from war event column 4, and the current stock is the three '|' segments of event
    /// column 9.
    /// </summary>
    public static string Jie_Liang_Shijia(int ShijiaIndex, int WarEventIndex)
    {
        string str = "0|0|0";
        int WarNum = int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);
        float str_rate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 3f;
        if (str_rate > 80)
        {
            str_rate = 80;
        }
        if (TrueRandom.GetRanom(100) < str_rate)
        {
            float Wu = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            float Chu = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            float San = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            if (Wu > 100f)
            {
                Wu = 100f;
            }
            if (Chu > 100f)
            {
                Chu = 100f;
            }
            if (San > 100f)
            {
                San = 100f;
            }
            float Wu_P = Wu / 100;
            float Chu_P = Chu / 100;
            float San_P = San / 100;
            // Mathf.Max here applies the zero floor inline instead of the separate checks used in
            // the StartWar variant.
            str = Mathf.Max(0, Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(WarNum)[0] - int.Parse(Mainload.WarEvent_Now[WarEventIndex][9].Split('|')[0])) * Wu_P)).ToString()
                + "|" + Mathf.Max(0, Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(WarNum)[1] - int.Parse(Mainload.WarEvent_Now[WarEventIndex][9].Split('|')[1])) * Chu_P)).ToString()
                + "|" + Mathf.Max(0, Mathf.CeilToInt((FormulaData.GetWuziNum_Zhan(WarNum)[2] - int.Parse(Mainload.WarEvent_Now[WarEventIndex][9].Split('|')[2])) * San_P)).ToString();
        }
        Mainload.isTimeGoDay = true;
        return str;
    }

    /// <summary>
    /// Returns a troop count as a string, or "0" when the roll fails. The chance is column 3
    /// itself, capped at 40.
    /// </summary>
    public static string Jie_Bing_Shijia_StartWar(int ShijiaIndex, int JunNum_Selected, int CityID, int XianID)
    {
        string str = "0";
        int Xian_JunNum = 0;
        // XianID -1 means the city itself, read from row 0 column 0; any other XianID reads row
        // XianID + 1 column 5. In both cases the value is the second '|' segment.
        if (XianID != -1)
        {
            Xian_JunNum = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);//县人数             
        }
        else
        {
            Xian_JunNum = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);//城人数             
        }
        int Need_num = (Xian_JunNum - JunNum_Selected);
        // When the selected troops already meet the target, a fifth of the target is requested.
        // Example: a target of 5000 with 3000 selected needs 2000, while 6000 selected needs 1000.
        if (Need_num <= 0)
        {
            Need_num = Mathf.FloorToInt(Xian_JunNum / 5f);
        }
        float str_rate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
        if (str_rate > 40)
        {
            str_rate = 40;
        }
        if (TrueRandom.GetRanom(100) < str_rate)
        {
            float YongYiDU = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            if (YongYiDU > 100f)
            {
                YongYiDU = 100f;
            }
            float YongYiDU_P = YongYiDU / 100;

            str = Mathf.CeilToInt(Need_num * YongYiDU_P).ToString();
        }

        if (int.Parse(str) < 0)
        {
            str = "0";
        }


        Mainload.isTimeGoDay = true;
        return str;
    }

    /// <summary>
    /// The need is war event column 7 minus column 4. The chance is column 3, capped at 70, and the
    /// roll only counts if column 2 × 1000 covers the need, so a column 2 of 3 covers up to 3000.
    /// </summary>
    public static string Jie_Bing_Shijia(int ShijiaIndex, int WarEventIndex)
    {
        string str = "0";
        int Event_Num = int.Parse(Mainload.WarEvent_Now[WarEventIndex][7]) - int.Parse(Mainload.WarEvent_Now[WarEventIndex][4]);

        float str_rate = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
        if (str_rate > 70)
        {
            str_rate = 70;
        }

        if (TrueRandom.GetRanom(100) < str_rate&& (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 1000) >= Event_Num)
        {
           
            float YongYiDU = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 5);
            if (YongYiDU > 100f)
            {
                YongYiDU = 100f;
            }
            float YongYiDU_P = YongYiDU / 100;

            str = Mathf.CeilToInt(Event_Num * YongYiDU_P).ToString();
        }


        // A negative need would produce a negative count here, so the result is reset to "0".
        if (int.Parse(str) < 0)
        {
            str = "0";
        }

        Mainload.isTimeGoDay = true;
        return str;
    }

    /// <summary>
    /// Charges the Member_now record the TiliCost entry whether or not the request succeeds. It
    /// returns text 136 by default, or text 137 after FormulaData.ToWarCityXian_KingZhuDong runs
    /// for the city or county.
    /// </summary>
    public static string Chao_Ting_Chu_Bing(int MemberIndex, int CityID, int XianID)
    {
        string str = AllText.Text_JiaoHuJinDu[136][Mainload.SetData[4]];
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        int needWuNum = 0;
        int BingNum = 0;
        if (XianID == -1)
        {
            BingNum = TrueRandom.GetRanom(24) + 36;            
            needWuNum = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);//城人数             

        }
        else
        {
            BingNum = TrueRandom.GetRanom(12) + 24;            
            needWuNum = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);//县人数             

        }
        // The draw plus 8, divided by 10, scales the target strength. Example: a strength of 5000
        // with a draw of 3 gives ceil(5000 × 1.1) = 5500.
        int San_bing = Mathf.CeilToInt(needWuNum * ((TrueRandom.GetRanom(8) + 8) / 10f));

        int kingSurplus = int.Parse(Mainload.KingCityData_now[0].Split('|')[1]);


        // FamilyData[4] × 10 is the chance, with a floor of 50, so values below 5 all give 50.
        float OKprate = float.Parse(Mainload.FamilyData[4]) * 10;
        if (OKprate < 50)
        {
            OKprate = 50;
        }


        // The first segment of KingCityData_now[0], times 0.6, must exceed San_bing. Example:
        // 10000 × 0.6 = 6000 beats 5500.
        if (TrueRandom.GetRanom(100) < OKprate && (float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) * 0.6f) > San_bing)
        {
            // Even after both checks pass, that same value must exceed 20000 unless FamilyData[9]
            // is "1", so the 10000 example only succeeds with that flag.
            if (float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) > 20000 || Mainload.FamilyData[9] == "1")
            {
                FormulaData.ToWarCityXian_KingZhuDong(CityID, XianID);
                str = AllText.Text_JiaoHuJinDu[137][Mainload.SetData[4]];

                FormulaData.TaskOrder_AddNum(76, 1);
            }
        }



        Mainload.isTimeGoDay = true;
        return str;
    }


    /// <summary>
    /// Each class charges its own cost column and rolls against its own rate column: 27, 19 or 15.
    /// Success lowers column 8 of the war event at Mainload.WarEventIndex_Click. Failure carries a
    /// further 50 draw that can end the member through the matching death call.
    /// </summary>
    public static string Dong_Yao_Jun_Xin(int MemberClass, int MemberIndex,int WarEventIndex)
    {
        string str = AllText.Text_JiaoHuJinDu[352][Mainload.SetData[4]];

        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            float OKprate = float.Parse(Mainload.Member_now[MemberIndex][27]);
            if (TrueRandom.GetRanom(100) < OKprate)
            {
                // The change passed is Mathf.CeilToInt of the negated rate over 10. Example: a
                // rate of 40 passes -4, and the message shows 4.
                Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8], Mathf.CeilToInt(-OKprate / 10).ToString(), false);
                str = AllText.Text_JiaoHuJinDu[353][Mainload.SetData[4]].Replace("@", Mathf.CeilToInt(OKprate / 10).ToString());
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    // The name is read and the text built before the death call is made with this
                    // record.
                    str = AllText.Text_JiaoHuJinDu[354][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex][4].Split('|')[0]);
                    FormulaData.Member_now_Dead(MemberIndex, "5", 0, "null");



                }
            }

           

        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            float OKprate = float.Parse(Mainload.Member_qu[MemberIndex][19]);
            if (TrueRandom.GetRanom(100) < OKprate)
            {
                Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8], Mathf.CeilToInt(-OKprate / 10).ToString(), false);
                str = AllText.Text_JiaoHuJinDu[353][Mainload.SetData[4]].Replace("@", Mathf.CeilToInt(OKprate / 10).ToString());
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[354][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberIndex][2].Split('|')[0]);
                    FormulaData.Member_qu_Dead(MemberIndex, "5", 0, "null");
                }
            }
        }
        else if (MemberClass == 2)
        {

            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            float OKprate = float.Parse(Mainload.MenKe_Now[MemberIndex][15]);
            if (TrueRandom.GetRanom(100) < OKprate)
            {
                Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][8], Mathf.CeilToInt(-OKprate / 10).ToString(), false);
                str = AllText.Text_JiaoHuJinDu[353][Mainload.SetData[4]].Replace("@", Mathf.CeilToInt(OKprate / 10).ToString());
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[354][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[MemberIndex][2].Split('|')[0]);
                    FormulaData.MenKe_Dead(MemberIndex);
                }
            }

          
        }

        Mainload.isTimeGoDay = true;
        return str;
    }


    /// <summary>
    /// The rate sums four fields of the chosen record, with the last one doubled, and is rolled
    /// against a bound of 500. Success sets isTingZhan, returns text 356 and reports task "87" with
    /// war event column 3. Failure can end the member as in Dong_Yao_Jun_Xin.
    /// </summary>
    public static string Qian_Shi_Qiu_He(int MemberClass, int MemberIndex, int WarEventIndex)
    {
        string str = AllText.Text_JiaoHuJinDu[355][Mainload.SetData[4]];

        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Example: 60 + 50 + 40 + 30 × 2 = 210 is compared with a draw bounded by 500.
            float OKprate = float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][16])
                + float.Parse(Mainload.Member_now[MemberIndex][20])  + float.Parse(Mainload.Member_now[MemberIndex][27]) * 2f;
            if (TrueRandom.GetRanom(500) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[356][Mainload.SetData[4]];

                CreateMemberEvent.FinishTask_HD("87", Mainload.WarEvent_Now[WarEventIndex][3]);
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[357][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex][4].Split('|')[0]);
                    FormulaData.Member_now_Dead(MemberIndex, "5", 0, "null");
                }
            }

        }
        else if (MemberClass == 1)
        {

            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            float OKprate = float.Parse(Mainload.Member_qu[MemberIndex][6]) + float.Parse(Mainload.Member_qu[MemberIndex][12])
                + float.Parse(Mainload.Member_qu[MemberIndex][15])  + float.Parse(Mainload.Member_qu[MemberIndex][19]) * 2f;
            if (TrueRandom.GetRanom(500) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[356][Mainload.SetData[4]];

                CreateMemberEvent.FinishTask_HD("87", Mainload.WarEvent_Now[WarEventIndex][3]);
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[357][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberIndex][2].Split('|')[0]);
                    FormulaData.Member_qu_Dead(MemberIndex, "5", 0, "null");
                }
            }
        }
        else if (MemberClass == 2)
        {
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            float OKprate = float.Parse(Mainload.MenKe_Now[MemberIndex][4]) + float.Parse(Mainload.MenKe_Now[MemberIndex][11])
                + float.Parse(Mainload.MenKe_Now[MemberIndex][13])   + float.Parse(Mainload.MenKe_Now[MemberIndex][15]) * 2f;
            if (TrueRandom.GetRanom(500) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[356][Mainload.SetData[4]];

                CreateMemberEvent.FinishTask_HD("87", Mainload.WarEvent_Now[WarEventIndex][3]);
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[357][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now[MemberIndex][2].Split('|')[0]);
                    FormulaData.MenKe_Dead(MemberIndex);
                }
            }
        }

        Mainload.isTimeGoDay = true;
        return str;
    }



    /// <summary>
    /// Uses only Member_now and has no death branch; a passed roll is split further by a second
    /// roll.
    /// </summary>
    public static string Chao_Ting_Yi_He(int MemberIndex, int WarEventIndex)
    {
        string str = AllText.Text_JiaoHuJinDu[358][Mainload.SetData[4]];
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        // The factor is the '@' second part of the first '|' entry in column 12. Example: 2 × 30 +
        // 3 × 20 + 40 = 160 against a 400 bound.
        float OKprate = float.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]) * 30f
                + float.Parse(Mainload.FamilyData[4]) *20f + float.Parse(Mainload.Member_now[MemberIndex][27]);

        // A FamilyData[9] of 1 lifts the threshold by 10000, far above the 400 bound given to the
        // draw.
        if (TrueRandom.GetRanom(400) < OKprate+ int.Parse(Mainload.FamilyData[9])*10000)
        {
            // After the first roll passes, a draw under 60 sets isTingZhan with text 359;
            // otherwise text 360 is returned and the flag is left unchanged.
            if (TrueRandom.GetRanom(100) < 60)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[359][Mainload.SetData[4]];
            }
            else
            {
                str = AllText.Text_JiaoHuJinDu[360][Mainload.SetData[4]];
            }

        }

       

        Mainload.isTimeGoDay = true;
     
        return str;
    }


    /// <summary>
    /// War event column 0 gives the ShiJia_Now index of the other side. Success sets isTingZhan
    /// with text 362. Failure may swap in text 363, but no member dies here.
    /// </summary>
    public static string Quan_Other_Yi_He(int MemberClass, int MemberIndex, int WarEventIndex)
    {
        string str = AllText.Text_JiaoHuJinDu[361][Mainload.SetData[4]];

        int next_spcity = int.Parse(Mainload.WarEvent_Now[WarEventIndex][0]);

        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Example: 50 + (3 - 2) × 50 + 10 × 4 + 30 = 170. If the other family's column 7 were
            // 2 above FamilyData[4] instead, the middle term would subtract 100.
            float OKprate = float.Parse(Mainload.Member_now[MemberIndex][16])    + 
                (float.Parse( Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[next_spcity][7])) *50f   + 
                 float.Parse( Mainload.ShiJia_Now[next_spcity][3])*4
                 + float.Parse(Mainload.Member_now[MemberIndex][27]);
            if (TrueRandom.GetRanom(400) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[362][Mainload.SetData[4]];
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[363][Mainload.SetData[4]];
                }
            }
        
        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            float OKprate = float.Parse(Mainload.Member_qu[MemberIndex][12])    +
                (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[next_spcity][7])) * 50f +
                float.Parse(Mainload.ShiJia_Now[next_spcity][3]) * 4
                + float.Parse(Mainload.Member_qu[MemberIndex][19]);
            if (TrueRandom.GetRanom(400) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[362][Mainload.SetData[4]];
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[363][Mainload.SetData[4]];
                }
            }
        }
        else if (MemberClass == 2)
        {

            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            float OKprate = float.Parse(Mainload.MenKe_Now[MemberIndex][11]) +
                (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[next_spcity][7])) * 50f +
                 float.Parse(Mainload.ShiJia_Now[next_spcity][3]) * 4
                 + float.Parse(Mainload.MenKe_Now[MemberIndex][15]);
            if (TrueRandom.GetRanom(400) < OKprate)
            {
                Mainload.isTingZhan = true;
                str = AllText.Text_JiaoHuJinDu[362][Mainload.SetData[4]];
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 50)
                {
                    str = AllText.Text_JiaoHuJinDu[363][Mainload.SetData[4]];
                }
            }
        
        }

        Mainload.isTimeGoDay = true;

        return str;
    }



}
