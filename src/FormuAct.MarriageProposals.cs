/*
 * Resolves a marriage proposal from one of the player's members, a Member_now row, to a target
 * whose table depends on MemberClass: classes 0 and 32 use Member_other, 131 and 132 use
 * Member_King, 44 uses Member_Other_qu and 130 uses Member_King_qu. Every branch charges stamina,
 * totals the offered gifts' value, adds score terms drawn from both rows and both families, and
 * accepts when a GetRanom(100) roll comes in below that sum. On success the gifts leave Prop_have,
 * FormulaData.MemberMarry_act performs the match, and every branch but 130 then adjusts the family
 * through RelaxChangeShiJia. A failed roll may queue a rejection event, and the chosen text is
 * returned.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using DG.Tweening;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Each AllGift entry is a pair of an AllPropdata index and a count. ShijiaIndex picks the
    /// target family's rows in ShiJia_Now and Member_other; the royal classes read Member_King and
    /// ShiJia_king instead but still write ShijiaIndex into the rejection event.
    /// </summary>
    public static string Ti_Qin(int MemberClass, List<List<int>> AllGift, int MemberNowIndex, int MemberOtherIndex, int ShijiaIndex, List<int> memberQingLouIndex)
    {
        // Starts empty, so when field 23 holds the literal "null" the special-item scans below
        // find nothing and carAdd stays 0.
        string[] mainTeshuList = new string[0];
        if (Mainload.Member_now[MemberNowIndex][23] != "null")
        {
            // Field 23 is a '|'-separated list whose entries begin with a code before the first
            // '@'; only codes 5, 7 and 9 are checked below.
            mainTeshuList = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        // This default reply is returned unchanged when a roll fails without the rejection event,
        // or when MemberClass matches no branch. Replies come from Text_JiaoHuJinDu rows 225, 226
        // (success) and 227 (rejection), with the column picked by SetData[4].
        string ti_qinNow = AllText.Text_JiaoHuJinDu[225][Mainload.SetData[4]];
        float addJihuoChance = 0;
        if (MemberClass == 0)
        {
            // Stamina in field 30 is charged before the roll, so it is spent whether the proposal
            // succeeds or fails; every branch repeats this same deduction.
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // The target's own bonus, folded into moreJihuoAdd below.
            addJihuoChance = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);

            int giftTotal = 0;
            for (int i = 0; i < AllGift.Count; i++)
            {
                // The offer's value is each gift's base price, column 0 of its AllPropdata row,
                // times its count. Example: gifts [[3,2],[5,1]] with prices 500 and 1200 give
                // 500*2 + 1200 = 2200.
                giftTotal += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
            }
            string othershenfen = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            // Positive when FamilyData[4] exceeds the target family's field 7: values 5 and 3 give
            // (5-3)*10 = +20, while a lower own value makes this term negative.
            float familyLeiAdd = (float.Parse(Mainload.FamilyData[4])-float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]))*10;
            // giftTotal is an int but the divisor is a float, so the quotient keeps its fraction
            // until FloorToInt. Example: 45000 against a family field of 3 gives 45000/3000 = 15;
            // the cap below holds this term to 30 at most.
            int giftJihuoIndex = Mathf.FloorToInt(giftTotal / (1000 * float.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])));
            if (giftJihuoIndex > 30)
            {
                giftJihuoIndex = 30;
            }
            // The member's fields 16 and 20 minus the target's fields 17 and 19. Fields 20 and 19
            // go through int.Parse, so they must hold whole numbers or the call throws.
            float noChengyuAdd = float.Parse(Mainload.Member_now[MemberNowIndex][16])+int.Parse(Mainload.Member_now[MemberNowIndex][20])- (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])+int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]));
            // Kept as its own variable because it also gates the rejection event on the failure
            // path.
            float moreJihuoAdd = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3])+ addJihuoChance;
            float carAdd = 0;
            for (int i = 0; i < mainTeshuList.Length; i++)
            {
                // An entry coded 7 or 9 grants a flat +50, and the loop stops at the first one, so
                // several such entries still give only 50.
                if (mainTeshuList[i].Split('@')[0] == "7"||mainTeshuList[i].Split('@')[0] == "9")
                {
                    carAdd = 50;
                    break;
                }
            }
            float guolingAdd = 0;
            // This is the same field later stored in othershenfen. The penalty applies only when
            // it is "0", which is also the case where the member of Member_now is passed as first
            // party to the marriage.
            if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4]== "0")
            {
                // Scales with the target's field 10: a value of 2 subtracts 100.
                guolingAdd =-50* float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][10]);
                // If the target's first field-9 entry is coded 5, or field 11 is anything but
                // "0|0", the scaled penalty is replaced by one that drives the sum deeply
                // negative.
                if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][9].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_other[ShijiaIndex][MemberOtherIndex][11]!= "0|0")
                {
                    guolingAdd = -9000000;
                }
            }
            // Example sum: 20 + 15 + 5 + 10 + 0 + 0 = 50 is the bar the roll must come in under.
            // In this branch only, isFirstGame accepts without regard to the roll.
            if (TrueRandom.GetRanom(100) < (familyLeiAdd + giftJihuoIndex + noChengyuAdd + moreJihuoAdd + carAdd+ guolingAdd)||Mainload.isFirstGame)
            {
                //减礼物

                //删掉礼物
                for (int i = 0; i < AllGift.Count; i++)
                {
                    // Gifts are consumed only on success. For each gift, the first Prop_have row
                    // with a matching id string is decremented and deleted once it reaches zero or
                    // below, and the break right after RemoveAt keeps the loop from reading
                    // shifted indexes. FamilyData[5] then grows by the gift count even when no row
                    // matched.
                    for (int i2 = 0; i2 < Mainload.Prop_have.Count; i2++)
                    {
                        if (AllGift[i][0].ToString() == Mainload.Prop_have[i2][0])
                        {
                            Mainload.Prop_have[i2][1] = (int.Parse(Mainload.Prop_have[i2][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[i2][1]) > 0)
                            {
                                break;
                            }
                            else
                            {
                                Mainload.Prop_have.RemoveAt(i2);
                                break;
                            }
                        }
                    }

                    //更改家族相关值
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                }
                //成功
                if (othershenfen == "0")
                {
                    // Status "0": Member_now's member is the first party, with -1 beside its
                    // index. The relax change that follows reads the last Member_qu row after
                    // MemberMarry_act has returned, so it sees whatever row that call leaves at
                    // the end.
                    ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                    //成亲事件
                    FormulaData.MemberMarry_act(-1, MemberNowIndex, ShijiaIndex, MemberOtherIndex, 0, "null", giftTotal, false);
                    //增加师家稳定值
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0])), ShijiaIndex, 0);
                }
                else
                {
                    // In the reversed case the first Horse_Have entry whose field 6 equals the
                    // member's id (field 0) is removed before the marriage call; only that one
                    // entry goes.
                    for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                    {
                        if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberNowIndex][0])
                        {
                            Mainload.Horse_Have.RemoveAt(i);
                            break;
                        }
                    }
                    ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                    // The argument pairs are swapped: the target's family and index come first,
                    // and -1 with the player's member comes second.
                    FormulaData.MemberMarry_act(ShijiaIndex, MemberOtherIndex, -1, MemberNowIndex, 0,"null",giftTotal,false);
                    float famRelax = 0;
                    // A ShijiaIndex of -2 reads from Member_King_qu, and any non-negative index
                    // reads from Member_Other_qu; any other value leaves famRelax at 0. Both reads
                    // take the list's last row after the marriage call.
                    if (ShijiaIndex == -2)
                    {
                        famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0]));
                    }
                    else if (ShijiaIndex >= 0)
                    {
                        famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][Mainload.Member_Other_qu[ShijiaIndex].Count - 1][20].Split('|')[0]));
                    }
                    // The target's index goes first here, where the status-0 path passes -1.
                    FormulaData.RelaxChangeShiJia(MemberOtherIndex, famRelax, ShijiaIndex, 0);
                }

            }
            else
            {
                // On failure, a rejection event is queued only when a second roll comes in under
                // 10 and moreJihuoAdd is below 10; otherwise the default text stands.
                if (TrueRandom.GetRanom(100) < 10 && moreJihuoAdd < 10)
                {
                    // Event string layout: 67, family index, target id, 0 and 1, joined with '@'.
                    CreateMemberEvent.AddMemberEvent("67@" + ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "@0@1", -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], false, true);
                    // The '@' in the template is filled with the first '|' field of the member's
                    // field 4.
                    ti_qinNow = AllText.Text_JiaoHuJinDu[227][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]);
                }
            }
        }
        else if (MemberClass == 131 || MemberClass == 132)
        {
            // Royal targets: the lookups below read Member_King and ShiJia_king instead of
            // ShijiaIndex rows.
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            addJihuoChance = float.Parse(Mainload.Member_King[MemberOtherIndex][14]);

            int giftTotal = 0;
            for (int i = 0; i < AllGift.Count; i++)
            {
                giftTotal += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
            }
            string othershenfen = Mainload.Member_King[MemberOtherIndex][2].Split('|')[4];
            // FamilyData[4] alone, with no comparison against the target family, at weight 5: a
            // value of 4 gives +20.
            float familyLeiAdd = (float.Parse(Mainload.FamilyData[4])) * 5;
            // Fixed divisor: 90000 in gifts gives floor(2.25) = 2.
            int giftJihuoIndex = Mathf.FloorToInt(giftTotal / 40000f);
            if (giftJihuoIndex > 30)
            {
                giftJihuoIndex = 30;
            }
            // Same rating difference as class 0, using Member_King fields 16 and 18 for the
            // target.
            float noChengyuAdd = float.Parse(Mainload.Member_now[MemberNowIndex][16]) + int.Parse(Mainload.Member_now[MemberNowIndex][20]) - (float.Parse(Mainload.Member_King[MemberOtherIndex][16]) + int.Parse(Mainload.Member_King[MemberOtherIndex][18]));
            float moreJihuoAdd = float.Parse(Mainload.ShiJia_king[2]) + addJihuoChance;
            float changeJiebanAdd = 0;
            // When the target's field 20 is "1" or "3", each Member_King_qu row whose field 2
            // holds the target's id at '|' position 9 costs 30 points, so two such rows give -60.
            if (Mainload.Member_King[MemberOtherIndex][20] == "1" || Mainload.Member_King[MemberOtherIndex][20] == "3")
            {
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberOtherIndex][0])
                    {
                        changeJiebanAdd++;
                    }
                }
                changeJiebanAdd = -changeJiebanAdd * 30;
            }
            float carAdd = 0;
            // Code 5 sets +100 and stops, while codes 7 and 9 set 50 without stopping, so a later
            // code-5 entry still raises the bonus. Example: entries "7@a" then "5@b" end at 100.
            for (int i = 0; i < mainTeshuList.Length; i++)
            {
                if (mainTeshuList[i].Split('@')[0] == "5")
                {
                    carAdd = 100;
                    break;
                }
                else if (mainTeshuList[i].Split('@')[0] == "7" || mainTeshuList[i].Split('@')[0] == "9")
                {
                    carAdd = 50;
                }
            }
            float guolingAdd = 0;
            // Only class 131 carries this penalty, and it is a plain -100 under the same field-9
            // and "0|0" test as class 0; for 132 guolingAdd stays 0.
            if (MemberClass == 131)
            {
                if (Mainload.Member_King[MemberOtherIndex][9].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_King[MemberOtherIndex][10] != "0|0")
                {
                    guolingAdd = -100;
                }
            }

            // changeJiebanAdd joins the sum here, and no isFirstGame override applies.
            if (TrueRandom.GetRanom(100) < (familyLeiAdd + giftJihuoIndex + noChengyuAdd + moreJihuoAdd + changeJiebanAdd + carAdd + guolingAdd))
            {
                //减礼物

                //删掉礼物
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int i2 = 0; i2 < Mainload.Prop_have.Count; i2++)
                    {
                        if (AllGift[i][0].ToString() == Mainload.Prop_have[i2][0])
                        {
                            Mainload.Prop_have[i2][1] = (int.Parse(Mainload.Prop_have[i2][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[i2][1]) > 0)
                            {
                                break;
                            }
                            else
                            {
                                Mainload.Prop_have.RemoveAt(i2);
                                break;
                            }
                        }
                    }

                    //更改家族相关值
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                }
                // The first-party path needs both status "0" and class 131, so class 132 always
                // takes the reversed path. -2 stands in the family slot of both calls.
                if (othershenfen == "0"&&MemberClass==131)
                {
                    //成功
                    ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                    //成亲事件
                    FormulaData.MemberMarry_act(-1, MemberNowIndex, -2, MemberOtherIndex, 0, "null", giftTotal, false);
                    //增加师家稳定值
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0])), -2, 0);
                }
                else
                {

                    for (int i = 0; i < Mainload.Horse_Have.Count; i++)
                    {
                        if (Mainload.Horse_Have[i][6] == Mainload.Member_now[MemberNowIndex][0])
                        {
                            Mainload.Horse_Have.RemoveAt(i);
                            break;
                        }
                    }
                    ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                    // The sixth argument is GetShenfen_KingQuQin's result instead of "null". The
                    // relax change then reads the last Member_King_qu row after the marriage call.
                    FormulaData.MemberMarry_act(-2, MemberOtherIndex, -1, MemberNowIndex, 0, FormulaData.GetShenfen_KingQuQin(MemberOtherIndex, false), giftTotal, false);
                    //增加师家稳定值
                    FormulaData.RelaxChangeShiJia(MemberOtherIndex, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0])), -2, 0);
                }
            }
            else
            {
                // The rejection uses the target's Member_King id, with ShijiaIndex still written
                // into the event string.
                if (TrueRandom.GetRanom(100) < 10 && moreJihuoAdd < 10)
                {
                    CreateMemberEvent.AddMemberEvent("67@" + ShijiaIndex + "@" + Mainload.Member_King[MemberOtherIndex][0] + "@0@1", -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_King[MemberOtherIndex][0], false, true);
                    ti_qinNow = AllText.Text_JiaoHuJinDu[227][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]);
                }
            }
        }
        else if (MemberClass == 32)
        {
            // Same Member_other target as class 0, but the member's own status, not the target's,
            // decides the penalty and the order of the marriage parties.
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            addJihuoChance = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);

            int giftTotal = 0;
            for (int i = 0; i < AllGift.Count; i++)
            {
                giftTotal += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
            }
            string othershenfen = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            float familyLeiAdd = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
            int giftJihuoIndex = Mathf.FloorToInt(giftTotal / (1000 * float.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])));
            if (giftJihuoIndex > 30)
            {
                giftJihuoIndex = 30;
            }
            float noChengyuAdd = float.Parse(Mainload.Member_now[MemberNowIndex][16]) + int.Parse(Mainload.Member_now[MemberNowIndex][20]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) + int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]));
            // Unlike class 0, this term uses ShiJia_Now field 2, the same field that divides
            // giftTotal, rather than field 3.
            float moreJihuoAdd = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) + addJihuoChance;
            float carAdd = 0;
            for (int i = 0; i < mainTeshuList.Length; i++)
            {
                if (mainTeshuList[i].Split('@')[0] == "7" || mainTeshuList[i].Split('@')[0] == "9")
                {
                    carAdd = 50;
                    break;
                }
            }
            float guolingAdd = 0;
            // Applies when Member_now's own status field 4 is "0". The target test used in class 0
            // gives -1000000; otherwise the penalty is -50 per unit of target field 10, parsed
            // here as an integer.
            if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] == "0")
            {
                if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][9].Split('|')[0].Split('@')[0] == "5" || Mainload.Member_other[ShijiaIndex][MemberOtherIndex][11] != "0|0")
                {
                    guolingAdd = -1000000;
                }
                else
                {
                    guolingAdd = -50* int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][10]);
                }
            }
            // No isFirstGame override in this branch.
            if (TrueRandom.GetRanom(100) < (familyLeiAdd + giftJihuoIndex + noChengyuAdd + moreJihuoAdd + carAdd + guolingAdd))
            {
                //减礼物

                //删掉礼物
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int i2 = 0; i2 < Mainload.Prop_have.Count; i2++)
                    {
                        if (AllGift[i][0].ToString() == Mainload.Prop_have[i2][0])
                        {
                            Mainload.Prop_have[i2][1] = (int.Parse(Mainload.Prop_have[i2][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[i2][1]) > 0)
                            {
                                break;
                            }
                            else
                            {
                                Mainload.Prop_have.RemoveAt(i2);
                                break;
                            }
                        }
                    }

                    //更改家族相关值
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                }
                //成功
                ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                // Decided by the same Member_now test as the penalty above rather than by
                // othershenfen.
                if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] == "0")

                {
                    //成亲事件
                    FormulaData.MemberMarry_act(-1, MemberNowIndex, ShijiaIndex, MemberOtherIndex, 0, "null", giftTotal, false);
                    //增加师家稳定值
                    float famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0]));
                    FormulaData.RelaxChangeShiJia(-1, famRelax, ShijiaIndex, 0);
                }
                else
                {
                    float famRelax = 0;
                    // Reversed order as in class 0, with no Horse_Have entry removed before the
                    // call.
                    FormulaData.MemberMarry_act(ShijiaIndex, MemberOtherIndex, -1, MemberNowIndex, 0, "null", giftTotal, false);
                    if (ShijiaIndex == -2)
                    {
                        famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split('|')[0]));
                    }
                    else if (ShijiaIndex >= 0)
                    {
                        famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][Mainload.Member_Other_qu[ShijiaIndex].Count - 1][20].Split('|')[0]));
                    }
                    //增加师家稳定值
                    FormulaData.RelaxChangeShiJia(MemberOtherIndex, famRelax, ShijiaIndex, 0);
                }
            }
            else
            {
                // This branch's rejection roll threshold is 50 rather than 10.
                if (TrueRandom.GetRanom(100) < 50 && moreJihuoAdd < 10)
                {
                    //求婚失败
                    CreateMemberEvent.AddMemberEvent("67@" + ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "@0@1", -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], false, true);
                    ti_qinNow = AllText.Text_JiaoHuJinDu[227][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]);
                }
            }
        }
        else if (MemberClass == 44)
        {
            // Target row from Member_Other_qu. The score here is only the gift term plus
            // moreJihuoAdd, with no family, rating, special-item or penalty term.
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            addJihuoChance = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);

            int giftTotal = 0;
            for (int i = 0; i < AllGift.Count; i++)
            {
                giftTotal += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
            }
            string othershenfen = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
            // Same ShiJia_Now field-2 divisor as in classes 0 and 32.
            int giftJihuoIndex = Mathf.FloorToInt(giftTotal / (1000 * float.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])));
            if (giftJihuoIndex > 30)
            {
                giftJihuoIndex = 30;
            }
            float moreJihuoAdd = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) + addJihuoChance;
            // Example: a gift term of 12 with moreJihuoAdd of 8 needs a roll under 20.
            if (TrueRandom.GetRanom(100) < (giftJihuoIndex + moreJihuoAdd))
            {
                //减礼物

                //删掉礼物
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int i2 = 0; i2 < Mainload.Prop_have.Count; i2++)
                    {
                        if (AllGift[i][0].ToString() == Mainload.Prop_have[i2][0])
                        {
                            Mainload.Prop_have[i2][1] = (int.Parse(Mainload.Prop_have[i2][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[i2][1]) > 0)
                            {
                                break;
                            }
                            else
                            {
                                Mainload.Prop_have.RemoveAt(i2);
                                break;
                            }
                        }
                    }

                    //更改家族相关值
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                }
                //成功
                ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                //成亲事件
                FormulaData.MemberMarry_act(-1, MemberNowIndex, ShijiaIndex, MemberOtherIndex, 1, "null", giftTotal, false);
                //增加师家稳定值
                float famRelax = FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split('|')[0]));
                // The relax value comes from the last Member_qu row after the marriage call, which
                // in this branch passed 1 as its fifth argument instead of 0.
                FormulaData.RelaxChangeShiJia(-1, famRelax, ShijiaIndex, 0);
            }
            else
            {
                // The rejection event here reads its id from Member_Other_qu, where this class's
                // target lives.
                if (TrueRandom.GetRanom(100) < 50 && moreJihuoAdd < 10)
                {
                    //求婚失败
                    CreateMemberEvent.AddMemberEvent("67@" + ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0] + "@0@1", -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0], false, true);
                    ti_qinNow = AllText.Text_JiaoHuJinDu[227][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]);
                }
            }
        }
        else if (MemberClass == 130)
        {
            // Target from Member_King_qu, with the family and chance terms taken from
            // FamilyData[4] and ShiJia_king as in class 131.
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            addJihuoChance = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]);

            int giftTotal = 0;
            for (int i = 0; i < AllGift.Count; i++)
            {
                giftTotal += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
            }
            string othershenfen = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[4];
            float familyLeiAdd = (float.Parse(Mainload.FamilyData[4])) * 5;
            // Half the class-131 divisor: 90000 gives floor(4.5) = 4.
            int giftJihuoIndex = Mathf.FloorToInt(giftTotal / 20000f);
            if (giftJihuoIndex > 30)
            {
                giftJihuoIndex = 30;
            }
            // Member_King_qu fields 10 and 15 take the target's place in the rating difference.
            float noChengyuAdd = float.Parse(Mainload.Member_now[MemberNowIndex][16]) + int.Parse(Mainload.Member_now[MemberNowIndex][20]) - (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10]) + int.Parse(Mainload.Member_King_qu[MemberOtherIndex][15]));
            float moreJihuoAdd = float.Parse(Mainload.ShiJia_king[2]) + addJihuoChance;
            // Same code-5 over codes 7 and 9 precedence as in class 131.
            float carAdd = 0;
            for (int i = 0; i < mainTeshuList.Length; i++)
            {
                if (mainTeshuList[i].Split('@')[0] == "5")
                {
                    carAdd = 100;
                    break;
                }
                else if (mainTeshuList[i].Split('@')[0] == "7" || mainTeshuList[i].Split('@')[0] == "9")
                {
                    carAdd = 50;
                }
            }

            // No changeJiebanAdd or penalty term. On success the marriage call gets -2 and 1, and
            // no RelaxChangeShiJia follows.
            if (TrueRandom.GetRanom(100) < (familyLeiAdd + giftJihuoIndex + noChengyuAdd + moreJihuoAdd + carAdd))
            {
                //减礼物

                //删掉礼物
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int i2 = 0; i2 < Mainload.Prop_have.Count; i2++)
                    {
                        if (AllGift[i][0].ToString() == Mainload.Prop_have[i2][0])
                        {
                            Mainload.Prop_have[i2][1] = (int.Parse(Mainload.Prop_have[i2][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[i2][1]) > 0)
                            {
                                break;
                            }
                            else
                            {
                                Mainload.Prop_have.RemoveAt(i2);
                                break;
                            }
                        }
                    }

                    //更改家族相关值
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                }
                //成功
                ti_qinNow = AllText.Text_JiaoHuJinDu[226][Mainload.SetData[4]];
                //成亲事件
                FormulaData.MemberMarry_act(-1, MemberNowIndex, -2, MemberOtherIndex, 1, "null", giftTotal, false);
            }
            else
            {
                if (TrueRandom.GetRanom(100) < 10 && moreJihuoAdd < 10)
                {
                    // The event string and the id argument both use the Member_King_qu id.
                    CreateMemberEvent.AddMemberEvent("67@" + ShijiaIndex + "@" + Mainload.Member_King_qu[MemberOtherIndex][0] + "@0@1", -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_King_qu[MemberOtherIndex][0], false, true);
                    ti_qinNow = AllText.Text_JiaoHuJinDu[227][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]);
                }
            }
        }

        // Set on every call, even when MemberClass matches no branch and nothing else changes.
        Mainload.isTimeGoDay = true;
        // Text 225, 226 or 227, depending on the path taken.
        return ti_qinNow;
    }
}
