/*
 * Resolves what happens to one member of another clan, held as a list of string fields in
 * Mainload.Member_other[ShijiaIndex][MemberIndex], when Marry_MemberOther is called with ShowID 0
 * or 1. With ShowID 0 the member is either removed or given a freshly rolled spouse record, which
 * is appended to Mainload.Member_Other_qu[ShijiaIndex] and followed by one or two children through
 * New_MemberOther. With ShowID 1 a random clan is drawn and, when allowed, a member of that clan
 * is matched through MemberMarry_act, with an event tip queued and the relation between the two
 * clans adjusted. When no such match is chosen, a spouse is rolled locally as in the first case
 * but without children. The paths read and write the shared Mainload tables in place, and the
 * member's field 21 acts as a status code that picks the candidate pools and is updated
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// ShowID picks the branch: any value other than 0 or 1 leaves all data unchanged, and so does
    /// ShowID 0 when the sub-field checked below is neither "0" nor "1". isOldNewShijia is used
    /// only on the ShowID 0 path, where it blocks a spouse from another clan and is passed on to
    /// New_MemberOther.
    /// </summary>
    public static void Marry_MemberOther(int ShowID, int ShijiaIndex, int MemberIndex, bool isOldNewShijia)
    {
        if (ShowID == 0)
        {
            // Sub-field 4 of the '|'-packed field 2 chooses between removal and a new spouse
            // record.
            string Sex = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[1] { '|' })[4];
            if (Sex == "0")
            {
                // RemoveAt shifts every later member of this clan down by one, so any index a
                // caller kept for a later member now points one slot off.
                Mainload.Member_other[ShijiaIndex].RemoveAt(MemberIndex);
                return;
            }
            if (Sex == "1")
            {
                // The counter in IdIndex[0] is read and then advanced at once, so the next
                // generated ID does not reuse this number.
                string Random_memberID = ("M" + Mainload.IdIndex[0].ToString());
                Mainload.IdIndex[0]++;
                string Random_memberLIHui = Create_LiHuiID(0);
                // -100 marks "no origin clan"; it is written into the packed field as is and
                // tested later to choose the clan-based roll.
                int Father_Index_Random = -100;
                // A 60% roll outside the isOldNewShijia case draws a random clan index; drawing
                // the member's own clan falls back to no origin.
                if (TrueRandom.GetRanom(100) < 60 && !isOldNewShijia)
                {
                    Father_Index_Random = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                    if (Father_Index_Random == ShijiaIndex)
                    {
                        Father_Index_Random = -100;
                    }
                    else
                    {
                        // Relation shift of (roll + 1) / 10, e.g. a roll of 4 gives 0.5; it is
                        // applied at once, before any other stat is rolled.
                        float Changerelax_other = (TrueRandom.GetRanom(10) + 1) / 10f;
                        RelaxChange_OnLyShiJia(ShijiaIndex, Father_Index_Random, Changerelax_other);
                    }
                }
                int Skill_Type = 0;
                string Random_name = RandName.GetXing_Name("0");
                // Spouse age is the member's age (field 3) moved by GetRanom(7) - 3, e.g. age 24
                // with a roll of 5 gives 26.
                int Fuqin_Age_Random = int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][3]) + TrueRandom.GetRanom(7) - 3;
                int baobao_tesePer = 0;
                int baobao_teseNum = 0;
                // A 30% roll grants one boosted skill: tesePer picks which of the four (1 to 4)
                // and teseNum sets its strength.
                if (TrueRandom.GetRanom(100) < 30)
                {
                    baobao_tesePer = TrueRandom.GetRanom(4) + 1;
                    baobao_teseNum = TrueRandom.GetRanom(50) + 1;
                }
                List<float> SkillAdd = new List<float>();
                SkillAdd.Add(1f);
                SkillAdd.Add(1f);
                SkillAdd.Add(1f);
                SkillAdd.Add(1f);
                // The boosted skill's growth multiplier becomes 1 + teseNum / 70, e.g. teseNum 35
                // gives 1.5; the other three stay at 1.
                if (baobao_tesePer == 1)
                {
                    SkillAdd[0] = 1f + (float)baobao_teseNum / 70f;
                }
                else if (baobao_tesePer == 2)
                {
                    SkillAdd[1] = 1f + (float)baobao_teseNum / 70f;
                }
                else if (baobao_tesePer == 3)
                {
                    SkillAdd[2] = 1f + (float)baobao_teseNum / 70f;
                }
                else if (baobao_tesePer == 4)
                {
                    SkillAdd[3] = 1f + (float)baobao_teseNum / 70f;
                }
                // Per-year growth rates for the four skills; the fourth has a much wider random
                // spread than the first three.
                List<float> Skill_yuanshengPer = new List<float>();
                Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(5) / 100f + 0.02f);
                Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(3) / 100f + 0.01f);
                Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(3) / 100f + 0.01f);
                Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(50) / 100f + 0.02f);
                // Strength is rolled from 40 upward with a 10% chance of an extra bonus, and is
                // later forced above the age.
                int member_strength = TrueRandom.GetRanom(30) + 40;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    member_strength += TrueRandom.GetRanom(30);
                }
                // caiyi starts with a penalty of 30 - age for spouses aged 30 or more, e.g. age 34
                // gives -4; the penalty survives only when strength is pushed to age + 1, since
                // the other branch overwrites caiyi.
                int member_caiyi = 0;
                if (Fuqin_Age_Random >= 30)
                {
                    member_caiyi += 30 - Fuqin_Age_Random;
                }
                // Strength must exceed age; when it does not, it is set to age + 1 and caiyi keeps
                // its age penalty.
                if (member_strength <= Fuqin_Age_Random)
                {
                    member_strength = Fuqin_Age_Random + 1;
                }
                else
                {
                    // Ages of 1 or less skip the age-scaled part of the caiyi roll, so GetRanom is
                    // never called with such an age here.
                    if (Fuqin_Age_Random <= 1)
                    {
                        member_caiyi = TrueRandom.GetRanom(15) + 1;
                    }
                    else
                    {
                        member_caiyi = TrueRandom.GetRanom(15) + TrueRandom.GetRanom(Fuqin_Age_Random) + 1;
                    }
                }
                // An independent 10% bonus is added on top of whatever caiyi value the branches
                // above left.
                if (TrueRandom.GetRanom(100) < 10)
                {
                    member_caiyi += TrueRandom.GetRanom(55);
                }
                // Each skill value is rate * age * 12 * multiplier * (roll + 60) / 100, e.g. 0.04
                // * 20 * 12 * 1 * 0.8 = 7.68.
                List<float> Skill_New = new List<float>();
                Skill_New.Add(Skill_yuanshengPer[0] * (float)Fuqin_Age_Random * 12f * SkillAdd[0] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f));
                Skill_New.Add(Skill_yuanshengPer[1] * (float)Fuqin_Age_Random * 12f * SkillAdd[1] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f));
                Skill_New.Add(Skill_yuanshengPer[2] * (float)Fuqin_Age_Random * 12f * SkillAdd[2] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f));
                Skill_New.Add(Skill_yuanshengPer[3] * (float)Fuqin_Age_Random * 12f * SkillAdd[3] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f));
                // The boosted skill drops its rolled value for a fixed-rate formula, e.g. age 20
                // and teseNum 35 give 0.06 * 20 * 12 * 1.5 + 35 * 0.4 = 21.6 + 14 = 35.6.
                if (baobao_tesePer > 0)
                {
                    Skill_New[baobao_tesePer - 1] = 0.06f * (float)Fuqin_Age_Random * 12f * SkillAdd[baobao_tesePer - 1] + (float)baobao_teseNum * 0.4f;
                }
                // Only the first skill found above 100 is capped: the else-if chain stops after
                // one assignment, so a later skill over 100 keeps its value.
                if (Skill_New[0] > 100f)
                {
                    Skill_New[0] = 100f;
                }
                else if (Skill_New[1] > 100f)
                {
                    Skill_New[1] = 100f;
                }
                else if (Skill_New[2] > 100f)
                {
                    Skill_New[2] = 100f;
                }
                else if (Skill_New[3] > 100f)
                {
                    Skill_New[3] = 100f;
                }
                // With an origin clan, name, trait, rates, strength and caiyi are rolled again
                // from that clan's data and replace the generic values above.
                if (Father_Index_Random != -100)
                {
                    // The name comes from the origin clan instead of the generic surname pool.
                    Random_name = RandName.GetMemberNameShijia(Sex.ToString(), Father_Index_Random, -1);
                    // Columns 1 to 4 of the clan type's AllShijiaTeSeData row are percent chances
                    // for each skill in order. The first success sets the trait, with teseNum
                    // equal to GetRanom of that same percentage plus one. If none succeeds, the
                    // trait from the earlier 30% roll stays.
                    for (int i = 1; i < 5; i++)
                    {
                        if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[Father_Index_Random][6])][i]))
                        {
                            baobao_tesePer = i;
                            baobao_teseNum = TrueRandom.GetRanom(int.Parse(Mainload.AllShijiaTeSeData[int.Parse(Mainload.ShiJia_Now[Father_Index_Random][6])][i])) + 1;
                            // A 15% roll raises teseNum by a random part of the gap to 100 plus
                            // one, e.g. 20 with a roll of 40 gives 61.
                            if (TrueRandom.GetRanom(100) < 15)
                            {
                                baobao_teseNum += TrueRandom.GetRanom(100 - baobao_teseNum) + 1;
                                break;
                            }
                            break;
                        }
                    }
                    // A further 20% roll replaces any clan trait with a generic one.
                    if (TrueRandom.GetRanom(100) < 20)
                    {
                        baobao_tesePer = TrueRandom.GetRanom(4) + 1;
                        baobao_teseNum = TrueRandom.GetRanom(50) + 1;
                    }
                    // SkillAdd is not reset here, so a multiplier set by the earlier generic trait
                    // stays on its skill alongside the new one.
                    if (baobao_tesePer == 1)
                    {
                        SkillAdd[0] = 1f + (float)baobao_teseNum / 70f;
                    }
                    else if (baobao_tesePer == 2)
                    {
                        SkillAdd[1] = 1f + (float)baobao_teseNum / 70f;
                    }
                    else if (baobao_tesePer == 3)
                    {
                        SkillAdd[2] = 1f + (float)baobao_teseNum / 70f;
                    }
                    else if (baobao_tesePer == 4)
                    {
                        SkillAdd[3] = 1f + (float)baobao_teseNum / 70f;
                    }
                    // Clan-origin spouses use a flat 0.06 rate for all four skills instead of the
                    // random rates.
                    Skill_yuanshengPer = new List<float>();
                    Skill_yuanshengPer.Add(0.06f);
                    Skill_yuanshengPer.Add(0.06f);
                    Skill_yuanshengPer.Add(0.06f);
                    Skill_yuanshengPer.Add(0.06f);
                    // Strength is rolled again with a 15% bonus chance and again forced above age;
                    // caiyi gets no age penalty on this path.
                    member_strength = TrueRandom.GetRanom(30) + 40;
                    if (TrueRandom.GetRanom(100) < 15)
                    {
                        member_strength += TrueRandom.GetRanom(30);
                    }
                    if (member_strength <= Fuqin_Age_Random)
                    {
                        member_strength = Fuqin_Age_Random + 1;
                    }
                    // Column 6 of the origin clan's ShiJia_Now row selects the row in
                    // AllShijiaTeSeData, and column 0 of that row is the percent chance of the
                    // caiyi boost.
                    int shijia_yuan_type = int.Parse(Mainload.ShiJia_Now[Father_Index_Random][6]);
                    member_caiyi = TrueRandom.GetRanom(30) + 10;
                    if (TrueRandom.GetRanom(100) < int.Parse(Mainload.AllShijiaTeSeData[shijia_yuan_type][0]))
                    {
                        // The boost adds a random part of the gap to 100 plus one, e.g. caiyi 25
                        // with a roll of 50 becomes 76.
                        member_caiyi += TrueRandom.GetRanom(100 - member_caiyi) + 1;
                    }
                    // Skills are recomputed with the new rates and multipliers, using the same
                    // trait override and single cap as the generic path.
                    Skill_New[0] = Skill_yuanshengPer[0] * (float)Fuqin_Age_Random * 12f * SkillAdd[0] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f);
                    Skill_New[1] = Skill_yuanshengPer[1] * (float)Fuqin_Age_Random * 12f * SkillAdd[1] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f);
                    Skill_New[2] = Skill_yuanshengPer[2] * (float)Fuqin_Age_Random * 12f * SkillAdd[2] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f);
                    Skill_New[3] = Skill_yuanshengPer[3] * (float)Fuqin_Age_Random * 12f * SkillAdd[3] * ((float)(TrueRandom.GetRanom(40) + 60) / 100f);
                    if (baobao_tesePer > 0)
                    {
                        Skill_New[baobao_tesePer - 1] = 0.06f * (float)Fuqin_Age_Random * 12f * SkillAdd[baobao_tesePer - 1] + (float)baobao_teseNum * 0.4f;
                    }
                    if (Skill_New[0] > 100f)
                    {
                        Skill_New[0] = 100f;
                    }
                    else if (Skill_New[1] > 100f)
                    {
                        Skill_New[1] = 100f;
                    }
                    else if (Skill_New[2] > 100f)
                    {
                        Skill_New[2] = 100f;
                    }
                    else if (Skill_New[3] > 100f)
                    {
                        Skill_New[3] = 100f;
                    }
                }
                // mianxing gets a small base roll plus one, with a 10% chance of an extra bonus.
                int member_mianxing = TrueRandom.GetRanom(5) + 1;
                if (TrueRandom.GetRanom(100) < 10)
                {
                    member_mianxing += TrueRandom.GetRanom(6);
                }
                // Drawing from Count - 1 and adding 1 keeps entry 0 of Text_PinXing out of the
                // draw.
                string New_pinxing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
                // The member's own ID (field 0) goes into the new record's packed field as
                // sub-field 9.
                string New_mother_ID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
                string New_isCommon = "0";
                // New_isCommon is "1" when the member's status (field 21) is already 1 or 3, the
                // same statuses that below only raise the counter in field 28.
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3")
                {
                    New_isCommon = "1";
                }
                int Member_xingqu = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
                int Member_skillHuaiyunLook = TrueRandom.GetRanom(60) + 40;
                string nvxing_Huaimei = "0";
                string nvxing_HuaimeiSkill = "0";
                string nvxing_Guajing = "0";
                // A 10% roll gives the record a skill index from AllMemberSkilldata with entry 0
                // excluded, plus a Guajing value above 0 that has a further 20% bonus; otherwise
                // both stay "0".
                if (TrueRandom.GetRanom(100) < 10)
                {
                    nvxing_HuaimeiSkill = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
                    nvxing_Guajing = (TrueRandom.GetRanom(5) + 1).ToString();
                    if (TrueRandom.GetRanom(100) < 20)
                    {
                        nvxing_Guajing = (int.Parse(nvxing_Guajing) + TrueRandom.GetRanom(6)).ToString();
                    }
                }
                // Remaining points combine a base from caiyi and teseNum with an amount derived
                // from the total of the four skills.
                float NewMember_remainPiont = ShengYuInitGet(member_caiyi, baobao_teseNum);
                NewMember_remainPiont += AutoAddShengYu(Skill_New[0] + Skill_New[1] + Skill_New[2] + Skill_New[3]);
                string hunyin_kind = "0";
                string hun_ling = "100";
                // baobaoMoney is age scaled by (roll + 50) / 100 and rounded, e.g. age 20 with a
                // roll of 30 gives 16.
                string newMember_baobaoMoney = Mathf.RoundToInt((float)Fuqin_Age_Random * (float)(TrueRandom.GetRanom(70) + 50) / 100f).ToString();
                bool isRelax = false;
                // isRelax is true when any '|' entry of field 29 has "0" or "1" before its '@'; it
                // feeds MemberQu_Relaxinit.
                string[] re_old = Mainload.Member_other[ShijiaIndex][MemberIndex][29].Split(new char[1] { '|' });
                for (int j = 0; j < re_old.Length; j++)
                {
                    if (re_old[j].Split(new char[1] { '@' })[0] == "0" || re_old[j].Split(new char[1] { '@' })[0] == "1")
                    {
                        isRelax = true;
                        break;
                    }
                }
                // The relation string is built from the member's fields 4 to 7, field 19 and
                // packed sub-field 8, plus the spouse's new skills, caiyi and pinxing; it becomes
                // field 20 of the new record.
                string New_relax = MemberQu_Relaxinit(isRelax, Mainload.Member_other[ShijiaIndex][MemberIndex][4], Mainload.Member_other[ShijiaIndex][MemberIndex][5], Mainload.Member_other[ShijiaIndex][MemberIndex][6], Mainload.Member_other[ShijiaIndex][MemberIndex][7], Mainload.Member_other[ShijiaIndex][MemberIndex][19], Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[1] { '|' })[8], Skill_New[0].ToString(), Skill_New[1].ToString(), Skill_New[2].ToString(), Skill_New[3].ToString(), member_caiyi.ToString(), New_pinxing, 0, 1);
                // New_NvxingDate is the same list object as Member_Other_qu[ShijiaIndex], so
                // adding to it updates the shared table.
                List<List<string>> New_NvxingDate = Mainload.Member_Other_qu[ShijiaIndex];
                // The record has 25 fields in fixed order: 0 ID, 1 LiHui ID, 2 packed sub-fields,
                // 3 age, 4-7 skills, 8 look, 10 remaining points, 15 caiyi, 17 baobaoMoney, 19
                // Guajing, 20 relation string, 22 isCommon. Field 20 is read back by position in
                // the ShowID 1 path, so the order must not change.
                List<string> New_member = new List<string>();
                New_member.Add((Random_memberID));
                New_member.Add((Random_memberLIHui));
                // Packed sub-fields in order: name, origin clan index (-100 for none), trait
                // skill, trait strength, Skill_Type, strength, HuaimeiSkill, mianxing, pinxing,
                // New_mother_ID, interest index, and a trailing "null".
                New_member.Add(Random_name + "|" + Father_Index_Random.ToString() + "|" + baobao_tesePer.ToString() + "|" + baobao_teseNum.ToString() + "|" + Skill_Type.ToString() + "|" + member_strength.ToString() + "|" + nvxing_HuaimeiSkill + "|" + member_mianxing.ToString() + "|" + New_pinxing + "|" + New_mother_ID + "|" + Member_xingqu.ToString() + "|" + "null");
                New_member.Add(Fuqin_Age_Random.ToString());
                New_member.Add(Skill_New[0].ToString());
                New_member.Add(Skill_New[1].ToString());
                New_member.Add(Skill_New[2].ToString());
                New_member.Add(Skill_New[3].ToString());
                New_member.Add(Member_skillHuaiyunLook.ToString());
                New_member.Add(nvxing_Huaimei);
                New_member.Add(NewMember_remainPiont.ToString());
                New_member.Add(hunyin_kind);
                New_member.Add("0");
                New_member.Add("-1");
                New_member.Add("null");
                New_member.Add(member_caiyi.ToString());
                New_member.Add(hun_ling);
                New_member.Add(newMember_baobaoMoney);
                New_member.Add("0|0|0|0|0|0|0");
                New_member.Add(nvxing_Guajing);
                New_member.Add(New_relax);
                New_member.Add("null");
                New_member.Add(New_isCommon);
                New_member.Add("null");
                New_member.Add("null");
                New_NvxingDate.Add(New_member);
                // Status update after the record is added: 1 or 3 increments counter field 28, 0
                // becomes 1, and every other value becomes 3.
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3")
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][28] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][28]) + 1).ToString();
                }
                else if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "0")
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][21] = "1";
                }
                else
                {
                    Mainload.Member_other[ShijiaIndex][MemberIndex][21] = "3";
                }
                // This must run after the Add, since Count - 1 is taken as the index of the new
                // record.
                AddMemberStory(3, ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex].Count - 1, "-1", "null", "null");
                // One or two children: GetRanom(2) + 1, e.g. a roll of 1 gives two.
                int baobaoNumRan = TrueRandom.GetRanom(2) + 1;
                for (int baobaoNum = 0; baobaoNum < baobaoNumRan; baobaoNum++)
                {
                    // Each child's age is the member's age minus OldFenjie[1] and a random offset,
                    // and each later child is younger by a further random step; e.g. the second
                    // child (baobaoNum 1) with age 40 and rolls 3 and 2 gets 40 - (OldFenjie[1] +
                    // 3) - 3.
                    int ranFuAge = int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][3]) - (Mainload.OldFenjie[1] + TrueRandom.GetRanom(8)) - baobaoNum * (TrueRandom.GetRanom(4) + 1);
                    // Children whose computed age is not positive are skipped, so a young member
                    // may get none even after the roll.
                    if (ranFuAge > 0)
                    {
                        // The member's ID and the new spouse's ID are passed along with the
                        // isOldNewShijia flag.
                        New_MemberOther(ShijiaIndex, ranFuAge, Mainload.Member_other[ShijiaIndex][MemberIndex][0], Random_memberID, "0", isOldNewShijia);
                    }
                }
                return;
            }
        }
        else
        {
            if (ShowID == 1)
            {
                // ShowID 1 path: a clan index is drawn as the candidate origin for the partner.
                int New_husband = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                bool Was0_caoxi = false;
                bool Same = true;
                // Drawing the member's own clan leaves Same true, which forces the local spouse
                // path.
                if (New_husband != ShijiaIndex)
                {
                    Same = false;
                    // Field 8 of the clan row lists '|'-separated "clanIndex@value" relation
                    // entries, or holds "null" when there are none.
                    if (Mainload.ShiJia_Now[ShijiaIndex][8] != "null")
                    {
                        string[] Old_caoxi = Mainload.ShiJia_Now[ShijiaIndex][8].Split(new char[1] { '|' });
                        for (int i = 0; i < Old_caoxi.Length; i++)
                        {
                            if (New_husband.ToString() == Old_caoxi[i].Split(new char[1] { '@' })[0])
                            {
                                // E.g. an entry "3@-0.5" for drawn clan 3 sets Was0_caoxi, while a
                                // value of 0 or more leaves it false; only the first matching
                                // entry is checked.
                                if (float.Parse(Old_caoxi[i].Split(new char[1] { '@' })[1]) >= 0)
                                {
                                    break;
                                }
                                Was0_caoxi = true;
                                break;
                            }
                        }
                    }
                }
                int Father_Index_Random = -100;
                // A 60% roll chooses the other clan, unless its relation value is negative or it
                // is the member's own clan.
                if (TrueRandom.GetRanom(100) < 60 && !Was0_caoxi && !Same)
                {
                    Father_Index_Random = New_husband;
                }

                // No clan match: a spouse is rolled locally as on the ShowID 0 path, but with
                // different odds and no children, and -100 is written into sub-field 1.
                if (Father_Index_Random == -100)
                {
                    {
                        // The ID is generated and the counter advanced on one line, as on the
                        // ShowID 0 path.
                        string Random_memberID = "M" + Mainload.IdIndex[0].ToString(); Mainload.IdIndex[0]++;
                        string Random_memberLIHui = Create_LiHuiID(0);
                        int Skill_Type = 0;
                        string Random_name = RandName.GetXing_Name("0");
                        int Fuqin_Age_Random = int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][3]) + TrueRandom.GetRanom(7) - 3;

                        int baobao_tesePer = 0;
                        int baobao_teseNum = 0;
                        // The trait chance here is 10% and its multiplier divides by 100 instead
                        // of 70, e.g. teseNum 35 gives 1.35; no fixed-rate override follows.
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            baobao_tesePer = TrueRandom.GetRanom(4) + 1;
                            baobao_teseNum = TrueRandom.GetRanom(50) + 1;
                        }
                        List<float> SkillAdd = new List<float>();
                        SkillAdd.Add(1f);
                        SkillAdd.Add(1f);
                        SkillAdd.Add(1f);
                        SkillAdd.Add(1f);
                        if (baobao_tesePer == 1)
                        {
                            SkillAdd[0] = 1f + (float)baobao_teseNum / 100f;
                        }
                        else if (baobao_tesePer == 2)
                        {
                            SkillAdd[1] = 1f + (float)baobao_teseNum / 100f;
                        }
                        else if (baobao_tesePer == 3)
                        {
                            SkillAdd[2] = 1f + (float)baobao_teseNum / 100f;
                        }
                        else if (baobao_tesePer == 4)
                        {
                            SkillAdd[3] = 1f + (float)baobao_teseNum / 100f;
                        }
                        List<float> Skill_yuanshengPer = new List<float>();
                        Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(5) / 100f + 0.02f);
                        Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(3) / 100f + 0.01f);
                        Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(3) / 100f + 0.01f);
                        Skill_yuanshengPer.Add((float)TrueRandom.GetRanom(50) / 100f + 0.02f);

                        // Strength and caiyi are both rolled from 40 with a 10% bonus, and neither
                        // is compared with age on this path.
                        int member_strength = TrueRandom.GetRanom(20) + 40;
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            member_strength += TrueRandom.GetRanom(40);
                        }
                        int member_caiyi = TrueRandom.GetRanom(20) + 40;
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            member_caiyi += TrueRandom.GetRanom(40);
                        }
                        List<float> Skill_New = new List<float>();
                        // The random factor here is (roll + 90) / 100, narrower than on the ShowID
                        // 0 path; the cap below again stops at the first skill over 100.
                        Skill_New.Add(Skill_yuanshengPer[0] * (float)Fuqin_Age_Random * 12f * SkillAdd[0] * ((float)(TrueRandom.GetRanom(20) + 90) / 100f));
                        Skill_New.Add(Skill_yuanshengPer[1] * (float)Fuqin_Age_Random * 12f * SkillAdd[1] * ((float)(TrueRandom.GetRanom(20) + 90) / 100f));
                        Skill_New.Add(Skill_yuanshengPer[2] * (float)Fuqin_Age_Random * 12f * SkillAdd[2] * ((float)(TrueRandom.GetRanom(20) + 90) / 100f));
                        Skill_New.Add(Skill_yuanshengPer[3] * (float)Fuqin_Age_Random * 12f * SkillAdd[3] * ((float)(TrueRandom.GetRanom(20) + 90) / 100f));

                        if (Skill_New[0] > 100f)
                        {
                            Skill_New[0] = 100f;
                        }
                        else if (Skill_New[1] > 100f)
                        {
                            Skill_New[1] = 100f;
                        }
                        else if (Skill_New[2] > 100f)
                        {
                            Skill_New[2] = 100f;
                        }
                        else if (Skill_New[3] > 100f)
                        {
                            Skill_New[3] = 100f;
                        }
                        int member_mianxing = TrueRandom.GetRanom(5) + 1;
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            member_mianxing += TrueRandom.GetRanom(6);
                        }
                        string New_pinxing = (TrueRandom.GetRanom(AllText.Text_PinXing.Count - 1) + 1).ToString();
                        string New_mother_ID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
                        string New_isCommon = "0";
                        if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3")
                        {
                            New_isCommon = "1";
                        }
                        int Member_xingqu = TrueRandom.GetRanom(Mainload.AllLikeData.Count);
                        int Member_skillHuaiyunLook = TrueRandom.GetRanom(60) + 40;
                        string nvxing_Huaimei = "0";
                        string nvxing_HuaimeiSkill = "0";
                        string nvxing_Guajing = "0";
                        if (TrueRandom.GetRanom(100) < 10)
                        {
                            nvxing_HuaimeiSkill = (TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count - 1) + 1).ToString();
                            nvxing_Guajing = (TrueRandom.GetRanom(5) + 1).ToString();
                            if (TrueRandom.GetRanom(100) < 20)
                            {
                                nvxing_Guajing = (int.Parse(nvxing_Guajing) + TrueRandom.GetRanom(6)).ToString();
                            }
                        }
                        float NewMember_remainPiont = ShengYuInitGet(member_caiyi, baobao_teseNum);
                        NewMember_remainPiont += AutoAddShengYu(Skill_New[0] + Skill_New[1] + Skill_New[2] + Skill_New[3]);
                        string hunyin_kind = "0";
                        string hun_ling = "100";
                        // baobaoMoney uses (roll + 80) / 100 here, e.g. age 20 with a roll of 10
                        // gives 18.
                        string newMember_baobaoMoney = Mathf.RoundToInt((float)Fuqin_Age_Random * ((float)(TrueRandom.GetRanom(40) + 80) / 100f)).ToString();
                        bool isRelax = false;
                        string[] re_old = Mainload.Member_other[ShijiaIndex][MemberIndex][29].Split(new char[1] { '|' });
                        for (int j = 0; j < re_old.Length; j++)
                        {
                            if (re_old[j].Split(new char[1] { '@' })[0] == "0" || re_old[j].Split(new char[1] { '@' })[0] == "1")
                            {
                                isRelax = true;
                                break;
                            }
                        }
                        string New_relax = MemberQu_Relaxinit(isRelax, Mainload.Member_other[ShijiaIndex][MemberIndex][4], Mainload.Member_other[ShijiaIndex][MemberIndex][5], Mainload.Member_other[ShijiaIndex][MemberIndex][6], Mainload.Member_other[ShijiaIndex][MemberIndex][7], Mainload.Member_other[ShijiaIndex][MemberIndex][19], Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[1] { '|' })[8], Skill_New[0].ToString(), Skill_New[1].ToString(), Skill_New[2].ToString(), Skill_New[3].ToString(), member_caiyi.ToString(), New_pinxing, 0, 1);
                        List<List<string>> New_NvxingDate = Mainload.Member_Other_qu[ShijiaIndex];
                        List<string> New_member = new List<string>();
                        New_member.Add((Random_memberID));
                        New_member.Add((Random_memberLIHui));
                        New_member.Add(Random_name + "|" + Father_Index_Random.ToString() + "|" + baobao_tesePer.ToString() + "|" + baobao_teseNum.ToString() + "|" + Skill_Type.ToString() + "|" + member_strength.ToString() + "|" + nvxing_HuaimeiSkill + "|" + member_mianxing.ToString() + "|" + New_pinxing + "|" + New_mother_ID + "|" + Member_xingqu.ToString() + "|" + "null");
                        New_member.Add(Fuqin_Age_Random.ToString());
                        New_member.Add(Skill_New[0].ToString());
                        New_member.Add(Skill_New[1].ToString());
                        New_member.Add(Skill_New[2].ToString());
                        New_member.Add(Skill_New[3].ToString());
                        New_member.Add(Member_skillHuaiyunLook.ToString());
                        New_member.Add(nvxing_Huaimei);
                        New_member.Add(NewMember_remainPiont.ToString());
                        New_member.Add(hunyin_kind);
                        New_member.Add("0");
                        New_member.Add("-1");
                        New_member.Add("null");
                        New_member.Add(member_caiyi.ToString());
                        New_member.Add(hun_ling);
                        New_member.Add(newMember_baobaoMoney);
                        New_member.Add("0|0|0|0|0|0|0");
                        New_member.Add(nvxing_Guajing);
                        New_member.Add(New_relax);
                        New_member.Add("null");
                        New_member.Add(New_isCommon);
                        New_member.Add("null");
                        New_member.Add("null");
                        New_NvxingDate.Add(New_member);
                        // AddMemberStory runs before the status update here, still right after the
                        // Add, so Count - 1 is the new record.
                        AddMemberStory(3, ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex].Count - 1, "-1", "null", "null");
                        // Each status match returns: 1 or 3 increments field 28, 0 becomes 1, and
                        // 2, 4, 5 or 6 become 3; any other value is left unchanged.
                        if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3")
                        {
                            Mainload.Member_other[ShijiaIndex][MemberIndex][28] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][28]) + 1).ToString();
                            return;
                        }
                        if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "0")
                        {
                            Mainload.Member_other[ShijiaIndex][MemberIndex][21] = "1";
                            return;
                        }
                        if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "2" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "4" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "5" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "6")
                        {
                            Mainload.Member_other[ShijiaIndex][MemberIndex][21] = "3";
                            return;
                        }
                    }
                }
                else
                {
                    // Candidate partners in the chosen clan fall into three pools: zhi_0 (status
                    // 0), xiangqin_1 (status 2, 4, 5 or 6), and yijia_2, a random subset of both.
                    List<int> zhi_0 = new List<int>();
                    List<int> yijia_2 = new List<int>();
                    List<int> xiangqin_1 = new List<int>();
                    // Starting at a random offset and stepping by 3 visits about a third of the
                    // clan, e.g. start 1 checks members 1, 4, 7 and so on.
                    for (int i = TrueRandom.GetRanom(3); i < Mainload.Member_other[Father_Index_Random].Count; i += 3)
                    {
                        int ageMem = int.Parse(Mainload.Member_other[Father_Index_Random][i][3]);
                        int small_dao = Mainload.OldFenjie[1];
                        int big_dao = 35;
                        // A candidate needs an age from OldFenjie[1] up to but not including 35,
                        // packed sub-field 4 equal to "0", field 16 equal to "0", and a first '@'
                        // part of field 9's first entry other than "5".
                        if (ageMem >= small_dao && ageMem < big_dao && Mainload.Member_other[Father_Index_Random][i][2].Split(new char[1] { '|' })[4] == "0" && Mainload.Member_other[Father_Index_Random][i][16] == "0" && Mainload.Member_other[Father_Index_Random][i][9].Split(new char[1] { '|' })[0].Split(new char[1] { '@' })[0] != "5")
                        {
                            string s_00 = Mainload.Member_other[Father_Index_Random][i][21];
                            // Status 0 members join zhi_0 and, at 10%, yijia_2; status 2, 4, 5 or
                            // 6 join xiangqin_1 and, at 50%, yijia_2; other statuses are left out.
                            if (s_00 == "0")
                            {
                                zhi_0.Add(i);
                                if (TrueRandom.GetRanom(100) < 10)
                                {
                                    yijia_2.Add(i);
                                }
                            }
                            else
                            {
                                if (s_00 == "2" || s_00 == "4" || s_00 == "5" || s_00 == "6")
                                {
                                    xiangqin_1.Add(i);
                                    if (TrueRandom.GetRanom(100) < 50)
                                    {
                                        yijia_2.Add(i);
                                    }
                                }
                            }
                        }
                    }
                    int MemWifeIndex = -1;
                    // Members already at status 1 or 3 draw only from yijia_2; others prefer zhi_0
                    // and fall back to xiangqin_1. An empty pool leaves MemWifeIndex at -1, and
                    // then nothing happens.
                    if (Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "1" || Mainload.Member_other[ShijiaIndex][MemberIndex][21] == "3")
                    {
                        if (yijia_2.Count > 0)
                        {
                            MemWifeIndex = yijia_2[TrueRandom.GetRanom(yijia_2.Count)];
                        }
                    }
                    else
                    {
                        if (zhi_0.Count > 0)
                        {
                            MemWifeIndex = zhi_0[TrueRandom.GetRanom(zhi_0.Count)];
                        }
                        else
                        {
                            if (xiangqin_1.Count > 0)
                            {
                                MemWifeIndex = xiangqin_1[TrueRandom.GetRanom(xiangqin_1.Count)];
                            }
                        }
                    }
                    if (MemWifeIndex >= 0)
                    {
                        // Row 382 of Text_JiaoHuJinDu is a template whose column is chosen by
                        // SetData[4]; @ and $ become the member's clan and name, ^ and ~ the
                        // partner's clan and name.
                        string tip = AllText.Text_JiaoHuJinDu[382][Mainload.SetData[4]];
                        tip = tip.Replace("@", GetShijiaName(ShijiaIndex, false));
                        tip = tip.Replace("$", Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[1] { '|' })[0]);
                        tip = tip.Replace("^", GetShijiaName(Father_Index_Random, false));
                        tip = tip.Replace("~", Mainload.Member_other[Father_Index_Random][MemWifeIndex][2].Split(new char[1] { '|' })[0]);
                        // The tip entry appended to Mainload.Event_Tip holds type "2", a payload
                        // "clan@0@memberIndex@memberID|partnerClan@partnerID", the text, and "0".
                        List<List<string>> tiplist_call = Mainload.Event_Tip;
                        List<string> list_test_00 = new List<string>();
                        list_test_00.Add("2");
                        list_test_00.Add(ShijiaIndex.ToString() + "@0@" + MemberIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberIndex][0] + "|" + Father_Index_Random.ToString() + "@" + Mainload.Member_other[Father_Index_Random][MemWifeIndex][0]);
                        list_test_00.Add(tip);
                        list_test_00.Add("0");
                        tiplist_call.Add(list_test_00);
                        // MemberMarry_act performs the match itself; the relation change after it
                        // reads the last record in Member_Other_qu[ShijiaIndex], so it must come
                        // after this call.
                        MemberMarry_act(ShijiaIndex, MemberIndex, Father_Index_Random, MemWifeIndex, 0, "null", 0, false);
                        // The first '|' part of that record's field 20 is converted by
                        // ShijiaRelaxAdd_ForRelaxFuqi into the amount passed to
                        // RelaxChange_OnLyShiJia for the two clans.
                        float ChangeRelax = ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][Mainload.Member_Other_qu[ShijiaIndex].Count - 1][20].Split(new char[1] { '|' })[0]));
                        RelaxChange_OnLyShiJia(ShijiaIndex, Father_Index_Random, ChangeRelax);
                    }
                }
            }
        }
    }
}
