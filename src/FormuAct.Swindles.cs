/*
 * Resolves one interaction in which a member of the player's family (record in Member_now or
 * Member_qu) acts on a member of another family (record in Member_other or Member_Other_qu), and
 * returns the localized result text. The acting member's cost is deducted first. A weighted roll
 * then decides between a coin payout with a queued event and a relation loss with the other
 * family. A failed roll can also queue a counter-event against the acting member if several
 * comparisons all favour the target. All state is read from and written to the shared Mainload
 * tables, and every path ends by setting Mainload.isTimeGoDay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
    public static string Pian_Qu_Qian_Cai(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default text, returned unchanged when MemberClass is not 19 or 20 or MemberNowClassID is
        // not 0 or 1, since then no roll happens; a failed roll appends to it instead of replacing
        // it.
        string resultText = AllText.Text_JiaoHuJinDu[260][Mainload.SetData[4]];
        int baseChance = 0;
        float clanChance = 0f;
        float memberChance = 0f;
        float skillGap = 0f;
        // Every ActPosi from 0 to 4 gives the same base of 10; any other value leaves the base at
        // 0. ActPosi is read again only in the counter-event check, where 3 blocks the
        // counter-event.
        if (ActPosi == 0)
        {
            baseChance = 10;
        }
        else if (ActPosi == 1)
        {
            baseChance = 10;
        }
        else if (ActPosi == 2)
        {
            baseChance = 10;
        }
        else if (ActPosi == 3)
        {
            baseChance = 10;
        }
        else if (ActPosi == 4)
        {
            baseChance = 10;
        }
        float traitBonus = 0f;
        string[] traits = new string[0];
        // Trait lists sit in different columns per member table: column 23 of Member_now, column
        // 27 of Member_qu. Each entry is '|'-separated, with its id before the first '@'.
        if (MemberNowClassID == 0)
        {
            traits = Mainload.Member_now[MemberNowIndex][23].Split(new char[]
            {
                '|'
            });
        }
        else if (MemberNowClassID == 1)
        {
            traits = Mainload.Member_qu[MemberNowIndex][27].Split(new char[]
            {
                '|'
            });
        }
        // Only the first trait whose id is "8" counts; the bonus is a flat 40, not added once per
        // match.
        for (int i = 0; i < traits.Length; i++)
        {
            if (traits[i].Split(new char[]
            {
                '@'
            })[0] == "8")
            {
                traitBonus = 40f;
                break;
            }
        }
        List<string> counterEvents = new List<string>();
        float targetStat = 0f;
        float actorStat = 0f;
        int targetClanLevel = 0;
        // Our family level from FamilyData[2], compared with the target family's level only in the
        // counter-event condition.
        int ourClanLevel = int.Parse(Mainload.FamilyData[2]);
        float clanRelation = 0f;
        float memberRelation = 0f;
        float targetLevel = 0f;
        float actorLevel = 0f;
        // These sentinels ("0", "null") mean "not set". wrongedMemberKey stays "null" unless the roll fails,
        // which is what gates the counter-event block below.
        string targetTypeCode = "0";
        string actorName = "null";
        string wrongedMemberKey = "null";
        // MemberClass 19 reads the target from Member_other and passes family table 0 to events
        // and relation changes; 20 reads Member_Other_qu and passes 1. The target's column numbers
        // differ between the two tables, e.g. level 17 vs 10, relation 15 vs 12.
        if (MemberClass == 19)
        {
            // Column 3 of the family row is used twice: directly as chance points, and in the
            // counter-event's "below 30" test.
            clanRelation = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            clanChance = clanRelation;
            targetStat = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
            targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            // Field 8 of the target's '|'-separated column 2 is kept as a string and matched
            // against a fixed set of codes in the counter-event condition.
            targetTypeCode = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
            {
                '|'
            })[8];
            targetLevel = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            memberRelation = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            memberChance = memberRelation;
            if (MemberNowClassID == 0)
            {
                // The cost is deducted before the roll, so it is paid whether the attempt succeeds
                // or fails.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                actorStat = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
                {
                    '|'
                })[0];
                actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                // Skill gap is (actor column 9 + column 27) minus (target column 6 + column 22),
                // times 4. Example: actor 50+5 against target 45+5 gives 5 × 4 = 20 points; a
                // negative gap lowers the chance.
                skillGap = (float.Parse(Mainload.Member_now[MemberNowIndex][9]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 4f;
                // Worked total: base 10 + family relation 20 + member relation 30 + gap 20 + trait
                // 40 = 120, so any GetRanom(200) result below 120 succeeds.
                if (TrueRandom.GetRanom(200) < baseChance + clanChance + memberChance + skillGap + traitBonus)
                {
                    // Payout is the target family's level (column 2) times 200, e.g. level 3 gives
                    // 600 coins.
                    int payoutA = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(payoutA);
                    bool isGrudgeA = false;
                    // The 30-roll flag both goes into the queued event and picks text 262 over
                    // 261; the payout is the same either way.
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        isGrudgeA = true;
                    }
                    // Event code is "72@-1@" plus the acting member's id (column 0) and "@0@1".
                    // The family index and table 0 identify the target member.
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isGrudgeA, true);
                    if (!isGrudgeA)
                    {
                        resultText = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", payoutA.ToString());
                    }
                    else
                    {
                        resultText = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", payoutA.ToString());
                    }
                }
                else
                {
                    // Stores "family index@target member id" so the counter-event block can both
                    // detect the failure and rebuild the target's identity from one string.
                    wrongedMemberKey = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]
                    });
                    // Relation loss is −GetRanom(2)/4: a roll of 1 gives −0.25, a roll of 0 gives
                    // no change and no appended text.
                    float clanLossA = (float)(-(float)TrueRandom.GetRanom(2)) / 4f;
                    if (clanLossA != 0f)
                    {
                        // The value RelaxChangeShiJia returns, not clanLossA, is what the appended
                        // text reports.
                        float memberLossA = FormulaData.RelaxChangeShiJia(MemberOtherIndex, clanLossA, ShijiaIndex, 0);
                        resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", memberLossA.ToString());
                    }
                }
            }
            else if (MemberNowClassID == 1)
            {
                // Same flow as the Member_now branch, but the Member_qu record uses cost column
                // 20, stat column 7, name column 2, level column 12, and skill columns 8 and 19.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                actorStat = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
                {
                    '|'
                })[0];
                actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                skillGap = (float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 4f;
                if (TrueRandom.GetRanom(200) < baseChance + clanChance + memberChance + skillGap + traitBonus)
                {
                    int payoutB = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(payoutB);
                    bool isGrudgeB = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        isGrudgeB = true;
                    }
                    // The acting member's id comes from Member_qu column 0 here; the event still
                    // targets family table 0 because MemberClass is 19.
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isGrudgeB, true);
                    if (!isGrudgeB)
                    {
                        resultText = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", payoutB.ToString());
                    }
                    else
                    {
                        resultText = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", payoutB.ToString());
                    }
                }
                else
                {
                    wrongedMemberKey = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]
                    });
                    float clanLossB = (float)(-(float)TrueRandom.GetRanom(2)) / 4f;
                    if (clanLossB != 0f)
                    {
                        float memberLossB = FormulaData.RelaxChangeShiJia(MemberOtherIndex, clanLossB, ShijiaIndex, 0);
                        resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", memberLossB.ToString());
                    }
                }
            }
        }
        else if (MemberClass == 20)
        {
            // Target data comes from Member_Other_qu, so the target's skill bonus column is 17
            // rather than 22 and every event or relation call passes table 1.
            clanRelation = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            clanChance = clanRelation;
            targetStat = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
            targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            targetTypeCode = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
            {
                '|'
            })[8];
            targetLevel = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            memberRelation = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
            memberChance = memberRelation;
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                actorStat = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
                {
                    '|'
                })[0];
                actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                skillGap = (float.Parse(Mainload.Member_now[MemberNowIndex][9]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 4f;
                if (TrueRandom.GetRanom(200) < baseChance + clanChance + memberChance + skillGap + traitBonus)
                {
                    int payoutC = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(payoutC);
                    bool isGrudgeC = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        isGrudgeC = true;
                    }
                    // Table argument 1 here points the event at a Member_Other_qu record rather
                    // than Member_other.
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isGrudgeC, true);
                    if (!isGrudgeC)
                    {
                        resultText = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", payoutC.ToString());
                    }
                    else
                    {
                        resultText = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", payoutC.ToString());
                    }
                }
                else
                {
                    wrongedMemberKey = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]
                    });
                    // This table's loss is halved: a roll of 1 gives −0.125 instead of −0.25.
                    float clanLossC = (float)(-(float)TrueRandom.GetRanom(2)) / 8f;
                    if (clanLossC != 0f)
                    {
                        // Table argument 1 tells RelaxChangeShiJia the target is in
                        // Member_Other_qu.
                        float memberLossC = FormulaData.RelaxChangeShiJia(MemberOtherIndex, clanLossC, ShijiaIndex, 1);
                        resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", memberLossC.ToString());
                    }
                }
            }
            else if (MemberNowClassID == 1)
            {
                // Combines the Member_qu actor columns (20, 7, 2, 12, 8, 19) with the
                // Member_Other_qu target columns.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                actorStat = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
                {
                    '|'
                })[0];
                actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                skillGap = (float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 4f;
                if (TrueRandom.GetRanom(200) < baseChance + clanChance + memberChance + skillGap + traitBonus)
                {
                    int payoutD = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(payoutD);
                    bool isGrudgeD = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        isGrudgeD = true;
                    }
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isGrudgeD, true);
                    if (!isGrudgeD)
                    {
                        resultText = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", payoutD.ToString());
                    }
                    else
                    {
                        resultText = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", payoutD.ToString());
                    }
                }
                else
                {
                    wrongedMemberKey = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]
                    });
                    // Same halved loss as the Member_now actor on this table: a roll of 1 gives
                    // −0.125.
                    float clanLossD = (float)(-(float)TrueRandom.GetRanom(2)) / 8f;
                    if (clanLossD != 0f)
                    {
                        float memberLossD = FormulaData.RelaxChangeShiJia(MemberOtherIndex, clanLossD, ShijiaIndex, 1);
                        resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", memberLossD.ToString());
                    }
                }
            }
        }
        // Counter-event requires a failed roll (wrongedMemberKey set), ActPosi not 3, and a roll in 0..99
        // above memberChance. A target value of 100 or more therefore blocks it.
        if (TrueRandom.GetRanom(100) > memberChance && ActPosi != 3 && wrongedMemberKey != "null")
        {
            // Every test must hold: the actor's stat, family level and level are each strictly
            // below the target's, the family relation is under 30, and the target code is one of
            // "0", "7", "11", "12" or "14". With equal levels there is no counter-event.
            if (actorStat < targetStat && ourClanLevel < targetClanLevel && actorLevel < targetLevel && clanRelation < 30f && (targetTypeCode == "0" || targetTypeCode == "7" || targetTypeCode == "11" || targetTypeCode == "12" || targetTypeCode == "14"))
            {
                counterEvents.Add("47");
            }
            // "47" is the only id that can be added, so the list holds zero or one entry and the
            // random pick returns "47" whenever it runs.
            if (counterEvents.Count > 0)
            {
                string counterEventId = counterEvents[TrueRandom.GetRanom(counterEvents.Count)];
                // The resulting code reads "47@family index@member id@0@1", because
                // wrongedMemberKey already contains its own '@'.
                string counterEventCode = counterEventId + "@" + wrongedMemberKey + "@0@1";
                if (counterEventId == "47")
                {
                    // Replaces the failure text, including any appended relation-loss text, with
                    // text 263 naming the acting member.
                    resultText = AllText.Text_JiaoHuJinDu[263][Mainload.SetData[4]].Replace("@", actorName);
                }
                if (MemberNowClassID == 0)
                {
                    // The event targets the actor's own member (family -1). The wronged member's
                    // family index and id are parsed back out of wrongedMemberKey.
                    CreateMemberEvent.AddMemberEvent(counterEventCode, -1, 0, MemberNowIndex, int.Parse(wrongedMemberKey.Split(new char[]
                    {
                        '@'
                    })[0]), wrongedMemberKey.Split(new char[]
                    {
                        '@'
                    })[1], false, true);
                }
                else if (MemberNowClassID == 1)
                {
                    // Same counter-event for a Member_qu actor; table argument 1 selects Member_qu
                    // for MemberNowIndex.
                    CreateMemberEvent.AddMemberEvent(counterEventCode, -1, 1, MemberNowIndex, int.Parse(wrongedMemberKey.Split(new char[]
                    {
                        '@'
                    })[0]), wrongedMemberKey.Split(new char[]
                    {
                        '@'
                    })[1], false, true);
                }
            }
        }
        // Set on every path, even when no roll happened, so the action always advances time.
        Mainload.isTimeGoDay = true;
        return resultText;
    }
}
