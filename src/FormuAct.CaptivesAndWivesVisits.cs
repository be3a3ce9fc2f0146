/*
 * Static helpers on FormuAct that settle one-off interactions such as capturing and releasing
 * members, reading war odds, shifting relations, removing and taking offices, adding buffs and
 * closing cases. Each reads rows from the shared string tables in Mainload, rolls
 * TrueRandom.GetRanom against a threshold it works out, writes the outcome back into those tables,
 * and returns localized text from AllText.Text_JiaoHuJinDu chosen by Mainload.SetData[4]. Records
 * are strings split on '|', '@', '^' and '~', and the literal "null" marks an empty field or list.
 * ZhuaRen_FanWang appends "ShijiaIndex@MemberClass@name" entries to field 9 of a WangGData_now
 * row, and JiuRen_FanWang later removes them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{




    /// <summary>
    /// Rolls to release the member in MemberData_Jiu (an entry built by ZhuaRen_FanWang) from field
    /// 9 of WangGData_now[WangGIndex]. On success it returns "1|text"; on failure it returns
    /// "0|text".
    /// </summary>
    public static string JiuRen_FanWang(string MemberData_Jiu, int MemberClass_Act, int MemberIndex_Act, int WangGIndex)
    {
        string t = "null";
        // Stays 0 when no Member_King row has the same id in field 0 as the WangGData_now row, so
        // that ruler then adds nothing to the threshold.
        float TargetYunShi = 0;
        for (int i = 0; i < Mainload.Member_King.Count; i++)
        {
            if (Mainload.Member_King[i][0] == Mainload.WangGData_now[WangGIndex][0])
            {
                TargetYunShi = float.Parse(Mainload.Member_King[i][14]);
                break;
            }
        }
        float MemyYunShi = 0;
        // For a MemberClass_Act other than 0 or 1, the acting member adds 0.
        if (MemberClass_Act == 0)
        {
            MemyYunShi = float.Parse(Mainload.Member_now[MemberIndex_Act][16]);
        }
        else if (MemberClass_Act == 1)
        {
            MemyYunShi = float.Parse(Mainload.Member_qu[MemberIndex_Act][12]);
        }
        // The threshold adds the ruler's field 14, the actor's field and FamilyData[9]*50. For
        // example, 20 + 15 + 1*50 = 85, so a roll of 84 passes and 85 fails. Each step of
        // FamilyData[9] outweighs the other two terms at typical sizes.
        if (TrueRandom.GetRanom(150) < TargetYunShi + MemyYunShi + int.Parse(Mainload.FamilyData[9]) * 50)
        {
            t = "1|" + AllText.Text_JiaoHuJinDu[570][Mainload.SetData[4]];
            // MemberData_Jiu is split on '@': part 0 is the clan index, part 1 the member class,
            // and part 2 the name, which Get_Memberindex turns into a current row index.
            int ShijiaIndex = int.Parse(MemberData_Jiu.Split('@')[0]);
            int MemberClass = int.Parse(MemberData_Jiu.Split('@')[1]);
            int MemberIndex = FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, MemberData_Jiu.Split('@')[2]);
            // Passes state 0 here, where ZhuaRen_FanWang passes 26 on capture.
            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, MemberClass, MemberIndex);
            //加关系大成功
            int RelaxChangeNum = TrueRandom.GetRanom(2) + 2;
            // The tip replaces '@' with the amount RelaxChangeShiJia returns and '$' with the
            // requested change of 2 plus a roll.
            float doRelax = FormulaData.RelaxChangeShiJia(MemberIndex, RelaxChangeNum, ShijiaIndex, MemberClass);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[189][Mainload.SetData[4]].Replace("@", doRelax.ToString()).Replace("$", RelaxChangeNum.ToString()) });
            //删除已接触人
            string fWang = "null";
            string[] JiuRenList = Mainload.WangGData_now[WangGIndex][9].Split('|');
            for (int i = 0; i < JiuRenList.Length; i++)
            {
                if (JiuRenList[i] != MemberData_Jiu)
                {
                    if (fWang == "null")
                    {
                        fWang = JiuRenList[i];
                    }
                    else
                    {
                        fWang = fWang + "|" + JiuRenList[i];
                    }
                }
            }
            Mainload.WangGData_now[WangGIndex][9] = fWang;

        }
        else
        {
            // On failure the ruler's field 14 drops by 2 plus a roll. This is the same value added
            // into the threshold, so each failed attempt makes the next one harder. The amount is
            // shown through the '@' in text 569.
            int RelaxChangeNumB = TrueRandom.GetRanom(4) + 2;
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (Mainload.Member_King[i][0] == Mainload.WangGData_now[WangGIndex][0])
                {
                    Mainload.Member_King[i][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[i][14], (-RelaxChangeNumB).ToString(), true);
                    break;
                }
            }
            t = "0|" + AllText.Text_JiaoHuJinDu[569][Mainload.SetData[4]].Replace("@", RelaxChangeNumB.ToString());
        }
        return t;
    }


    //诏人
    public static string ZhuaRen_FanWang(int FanWangIndex, int ShijiaIndex, int MemberClass, int MemberIndex)
    {
        // A capture succeeds only if the product of WangGData_now fields 5 and 6 is strictly
        // greater than the product of the two '|' parts of the clan's ShiJia_Now field 11. A tie
        // fails and returns text 564 with no state change.
        string t = AllText.Text_JiaoHuJinDu[564][Mainload.SetData[4]];
        // For example, 3*40 = 120 against 2*50 = 100 succeeds, while 2*50 against 4*25 is a tie
        // and fails.
        float FanWangEcho = float.Parse(Mainload.WangGData_now[FanWangIndex][5]) * float.Parse(Mainload.WangGData_now[FanWangIndex][6]);
        float MyEcho = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[0]) * float.Parse(Mainload.ShiJia_Now[ShijiaIndex][11].Split('|')[1]);
        if (FanWangEcho > MyEcho)
        {
            t = AllText.Text_JiaoHuJinDu[565][Mainload.SetData[4]];
            string MemberData = "null";
            if (MemberClass == 0)
            {
                MemberData = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
            }
            else if (MemberClass == 1)
            {
                MemberData = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
            }
            // Sets state 26 on the captured member, the state that JiuRen_FanWang replaces with 0.
            FormulaData.MemberDataChangeForState(26, 1, ShijiaIndex, MemberClass, MemberIndex);
            // Relations between the ruler and the member's clan drop by 2 plus a roll.
            FormulaData.Relax_FanWangShijia(FanWangIndex, ShijiaIndex, -TrueRandom.GetRanom(2) - 2);
            // Field 9 holds "null" when empty; otherwise new entries are appended after a '|'. The
            // entry is clan, class and the member's field 0, joined with '@', which is the form
            // JiuRen_FanWang splits and matches.
            if (Mainload.WangGData_now[FanWangIndex][9] == "null")
            {
                Mainload.WangGData_now[FanWangIndex][9] = ShijiaIndex.ToString() + "@" + MemberClass.ToString() + "@" + MemberData;
            }
            else
            {
                Mainload.WangGData_now[FanWangIndex][9] = Mainload.WangGData_now[FanWangIndex][9] + "|" + ShijiaIndex.ToString() + "@" + MemberClass.ToString() + "@" + MemberData;
            }
        }
        return t;
    }




    //卜算战事件
    public static string ZhanBu_War(int CityID, int XianID, int MemberClass, int MemberIndex)
    {
        // Charges the actor stamina TiliCost[0] and then rolls against a per-class count field
        // (Member_now 33, Member_qu 23, MenKe_Now 16). On a pass it writes the predicted war side
        // into field 13 of the matching WarEvent_Now row. Result 0 returns text 560.
        string t = AllText.Text_JiaoHuJinDu[560][Mainload.SetData[4]];
        int ZhanBuTimes = 0;
        if (MemberClass == 0)
        {
            ZhanBuTimes = int.Parse(Mainload.Member_now[MemberIndex][33]);
            // The stamina fields differ by table: 30 for Member_now, 20 for Member_qu and 19 for
            // MenKe_Now. The same offsets are used by the other visit methods below.
            Mainload.Member_now[MemberIndex][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndex][30], (-Mainload.TiliCost[0]).ToString(), false);
        }
        else if (MemberClass == 1)
        {
            ZhanBuTimes = int.Parse(Mainload.Member_qu[MemberIndex][23]);
            Mainload.Member_qu[MemberIndex][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[MemberIndex][20], (-Mainload.TiliCost[0]).ToString(), false);
        }
        else if (MemberClass == 2)
        {
            ZhanBuTimes = int.Parse(Mainload.MenKe_Now[MemberIndex][16]);
            Mainload.MenKe_Now[MemberIndex][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.MenKe_Now[MemberIndex][19], (-Mainload.TiliCost[0]).ToString(), false);
        }
        int Result = 0;
        // A larger count field makes the roll against GetRanom(10) easier to pass. On a miss,
        // Result stays 0 and no war event is touched.
        if (TrueRandom.GetRanom(10) < ZhanBuTimes)
        {
            for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
            {
                // Field 3 of a war event is "CityID|XianID", so only the event at this exact
                // county is matched, and the break stops at the first one.
                if (Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
                {
                    bool DaiBiChaoChu = false;
                    // Each side's strength is the product of fields 4*5 against 7*8. For example,
                    // 100*2 = 200 against 80*2 = 160 gives Result 1, and since 200/160 = 1.25 <
                    // 1.5 the fight counts as close.
                    if (float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][5]) > float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][8]))
                    {
                        Result = 1;
                        if (float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][5]) / (float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][8])) < 1.5f)
                        {
                            DaiBiChaoChu = true;
                        }
                    }
                    else if (float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][5]) < float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][8]))
                    {
                        Result = 2;
                        if (float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][8]) / (float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][5])) < 1.5f)
                        {
                            DaiBiChaoChu = true;
                        }
                    }
                    // The non-short-circuit & draws the 30-out-of-100 roll even when the fight is
                    // not close. When it passes on a close fight, the prediction is flipped to the
                    // other side.
                    if (TrueRandom.GetRanom(100) < 30 & DaiBiChaoChu)
                    {
                        if (Result == 1)
                        {
                            Result = 2;
                        }
                        else
                        {
                            Result = 1;
                        }

                    }
                    // Field 13 receives the final prediction, including any flip, and the returned
                    // text follows the same value.
                    Mainload.WarEvent_Now[i][13] = Result.ToString();
                    break;
                }
            }
        }
        if (Result == 1)
        {
            t = AllText.Text_JiaoHuJinDu[558][Mainload.SetData[4]];
        }
        else if (Result == 2)
        {
            t = AllText.Text_JiaoHuJinDu[559][Mainload.SetData[4]];
        }
        return t;
    }


    //落拢父
    public static string La_Long_Fu(int MemberOtherQuIndex, int ShijiaIndex, int MemberClassBaifang, int MemberIndexBaifang)
    {
        // Reads the success rate from the first '|' part of field 20 of the Member_Other_qu row.
        // Stamina TiliCost[TiliCostIndex] is charged to the visitor (class 0 or 1) whether or not
        // the roll passes. This method does not set isTimeGoDay, unlike Tiao_Bo_Fu.
        string t = AllText.Text_JiaoHuJinDu[553][Mainload.SetData[4]];
        float SuccessRate = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherQuIndex][20].Split('|')[0]);
        if (MemberClassBaifang == 0)
        {
            Mainload.Member_now[MemberIndexBaifang][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndexBaifang][30], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        else if (MemberClassBaifang == 1)
        {
            Mainload.Member_qu[MemberIndexBaifang][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[MemberIndexBaifang][20], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        // For example, a rate of 40 passes on rolls 0 to 39.
        if (TrueRandom.GetRanom(100) < SuccessRate)
        {
            // Gives tenths: a roll of 3 gives (3+2)/10 = 0.5.
            float ChangeDo = (TrueRandom.GetRanom(4) + 2f) / 10f;
            // The target is the class-0 member of clan ShijiaIndex whose name is the tenth
            // '@'-free '|' part (index 9) of field 2 of the visited Member_Other_qu row. The
            // returned change is shown with one decimal.
            float DoChangeNum = FormulaData.RelaxChangeShiJia(FormulaData.Get_Memberindex(ShijiaIndex, 0, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherQuIndex][2].Split('|')[9]), ChangeDo, ShijiaIndex, 0);
            t = AllText.Text_JiaoHuJinDu[554][Mainload.SetData[4]].Replace("@", DoChangeNum.ToString("f1"));
        }
        return t;
    }





    //条博父
    public static string Tiao_Bo_Fu(int MemberIndex_otherQu, int ShijiaIndex, int ShijiaIndexB, int MemberClassBaifang, int MemberIndexBaifang)
    {
        // Uses the same rate source and stamina charge as La_Long_Fu, but a success lowers
        // relations between clans ShijiaIndex and ShijiaIndexB by 1 plus a roll, and it also wears
        // down the visited member's rate.
        string t = AllText.Text_JiaoHuJinDu[244][Mainload.SetData[4]];
        float SuccessRate = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex_otherQu][20].Split('|')[0]);
        if (MemberClassBaifang == 0)
        {
            Mainload.Member_now[MemberIndexBaifang][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndexBaifang][30], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        else if (MemberClassBaifang == 1)
        {
            Mainload.Member_qu[MemberIndexBaifang][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[MemberIndexBaifang][20], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        if (TrueRandom.GetRanom(100) < SuccessRate)
        {
            int ChangeNum = -TrueRandom.GetRanom(2) - 1;
            FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex, ShijiaIndexB, ChangeNum);
            // '@' becomes the first clan's name and '$' the second's.
            t = AllText.Text_JiaoHuJinDu[245][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", FormulaData.GetShijiaName(ShijiaIndexB, false));
            // Field 20 is rebuilt as "newRate|oldSecondPart": only the part before '|' drops, by 5
            // plus a roll, and the second part is kept as it was.
            Mainload.Member_Other_qu[ShijiaIndex][MemberIndex_otherQu][20] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex_otherQu][20].Split('|')[0], (-TrueRandom.GetRanom(5) - 5).ToString(), true) + "|" + Mainload.Member_Other_qu[ShijiaIndex][MemberIndex_otherQu][20].Split('|')[1];
        }
        // Set on success and failure alike, so every attempt passes the day.
        Mainload.isTimeGoDay = true;
        return t;
    }

    //罢官父
    public static string BaGuan_Fu(int ShijiaIndexA, int MemberiNdexA, int Lv_Guan, int Index_Guan, int CityID, int XianID, int MemberClassBaifang, int MemberIndexBaifang)
    {
        // On a successful roll this finds whoever holds the office given by Lv_Guan, Index_Guan,
        // CityID and XianID, removes them from it and rewrites their rank field. The visited
        // member's rate then drops sharply whether or not anyone held the office.
        string t = AllText.Text_JiaoHuJinDu[551][Mainload.SetData[4]];
        float SuccessRate = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[0]);
        if (MemberClassBaifang == 0)
        {
            Mainload.Member_now[MemberIndexBaifang][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndexBaifang][30], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        else if (MemberClassBaifang == 1)
        {
            Mainload.Member_qu[MemberIndexBaifang][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[MemberIndexBaifang][20], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        }
        if (TrueRandom.GetRanom(100) < SuccessRate)
        {
            int MemberIndexBaGuan = -1;
            string MemberDataBaGuan = "null";
            int ShijiaIndexBaGuan = 0;
            string MemberDataBaGuanStr = "null";

            // A county office lives in CityData_now[CityID][XianID+1]: Lv_Guan 0 uses slot
            // Index_Guan and Lv_Guan 1 uses slot 0. A city office (XianID -1) lives in
            // CityData_now[CityID][0]: Lv_Guan 2 uses slot Index_Guan+1 and Lv_Guan 3 uses slot 1.
            // Slots hold "clan|member", and "-2|null" means vacant.
            if (CityID >= 0 && XianID >= 0)
            {
                if (Lv_Guan == 0)
                {
                    if (Mainload.CityData_now[CityID][XianID + 1][Index_Guan] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[1];
                    }
                }
                else if (Lv_Guan == 1)
                {
                    if (Mainload.CityData_now[CityID][XianID + 1][0] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                    }
                }
            }
            else if (CityID >= 0 && XianID == -1)
            {
                if (Lv_Guan == 2)
                {
                    if (Mainload.CityData_now[CityID][0][Index_Guan + 1] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[1];
                    }
                }
                else if (Lv_Guan == 3)
                {
                    if (Mainload.CityData_now[CityID][0][1] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                    }

                }
            }
            else if (Lv_Guan == 3)
            {
                // For example, Index_Guan 3 reads KingCityData_now[1].
                MemberDataBaGuanStr = Mainload.KingCityData_now[Index_Guan - 2].Split('|')[1];
                ShijiaIndexBaGuan = int.Parse(Mainload.KingCityData_now[Index_Guan - 2].Split('|')[0]);
            }
            else
            {
                // Levels from 4 up index Guan_JingCheng from 0, so Lv_Guan 4 reads
                // Guan_JingCheng[0][Index_Guan].
                if (Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan] != "-2|null")
                {
                    ShijiaIndexBaGuan = int.Parse(Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan].Split('|')[0]);
                    MemberDataBaGuanStr = Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan].Split('|')[1];
                }
            }

            // Still "null" when the slot was vacant or no branch matched. Then MemberIndexBaGuan
            // stays -1 and nobody is removed.
            if (MemberDataBaGuanStr != "null")
            {
                List<string> MemberName_MemberIndex = FormulaData.GetMemberName_MemberIndex(ShijiaIndexBaGuan, MemberDataBaGuanStr);
                MemberDataBaGuan = MemberName_MemberIndex[0];
                MemberIndexBaGuan = int.Parse(MemberName_MemberIndex[1]);
            }

            if (MemberIndexBaGuan >= 0)
            {
                FormulaData.GuanZhi_Null(Lv_Guan, Index_Guan, CityID, XianID, MemberDataBaGuan, 1, MemberIndexBaGuan);
                // The removed holder is set to state 0 with clan index ShijiaIndexBaGuan and class
                // 0.
                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexBaGuan, 0, MemberIndexBaGuan);
                // The new rank string follows the "type@level@index@city@county|x" layout that
                // QiuGuan_Fu reads back. Lv_Guan 3 with Index_Guan >= 3 becomes "5@3@2@-1@-1|0".
                // Other Lv_Guan above 0 step down one level, so Lv_Guan 4 gives "5@3@0@-1@-1|0".
                // Lv_Guan 0 gives "0@0@0@-1@-1|0".
                if (ShijiaIndexBaGuan == -1)
                {
                    if (Lv_Guan == 3 && Index_Guan >= 3)
                    {
                        Mainload.Member_now[MemberIndexBaGuan][12] = "5@3@2@-1@-1|0";
                    }
                    else if (Lv_Guan > 0)
                    {
                        Mainload.Member_now[MemberIndexBaGuan][12] = "5@" + (Lv_Guan - 1).ToString() + "@0@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_now[MemberIndexBaGuan][12] = "0@0@0@-1@-1|0";
                    }
                }
                else if (ShijiaIndexBaGuan >= 0)
                {

                    // Members of clans other than the player's keep this string in field 9, not
                    // field 12.
                    if (Lv_Guan == 3 && Index_Guan >= 3)
                    {
                        Mainload.Member_other[ShijiaIndexBaGuan][MemberIndexBaGuan][9] = "5@3@2@-1@-1|0";
                    }
                    else if (Lv_Guan > 0)
                    {
                        Mainload.Member_other[ShijiaIndexBaGuan][MemberIndexBaGuan][9] = "5@" + (Lv_Guan - 1).ToString() + "@0@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_other[ShijiaIndexBaGuan][MemberIndexBaGuan][9] = "0@0@0@-1@-1|0";
                    }
                }
                else if (ShijiaIndexBaGuan == -100)
                {
                    // Clan -100 entries live in Member_Hanmen and are deleted outright. RemoveAt
                    // shifts every later index in that list down by one.
                    Mainload.Member_Hanmen.RemoveAt(MemberIndexBaGuan);
                }
            }
            // The visited member's rate drops by 30 plus a roll, keeping the second part of field
            // 20 after '|'.
            Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[0], (-TrueRandom.GetRanom(20) - 30).ToString(), true) + "|" + Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[1];
            t = AllText.Text_JiaoHuJinDu[552][Mainload.SetData[4]];
        }
        return t;
    }

    /// <summary>
    /// Like BaGuan_Fu, but the visitor is always a Member_now row and, on success, takes the
    /// cleared office. The visitor first gives up any office they hold, the evicted holder keeps
    /// the same level instead of dropping one, the visitor may gain a buff, and the family level is
    /// updated. It returns text 550 on success and 551 otherwise.
    /// </summary>
    public static string QiuGuan_Fu(int ShijiaIndexA, int MemberiNdexA, int MemberIndex_Baifang, int Lv_Guan, int Index_Guan, int CityID, int XianID)
    {
        string t = AllText.Text_JiaoHuJinDu[551][Mainload.SetData[4]];
        float SuccessRate = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[0]);
        Mainload.Member_now[MemberIndex_Baifang][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndex_Baifang][30], (-Mainload.TiliCost[Mainload.TiliCostIndex]).ToString(), false);
        if (TrueRandom.GetRanom(100) < SuccessRate)
        {
            // Reads the visitor's rank from the part of field 12 before '|', split on '@': part 1
            // is the level, part 2 the index, part 3 the city and part 4 the county. This matches
            // the strings written by BaGuan_Fu.
            string[] MemberyZhiWei_Now = Mainload.Member_now[MemberIndex_Baifang][12].Split('|')[0].Split('@');
            // Only when the index part is not "0" is the visitor's current office cleared, using
            // mode 2 and the first '|' part of field 4 as the name.
            if (MemberyZhiWei_Now[2] != "0")
            {
                FormulaData.GuanZhi_Null(int.Parse(MemberyZhiWei_Now[1]), int.Parse(MemberyZhiWei_Now[2]), int.Parse(MemberyZhiWei_Now[3]), int.Parse(MemberyZhiWei_Now[4]), Mainload.Member_now[MemberIndex_Baifang][4].Split('|')[0], 2, MemberIndex_Baifang);
            }

            int MemberIndexBaGuan = -1;
            string MemberDataBaGuan = "null";
            int ShijiaIndexBaGuan = 0;
            string MemberDataBaGuanStr = "null";

            // Finds the current holder of the requested office with the same slot addressing as
            // BaGuan_Fu.
            if (CityID >= 0 && XianID >= 0)
            {
                if (Lv_Guan == 0)
                {
                    if (Mainload.CityData_now[CityID][XianID + 1][Index_Guan] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][XianID + 1][Index_Guan].Split('|')[1];
                    }
                }
                else if (Lv_Guan == 1)
                {
                    if (Mainload.CityData_now[CityID][XianID + 1][0] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[1];
                    }
                }
            }
            else if (CityID >= 0 && XianID == -1)
            {
                if (Lv_Guan == 2)
                {
                    if (Mainload.CityData_now[CityID][0][Index_Guan + 1] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][0][Index_Guan + 1].Split('|')[1];
                    }
                }
                else if (Lv_Guan == 3)
                {
                    if (Mainload.CityData_now[CityID][0][1] != "-2|null")
                    {
                        ShijiaIndexBaGuan = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
                        MemberDataBaGuanStr = Mainload.CityData_now[CityID][0][1].Split('|')[1];
                    }

                }
            }
            else if (Lv_Guan == 3)
            {
                MemberDataBaGuanStr = Mainload.KingCityData_now[Index_Guan - 2].Split('|')[1];
                ShijiaIndexBaGuan = int.Parse(Mainload.KingCityData_now[Index_Guan - 2].Split('|')[0]);
            }
            else
            {
                if (Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan] != "-2|null")
                {
                    ShijiaIndexBaGuan = int.Parse(Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan].Split('|')[0]);
                    MemberDataBaGuanStr = Mainload.Guan_JingCheng[Lv_Guan - 4][Index_Guan].Split('|')[1];
                }
            }

            if (MemberDataBaGuanStr != "null")
            {
                List<string> MemberName_MemberIndex = FormulaData.GetMemberName_MemberIndex(ShijiaIndexBaGuan, MemberDataBaGuanStr);
                MemberDataBaGuan = MemberName_MemberIndex[0];
                MemberIndexBaGuan = int.Parse(MemberName_MemberIndex[1]);
            }

            if (MemberIndexBaGuan >= 0)
            {
                FormulaData.GuanZhi_Null(Lv_Guan, Index_Guan, CityID, XianID, MemberDataBaGuan, 1, MemberIndexBaGuan);
                FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexBaGuan, 0, MemberIndexBaGuan);
                if (ShijiaIndexBaGuan == -1)
                {
                    // Unlike BaGuan_Fu, the evicted holder gets "5@Lv_Guan@0..." at the same
                    // level, with no special case for Index_Guan.
                    Mainload.Member_now[MemberIndexBaGuan][12] = "5@" + Lv_Guan.ToString() + "@0@-1@-1|0";
                }
                else if (ShijiaIndexBaGuan >= 0)
                {
                    Mainload.Member_other[ShijiaIndexBaGuan][MemberIndexBaGuan][9] = "5@" + Lv_Guan.ToString() + "@0@-1@-1|0";
                }
                else if (ShijiaIndexBaGuan == -100)
                {
                    Mainload.Member_Hanmen.RemoveAt(MemberIndexBaGuan);
                }
            }
            // The nested rolls give buff 11 about 0.8*0.8 = 64% of the time, buff 14 about 0.8*0.2
            // = 16%, and no buff about 20%.
            if (TrueRandom.GetRanom(100) < 80)
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_Baifang, 11);
                }
                else
                {
                    FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndex_Baifang, 14);
                }

            }
            // Clan -1 with the visitor's index hands the office to the player's member. This comes
            // after the old holder has been cleared above.
            FormulaData.GuanZhi_Get(Lv_Guan, Index_Guan, CityID, XianID, -1, MemberIndex_Baifang,true);
            // The family level change comes from AllShenFenData[5][Lv_Guan][1].
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][Lv_Guan][1]));
            // As in BaGuan_Fu, the rate drops by 30 plus a roll and the second part of field 20 is
            // kept.
            Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[0], (-TrueRandom.GetRanom(20) - 30).ToString(), true) + "|" + Mainload.Member_Other_qu[ShijiaIndexA][MemberiNdexA][20].Split('|')[1];
            t = AllText.Text_JiaoHuJinDu[550][Mainload.SetData[4]];
        }
        return t;
    }


    /// <summary>
    /// Charges the actor TiliCost[0] stamina and rolls their count field against GetRanom(17). On a
    /// pass it tries to give Member_now[MemberIndexB] one buff tagged "@-1". The field offsets
    /// match ZhanBu_War, but the roll range is 17 instead of 10, so the same skill passes less
    /// often.
    /// </summary>
    public static string XiangMian_Result(int MemberClassA, int MemberIndexA, int MemberIndexB)
    {
        string t = AllText.Text_JiaoHuJinDu[541][Mainload.SetData[4]];
        int ZhanBuTimes = 0;
        if (MemberClassA == 0)
        {
            ZhanBuTimes = int.Parse(Mainload.Member_now[MemberIndexA][33]);
            Mainload.Member_now[MemberIndexA][30] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_now[MemberIndexA][30], (-Mainload.TiliCost[0]).ToString(), false);
        }
        else if (MemberClassA == 1)
        {
            ZhanBuTimes = int.Parse(Mainload.Member_qu[MemberIndexA][23]);
            Mainload.Member_qu[MemberIndexA][20] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_qu[MemberIndexA][20], (-Mainload.TiliCost[0]).ToString(), false);
        }
        else if (MemberClassA == 2)
        {
            ZhanBuTimes = int.Parse(Mainload.MenKe_Now[MemberIndexA][16]);
            Mainload.MenKe_Now[MemberIndexA][19] = FormulaData.YiBaiNumChange_Zheng(Mainload.MenKe_Now[MemberIndexA][19], (-Mainload.TiliCost[0]).ToString(), false);
        }
        if (TrueRandom.GetRanom(17) < ZhanBuTimes)
        {
            List<string> BuffTable = new List<string>() { "2", "3", "4", "5", "6", "10" };
            // The table size is passed to the roll so it can index any of the six buff ids.
            string BuffDo = BuffTable[TrueRandom.GetRanom(BuffTable.Count)];
            // Buffs 4 and 5 are matched to the fourth-indexed '|' part of field 4. When that part
            // is "0", a 4 becomes 5; when it is "1", a 5 becomes 4. Other values leave the pick
            // unchanged.
            if (BuffDo == "4" && Mainload.Member_now[MemberIndexB][4].Split('|')[4] == "0")
            {
                BuffDo = "5";
            }
            else if (BuffDo == "5" && Mainload.Member_now[MemberIndexB][4].Split('|')[4] == "1")
            {
                BuffDo = "4";
            }
            // This is a substring test, so any existing entry containing "@-1" blocks a new one.
            // When that happens, the method returns text 541 even though the roll passed.
            if (!Mainload.Member_now[MemberIndexB][23].Contains("@-1"))
            {
                if (Mainload.Member_now[MemberIndexB][23] == "null")
                {
                    // Field 23 is a '|' list of "buff@-1" entries, with "null" marking an empty
                    // list.
                    Mainload.Member_now[MemberIndexB][23] = BuffDo + "@-1";
                }
                else
                {
                    Mainload.Member_now[MemberIndexB][23] = Mainload.Member_now[MemberIndexB][23] + "|" + BuffDo + "@-1";
                }
                // The message shows the buff's name from Text_AllBuff, picked by the buff id.
                t = AllText.Text_JiaoHuJinDu[542][Mainload.SetData[4]].Replace("@", AllText.Text_AllBuff[int.Parse(BuffDo)][Mainload.SetData[4]]);
            }

        }
        return t;
    }


    //诏亲民
    public static bool ZhaoZu_Minju (int CoinsNow,int CoinsFit)
    {
        // The threshold is (CoinsFit/CoinsNow - 0.35)*100. For example, 60/100 gives 25, so rolls
        // 0 to 24 pass, and any CoinsFit at or below 35% of CoinsNow never passes. Float division
        // means a zero CoinsNow with positive CoinsFit gives +Infinity, and 0/0 gives NaN, which
        // fails every comparison.
        bool t = false;
        if (TrueRandom.GetRanom(100) < ((float)CoinsFit / (float)CoinsNow - 0.35f) * 100)
        {
            t = true;
        }
        // The day advances whatever the result.
        Mainload.isTimeGoDay = true;
        return t;
    }

    //平洗案件
    public static List<string> PingXi_AnJian(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int ShijiaIndexB, int MemberClassB, int MemberIndexB, string EventID, string EventNum)
    {
        // Returns two strings: "1" with text 351 on success, or "0" with text 350. The success
        // check works on B's county and uses clan standings. A success also removes the first
        // matching "L" event record between A and B from that county, but still returns "1" when
        // no record matches.
        string t = "0";
        string ChangeResult = AllText.Text_JiaoHuJinDu[350][Mainload.SetData[4]];


        int CityID = 0;
        int XianID = 0;
        string NameA = "null";
        string NameB = "null";

        // Clan index -1 means the player's family tables (Member_now and Member_qu). Indices from
        // 0 up use Member_other and Member_Other_qu. The name is field 0 in every case.
        if (ShijiaIndexA == -1)
        {
            if (MemberClassA == 0)
            {
                NameA = Mainload.Member_now[MemberIndexA][0];
            }
            else if (MemberClassA == 1)
            {
                NameA = Mainload.Member_qu[MemberIndexA][0];
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            if (MemberClassA == 0)
            {
                NameA = Mainload.Member_other[ShijiaIndexA][MemberIndexA][0];
            }
            else if (MemberClassA == 1)
            {
                NameA = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][0];
            }
        }

        // The county comes from B. For the player's family it is taken through the residence index
        // in Member_now field 3 or Member_qu field 4 into Fudi_now, whose field 0 is
        // "city|county". For other clans it comes from ShiJia_Now field 5.
        if (ShijiaIndexB == -1)
        {
            int FudiIndex = 0;
            if (MemberClassB == 0)
            {
                FudiIndex = int.Parse(Mainload.Member_now[MemberIndexB][3].Split('|')[0]);
                NameB = Mainload.Member_now[MemberIndexB][0];
            }
            else if (MemberClassB == 1)
            {
                FudiIndex = int.Parse(Mainload.Member_qu[MemberIndexB][4].Split('|')[0]);
                NameB = Mainload.Member_qu[MemberIndexB][0];
            }
            CityID = int.Parse(Mainload.Fudi_now[FudiIndex][0].Split('|')[0]);
            XianID = int.Parse(Mainload.Fudi_now[FudiIndex][0].Split('|')[1]);
        }
        else if (ShijiaIndexB >= 0)
        {
            CityID = int.Parse(Mainload.ShiJia_Now[ShijiaIndexB][5].Split('|')[0]);
            XianID = int.Parse(Mainload.ShiJia_Now[ShijiaIndexB][5].Split('|')[1]);
            if (MemberClassB == 0)
            {
                NameB = Mainload.Member_other[ShijiaIndexB][MemberIndexB][0];
            }
            else if (MemberClassB == 1)
            {
                NameB = Mainload.Member_Other_qu[ShijiaIndexB][MemberIndexB][0];
            }
        }

        int SuccessRate = 0;
        // Slot 0 of the county row holds the clan of that county's office holder. Success is
        // certain when that clan is -1 or when B is the player's own member.
        if (Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0] == "-1" || ShijiaIndexB == -1)
        {
            SuccessRate = 100;
        }
        else if (ShijiaIndexB >= 0)
        {
            // This can fall below 0 or rise past 100. For example, FamilyData[4] = 3 with B's
            // field 7 at 2 and field 3 at 10 gives (3-2)*50 + 10*2 = 70.
            SuccessRate = Mathf.RoundToInt((float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][7])) * 50f + float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][3]) * 2f);
            // The county holder's clan adds its own term by the same formula. A vacant "-2|null"
            // slot parses to -2 and adds nothing.
            if (int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]) >= 0)
            {
                int ZhuJiaIndex = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
                SuccessRate = SuccessRate + Mathf.RoundToInt((float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ZhuJiaIndex][7])) * 50f + float.Parse(Mainload.ShiJia_Now[ZhuJiaIndex][3]) * 2f);
            }
        }

        if (TrueRandom.GetRanom(100)< SuccessRate)
        {
            t = "1";
            ChangeResult = AllText.Text_JiaoHuJinDu[351][Mainload.SetData[4]];
            int EventGTTableIndex = -1;
            // County field 6 is a '|' list of '^' records, with "null" meaning none.
            if (Mainload.CityData_now[CityID][XianID + 1][6] != "null")
            {
                string[] CityGT = Mainload.CityData_now[CityID][XianID + 1][6].Split('|');
                for (int i = 0; i < CityGT.Length; i++)
                {
                    // A record matches when its first '^' part is "L~EventID", part 1 equals
                    // EventNum, part 4 is B's name and part 6 is A's name. The order of the two
                    // names matters. Only the first match is taken.
                    if (CityGT[i].Split('^')[0].Split('~')[0] == "L" && CityGT[i].Split('^')[0].Split('~')[1] == EventID && CityGT[i].Split('^')[4] == NameB && CityGT[i].Split('^')[6] == NameA && CityGT[i].Split('^')[1] == EventNum)
                    {
                        EventGTTableIndex = i;
                        break;
                    }
                }
            }
            if (EventGTTableIndex >= 0)
            {
                FormulaData.RemoveEventG(CityID, XianID, EventGTTableIndex);

            }
        }
        return new List<string> { t, ChangeResult };

    }




}
