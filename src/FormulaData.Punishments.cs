/*
 * Resolves a queued state event against one accused member and applies punishments to member
 * records kept in Mainload's shared static lists. ActKingGEvent takes the first event from the
 * King city record and removes it. It then drops the matching entry from the accused's event list,
 * and either queues a follow-up event for an office holder or rolls for punishment itself. A
 * punishment goes through Member_ChuFa, which sums the XingFa and ZeFa effects, writes them to the
 * list chosen by the class and family pair, fills the message template, and runs the death, story
 * and removal steps; XingFa_GGJ resets post, timing and preach fields. Each step reads the writes
 * of earlier steps, and ActEventG_Coins adjusts an own member for coins and may add the sum to
 * their event list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
    //国事运算处理
    public static void ActKingGEvent()
    {
        // Only the first |-segment of field 14 is read. Its first ^-part is a ~-separated header
        // with the type at 0, the event index at 1 and the trade type at 3. The accused's class,
        // ID, family index and building ID follow at ^-parts 3 to 6.
        string EventNow = Mainload.KingCityData_now[14].Split('|')[0];
        string[] EvnetFromNow = EventNow.Split('^');
        // The event index is parsed before the type check, so the header's second part must be an
        // integer even for events that are not of type L, or this line throws.
        int EventIndex = int.Parse(EvnetFromNow[0].Split('~')[1]);
        // Only type L events are handled here. Any other type returns without removing the event,
        // so it stays at the head of the list.
        if (EvnetFromNow[0].Split('~')[0] == "L")
        {
            // TradeType is compared with "1" to raise the chance below, and it is carried
            // unchanged into each hand-off event.
            string TradeType = EvnetFromNow[0].Split('~')[3];
            int MemberClass = int.Parse(EvnetFromNow[3]);
            string MemberID = EvnetFromNow[4];
            // Get_Memberindex turns the stored ID into a list position for the given class. A
            // negative result skips all the work below.
            int MemberIndex = Get_Memberindex(MemberClass, 0, MemberID);
            int ShijiaIndex = int.Parse(EvnetFromNow[5]);
            string BuildID = EvnetFromNow[6];
            int Chufacount = 0;
            int JingliValue = 0;
            //删除该事件
            RemoveEventG(-1, -1, 0);
            // The event is already removed at this point, so an event whose accused can no longer
            // be found is dropped with no effect at all.
            if (MemberIndex >= 0)
            {
                // Each class keeps its event list and post field at different positions: own
                // members use 24 and 12, King members 12 and 9, Hanmen 13 and 9, and family
                // members 13 and 9. JingliValue is the second @-part of the post field's first
                // segment. Any other negative class leaves the list empty and JingliValue at 0,
                // which counts as rank 0 below.
                string[] AllChufa = new string[0];
                if (MemberClass == -1)
                {
                    AllChufa = Mainload.Member_now[MemberIndex][24].Split('|');
                    JingliValue = int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]);
                }
                else if (MemberClass == -2)
                {
                    AllChufa = Mainload.Member_King[MemberIndex][12].Split('|');
                    JingliValue = int.Parse(Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1]);
                }
                else if (MemberClass == -100)
                {
                    AllChufa = Mainload.Member_Hanmen[MemberIndex][13].Split('|');
                    JingliValue = int.Parse(Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@')[1]);
                }
                else if (MemberClass >= 0)
                {
                    AllChufa = Mainload.Member_other[MemberClass][MemberIndex][13].Split('|');
                    JingliValue = int.Parse(Mainload.Member_other[MemberClass][MemberIndex][9].Split('|')[0].Split('@')[1]);
                }
                // Entries are compared part by part, and the && stops at the first mismatch. A
                // short entry therefore throws only if its earlier parts match.
                for (int ii = 0; ii < AllChufa.Length; ii++)
                {
                    string[] TempC = AllChufa[ii].Split('@');
                    // All three of event index, family index and building must match. If none
                    // match, Chufacount stays 0, and the call below removes the member's first
                    // event entry.
                    if (TempC[0] == EventIndex.ToString() && TempC[1] == ShijiaIndex.ToString() && TempC[2] == BuildID)
                    {
                        Chufacount = ii;
                        break;
                    }
                }
                // Removal is by position, so Chufacount must index the same list contents that
                // were just split. Nothing between the scan and this call changes that list.
                CreateMemberEvent.RemoveMember_Event(MemberClass, MemberIndex, 0, Chufacount);
                //看看自己有什么官职
                if (JingliValue == 6 && Mainload.FamilyData[9] == "1")
                {
                    // Each hand-off packs the original event's index, family, building and trade
                    // type into the 23@ segment. It then returns, so no punishment roll happens
                    // here for that case.
                    Mainload.Event_now.Add(new List<string>() { "20", "106|5|" + MemberClass.ToString() + "@0@" + MemberID + "|23@" + EventIndex.ToString() + "@" + ShijiaIndex.ToString() + "@" + BuildID + "@" + TradeType + "|0" });
                    return;
                }
                else if (JingliValue == 5 && Mainload.Guan_JingCheng[2][1].Split('|')[0] == "-1")
                {
                    // Rank 5 hands off only when post 2's holder is "-1". The second |-part of
                    // that post field goes into the event as the target, ahead of the accused.
                    // Otherwise rank 5 falls through to the roll.
                    Mainload.Event_now.Add(new List<string>() { "20", "42|-1@0@" + Mainload.Guan_JingCheng[2][1].Split('|')[1] + "|" + MemberClass.ToString() + "@0@" + MemberID + "|23@" + EventIndex.ToString() + "@" + ShijiaIndex.ToString() + "@" + BuildID + "@" + TradeType + "|0" });
                    return;
                }
                else if (JingliValue <= 4 && Mainload.Guan_JingCheng[0][1].Split('|')[0] == "-1")
                {
                    // Rank 4 or less, negative values included, hands off to event 96 when post
                    // 0's holder is "-1", using the same layout as the rank 5 event.
                    Mainload.Event_now.Add(new List<string>() { "20", "96|-1@0@" + Mainload.Guan_JingCheng[0][1].Split('|')[1] + "|" + MemberClass.ToString() + "@0@" + MemberID + "|23@" + EventIndex.ToString() + "@" + ShijiaIndex.ToString() + "@" + BuildID + "@" + TradeType + "|0" });
                    return;
                }
                // Worked chance: JingliValue 3 gives 60 - 30 = 30, and JingliValue 5 gives 10.
                // JingliValue 6 only gets here when FamilyData[9] is not "1", and it gives 0. With
                // TradeType "1" the 100 bonus pushes every rank to 100 or more, so the first roll
                // on the punishment check always passes.
                int Dera = (60 - JingliValue * 10);
                if (TradeType == "1")
                {
                    Dera = Dera + 100;
                }
                bool istrue = false;
                // The holder of post 0 is compared as text, first against the member's class field
                // and then against the family index. If the holder matches the accused side, the
                // chance drops by 30. If it matches the family, the chance rises by 30.
                if (Mainload.Guan_JingCheng[0][1].Split('|')[0] == MemberClass.ToString())
                {
                    // Example: an accused from family 3 at rank 3, with post 0 held by "3", drops
                    // from 30 to 0. Only the 5% floor roll below can then punish.
                    Dera = Dera - 30;
                    istrue = true;
                }
                else if (Mainload.Guan_JingCheng[0][1].Split('|')[0] == ShijiaIndex.ToString())
                {
                    // When the accused's class equals ShijiaIndex and the holder matches both, the
                    // first branch wins, so the chance drops rather than rises.
                    Dera = Dera + 30;
                    istrue = true;
                }
                // This uses the non-short-circuit &, so the holder field is parsed even when
                // istrue is false. It must always hold an integer, or this line throws.
                if (int.Parse(Mainload.Guan_JingCheng[0][1].Split('|')[0]) >= 0 & istrue)
                {
                    // This runs only when the holder is a family index (0 or more) and one of the
                    // two matches above hit. It scans that family for the accused ID and stops at
                    // the first hit, with a 40% chance of adding an event to that member.
                    for (int ii = 0; ii < Mainload.Member_other[int.Parse(Mainload.Guan_JingCheng[0][1].Split('|')[0])].Count; ii++)
                    {
                        // The family index is parsed again on each iteration. The post field is
                        // not written inside the loop, so each parse gives the same index.
                        if (MemberID == Mainload.Member_other[int.Parse(Mainload.Guan_JingCheng[0][1].Split('|')[0])][ii][0])
                        {
                            if (TrueRandom.GetRanom(100) < 40)
                            {
                                // The event goes to the member at position ii in the holder's
                                // family, so ii must remain the list position found by this scan
                                // when the call is made.
                                CreateMemberEvent.AddMemberEvent("6@0@" + "null" + "@0@1", int.Parse(Mainload.Guan_JingCheng[0][1].Split('|')[0]), 0, ii, 0, "null", false, true);
                            }

                            break;
                        }
                    }
                }
                // The second, separate roll sets a 5% floor. Even when Dera is 0 or negative (for
                // example 6 gives 0, minus 30 gives -30), the accused is still punished about 5%
                // of the time. With Dera 30, the overall chance is 30 + 70 × 5% = 33.5%.
                if (TrueRandom.GetRanom(100) < Dera || TrueRandom.GetRanom(100) < 5)
                {
                    // The event's member class field is passed as the ShiJiaIndex argument, and
                    // the class argument is fixed at 0. So -1, -2, -100 and family indexes pick
                    // the branches inside Member_ChuFa. The penalty pair comes from the event row
                    // as "xingfa|zefa", and relax is never changed from here.
                    string DetTip = Member_ChuFa(0, MemberClass, MemberIndex, int.Parse(Mainload.AllMemberEventData[EventIndex][1].Split('|')[0]), int.Parse(Mainload.AllMemberEventData[EventIndex][1].Split('|')[1]), false, true);
                    // If both IDs in the event row are negative, Member_ChuFa returns a single
                    // space, and that space is still queued as the tip.
                    Mainload.Event_Tip.Add(new List<string>() { "0", "null", DetTip, "0" });
                }
            }
        }
    }


    /// <summary>
    /// 当做出行法，对个体使用。行法又分正面的和反面的。
    /// 1、MemberClass:0为妃嫔，1为趣
    /// 2、ShiJiaIndex：为负数的话就是宫中、汉闻或国王，0及以上是世家里平民。
    /// 3、memberIndex：所在类的index。
    /// </summary>
    public static string Member_ChuFa(int MemberClass, int ShiJiaIndex, int memberIndex, int XingFaID, int ZeFaID, bool isChangeRelax, bool isCreatEvent)
    {
        // A single space is returned when both IDs are negative. It is also returned when no
        // branch below matches the class and family pair.
        string RetentStr = " ";
        // Both IDs negative means nothing changes. The XingFa and ZeFa rows are read before any
        // branch is chosen, so an out-of-range ID throws before any member field is written.
        if (XingFaID >= 0 || ZeFaID >= 0)
        {
            string GGID = "0";
            string FaceGG = "0";
            int JinQiangValue = 0;
            int zhonChengXinValue = 0;
            float Effect_Value = 0;
            float Relax = 0;
            string Z_Tip = "null";
            string F_Tip = "null";
            string D_Tip = "null";
            if (XingFaID >= 0)
            {
                // GGID and FaceGG come from the XingFa when one is given, otherwise from the ZeFa.
                // The numeric effects below are summed from both.
                GGID = Mainload.AllXingFaData[XingFaID][0];
                FaceGG = Mainload.AllXingFaData[XingFaID][1];
            }
            else
            {
                GGID = Mainload.AllZeFaData[ZeFaID][0];
                FaceGG = Mainload.AllZeFaData[ZeFaID][1];
            }

            if (XingFaID >= 0)
            {
                JinQiangValue = JinQiangValue + int.Parse(Mainload.AllXingFaData[XingFaID][2]);
                zhonChengXinValue = zhonChengXinValue + int.Parse(Mainload.AllXingFaData[XingFaID][3]);
                Effect_Value = Effect_Value + float.Parse(Mainload.AllXingFaData[XingFaID][4]);
                // The text row is picked by SetData[4]. Its first |-part becomes D_Tip, used for
                // stories and notices, and its second becomes Z_Tip, the message template.
                Z_Tip = AllText.Text_AllXingFa[XingFaID][Mainload.SetData[4]].Split('|')[1];
                D_Tip = AllText.Text_AllXingFa[XingFaID][Mainload.SetData[4]].Split('|')[0];
                // F_Tip becomes ", " whenever a XingFa is given. The F_Tip == "null" branches
                // below therefore run only for ZeFa-only penalties. Otherwise the coloured
                // placeholders are replaced with ", ".
                F_Tip = ", ";
                Relax = Relax + float.Parse(Mainload.AllXingFaData[XingFaID][5]);
            }
            if (ZeFaID >= 0)
            {
                JinQiangValue = JinQiangValue + int.Parse(Mainload.AllZeFaData[ZeFaID][2]);
                zhonChengXinValue = zhonChengXinValue + int.Parse(Mainload.AllZeFaData[ZeFaID][3]);
                Effect_Value = Effect_Value + float.Parse(Mainload.AllZeFaData[ZeFaID][4]);
                // With both IDs, the two templates are joined with no separator, while the two
                // D_Tip parts below are joined with ", ".
                if (Z_Tip == "null")
                {
                    Z_Tip = AllText.Text_AllZeFa[ZeFaID][Mainload.SetData[4]].Split('|')[1];
                }
                else
                {
                    Z_Tip = Z_Tip + AllText.Text_AllZeFa[ZeFaID][Mainload.SetData[4]].Split('|')[1];
                }
                if (D_Tip == "null")
                {
                    D_Tip = AllText.Text_AllZeFa[ZeFaID][Mainload.SetData[4]].Split('|')[0];
                }
                else
                {
                    D_Tip = D_Tip + ", " + AllText.Text_AllZeFa[ZeFaID][Mainload.SetData[4]].Split('|')[0];
                }
                Relax = Relax + float.Parse(Mainload.AllZeFaData[ZeFaID][5]);
            }

            // Branches are chosen by the class and family pair. Class 0 with a family index edits
            // Member_other, and -100 edits Member_Hanmen for either class. Class 1 with a family
            // index edits Member_Other_qu, -1 edits Member_now or Member_qu, and -2 edits
            // Member_King or Member_King_qu. Any other pair returns the single space with no
            // change.
            if (MemberClass == 0 && ShiJiaIndex >= 0)
            {

                // When the post type is "2", the post's first segment must have at least four
                // @-parts, since part 3 is parsed. ZeFa-only penalties have a negative XingFaID,
                // so they also pass the < 13 test.
                string[] XingFa = Mainload.Member_other[ShiJiaIndex][memberIndex][9].Split('|')[0].Split('@');
                //首先，看看这个是否对官员编制或抽调
                if (XingFa[0] == "2" && XingFaID < 13)
                {
                    ChangeMemberSHEndGX(int.Parse(XingFa[3]), ShiJiaIndex, 0, memberIndex);
                }
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), ShiJiaIndex, 0, memberIndex);
                // The sums go through YiBaiNumChange, with false for the two integer sums and true
                // for the float sum. Field 20 is the one checked for death below.
                Mainload.Member_other[ShiJiaIndex][memberIndex][20] = YiBaiNumChange(Mainload.Member_other[ShiJiaIndex][memberIndex][20], JinQiangValue.ToString(), false);
                Mainload.Member_other[ShiJiaIndex][memberIndex][8] = YiBaiNumChange(Mainload.Member_other[ShiJiaIndex][memberIndex][8], zhonChengXinValue.ToString(), false);
                Mainload.Member_other[ShiJiaIndex][memberIndex][17] = YiBaiNumChange(Mainload.Member_other[ShiJiaIndex][memberIndex][17], Effect_Value.ToString(), true);
                if (isChangeRelax)
                {
                    // Relax is applied only by the family and King branches. The Hanmen and
                    // own-household branches ignore isChangeRelax.
                    RelaxChangeShiJia(memberIndex, Relax, ShiJiaIndex, 0);
                }

                if (F_Tip == "null")
                {
                    // In ZeFa-only text, @ and ~ both become the family name, and $ and ^ both
                    // become the member's name, the first |-part of field 2.
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_other[ShiJiaIndex][memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_other[ShiJiaIndex][memberIndex][2].Split('|')[0]));
                }
                else
                {
                    // With a XingFa, bare ~ and ^ are left as they are. Only the exact coloured
                    // blocks are replaced with F_Tip.
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_other[ShiJiaIndex][memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }
                // The post is cleared before the death check, so a vacated office is freed even
                // when the member then dies.
                XingFa_GGJ(ShiJiaIndex, memberIndex, XingFaID);


                // Field 20 is read after YiBaiNumChange has written it, so death depends on the
                // stored result and not on the raw sum.
                if (int.Parse(Mainload.Member_other[ShiJiaIndex][memberIndex][20]) <= 0)
                {
                    Member_Other_Dead(ShiJiaIndex, memberIndex);
                }
                else
                {
                    //增加仇敌值
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_other[ShiJiaIndex][memberIndex][0]);
                    }
                    //这里死就别记录故事了，没记录id返回-2，会导致代码出错
                    AddMemberStory(2, ShiJiaIndex, memberIndex, "97", D_Tip, "null");
                }
            }
            else if (ShiJiaIndex == -100)
            {
                //先直接执行行法
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), ShiJiaIndex, 0, memberIndex);
                // Hanmen records use the same 20, 8 and 17 positions as family members. This
                // branch passes class 0 to MemberDataChangeForState whatever MemberClass was.
                Mainload.Member_Hanmen[memberIndex][20] = YiBaiNumChange(Mainload.Member_Hanmen[memberIndex][20], JinQiangValue.ToString(), false);
                Mainload.Member_Hanmen[memberIndex][8] = YiBaiNumChange(Mainload.Member_Hanmen[memberIndex][8], zhonChengXinValue.ToString(), false);
                Mainload.Member_Hanmen[memberIndex][17] = YiBaiNumChange(Mainload.Member_Hanmen[memberIndex][17], Effect_Value.ToString(), true);

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_Hanmen[memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_Hanmen[memberIndex][2].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_Hanmen[memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }
                XingFa_GGJ(ShiJiaIndex, memberIndex, XingFaID);

                // Hanmen members who survive get no story and no QMemberID_Remove entry, unlike
                // every other branch.
                if (int.Parse(Mainload.Member_Hanmen[memberIndex][20]) <= 0)
                {
                    Member_HanMen_Dead(memberIndex);
                }
            }
            else if (MemberClass == 1 && ShiJiaIndex >= 0)
            {
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), ShiJiaIndex, 1, memberIndex);
                // Qu records keep the three sums in fields 16, 8 and 10, and field 16 is the one
                // checked for death below.
                Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][16] = YiBaiNumChange(Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][16], JinQiangValue.ToString(), false);
                Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][8] = YiBaiNumChange(Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][8], zhonChengXinValue.ToString(), false);
                Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][10] = YiBaiNumChange(Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][10], Effect_Value.ToString(), true);
                if (isChangeRelax)
                {
                    RelaxChangeShiJia(memberIndex, Relax, ShiJiaIndex, 1);
                }

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][2].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }

                //趣臣不是别人的才显示信息
                if (Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][2].Split('|')[1] == "-1" && D_Tip != "null" && isCreatEvent)
                {
                    // Text_UIA row 1676 is the notice template: @ takes the family name, $ the
                    // member's name and ^ the D_Tip description.
                    string EventStr = AllText.Text_UIA[1676][Mainload.SetData[4]].Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][2].Split('|')[0])).Replace("^", D_Tip);
                    Mainload.Event_now.Add(new List<string>() { "20", "159|2|null|20@" + EventStr + "|0" });
                }

                // None of the class 1 branches calls XingFa_GGJ, so a qu member's post, time and
                // preach fields are left as they were.
                if (int.Parse(Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][16]) <= 0)
                {
                    Member_OtherQu_Dead(ShiJiaIndex, memberIndex);
                }
                else
                {
                    AddMemberStory(3, ShiJiaIndex, memberIndex, "97", D_Tip, "null");
                    // Penalties whose GGID is "0" or "1" never add the member to QMemberID_Remove.
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_Other_qu[ShiJiaIndex][memberIndex][0]);
                    }
                }
            }
            //自己的妃嫔
            else if (MemberClass == 0 && ShiJiaIndex == -1)
            {
                // Own members keep the post in field 12, the same field ActKingGEvent reads
                // JingliValue from and XingFa_GGJ rewrites.
                string[] XingFa = Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@');
                //首先，看看这个是否对官员编制或抽调
                if (XingFa[0] == "2" && XingFaID < 13)
                {
                    ChangeMemberSHEndGX(int.Parse(XingFa[3]), ShiJiaIndex, 0, memberIndex);
                }
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), -1, 0, memberIndex);
                // Own member records use fields 21, 11 and 16 for the sums, and 21 is the death
                // field. The name sits in field 4 instead of 2. Field 16 is also the one
                // ActEventG_Coins adjusts.
                Mainload.Member_now[memberIndex][21] = YiBaiNumChange(Mainload.Member_now[memberIndex][21], JinQiangValue.ToString(), false);
                Mainload.Member_now[memberIndex][11] = YiBaiNumChange(Mainload.Member_now[memberIndex][11], zhonChengXinValue.ToString(), false);
                Mainload.Member_now[memberIndex][16] = YiBaiNumChange(Mainload.Member_now[memberIndex][16], Effect_Value.ToString(), true);

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_now[memberIndex][4].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_now[memberIndex][4].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_now[memberIndex][4].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }
                if (isCreatEvent)
                {
                    // The notice is queued before the death check, so it appears even if the
                    // punishment kills the member.
                    Mainload.Event_now.Add(new List<string>() { "20", "9|2|null|20@" + RetentStr + "|0" });
                }

                //是否死亡
                XingFa_GGJ(ShiJiaIndex, memberIndex, XingFaID);
                // The post reset above has already run, so a dead member's office is already
                // cleared.
                if (int.Parse(Mainload.Member_now[memberIndex][21]) <= 0)
                {
                    Member_now_Dead(memberIndex, "1", 0, "0");
                }
                else
                {
                    //增加仇敌值
                    AddMemberStory(0, -1, memberIndex, "97", D_Tip, "null");
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_now[memberIndex][0]);
                    }
                }
            }
            //自己的趣臣
            else if (MemberClass == 1 && ShiJiaIndex == -1)
            {
                //首先，看看这个是否对官员编制或抽调
                if (Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[0] == "2" && XingFaID < 13)
                {
                    // Own qu members keep the post in field 30, and its fourth @-part is passed on
                    // with class 1.
                    ChangeMemberSHEndGX(int.Parse(Mainload.Member_qu[memberIndex][30].Split('|')[0].Split('@')[3]), -1, 1, memberIndex);
                }
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), -1, 1, memberIndex);
                // Own qu records take the sums in fields 16, 10 and 12, and field 16 is the death
                // field.
                Mainload.Member_qu[memberIndex][16] = YiBaiNumChange(Mainload.Member_qu[memberIndex][16], JinQiangValue.ToString(), false);
                Mainload.Member_qu[memberIndex][10] = YiBaiNumChange(Mainload.Member_qu[memberIndex][10], zhonChengXinValue.ToString(), false);
                Mainload.Member_qu[memberIndex][12] = YiBaiNumChange(Mainload.Member_qu[memberIndex][12], Effect_Value.ToString(), true);

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_qu[memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_qu[memberIndex][2].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_qu[memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }
                if (isCreatEvent)
                {
                    // The own qu notice uses the same 9|2 event form as the own-member branch and
                    // is also queued before the death check.
                    Mainload.Event_now.Add(new List<string>() { "20", "9|2|null|20@" + RetentStr + "|0" });
                }

                //是否死亡
                if (int.Parse(Mainload.Member_qu[memberIndex][16]) <= 0)
                {
                    Member_qu_Dead(memberIndex, "1", 0, "0");
                }
                else
                {
                    //增加仇敌值
                    AddMemberStory(1, -1, memberIndex, "97", D_Tip, "null");
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_qu[memberIndex][0]);
                    }
                }
            }
            else if (MemberClass == 0 && ShiJiaIndex == -2)
            {
                // The King branches, like the family-member and Hanmen branches, ignore
                // isCreatEvent and never queue a notice.
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), -2, 0, memberIndex);
                // King records use fields 19, 8 and 16 for the sums, and 19 is the death field.
                Mainload.Member_King[memberIndex][19] = YiBaiNumChange(Mainload.Member_King[memberIndex][19], JinQiangValue.ToString(), false);
                Mainload.Member_King[memberIndex][8] = YiBaiNumChange(Mainload.Member_King[memberIndex][8], zhonChengXinValue.ToString(), false);
                Mainload.Member_King[memberIndex][16] = YiBaiNumChange(Mainload.Member_King[memberIndex][16], Effect_Value.ToString(), true);
                if (isChangeRelax)
                {
                    RelaxChangeShiJia(memberIndex, Relax, ShiJiaIndex, 0);
                }

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_King[memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_King[memberIndex][2].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_King[memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }

                //是否死亡
                if (int.Parse(Mainload.Member_King[memberIndex][19]) <= 0)
                {
                    Member_King_Dead(memberIndex);
                }
                else
                {
                    //增加仇敌值
                    AddMemberStory(4, -2, memberIndex, "97", D_Tip, "null");
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_King[memberIndex][0]);
                    }
                    // Unlike the other branches, the post reset here runs only for survivors. For
                    // -2, XingFa_GGJ only writes the preach field.
                    XingFa_GGJ(ShiJiaIndex, memberIndex, XingFaID);
                }
            }
            else if (MemberClass == 1 && ShiJiaIndex == -2)
            {
                MemberDataChangeForState(int.Parse(GGID), int.Parse(FaceGG), -2, 1, memberIndex);
                // King qu records use fields 16, 8 and 10, the same layout as family qu records.
                Mainload.Member_King_qu[memberIndex][16] = YiBaiNumChange(Mainload.Member_King_qu[memberIndex][16], JinQiangValue.ToString(), false);
                Mainload.Member_King_qu[memberIndex][8] = YiBaiNumChange(Mainload.Member_King_qu[memberIndex][8], zhonChengXinValue.ToString(), false);
                Mainload.Member_King_qu[memberIndex][10] = YiBaiNumChange(Mainload.Member_King_qu[memberIndex][10], Effect_Value.ToString(), true);
                if (isChangeRelax)
                {
                    RelaxChangeShiJia(memberIndex, Relax, ShiJiaIndex, 1);
                }

                if (F_Tip == "null")
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_King_qu[memberIndex][2].Split('|')[0]))
                        .Replace("~", GetShijiaName(ShiJiaIndex, false))
                        .Replace("^", (Mainload.Member_King_qu[memberIndex][2].Split('|')[0]));
                }
                else
                {
                    RetentStr = Z_Tip.Replace("@", GetShijiaName(ShiJiaIndex, false))
                        .Replace("$", (Mainload.Member_King_qu[memberIndex][2].Split('|')[0]))
                        .Replace("~<color=#31211Dff>【^】</color>", F_Tip).Replace("<color=#31211Dff>^</color>", F_Tip);
                }

                //是否死亡
                if (int.Parse(Mainload.Member_King_qu[memberIndex][16]) <= 0)
                {
                    Member_KingQu_Dead(memberIndex);
                }
                else
                {
                    //增加仇敌值
                    AddMemberStory(5, -2, memberIndex, "97", D_Tip, "null");
                    if (GGID != "0" && GGID != "1")
                    {
                        Mainload.QMemberID_Remove.Add(Mainload.Member_King_qu[memberIndex][0]);
                    }
                }
            }

        }

        // RetentStr is the filled template for the branch taken, returned even when the member
        // died in that branch.
        return RetentStr;
    }
    //行法及相关传统模式下的妃嫔、趣臣会调整岗位设置。
    public static void XingFa_GGJ(int ShijiaIndex, int MemberIndex, int XingFaID)
    {
        //岗位设定
        string ModelNum = "null";
        //岗位时间控制
        string ModelTime = "null";
        //宣教政策类型
        string PolicePreach = "null";
        // Negative XingFaIDs, used for ZeFa-only penalties, fall into this branch, which resets
        // post, time and preach. IDs above 13 leave all three "null", and nothing changes.
        if (XingFaID <= 11)
        {
            // This type 0 post string, with parts 3 and 4 at -1, is also the fallback written
            // below for any post that is not type 5.
            ModelNum = "0@0@0@-1@-1|0";
            ModelTime = "0";
            PolicePreach = "0|0";
        }
        else if (XingFaID == 12)
        {
            // 12 keeps a type 5 post as a bare type 5 slot. A member not on a type 5 post is still
            // reset to type 0 below.
            ModelNum = "5@0@0@-1@-1|0";
        }
        else if (XingFaID == 13)
        {
            ModelNum = "0@0@0@-1@-1|0";
        }

        // Only -1, family indexes, -100 and -2 are handled. Any other index returns without
        // writing anything.
        if (ShijiaIndex == -1)
        {
            if (ModelNum != "null")
            {
                string[] Model = Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@');
                // A type 5 post whose third part is not "0" holds an office. That office is
                // vacated through GuanZhi_Null before the field is overwritten.
                if (Model[0] == "5" && Model[2] != "0")
                {
                    // The post must have at least five @-parts here, since parts 1 to 4 are parsed
                    // and passed with the member's name and 1.
                    GuanZhi_Null(int.Parse(Model[1]), int.Parse(Model[2]), int.Parse(Model[3]), int.Parse(Model[4]), Mainload.Member_now[MemberIndex][4].Split('|')[0], 1, MemberIndex);
                }
                if (Model[0] == "5")
                {
                    // Both writes are the same string unless the ID is 12.
                    Mainload.Member_now[MemberIndex][12] = ModelNum;
                }
                else
                {
                    Mainload.Member_now[MemberIndex][12] = "0@0@0@-1@-1|0";
                }
            }
            if (ModelTime != "null")
            {
                Mainload.Member_now[MemberIndex][13] = ModelTime;
            }
            if (PolicePreach != "null")
            {
                Mainload.Member_now[MemberIndex][14] = PolicePreach;
            }
        }
        else if (ShijiaIndex >= 0)
        {
            if (ModelNum != "null")
            {
                // Family members keep post, time and preach in fields 9, 10 and 11, the same
                // layout as Hanmen records below.
                string[] Model = Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@');
                if (Model[0] == "5" && Model[2] != "0")
                {
                    GuanZhi_Null(int.Parse(Model[1]), int.Parse(Model[2]), int.Parse(Model[3]), int.Parse(Model[4]), Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[0], 1, MemberIndex);
                }
                if (Model[0] == "5")
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = ModelNum;
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][9] = "0@0@0@-1@-1|0";
                }
            }
            if (ModelTime != "null")
            {
                Mainload.Member_other[ShijiaIndex][MemberIndex][10] = ModelTime;
            }
            if (PolicePreach != "null")
            {
                Mainload.Member_other[ShijiaIndex][MemberIndex][11] = PolicePreach;
            }
        }
        else if (ShijiaIndex == -100)
        {
            if (ModelNum != "null")
            {
                string[] Model = Mainload.Member_Hanmen[MemberIndex][9].Split('|')[0].Split('@');
                if (Model[0] == "5" && Model[2] != "0")
                {
                    GuanZhi_Null(int.Parse(Model[1]), int.Parse(Model[2]), int.Parse(Model[3]), int.Parse(Model[4]), Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0], 1, MemberIndex);
                }
                if (Model[0] == "5")
                {
                    Mainload.Member_Hanmen[MemberIndex][9] = ModelNum;
                }
                else
                {
                    Mainload.Member_Hanmen[MemberIndex][9] = "0@0@0@-1@-1|0";
                }
            }
            if (ModelTime != "null")
            {
                Mainload.Member_Hanmen[MemberIndex][10] = ModelTime;
            }
            if (PolicePreach != "null")
            {
                Mainload.Member_Hanmen[MemberIndex][11] = PolicePreach;
            }
        }
        else if ((ShijiaIndex == -2) && PolicePreach != "null")
        {
            // The King record keeps preach in field 10, not 11. Post and time fields are never
            // touched for -2.
            Mainload.Member_King[MemberIndex][10] = PolicePreach;
        }
    }

    //市集人物坐标转为地图坐标
    public static Vector3 GetBuildPosi(int PoisA, int PoisB)
    {
        // This is an isometric mapping, 2:1. Each step in B moves (+0.82, -0.41), and each step in
        // A moves (-0.82, -0.41). For example, (0,0) gives (0, -74.62), and (1,2) gives (0.82,
        // -75.85).
        return new Vector3((PoisB - PoisA) * 0.82f, -(PoisA + 91 + (PoisB + 91)) * 0.41f, 0);
    }
    /// <summary>
    /// Works only on own members, by position in Member_now. CoinsNum sets both the drop in field
    /// 16 and the chance of a wealth entry in field 24. Field 24 is the same event list
    /// ActKingGEvent searches.
    /// </summary>
    public static void ActEventG_Coins(int CoinsNum, int MemberIndex)
    {
        // Zero or negative coins add a flat 2 to field 16. The tip text shows the same 2.
        if (CoinsNum <= 0)
        {
            // The increase is a fixed 2, however negative CoinsNum is.
            Mainload.Member_now[MemberIndex][16] = (float.Parse(Mainload.Member_now[MemberIndex][16]) + 2).ToString();
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[62][Mainload.SetData[4]].
                Replace("@", Mainload.Member_now[MemberIndex][4].Split('|')[0]).Replace("$", "2") });
        }
        else
        {
            // Field 16 drops by CoinsNum / 100000. For example, 50000 coins gives -0.5.
            Mainload.Member_now[MemberIndex][16] = (float.Parse(Mainload.Member_now[MemberIndex][16]) - (CoinsNum / 100000f)).ToString();
            // The tip shows coins in units of 10000, rounded up. For example, 15000 shows 2 and
            // 50000 shows 5.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[113][Mainload.SetData[4]].
                Replace("@", Mainload.Member_now[MemberIndex][4].Split('|')[0]).Replace("$", Mathf.CeilToInt(CoinsNum / 10000f).ToString()) });
            //有几率获得财富值
            if(TrueRandom.GetRanom(100) < CoinsNum / 5000f)
            {
                // Reaching here needs a roll below CoinsNum / 5000. 50000 coins gives 10, and from
                // 500000 up the threshold is 100 or more. An empty field splits into one empty
                // entry, which yields a single new type 8 entry.
                string[] ChangeFuSi = Mainload.Member_now[MemberIndex][24].Split('|');
                // StrSet starts as "null" to mark an empty result. Kept entries are joined with |,
                // and empty entries from a blank field or doubled separators are dropped.
                string StrSet = "null";
                bool HasCoins = false;
                for (int ii = 0; ii < ChangeFuSi.Length; ii++)
                {
                    // Both type 8 and type 41 entries receive the coins. If several exist, each
                    // one gets the full CoinsNum.
                    if (ChangeFuSi[ii].Split('@')[0] == "8" || ChangeFuSi[ii].Split('@')[0] == "41")
                    {
                        HasCoins = true;
                        // Only the first six @-parts are rebuilt, so any further parts of a
                        // matched entry are dropped.
                        if (StrSet == "null")
                        {
                            // Existing type 8 or 41 entries keep their other parts and add
                            // CoinsNum to the fourth. Each entry must have at least six @-parts.
                            StrSet = ChangeFuSi[ii].Split('@')[0] + "@" + ChangeFuSi[ii].Split('@')[1] + "@" + ChangeFuSi[ii].Split('@')[2] + "@"
                                + (int.Parse(ChangeFuSi[ii].Split('@')[3]) + CoinsNum).ToString() + "@" + ChangeFuSi[ii].Split('@')[4] + "@" + ChangeFuSi[ii].Split('@')[5];
                        }
                        else
                        {
                            StrSet = StrSet + "|" + ChangeFuSi[ii].Split('@')[0] + "@" + ChangeFuSi[ii].Split('@')[1] + "@" + ChangeFuSi[ii].Split('@')[2] + "@"
                                + (int.Parse(ChangeFuSi[ii].Split('@')[3]) + CoinsNum).ToString() + "@" + ChangeFuSi[ii].Split('@')[4] + "@" + ChangeFuSi[ii].Split('@')[5];
                        }
                    }
                    else if (ChangeFuSi[ii] != "")
                    {
                        if (StrSet == "null")
                        {
                            StrSet = ChangeFuSi[ii];
                        }
                        else
                        {
                            StrSet = StrSet + "|" + ChangeFuSi[ii];
                        }
                    }
                }
                if (!HasCoins)
                {
                    if (StrSet == "null")
                    {
                        // In ActKingGEvent's terms, the new entry is event 8 with family -1 and
                        // building null, followed by the coins, 1 and -1. For example, 60000 coins
                        // gives 8@-1@null@60000@1@-1.
                        StrSet = "8@-1@null@" + CoinsNum.ToString() + "@1@-1";
                    }
                    else
                    {
                        StrSet = StrSet + "|8@-1@null@" + CoinsNum.ToString() + "@1@-1";
                    }
                    // Tip 114 is shown only when a new entry is created, not when existing entries
                    // grow.
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[114][Mainload.SetData[4]] });
                }
                // Field 24 is replaced wholesale by the rebuilt string.
                Mainload.Member_now[MemberIndex][24] = StrSet;
            }
        }
    }


}
