/*
 * Resolves one contest between a family member and an outside member, with MemberClass 138 to 141
 * choosing the outside table, and returns the text to show. The method first sets a base value
 * from ActPosi and reads the acting member from Member_now (MemberNowClassID 0) or Member_qu (1).
 * It then reads the opponent's stats and rolls against ActValue + Karma + Luck + Love. On success
 * it charges the member a cost, compares one field of each side, and raises the lower side, or
 * both on a tie, possibly adding buff 16 and a Rank value. On failure it records AddressText,
 * which opens a 30-in-GetRanom(100) chance of queuing event "67" or "68". All state lives in
 * static Mainload string tables that are parsed, changed and written back, and the method ends by
 * setting Mainload.isTimeGoDay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class FormuAct : MonoBehaviour
{
    //和师家或者后宫成员互动。
    public static string Tan_Tao_Wu_Yi(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Result starts as text 337 in the language picked by SetData[4], and every later text
        // lookup uses that same index. Text 337 is what gets returned after a failed roll with no
        // event, or when MemberClass is not 138 to 141.
        string Result = AllText.Text_JiaoHuJinDu[337][Mainload.SetData[4]];
        // ActValue is the flat base of the success threshold. Add later holds the index of the
        // event chosen from AddEvention.
        int ActValue = 0, Add = 0;
        // Karma and Luck are the other threshold terms, and each MemberClass branch fills them in
        // its own way.
        float Karma = 0, Luck = 0;
        // AddEvention gathers the candidate event codes "67" and "68" after a failed roll, and one
        // of them is chosen at random.
        List<string> AddEvention = new List<string>();
        // OtherText is piece 8 of the opponent's field 2. It keeps "0" only when MemberClass
        // matches no branch, and in that case the event block is never reached.
        string OtherText = "0";
        // Despite its name, OtherId is filled from the acting member's own record (Member_now
        // field 5 or piece 8 of Member_qu field 2). The event 67 check then reads it.
        string OtherId = "0";
        // FamilyRes is compared with OtherRes in both event checks. int.Parse throws if
        // FamilyData[2] is not an integer string, and that stops the whole interaction before
        // anything is written.
        int OtherRes = 0, FamilyRes = int.Parse(Mainload.FamilyData[2]);
        // Faith and Power both feed Luck and also gate events: Power must be under 20 for any
        // event, and Faith under 20 for either event code.
        float OtherLove = 0, MemberLove = 0, Love = 0, Power = 0, Faith = 0;
        // The personality values are compared only for event 68, where the member needs more than
        // 80 and more than the opponent.
        int OtherPersonality = 0, Personality = 0;
        // The two orientation strings are compared as plain text, with no parsing.
        string OtherQushi = "0", QushiText = "0";
        // "null" is a marker. AddressText is replaced only in the failure branches, so it still
        // reads "null" after a success, and that keeps the event block from running.
        string MemberName = "null", AddressText = "null";
        // ActPosi 0 to 4 each give 10. Any other value leaves ActValue at 0, which lowers the
        // threshold by 10. ActPosi 3 is also shut out of events further down.
        if (ActPosi == 0)
        {
            ActValue = 10;
        }
        else if (ActPosi == 1)
        {
            ActValue = 10;
        }
        else if (ActPosi == 2)
        {
            ActValue = 10;
        }
        else if (ActPosi == 3)
        {
            ActValue = 10;
        }
        else if (ActPosi == 4)
        {
            ActValue = 10;
        }
        // MemberName and the member's OtherId, MemberLove, Personality and QushiText are read
        // before the roll, for the follow-up texts and checks. They keep their start values if
        // MemberNowClassID is neither 0 nor 1.
        if (MemberNowClassID == 0)
        {
            // Field 4 of Member_now is '|'-separated, and pieces 0 and 4 give the name and the
            // orientation text. An index beyond the pieces present throws
            // IndexOutOfRangeException.
            MemberName = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
            OtherId = Mainload.Member_now[MemberNowIndex][5];
            MemberLove = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
            Personality = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
            QushiText = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
        }
        else if (MemberNowClassID == 1)
        {
            // Member_qu stores the name, the id and the orientation in pieces 0, 8 and 4 of field
            // 2. Love and personality come from fields 12 and 15 instead of 16 and 20.
            MemberName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
            OtherId = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
            MemberLove = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
            Personality = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
            QushiText = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
        }

        // For 138 the opponent is Member_other[ShijiaIndex][MemberOtherIndex], scored against row
        // ShijiaIndex of ShiJia_Now.
        if (MemberClass == 138)
        {
            // Karma is ten times the difference between FamilyData[4] and the house's field 7. For
            // example, 3 against 5 gives (3 - 5) * 10 = -20, which the next line raises to -10.
            Karma = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
            // The floor keeps a large difference from costing more than 10 points of threshold.
            // There is no ceiling, so a positive difference can add much more.
            if (Karma < -10) Karma = -10;
            // OtherText is later matched against "0", "1", "7" and "11" for event 67.
            OtherText = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];   //基础功夫
            // OtherRes is the house's field 2, and the member's FamilyRes must be below it for
            // either event.
            OtherRes = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            // OtherLove is field 17 here. It is used only in the event checks, never in the roll.
            OtherLove = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);    //外人的爱情度
            Faith = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);     //师家好感度
            // OtherPersonality is used only in the event 68 test.
            OtherPersonality = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);   //外人的性格
            OtherQushi = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];    //外人的取向；
            // Power is field 15 of this table. It adds fully to Luck, and it blocks events when it
            // is 20 or more.
            Power = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);    //外人的精力
            // Luck adds the two values in full, so Power 15 and Faith 20 give 35 points of
            // threshold.
            Luck = Power + Faith;
            // Both member tables are handled here, but any MemberNowClassID other than 0 reads
            // Member_qu.
            if (MemberNowClassID == 0)
            {
                // Love is the member's field 8 minus the opponent's field 7, so a higher member
                // value widens the chance. The outcome below compares against the opponent's field
                // 5.
                Love = float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]);
            }
            else
            {
                // Member_qu keeps its compared value in field 7, so the same subtraction uses 7 on
                // the member side.
                Love = float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][7]);
            }

            // Success needs the roll below the summed threshold. With ActValue 10, Karma -10, Luck
            // 35 and Love 10, the threshold is 45, so a roll of 44 wins and 45 loses. If
            // MemberNowClassID is neither 0 nor 1, a success changes nothing and Result stays 337.
            if (TrueRandom.GetRanom(100) < ActValue + Karma + Luck + Love)
            {
                // Only a successful roll charges the member a cost and changes any stats.
                if (MemberNowClassID == 0)
                {
                    // The cost TiliCost[TiliCostIndex] is subtracted from the integer in field 30.
                    // Nothing here bounds the result below, so the stored value can become
                    // negative.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    // These re-reads repeat the values taken before the roll. Only field 30 has
                    // changed since then, so the values are the same.
                    OtherId = Mainload.Member_now[MemberNowIndex][5];
                    MemberLove = float.Parse(Mainload.Member_now[MemberNowIndex][16]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_now[MemberNowIndex][20]);   //成员的性格
                    QushiText = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];    //成员的取向；
                    // The member's field 8 and the opponent's field 5 are compared as floats, and
                    // the side with the lower value is the one that gains.
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                    {  
                        // The buff chance equals the gap. With the opponent at 70 and the member
                        // at 50, a roll below 20 gives the member buff 16.
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8]))
                        { 
                            // -1 and table 0 address the acting member in Member_now, by
                            // MemberNowIndex.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 16);
                        }
                        // LoveChange is the gap divided by 200, so 70 against 50 gives 0.1. It is
                        // positive, because this branch runs only when the opponent's value is
                        // higher.
                        float LoveChange = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8])) / 200;
                        // Only the member's field moves. YiBaiNumChange takes the current and
                        // change values as strings, and its return value is stored back.
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        // Text 338 puts the member's name in place of "$" and LoveChange with two
                        // decimals in place of "@", so 0.1 shows as "0.10".
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;


                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                        {
                            // The buff goes to the opponent, addressed by ShijiaIndex, table 0
                            // (Member_other) and MemberOtherIndex.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 16);
                        } //玩家赢，对方产生自卑感。
                        // Here the gap is the member's value minus the opponent's, so LoveChange
                        // is positive, and it is added to the opponent's field 5.
                        float LoveChange = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) / 200;
                        // Only the opponent's field moves. The member's field 8 stays as it was.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        // The amount passed to RelaxChangeShiJia is (GetRanom(6) + 5) / 100f, so a
                        // roll of 3 gives 8 / 100 = 0.08. The last argument 0 selects the
                        // Member_other table.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);     //发情值
                        // Text 333 shows Rank with one decimal place. LoveChange is not shown in
                        // this case.
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // On a tie both sides gain the same small amount. (GetRanom(2) + 1) / 200f
                        // gives 0.005 for a roll of 0 and 0.01 for a roll of 1, and the float
                        // literal stops integer division from truncating this to 0.
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        // The opponent's field 5 gets the same LoveChange, so the two values stay
                        // equal after a tie.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        // Rank is computed exactly as on a member win, with the same house index
                        // and table 0.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);     //发情值
                        // Text 334 is the tie message, filled with Rank to one decimal.
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    // For Member_qu the cost comes out of field 20 rather than field 30.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    MemberLove = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);   //成员的性格
                    QushiText = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];    //成员的取向；
                    // The Member_qu side compares its field 7 against the opponent's field 5.
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7]))
                        { 
                            // Table 1 tells the buff call that MemberNowIndex refers to Member_qu.
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 16);
                        }
                        // This is the same formula as the Member_now branch, with field 7 as the
                        // member's value.
                        float LoveChange = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7])) / 200;
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        // The name for "$" comes from piece 0 of Member_qu field 2.
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]))
                        { 
                            // The opponent still sits in Member_other, so the table argument stays
                            // 0 whichever member table acted.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 16);
                        }
                        //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) / 200;
                        // Only the opponent's field 5 rises, by the gap divided by 200.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // On a tie, Member_qu field 7 and the opponent's field 5 both rise by the
                        // same amount.
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }

            }
            else
            {
                // A failed roll charges no cost, changes no stats and keeps text 337. It stores
                // the house index and the opponent's field 0 joined by "@", so ShijiaIndex 2 gives
                // "2@" followed by that field.
                AddressText = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 139)
        {
            // For 139 the opponent is Member_Other_qu in the same house, and Karma follows the
            // same scaled and floored rule as 138.
            Karma = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
            if (Karma < -10) Karma = -10;
            // Member_Other_qu keeps the same pieces of field 2 as Member_other (8 for OtherText, 4
            // for orientation).
            OtherText = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];   //基础功夫
            OtherRes = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            // This table's field numbers differ from Member_other: love is 10, personality 15 and
            // power 12.
            OtherLove = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);    //外人的爱情度
            Faith = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);     //师家好感度
            OtherPersonality = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);   //外人的性格
            OtherQushi = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];    //外人的取向；
            Power = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);    //外人的精力
            Luck = Power + Faith;
            if (MemberNowClassID == 0)
            {
                // Here Love subtracts the opponent's field 5, the same field the outcome below
                // compares.
                Love = float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
            }
            else
            {
                Love = float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
            }

            // The roll works the same way as for 138, using this branch's Karma, Luck and Love.
            if (TrueRandom.GetRanom(100) < ActValue + Karma + Luck + Love)
            {
                if (MemberNowClassID == 0)
                {
                    // A success costs the same TiliCost[TiliCostIndex] from Member_now field 30.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_now[MemberNowIndex][5];
                    MemberLove = float.Parse(Mainload.Member_now[MemberNowIndex][16]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_now[MemberNowIndex][20]);   //成员的性格
                    QushiText = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];    //成员的取向；
                    // The member's field 8 is compared against field 5 of the Member_Other_qu
                    // entry.
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8]))
                        {
                            // A losing member still receives buff 16 on its own table, with -1 and
                            // table 0.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8])) / 200;
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                        {
                            // Table 1 here addresses the opponent in Member_Other_qu.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 16);
                        } //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) / 200;
                        // Only the Member_Other_qu field 5 rises when the member's value is
                        // higher.
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        // The last argument 1 selects the Member_Other_qu table for
                        // RelaxChangeShiJia, with the same 0.05-step amount as 138.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        // A tie raises Member_now field 8 and Member_Other_qu field 5 equally.
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    // The Member_qu cost comes from field 20.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    MemberLove = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);   //成员的性格
                    QushiText = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];    //成员的取向；
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7]))
                        {
                            // The member's buff uses table 1 for Member_qu.
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7])) / 200;
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]))
                        {
                            // The opponent's buff uses table 1 for Member_Other_qu.
                            FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 16);
                        }
                        //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) / 200;
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        // This is the same Rank call as the Member_now path of 139.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // A tie raises Member_qu field 7 and Member_Other_qu field 5 equally.
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
            }
            else
            {
                // The failure address is built the same way, from Member_Other_qu field 0.
                AddressText = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 140)
        {
            // For the king tables, Karma is FamilyData[4] as it stands, with no scaling and no
            // floor. A value of 3 adds 3 points, where the house branches would add 30.
            Karma = float.Parse(Mainload.FamilyData[4]);
            OtherText = Mainload.Member_King[MemberOtherIndex][2].Split('|')[8];   //基础功夫
            // OtherRes is fixed at 30, so FamilyRes must be below 30 for either event.
            OtherRes = 30;
            OtherLove = float.Parse(Mainload.Member_King[MemberOtherIndex][16]);    //外人的爱情度
            // Faith comes from the single ShiJia_king row, which is not indexed by ShijiaIndex.
            Faith = float.Parse(Mainload.ShiJia_king[2]);     //好感度
            OtherPersonality = int.Parse(Mainload.Member_King[MemberOtherIndex][18]);   //外人的性格
            OtherQushi = Mainload.Member_King[MemberOtherIndex][2].Split('|')[4];    //外人的取向；
            // Power is field 14 in Member_King, and love and personality are fields 16 and 18.
            Power = float.Parse(Mainload.Member_King[MemberOtherIndex][14]);    //外人的精力
            Luck = Power + Faith;
            if (MemberNowClassID == 0)
            {
                // Love is the member's value minus Member_King field 5.
                Love = float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5]);
            }
            else
            {
                Love = float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5]);
            }

            // The roll uses the same sum, with the unscaled Karma.
            if (TrueRandom.GetRanom(100) < ActValue + Karma + Luck + Love)
            {
                if (MemberNowClassID == 0)
                {
                    // A success costs TiliCost[TiliCostIndex] from Member_now field 30.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_now[MemberNowIndex][5];
                    MemberLove = float.Parse(Mainload.Member_now[MemberNowIndex][16]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_now[MemberNowIndex][20]);   //成员的性格
                    QushiText = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];    //成员的取向；
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) < float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8]))
                        {
                            // A losing member gets buff 16 with -1 and table 0, as in the other
                            // branches.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_King[MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8])) / 200;
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) > float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                        {
                            // -2 stands in place of a house index to address Member_King, with
                            // table 0.
                            FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 16);
                        } //玩家赢，对方产生自卑感。
                        // LoveChange is the gap divided by 200, added to Member_King field 5.
                        float LoveChange = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5])) / 200;
                        Mainload.Member_King[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][5], LoveChange.ToString(), true);
                        // The divisor is 400f, so the amount is a quarter of the house branches':
                        // a roll of 3 gives 8 / 400 = 0.02. -2 is passed where the house index
                        // would go.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // A tie raises Member_now field 8 and Member_King field 5 equally.
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        Mainload.Member_King[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][5], LoveChange.ToString(), true);
                        // Rank on a tie uses the same 400f divisor and -2 address.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    // The Member_qu cost comes from field 20.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    MemberLove = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);   //成员的性格
                    QushiText = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];    //成员的取向；
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) < float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7]))
                        {
                            // The member's buff uses table 1 for Member_qu.
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_King[MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7])) / 200;
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) > float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5]))
                        {
                            // The opponent's buff uses -2 and table 0 for Member_King.
                            FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 16);
                        }
                        //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][5])) / 200;
                        Mainload.Member_King[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][5], LoveChange.ToString(), true);
                        // Rank uses the king amount (divisor 400f) with table 0.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // A tie raises Member_qu field 7 and Member_King field 5 equally.
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Mainload.Member_King[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
            }
            else
            {
                // The failure address still starts with the caller's ShijiaIndex, even though
                // Member_King is not indexed by it. That number is later parsed and passed to
                // AddMemberEvent.
                AddressText = ShijiaIndex.ToString() + "@" + Mainload.Member_King[MemberOtherIndex][0];
            }
        }
        else if (MemberClass == 141)
        {
            // For 141 the opponent is Member_King_qu, using the same unscaled Karma,
            // ShiJia_king[2] and OtherRes 30 as 140.
            Karma = float.Parse(Mainload.FamilyData[4]);
            OtherText = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[8];   //基础功夫
            OtherRes = 30;
            // Member_King_qu uses field 10 for love, 15 for personality and 12 for power.
            OtherLove = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10]);    //外人的爱情度
            Faith = float.Parse(Mainload.ShiJia_king[2]);     //好感度
            OtherPersonality = int.Parse(Mainload.Member_King_qu[MemberOtherIndex][15]);   //外人的性格
            OtherQushi = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[4];    //外人的取向；
            Power = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]);    //外人的精力
            Luck = Power + Faith;
            if (MemberNowClassID == 0)
            {
                Love = float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]);
            }
            else
            {
                Love = float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]);
            }

            // The roll works the same way as for 140.
            if (TrueRandom.GetRanom(100) < ActValue + Karma + Luck + Love)
            {
                if (MemberNowClassID == 0)
                {
                    // A success costs TiliCost[TiliCostIndex] from Member_now field 30.
                    Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_now[MemberNowIndex][5];
                    MemberLove = float.Parse(Mainload.Member_now[MemberNowIndex][16]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_now[MemberNowIndex][20]);   //成员的性格
                    QushiText = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];    //成员的取向；
                    if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8]))
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]) - float.Parse(Mainload.Member_now[MemberNowIndex][8])) / 200;
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_now[MemberNowIndex][8]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                        {
                            // -2 and table 1 address Member_King_qu.
                            FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 16);
                        }
                        //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5])) / 200;
                        // Only Member_King_qu field 5 rises when the member's value is higher.
                        Mainload.Member_King_qu[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][5], LoveChange.ToString(), true);
                        // This Rank call uses the 400f divisor, -2 and table 1.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // A tie raises Member_now field 8 and Member_King_qu field 5 equally.
                        Mainload.Member_now[MemberNowIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][8], LoveChange.ToString(), true);
                        Mainload.Member_King_qu[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
                else if (MemberNowClassID == 1)
                {
                    // The Member_qu cost comes from field 20.
                    Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                    OtherId = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
                    MemberLove = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);    //成员的爱情度
                    Personality = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);   //成员的性格
                    QushiText = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];    //成员的取向；
                    if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                    {   
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7]))
                        {
                            // The member's buff uses table 1 for Member_qu.
                            FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 16);
                        }
                        float LoveChange = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]) - float.Parse(Mainload.Member_qu[MemberNowIndex][7])) / 200;
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Result = AllText.Text_JiaoHuJinDu[338][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", LoveChange.ToString("f2")); ;
                    }
                    else if (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                    {
                        //玩家对NPC的态度比NPC高。
                        if (TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]))
                        {
                            // The opponent's buff uses -2 and table 1 for Member_King_qu.
                            FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 16);
                        }
                        //玩家赢，对方产生自卑感。
                        float LoveChange = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5])) / 200;
                        Mainload.Member_King_qu[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][5], LoveChange.ToString(), true);
                        // This Rank call uses the 400f divisor, -2 and table 1.
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                    else
                    {
                        //打成平手
                        float LoveChange = (TrueRandom.GetRanom(2) + 1) / 200f;
                        // A tie raises Member_qu field 7 and Member_King_qu field 5 equally.
                        Mainload.Member_qu[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][7], LoveChange.ToString(), true);
                        Mainload.Member_King_qu[MemberOtherIndex][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][5], LoveChange.ToString(), true);
                        float Rank = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);     //发情值
                        Result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", Rank.ToString("f1"));
                    }
                }
            }
            else
            {
                // The failure address is built from Member_King_qu field 0, prefixed with the
                // caller's ShijiaIndex.
                AddressText = ShijiaIndex.ToString() + "@" + Mainload.Member_King_qu[MemberOtherIndex][0];
            }
        }


        // All four conditions must hold: a roll under 30, ActPosi other than 3, opponent Power
        // under 20, and AddressText set. AddressText is set only by a failed roll, so a success or
        // an unmatched MemberClass never produces an event.
        if (TrueRandom.GetRanom(100) < 30 && ActPosi != 3 && Power < 20 && AddressText != "null")
        {
            // Event 67 needs all three: the family's FamilyRes below OtherRes, the member's love
            // below the opponent's, and Faith under 20.
            if (FamilyRes < OtherRes && MemberLove < OtherLove && Faith < 20)
            {
                // The "0" test appears twice, so four distinct OtherText values qualify: "0", "1",
                // "7" and "11".
                if (OtherText == "0" || OtherText == "1" || OtherText == "0" || OtherText == "7" || OtherText == "11")
                {
                    // OtherId comes from the acting member's record, so a member whose id is "11"
                    // never gets event 67.
                    if (OtherId != "11")
                    {
                        AddEvention.Add("67");
                    }
                }
            }
            // Event 68 needs a personality above 80 and above the opponent's, orientation strings
            // that differ, and the same three conditions as event 67.
            if (Personality > 80 && Personality > OtherPersonality
                && QushiText != OtherQushi
                && FamilyRes < OtherRes && MemberLove < OtherLove && Faith < 20)
            {
                AddEvention.Add("68");
            }
            // Both codes can be candidates at once. With neither, no event is added and Result
            // keeps text 337.
            if (AddEvention.Count > 0)
            {
                // Add selects one entry from the list, and the same index is reused below to
                // choose the message.
                Add = TrueRandom.GetRanom(AddEvention.Count);
                // AddressText already holds one "@", so the event string has five pieces. For code
                // "67" at house 2 it reads "67@2@", then the opponent's field 0, then "@0@1".
                string Eve = AddEvention[Add] + "@" + AddressText + "@" + 0 + "@" + 1;
                if (MemberNowClassID == 0)
                {
                    // AddressText is split back into the house index (parsed as an int) and the
                    // opponent's field 0. The third argument 0 matches Member_now.
                    CreateMemberEvent.AddMemberEvent(Eve, -1, 0, MemberNowIndex, int.Parse(AddressText.Split('@')[0]), AddressText.Split('@')[1], false, true);
                }
                else if (MemberNowClassID == 1)
                {
                    // Argument 1 matches Member_qu. If MemberNowClassID is neither 0 nor 1, no
                    // event is added, but the message below is still replaced.
                    CreateMemberEvent.AddMemberEvent(Eve, -1, 1, MemberNowIndex, int.Parse(AddressText.Split('@')[0]), AddressText.Split('@')[1], false, true);
                }
                // The returned text follows the chosen code, with the member name from before the
                // roll in place of "@".
                if (AddEvention[Add] == "67")
                {
                    Result = AllText.Text_JiaoHuJinDu[335][Mainload.SetData[4]].Replace("@", MemberName);
                }
                else if (AddEvention[Add] == "68")
                {
                    Result = AllText.Text_JiaoHuJinDu[336][Mainload.SetData[4]].Replace("@", MemberName);
                }
            }
        }
        // This flag is set on every path that reaches here, whether the roll succeeded, failed or
        // no branch matched.
        Mainload.isTimeGoDay = true;
        // Result is one of texts 333, 334 or 338 after a success, 335 or 336 after a queued event,
        // and otherwise 337.
        return Result;
    }
}
