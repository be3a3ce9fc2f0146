/*
 * Rolls an optional random event between a member and a partner chosen at random. Members come
 * from the Member_King or Member_King_qu lists in Mainload, where each record is a list of strings
 * read by index and sometimes split on '|' and '@'. After a chance check, the branch for the
 * initiator's list filters the initiator, picks a partner index, tests the partner's fields and
 * draws an event id from a small list, where repeated entries weigh more. FamilyData[9] both
 * raises the trigger chance and picks delivery: "0" calls AddMemberEvent at once, anything else
 * queues a "20" entry in Event_now. Any failed check ends the call with no effect and no retry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DG.Tweening;

public partial class CreateMemberEvent : MonoBehaviour
{
    /// <summary>
    /// MemberClass selects the list MemberIndex points into: 0 for Member_King, 1 for
    /// Member_King_qu. Any other value passes the chance check and then does nothing.
    /// </summary>
    public static void CreatEvent_King(int MemberClass ,int MemberIndex)//新功能
    {
        // The draw from GetRanom(140) must be below 1 + 2 × FamilyData[9]. With FamilyData[9] =
        // "0" the threshold is 1, and with "5" it is 11. int.Parse throws if that field is not
        // numeric.
        if (TrueRandom.GetRanom(70*2) < (1+int.Parse(Mainload.FamilyData[9])*2))//事件触发概率
        {
            if (MemberClass == 0)
            {
                // The initiator needs field 15 equal to "0", field 3 at least OldFenjie[1]
                // (partners are checked against OldFenjie[0] instead), and a segment 8 of field 2
                // other than "4" or "9". Field 2 must have at least nine '|' segments or the
                // indexing throws.
                if (Mainload.Member_King[MemberIndex][15] == "0" && int.Parse(Mainload.Member_King[MemberIndex][3])>= Mainload.OldFenjie[1] &&(Mainload.Member_King[MemberIndex][2].Split('|')[8]!="4" && Mainload.Member_King[MemberIndex][2].Split('|')[8] != "9"))//检测成员是否可用/年龄/是否是国王
                {
                    // The role code is the second '@' part of the first '|' segment of field 9.
                    // Only codes "4" and "2" can start an event in this list.
                    if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4")//国王
                    {
                        // The partner is any index in the list, so it can be the initiator itself.
                        // That case is dropped below rather than redrawn.
                        int RanM11 = TrueRandom.GetRanom(Mainload.Member_King.Count);//随机对象
                        if (MemberIndex != RanM11)
                        {
                            // A code-"4" initiator pairs fully with a code-"4" partner and only
                            // with a 10% extra roll with a code-"5" partner.
                            if ((Mainload.Member_King[RanM11][9].Split('|')[0].Split('@')[1] == "4"))//对象是国王
                            {
                                // Only this full-pairing path checks the partner's age, against
                                // OldFenjie[0]. The code-"5" path checks only field 15.
                                if ((int.Parse(Mainload.Member_King[RanM11][3]) >= Mainload.OldFenjie[0]) && (Mainload.Member_King[RanM11][15] == "0"))//对象年龄//对象参与情况
                                {
                                    // Each Add is one slot in the draw, so 67 fills five of the
                                    // nine slots, 60 two, and 48 and 57 one each.
                                    List<int> Events7 = new List<int>();
                                    Events7.Add(48);//帮助对方臣民的情况
                                    Events7.Add(57);//帮助对方臣民的情况
                                    Events7.Add(60);//帮助对方
                                    Events7.Add(60);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                                    // "0" here is the same FamilyData[9] value that gave the
                                    // lowest trigger threshold above, so immediate delivery goes
                                    // with the rarest triggering.
                                    if (Mainload.FamilyData[9] == "0")//是否直接发生
                                    {
                                        // The event string is id@-2@initiatorId@0@1. The third
                                        // argument 0 says RanM11 indexes Member_King.
                                        AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King[MemberIndex][0] + "@0@1", -2, 0, RanM11, -2, Mainload.Member_King[MemberIndex][0],false,true);
                                    }
                                    else
                                    {
                                        // Queued form: type "20", then a '|' string with the
                                        // partner as -2@0@id, the initiator as -2@0@id, and
                                        // 4@eventId. The 0 marks an id taken from Member_King.
                                        Mainload.Event_now.Add(new List<string>()
                                        {
                                            "20",
                                           "72|-2@0@" + Mainload.Member_King[RanM11][0] + "|-2@0@" + Mainload.Member_King[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                        });
                                    }
                                }
                            }
                            else if ((Mainload.Member_King[RanM11][9].Split('|')[0].Split('@')[1] == "5"))//对象是蛾眉
                            {
                                if (Mainload.Member_King[RanM11][15] == "0")
                                {
                                    // An extra roll below 10 out of 100 gates this weaker pairing.
                                    // The code-"2" branch below uses 30 instead.
                                    if (TrueRandom.GetRanom(100) < 10)
                                    {
                                        // The weaker pairing draws only 48 or 60, one slot each.
                                        List<int> Events7 = new List<int>();
                                        Events7.Add(48);//帮助对方臣民的情况
                                        Events7.Add(60);//帮助对方
                                        int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                                        if (Mainload.FamilyData[9] == "0")//是否直接发生
                                        {
                                            AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King[MemberIndex][0] + "@0@1", -2, 0, RanM11, -2, Mainload.Member_King[MemberIndex][0], false, true);
                                        }
                                        else
                                        {
                                            Mainload.Event_now.Add(new List<string>()
                                            {
                                                "20",
                                                "72|-2@0@" + Mainload.Member_King[RanM11][0] + "|-2@0@" + Mainload.Member_King[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                            });
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "2")//蛾眉
                    {
                        // The same partner draw as the code-"4" branch. A self-match is dropped,
                        // not retried.
                        int RanM11 = TrueRandom.GetRanom(Mainload.Member_King.Count);//随机对象
                        if (MemberIndex != RanM11)
                        {
                            // A code-"2" initiator fully pairs with a partner of code "4" or "2",
                            // wider than the code-"4" branch, which accepts only "4".
                            if ((Mainload.Member_King[RanM11][9].Split('|')[0].Split('@')[1] == "4") || (Mainload.Member_King[RanM11][9].Split('|')[0].Split('@')[1] == "2"))//对象是国王蛾眉
                            {
                                // The same partner age and field 15 check as the full pairing in
                                // the code-"4" branch.
                                if ((int.Parse(Mainload.Member_King[RanM11][3]) >= Mainload.OldFenjie[0]) && (Mainload.Member_King[RanM11][15] == "0"))//对象年龄//对象参与情况
                                {
                                    List<int> Events7 = new List<int>();
                                    Events7.Add(48);//帮助对方臣民的情况
                                    Events7.Add(57);//帮助对方臣民的情况
                                    Events7.Add(60);//帮助对方
                                    Events7.Add(60);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    Events7.Add(67);
                                    // The same nine-slot weighting: 67 in five slots, 60 in two,
                                    // 48 and 57 in one each.
                                    int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                                    if (Mainload.FamilyData[9] == "0")//是否直接发生
                                    {
                                        AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King[MemberIndex][0] + "@0@1", -2, 0, RanM11, -2, Mainload.Member_King[MemberIndex][0], false, true);
                                    }
                                    else
                                    {
                                        Mainload.Event_now.Add(new List<string>()
                                        {
                                            "20",
                                           "72|-2@0@" + Mainload.Member_King[RanM11][0] + "|-2@0@" + Mainload.Member_King[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                        });
                                    }
                                }
                            }
                            else if ((Mainload.Member_King[RanM11][9].Split('|')[0].Split('@')[1] == "5"))//对象是蛾眉
                            {
                                if (Mainload.Member_King[RanM11][15] == "0")
                                {
                                    // Code-"5" partners need a draw below 30 of 100 here, against
                                    // 10 for code-"4" initiators.
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        // Only ids 48 and 60, one slot each.
                                        List<int> Events7 = new List<int>();
                                        Events7.Add(48);//帮助对方臣民的情况
                                        Events7.Add(60);//帮助对方
                                        int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                                        if (Mainload.FamilyData[9] == "0")//是否直接发生
                                        {
                                            AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King[MemberIndex][0] + "@0@1", -2, 0, RanM11, -2, Mainload.Member_King[MemberIndex][0], false, true);
                                        }
                                        else
                                        {
                                            Mainload.Event_now.Add(new List<string>()
                                                            {
                                                                "20",
                                                                "72|-2@0@" + Mainload.Member_King[RanM11][0] + "|-2@0@" + Mainload.Member_King[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                                            });
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (MemberClass == 1)
            {
                // In this list the availability flag is field 9, not field 15, and the initiator
                // has no age check.
                if (Mainload.Member_King_qu[MemberIndex][9] == "0" && (Mainload.Member_King_qu[MemberIndex][2].Split('|')[8] != "4" && Mainload.Member_King_qu[MemberIndex][2].Split('|')[8] != "9"))//检测成员是否可用/是否是国王
                {
                    int RanM11 = TrueRandom.GetRanom(Mainload.Member_King_qu.Count);//随机对象
                    // The partner must differ from the initiator and share segment 9 of field 2. A
                    // mismatch ends the call.
                    if ((MemberIndex != RanM11) && ((Mainload.Member_King_qu[MemberIndex][2].Split('|')[9] == (Mainload.Member_King_qu[RanM11][2].Split('|')[9]))))//地区检错
                    {
                        //是否有熟识的人
                        bool IsMemberShu = false;
                        // Field 23 holds '|'-separated member ids or the literal "null". Only a
                        // non-"null" value allows a Member_King member to replace RanM11 as the
                        // partner.
                        if (Mainload.Member_King_qu[RanM11][23]!="null")
                        {
                            // One Member_King member is drawn at random and must pass the usual
                            // adult and field 15 checks. There is no retry, so most calls still
                            // fall through to the fallback below.
                            int Ranageman =  TrueRandom.GetRanom(Mainload.Member_King.Count);//随机族人 
                            if ((int.Parse(Mainload.Member_King[Ranageman][3]) >= Mainload.OldFenjie[0]) && (Mainload.Member_King[Ranageman][15] == "0") )
                            {
                                // An exact string match between a field 23 entry and the drawn
                                // member's id (field 0) marks them as acquainted.
                                foreach (var item in Mainload.Member_King_qu[RanM11][23].Split('|'))
                                {
                                    if (item == Mainload.Member_King[Ranageman][0])
                                    {
                                        IsMemberShu = true;
                                        break;
                                    }
                                }
                                if (IsMemberShu)
                                {
                                    // Three ids, one slot each. The fallback below uses the same
                                    // three.
                                    List<int> Events7 = new List<int>();
                                    Events7.Add(48);//帮助对方臣民的情况
                                    Events7.Add(60);//帮助对方
                                    Events7.Add(67);
                                    int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                                    if (Mainload.FamilyData[9] == "0")//是否直接发生
                                    {
                                        // Class argument 0 with Ranageman, because the partner now
                                        // comes from Member_King. The initiator id is still read
                                        // from Member_King_qu.
                                        AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King_qu[MemberIndex][0] + "@0@1", -2, 0, Ranageman, -2, Mainload.Member_King_qu[MemberIndex][0],false,true);
                                    }
                                    else
                                    {
                                        // The partner is tagged -2@0@ (Member_King) and the
                                        // initiator -2@1@ (Member_King_qu), so the queued entry
                                        // mixes both lists.
                                        Mainload.Event_now.Add(new List<string>()
                                        {
                                            "20",
                                           "72|-2@0@" + Mainload.Member_King[Ranageman][0] + "|-2@1@" + Mainload.Member_King_qu[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                        });
                                    }
                                }
                            }
                        }
                        // This also runs when field 23 was "null", the drawn member failed the
                        // checks, or no id matched. RanM11 then stays the partner.
                        if (IsMemberShu==false)//没有则随机发起人
                        {
                            List<int> Events7 = new List<int>();
                            Events7.Add(48);//帮助对方臣民的情况
                            Events7.Add(60);//帮助对方
                            Events7.Add(67);
                            int eventidd = Events7[TrueRandom.GetRanom(Events7.Count)];
                            if (Mainload.FamilyData[9] == "0")//是否直接发生
                            {
                                // Class argument 1, because RanM11 indexes Member_King_qu here.
                                AddMemberEvent(eventidd.ToString() + "@-2@" + Mainload.Member_King_qu[MemberIndex][0] + "@0@1", -2, 1, RanM11, -2, Mainload.Member_King_qu[MemberIndex][0],false,true);
                            }
                            else
                            {
                                // Both ids come from Member_King_qu, so both carry the -2@1@ tag.
                                Mainload.Event_now.Add(new List<string>()
                                            {
                                                "20",
                                               "72|-2@1@" + Mainload.Member_King_qu[RanM11][0] + "|-2@1@" + Mainload.Member_King_qu[MemberIndex][0] + "|4@"+eventidd.ToString()+"|0",
                                            });
                            }
                        }
                    }
                }
            }


        }

    }
}
