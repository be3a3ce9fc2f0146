/*
 * Static helpers that read and rewrite the shared Mainload tables, where rows are lists of
 * strings. Fields are parsed with int.Parse or float.Parse and written back as strings.
 * TiQin_HanMen and TiQin_Menke roll a chance built from family rank, gift value and stat gaps. On
 * success they use up the gifts, append a new Member_qu row linked to the chosen Member_now row,
 * add story entries, update that member's flags and return a success text. ZhaoQin_BiWenBiWu
 * samples families for a matching Member_other entry, Liao_Tian changes a ShiJia relation or
 * queues a member event, and Tou_Qi_Suo_Hao_HaoGanYuGu turns gift value into a progress amount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// AllGift entries are pairs of [prop id, count], and HanMenMemberData is the candidate's row,
    /// read only by fixed field index. The returned string is text 107 unless the roll succeeds.
    /// </summary>
    public static string TiQin_HanMen(int MemberIndex, List<List<int>> AllGift,List<string> HanMenMemberData)
    {
       
        // Texts are picked by row and then by the language slot Mainload.SetData[4]. This default
        // is replaced only on success, so a failed roll still costs stamina and still advances the
        // day.
        string QinResult = AllText.Text_JiaoHuJinDu[107][Mainload.SetData[4]];
        

   
        // Stamina in field 30 is deducted before the roll, so it is spent whether or not the roll
        // succeeds.
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30])- Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        int FamilyZhiwuIndex = int.Parse(Mainload.FamilyData[2]);
        // The member's fields 7 to 10 are summed and compared against the candidate's fields 4 to
        // 7. Each point the member is ahead adds one point of chance.
        float MemberValueSum = float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][8])+ float.Parse(Mainload.Member_now[MemberIndex][9]) + float.Parse(Mainload.Member_now[MemberIndex][10]);
        int MemberAddFamilyIndex = int.Parse(Mainload.Member_now[MemberIndex][6]);
      
        string MemberClass = HanMenMemberData[21];
        float MemberHanMenValueSum = float.Parse(HanMenMemberData[4]) + float.Parse(HanMenMemberData[5]) + float.Parse(HanMenMemberData[6]) + float.Parse(HanMenMemberData[7]);
        int MemberAddHanMenIndex = int.Parse(HanMenMemberData[3]);

        // GiftValue is the sum of each prop's base value, AllPropdata[id][0], times its count. For
        // example, two props worth 300 and one worth 1000 give 1600, which adds 1600/500 = 3.2 to
        // the threshold.
        int GiftValue = 0;
        for (int a = 0; a < AllGift.Count; a++)
        {
            GiftValue += int.Parse(Mainload.AllPropdata[AllGift[a][0]][0]) * AllGift[a][1];//单个道具的值*数量
        }
        int IsJinshi = 0;
        // A candidate whose field 21 is "1" or "3" lowers the threshold by 20.
        if (MemberClass == "1" || MemberClass == "3")
        {
            IsJinshi = 20;
        }
        // The threshold is rank*20 + gift/500 + stat gap + (candidate index - member index)*2 -
        // IsJinshi. With rank 2, gift 1600, gap 10, indexes 5 and 3 and no penalty, it is 40 + 3.2
        // + 10 + 4 = 57.2, and a roll below 57.2 succeeds. The threshold can fall below 0 or rise
        // above 100.
        if (TrueRandom.GetRanom(100) < ((FamilyZhiwuIndex) * 20 + GiftValue / 500f + (MemberValueSum - MemberHanMenValueSum) + (MemberAddHanMenIndex - MemberAddFamilyIndex) * 2)-IsJinshi)
        {
            // Gifts are consumed only on success. Each gift lowers the first Prop_have row with
            // the same id and removes that row at zero or below. The break ends the scan right
            // after RemoveAt, so the shifted list is not walked further. FamilyData[5] grows by
            // the gift count even when no Prop_have row matched.
            for (int a = 0; a < AllGift.Count; a++)
            {
                for (int k = 0; k < Mainload.Prop_have.Count; k++)
                {
                    if (AllGift[a][0].ToString() == Mainload.Prop_have[k][0])
                    {
                        Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[a][1]).ToString();
                        if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(k);
                        }
                        break;
                    }
                }              
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[a][1]).ToString();
            }
            // The candidate's field 2 must split into at least 10 parts, because indexes 0 to 9
            // are read below.
            string[] BasicArray = HanMenMemberData[2].Split('|');//从派系的成员基本表中取
          
            // JinshiFlag records whether field 26 was already "1" or "3" before the update further
            // down. The flag is stored in the new row, and the two FormulaData calls run only in
            // that case.
            string JinshiFlag = "0";
            if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                JinshiFlag = "1";
                FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex);        
                FormulaData.TaskOrder_AddNum(20, 1);
            }
            // IsFuHun becomes true if any '|' entry of the member's field 23 or of the candidate's
            // field 29 has a first '@' part of "0" or "1". The second list is scanned only when
            // the first finds nothing.
            bool IsFuHun = false;//在封地做任务
            string[] ActOrderArray = Mainload.Member_now[MemberIndex][23].Split('|');
            string[] FenGiftActOrderArray = HanMenMemberData[29].Split('|');
            for (int k = 0; k < ActOrderArray.Length; k++)
            {
                if (ActOrderArray[k].Split('@')[0] == "0" || ActOrderArray[k].Split('@')[0] == "1")
                {
                    IsFuHun = true;
                    break;
                }
            }
            if (!IsFuHun)
            {
                for (int k = 0; k < FenGiftActOrderArray.Length; k++)
                {
                    if (FenGiftActOrderArray[k].Split('@')[0] == "0" || FenGiftActOrderArray[k].Split('@')[0] == "1")
                    {
                        IsFuHun = true;
                        break;
                    }
                }
            }
            // The new row's field order must match what other readers index. Field 20 gets
            // GetTiliMax, which is the stamina that Liao_Tian deducts. Field 27 gets the
            // candidate's field 29, the list scanned above, which Liao_Tian splits as the act
            // order. The basic string puts -100 in slot 1 and the member's id in slot 9. The
            // position string copies parts 0, 1 and 3 of the member's field 3 with "null" in slot
            // 2.
            Mainload.Member_qu.Add(new List<string>() { "M" + Mainload.IdIndex[0], HanMenMemberData[1], BasicArray[0] + "|-100|" + BasicArray[2] + "|" + BasicArray[3] + "|" + BasicArray[4] + "|" + BasicArray[5] + "|" + BasicArray[6] + "|" + BasicArray[7] + "|" + BasicArray[8] + "|" + Mainload.Member_now[MemberIndex][0] + "|" + BasicArray[1] + "|" + BasicArray[9],
                "null", Mainload.Member_now[MemberIndex][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex][3].Split('|')[3],
                HanMenMemberData[3],HanMenMemberData[4],
            HanMenMemberData[5],HanMenMemberData[6],HanMenMemberData[7],HanMenMemberData[8],HanMenMemberData[16], HanMenMemberData[17],HanMenMemberData[18],"null|null|null",HanMenMemberData[19],
            HanMenMemberData[20],    HanMenMemberData[13], HanMenMemberData[12],HanMenMemberData[22],FormulaData.GetTiliMax(int.Parse(HanMenMemberData[3])).ToString(),
            "0|0|0|0|0|0|0",Mainload.Member_now[MemberIndex][32].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[1] + "|" + "0|0|0|0",HanMenMemberData[24],
            FormulaData.NoChild(int.Parse(BasicArray[4])),"0","null" ,HanMenMemberData[29],"null",JinshiFlag,"0@0@0@-1@-1|0",
            FormulaData.MemberQu_Relaxinit(IsFuHun, Mainload.Member_now[MemberIndex][7], Mainload.Member_now[MemberIndex][8], Mainload.Member_now[MemberIndex][9], Mainload.Member_now[MemberIndex][10], Mainload.Member_now[MemberIndex][20], Mainload.Member_now[MemberIndex][5]
            , HanMenMemberData[4], HanMenMemberData[5], HanMenMemberData[6], HanMenMemberData[7], HanMenMemberData[19], BasicArray[8],GiftValue,1), "-1|0|0",}) ;
            // IdIndex[0] is bumped only after it was used, so the next row gets a new id. The new
            // row is now at Member_qu.Count - 1, which the story calls below rely on.
            Mainload.IdIndex[0]++;
            // BasicArray[4] selects story pair 80/82 or 79/81. The first entry of each pair goes
            // to the Member_now row and the second to the new Member_qu row.
            if (BasicArray[4] == "0")  //血亲说剧情
            {

                FormulaData.AddMemberStory(0, -1, MemberIndex,"80", FormulaData.GetShijiaName(-100, false), BasicArray[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82",FormulaData.GetShijiaName(-1,false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            else
            {

                FormulaData.AddMemberStory(0, -1, MemberIndex, "79", FormulaData.GetShijiaName(-100, false), BasicArray[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81",FormulaData.GetShijiaName(-1,false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            // Field 26 moves from "0" to "1", and from "2", "4", "5" or "6" to "3". If it was
            // already "1" or "3", field 39 is incremented instead. Any other value is left
            // unchanged.
            if (Mainload.Member_now[MemberIndex][26] == "0")   //又是是否进入晋升的判断，代表本次比武是否晋升
            {
                Mainload.Member_now[MemberIndex][26] = "1";
            }
            else if (Mainload.Member_now[MemberIndex][26] == "2" || Mainload.Member_now[MemberIndex][26] == "4" || Mainload.Member_now[MemberIndex][26] == "5" || Mainload.Member_now[MemberIndex][26] == "6")
            {
                Mainload.Member_now[MemberIndex][26] = "3";
            }
            else if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                Mainload.Member_now[MemberIndex][39] = (int.Parse(Mainload.Member_now[MemberIndex][39]) + 1).ToString();//晋升家人数+1
            }
            // A field 34 at zero or below is reset to GetRanom(2) + 1.
            if (int.Parse(Mainload.Member_now[MemberIndex][34]) <= 0)
            {
            
                Mainload.Member_now[MemberIndex][34] = (TrueRandom.GetRanom(2) + 1).ToString();
            }
            // A first part of field 3 that is not "null" is taken as a Fudi_now index. That row's
            // field 5 is incremented and Fudi_HSB_Member is called for it with -1.
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")     //判断上任角色是否封地
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) + 1).ToString();

                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]),-1);
            }
            // This is the success text, which replaces the default set at the top.
            QinResult = AllText.Text_JiaoHuJinDu[108][Mainload.SetData[4]];
        }
        // The flag is set on both the failure and the success paths.
        Mainload.isTimeGoDay = true;
        return QinResult;
    }
    /// <summary>
    /// This follows the same flow as TiQin_HanMen, but the candidate is the MenKe_Now row at
    /// MenKeIndex. There is no index-gap term and no fixed -20; a multiplier scales the whole
    /// threshold instead.
    /// </summary>
    public static string TiQin_Menke(int MemberIndex, List<List<int>> AllGift, int MenKeIndex)
    {
        string QinResult = AllText.Text_JiaoHuJinDu[107][Mainload.SetData[4]];
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        int FamilyZhiwuIndex = int.Parse(Mainload.FamilyData[2]);
        float MemberValueSum = float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][8]) + float.Parse(Mainload.Member_now[MemberIndex][9]) + float.Parse(Mainload.Member_now[MemberIndex][10]);
        float MemberHanMenValueSum = float.Parse(Mainload.MenKe_Now[MenKeIndex][4]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][5]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][6]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][7]);
        // MemberClass here is the MenKe row's numeric field 3. The same field also seeds
        // GetTiliMax in the new row.
        float MemberClass = float.Parse(Mainload.MenKe_Now[MenKeIndex][3]);

        int GiftValue = 0;
        for (int a = 0; a < AllGift.Count; a++)
        {
            GiftValue += int.Parse(Mainload.AllPropdata[AllGift[a][0]][0]) * AllGift[a][1];//单个道具的值*数量

        }
        // JinShiTime stays 1 below 24 and becomes 2/(class - 20) from 24 up. For example, class 24
        // gives 0.5 and class 30 gives 0.2. Because the branch starts at 24, the divisor is never
        // zero.
        float JinShiTime = 1;
        if (MemberClass >= 24)
        {
            JinShiTime = 2f / (MemberClass - 20);
        }
        // The multiplier scales every term. With rank 1, gift 1000 and a gap of 8, the sum is 20 +
        // 2 + 8 = 30, and class 25 scales it by 0.4 to a threshold of 12.
        if (TrueRandom.GetRanom(100) < ((FamilyZhiwuIndex) * 20 + GiftValue / 500f + (MemberValueSum - MemberHanMenValueSum)) *JinShiTime)
        {
            for (int a = 0; a < AllGift.Count; a++)
            {
                for (int k = 0; k < Mainload.Prop_have.Count; k++)
                {
                    if (AllGift[a][0].ToString() == Mainload.Prop_have[k][0])
                    {
                        Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[a][1]).ToString();
                        if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                        {
                            Mainload.Prop_have.RemoveAt(k);
                        }
                        break;
                    }
                }
                Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[a][1]).ToString();
            }
            string[] BasicArray = Mainload.MenKe_Now[MenKeIndex][2].Split('|');//从派系的成员基本表中取
            string JinshiFlag = "0";
            if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                JinshiFlag = "1";
                FormulaData.RelaxFuqiEffect_ChiCu(MemberIndex);            
                FormulaData.TaskOrder_AddNum(20, 1);
            }
            bool IsFuHun = false;//在封地做任务
            string[] ActOrderArray = Mainload.Member_now[MemberIndex][23].Split('|');
            string[] FenGiftActOrderArray = Mainload.MenKe_Now[MenKeIndex][21].Split('|');
            for (int k = 0; k < ActOrderArray.Length; k++)
            {
                if (ActOrderArray[k].Split('@')[0] == "0" || ActOrderArray[k].Split('@')[0] == "1")
                {
                    IsFuHun = true;
                    break;
                }
            }
            if (!IsFuHun)
            {
                for (int k = 0; k < FenGiftActOrderArray.Length; k++)
                {
                    if (FenGiftActOrderArray[k].Split('@')[0] == "0" || FenGiftActOrderArray[k].Split('@')[0] == "1")
                    {
                        IsFuHun = true;
                        break;
                    }
                }
            }
            // The row layout matches TiQin_HanMen, except that slots 11, 13 and 17 hold the fixed
            // values "0", "-1" and "null" rather than candidate fields.
            Mainload.Member_qu.Add(new List<string>() { "M" + Mainload.IdIndex[0], Mainload.MenKe_Now[MenKeIndex][1], BasicArray[0] + "|-100|" + BasicArray[2] + "|" + BasicArray[3] + "|" + BasicArray[4] + "|" + BasicArray[5] + "|" + BasicArray[6] + "|" + BasicArray[7] + "|" + BasicArray[8] + "|" + Mainload.Member_now[MemberIndex][0] + "|" + BasicArray[1] + "|" + BasicArray[9],
                "null", Mainload.Member_now[MemberIndex][3].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex][3].Split('|')[1] + "|null|" + Mainload.Member_now[MemberIndex][3].Split('|')[3], Mainload.MenKe_Now[MenKeIndex][3],Mainload.MenKe_Now[MenKeIndex][4],
            Mainload.MenKe_Now[MenKeIndex][5],Mainload.MenKe_Now[MenKeIndex][6],Mainload.MenKe_Now[MenKeIndex][7],Mainload.MenKe_Now[MenKeIndex][8], "0",Mainload.MenKe_Now[MenKeIndex][11], "-1", "null|null|null",Mainload.MenKe_Now[MenKeIndex][13],
            Mainload.MenKe_Now[MenKeIndex][14], "null", Mainload.MenKe_Now[MenKeIndex][17],Mainload.MenKe_Now[MenKeIndex][15],FormulaData.GetTiliMax(int.Parse(Mainload.MenKe_Now[MenKeIndex][3])).ToString(),
            "0|0|0|0|0|0|0", Mainload.Member_now[MemberIndex][32].Split('|')[0] + "|" + Mainload.Member_now[MemberIndex][32].Split('|')[1] + "|" + "0|0|0|0",Mainload.MenKe_Now[MenKeIndex][16],
            FormulaData.NoChild(int.Parse(BasicArray[4])),"0","null", Mainload.MenKe_Now[MenKeIndex][21],"null",JinshiFlag,"0@0@0@-1@-1|0",
            FormulaData.MemberQu_Relaxinit(IsFuHun, Mainload.Member_now[MemberIndex][7], Mainload.Member_now[MemberIndex][8], Mainload.Member_now[MemberIndex][9], Mainload.Member_now[MemberIndex][10], Mainload.Member_now[MemberIndex][20], Mainload.Member_now[MemberIndex][5]
            , Mainload.MenKe_Now[MenKeIndex][4], Mainload.MenKe_Now[MenKeIndex][5], Mainload.MenKe_Now[MenKeIndex][6], Mainload.MenKe_Now[MenKeIndex][7], Mainload.MenKe_Now[MenKeIndex][13], BasicArray[8],GiftValue,1), "-1|0|0",}) ;
            Mainload.IdIndex[0]++;
            // MenKe_Out runs only after every MenKe_Now field needed for the new row has been
            // read. MenKeIndex is not used again in this method after the call.
            FormulaData.MenKe_Out(MenKeIndex);      
            if (BasicArray[4] == "0")  //血亲说剧情
            {

                FormulaData.AddMemberStory(0, -1, MemberIndex, "80", FormulaData.GetShijiaName(-100, false), BasicArray[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "82", FormulaData.GetShijiaName(-1, false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            else
            {
                FormulaData.AddMemberStory(0, -1, MemberIndex, "79", FormulaData.GetShijiaName(-100, false), BasicArray[0]);
                FormulaData.AddMemberStory(1, -1, Mainload.Member_qu.Count - 1, "81", FormulaData.GetShijiaName(-1,false), Mainload.Member_now[MemberIndex][4].Split('|')[0]);
            }
            if (Mainload.Member_now[MemberIndex][26] == "0")   //又是是否进入晋升的判断，代表本次比武是否晋升
            {
                Mainload.Member_now[MemberIndex][26] = "1";
            }
            else if (Mainload.Member_now[MemberIndex][26] == "2" || Mainload.Member_now[MemberIndex][26] == "4" || Mainload.Member_now[MemberIndex][26] == "5" || Mainload.Member_now[MemberIndex][26] == "6")
            {
                Mainload.Member_now[MemberIndex][26] = "3";
            }
            else if (Mainload.Member_now[MemberIndex][26] == "1" || Mainload.Member_now[MemberIndex][26] == "3")
            {
                Mainload.Member_now[MemberIndex][39] = (int.Parse(Mainload.Member_now[MemberIndex][39]) + 1).ToString();//晋升家人数+1
            }
            if (int.Parse(Mainload.Member_now[MemberIndex][34]) <= 0)
            {
                Mainload.Member_now[MemberIndex][34] = (TrueRandom.GetRanom(2) + 1).ToString();
            }
            if (Mainload.Member_now[MemberIndex][3].Split('|')[0] != "null")     //判断上任角色是否封地
            {
                Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0])][5]) + 1).ToString();

                FormulaData.Fudi_HSB_Member(int.Parse(Mainload.Member_now[MemberIndex][3].Split('|')[0]), -1);
            }

            QinResult = AllText.Text_JiaoHuJinDu[108][Mainload.SetData[4]];
        }
        Mainload.isTimeGoDay = true;
        return QinResult;
    }

    /// <summary>
    /// ShowID 0 tests the candidate's field 4 and ShowID 1 tests field 5. With any other ShowID,
    /// the inner test never matches and only the fallback can produce a result.
    /// </summary>
    public static string ZhaoQin_BiWenBiWu(int MemberIndex, int ShowID)
    {
        string SearchResult = "null";
        // There are up to five draws, and each draws a family index with repeats possible. A
        // family counts only if its field 7 is below FamilyData[4] and its field 3 is not
        // negative. The loop stops as soon as a match is found.
        for (int m = 0; m < 5; m++)     //流程是将随机抽取五个家族，每个家族触发一定概率的使用名气传单，每个家族擦去有机会触发一次，触发五次出发失败
        {
            int RandomFenjieID = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
            if (float.Parse(Mainload.ShiJia_Now[RandomFenjieID][7]) < float.Parse(Mainload.FamilyData[4]) && float.Parse(Mainload.ShiJia_Now[RandomFenjieID][3]) >= 0)    //如果抽取的是敌对家族或者家族崩溃则直接略过
            {
                for (int k = 0; k < Mainload.Member_other[RandomFenjieID].Count; k++)
                {
                    // A member passes this filter if field 3 is at least OldFenjie[1], field 9
                    // does not start with "5", and field 21 is neither "1" nor "3". Field 16 must
                    // be "0", field 15 must not be negative, and part 4 of field 2 must differ
                    // from part 4 of the acting member's field 4. It must also pass a roll below
                    // (40 - field 3)*6. Field 3 of 25 gives 90, 30 gives 60, and 40 or more gives
                    // at most 0, so that member can never pass.
                    if (int.Parse(Mainload.Member_other[RandomFenjieID][k][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[RandomFenjieID][k][9].Split('|')[0].Split('@')[0] != "5" && Mainload.Member_other[RandomFenjieID][k][21] != "1" && Mainload.Member_other[RandomFenjieID][k][21] != "3" && Mainload.Member_other[RandomFenjieID][k][16] == "0" && float.Parse(Mainload.Member_other[RandomFenjieID][k][15]) >= 0 && Mainload.Member_other[RandomFenjieID][k][2].Split('|')[4] != Mainload.Member_now[MemberIndex][4].Split('|')[4] && TrueRandom.GetRanom(100) < (40 - int.Parse(Mainload.Member_other[RandomFenjieID][k][3])) * 6)
                    {
                        // The chosen stat must be at least 30 and also beat a roll below it, so a
                        // stat of 70 passes a roll below 70. Field 10 must also be less than a
                        // GetRanom(4) draw.
                        if ((ShowID == 0 && float.Parse(Mainload.Member_other[RandomFenjieID][k][4])>=30 && TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[RandomFenjieID][k][4])&& TrueRandom.GetRanom(4)>int.Parse(Mainload.Member_other[RandomFenjieID][k][10])) || (ShowID == 1 &&  float.Parse(Mainload.Member_other[RandomFenjieID][k][5])>=30 && TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[RandomFenjieID][k][5])&& TrueRandom.GetRanom(4) > int.Parse(Mainload.Member_other[RandomFenjieID][k][10])))
                        {
                            // The first passing member wins, and the result is the family index
                            // and the member's id joined by '|'.
                            SearchResult = RandomFenjieID.ToString() + "|" + Mainload.Member_other[RandomFenjieID][k][0];
                            break;
                        }
                    }
                }
                if (SearchResult != "null")
                {
                    break;
                }
            }
        }
        // If no family matched, a roll against FamilyData[4] can still return "-100|ShowID".
        // Callers therefore see one of three shapes: "null", "index|id" or "-100|ShowID".
        if (SearchResult == "null" && TrueRandom.GetRanom(10) < float.Parse(Mainload.FamilyData[4]))
        {
            SearchResult = "-100" + "|" + ShowID.ToString();
        }
        return SearchResult;
    }
    /// <summary>
    /// MemberClass 1 reads Member_other[ShijiaIndex][MemberOtherIndex] and MemberClass 2 reads
    /// Member_Other_qu. MemberNowClassID 0 acts with a Member_now row and 1 with a Member_qu row.
    /// Any other MemberClass leaves MemberOtherOldFenjieID as "null" and returns text 233.
    /// </summary>
    public static string Liao_Tian(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {

        string LiaotianResult = AllText.Text_JiaoHuJinDu[233][Mainload.SetData[4]];
        float MemberToFamilyYujue = 0f;
        float MemberNowToOtherYujue = 0f;
        List<string> LiaotianList = new List<string>();
        string MemberOtherOldFenjieID = "null";
        string MemberOtherClass = "0";
        int MemberOtherClassID = 0;
        // This is FamilyData[2], the same field TiQin uses as the rank. It is compared with the
        // family's field 2 in the event stage.
        int FenjieMemberCount = int.Parse(Mainload.FamilyData[2]);
        float MemberOtherOldFenjieYujue = 0;
        float MemberOtherAllzhixuelv = 0;
        float MemberOtherAllyunqiang = 0;
        float MemberOtherAge = 0;
        int MemberOtherBeiLianJiu = 0;
        int MemberOtherBeiLian = 0;
        string MemberOtherXueqin = "0";
        string MemberOtherYunqiang = "0";
        string MemberOldFenjieName = "null";
        string MemberOtherOldName = "0";
        // When MemberNowClassID is neither 0 nor 1, the order list stays {"0"} and the multiplier
        // stays 1.
        float ZengfudeYujue = 1;
        string[] MemberActOrderArray = new string[] { "0" };
        if (MemberNowClassID == 0)
        {
            MemberActOrderArray = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        else if (MemberNowClassID == 1)
        {
            MemberActOrderArray = Mainload.Member_qu[MemberNowIndex][27].Split('|');
        }
        // Any act-order entry whose first '@' part is "8" multiplies the relation gain by 5.
        for (int k = 0; k < MemberActOrderArray.Length; k++)
        {
            if (MemberActOrderArray[k].Split('@')[0] == "8")
            {
                ZengfudeYujue = 5;
                break;
            }
        }

        if (MemberClass == 1)    //门客跟势家人交流
        {
            // MemberOtherAge and MemberToFamilyYujue both take the family's field 3, so the test
            // below adds that field to the other member's field 15.
            MemberOtherAge = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            MemberToFamilyYujue =MemberOtherAge;
            MemberOtherClass = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
            MemberOtherClassID = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            MemberOtherAllzhixuelv = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            MemberOtherBeiLian = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);
            MemberOtherXueqin = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            MemberOtherAllyunqiang = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            MemberNowToOtherYujue = MemberOtherAllyunqiang;
            if (MemberNowClassID == 0)//门客交流
            {
                // The acting member's stamina is deducted here, from Member_now field 30 or from
                // Member_qu field 20, the slot that TiQin seeds with GetTiliMax.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MemberOtherOldName = Mainload.Member_now[MemberNowIndex][5];
                MemberOtherOldFenjieYujue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                MemberOtherBeiLianJiu = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                MemberOtherYunqiang = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                MemberOldFenjieName = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MemberOtherOldName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                MemberOtherOldFenjieYujue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                MemberOtherBeiLianJiu = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                MemberOtherYunqiang = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                MemberOldFenjieName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
            }

            // A non-negative sum changes the relation. A negative sum instead records
            // "family@memberId", and only that record opens the event stage. The gain is
            // (GetRanom(5)+1)/100 times the multiplier; a roll of 2 gives 0.03, or 0.15 with an
            // "8" order. In the text, "@" becomes the value returned by RelaxChangeShiJia in f3
            // and "$" becomes the requested gain in f2.
            if (MemberNowToOtherYujue + MemberToFamilyYujue >= 0)
            {
                float TempZhengshijiaYujue = ((TrueRandom.GetRanom(5) + 1) / 100f)* ZengfudeYujue;
                float AfterChaneTempZhengshijiaYujue = FormulaData.RelaxChangeShiJia(MemberOtherIndex, TempZhengshijiaYujue, ShijiaIndex, 0);
                LiaotianResult = AllText.Text_JiaoHuJinDu[234][Mainload.SetData[4]].Replace("@", AfterChaneTempZhengshijiaYujue.ToString("f3")).Replace("$", TempZhengshijiaYujue.ToString("f2"));
            }
            else
            {
                MemberOtherOldFenjieID = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
            }

        }
        else if (MemberClass == 2)//门客跟对立家庭的人交流
        {
            // This mirrors MemberClass 1, but reads Member_Other_qu fields 10, 15 and 12 and
            // passes 1 to RelaxChangeShiJia.
            MemberOtherAge = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            MemberToFamilyYujue = MemberOtherAge;
            MemberOtherClass = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
            MemberOtherClassID = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            MemberOtherAllzhixuelv = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            MemberOtherBeiLian = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);
            MemberOtherXueqin = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            MemberOtherAllyunqiang = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
            MemberNowToOtherYujue = MemberOtherAllyunqiang;
            if (MemberNowClassID == 0)//门客交流
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                MemberOtherOldName = Mainload.Member_now[MemberNowIndex][5];
                MemberOtherOldFenjieYujue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                MemberOtherBeiLianJiu = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                MemberOtherYunqiang = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
                MemberOldFenjieName = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();//消耗体力
                MemberOtherOldName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                MemberOtherOldFenjieYujue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                MemberOtherBeiLianJiu = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                MemberOtherYunqiang = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
                MemberOldFenjieName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
            }

            if (MemberNowToOtherYujue + MemberToFamilyYujue >= 0)
            {
                // The divisor here is 400, so a roll of 2 gives 3/400 = 0.0075, which f2 prints as
                // "0.01".
                float TempZhengshijiaYujue = ((TrueRandom.GetRanom(5) + 1) / 400f)* ZengfudeYujue;
                float AfterChaneTempZhengshijiaYujue = FormulaData.RelaxChangeShiJia(MemberOtherIndex, TempZhengshijiaYujue, ShijiaIndex, 1);
                LiaotianResult = AllText.Text_JiaoHuJinDu[234][Mainload.SetData[4]].Replace("@", AfterChaneTempZhengshijiaYujue.ToString("f3")).Replace("$", TempZhengshijiaYujue.ToString("f2"));

            }
            else
            {
                MemberOtherOldFenjieID = ShijiaIndex.ToString() + "@"+ Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]; 
            }
        }
       
        // The event stage runs only when ActPosi is not 3, a family@member record exists, and a
        // roll exceeds the other member's field used as MemberOtherAllyunqiang.
        if (ActPosi != 3)       //门客准备脱离
        {
            if (TrueRandom.GetRanom(100) > MemberOtherAllyunqiang && MemberOtherOldFenjieID != "null")
            {
                // Event "67" needs the family rank below the other family's field 2, the acting
                // member's relation field below the other's field, and the family's field 3 under
                // 20. The other's class must also be one of the listed values, and the acting
                // member's name field must not be "11".
                if (FenjieMemberCount < MemberOtherClassID && MemberOtherOldFenjieYujue < MemberOtherAllzhixuelv && MemberOtherAge < 20)
                {
                    if (MemberOtherClass == "0" || MemberOtherClass == "1" || MemberOtherClass == "0" || MemberOtherClass == "7" || MemberOtherClass == "11")
                    {
                        if (MemberOtherOldName != "11")
                        {
                            LiaotianList.Add("67");
                        }
                        
                    }

                }
                // Event "68" shares the last three conditions of "67". It also needs
                // MemberOtherBeiLianJiu above 80 and above the other's value, and the two part-4
                // fields must differ.
                if (MemberOtherBeiLianJiu > 80 && MemberOtherBeiLianJiu > MemberOtherBeiLian && MemberOtherYunqiang != MemberOtherXueqin && FenjieMemberCount < MemberOtherClassID && MemberOtherOldFenjieYujue < MemberOtherAllzhixuelv && MemberOtherAge < 20)
                {
                    LiaotianList.Add("68");
                }
                if (LiaotianList.Count>0)
                {
                    // One candidate is drawn uniformly by list index. The event key is
                    // "eventId@family@memberId@0@1", and the table kind passed to AddMemberEvent
                    // matches MemberNowClassID.
                    string TempJdianming = LiaotianList[TrueRandom.GetRanom(LiaotianList.Count)];
                    string TempAllName = TempJdianming + "@" + MemberOtherOldFenjieID + "@" + "0" + "@" + "1";
                    if (MemberNowClassID == 0)
                    {                   
                        CreateMemberEvent.AddMemberEvent(TempAllName, -1, 0, MemberNowIndex, int.Parse(MemberOtherOldFenjieID.Split('@')[0]), MemberOtherOldFenjieID.Split('@')[1], false, true);
                    }
                    else if (MemberNowClassID == 1)
                    {                      
                        CreateMemberEvent.AddMemberEvent(TempAllName, -1, 1, MemberNowIndex, int.Parse(MemberOtherOldFenjieID.Split('@')[0]), MemberOtherOldFenjieID.Split('@')[1], false, true);
                    }
                    
                    // The result text is 235 or 236, with "@" replaced by part 0 of the acting
                    // member's field 4 or field 2.
                    if (TempJdianming=="67")
                    {
                        LiaotianResult = AllText.Text_JiaoHuJinDu[235][Mainload.SetData[4]].Replace("@", MemberOldFenjieName);
                    }
                    else if(TempJdianming == "68")
                    {
                        LiaotianResult = AllText.Text_JiaoHuJinDu[236][Mainload.SetData[4]].Replace("@", MemberOldFenjieName);
                    }
                }

            }
           
        }
        // The flag is set on every path out of Liao_Tian, including when no branch matched.
        Mainload.isTimeGoDay = true;
        return LiaotianResult;
    }
    /// <summary>
    /// The return value depends on MemberClass 0 or 1 and on ShijiaIndex being 0 or more, or
    /// exactly -2. Every other combination returns 0.
    /// </summary>
    public static float Tou_Qi_Suo_Hao_HaoGanYuGu(int ShijiaIndex,int MemberClass,int MemberIndex, List<List<int>> AllGift)
    {
        float ReturnValue = 0;
        float GiftValue = 0;
        for (int a = 0; a < AllGift.Count; a++)
        {
            GiftValue += int.Parse(Mainload.AllPropdata[AllGift[a][0]][0]) * AllGift[a][1];//单个道具的值*数量

        }
        // Gift value is floored to units of 200 and capped at 100. A gift of 5000 gives 25, and
        // 30000 gives 150, which is capped to 100.
        GiftValue =Mathf.FloorToInt(GiftValue/200f);
        if (GiftValue>100)
        {
            GiftValue=100;
        }
        if (MemberClass == 0 && ShijiaIndex>=0)
        {
             // For example, 25 gives 25*40/400 = 2.5, and the cap limits this branch to 10.
             ReturnValue =(float)(GiftValue*40.0f) / 400f;    //投喜之后门客向着门客所属势家的进度条
        }
        else if (MemberClass == 1 && ShijiaIndex >= 0)
        {
             // This is twice the other branch: 25 gives 5, and the cap limits it to 20.
             ReturnValue = (float)(GiftValue * 80.0f) / 400f;  //投喜之后门客向着家人的进度条
        }
        else if (MemberClass == 0 && ShijiaIndex == -2)
        {
            // The divisor grows with the second '@' part of the first '|' entry of Member_King
            // field 9, plus 1. A value of 1 with a gift of 25 gives 25*40/(2000*2) = 0.25.
            float MemberIcon = float.Parse(Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1])+1;
            ReturnValue = (float)(GiftValue * 40f) / (2000 * MemberIcon);  //投喜之后门客向着门客所属势家的进度条
        }
        else if (MemberClass == 1 && ShijiaIndex == -2)
        {
            // This branch reads Member_King_qu field 18 and uses a base of 1000. A value of 1 with
            // a gift of 25 gives 25*80/(1000*2) = 1.
            float MemberIcon = float.Parse(Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1])+1;
            ReturnValue = (float)(GiftValue * 80f) / (1000 * MemberIcon);  //投喜之后门客向着家人的进度条
        }

        return  ReturnValue;
    }
  

}
