/*
 * Creates new clan members as rows of strings and appends them to global Mainload tables.
 * New_MemberOther writes to Member_other[shijiaIndex], New_MemberNow to Member_now and
 * New_MemberKing to Member_King. Each method takes the id "M" plus IdIndex[0], bumps that shared
 * counter, and rolls skill, innate value, lifespan, talent and four attributes. Each found parent
 * gets the new id appended to its child-list column, joined with '|'. Inheritance rates are the
 * parents' four attribute columns over 500, summed and capped at 0.06. New_MemberOther and
 * New_MemberKing then may add a story and may marry the member; because the marriage call can
 * change the table, they look the new member up again by id before a second call.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Adds a member aged oldNow to the other clan at shijiaIndex. MemberID_Mu is looked up in
    /// Member_Other_qu and MemberID_Fu in Member_other; "null" skips that parent. With both "null"
    /// the gender stays 1 and the member gets flat 0.06 rates. isZuZhang is stored as column 23,
    /// and isOldNewShijia is only passed on to Marry_MemberOther.
    /// </summary>
    public static void New_MemberOther(int shijiaIndex, int oldNow, string MemberID_Fu, string MemberID_Mu, string isZuZhang, bool isOldNewShijia)
    {
        string idPrefix = "M";
        // The id is built before the counter moves, so IdIndex[0] at 120 gives "M120" and leaves
        // 121 for the next creator, which may be any of the three methods here.
        string newMemberId = idPrefix + Mainload.IdIndex[0];
        List<int> idIndex;
        (idIndex = Mainload.IdIndex)[0] = idIndex[0] + 1;
        string skillId = "0";
        string skillLevel = "0";
        // The skill chance grows with age. The threshold is oldNow/8 floored, so at oldNow 40 the
        // roll must fall under 5, and below oldNow 8 the threshold is 0.
        if (TrueRandom.GetRanom(100) < Mathf.FloorToInt(oldNow / 8.0f))
        {
            // The +1 keeps the skill id off 0, which this method keeps as the no-skill value.
            // Parents' rows are later tested against that "0".
            skillId = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
            skillLevel = (TrueRandom.GetRanom(5) + 1).ToString();
            // A second roll under 20 puts a further bonus roll on top of the base level.
            if (TrueRandom.GetRanom(100) < 20)
            {
                skillLevel = (int.Parse(skillLevel) + TrueRandom.GetRanom(6)).ToString();
            }
        }
        int innateValue = 0;
        // The innate value adds a roll bounded by age. From 35 up it subtracts oldNow-35: at
        // oldNow 40, rolls of 10 and 20 give 10+20+1-5 = 26. Newborns (oldNow 1 or less) skip the
        // age roll.
        if (oldNow >= 35)
        {
            innateValue = ((TrueRandom.GetRanom(15) + TrueRandom.GetRanom(oldNow)) + 1) + (35 - oldNow);
        }
        else if (oldNow <= 1)
        {
            innateValue = TrueRandom.GetRanom(15) + 1;
        }
        else
        {
            innateValue = TrueRandom.GetRanom(15) + TrueRandom.GetRanom(oldNow);
            innateValue++;
        }
        // The AllShijiaTeSeData row is chosen by column 6 of this clan's ShiJia_Now entry. Its
        // column 0 is compared as a percent chance here, and columns 1 to 4 drive the talent roll
        // below. On a hit the value climbs by a roll over the gap to 100: 30 with a roll of 40
        // becomes 30+40+1 = 71.
        if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[shijiaIndex][6])][0]))
        {
            innateValue = innateValue + TrueRandom.GetRanom(100 - innateValue) + 1;
        }
        // Other-clan members use portrait kind 0; New_MemberKing passes 1.
        string portraitId = Create_LiHuiID(0);
        int lifespan = TrueRandom.GetRanom(30) + 40;
        if (TrueRandom.GetRanom(100) < 15)
        {
            lifespan += TrueRandom.GetRanom(30);
        }
        // The lifespan is at least ten years past the current age, so a member created at 65 whose
        // roll gives 50 ends with 75.
        if (lifespan < oldNow + 10)
        {
            lifespan = oldNow + 10;
        }
        // These are the defaults for a member with no parent: gender 1, no parent id, zero rates,
        // inherited value "0" and no parent skill. The name rolled here is replaced whenever a
        // parent re-rolls the gender.
        int gender = 1;
        string parentId = "null";
        List<float> inheritRates = new List<float> { 0f, 0f, 0f, 0f };
        string inheritedValue = "0";
        string parentSkillInfo = "null";
        string memberName = RandName.GetMemberNameShijia(gender.ToString(), shijiaIndex, -1);
        // Only the first row whose id matches is used (break). If no row matches, parentId and the
        // re-rolled gender still stand, but nothing is inherited from her and no story is added.
        if (MemberID_Mu != "null")
        {
            parentId = MemberID_Mu;
            gender = TrueRandom.GetRanom(2);
            memberName = RandName.GetMemberNameShijia(gender.ToString(), shijiaIndex, -1);
            for (int motherIndex = 0; motherIndex < Mainload.Member_Other_qu[shijiaIndex].Count; motherIndex++)
            {
                if (Mainload.Member_Other_qu[shijiaIndex][motherIndex][0] == MemberID_Mu)
                {
                    // The inherited value is half the mother's column 12, rounded to an int; 50
                    // gives "25".
                    inheritedValue = Mathf.RoundToInt((float)(float.Parse(Mainload.Member_Other_qu[shijiaIndex][motherIndex][12]) / 2f)).ToString();
                    // Column 23 (0x17) of the mother's row holds her '|'-joined child ids. "null"
                    // stands for none, so the first child replaces it instead of being appended.
                    if (Mainload.Member_Other_qu[shijiaIndex][motherIndex][0x17] == "null")
                    {
                        Mainload.Member_Other_qu[shijiaIndex][motherIndex][0x17] = newMemberId;
                    }
                    else
                    {
                        Mainload.Member_Other_qu[shijiaIndex][motherIndex][0x17] = Mainload.Member_Other_qu[shijiaIndex][motherIndex][0x17] + "|" + newMemberId;
                    }
                    // Each rate is the mother's attribute column over 500, so 20 gives 0.04. The
                    // father's share is added after this, and the cap applies further down.
                    inheritRates[0] = float.Parse(Mainload.Member_Other_qu[shijiaIndex][motherIndex][4]) / 500f;
                    inheritRates[1] = float.Parse(Mainload.Member_Other_qu[shijiaIndex][motherIndex][5]) / 500f;
                    inheritRates[2] = float.Parse(Mainload.Member_Other_qu[shijiaIndex][motherIndex][6]) / 500f;
                    inheritRates[3] = float.Parse(Mainload.Member_Other_qu[shijiaIndex][motherIndex][7]) / 500f;
                    // Field 6 of the info column 2 is the parent's skill id, the same place this
                    // method writes skillId. When it is set, the id is stored with the mother's
                    // column 19 (0x13) as "id@value".
                    if (Mainload.Member_Other_qu[shijiaIndex][motherIndex][2].Split(new char[] { '|' })[6] != "0")
                    {
                        parentSkillInfo = Mainload.Member_Other_qu[shijiaIndex][motherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_Other_qu[shijiaIndex][motherIndex][0x13];
                    }
                    // For a newborn, story type 3 is added on the mother's row with the child's
                    // name; code "86" is used for gender 0 and "85" otherwise.
                    if (oldNow <= 1)
                    {
                        if (gender == 0)
                        {
                            AddMemberStory(3, shijiaIndex, motherIndex, "86", memberName, "null");
                        }
                        else
                        {
                            AddMemberStory(3, shijiaIndex, motherIndex, "85", memberName, "null");
                        }
                    }
                    break;
                }
            }
        }
        // The father wins parentId when both parents are given. The gender is rolled here only
        // when there was no mother, so with both parents the mother's roll and name stand.
        if (MemberID_Fu != "null")
        {
            parentId = MemberID_Fu;
            if (MemberID_Mu == "null")
            {
                gender = TrueRandom.GetRanom(2);
                memberName = RandName.GetMemberNameShijia(gender.ToString(), shijiaIndex, -1);
            }
            for (int fatherIndex = 0; fatherIndex < Mainload.Member_other[shijiaIndex].Count; fatherIndex++)
            {
                if (Mainload.Member_other[shijiaIndex][fatherIndex][0] == MemberID_Fu)
                {
                    // The higher of the two parents' halves is kept. The father's column 15 is
                    // where this method stores inheritedValue, so a mother's 40 (giving 20) and a
                    // father's 60 (giving 30) yield 30.
                    if (float.Parse(inheritedValue) < (float)(float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][0x0f]) / 2f))
                    {
                        inheritedValue = Mathf.RoundToInt((float)(float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][0x0f]) / 2f)).ToString();
                    }
                    // Column 14 of a Member_other row is its child list, and the new row leaves it
                    // "null" for its own children.
                    if (Mainload.Member_other[shijiaIndex][fatherIndex][14] == "null")
                    {
                        Mainload.Member_other[shijiaIndex][fatherIndex][14] = newMemberId;
                    }
                    else
                    {
                        Mainload.Member_other[shijiaIndex][fatherIndex][14] = Mainload.Member_other[shijiaIndex][fatherIndex][14] + "|" + newMemberId;
                    }
                    // The father's share adds to the mother's. For example, 0.04 + 0.04 = 0.08,
                    // which the cap cuts to 0.06.
                    inheritRates[0] += float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][4]) / 500f;
                    inheritRates[1] += float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][5]) / 500f;
                    inheritRates[2] += float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][6]) / 500f;
                    inheritRates[3] += float.Parse(Mainload.Member_other[shijiaIndex][fatherIndex][7]) / 500f;
                    // A second parent skill is appended after '|', giving "id@value|id@value". The
                    // father's value is his column 25 (0x19), where this method stores skillLevel.
                    if (Mainload.Member_other[shijiaIndex][fatherIndex][2].Split(new char[] { '|' })[6] != "0")
                    {
                        if (parentSkillInfo == "null")
                        {
                            parentSkillInfo = Mainload.Member_other[shijiaIndex][fatherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_other[shijiaIndex][fatherIndex][0x19];
                        }
                        else
                        {
                            parentSkillInfo = parentSkillInfo + "|" + Mainload.Member_other[shijiaIndex][fatherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_other[shijiaIndex][fatherIndex][0x19];
                        }
                    }
                    // This is the same newborn story as for the mother, but with type 2 and the
                    // father's index in Member_other.
                    if (oldNow <= 1)
                    {
                        if (gender == 0)
                        {
                            AddMemberStory(2, shijiaIndex, fatherIndex, "86", memberName, "null");
                        }
                        else
                        {
                            AddMemberStory(2, shijiaIndex, fatherIndex, "85", memberName, "null");
                        }
                    }
                    break;
                }
            }
        }
        // Without parents, flat 0.06 rates apply. Otherwise each summed rate is capped at 0.06, so
        // a parent can only match or lower the no-parent rate. A parent id that finds no row
        // leaves that share at 0.
        if (MemberID_Mu == "null" && MemberID_Fu == "null")
        {
            inheritRates = new List<float> { 0.06f, 0.06f, 0.06f, 0.06f };
        }
        else
        {
            if (inheritRates[0] > 0.06f)
            {
                inheritRates[0] = 0.06f;
            }
            if (inheritRates[1] > 0.06f)
            {
                inheritRates[1] = 0.06f;
            }
            if (inheritRates[2] > 0.06f)
            {
                inheritRates[2] = 0.06f;
            }
            if (inheritRates[3] > 0.06f)
            {
                inheritRates[3] = 0.06f;
            }
        }
        // Column 24 holds three zeros followed by the four rates, e.g.
        // "0|0|0|0.06|0.04|0.06|0.05".
        string growthInfo = "0|0|0|" + inheritRates[0] + "|" + inheritRates[1] + "|" + inheritRates[2] + "|" + inheritRates[3];
        int talentType = 0;
        int talentLevel = 0;
        // Talent types 1 to 4 are tried in order, and the first hit ends the loop, so a clan with
        // high chances mostly yields type 1. The level is a roll under that same chance plus one:
        // a chance of 30 and a roll of 12 give 13. A 15-percent roll then lifts it toward 100, as
        // with the innate value.
        for (int teSeIndex = 1; teSeIndex < 5; teSeIndex++)
        {
            if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[shijiaIndex][6])][teSeIndex]))
            {
                talentType = teSeIndex;
                talentLevel = TrueRandom.GetRanom(int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[shijiaIndex][6])][teSeIndex])) + 1;
                if (TrueRandom.GetRanom(100) < 15)
                {
                    talentLevel = talentLevel + TrueRandom.GetRanom(100 - talentLevel) + 1;
                }
                break;
            }
        }
        int traitValue = TrueRandom.GetRanom(36) + 5;
        if (TrueRandom.GetRanom(100) < 20)
        {
            traitValue += TrueRandom.GetRanom(60);
        }
        // The +1 skips entry 0 of Text_PinXing.
        string characterId = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
        int likeIndex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
        // Column 2, split on '|', holds: 0 name, 1 like index, 2 talent type, 3 talent level, 4
        // gender, 5 lifespan, 6 skill id, 7 trait value, 8 character id, 9 parent id. Code below
        // reads field 4 as the gender and parents' field 6 as the skill id.
        string memberInfo = string.Concat(new object[] { memberName, "|", likeIndex, "|", talentType, "|", talentLevel, "|", gender, "|", lifespan, "|", skillId, "|", traitValue, "|", characterId, "|", parentId });
        // The family bonus scales with the clan's column 2. A roll of 12 gives 12/40 + 1 = 1.3,
        // and the cap of 1.5 is reached at a roll of 20.
        float familyBonus = (TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[shijiaIndex][2])) / 40f) + 1f;
        if (familyBonus > 1.5f)
        {
            familyBonus = 1.5f;
        }
        string growthRate = (TrueRandom.GetRanom(50) + 50).ToString();
        // Each attribute is (oldNow-1)*12 times its rate, growthRate/100, familyBonus and a fresh
        // (roll+50)/100 factor. At oldNow 21 with rate 0.06, growthRate 80, bonus 1.2 and factor
        // 0.75 the result is 240*0.06*0.8*1.2*0.75 = 10.368. At oldNow 1 all four are 0.
        List<float> attributes = new List<float>
        {
            (((oldNow - 1) * 12) * inheritRates[0]) * (((float) int.Parse(growthRate)) / 100f) * familyBonus * ((TrueRandom.GetRanom(50) + 50) / 100f),
            (((oldNow - 1) * 12) * inheritRates[1]) * (((float) int.Parse(growthRate)) / 100f) * familyBonus * ((TrueRandom.GetRanom(50) + 50) / 100f),
            (((oldNow - 1) * 12) * inheritRates[2]) * (((float) int.Parse(growthRate)) / 100f) * familyBonus * ((TrueRandom.GetRanom(50) + 50) / 100f),
            (((oldNow - 1) * 12) * inheritRates[3]) * (((float) int.Parse(growthRate)) / 100f) * familyBonus * ((TrueRandom.GetRanom(50) + 50) / 100f)
        };
        // The talent attribute (type 1 to 4 maps to index 0 to 3) replaces its rolled value with a
        // curve at the full 0.06 rate. At oldNow 21, level 35 and bonus 1.2 it is 240*0.06*1.5*1.2
        // + 35*0.3 = 36.42. At oldNow 1 the curve is 0 and the level term is left out.
        if (talentType > 0)
        {
            if (oldNow > 1)
            {
                attributes[talentType - 1] = (((((oldNow - 1) * 12) * 0.06f) * (1f + (((float)talentLevel) / 70f))) * familyBonus) + (((float)talentLevel) * 0.3f);
            }
            else
            {
                attributes[talentType - 1] = (((((oldNow - 1) * 12) * 0.06f) * (1f + (((float)talentLevel) / 70f))) * familyBonus);
            }
        }
        // Each attribute is capped at 100; nothing here raises a negative value.
        if (attributes[0] > 100f)
        {
            attributes[0] = 100f;
        }
        if (attributes[1] > 100f)
        {
            attributes[1] = 100f;
        }
        if (attributes[2] > 100f)
        {
            attributes[2] = 100f;
        }
        if (attributes[3] > 100f)
        {
            attributes[3] = 100f;
        }
        int healthValue = TrueRandom.GetRanom(60) + 40;
        string positionInfo = "0@0@0@-1@-1|0";
        string slot10Value = "0";
        string slot11Value = "0|0";
        string slot16Value = "0";
        string slot18Value = "0";
        string slot20Value = (TrueRandom.GetRanom(40) + 60).ToString();
        // The base comes from ShengYuInitGet of the innate value and talent level. An amount from
        // AutoAddShengYu for the attribute total is added, and the sum is stored in column 17.
        float shengYu = ShengYuInitGet(innateValue, talentLevel) + AutoAddShengYu(((attributes[0] + attributes[1]) + attributes[2]) + attributes[3]);
        // This is oldNow times (roll+5)/10, rounded up, so a roll of 3 at oldNow 30 gives 0.8*30 =
        // 24. Members older than 1 have a 10-percent chance of a flat 40-plus roll instead.
        string slot22Value = Mathf.CeilToInt((float) ((((TrueRandom.GetRanom(7) + 5) / 10f) * oldNow))).ToString();
        if (((oldNow > 1) && (TrueRandom.GetRanom(100) < 10)))
        {
            slot22Value = (TrueRandom.GetRanom(60) + 40).ToString();
        }
        // The list order is the column layout: 15 inheritedValue, 17 shengYu, 19 innateValue, 23
        // isZuZhang, 24 growthInfo, 25 skillLevel, 26 parentSkillInfo, 29
        // CreatMemberBuff_XianTian's result, 31 growthRate. The parent lookups above read the same
        // indices 14, 15 and 25 on older rows.
        List<string> memberData = new List<string>
        {
            newMemberId,
            portraitId,
            memberInfo,
            oldNow + "",
            attributes[0] + "",
            attributes[1] + "",
            attributes[2] + "",
            attributes[3] + "",
            healthValue + "",
            positionInfo,
            slot10Value,
            slot11Value,
            "-1",
            "null",
            "null",
            inheritedValue,
            slot16Value,
            shengYu + "",
            slot18Value,
            innateValue + "",
            slot20Value + "",
            "0",
            slot22Value,
            isZuZhang,
            growthInfo,
            skillLevel,
            parentSkillInfo,
            "null",
            "0",
            CreatMemberBuff_XianTian(gender, oldNow, 0, shijiaIndex),
            "0",
            growthRate + ""
        };
        Mainload.Member_other[shijiaIndex].Add(memberData);
        // The new row is last, so Count-1 is its index until the marriage call below may change
        // the table.
        int memberIndex = Mainload.Member_other[shijiaIndex].Count - 1;
        // Members older than OldFenjie[1] get story type 2 with code "-1" on their own row.
        // Newborn stories went to the parents' rows instead.
        if (oldNow > Mainload.OldFenjie[1])
        {
            AddMemberStory(2, shijiaIndex, memberIndex, "-1", "null", "null");
        }
        GetMemberOther_SF_GM_JW(shijiaIndex, memberIndex);
        // IsMarryAuto(oldNow, 0) decides whether to marry at creation. When field 4 of the info is
        // "1", Marry_MemberOther runs once, and runs again if IsMarryAuto(oldNow, 5) also passes.
        // The second call first checks that the row at memberIndex still holds newMemberId. On a
        // mismatch it searches by id and returns after marrying; if the id is not found, no second
        // marriage happens. Any other gender marries once.
        if (IsMarryAuto(oldNow, 0))
        {
            if (Mainload.Member_other[shijiaIndex][memberIndex][2].Split(new char[] { '|' })[4] == "1")
            {
                Marry_MemberOther(0, shijiaIndex, memberIndex, isOldNewShijia);
                if (IsMarryAuto(oldNow, 5))
                {
                    if (newMemberId != Mainload.Member_other[shijiaIndex][memberIndex][0])
                    {
                        for (int searchIndex = 0; searchIndex < Mainload.Member_other[shijiaIndex].Count; searchIndex++)
                        {
                            if (Mainload.Member_other[shijiaIndex][searchIndex][0] == newMemberId)
                            {
                                Marry_MemberOther(0, shijiaIndex, searchIndex, isOldNewShijia);
                                return;
                            }
                        }
                    }
                    else
                    {
                        Marry_MemberOther(0, shijiaIndex, memberIndex, isOldNewShijia);
                    }
                }
            }
            else
            {
                Marry_MemberOther(0, shijiaIndex, memberIndex, isOldNewShijia);
            }
        }
    }
    /// <summary>
    /// Player-family counterpart of New_MemberOther, appending to Mainload.Member_now. ClassID 0 is
    /// born to the spouse Member_qu[MemberIndex] and her husband, 1 to Member_now[MemberIndex], 2
    /// and 3 are a child of Member_now[MemberIndex] who comes to the family, 4 joins with no
    /// parent. SexID -1 rolls the sex; "null" in LiHuiID, MemberName or PinXingID rolls that part.
    /// A birth (0 or 1) queues the naming event, type "1". The columns are those that
    /// MemberNowToMemberKing reads: 2 child list, 3 home, 4 info (1 is the generation), 5 character,
    /// 16 shengYu, 20 innate value, 21 health, 23 inborn traits, 24 events, 25 pregnancy, 31
    /// growth, 33 skill level, 36 story.
    /// </summary>
    public static void New_MemberNow(int ClassID, int MemberIndex, int SexID, int oldNow, string LiHuiID = "null", string MemberName = "null", string PinXingID = "null")
    {
        // This uses the same shared counter as the other creators, so ids stay in one sequence
        // across all three tables.
        string newMemberId = "M" + Mainload.IdIndex[0];
        Mainload.IdIndex[0]++;
        // The parent in Member_now: the father for 0, 2 and 3, the mother for 1.
        int parentIndex = -1;
        string home = "0|null|null|1";
        List<float> inheritRates = new List<float> { 0f, 0f, 0f, 0f };
        if (ClassID == 0)
        {
            // The father is found from field 9 of the spouse's info. A negative index skips the
            // parent block, so the child keeps generation 1 and only the spouse's rates.
            parentIndex = Get_Memberindex(-1, 0, Mainload.Member_qu[MemberIndex][2].Split('|')[9]);
            // The home comes from the spouse's column 4 and is kept for ClassID 0; other classes
            // take the parent's column 3.
            home = Mainload.Member_qu[MemberIndex][4];
            if (Mainload.Member_qu[MemberIndex][3] == "null")
            {
                Mainload.Member_qu[MemberIndex][3] = newMemberId;
            }
            else
            {
                Mainload.Member_qu[MemberIndex][3] = Mainload.Member_qu[MemberIndex][3] + "|" + newMemberId;
            }
            for (int i = 0; i < 4; i++)
            {
                // Spouse rows keep the four attributes in columns 6 to 9, while Member_now rows
                // keep them in 7 to 10, as read below.
                inheritRates[i] = float.Parse(Mainload.Member_qu[MemberIndex][6 + i]) / 500f;
            }
        }
        else if (ClassID >= 1 && ClassID <= 3)
        {
            parentIndex = MemberIndex;
        }
        // Generation (info field 1): one below the parent; with no parent 1, as event 7 names it.
        int daiNum = 1;
        if (parentIndex >= 0)
        {
            // The generation is the parent's info field 1 plus one, so a parent "Name|3|..." gives
            // 4.
            daiNum = int.Parse(Mainload.Member_now[parentIndex][4].Split('|')[1]) + 1;
            if (ClassID != 0)
            {
                home = Mainload.Member_now[parentIndex][3];
            }
            if (Mainload.Member_now[parentIndex][2] == "null")
            {
                Mainload.Member_now[parentIndex][2] = newMemberId;
            }
            else
            {
                Mainload.Member_now[parentIndex][2] = Mainload.Member_now[parentIndex][2] + "|" + newMemberId;
            }
            // This adds to the spouse's share for ClassID 0, so both parents feed the rate before
            // the cap.
            for (int i = 0; i < 4; i++)
            {
                inheritRates[i] += float.Parse(Mainload.Member_now[parentIndex][7 + i]) / 500f;
            }
        }
        // As in New_MemberOther: no parent gives 0.06, otherwise each summed rate is capped there.
        for (int i = 0; i < 4; i++)
        {
            if (inheritRates[i] > 0.06f || (ClassID == 4))
            {
                inheritRates[i] = 0.06f;
            }
        }
        int gender = SexID;
        if (gender < 0)
        {
            gender = TrueRandom.GetRanom(2);
        }
        if (MemberName == "null")
        {
            // This passes -1 for the clan and the generation for the name, where the other
            // creators pass a clan index and -1.
            MemberName = RandName.GetMemberNameShijia(gender.ToString(), -1, daiNum);
        }
        if (LiHuiID == "null")
        {
            LiHuiID = Create_LiHuiID(0);
        }
        if (PinXingID == "null")
        {
            PinXingID = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
        }
        string skillId = "0";
        string skillLevel = "0";
        // The age-scaled chance matches the other creators, but there is no 20-percent level bonus
        // here.
        if (TrueRandom.GetRanom(100) < Mathf.FloorToInt(oldNow / 8.0f))
        {
            skillId = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
            skillLevel = (TrueRandom.GetRanom(5) + 1).ToString();
        }
        // Innate value, lifespan, talent and trait are rolled as in New_MemberKing.
        int innateValue = TrueRandom.GetRanom(30) + 20;
        if (oldNow > 1)
        {
            innateValue += TrueRandom.GetRanom(oldNow);
        }
        int lifespan = TrueRandom.GetRanom(30) + 40;
        if (TrueRandom.GetRanom(100) < 15)
        {
            lifespan += TrueRandom.GetRanom(30);
        }
        if (lifespan < oldNow + 10)
        {
            lifespan = oldNow + 10;
        }
        int talentType = 0;
        int talentLevel = 0;
        if (TrueRandom.GetRanom(100) < 80)
        {
            talentType = TrueRandom.GetRanom(4) + 1;
            talentLevel = TrueRandom.GetRanom(100) + 1;
        }
        int traitValue = TrueRandom.GetRanom(50) + 1;
        if (TrueRandom.GetRanom(100) < 30)
        {
            traitValue += TrueRandom.GetRanom(50);
        }
        string growthRate = (TrueRandom.GetRanom(50) + 50).ToString();
        List<float> attributes = new List<float>();
        for (int i = 0; i < 4; i++)
        {
            // There is no family bonus here, unlike New_MemberOther. At oldNow 11 with rate 0.05,
            // growthRate 60 and factor 0.9 the result is 120*0.05*0.6*0.9 = 3.24.
            attributes.Add((oldNow - 1) * 12 * inheritRates[i] * (int.Parse(growthRate) / 100f) * ((TrueRandom.GetRanom(50) + 50f) / 100f));
        }
        if (talentType > 0)
        {
            // The talent curve has no level*0.3 term. At oldNow 11 and level 70 it gives
            // 120*0.06*2 = 14.4.
            attributes[talentType - 1] = (oldNow - 1) * 12 * 0.06f * (1f + talentLevel / 70f);
        }
        for (int i = 0; i < 4; i++)
        {
            if (attributes[i] > 100f)
            {
                attributes[i] = 100f;
            }
        }
        float shengYu = ShengYuInitGet(innateValue, talentLevel) + AutoAddShengYu(attributes[0] + attributes[1] + attributes[2] + attributes[3]);
        // This info layout differs from the other tables: 1 is the generation, 8 is growthRate and
        // 9 is the like index. The character id goes to column 5 instead.
        string memberInfo = MemberName + "|" + daiNum + "|" + talentType + "|" + talentLevel + "|" + gender + "|" + lifespan + "|" + skillId + "|" + traitValue + "|" + growthRate + "|" + TrueRandom.GetRanom(Mainload.AllLikeData.Count);
        // Column 3 rebuilds the home from its fields 0, 1 and 3 with field 2 forced to "null", so
        // the home string must have at least four '|' fields.
        Mainload.Member_now.Add(new List<string>
        {
            newMemberId,
            LiHuiID,
            "null",
            home.Split('|')[0] + "|" + home.Split('|')[1] + "|null|" + home.Split('|')[3],
            memberInfo,
            PinXingID,
            oldNow.ToString(),
            attributes[0].ToString(),
            attributes[1].ToString(),
            attributes[2].ToString(),
            attributes[3].ToString(),
            (TrueRandom.GetRanom(60) + 40).ToString(),
            "0@0@0@-1@-1|0",
            "0",
            "0|0",
            "0",
            shengYu.ToString(),
            "0",
            "0",
            "0@100@null",
            innateValue.ToString(),
            (TrueRandom.GetRanom(40) + 60).ToString(),
            "0",
            CreatMemberBuff_XianTian(gender, oldNow, 0, -1),
            "null",
            "-1",
            "0",
            Mathf.CeilToInt((TrueRandom.GetRanom(7) + 5) / 10f * oldNow).ToString(),
            "0",
            "null|null|null",
            GetTiliMax(oldNow).ToString(),
            "0|0|0|" + inheritRates[0] + "|" + inheritRates[1] + "|" + inheritRates[2] + "|" + inheritRates[3],
            "0|0|0|0|0|0",
            skillLevel,
            "0",
            "0",
            "null",
            "0",
            "null",
            "0",
            "0",
            "-1|0|0",
            // School and travel done ("1"), as for a member who joins from another clan; one born
            // to or brought up in the clan has both ahead ("0|0": Perschool, PerCityYouLi).
            ClassID == 4 ? "1|1" : "0|0"
        });
        // A new resident counts in the home's column 5, as when a spouse moves in.
        if (home.Split('|')[0] != "null")
        {
            // Field 0 of the home indexes Fudi_now, and its column 5 is raised by one. The default
            // home "0|null|null|1" of a ClassID 4 member therefore counts in home 0.
            // Fudi_HSB_Member is then called for that home with -1.
            Mainload.Fudi_now[int.Parse(home.Split('|')[0])][5] = (int.Parse(Mainload.Fudi_now[int.Parse(home.Split('|')[0])][5]) + 1).ToString();
            Fudi_HSB_Member(int.Parse(home.Split('|')[0]), -1);
        }
        if (ClassID <= 1)
        {
            Mainload.Event_now.Add(new List<string> { "1", newMemberId });
        }
    }

    /// <summary>
    /// Adds a member aged oldNow to Member_King. MemberID_Fu is looked up in Member_King and
    /// MemberID_Mu in Member_King_qu. When isHuangdi is "1", the position is fixed and both lookups
    /// are skipped, so no child list is updated and the rolled rates are kept, though the parent id
    /// is still written to the info.
    /// </summary>
    public static void New_MemberKing(int oldNow, string MemberID_Fu, string MemberID_Mu, string isHuangdi)
    {
        int.Parse(Mainload.ShiJia_king[1]);
        string idPrefix = "M";
        string newMemberId = idPrefix + Mainload.IdIndex[0];
        List<int> idIndex;
        (idIndex = Mainload.IdIndex)[0] = idIndex[0] + 1;
        string parentSkillInfo = "null";
        string skillId = "0";
        string skillLevel = "0";
        // The skill chance and bonus level are the same as in New_MemberOther.
        if (TrueRandom.GetRanom(100) < Mathf.FloorToInt(oldNow / 8.0f))
        {
            skillId = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
            skillLevel = (TrueRandom.GetRanom(5) + 1).ToString();
            if (TrueRandom.GetRanom(100) < 20)
            {
                skillLevel = (int.Parse(skillLevel) + TrueRandom.GetRanom(6)).ToString();
            }
        }
        int innateValue = 0;
        // The age shaping is the same as in New_MemberOther on a base of a 30 roll plus 20. At
        // oldNow 40, rolls of 10 and 20 give 10+20+20-5 = 45, and a later roll under 10 adds up to
        // one more bonus roll.
        if (oldNow >= 35)
        {
            innateValue = TrueRandom.GetRanom(30) + TrueRandom.GetRanom(oldNow) + 20 + (35 - oldNow);
        }
        else if (oldNow <= 1)
        {
            innateValue = TrueRandom.GetRanom(30) + 20;
        }
        else
        {
            innateValue = TrueRandom.GetRanom(30) + TrueRandom.GetRanom(oldNow) + 20;
        }
        if (TrueRandom.GetRanom(100) < 10)
        {
            innateValue += TrueRandom.GetRanom(20);
        }
        string portraitId = Create_LiHuiID(1);
        int lifespan = TrueRandom.GetRanom(30) + 40;
        if (TrueRandom.GetRanom(100) < 15)
        {
            lifespan += TrueRandom.GetRanom(30);
        }
        if (lifespan < oldNow + 10)
        {
            lifespan = oldNow + 10;
        }
        // The gender stays 1 when both parent ids are "null"; either parent makes it a roll.
        int gender = 1;
        if (MemberID_Fu != "null")
        {
            gender = TrueRandom.GetRanom(2);
        }
        else if (MemberID_Mu != "null")
        {
            gender = TrueRandom.GetRanom(2);
        }
        int talentType = 0;
        int talentLevel = 0;
        if (TrueRandom.GetRanom(100) < 80)
        {
            talentType = TrueRandom.GetRanom(4) + 1;
            talentLevel = TrueRandom.GetRanom(100) + 1;
        }
        int traitValue = TrueRandom.GetRanom(50) + 1;
        if (TrueRandom.GetRanom(100) < 30)
        {
            traitValue += TrueRandom.GetRanom(50);
        }
        string characterId = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
        int likeIndex = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
        // -2 stands in for the clan index on this table, the same value passed to AddMemberStory
        // and CreatMemberBuff_XianTian below.
        string memberName = RandName.GetMemberNameShijia(gender.ToString(), -2, -1);
        List<float> inheritRates = new List<float> { 0f, 0f, 0f, 0f };
        // Each base rate has a 40-percent chance of a small roll over 100, e.g. 3 gives 0.03. A
        // found father overwrites them (=), a found mother adds (+=), and no parents gives 0.06.
        // So these rolls matter only when isHuangdi is "1" or a parent id finds no row.
        for (int rateIndex = 0; rateIndex < inheritRates.Count; rateIndex++)
        {
            if (TrueRandom.GetRanom(100) < 40)
            {
                inheritRates[rateIndex] += ((float) TrueRandom.GetRanom(5)) / 100f;
            }
        }
        string positionInfo = "0@0@0@-1@-1|0";
        string inheritedValue = "0";
        // The position goes to column 9, and the strings differ only in field 1 after the first
        // '@'. It is 5 for isHuangdi "1", 2 with no parents, and 0 or 1 by gender. The parents'
        // positions below may then set 2, 3 or 4.
        if (isHuangdi == "1")
        {
            positionInfo = "6@5@0@-1@-1|0";
        }
        else
        {
            if ((MemberID_Fu == "null") && (MemberID_Mu == "null"))
            {
                positionInfo = "6@2@0@-1@-1|0";
            }
            else if (gender == 0)
            {
                positionInfo = "6@0@0@-1@-1|0";
            }
            else
            {
                positionInfo = "6@1@0@-1@-1|0";
            }
            if (MemberID_Fu != "null")
            {
                for (int fatherIndex = 0; fatherIndex < Mainload.Member_King.Count; fatherIndex++)
                {
                    if (MemberID_Fu == Mainload.Member_King[fatherIndex][0])
                    {
                        // The father is read first here. Half his column 14 (this table's
                        // inheritedValue column) sets the inherited value, and column 13 is his
                        // child list.
                        inheritedValue = Mathf.RoundToInt((float) (float.Parse(Mainload.Member_King[fatherIndex][14]) / 2f)).ToString();
                        if (Mainload.Member_King[fatherIndex][13] == "null")
                        {
                            Mainload.Member_King[fatherIndex][13] = newMemberId;
                        }
                        else
                        {
                            Mainload.Member_King[fatherIndex][13] = Mainload.Member_King[fatherIndex][13] + "|" + newMemberId;
                        }
                        inheritRates[0] = float.Parse(Mainload.Member_King[fatherIndex][4]) / 500f;
                        inheritRates[1] = float.Parse(Mainload.Member_King[fatherIndex][5]) / 500f;
                        inheritRates[2] = float.Parse(Mainload.Member_King[fatherIndex][6]) / 500f;
                        inheritRates[3] = float.Parse(Mainload.Member_King[fatherIndex][7]) / 500f;
                        if (Mainload.Member_King[fatherIndex][2].Split(new char[] { '|' })[6] != "0")
                        {
                            // The father's skill value comes from his column 23 (0x17), where this
                            // table stores skillLevel.
                            parentSkillInfo = Mainload.Member_King[fatherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_King[fatherIndex][0x17];
                        }
                        // A father whose position field 1 is "5" gives the child 3 or 4 by gender,
                        // and a newborn adds story type 4 on his row. The mother's check below
                        // runs later and can override this.
                        if (Mainload.Member_King[fatherIndex][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "5")
                        {
                            if (gender == 0)
                            {
                                positionInfo = "6@3@0@-1@-1|0";
                                if (oldNow <= 1)
                                {
                                    AddMemberStory(4, -2, fatherIndex, "86", memberName, "null");
                                }
                            }
                            else
                            {
                                positionInfo = "6@4@0@-1@-1|0";
                                if (oldNow <= 1)
                                {
                                    AddMemberStory(4, -2, fatherIndex, "85", memberName, "null");
                                }
                            }
                        }
                        break;
                    }
                }
            }
            if (MemberID_Mu != "null")
            {
                for (int motherIndex = 0; motherIndex < Mainload.Member_King_qu.Count; motherIndex++)
                {
                    if (MemberID_Mu == Mainload.Member_King_qu[motherIndex][0])
                    {
                        // The higher half is kept, as in New_MemberOther. The mother's column 12
                        // is halved, and her child list is column 23 (0x17).
                        if (float.Parse(inheritedValue) < (float) (float.Parse(Mainload.Member_King_qu[motherIndex][12]) / 2f))
                        {
                            inheritedValue = Mathf.RoundToInt((float) (float.Parse(Mainload.Member_King_qu[motherIndex][12]) / 2f)).ToString();
                        }
                        if (Mainload.Member_King_qu[motherIndex][0x17] == "null")
                        {
                            Mainload.Member_King_qu[motherIndex][0x17] = newMemberId;
                        }
                        else
                        {
                            Mainload.Member_King_qu[motherIndex][0x17] = Mainload.Member_King_qu[motherIndex][0x17] + "|" + newMemberId;
                        }
                        inheritRates[0] += float.Parse(Mainload.Member_King_qu[motherIndex][4]) / 500f;
                        inheritRates[1] += float.Parse(Mainload.Member_King_qu[motherIndex][5]) / 500f;
                        inheritRates[2] += float.Parse(Mainload.Member_King_qu[motherIndex][6]) / 500f;
                        inheritRates[3] += float.Parse(Mainload.Member_King_qu[motherIndex][7]) / 500f;
                        if (Mainload.Member_King_qu[motherIndex][2].Split(new char[] { '|' })[6] != "0")
                        {
                            if (parentSkillInfo == "null")
                            {
                                // The mother's skill value comes from her column 20 (0x14).
                                parentSkillInfo = Mainload.Member_King_qu[motherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_King_qu[motherIndex][0x14];
                            }
                            else
                            {
                                parentSkillInfo = parentSkillInfo + "|" + Mainload.Member_King_qu[motherIndex][2].Split(new char[] { '|' })[6] + "@" + Mainload.Member_King_qu[motherIndex][0x14];
                            }
                        }
                        // For the mother's position field 1 (column 18, 0x12), "5" or "8" gives 3
                        // or 4 by gender, and "6" or "7" gives 3 or 2. Any other value keeps the
                        // earlier choice.
                        if (((Mainload.Member_King_qu[motherIndex][0x12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "5") || (Mainload.Member_King_qu[motherIndex][0x12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "8")))
                        {
                            if (gender == 0)
                            {
                                positionInfo = "6@3@0@-1@-1|0";
                            }
                            else
                            {
                                positionInfo = "6@4@0@-1@-1|0";
                            }
                        }
                        else if (((Mainload.Member_King_qu[motherIndex][0x12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "6") || (Mainload.Member_King_qu[motherIndex][0x12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[1] == "7")))
                        {
                            if (gender == 0)
                            {
                                positionInfo = "6@3@0@-1@-1|0";
                            }
                            else
                            {
                                positionInfo = "6@2@0@-1@-1|0";
                            }
                        }
                        // A newborn adds story type 5 on the mother's row regardless of rank, so a
                        // child of a rank-5 father and a found mother gets two stories.
                        if (oldNow <= 1)
                        {
                            if (gender == 0)
                            {
                                AddMemberStory(5, -2, motherIndex, "86", memberName, "null");
                            }
                            else
                            {
                                AddMemberStory(5, -2, motherIndex, "85", memberName, "null");
                            }
                        }
                        break;
                    }
                }
            }
            // This is the same cap and no-parent rule as New_MemberOther, applied only outside the
            // isHuangdi branch.
            if ((MemberID_Fu == "null") && (MemberID_Mu == "null"))
            {
                inheritRates = new List<float> { 0.06f, 0.06f, 0.06f, 0.06f };
            }
            else
            {
                if (inheritRates[0] > 0.06f)
                {
                    inheritRates[0] = 0.06f;
                }
                if (inheritRates[1] > 0.06f)
                {
                    inheritRates[1] = 0.06f;
                }
                if (inheritRates[2] > 0.06f)
                {
                    inheritRates[2] = 0.06f;
                }
                if (inheritRates[3] > 0.06f)
                {
                    inheritRates[3] = 0.06f;
                }
            }
        }
        string growthInfo = "0|0|0|" + inheritRates[0] + "|" + inheritRates[1] + "|" + inheritRates[2] + "|" + inheritRates[3];
        string parentId = "null";
        // As in New_MemberOther, the father's id wins when both are given.
        if (MemberID_Fu != "null")
        {
            parentId = MemberID_Fu;
        }
        else if (MemberID_Mu != "null")
        {
            parentId = MemberID_Mu;
        }
        string slot10Value = "0|0";
        string memberInfo = memberName + "|" + likeIndex + "|" + talentType + "|" + talentLevel + "|" + gender + "|" + lifespan + "|" + skillId + "|" + traitValue + "|" + characterId + "|" + parentId;
        string growthRate = (TrueRandom.GetRanom(50) + 50).ToString();
        // There is no family bonus on this table; otherwise the formula matches New_MemberOther.
        List<float> attributes = new List<float>
        {
            (((oldNow - 1) * 12) * inheritRates[0]) * (((float) int.Parse(growthRate)) / 100f) * ((TrueRandom.GetRanom(50) + 50.0f) / 100f),
            (((oldNow - 1) * 12) * inheritRates[1]) * (((float) int.Parse(growthRate)) / 100f) * ((TrueRandom.GetRanom(50) + 50.0f) / 100f),
            (((oldNow - 1) * 12) * inheritRates[2]) * (((float) int.Parse(growthRate)) / 100f) * ((TrueRandom.GetRanom(50) + 50.0f) / 100f),
            (((oldNow - 1) * 12) * inheritRates[3]) * (((float) int.Parse(growthRate)) / 100f) * ((TrueRandom.GetRanom(50) + 50.0f) / 100f)
        };
        if (talentType > 0)
        {
            if (oldNow > 1)
            {
                // This is the same talent curve as New_MemberOther without the family bonus. At
                // oldNow 21 and level 35 it gives 240*0.06*1.5 + 10.5 = 32.1.
                attributes[talentType - 1] = (((((oldNow - 1) * 12) * 0.06f) * (1f + (((float)talentLevel) / 70f))) + (((float)talentLevel) * 0.3f));
            }
            else
            {
                attributes[talentType - 1] = (((((oldNow - 1) * 12) * 0.06f) * (1f + (((float)talentLevel) / 70f))));
            }
        }
        if (attributes[0] > 100f)
        {
            attributes[0] = 100f;
        }
        if (attributes[1] > 100f)
        {
            attributes[1] = 100f;
        }
        if (attributes[2] > 100f)
        {
            attributes[2] = 100f;
        }
        if (attributes[3] > 100f)
        {
            attributes[3] = 100f;
        }
        int healthValue = TrueRandom.GetRanom(60) + 40;
        string slot15Value = "0";
        string slot17Value = "0";
        string slot19Value = (TrueRandom.GetRanom(40) + 60).ToString();
        float shengYu = ShengYuInitGet(innateValue, talentLevel) + AutoAddShengYu(((attributes[0] + attributes[1]) + attributes[2]) + attributes[3]);
        string slot21Value = Mathf.CeilToInt((float) ((((TrueRandom.GetRanom(7) + 5) / 10f) * oldNow))).ToString();
        // The layout is 11 "-1", 13 child list, 14 inheritedValue, 16 shengYu, 18 innateValue, 22
        // growthInfo, 23 skillLevel, 24 parentSkillInfo, 26 CreatMemberBuff_XianTian's result and
        // 27 growthRate, followed by three fixed values. The parent lookups above read the same
        // 13, 14 and 23.
        List<string> memberData = new List<string>
        {
            newMemberId,
            portraitId,
            memberInfo,
            oldNow + "",
            attributes[0] + "",
            attributes[1] + "",
            attributes[2] + "",
            attributes[3] + "",
            healthValue + "",
            positionInfo,
            slot10Value,
            "-1",
            "null",
            "null",
            inheritedValue,
            slot15Value,
            shengYu + "",
            slot17Value,
            innateValue + "",
            slot19Value + "",
            "0",
            slot21Value,
            growthInfo,
            skillLevel,
            parentSkillInfo,
            "null",
            CreatMemberBuff_XianTian(gender, oldNow, 0, -2),
            growthRate + "",
            "6",
            "-2|null",
            "0|0|0|0"
        };
        Mainload.Member_King.Add(memberData);
        int memberIndex = Mainload.Member_King.Count - 1;
        // Members older than OldFenjie[1] get story type 4 with code "-1" on their own row.
        if (oldNow > Mainload.OldFenjie[1])
        {
            AddMemberStory(4, -2, memberIndex, "-1", "null", "null");
        }
        // The marriage flow is the same as New_MemberOther's, using Marry_Member_King_Other. A
        // second marriage first makes sure the row at memberIndex still holds newMemberId, and
        // otherwise finds it by id and returns.
        if (IsMarryAuto(oldNow, 0))
        {
            if (Mainload.Member_King[memberIndex][2].Split(new char[] { '|' })[4] == "1")
            {
                Marry_Member_King_Other(0, memberIndex);
                if (IsMarryAuto(oldNow, 5))
                {
                    if (newMemberId != Mainload.Member_King[memberIndex][0])
                    {
                        for (int searchIndex = 0; searchIndex < Mainload.Member_King.Count; searchIndex++)
                        {
                            if (Mainload.Member_King[searchIndex][0] == newMemberId)
                            {
                                Marry_Member_King_Other(0, searchIndex);
                                return;
                            }
                        }
                    }
                    else
                    {
                        Marry_Member_King_Other(0, memberIndex);
                    }
                }
            }
            else
            {
                Marry_Member_King_Other(0, memberIndex);
            }
        }
    }
}
