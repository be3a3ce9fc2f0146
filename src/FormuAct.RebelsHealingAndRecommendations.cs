/*
 * Resolves six actions that members take against Mainload's global tables, whose records are
 * '|'-joined strings with '@'-joined sub-parts: persuasion, harassment, healing, Bao_Guan and two
 * recommendations at court. Each method parses the fields it needs and compares a computed chance
 * with a TrueRandom.GetRanom roll. It then rewrites records by splitting and rejoining them, or
 * hands the change to FormulaData and CreateMemberEvent. The first four methods spend the actor's
 * stamina (Mainload.TiliCost[Mainload.TiliCostIndex]) and set Mainload.isTimeGoDay. The two
 * recommendation methods do neither. Every method returns message text from
 * AllText.Text_JiaoHuJinDu in the language column Mainload.SetData[4], so callers get the outcome
 * only as text plus the shared-state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
//行动相关公式

public partial class FormuAct : MonoBehaviour
{
    #region[化缘]
    /// <summary>
    /// cityID_XianID is "city|county". A county of "-1" selects the city's own record at
    /// CityData_now[city][0][0]. Any other county selects CityData_now[city][county+1][5], because
    /// slot 0 of a city's list holds the city itself. MemberClass 0, 1 and 2 pick the actor from
    /// Member_now, Member_qu and MenKe_Now, and MemberIndex indexes that table.
    /// </summary>
    public static string QuanXiang_PanJun(int MemberClass,int MemberIndex,string cityID_XianID)
    {
        string result = " ";
        // Part 1 is read without a length check, so the string must always carry both parts.
        string[] cityAndCounty = cityID_XianID.Split('|');
        float num3 = 0;
        float num4 = 0;
        float actorSkill = 0;
        float TiChang = 0;
        // Starts empty so that MemberClass 2 skips the scan below and never gets the TiChang
        // bonus.
        string[] TaoKeStatu = new string[0];
        if (MemberClass==0)
        {
            TaoKeStatu = Mainload.Member_now[MemberIndex][23].Split('|');
        }
        else if (MemberClass == 1)
        {
            TaoKeStatu = Mainload.Member_qu[MemberIndex][27].Split('|');
        }
        // Each '|' entry of the member's trait field is checked. Any entry whose first '@' part is
        // "8" sets TiChang to a fixed 20, and the loop stops at the first match, so several
        // matches still give 20.
        for (int i = 0; i < TaoKeStatu.Length; i++)
        {
            if (TaoKeStatu[i].Split('@')[0] == "8")
            {
                TiChang = 20;
                break;
            }
        }
        if (cityAndCounty[1] != "-1")
        {
            // In the county record, part 2 becomes num4, which is subtracted from the chance, and
            // part 3 becomes num3, which is added and must be at least 90.
            int buzhen = int.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][int.Parse(cityAndCounty[1]) + 1][5].Split('|')[0]);
            num3 = float.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][int.Parse(cityAndCounty[1]) + 1][5].Split('|')[3]);
            num4 = float.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][int.Parse(cityAndCounty[1]) + 1][5].Split('|')[2]);
        }
        else
        {
            // The city record uses the same part layout as a county record, so the chance formula
            // is the same for both.
            int buzhen = int.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[0]);
            num3 = float.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[3]);
            num4 = float.Parse(Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[2]);
        }

        // Stamina is taken before the roll, so it is spent whether persuasion succeeds or fails.
        // Any MemberClass other than 0, 1 or 2 spends nothing and leaves actorSkill at 0.
        if (MemberClass==0)
        {
            //消减体力
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            actorSkill = float.Parse(Mainload.Member_now[MemberIndex][27]);
        }
        else if (MemberClass == 1)
        {
            //消减体力
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            actorSkill = float.Parse(Mainload.Member_qu[MemberIndex][19]);
        }
        else if (MemberClass == 2)
        {
            //消减体力
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            actorSkill = float.Parse(Mainload.MenKe_Now[MemberIndex][15]);
        }

        // successChance stays 0 unless num3 is at least 90 and actorSkill at least 50, so below those thresholds
        // the roll can never win. Example: actorSkill = 80, num3 = 95, num4 = 30, with the trait gives
        // 40 + 95 - 30 + 20 = 125 against a roll of GetRanom(200).
        float successChance = 0;
        if (num3>=90 && actorSkill>=50)
        {
            successChance = actorSkill * 0.5f + num3 - num4 + TiChang;
        }
        
        if (TrueRandom.GetRanom(200) < successChance)
        {
            if (cityAndCounty[1]!="-1")
            {
                // Only the county case calls NewShijiaData, and it does so before the county
                // record is rewritten.
                FormulaData.NewShijiaData(int.Parse(cityAndCounty[0]), int.Parse(cityAndCounty[1]),false);
                // Part 0 becomes "-1", part 1 is kept, part 2 is replaced with 40 + GetRanom(40),
                // and part 3 is kept. Anything after part 3 is dropped. Example: "3|700|25|95"
                // with a roll of 12 becomes "-1|700|52|95".
                Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5] = "-1|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[1] + "|" + (TrueRandom.GetRanom(40) + 40).ToString() + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[3];
            }
            else
            {
                Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0] = "-1|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[1] + "|" + (TrueRandom.GetRanom(40) + 40).ToString() + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[3];
            }
            // Called after the rewrite, so isCityAllBack sees the "-1" just written into part 0.
            FormulaData.isCityAllBack(int.Parse(cityAndCounty[0]));

            // The event is queued with type "11" and the location string exactly as the caller
            // passed it.
            Mainload.Event_now.Add(new List<string>() { "11",cityID_XianID});


            result = AllText.Text_JiaoHuJinDu[326][Mainload.SetData[4]];

            // On each success the pair 30,1 is queued on AchDataUpdate.
            Mainload.AchDataUpdate.Add(new List<int>() { 30,1});
        }
        else
        {
            // On failure field3Change is negative, so field 3 moves down by 20 plus GetRanom(20) through
            // YiBaiNumChange. The same negative value is substituted into the message.
            int field3Change = -(TrueRandom.GetRanom(20) + 20);
            // Only part 3 changes. Parts 0 to 2 are copied through, and the new part 3 is whatever
            // YiBaiNumChange returns for the old value and field3Change.
            if (cityAndCounty[1] != "-1")
            {
                string astr = FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[3],field3Change.ToString(), true);
                Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5] = Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[0] + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[1] + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][(int.Parse(cityAndCounty[1]) + 1)][5].Split('|')[2] + "|" + astr;
            }
            else
            {
                string astr = FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[3], field3Change.ToString(), true);
                Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0] = Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[0] + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[1] + "|" + Mainload.CityData_now[int.Parse(cityAndCounty[0])][0][0].Split('|')[2] + "|" + astr;
            }

            // The message shows the change with its minus sign, for example "-27".
            result = AllText.Text_JiaoHuJinDu[327][Mainload.SetData[4]].Replace("@", field3Change.ToString());
        }


        // Set after both outcomes, so a failed attempt still counts as the day's action.
        Mainload.isTimeGoDay = true;
        return result;
    }




    //骚扰
    public static string SaoRao_Shijia(int shijiaIndex, int MemberClass, int MemberIndex, string cityID_XianID)
    {
        // Harasses the location given by cityID_XianID, with the same city/county record choice as
        // QuanXiang_PanJun. num4 comes from part 1 and num3 from part 3. shijiaIndex selects the
        // ShiJia_Now row whose field 7 lowers the chance, and that same index is recorded on
        // success.
        string result = " ";
        // The location string is split once for each part. County -1 means the city record at
        // [0][0].
        int cityIndex = int.Parse(cityID_XianID.Split('|')[0]);
        int countyIndex = int.Parse(cityID_XianID.Split('|')[1]);
        float num3 = 0;
        int num4 = 0;
        float actorSkill = 0;
        if (countyIndex!=-1)
        {
            num4= int.Parse(Mainload.CityData_now[cityIndex][countyIndex+1][5].Split('|')[1]);
            num3 = float.Parse(Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[3]);
        }
        else
        {
            num4 = int.Parse(Mainload.CityData_now[cityIndex][0][0].Split('|')[1]);
            num3 = float.Parse(Mainload.CityData_now[cityIndex][0][0].Split('|')[3]);
        }

        // Classes 0 and 1 add the member event "15@0@null@0@1" only if their event field
        // (Member_now field 24, Member_qu field 17) does not already contain it, so repeat
        // harassment does not stack it. Class 2 gets no event.
        if (MemberClass == 0)
        {
            //消减体力
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            actorSkill = float.Parse(Mainload.Member_now[MemberIndex][27]);

            string astr = "15@0@null@0@1";
            if (!Mainload.Member_now[MemberIndex][24].Contains(astr))
            {
                CreateMemberEvent.AddMemberEvent(astr, -1, 0, MemberIndex, 0);
            }
        }
        else if (MemberClass == 1)
        {
            //消减体力
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            actorSkill = float.Parse(Mainload.Member_qu[MemberIndex][19]);

            string astr = "15@0@null@0@1";
            if (!Mainload.Member_qu[MemberIndex][17].Contains(astr))
            {
                CreateMemberEvent.AddMemberEvent(astr, -1, 1, MemberIndex, 0);
            }
        }
        else if (MemberClass == 2)
        {
            //消减体力
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            actorSkill = float.Parse(Mainload.MenKe_Now[MemberIndex][15]);
        }

        // Success needs field 1 above 500 and a GetRanom(200) roll below num3 + actorSkill * 0.5 - clan
        // field 7 * 20. Example: num3 = 60, actorSkill = 80, clan field 7 = 2 gives 60 + 40 - 40 = 60.
        // When the holding's field 1 is 500 or less, harassment always fails.
        if (TrueRandom.GetRanom(200)< (num3)+(actorSkill)*0.5f- float.Parse(Mainload.ShiJia_Now[shijiaIndex][7])*20f && num4>500)
        {
            // Inside a success, a GetRanom(100) roll below 70 lowers part 3. Otherwise the record
            // is untouched and message 329 is returned.
            if (TrueRandom.GetRanom(100) < 70)
            {
                // buzhen is 10 + GetRanom(10). It is both subtracted from part 3 and inserted into
                // message 328.
                int buzhen = TrueRandom.GetRanom(10) + 10;
                if (countyIndex != -1)
                {
                    // Part 3 is parsed with int.Parse and rewritten as an integer, with parts 0 to
                    // 2 kept and later parts dropped. Example: "…|60" with buzhen 14 becomes
                    // "…|46".
                    Mainload.CityData_now[cityIndex][countyIndex + 1][5] = Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[0] + "|" + Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[1] + "|" + Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[2] + "|" + (int.Parse(Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[3]) - buzhen).ToString();
                }
                else
                {
                    Mainload.CityData_now[cityIndex][0][0] = Mainload.CityData_now[cityIndex][0][0].Split('|')[0] + "|" + Mainload.CityData_now[cityIndex][0][0].Split('|')[1] + "|" + Mainload.CityData_now[cityIndex][0][0].Split('|')[2] + "|" + (int.Parse(Mainload.CityData_now[cityIndex][0][0].Split('|')[3]) - buzhen).ToString();
                }
                result = AllText.Text_JiaoHuJinDu[328][Mainload.SetData[4]].Replace("@", buzhen.ToString());
            }
            else
            {
                result = AllText.Text_JiaoHuJinDu[329][Mainload.SetData[4]];
            }

            // The list is replaced, not appended, on every success, including the branch that
            // changed nothing. It holds the clan, city and county indexes in that order.
            Mainload.SaoRao_ShiJia = new List<int> { shijiaIndex, cityIndex, countyIndex };
        }
        else
        {
            // A failed attempt still lowers part 3, by GetRanom(2) + 1, with the same rewrite as
            // on success.
            int fieldDrop = TrueRandom.GetRanom(2) + 1;
            if (countyIndex != -1)
            {
                Mainload.CityData_now[cityIndex][countyIndex + 1][5] = Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[0] + "|" + Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[1] + "|" + Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[2] + "|" + (int.Parse(Mainload.CityData_now[cityIndex][countyIndex + 1][5].Split('|')[3]) - fieldDrop).ToString();
            }
            else
            {
                Mainload.CityData_now[cityIndex][0][0] = Mainload.CityData_now[cityIndex][0][0].Split('|')[0] + "|" + Mainload.CityData_now[cityIndex][0][0].Split('|')[1] + "|" + Mainload.CityData_now[cityIndex][0][0].Split('|')[2] + "|" + (int.Parse(Mainload.CityData_now[cityIndex][0][0].Split('|')[3]) - fieldDrop).ToString();
            }
            // Message 330 reports the size of that drop.
            result = AllText.Text_JiaoHuJinDu[330][Mainload.SetData[4]].Replace("@", fieldDrop.ToString());
        }
    

        Mainload.isTimeGoDay = true;
        return result;
    }
    #endregion

    #region[治疗]

    //治疗
    public static string Zhi_Liao(int MemberClass,string MemberIndexAct,int MemberIndexBeActed,int ShijiaIndex,int EventIndex)
    {
        // The result starts as failure text 320 and is replaced only on success. MemberIndexAct is
        // "index|kind", plus a third part when kind is "-1". Kind "0" selects Member_now and kind
        // "1" selects Member_qu. Kind "-1" selects Doctor_now, where part 2 is the outer index and
        // part 0 the inner one.
        string result = AllText.Text_JiaoHuJinDu[320][Mainload.SetData[4]];
        int successChance = 0;
        if (MemberIndexAct.Split('|')[1] == "0" )
        {
            Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] )- Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

            // Field 33 times 15 is the chance out of GetRanom(100). Example: a value of 4 gives
            // 60.
            successChance = int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][33]) * 15;
        }
        else if (MemberIndexAct.Split('|')[1] == "1")
        {
            Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            successChance = int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][23]) * 15;
        }
        else if (MemberIndexAct.Split('|')[1] == "-1")
        {
            // A Doctor_now actor spends no stamina. Part 4 of its field 2, times 20, is the
            // chance, so 3 gives 60. Any other kind leaves successChance at 0 and spends nothing.
            successChance = int.Parse(Mainload.Doctor_now[int.Parse(MemberIndexAct.Split('|')[2])][int.Parse(MemberIndexAct.Split('|')[0])][2].Split('|')[4]) * 20;
        }
        if (TrueRandom.GetRanom(100)<successChance)
        {

            // MemberClass picks the patient's table. The cases are 5 for Member_now (event field
            // 24), 6 for Member_qu (17), 59 for Member_other (13), 77 for Member_Other_qu (14), 78
            // for Member_King (12) and 99 for Member_King_qu (14). In each case task "49" is
            // finished with the event id, part 0 of the EventIndex-th entry, before
            // RemoveMember_Event takes that entry out.
            if (MemberClass==5)
            {
                //完成任务,移除事件
                CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_now[MemberIndexBeActed][0], "null", Mainload.Member_now[MemberIndexBeActed][24].Split('|')[EventIndex].Split('@')[0]);
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 0, EventIndex);
            }
            else if ( MemberClass == 6)
            {
                //完成任务,移除事件
                CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_qu[MemberIndexBeActed][0], "null", Mainload.Member_qu[MemberIndexBeActed][17].Split('|')[EventIndex].Split('@')[0]);
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 1, EventIndex);
            }
            else
            {
                if (MemberClass == 59)
                {
                    // The RelaxChangeShiJia amount is (GetRanom(20) + 20) / 100, so a roll of 5
                    // gives 0.25. Its return value goes into tip 103 with two decimals, next to
                    // the patient's name from part 0 of field 2.
                    float shenwang = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, (TrueRandom.GetRanom(20) + 20) / 100.0f, ShijiaIndex, 0);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][2].Split('|')[0]).Replace("$", shenwang.ToString("f2")) });

                    //完成任务,移除事件
                    CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][0], "null", Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][13].Split('|')[EventIndex].Split('@')[0]);
                    // The third argument to RemoveMember_Event is 0 for the unsuffixed tables and
                    // 1 for the _qu tables, not MemberClass itself.
                    CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 0, EventIndex);
                }
                else if (MemberClass == 77)
                {
                    // Patients from the _qu table get the smaller range (GetRanom(10) + 10) / 100,
                    // and the last argument is 1 instead of 0.
                    float shenwang = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, (TrueRandom.GetRanom(10) + 10) / 100.0f, ShijiaIndex, 1);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][2].Split('|')[0]).Replace("$", shenwang.ToString("f2")) });

                    //完成任务,移除事件
                    CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][0], "null", Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][14].Split('|')[EventIndex].Split('@')[0]);
                    CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 1, EventIndex);
                }
                else if (MemberClass == 78)
                {
                    // Patients from the king tables pass -2 in place of a clan index, both to
                    // RelaxChangeShiJia here and to the tip.
                    float shenwang = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, (TrueRandom.GetRanom(20) + 20) / 100.0f, -2, 0);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberIndexBeActed][2].Split('|')[0]).Replace("$", shenwang.ToString("f2")) });


                    //完成任务,移除事件
                    CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_King[MemberIndexBeActed][0], "null", Mainload.Member_King[MemberIndexBeActed][12].Split('|')[EventIndex].Split('@')[0]);
                    CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 0, EventIndex);
                }
                else if (MemberClass == 99)
                {
                    float shenwang = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, (TrueRandom.GetRanom(10) + 10) / 100.0f, -2, 1);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberIndexBeActed][2].Split('|')[0]).Replace("$", shenwang.ToString("f2")) });


                    //完成任务,移除事件
                    CreateMemberEvent.FinishTask_Yanshi("49", Mainload.Member_King_qu[MemberIndexBeActed][0], "null", Mainload.Member_King_qu[MemberIndexBeActed][14].Split('|')[EventIndex].Split('@')[0]);
                    CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 1, EventIndex);
                }
            }
            // The count goes up on every success, even for a MemberClass outside the listed ones,
            // which changes no events.
            FormulaData.TaskOrder_AddNum(54, 1);
            result = AllText.Text_JiaoHuJinDu[321][Mainload.SetData[4]];
        }
        // Set whether or not the heal worked.
        Mainload.isTimeGoDay = true;
        return result;
    }



    //包管
    public static string Bao_Guan(int MemberClass, string MemberIndexAct, int MemberIndexBeActed, int ShijiaIndex, int EventIndex)
    {
        // The result starts as failure text 322. The location is read as "type|index" from
        // FamilyData[0] when ShijiaIndex is -1, or from ShiJia_Now[ShijiaIndex][5] when
        // ShijiaIndex is 0 or more. Any other value leaves both at 0. The record used is
        // CityData_now[djtype][djindex + 1].
        string result = AllText.Text_JiaoHuJinDu[322][Mainload.SetData[4]];
        float successChance = 0;
        int djtype = 0;
        int djindex = 0;
        if (ShijiaIndex==-1)
        {
            djtype = int.Parse(Mainload.FamilyData[0].Split('|')[0]);
            djindex = int.Parse(Mainload.FamilyData[0].Split('|')[1]);
        }
        else if (ShijiaIndex>=0)
        {
            djtype = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][5].Split('|')[0]);
            djindex = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][5].Split('|')[1]);
        }
        // Only kinds "0" and "1" pay stamina. The roll below does not depend on the actor at all.
        if (MemberIndexAct.Split('|')[1] == "0" )
        {
            Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30] = (int.Parse(Mainload.Member_now[int.Parse(MemberIndexAct.Split('|')[0])][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        else if (MemberIndexAct.Split('|')[1] == "1")
        {
            Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20] = (int.Parse(Mainload.Member_qu[int.Parse(MemberIndexAct.Split('|')[0])][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }

        // Field 0 of the location record holds a clan index. A negative value gives a certain
        // success (successChance = 100). Otherwise chance = clan field 3 * 2 + 60 + FamilyData[4] * 10.
        // Example: 5 and 2 give 10 + 60 + 20 = 90 out of 100.
        int holderClanIndex = int.Parse(Mainload.CityData_now[djtype][djindex + 1][0].Split('|')[0]);

        if (holderClanIndex < 0)
        {
            successChance = 100;
        }
        else if (holderClanIndex >= 0)
        {
            successChance =  float.Parse(Mainload.ShiJia_Now[holderClanIndex][3])*2 + 60 + float.Parse(Mainload.FamilyData[4]) * 10;
        }

        if (TrueRandom.GetRanom(100) <successChance)
        {
            // zllog stays "null" when MemberClass is not 100 to 103, and that literal is then
            // written or appended below.
            string zllog = "null";

            // The cases are 100 for Member_now (event field 24), 101 for Member_qu (17), 102 for
            // Member_other (13) and 103 for Member_Other_qu (14). Task "51" receives parts 2 and 0
            // of the event entry.
            if (MemberClass == 100)
            {
                // eventEntry is one "@"-separated event entry. Part 0 is the event id, and parts 1 and 2
                // go both to the task call and to the log.
                string eventEntry = Mainload.Member_now[MemberIndexBeActed][24].Split('|')[EventIndex];

                //病死
                CreateMemberEvent.FinishTask_Yanshi("51", Mainload.Member_now[MemberIndexBeActed][0], eventEntry.Split('@')[2], eventEntry.Split('@')[0]);


                // The log has the form "L~id~5@1@1@djtype@djindex~1^0^6^ShijiaIndex^member field
                // 0^part 1^part 2". Example: id 7, location 2/3, ShijiaIndex -1, member "M", parts
                // "x" and "y" give "L~7~5@1@1@2@3~1^0^6^-1^M^x^y".
                zllog = "L~" + eventEntry.Split('@')[0] + "~5@1@1@" + djtype.ToString() + "@" + djindex.ToString() + "~1^0^6^" + ShijiaIndex.ToString() + "^" + Mainload.Member_now[MemberIndexBeActed][0] + "^" + eventEntry.Split('@')[1] + "^" + eventEntry.Split('@')[2];
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 0, EventIndex);
            }
            else if (MemberClass == 101)
            {
                string eventEntry = Mainload.Member_qu[MemberIndexBeActed][17].Split('|')[EventIndex];
                //病死
                CreateMemberEvent.FinishTask_Yanshi("51", Mainload.Member_qu[MemberIndexBeActed][0], eventEntry.Split('@')[2], eventEntry.Split('@')[0]);

                zllog = "L~" + eventEntry.Split('@')[0] + "~5@1@1@" + djtype.ToString() + "@" + djindex.ToString() + "~1^0^6^" + ShijiaIndex.ToString() + "^" + Mainload.Member_qu[MemberIndexBeActed][0] + "^" + eventEntry.Split('@')[1] + "^" + eventEntry.Split('@')[2]; ;
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 1, EventIndex);
            }
            else if (MemberClass == 102)
            {
                string eventEntry = Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][13].Split('|')[EventIndex];
                float relationChange = 0;
                // When part 1 of the event is "-1", RelaxChangeShiJia gets 0.5. Otherwise it gets
                // 4. Tip 234 shows the returned value, with "$" always replaced by 5.
                if (eventEntry.Split('@')[1] == "-1")
                {
                    relationChange = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, 0.5f, ShijiaIndex, 0);
                }
                else
                {
                    relationChange = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, 4, ShijiaIndex, 0);
                }
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_JiaoHuJinDu[234][Mainload.SetData[4]].Replace("@", relationChange.ToString()).Replace("$", 5.ToString()) });


                //病死
                CreateMemberEvent.FinishTask_Yanshi("51", Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][0], eventEntry.Split('@')[2], eventEntry.Split('@')[0]);
                zllog = "L~" + eventEntry.Split('@')[0] + "~5@1@1@" + djtype.ToString() + "@" + djindex.ToString() + "~1^0^6^" + ShijiaIndex.ToString() + "^" + Mainload.Member_other[ShijiaIndex][MemberIndexBeActed][0] + "^" + eventEntry.Split('@')[1] + "^" + eventEntry.Split('@')[2];
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 0, EventIndex);
            }
            else if (MemberClass == 103)
            {
                // This is the same handling as case 102, but it reads field 14 of Member_Other_qu
                // and passes 1 as the last RelaxChangeShiJia argument.
                string eventEntry = Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][14].Split('|')[EventIndex];
                float relationChange = 0;
                if (eventEntry.Split('@')[1] == "-1")
                {
                    relationChange = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, 0.5f, ShijiaIndex, 1);
                }
                else
                {
                    relationChange = FormulaData.RelaxChangeShiJia(MemberIndexBeActed, 4, ShijiaIndex, 1);
                }
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_JiaoHuJinDu[234][Mainload.SetData[4]].Replace("@", relationChange.ToString()).Replace("$", 5.ToString()) });

                //病死
                CreateMemberEvent.FinishTask_Yanshi("51", Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][0], eventEntry.Split('@')[2],eventEntry.Split('@')[0]);
                zllog = "L~" + eventEntry.Split('@')[0] + "~5@1@1@" + djtype.ToString() + "@" + djindex.ToString() + "~1^0^6^" + ShijiaIndex.ToString() + "^" + Mainload.Member_Other_qu[ShijiaIndex][MemberIndexBeActed][0] + "^" + eventEntry.Split('@')[1] + "^" + eventEntry.Split('@')[2];
                CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndexBeActed, 1, EventIndex);
            }


            
            // Field 6 holds '|'-joined log entries. "null" marks it empty, so the first entry
            // replaces it instead of being appended. Example: "null" becomes "L~a", then
            // "L~a|L~b".
            if (Mainload.CityData_now[djtype][djindex + 1][6] == "null")
            {
                Mainload.CityData_now[djtype][djindex + 1][6] = zllog;
            }
            else
            {
                Mainload.CityData_now[djtype][djindex + 1][6] = Mainload.CityData_now[djtype][djindex + 1][6] + "|" + zllog;
            }
            // Counted once per success, after the log is stored.
            FormulaData.TaskOrder_AddNum(61, 1);
            result = AllText.Text_JiaoHuJinDu[323][Mainload.SetData[4]];
        }

        // Set whether or not the attempt succeeded.
        Mainload.isTimeGoDay = true;
        return result;
    }
    #endregion

    #region[朝堂]
    //太子推荐
    public static string TaiZi_King_TuiJian(int MemberIndex_taizi)
    {
        // The result starts as failure text 436. The chance is compared with GetRanom(400).
        // Example: statSum 300 and field 16 of 20 give (300 + 60) * 0.2 = 72. Each unit of
        // FamilyData[9] adds 10000, far above the 400 passed to GetRanom.
        string result = AllText.Text_JiaoHuJinDu[436][Mainload.SetData[4]];
        // statSum sums five stat fields and num3 is field 16 times three. Both count only when part 4
        // of field 2 is "0", because num5_addwang is otherwise 0.
        float statSum = float.Parse(Mainload.Member_King[MemberIndex_taizi][4])+float.Parse(Mainload.Member_King[MemberIndex_taizi][5])+float.Parse(Mainload.Member_King[MemberIndex_taizi][6])+float.Parse(Mainload.Member_King[MemberIndex_taizi][7])+ float.Parse(Mainload.Member_King[MemberIndex_taizi][21]);
        float num3 =float.Parse(Mainload.Member_King[MemberIndex_taizi][16])*3;

        float num5_addwang = 0;
        if (Mainload.Member_King[MemberIndex_taizi][2].Split('|')[4] == "0")
        {
            num5_addwang = 0.2f;
        }

        if (TrueRandom.GetRanom(400)< (statSum+ num3) * num5_addwang + int.Parse(Mainload.FamilyData[9]) * 10000)
        {
            
            // On success FanWang_Rem runs first, then field 9 of the chosen member is overwritten
            // with a fixed entry.
            FormulaData.FanWang_Rem(MemberIndex_taizi);
            Mainload.Member_King[MemberIndex_taizi][9] = "6@4@1@-1@-1|0";


            //把其他的太子谏言取消
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                // A Member_King_qu row matches when part 9 of its field 2 equals the chosen
                // member's field 0. Its field 18 is replaced whole. The third '@' part of its
                // first entry being "0" gives "1@4@2@-1@-1|0", and anything else gives
                // "1@4@1@-1@-1|0".
                if (Mainload.Member_King_qu[i][2].Split('|')[9]==Mainload.Member_King[MemberIndex_taizi][0])
                {
                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0")
                    {
                        Mainload.Member_King_qu[i][18] = "1@4@2@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
                    }
                    
                }
            }

            result = AllText.Text_JiaoHuJinDu[437][Mainload.SetData[4]];
            // The cost is taken only on success, after the message is chosen. This method spends
            // no stamina and leaves isTimeGoDay unchanged.
            FormulaData.CostKing_FromGuoKu(3, 2000000);
        }
        return result;
    }




    //京官推荐
    public static string JingGuan_King_TuiJian(int ShijiaIndex, int memberIndex, int GuanLv,int GuanIndex)
    {
        // The result starts as failure text 440. ShijiaIndex -1 reads the member from Member_now,
        // and 0 or more reads from Member_other[ShijiaIndex]. GuanLv and GuanIndex name the office
        // to be granted.
        string result = AllText.Text_JiaoHuJinDu[440][Mainload.SetData[4]];
        float statSum = 0;
        float num4 = 0;
        string []towhere = new string[0];
        string shijianame = "null";
        if (ShijiaIndex == -1)
        {
            shijianame = Mainload.Member_now[memberIndex][4].Split('|')[0];
            // towhere is the first '|' entry of the member's office field, split on '@'. Parts 1
            // to 4 locate the current office. Part 1 is compared with GuanLv and part 2 is tested
            // for "0".
            towhere = Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@');
            statSum = float.Parse(Mainload.Member_now[memberIndex][7])+ float.Parse(Mainload.Member_now[memberIndex][8])+ float.Parse(Mainload.Member_now[memberIndex][9])+ float.Parse(Mainload.Member_now[memberIndex][10])+ float.Parse(Mainload.Member_now[memberIndex][27]);
            num4 =float.Parse(Mainload.Member_now[memberIndex][16])*3;
        }
        else if (ShijiaIndex >= 0)
        {
            shijianame = Mainload.Member_other[ShijiaIndex][memberIndex][2].Split('|')[0];
            towhere = Mainload.Member_other[ShijiaIndex][memberIndex][9].Split('|')[0].Split('@');
            statSum = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][4]) + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][5]) + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][6]) + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][7])+ float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][22]);
            num4 = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][17]) * 3;
        }

        // The plain sum is compared with GetRanom(400), with no scaling. Example: stats 60 + 70 +
        // 50 + 40 + 30 = 250 and field 16 of 10 give 250 + 30 = 280.
        if (TrueRandom.GetRanom(400)< (statSum + num4) )
        {
            // A buff is possible only when GuanLv is above the current level, or equal to it with
            // part 2 "0". Then a roll below 80 grants one, and a second roll below 80 picks buff
            // 11, with buff 14 otherwise.
            if (GuanLv > int.Parse(towhere[1]) || (GuanLv == int.Parse(towhere[1]) && towhere[2] == "0"))
            {
                if (TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100)<80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, memberIndex, 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, memberIndex, 14);
                    }
                    
                }
            }
            // The current office is vacated before GuanZhi_Get assigns the new one. The member's
            // name and the value 2 are passed along with the old coordinates.
            FormulaData.GuanZhi_Null(int.Parse(towhere[1]), int.Parse(towhere[2]), int.Parse(towhere[3]), int.Parse(towhere[4]), shijianame, 2, memberIndex);




            FormulaData.GuanZhi_Get(GuanLv, GuanIndex, -1, -1, ShijiaIndex, memberIndex, true);

            // The amount comes from AllShenFenData[5][GuanLv][1]. It goes to FamilyLvSW for the
            // player's family, or to ShijiaOtherLvSW for another clan.
            if (ShijiaIndex == -1)
            {
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][GuanLv][1]));
            }
            else if (ShijiaIndex >= 0)
            {
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][GuanLv][1]), ShijiaIndex);
            }

            result = AllText.Text_JiaoHuJinDu[441][Mainload.SetData[4]];
        }



        // Like the crown prince recommendation, this spends no stamina and does not set
        // isTimeGoDay.
        return result;
    }

    #endregion
}
