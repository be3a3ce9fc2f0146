/*
 * Decides, for one member row taken from Mainload.Member_now (MemberClass 0) or Mainload.Member_qu
 * (MemberClass 1), whether that member and one randomly drawn second row take part in a paired
 * event. A TrueRandom.GetRanom(100) draw below 10 chooses among six event ids. Each id tests
 * fields on both rows and then either appends a type-72 record to Mainload.Event_now or, when
 * ZuZhangJueCeID_now holds the value at AllShiJiaEvent_Auto[72][5], passes the same data to
 * ZuZhang_ResolveShiJiaEvent. Id 69 instead writes entries on both rows through AddMemberEvent and
 * may call FormulaData.HuaiYun_TouQing. Every other draw searches the second row's past entries
 * for one whose AllMemberEventData row has field 7 equal to "0", produces a type-73 record or
 * resolution for it, and then calls FormuAct.Jie_Fa. All data lives in Mainload's static lists, so
 * both indices must be valid when the call is made, and each call produces at most one pairing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class CreateMemberEvent : MonoBehaviour
{
    /// <summary>
    /// MemberClass selects the list (0 for Member_now, 1 for Member_qu) and MemberIndex the row in
    /// it. Any other MemberClass leaves isAvailable false, and the method returns without drawing a
    /// number or changing shared state. The second member is picked by a single random index. If
    /// that row fails the checks, no other row is drawn and the call simply ends. Conditions use
    /// short-circuit &amp;&amp;, so a roll written inside a condition is drawn only when the tests
    /// before it hold.
    /// </summary>
    public static void CreatEvent_Our(int MemberClass, int MemberIndex)
    {
        // The starting value of 100 only survives when MemberClass is neither 0 nor 1, and in that
        // case it is never compared. For the two valid classes it is overwritten below. It is then
        // compared against GetRanom(60) or GetRanom(20), so a larger stored value makes every
        // restraint-gated path rarer.
        float restraint = 100f;
        // Stays false unless the member's own status column holds exactly "0". While it is false
        // the whole body is skipped and no random number is drawn.
        bool isAvailable = false;
        if (MemberClass == 0)
        {
            // Member_now rows keep the restraint value in column 11. float.Parse throws on text
            // that is not a number, and the exception would leave the method before anything is
            // queued.
            restraint = float.Parse(Mainload.Member_now[MemberIndex][11]);
            // Column 15 must be exactly "0" for a Member_now row to take part. The same column is
            // tested on most Member_now partners before they can be paired.
            if (Mainload.Member_now[MemberIndex][15] == "0")
            {
                isAvailable = true;
            }
        }
        else if (MemberClass == 1)
        {
            // Member_qu rows keep the matching restraint value in column 10, one column earlier
            // than Member_now rows. The two column layouts must not be mixed when either branch is
            // edited.
            restraint = float.Parse(Mainload.Member_qu[MemberIndex][10]);
            // Column 11 is the Member_qu counterpart of Member_now column 15 and must also equal
            // "0". Member_qu partners are tested on the same column.
            if (Mainload.Member_qu[MemberIndex][11] == "0")
            {
                isAvailable = true;
            }
        }

        // Everything that can queue, resolve or write an event sits inside this block.
        if (isAvailable)
        {
            // A draw below 10 takes the six-id path. This is roughly one call in ten, assuming
            // GetRanom(n) returns 0 to n-1, as its use as a list index implies. Any other draw
            // goes to the else-branch at the end, which builds a type-73 entry from a partner's
            // past entries.
            if (TrueRandom.GetRanom(100) < 10)
            {
                // These ids are carried into the result as the payload "4@<id>". An id added here
                // also needs its own else-if branch further down. Without one it matches nothing,
                // and the call ends with no effect.
                List<int> eventIds = new List<int>();
                eventIds.Add(47);
                eventIds.Add(48);
                eventIds.Add(60);
                eventIds.Add(67);
                eventIds.Add(68);
                eventIds.Add(69);
                // Each of the six ids is equally likely. With Count 6 the index runs from 0 to 5
                // and reads the list in insertion order, so index 0 gives 47 and index 5 gives 69.
                int eventId = eventIds[TrueRandom.GetRanom(eventIds.Count)];
                // Ids 47, 48, 60 and 67 need a second roll above restraint; ids 68 and 69 do not.
                // If this roll fails, the else-if chain still tests the other ids, but none of
                // them equals eventId, so the call does nothing. Example: restraint 40 lets only
                // rolls 41 to 59 pass. A restraint of 59 or more blocks these four ids while rolls
                // stay under 60.
                if (eventId == 47 && TrueRandom.GetRanom(60) > restraint)
                {
                    // Here the own row comes from Member_now, so its fields are read by Member_now
                    // column numbers (5, 6, 10, 12). Each partner is read by the column numbers of
                    // its own list.
                    if (MemberClass == 0)
                    {
                        // The own Member_now row must meet three tests. OldFenjie[0] <= column 6 <
                        // OldFenjie[2]. The first '@' token of the first '|' entry of column 12
                        // must not be "5". Column 5 must be neither "4" nor "9". Example: with
                        // OldFenjie[0] 16 and OldFenjie[2] 50, a column 6 of 20 passes, and 50
                        // fails because the upper bound is exclusive.
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[MemberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[MemberIndex][12].Split(new char[]
                        {
                            '|'
                        })[0].Split(new char[]
                        {
                            '@'
                        })[0] != "5" && Mainload.Member_now[MemberIndex][5] != "4" && Mainload.Member_now[MemberIndex][5] != "9")
                        {
                            // A coin flip picks the partner list: a roll under 50 tries
                            // Member_now, anything else tries Member_qu. Because of the Count
                            // test, an empty Member_now sends the call to the Member_qu branch
                            // whatever the roll. If Member_qu is also empty, the call ends with no
                            // partner.
                            if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                            {
                                // The index can equal MemberIndex, which is why the next condition
                                // rejects that case. A rejected pick is not redrawn.
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                // The partner must be a different Member_now row with the same
                                // column 12 restriction and column 15 equal to "0". Its column 10
                                // must be strictly below the own column 10, and its column 6 must
                                // lie in the same [OldFenjie[0], OldFenjie[2]) range. Example: an
                                // own column 10 of 55 accepts a partner at 40 but not one at 55.
                                if (MemberIndex != otherIndex && Mainload.Member_now[otherIndex][12].Split(new char[]
                                {
                                    '|'
                                })[0].Split(new char[]
                                {
                                    '@'
                                })[0] != "5" && Mainload.Member_now[otherIndex][15] == "0" && float.Parse(Mainload.Member_now[otherIndex][10]) < float.Parse(Mainload.Member_now[MemberIndex][10]) && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[otherIndex][6]) < Mainload.OldFenjie[2])
                                {
                                    // Set when the partner's column 0 id appears in the own column
                                    // 2 list. A related partner ends the branch with no event and
                                    // no retry.
                                    bool isRelated = false;
                                    // "null" marks an empty column 2. In that case the scan is
                                    // skipped and the partner counts as unrelated.
                                    if (Mainload.Member_now[MemberIndex][2] != "null")
                                    {
                                        // Column 2 is split on '|', and each piece is compared
                                        // with the partner's column 0 id. The loop breaks at the
                                        // first match, and the using block only disposes the
                                        // enumerator.
                                        using (List<string>.Enumerator enumerator = Mainload.Member_now[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        }).ToList<string>().GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                                {
                                                    isRelated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!isRelated)
                                    {
                                        // If the value at AllShiJiaEvent_Auto[72][5] is in
                                        // ZuZhangJueCeID_now, the pairing goes straight to
                                        // ZuZhang_ResolveShiJiaEvent and nothing is queued.
                                        // Otherwise a type-72 record is appended to Event_now.
                                        // Because the first path returns at once, the two outcomes
                                        // never both happen.
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                        {
                                            // Arguments are event type 72 and -1, then the
                                            // partner's list class and index, then -1 with the own
                                            // list class and index, then the payload. In every
                                            // type-72 call in this method the partner comes first,
                                            // matching the order of the queued string.
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 0, MemberIndex, "4@47");
                                            return;
                                        }
                                        // The record is a two-item list: "20" followed by
                                        // '|'-separated fields. Those fields are "72",
                                        // "-1@class@id" for the partner, "-1@class@id" for the own
                                        // member, "4@47" and a trailing "0". Example: partner id
                                        // 1203 and own id 1187, both in Member_now, give
                                        // "72|-1@0@1203|-1@0@1187|4@47|0". The ids are column 0
                                        // texts, not list indices.
                                        Mainload.Event_now.Add(new List<string>
                                        {
                                            "20",
                                            "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@47|0"
                                        });
                                        // Returning here ends the whole call, so no further id or
                                        // partner is tried after a successful pairing.
                                        return;
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                // This is a Member_qu partner for a Member_now member. No self
                                // check is needed because the lists hold different rows. Instead,
                                // entry 9 of the partner's column 2 is compared with the own id.
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                // Accepted when column 11 is "0" and entry 9 of the partner's
                                // '|'-split column 2 is not the own id. The partner's column 7
                                // must also be below the own column 10, and its column 5 under
                                // OldFenjie[2]; there is no lower bound here. Indexing [9] throws
                                // if column 2 has fewer than ten entries.
                                if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0] && float.Parse(Mainload.Member_qu[otherIndex][7]) < float.Parse(Mainload.Member_now[MemberIndex][10]) && int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2])
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@47");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@47|0"
                                    });
                                    return;
                                }
                                else if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] == Mainload.Member_now[MemberIndex][0] && float.Parse(Mainload.Member_qu[otherIndex][7]) < float.Parse(Mainload.Member_now[MemberIndex][10]) && int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2] && float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) <= 30f)
                                {
                                    // This reached-only-if-the-first-fails branch handles a
                                    // partner whose entry 9 does equal the own id. The column 11,
                                    // column 7 and column 5 tests repeat, and the first '|' token
                                    // of the partner's column 31 must be 30 or less. Example:
                                    // "25|..." passes and "30.5|..." fails. Since the two branches
                                    // split on != versus ==, at most one of them runs.
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@47");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@47|0"
                                    });
                                    return;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && int.Parse(Mainload.Member_qu[MemberIndex][5]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_qu[MemberIndex][5]) < Mainload.OldFenjie[2] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "4" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "9")
                    {
                        // Reached once the own Member_qu row has passed two tests. Column 5 must
                        // lie in [OldFenjie[0], OldFenjie[2]), and entry 8 of column 2 must be
                        // neither "4" nor "9". These are the Member_qu counterparts of Member_now
                        // columns 6 and 5. The same coin flip and empty-list fallback then pick
                        // the partner list.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            // A Member_now partner for a Member_qu member needs column 15 "0" and
                            // a column 12 token other than "5". The own entry 9 must differ from
                            // the partner id. The partner's column 10 must be below the own column
                            // 7, and its column 6 must lie in [OldFenjie[0], OldFenjie[2]). No
                            // column 2 relation scan is done in this direction.
                            if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0] && float.Parse(Mainload.Member_now[otherIndex][10]) < float.Parse(Mainload.Member_qu[MemberIndex][7]) && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[otherIndex][6]) < Mainload.OldFenjie[2])
                            {
                                // The own row is from Member_qu, so the class after the second -1
                                // is 1 while the partner's stays 0.
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@47");
                                    return;
                                }
                                // Same record shape as the Member_now case, but "-1@1@" now marks
                                // the own Member_qu id in second place.
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@47|0"
                                });
                                return;
                            }
                            else if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] == Mainload.Member_now[otherIndex][0] && float.Parse(Mainload.Member_now[otherIndex][10]) < float.Parse(Mainload.Member_qu[MemberIndex][7]) && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[otherIndex][6]) < Mainload.OldFenjie[2] && float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                            {
                                '|'
                            })[0]) <= 30f)
                            {
                                // Used when the own entry 9 equals the partner id. The column 15,
                                // column 10 and column 6 partner tests repeat, the column 12 test
                                // is absent, and the own row's column 31 head value must be 30 or
                                // less. In the Member_now-member variant, column 31 is read from
                                // the partner instead.
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@47");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@47|0"
                                });
                                return;
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // Both rows come from Member_qu. The index test stops a member pairing
                            // with itself. The partner needs column 11 "0", a column 7 below the
                            // own column 7, and column 5 under OldFenjie[2]. Entry 9 is not
                            // compared in this case.
                            if (MemberIndex != otherIndex && Mainload.Member_qu[otherIndex][11] == "0" && float.Parse(Mainload.Member_qu[otherIndex][7]) < float.Parse(Mainload.Member_qu[MemberIndex][7]) && int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2])
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 1, MemberIndex, "4@47");
                                    return;
                                }
                                // Both sides use "-1@1@", e.g. "72|-1@1@<partner id>|-1@1@<own
                                // id>|4@47|0".
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@47|0"
                                });
                                return;
                            }
                        }
                    }
                }
                else if (eventId == 48 && TrueRandom.GetRanom(60) > restraint)
                {
                    // Event 48 uses the same list and partner structure as event 47, but with
                    // different thresholds on each side.
                    if (MemberClass == 0)
                    {
                        // Differences from event 47: column 6 has only the lower bound
                        // OldFenjie[1] and no upper bound, and column 5 must avoid "2", "4", "5"
                        // and "9". The column 12 token test is unchanged.
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[MemberIndex][12].Split(new char[]
                        {
                            '|'
                        })[0].Split(new char[]
                        {
                            '@'
                        })[0] != "5" && Mainload.Member_now[MemberIndex][5] != "2" && Mainload.Member_now[MemberIndex][5] != "4" && Mainload.Member_now[MemberIndex][5] != "5" && Mainload.Member_now[MemberIndex][5] != "9")
                        {
                            if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                // Partner tests are looser than for event 47. There is no column
                                // 10 comparison, and the partner's column 6 has only the lower
                                // bound OldFenjie[1].
                                if (MemberIndex != otherIndex && Mainload.Member_now[otherIndex][12].Split(new char[]
                                {
                                    '|'
                                })[0].Split(new char[]
                                {
                                    '@'
                                })[0] != "5" && Mainload.Member_now[otherIndex][15] == "0" && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1])
                                {
                                    // Same relation scan as event 47. It has to run before
                                    // queueing, because a related partner ends the branch.
                                    bool isRelated = false;
                                    if (Mainload.Member_now[MemberIndex][2] != "null")
                                    {
                                        using (List<string>.Enumerator enumerator = Mainload.Member_now[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        }).ToList<string>().GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                                {
                                                    isRelated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!isRelated)
                                    {
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                        {
                                            // The payload becomes "4@48". Otherwise the call and
                                            // the record below have the event-47 shapes.
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 0, MemberIndex, "4@48");
                                            return;
                                        }
                                        Mainload.Event_now.Add(new List<string>
                                        {
                                            "20",
                                            "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@48|0"
                                        });
                                        return;
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                // A Member_qu partner for event 48 needs only column 11 "0" and an
                                // entry 9 different from the own id. Column 5 and column 7 are not
                                // limited here.
                                if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0])
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@48");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@48|0"
                                    });
                                    return;
                                }
                                else if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] == Mainload.Member_now[MemberIndex][0] && float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) <= 30f)
                                {
                                    // Entry 9 equals the own id in this branch. The only added
                                    // requirement is a partner column 31 head value of 30 or less;
                                    // for example "12|..." passes.
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@48");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@48|0"
                                    });
                                    return;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && int.Parse(Mainload.Member_qu[MemberIndex][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "2" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "4" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "9")
                    {
                        // The own Member_qu row for event 48 needs column 5 at least OldFenjie[1].
                        // Entry 8 of column 2 must fall outside "2", "4", "5" and "9", matching
                        // the Member_now test on column 5.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            // A Member_now partner needs column 15 "0" and a column 12 token other
                            // than "5". Its id must differ from the own entry 9, and its column 6
                            // must be at least OldFenjie[1]. The else-if below keeps the column 15
                            // and column 12 tests, drops the column 6 bound, and adds the own
                            // column 31 limit of 30.
                            if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0] && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1])
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    // The partner is from Member_now and the own row from
                                    // Member_qu, so the class arguments are 0 then 1.
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@48");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@48|0"
                                });
                                return;
                            }
                            else if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] == Mainload.Member_now[otherIndex][0] && float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                            {
                                '|'
                            })[0]) <= 30f)
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@48");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@48|0"
                                });
                                return;
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // For two Member_qu rows in event 48, only self-pairing is excluded
                            // and partner column 11 must be "0". Entry 9 and column 31 are not
                            // read.
                            if (MemberIndex != otherIndex && Mainload.Member_qu[otherIndex][11] == "0")
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 1, MemberIndex, "4@48");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@48|0"
                                });
                                return;
                            }
                        }
                    }
                }
                else if (eventId == 60 && TrueRandom.GetRanom(60) > restraint)
                {
                    // Event 60 reuses the event-48 partner rules but adds a flag requirement on
                    // the own row.
                    if (MemberClass == 0)
                    {
                        // Event 60 requires entry 6 of the own '|'-split column 4 to be "1". The
                        // own column 6 needs only OldFenjie[0], yet a Member_now partner must
                        // still reach OldFenjie[1]. The column 5 exclusions match event 48.
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[MemberIndex][12].Split(new char[]
                        {
                            '|'
                        })[0].Split(new char[]
                        {
                            '@'
                        })[0] != "5" && Mainload.Member_now[MemberIndex][4].Split(new char[]
                        {
                            '|'
                        })[6] == "1" && Mainload.Member_now[MemberIndex][5] != "2" && Mainload.Member_now[MemberIndex][5] != "4" && Mainload.Member_now[MemberIndex][5] != "5" && Mainload.Member_now[MemberIndex][5] != "9")
                        {
                            if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                // Partner tests are the same as event 48's. The column 4 flag is
                                // checked only on the own row, never on the partner.
                                if (MemberIndex != otherIndex && Mainload.Member_now[otherIndex][12].Split(new char[]
                                {
                                    '|'
                                })[0].Split(new char[]
                                {
                                    '@'
                                })[0] != "5" && Mainload.Member_now[otherIndex][15] == "0" && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1])
                                {
                                    bool isRelated = false;
                                    if (Mainload.Member_now[MemberIndex][2] != "null")
                                    {
                                        using (List<string>.Enumerator enumerator = Mainload.Member_now[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        }).ToList<string>().GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                                {
                                                    isRelated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!isRelated)
                                    {
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                        {
                                            // The payload "4@60" is the only difference from the
                                            // matching event-48 call.
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 0, MemberIndex, "4@60");
                                            return;
                                        }
                                        Mainload.Event_now.Add(new List<string>
                                        {
                                            "20",
                                            "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@60|0"
                                        });
                                        return;
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                // Member_qu partner rules match event 48: column 11 "0" and entry
                                // 9 not the own id. The column 31 head limit of 30 applies only in
                                // the else-if where entry 9 equals the own id.
                                if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0])
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@60");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@60|0"
                                    });
                                    return;
                                }
                                else if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] == Mainload.Member_now[MemberIndex][0] && float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) <= 30f)
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@60");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@60|0"
                                    });
                                    return;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && int.Parse(Mainload.Member_qu[MemberIndex][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[6] == "1" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "2" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "4" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "9")
                    {
                        // The own Member_qu row for event 60 has three requirements. Column 5 must
                        // be at least OldFenjie[1], stricter than the OldFenjie[0] bound used for
                        // a Member_now own row. Entry 6 of column 2 must be "1", in place of
                        // Member_now column 4 entry 6. Entry 8 must fall outside "2", "4", "5" and
                        // "9".
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            // Partner tests repeat the Member_qu-member path of event 48,
                            // including the column 12 token test that both branches keep.
                            if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0] && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1])
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@60");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@60|0"
                                });
                                return;
                            }
                            else if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] == Mainload.Member_now[otherIndex][0] && float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                            {
                                '|'
                            })[0]) <= 30f)
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@60");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@60|0"
                                });
                                return;
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // For two Member_qu rows in event 60, only self-pairing is excluded
                            // and partner column 11 must be "0".
                            if (MemberIndex != otherIndex && Mainload.Member_qu[otherIndex][11] == "0")
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 1, MemberIndex, "4@60");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@60|0"
                                });
                                return;
                            }
                        }
                    }
                }
                else if (eventId == 67 && TrueRandom.GetRanom(60) > restraint)
                {
                    // Event 67 drops the column 10 / column 7 comparisons and upper bounds, so it
                    // accepts the widest range of partners among the restraint-gated ids.
                    if (MemberClass == 0)
                    {
                        // Event 67 own test: column 6 at least OldFenjie[0] with no upper bound,
                        // column 12 token not "5", and column 5 not "4" or "9".
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[MemberIndex][12].Split(new char[]
                        {
                            '|'
                        })[0].Split(new char[]
                        {
                            '@'
                        })[0] != "5" && Mainload.Member_now[MemberIndex][5] != "4" && Mainload.Member_now[MemberIndex][5] != "9")
                        {
                            if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                // The partner must be a different row with column 15 "0", column 6
                                // at least OldFenjie[0] and a column 12 token other than "5".
                                // There is no column 10 comparison.
                                if (MemberIndex != otherIndex && Mainload.Member_now[otherIndex][15] == "0" && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[otherIndex][12].Split(new char[]
                                {
                                    '|'
                                })[0].Split(new char[]
                                {
                                    '@'
                                })[0] != "5")
                                {
                                    bool isRelated = false;
                                    if (Mainload.Member_now[MemberIndex][2] != "null")
                                    {
                                        using (List<string>.Enumerator enumerator = Mainload.Member_now[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        }).ToList<string>().GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                                {
                                                    isRelated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!isRelated)
                                    {
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                        {
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 0, MemberIndex, "4@67");
                                            return;
                                        }
                                        Mainload.Event_now.Add(new List<string>
                                        {
                                            "20",
                                            "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@67|0"
                                        });
                                        return;
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                // A Member_qu partner for event 67 uses the same entry 9 split as
                                // events 48 and 60.
                                if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0])
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@67");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@67|0"
                                    });
                                    return;
                                }
                                else if (Mainload.Member_qu[otherIndex][11] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] == Mainload.Member_now[MemberIndex][0] && float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) <= 30f)
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@67");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|4@67|0"
                                    });
                                    return;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "4" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                    {
                        '|'
                    })[8] != "9")
                    {
                        // The own Member_qu row for event 67 is checked only on entry 8 of column
                        // 2, where "4" and "9" are rejected. Unlike every other id, it has no
                        // column 5 bound of any kind.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            // A Member_now partner needs column 15 "0", a column 12 token other
                            // than "5", column 6 at least OldFenjie[0], and an id different from
                            // the own entry 9. The else-if below keeps all of these except the
                            // entry 9 inequality and adds the own column 31 limit.
                            if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0])
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@67");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@67|0"
                                });
                                return;
                            }
                            else if (Mainload.Member_now[otherIndex][15] == "0" && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] == Mainload.Member_now[otherIndex][0] && float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                            {
                                '|'
                            })[0]) <= 30f)
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@67");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@67|0"
                                });
                                return;
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // For two Member_qu rows in event 67, only self-pairing is excluded
                            // and column 11 must be "0".
                            if (MemberIndex != otherIndex && Mainload.Member_qu[otherIndex][11] == "0")
                            {
                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                {
                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 1, MemberIndex, "4@67");
                                    return;
                                }
                                Mainload.Event_now.Add(new List<string>
                                {
                                    "20",
                                    "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@67|0"
                                });
                                return;
                            }
                        }
                    }
                }
                else if (eventId == 68)
                {
                    // Event 68 has no restraint roll. Its chance comes from a bonus built from the
                    // own trait entries and the two ownSex / otherSex values.
                    if (MemberClass == 0)
                    {
                        // The own Member_now row must have OldFenjie[1] <= column 6 <
                        // OldFenjie[2]. No column 12 or column 5 tests apply to it for this id.
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[MemberIndex][6]) < Mainload.OldFenjie[2])
                        {
                            // The empty default makes the trait loop run zero times when column 23
                            // holds "null".
                            string[] ownTraits = new string[]
                            {

                            };
                            // Set when any own trait's first '@' token is "0" or "1". It switches
                            // which ownSex / otherSex outcome is favoured below.
                            bool hasOwnPreference = false;
                            // Entry 4 of the '|'-split column 4 is compared as text with the
                            // partner's matching entry. Only equality matters.
                            string ownSex = Mainload.Member_now[MemberIndex][4].Split(new char[]
                            {
                                '|'
                            })[4];
                            // Placeholder only. It is always overwritten by the partner's value
                            // before any comparison.
                            string otherSex = "0";
                            // Added to a base of 10 in the final roll: 0 leaves the threshold at
                            // 10, 100 makes it 110, and -10000 makes it -9990.
                            int bonus = 0;
                            // Column 23 holds a '|' list of '@'-separated trait entries, or "null"
                            // when there are none.
                            if (Mainload.Member_now[MemberIndex][23] != "null")
                            {
                                ownTraits = Mainload.Member_now[MemberIndex][23].Split(new char[]
                                {
                                    '|'
                                });
                            }
                            // For a Member_now member, event 68 only looks for a Member_qu
                            // partner. There is no coin flip, and an empty Member_qu ends the
                            // call.
                            if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                bool isRelated = false;
                                // This relation test scans the partner's column 3 list for the own
                                // id, not the own column 2 list used by events 47 to 67. There is
                                // no "null" guard. A "null" column splits into a single "null"
                                // piece, which matches only an own id with that same text.
                                using (List<string>.Enumerator enumerator = Mainload.Member_qu[otherIndex][3].Split(new char[]
                                {
                                    '|'
                                }).ToList<string>().GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        if (enumerator.Current == Mainload.Member_now[MemberIndex][0])
                                        {
                                            isRelated = true;
                                            break;
                                        }
                                    }
                                }
                                // The partner is accepted only when entry 9 of its column 2 is not
                                // the own id and it is unrelated. If either test fails, the call
                                // ends silently.
                                if (Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0] && !isRelated)
                                {
                                    // The partner's value is read from entry 4 of its Member_qu
                                    // column 2, the Member_qu position matching Member_now column
                                    // 4 entry 4.
                                    otherSex = Mainload.Member_qu[otherIndex][2].Split(new char[]
                                    {
                                        '|'
                                    })[4];
                                    // Every trait is visited. A later trait can set bonus again,
                                    // but hasOwnPreference is never cleared once set. Example:
                                    // "10@3|0@1" sets bonus to 100 and hasOwnPreference to true.
                                    for (int i = 0; i < ownTraits.Length; i++)
                                    {
                                        if (ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "2" || ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "10")
                                        {
                                            // This is only provisional. The comparison below
                                            // overwrites it in every case except "no preference
                                            // and differing values".
                                            bonus = 100;
                                        }
                                        else if (ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "0" || ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "1")
                                        {
                                            hasOwnPreference = true;
                                        }
                                    }
                                    // With a "0"/"1" trait, matching ownSex and otherSex give 100
                                    // and differing ones give -10000. Without one, matching values
                                    // give -10000 and differing ones keep the loop's result of 0
                                    // or 100. Example: traits "2@5", ownSex "0" and otherSex "1"
                                    // end with bonus 100.
                                    if (hasOwnPreference)
                                    {
                                        if (ownSex == otherSex)
                                        {
                                            bonus = 100;
                                        }
                                        else
                                        {
                                            bonus = -10000;
                                        }
                                    }
                                    else if (ownSex == otherSex)
                                    {
                                        bonus = -10000;
                                    }
                                    // The partner's column 5 must be under OldFenjie[2], and only
                                    // then is the roll drawn against bonus + 10. With rolls from 0
                                    // to 99, bonus 0 gives 10 chances in 100, bonus 100 always
                                    // passes, and -10000 never does.
                                    if (int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < bonus + 10)
                                    {
                                        // Same ZuZhang check and type-72 shape as the other ids,
                                        // with the Member_qu partner first and payload "4@68".
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                        {
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 0, MemberIndex, "4@68");
                                            return;
                                        }
                                        // string.Concat over an object array builds the same text
                                        // as the + chains elsewhere, e.g. "72|-1@1@<partner
                                        // id>|-1@0@<own id>|4@68|0".
                                        Mainload.Event_now.Add(new List<string>
                                        {
                                            "20",
                                            string.Concat(new object[]
                                            {
                                                "72|-1@1@",
                                                Mainload.Member_qu[otherIndex][0],
                                                "|-1@0@",
                                                Mainload.Member_now[MemberIndex][0],
                                                "|4@68|0"
                                            })
                                        });
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && int.Parse(Mainload.Member_qu[MemberIndex][5]) < Mainload.OldFenjie[2])
                    {
                        // The own Member_qu row for event 68 only needs column 5 under
                        // OldFenjie[2]. Its traits come from column 27, the Member_qu counterpart
                        // of Member_now column 23.
                        string[] ownTraits = new string[]
                        {

                        };
                        bool hasOwnPreference = false;
                        // ownSex is read from entry 4 of the own '|'-split column 2.
                        string ownSex = Mainload.Member_qu[MemberIndex][2].Split(new char[]
                        {
                            '|'
                        })[4];
                        string otherSex = "0";
                        int bonus = 0;
                        if (Mainload.Member_qu[MemberIndex][27] != "null")
                        {
                            ownTraits = Mainload.Member_qu[MemberIndex][27].Split(new char[]
                            {
                                '|'
                            });
                        }
                        // Unlike the Member_now case, a Member_qu member can pair with either
                        // list. It uses the same coin flip and empty-list fallback as events 47 to
                        // 67.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            bool isRelated = false;
                            // Here the relation scan runs over the own column 3 list, looking for
                            // the partner's Member_now id.
                            using (List<string>.Enumerator enumerator = Mainload.Member_qu[MemberIndex][3].Split(new char[]
                            {
                                '|'
                            }).ToList<string>().GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                    {
                                        isRelated = true;
                                        break;
                                    }
                                }
                            }
                            // A Member_now partner must have OldFenjie[1] <= column 6 <
                            // OldFenjie[2] and a column 12 token other than "5". Its id must
                            // differ from the own entry 9, and it must be unrelated. Column 15 is
                            // not checked for this partner.
                            if (int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[otherIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[otherIndex][12].Split(new char[]
                            {
                                '|'
                            })[0].Split(new char[]
                            {
                                '@'
                            })[0] != "5" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0] && !isRelated)
                            {
                                // otherSex comes from entry 4 of the partner's Member_now column
                                // 4.
                                otherSex = Mainload.Member_now[otherIndex][4].Split(new char[]
                                {
                                    '|'
                                })[4];
                                // The trait loop and the bonus rules that follow are the same as
                                // in the Member_now branch of this id.
                                for (int i = 0; i < ownTraits.Length; i++)
                                {
                                    if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOwnPreference = true;
                                    }
                                }
                                if (hasOwnPreference)
                                {
                                    if (ownSex == otherSex)
                                    {
                                        bonus = 100;
                                    }
                                    else
                                    {
                                        bonus = -10000;
                                    }
                                }
                                else if (ownSex == otherSex)
                                {
                                    bonus = -10000;
                                }
                                // Nothing else is checked before this roll; the partner's column 6
                                // bounds were already applied above.
                                if (TrueRandom.GetRanom(100) < bonus + 10)
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 0, otherIndex, -1, 1, MemberIndex, "4@68");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@0@" + Mainload.Member_now[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@68|0"
                                    });
                                    return;
                                }
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // A Member_qu partner for event 68 only needs column 5 under
                            // OldFenjie[2] and a different index. There is no relation scan and no
                            // entry 9 test.
                            if (int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2] && MemberIndex != otherIndex)
                            {
                                otherSex = Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[4];
                                for (int i = 0; i < ownTraits.Length; i++)
                                {
                                    if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOwnPreference = true;
                                    }
                                }
                                if (hasOwnPreference)
                                {
                                    if (ownSex == otherSex)
                                    {
                                        bonus = 100;
                                    }
                                    else
                                    {
                                        bonus = -10000;
                                    }
                                }
                                else if (ownSex == otherSex)
                                {
                                    bonus = -10000;
                                }
                                // Same bonus + 10 threshold. When it passes, both ids go into a
                                // record with "-1@1@" on each side.
                                if (TrueRandom.GetRanom(100) < bonus + 10)
                                {
                                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[72][5]))
                                    {
                                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(72, -1, 1, otherIndex, -1, 1, MemberIndex, "4@68");
                                        return;
                                    }
                                    Mainload.Event_now.Add(new List<string>
                                    {
                                        "20",
                                        "72|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|4@68|0"
                                    });
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (eventId == 69)
                {
                    // Event 69 does not go through Event_now or ZuZhangJueCeID_now. A successful
                    // roll writes member events directly and may trigger
                    // FormulaData.HuaiYun_TouQing.
                    if (MemberClass == 0)
                    {
                        // The own Member_now row needs OldFenjie[1] <= column 6 < OldFenjie[2] and
                        // column 21 at least 70. Example: "69.5" fails and "70" passes.
                        if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[MemberIndex][6]) < Mainload.OldFenjie[2] && float.Parse(Mainload.Member_now[MemberIndex][21]) >= 70f)
                        {
                            string[] ownTraits = new string[]
                            {

                            };
                            // Both trait arrays start empty, so each loop is skipped when its
                            // column is "null".
                            string[] otherTraits = new string[]
                            {

                            };
                            bool hasOwnPreference = false;
                            // Set from the partner's traits. Event 69 grants the same-value 100
                            // only when both members carry a "0"/"1" trait.
                            bool hasOtherPreference = false;
                            string ownSex = Mainload.Member_now[MemberIndex][4].Split(new char[]
                            {
                                '|'
                            })[4];
                            string otherSex = "0";
                            int bonus = 0;
                            if (Mainload.Member_now[MemberIndex][23] != "null")
                            {
                                ownTraits = Mainload.Member_now[MemberIndex][23].Split(new char[]
                                {
                                    '|'
                                });
                            }
                            // For a Member_now member the partner is always from Member_qu, as in
                            // event 68.
                            if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                bool isRelated = false;
                                // Same column 3 scan of the partner's list for the own id as event
                                // 68, also without a "null" guard.
                                using (List<string>.Enumerator enumerator = Mainload.Member_qu[otherIndex][3].Split(new char[]
                                {
                                    '|'
                                }).ToList<string>().GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        if (enumerator.Current == Mainload.Member_now[MemberIndex][0])
                                        {
                                            isRelated = true;
                                            break;
                                        }
                                    }
                                }
                                if (Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[9] != Mainload.Member_now[MemberIndex][0] && !isRelated)
                                {
                                    otherSex = Mainload.Member_qu[otherIndex][2].Split(new char[]
                                    {
                                        '|'
                                    })[4];
                                    // Partner traits come from Member_qu column 27.
                                    if (Mainload.Member_qu[otherIndex][27] != "null")
                                    {
                                        otherTraits = Mainload.Member_qu[otherIndex][27].Split(new char[]
                                        {
                                            '|'
                                        });
                                    }
                                    for (int i = 0; i < ownTraits.Length; i++)
                                    {
                                        if (ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "2" || ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "10")
                                        {
                                            bonus = 100;
                                        }
                                        else if (ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "0" || ownTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "1")
                                        {
                                            hasOwnPreference = true;
                                        }
                                    }
                                    // A "2" or "10" entry on the partner can also raise bonus to
                                    // 100, so either member having such an entry is enough for the
                                    // provisional value.
                                    for (int i = 0; i < otherTraits.Length; i++)
                                    {
                                        if (otherTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "2" || otherTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "10")
                                        {
                                            bonus = 100;
                                        }
                                        else if (otherTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "0" || otherTraits[i].Split(new char[]
                                        {
                                            '@'
                                        })[0] == "1")
                                        {
                                            hasOtherPreference = true;
                                        }
                                    }
                                    // When both sides carry a "0"/"1" trait, matching values give
                                    // 100 and differing ones -10000. If only one side or neither
                                    // does, matching values give -10000 and differing ones keep
                                    // the loops' result.
                                    if (hasOwnPreference && hasOtherPreference)
                                    {
                                        if (ownSex == otherSex)
                                        {
                                            bonus = 100;
                                        }
                                        else
                                        {
                                            bonus = -10000;
                                        }
                                    }
                                    else if (ownSex == otherSex)
                                    {
                                        bonus = -10000;
                                    }
                                    // The threshold is 100 minus the partner's column 31 head
                                    // value plus bonus. It is checked only after the partner's
                                    // column 5 is under OldFenjie[2]. Example: head value 30 with
                                    // bonus 0 gives 70, so rolls 0 to 69 pass. With bonus 100, any
                                    // head value of 100 or less becomes a sure pass.
                                    if (int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < 100f - float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                    {
                                        '|'
                                    })[0]) + bonus)
                                    {
                                        // AddMemberEvent first writes on the Member_qu partner
                                        // (class 1) with the own id inside "69@-1@<own id>@0@1",
                                        // also passing the own id separately. Only the second call
                                        // below passes true as its last argument.
                                        AddMemberEvent("69@-1@" + Mainload.Member_now[MemberIndex][0] + "@0@1", -1, 1, otherIndex, -1, Mainload.Member_now[MemberIndex][0], false, false);
                                        // eventId is always 69 in this branch, so this string also
                                        // starts with "69@". The own Member_now row (class 0)
                                        // receives the partner's id.
                                        AddMemberEvent(eventId.ToString() + "@-1@" + Mainload.Member_qu[otherIndex][0] + "@0@1", -1, 0, MemberIndex, -1, Mainload.Member_qu[otherIndex][0], false, true);
                                        // HuaiYun_TouQing runs only when ownSex and otherSex
                                        // differ. With equal values the call ends after the two
                                        // AddMemberEvent writes.
                                        if (ownSex != otherSex)
                                        {
                                            // If the own entry is "0", the own Member_now row is
                                            // chosen with class 0; otherwise the Member_qu partner
                                            // is chosen with class 1. The class argument must
                                            // match the list the index belongs to.
                                            if (Mainload.Member_now[MemberIndex][4].Split(new char[]
                                            {
                                                '|'
                                            })[4] == "0")
                                            {
                                                FormulaData.HuaiYun_TouQing(-1, 0, MemberIndex, "null");
                                                return;
                                            }
                                            FormulaData.HuaiYun_TouQing(-1, 1, otherIndex, "null");
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1 && int.Parse(Mainload.Member_qu[MemberIndex][5]) < Mainload.OldFenjie[2])
                    {
                        // The own Member_qu row for event 69 only needs column 5 under
                        // OldFenjie[2]. The column 21 minimum of 70 is then required only of a
                        // Member_now partner.
                        string[] ownTraits = new string[]
                        {

                        };
                        string[] otherTraits = new string[]
                        {

                        };
                        bool hasOwnPreference = false;
                        bool hasOtherPreference = false;
                        string ownSex = Mainload.Member_qu[MemberIndex][2].Split(new char[]
                        {
                            '|'
                        })[4];
                        string otherSex = "0";
                        int bonus = 0;
                        if (Mainload.Member_qu[MemberIndex][27] != "null")
                        {
                            ownTraits = Mainload.Member_qu[MemberIndex][27].Split(new char[]
                            {
                                '|'
                            });
                        }
                        // Same coin flip and empty-list fallback as event 68's Member_qu branch.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            bool isRelated = false;
                            // The relation scan uses the own column 3 list, as in event 68.
                            using (List<string>.Enumerator enumerator = Mainload.Member_qu[MemberIndex][3].Split(new char[]
                            {
                                '|'
                            }).ToList<string>().GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                    {
                                        isRelated = true;
                                        break;
                                    }
                                }
                            }
                            // A Member_now partner needs OldFenjie[1] <= column 6 < OldFenjie[2],
                            // an id different from the own entry 9, no relation, and column 21 at
                            // least 70. Column 12 is not tested here, unlike event 68.
                            if (int.Parse(Mainload.Member_now[otherIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[otherIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                            {
                                '|'
                            })[9] != Mainload.Member_now[otherIndex][0] && !isRelated && float.Parse(Mainload.Member_now[otherIndex][21]) >= 70f)
                            {
                                otherSex = Mainload.Member_now[otherIndex][4].Split(new char[]
                                {
                                    '|'
                                })[4];
                                // Partner traits come from Member_now column 23.
                                if (Mainload.Member_now[otherIndex][23] != "null")
                                {
                                    otherTraits = Mainload.Member_now[otherIndex][23].Split(new char[]
                                    {
                                        '|'
                                    });
                                }
                                for (int i = 0; i < ownTraits.Length; i++)
                                {
                                    if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOwnPreference = true;
                                    }
                                }
                                for (int i = 0; i < otherTraits.Length; i++)
                                {
                                    if (otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOtherPreference = true;
                                    }
                                }
                                if (hasOwnPreference && hasOtherPreference)
                                {
                                    if (ownSex == otherSex)
                                    {
                                        bonus = 100;
                                    }
                                    else
                                    {
                                        bonus = -10000;
                                    }
                                }
                                else if (ownSex == otherSex)
                                {
                                    bonus = -10000;
                                }
                                // This time the threshold uses the own Member_qu column 31 head
                                // value: 100 minus it, plus bonus. Example: an own head value of
                                // 45 gives 55 with bonus 0.
                                if (TrueRandom.GetRanom(100) < 100f - float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) + bonus)
                                {
                                    // The Member_now partner (class 0) is written first with the
                                    // own id. Then the own Member_qu row (class 1) is written with
                                    // the partner id and the final true.
                                    AddMemberEvent("69@-1@" + Mainload.Member_qu[MemberIndex][0] + "@0@1", -1, 0, otherIndex, -1, Mainload.Member_qu[MemberIndex][0], false, false);
                                    AddMemberEvent(eventId.ToString() + "@-1@" + Mainload.Member_now[otherIndex][0] + "@0@1", -1, 1, MemberIndex, -1, Mainload.Member_now[otherIndex][0], false, true);
                                    if (ownSex != otherSex)
                                    {
                                        // If the own Member_qu entry 4 is "0", the call targets
                                        // MemberIndex in list 1; otherwise it targets the partner
                                        // in list 0.
                                        if (Mainload.Member_qu[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        })[4] == "0")
                                        {
                                            FormulaData.HuaiYun_TouQing(-1, 1, MemberIndex, "null");
                                            return;
                                        }
                                        FormulaData.HuaiYun_TouQing(-1, 0, otherIndex, "null");
                                        return;
                                    }
                                }
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // For two Member_qu rows in event 69, only column 5 under OldFenjie[2]
                            // and a different index are required. There are no relation, entry 9
                            // or column 21 tests.
                            if (int.Parse(Mainload.Member_qu[otherIndex][5]) < Mainload.OldFenjie[2] && MemberIndex != otherIndex)
                            {
                                otherSex = Mainload.Member_qu[otherIndex][2].Split(new char[]
                                {
                                    '|'
                                })[4];
                                // Partner traits again come from Member_qu column 27.
                                if (Mainload.Member_qu[otherIndex][27] != "null")
                                {
                                    otherTraits = Mainload.Member_qu[otherIndex][27].Split(new char[]
                                    {
                                        '|'
                                    });
                                }
                                for (int i = 0; i < ownTraits.Length; i++)
                                {
                                    if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || ownTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOwnPreference = true;
                                    }
                                }
                                for (int i = 0; i < otherTraits.Length; i++)
                                {
                                    if (otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "2" || otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "10")
                                    {
                                        bonus = 100;
                                    }
                                    else if (otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "0" || otherTraits[i].Split(new char[]
                                    {
                                        '@'
                                    })[0] == "1")
                                    {
                                        hasOtherPreference = true;
                                    }
                                }
                                if (hasOwnPreference && hasOtherPreference)
                                {
                                    if (ownSex == otherSex)
                                    {
                                        bonus = 100;
                                    }
                                    else
                                    {
                                        bonus = -10000;
                                    }
                                }
                                else if (ownSex == otherSex)
                                {
                                    bonus = -10000;
                                }
                                // Both column 31 head values are subtracted from 200. Example: 40
                                // and 50 give 110 with bonus 0, a sure pass for rolls under 100.
                                // Values of 90 and 80 give 30, so 30 chances in 100.
                                if (TrueRandom.GetRanom(100) < 200f - float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) - float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                {
                                    '|'
                                })[0]) + bonus)
                                {
                                    // Both calls use class 1. The partner is written first, then
                                    // the own row with the final true.
                                    AddMemberEvent("69@-1@" + Mainload.Member_qu[MemberIndex][0] + "@0@1", -1, 1, otherIndex, -1, Mainload.Member_qu[MemberIndex][0], false, false);
                                    AddMemberEvent(eventId.ToString() + "@-1@" + Mainload.Member_qu[otherIndex][0] + "@0@1", -1, 1, MemberIndex, -1, Mainload.Member_qu[otherIndex][0], false, true);
                                    if (ownSex != otherSex)
                                    {
                                        // Both indices belong to Member_qu, so the class argument
                                        // is 1 whichever side is picked.
                                        if (Mainload.Member_qu[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        })[4] == "0")
                                        {
                                            FormulaData.HuaiYun_TouQing(-1, 1, MemberIndex, "null");
                                            return;
                                        }
                                        FormulaData.HuaiYun_TouQing(-1, 1, otherIndex, "null");
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Roughly nine calls in ten reach this path. The roll is out of 20, so restraint
                // bites harder here. Example: restraint 5 lets rolls 6 to 19 pass, and a restraint
                // of 19 or more blocks this path while rolls stay under 20.
                if (TrueRandom.GetRanom(20) > restraint)
                {
                    if (MemberClass == 0)
                    {
                        // A Member_now member is considered only when the first '@' token of the
                        // first entry of column 12 is not "5". No such test is applied to a
                        // Member_qu member further down.
                        if (Mainload.Member_now[MemberIndex][12].Split(new char[]
                        {
                            '|'
                        })[0].Split(new char[]
                        {
                            '@'
                        })[0] != "5")
                        {
                            // Same coin flip and empty-list fallback as the six-id path.
                            if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                                // Self-pairing is rejected. Unlike events 47 to 67, no column 15
                                // or column 6 tests are applied to this partner.
                                if (MemberIndex != otherIndex)
                                {
                                    // This is the same column 2 relation scan as events 47 to 67,
                                    // with the "null" guard.
                                    bool isRelated = false;
                                    if (Mainload.Member_now[MemberIndex][2] != "null")
                                    {
                                        using (List<string>.Enumerator enumerator = Mainload.Member_now[MemberIndex][2].Split(new char[]
                                        {
                                            '|'
                                        }).ToList<string>().GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current == Mainload.Member_now[otherIndex][0])
                                                {
                                                    isRelated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // The partner's column 24 holds a '|' list of past entries, or
                                    // "null" when empty. A "null" list or a related partner ends
                                    // the call without an event.
                                    if (Mainload.Member_now[otherIndex][24] != "null" && !isRelated)
                                    {
                                        string[] pastEvents = Mainload.Member_now[otherIndex][24].Split(new char[]
                                        {
                                            '|'
                                        });
                                        // Entries are scanned in stored order, and the first one
                                        // that qualifies is used. The loop index j is later passed
                                        // to Jie_Fa, so it must stay the position in this split
                                        // array.
                                        for (int j = 0; j < pastEvents.Length; j++)
                                        {
                                            // The first '@' token of the entry indexes
                                            // AllMemberEventData, and field 7 of that row must be
                                            // "0". int.Parse throws on non-numeric text, and an
                                            // index past the table's end throws on lookup.
                                            if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                            {
                                                '@'
                                            })[0])][7] == "0")
                                            {
                                                // Type 73 puts the own member first and the partner
                                                // second, the reverse of type 72. It carries the
                                                // whole past entry as "4@<entry>".
                                                if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                                {
                                                    CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 0, MemberIndex, -1, 0, otherIndex, "4@" + pastEvents[j]);
                                                }
                                                else
                                                {
                                                    // Example: own id 1187, partner id 1203 and entry
                                                    // "15@2" give "73|-1@0@1187|-1@0@1203|4@15@2|0".
                                                    Mainload.Event_now.Add(new List<string>
                                                    {
                                                        "20",
                                                        "73|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|-1@0@" + Mainload.Member_now[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                                    });
                                                }
                                                // Unlike the type-72 paths, Jie_Fa runs after either
                                                // the ZuZhang resolution or the queueing. The value
                                                // 71 is used when the partner is a Member_now row.
                                                // The second argument encodes the own row as
                                                // "<index>|<class>", and j identifies the chosen
                                                // past entry.
                                                FormuAct.Jie_Fa(71, MemberIndex.ToString() + "|0", otherIndex, -1, j);
                                                return;
                                            }
                                        }
                                        // Reached when no entry qualifies. The call ends with
                                        // nothing queued.
                                        return;
                                    }
                                }
                            }
                            else if (Mainload.Member_qu.Count > 0)
                            {
                                int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                                // Member_qu partners keep their past entries in column 17 rather
                                // than column 24.
                                if (Mainload.Member_qu[otherIndex][17] != "null")
                                {
                                    string[] pastEvents = Mainload.Member_qu[otherIndex][17].Split(new char[]
                                    {
                                        '|'
                                    });
                                    for (int j = 0; j < pastEvents.Length; j++)
                                    {
                                        // The first qualifying entry is handled directly when the
                                        // partner's entry 9 is not the own id. Jie_Fa receives 72
                                        // because the partner is a Member_qu row.
                                        if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                        {
                                            '@'
                                        })[0])][7] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                        {
                                            '|'
                                        })[9] != Mainload.Member_now[MemberIndex][0])
                                        {
                                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                            {
                                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 0, MemberIndex, -1, 1, otherIndex, "4@" + pastEvents[j]);
                                            }
                                            else
                                            {
                                                Mainload.Event_now.Add(new List<string>
                                                {
                                                    "20",
                                                    "73|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                                });
                                            }
                                            FormuAct.Jie_Fa(72, MemberIndex.ToString() + "|0", otherIndex, -1, j);
                                            return;
                                        }
                                        else if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                        {
                                            '@'
                                        })[0])][7] == "0" && Mainload.Member_qu[otherIndex][2].Split(new char[]
                                        {
                                            '|'
                                        })[9] == Mainload.Member_now[MemberIndex][0])
                                        {
                                            // When entry 9 equals the own id, the partner's column
                                            // 31 head value must be 20 or less. Otherwise the
                                            // whole call returns at the first qualifying entry, so
                                            // later entries are never examined. The limit here is
                                            // 20, while the Member_qu-member variant uses 30.
                                            if (!(float.Parse(Mainload.Member_qu[otherIndex][31].Split(new char[]
                                            {
                                                '|'
                                            })[0]) <= 20f))
                                            {
                                                return;
                                            }
                                            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                            {
                                                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 0, MemberIndex, -1, 1, otherIndex, "4@" + pastEvents[j]);
                                            }
                                            else
                                            {
                                                Mainload.Event_now.Add(new List<string>
                                                {
                                                    "20",
                                                    "73|-1@0@" + Mainload.Member_now[MemberIndex][0] + "|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                                });
                                            }
                                            // Same Jie_Fa call as the entry 9 != case, so both
                                            // outcomes leave identical follow-up state.
                                            FormuAct.Jie_Fa(72, MemberIndex.ToString() + "|0", otherIndex, -1, j);
                                            return;
                                        }
                                    }
                                    // Also reached when every entry fails field 7, ending the call
                                    // with no event.
                                    return;
                                }
                            }
                        }
                    }
                    else if (MemberClass == 1)
                    {
                        // A Member_qu member skips the column 12 test. The partner list is chosen
                        // by the same coin flip.
                        if (TrueRandom.GetRanom(100) < 50 && Mainload.Member_now.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                            // A Member_now partner only needs a non-"null" column 24. There is no
                            // relation scan, and no self check since the lists differ.
                            if (Mainload.Member_now[otherIndex][24] != "null")
                            {
                                string[] pastEvents = Mainload.Member_now[otherIndex][24].Split(new char[]
                                {
                                    '|'
                                });
                                for (int j = 0; j < pastEvents.Length; j++)
                                {
                                    // Entry 9 of the own Member_qu column 2 decides between the
                                    // plain case and the column 31 limit. This mirrors the
                                    // Member_now-member path with the roles swapped.
                                    if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                    {
                                        '@'
                                    })[0])][7] == "0" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                                    {
                                        '|'
                                    })[9] != Mainload.Member_now[otherIndex][0])
                                    {
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                        {
                                            // The own member is passed first with class 1 and the
                                            // Member_now partner second with class 0.
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 1, MemberIndex, -1, 0, otherIndex, "4@" + pastEvents[j]);
                                        }
                                        else
                                        {
                                            Mainload.Event_now.Add(new List<string>
                                            {
                                                "20",
                                                "73|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|-1@0@" + Mainload.Member_now[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                            });
                                        }
                                        // The second argument ends in "|1" because the own row is
                                        // from Member_qu; 71 still marks a Member_now partner.
                                        FormuAct.Jie_Fa(71, MemberIndex.ToString() + "|1", otherIndex, -1, j);
                                        return;
                                    }
                                    else if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                    {
                                        '@'
                                    })[0])][7] == "0" && Mainload.Member_qu[MemberIndex][2].Split(new char[]
                                    {
                                        '|'
                                    })[9] == Mainload.Member_now[otherIndex][0])
                                    {
                                        // This limit reads the own column 31 head value and is 30.
                                        // A larger value ends the call at the first qualifying
                                        // entry.
                                        if (!(float.Parse(Mainload.Member_qu[MemberIndex][31].Split(new char[]
                                        {
                                            '|'
                                        })[0]) <= 30f))
                                        {
                                            return;
                                        }
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                        {
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 1, MemberIndex, -1, 0, otherIndex, "4@" + pastEvents[j]);
                                        }
                                        else
                                        {
                                            Mainload.Event_now.Add(new List<string>
                                            {
                                                "20",
                                                "73|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|-1@0@" + Mainload.Member_now[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                            });
                                        }
                                        FormuAct.Jie_Fa(71, MemberIndex.ToString() + "|1", otherIndex, -1, j);
                                        return;
                                    }
                                }
                                return;
                            }
                        }
                        else if (Mainload.Member_qu.Count > 0)
                        {
                            int otherIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
                            // For two Member_qu rows, self-pairing is excluded and column 17 must
                            // not be "null". Entry 9 and column 31 are not consulted.
                            if (MemberIndex != otherIndex && Mainload.Member_qu[otherIndex][17] != "null")
                            {
                                string[] pastEvents = Mainload.Member_qu[otherIndex][17].Split(new char[]
                                {
                                    '|'
                                });
                                for (int j = 0; j < pastEvents.Length; j++)
                                {
                                    // Any entry whose AllMemberEventData field 7 is "0" qualifies,
                                    // with no further condition.
                                    if (Mainload.AllMemberEventData[int.Parse(pastEvents[j].Split(new char[]
                                    {
                                        '@'
                                    })[0])][7] == "0")
                                    {
                                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[73][5]))
                                        {
                                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(73, -1, 1, MemberIndex, -1, 1, otherIndex, "4@" + pastEvents[j]);
                                        }
                                        else
                                        {
                                            Mainload.Event_now.Add(new List<string>
                                            {
                                                "20",
                                                "73|-1@1@" + Mainload.Member_qu[MemberIndex][0] + "|-1@1@" + Mainload.Member_qu[otherIndex][0] + "|4@" + pastEvents[j] + "|0"
                                            });
                                        }
                                        // Jie_Fa receives 72 for the Member_qu partner and
                                        // "<index>|1" for the own row.
                                        FormuAct.Jie_Fa(72, MemberIndex.ToString() + "|1", otherIndex, -1, j);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
