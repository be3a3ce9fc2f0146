/*
 * Static formula helpers on the partial FormulaData class read and rewrite string rows held in
 * Mainload's shared lists, parsing pipe- and at-separated fields on each use and writing them back
 * as text. SchoolJieTiMenke and SchoolDataAdd scale MenKe_Now columns by TeacherAddData into
 * member field 32 or into a four-slot bonus list. KeJu_Result turns a member's stat plus a luck
 * roll into a grade from All_KeJuData, claims a KeJuTop slot, and stores the grade and a reward
 * string. It then feeds reputation into FamilyLvSW or ShijiaOtherLvSW, which level up FamilyData
 * or a ShiJia_Now entry against ShengWangForLv. GetPropForTiQinBei draws a random item window
 * sized by a ShiJia_Now level, and ShijiaOut_Update resets a ShiJia_Now entry and unlinks its
 * relations once it has no members left.
 */
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using RaycastHit = UnityEngine.RaycastHit;
using Random = UnityEngine.Random;
using DG.Tweening;

public partial class FormulaData : MonoBehaviour
{
    //师承加成
    public static void SchoolJieTiMenke(int Menkeindex, int SchoolClass)
    {
        // The school key is the second pipe part of column 9 of the chosen MenKe_Now row; only
        // members whose field 3 has this key as its third pipe part are changed.
        string schoolName = Mainload.MenKe_Now[Menkeindex][9].Split('|')[1];
        // SchoolClass picks which parts of field 32 grow: 0 adds columns 4, 6 and 7 to parts 2, 4
        // and 5, and 1 adds column 5 to part 3; any other value changes nothing.
        if (SchoolClass == 0)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Members whose field 6 is at or above OldFenjie[1] are skipped, and field 32 must
                // hold at least six pipe parts or the indexing below throws.
                if (int.Parse(Mainload.Member_now[i][6]) < Mainload.OldFenjie[1] && Mainload.Member_now[i][3].Split('|')[2] == schoolName)
                {
                    // Each bonus is the MenKe_Now column divided by TeacherAddData in float, e.g.
                    // column 4 = "30" with TeacherAddData 10 adds 3 to part 2.
                    float butongVal = float.Parse(Mainload.Member_now[i][32].Split('|')[2]) +
                                      float.Parse(Mainload.MenKe_Now[Menkeindex][4]) / Mainload.TeacherAddData;
                    // Part 3 is copied as text, so its stored form is kept exactly in this branch.
                    string daoValue = Mainload.Member_now[i][32].Split('|')[3];
                    float nanValue = float.Parse(Mainload.Member_now[i][32].Split('|')[4]) +
                                     float.Parse(Mainload.MenKe_Now[Menkeindex][6]) / Mainload.TeacherAddData;
                    float feiValue = float.Parse(Mainload.Member_now[i][32].Split('|')[5]) +
                                     float.Parse(Mainload.MenKe_Now[Menkeindex][7]) / Mainload.TeacherAddData;
                    // Field 32 is rebuilt from parts 0 and 1 plus the four values, so any parts
                    // after index 5 are dropped.
                    Mainload.Member_now[i][32] = Mainload.Member_now[i][32].Split('|')[0] + "|" +
                                                 Mainload.Member_now[i][32].Split('|')[1] + "|" +
                                                 butongVal.ToString() + "|" + daoValue + "|" + nanValue.ToString() +
                                                 "|" + feiValue.ToString();
                }
            }
        }
        else if (SchoolClass == 1)
        {
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (int.Parse(Mainload.Member_now[i][6]) < Mainload.OldFenjie[1] && Mainload.Member_now[i][3].Split('|')[2] == schoolName)
                {
                    // Mirror of the branch above: only part 3 is recomputed and the other three
                    // parts are copied as text.
                    string butongVal = Mainload.Member_now[i][32].Split('|')[2];
                    float daoValue = float.Parse(Mainload.Member_now[i][32].Split('|')[3]) +
                                      float.Parse(Mainload.MenKe_Now[Menkeindex][5]) / Mainload.TeacherAddData;
                    string nanValue = Mainload.Member_now[i][32].Split('|')[4];
                    string feiValue = Mainload.Member_now[i][32].Split('|')[5];
                    // Same six-part rebuild as in the SchoolClass 0 branch.
                    Mainload.Member_now[i][32] = Mainload.Member_now[i][32].Split('|')[0] + "|" +
                                                 Mainload.Member_now[i][32].Split('|')[1] + "|" +
                                                 butongVal + "|" + daoValue.ToString() + "|" + nanValue +
                                                 "|" + feiValue;
                }
            }
        }
    }



    /// <summary>
    /// 获取宗门数值输出
    /// </summary>
    public static List<float> SchoolDataAdd(int IndexB, string SchoolID)
    {
        // Four zeroed slots are the result, so an unknown SchoolID returns all zeros.
        List<float> items = new List<float>();
        items.Add(0);
        items.Add(0);
        items.Add(0);
        items.Add(0);
        //SchoolID==1的情况，是掌门的宗门属性加点处理
        if (SchoolID == "1")
        {
            // For "1", column 0 of the AllSchooldata row picks the slot (it must parse to 0–3) and
            // column 3 replaces that slot's value rather than adding to it; IndexB indexes
            // AllSchooldata here but BuildInto_m in the other two branches.
            items[int.Parse(Mainload.AllSchooldata[IndexB][0])] =
                float.Parse(Mainload.AllSchooldata[IndexB][3]);
        }
        //SchoolID==0的情况，是藏书阁功法的向下传递处理
        else if (SchoolID == "0")
        {
            // For "0", every MenKe_Now row whose column 9 key equals BuildInto_m[IndexB][0] adds
            // to slots 0, 2 and 3, e.g. two matching rows with column 4 values 20 and 40 and
            // TeacherAddData 10 give slot 0 = 6.
            for (int i1 = 0; i1 < Mainload.MenKe_Now.Count; i1++)
            {
                if (Mainload.BuildInto_m[IndexB][0] == Mainload.MenKe_Now[i1][9].Split('|')[1])
                {
                    items[0] = items[0] + float.Parse(Mainload.MenKe_Now[i1][4]) /
                        Mainload.TeacherAddData;
                    // Slot 1 is forced to zero on each match, so this branch never reports it.
                    items[1] = 0;
                    items[2] = items[2] + float.Parse(Mainload.MenKe_Now[i1][6]) /
                        Mainload.TeacherAddData;
                    items[3] = items[3] + float.Parse(Mainload.MenKe_Now[i1][7]) /
                        Mainload.TeacherAddData;
                }
            }
        }
        //SchoolID==2的情况，是建筑物的独立功能处理
        else if (SchoolID == "2")
        {
            // For "2", only slot 1 accumulates column 5 over the matching rows; the other slots
            // are reset to zero on each match.
            for (int i1 = 0; i1 < Mainload.MenKe_Now.Count; i1++)
            {
                if (Mainload.BuildInto_m[IndexB][0] == Mainload.MenKe_Now[i1][9].Split('|')[1])
                {
                    items[0] = 0;
                    items[1] += float.Parse(Mainload.MenKe_Now[i1][5]) /
                        Mainload.TeacherAddData;
                    items[2] = 0;
                    items[3] = 0;
                }
            }
        }

        return items;
    }

    /// <summary>
    /// 根据身份等级计算造化牌位所需钱币
    /// </summary>
    public static int MakePaiWeiCoinsNeed(int shenfenLv)
    {
        // Cost grows linearly with level: level 0 needs 5000 and level 3 needs 20000.
        return (shenfenLv + 1) * 5000;
    }

    /// <summary>
    /// 科举最终战斗值和晋升结果
    /// </summary>
    public static List<string> KeJu_Result(int kejuID, int MemberIndex, int shijiaIndex, bool isInit, bool isBiZhong)
    {
        // The result holds two strings in order: the grade, or "null" when the exam fails, and the
        // reward string, which stays "null" unless a grade is reached and the grade's
        // All_GongMingData column 1 is not "-1".
        List<string> result = new List<string>();
        string Grade = "null";
        string msg = "null";
        float FightValue = 0;
        float Luck = 0;
        int gongmingLv = 0;
        // shijiaIndex -1 reads from Member_now and 0 or more reads from Member_other[shijiaIndex];
        // other values leave FightValue and Luck at zero.
        if (shijiaIndex == -1)
        {
            // Exam ids up to 3 use the first stat column (7 for Member_now, 4 for Member_other)
            // and later ids the second (8 or 5).
            if (kejuID <= 3)
            {
                FightValue = float.Parse(Mainload.Member_now[MemberIndex][7]);
            }
            else
            {
                FightValue = float.Parse(Mainload.Member_now[MemberIndex][8]);
            }

            Luck = float.Parse(Mainload.Member_now[MemberIndex][4].Split('|')[7]);
        }
        else if (shijiaIndex >= 0)
        {
            if (kejuID <= 3)
            {
                FightValue = float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][4]);
            }
            else
            {
                FightValue = float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][5]);
            }

            Luck = float.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][2].Split('|')[7]);
            // gongmingLv is read only for Member_other rows; it stays 0 for Member_now and is only
            // used by the isInit branches below.
            gongmingLv = int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][3]);
        }

        // Luck acts as a percent chance; on success a random bonus bounded by ceil(Luck * 0.3) is
        // added, so Luck 50 gives a bound of 15.
        if (TrueRandom.GetRanom(100) < Luck)
        {
            FightValue += TrueRandom.GetRanom(Mathf.CeilToInt(Luck * 0.3f));
        }

        //根据科举类型来处理结果结算
        int A = Mathf.FloorToInt((float)FightValue / float.Parse(Mainload.All_KeJuData[kejuID][1])) - 1;
        // A is floor(FightValue / column 1) - 1, e.g. 250 against a threshold of 100 gives A = 1;
        // it is then clamped to the last index of the column 2 grade list.
        if (A > Mainload.All_KeJuData[kejuID][2].Split('|').Length - 1)
        {
            A = Mainload.All_KeJuData[kejuID][2].Split('|').Length - 1;
        }

        // KeJuTop is shared across calls: the loop walks from the top slot down to 1 and takes the
        // first free slot not above A, marks it and lowers A to it. E.g. A = 3 with slot 3 taken
        // and slot 2 free gives A = 2. Slot 0 is never claimed, so when no slot fits A drops to
        // the lowest grade.
        if (A >= 0)
        {
            bool isAddBiZhong = false;
            for (int i1 = Mainload.KeJuTop.Count - 1; i1 > 0; i1--)
            {
                if (Mainload.KeJuTop[i1] == 0 && A >= i1)
                {
                    Mainload.KeJuTop[i1] = 1;
                    A = i1;
                    isAddBiZhong = true;
                    break;
                }
            }

            if (!isAddBiZhong)
            {
                A = 0;
            }
        }

        // isBiZhong guarantees the lowest grade even when FightValue fell short of the first
        // threshold.
        if (isBiZhong && A < 0)
        {
            A = 0;
        }

        if (A >= 0)
        {
            // Grade is a numeric string used below as an index into All_GongMingData and
            // Text_All_GongMing.
            Grade = Mainload.All_KeJuData[kejuID][2].Split('|')[A];
            if (shijiaIndex == -1)
            {
                Mainload.Member_now[MemberIndex][13] = Grade;
                // Only Member_now results queue achievements, as {id, 1} pairs; each id covers two
                // grades.
                if (Grade=="3"||Grade=="12")
                {
                    Mainload.AchDataUpdate.Add(new List<int>{14,1});
                }
                else if (Grade=="5"||Grade=="14")
                {
                    Mainload.AchDataUpdate.Add(new List<int>{15,1});
                }
                else if (Grade=="7"||Grade=="16")
                {
                    Mainload.AchDataUpdate.Add(new List<int>{16,1});
                }
                else if (Grade=="8"||Grade=="17")
                {
                    Mainload.AchDataUpdate.Add(new List<int>{17,1});
                }
                else if (Grade=="9"||Grade=="18")
                {
                    Mainload.AchDataUpdate.Add(new List<int>{18,1});
                }
                // The story entry uses the exam name and grade text in the language chosen by
                // SetData[4], and column 0 of the grade's All_GongMingData row is added as family
                // reputation.
                AddMemberStory(0, -1, MemberIndex, "78", AllText.Text_All_KeJu[kejuID][Mainload.SetData[4]].Split('|')[0],
                    AllText.Text_All_GongMing[int.Parse(Grade)][Mainload.SetData[4]]);
                FamilyLvSW(int.Parse(Mainload.All_GongMingData[int.Parse(Grade)][0]));
            }
            else if (shijiaIndex >= 0)
            {
                // Outside initialisation the grade, story and reputation for that ShiJia_Now entry
                // are all applied.
                if (!isInit)
                {
                    Mainload.Member_other[shijiaIndex][MemberIndex][10] = Grade;
                    AddMemberStory(2, shijiaIndex, MemberIndex, "78",
                        AllText.Text_All_KeJu[kejuID][Mainload.SetData[4]].Split('|')[0],
                        AllText.Text_All_GongMing[int.Parse(Grade)][Mainload.SetData[4]]);
                    ShijiaOtherLvSW(int.Parse(Mainload.All_GongMingData[int.Parse(Grade)][0]), shijiaIndex);
                }
                else
                {
                    // During initialisation the grade is lowered until gongmingLv reaches
                    // OldFenjie[0] + 2 * Grade, stopping at 0. E.g. OldFenjie[0] = 20, gongmingLv
                    // 26 and grade 5 step down to 4 (26 < 28) and then 3 (26 < 26 fails).
                    while (gongmingLv < Mainload.OldFenjie[0] + int.Parse(Grade) * 2)
                    {
                        Grade = (int.Parse(Grade) - 1).ToString();
                        if (int.Parse(Grade) <= 0)
                        {
                            Grade = "0";
                            break;
                        }
                    }

                    Mainload.Member_other[shijiaIndex][MemberIndex][10] = Grade;
                }
            }

            // A reward string is built only when the grade's All_GongMingData column 1 is not
            // "-1".
            if (Mainload.All_GongMingData[int.Parse(Grade)][1] != "-1")
            {
                // In initialisation the second field comes from gongmingLv in steps of 5 above 35,
                // e.g. 52 gives 4 and 35 or less gives 0, whatever the grade is.
                if (isInit)
                {
                    //生成初始值的时候的特殊逻辑
                    if (gongmingLv > 60)
                    {
                        msg =  "5@6@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else if (gongmingLv > 55)
                    {
                        msg =  "5@5@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else if (gongmingLv > 50)
                    {
                        msg =  "5@4@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else if (gongmingLv > 45)
                    {
                        msg =  "5@3@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else if (gongmingLv > 40)
                    {
                        msg =  "5@2@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else if (gongmingLv > 35)
                    {
                        msg =  "5@1@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                    else
                    {
                        msg =  "5@0@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                    }
                }
                else if (kejuID <= 3)
                {
                    // For exam ids up to 3 the second field is taken from column 1 of the grade's
                    // All_GongMingData row.
                    msg = "5@" + Mainload.All_GongMingData[int.Parse(Grade)][1] + "@0@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID
                }
                else if (Grade == "15")
                {
                    // Grades 15 to 18 use fixed second and count fields, and for Member_now each
                    // grade also queues an achievement id from 0 to 3.
                    msg = "5@0@3@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID

                    if (shijiaIndex == -1)
                    {
                        Mainload.AchDataUpdate.Add(new List<int>{0,1});
                    }
                }
                else if (Grade == "16")
                {
                    msg = "5@1@2@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID

                    if (shijiaIndex == -1)
                    {
                        Mainload.AchDataUpdate.Add(new List<int>{1,1});
                    }
                }
                else if (Grade == "17")
                {
                    msg = "5@2@4@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID

                    if (shijiaIndex == -1)
                    {
                        Mainload.AchDataUpdate.Add(new List<int>{2,1});
                    }
                }
                else if (Grade == "18")
                {
                    msg = "5@3@2@-1@-1|0"; //装备 @ 三大礼器 @ 数量 @ 已被拥有的角色ID

                    if (shijiaIndex == -1)
                    {
                        Mainload.AchDataUpdate.Add(new List<int>{3,1});
                    }
                }
                if (shijiaIndex == -1)
                {
                    // The stored field 12 is replaced only when its first part does not lead with
                    // "5" or its second field is lower, so the better reward is kept: stored "5@2"
                    // gives way to "5@4" but not to "5@1".
                    if (Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0] != "5" ||
                        (Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0] == "5" &&
                         int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]) <
                         int.Parse(msg.Split('|')[0].Split('@')[1])))
                    {
                        Mainload.Member_now[MemberIndex][12] = msg;
                    }
                }
                else if (shijiaIndex >= 0)
                {
                    // Member_other results from exam ids up to 3 also have a 60 percent chance of
                    // setting field 30 to a random index into AllXuePaiText.
                    if (TrueRandom.GetRanom(100) < 60 && kejuID <= 3)
                    {
                        Mainload.Member_other[shijiaIndex][MemberIndex][30] =
                            TrueRandom.GetRanom(AllText.AllXuePaiText.Count).ToString();
                    }

                    // Same keep-the-better rule as above, applied to field 9 of the Member_other
                    // row.
                    if (Mainload.Member_other[shijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[0] != "5" ||
                        (Mainload.Member_other[shijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[0] == "5" &&
                         int.Parse(Mainload.Member_other[shijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[1]) <
                         int.Parse(msg.Split('|')[0].Split('@')[1])))
                    {
                        Mainload.Member_other[shijiaIndex][MemberIndex][9] = msg;
                    }
                }
            }
        }
        else
        {
            // A failed exam has a 40 percent chance of adding buff 13 through
            // CreatMemberBuff_HouTian, with -1 passed as the index for Member_now.
            if (shijiaIndex == -1)
            {
                if (TrueRandom.GetRanom(100) < 40)
                {
                    CreatMemberBuff_HouTian(-1, 0, MemberIndex, 13);
                }
            }
            else if (shijiaIndex >= 0)
            {
                if (TrueRandom.GetRanom(100) < 40)
                {
                    CreatMemberBuff_HouTian(shijiaIndex, 0, MemberIndex, 13);
                }
            }
        }


        result.Add(Grade);
        result.Add(msg);
        return result;
    }

    /// <summary>
    /// 提亲名单获取
    /// </summary>
    public static List<List<string>> GetPropForTiQinBei(int ShijiaIndex)
    {
        // Entry order matters: a higher level opens later entries, and the window is taken from
        // just below that level's cut-off.
        List<int> AllProp = new List<int>
        {
            19,
            54,
            139,
            124,
            20,
            44,
            21,
            55,
            131,
            140,
            22,
            46,
            56,
            64,
            125,
            23,
            47,
            57,
            118,
            132,
            142,
            154,
            48,
            24,
            49,
            58,
            65,
            126,
            25,
            59,
            119,
            262,
            133,
            143,
            263,
            50,
            88,
            264,
            127,
            155,
            268,
            26,
            60,
            269,
            89,
            120,
            273,
            134,
            90,
            274,
            61,
            91,
            275,
            128,
            135,
            276,
            92,
            27,
            280,
            156,
            93,
            281,
            94,
            28,
            255,
            95,
            96,
            256
        };
        int PropLv = 0;
        // With 68 entries the default level is 34, and PropLv stays 0 for ShijiaIndex -1 or other
        // negatives besides -2, which makes the loop below empty.
        int ShijiaLv = AllProp.Count / 2;
        // -2 opens the whole list at the default level.
        if (ShijiaIndex == -2)
        {
            PropLv = AllProp.Count;
        }
        else if (ShijiaIndex >= 0)
        {
            // A ShiJia_Now level opens two entries per level, capped at the list length below,
            // e.g. level 20 gives PropLv 40.
            ShijiaLv = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            PropLv = ShijiaLv * 2;
        }

        if (PropLv > AllProp.Count)
        {
            PropLv = AllProp.Count;
        }

        // The window starts 10 plus a random draw below PropLv, clamped at 0, e.g. PropLv 40 with
        // a draw of 3 covers indices 27 to 39.
        int updataProp = PropLv - TrueRandom.GetRanom(10) - 10;
        if (updataProp < 0)
        {
            updataProp = 0;
        }

        List<List<string>> result = new List<List<string>>();
        for (int i = updataProp; i < PropLv; i++)
        {
            // Each entry in the window is kept with a 50 percent chance, so the result can be
            // empty. Its count is ceil(ShijiaLv / (draw + 5)), e.g. level 20 with a draw of 0
            // gives 4.
            if (TrueRandom.GetRanom(100) < 50)
            {
                result.Add(new List<string>
                    {
                        AllProp[i].ToString(),
                        Mathf.CeilToInt((float)ShijiaLv / (float)(TrueRandom.GetRanom(5) + 5)).ToString()
                    }
                );
            }
        }

        return result;
    }

    /// <summary>
    /// Reputation in FamilyData[3] changes only while GetCoinsNum() is not negative and the level
    /// in FamilyData[2] is below 80.
    /// </summary>
    public static void FamilyLvSW(int addOrReduceShengW)
    {
            if (GetCoinsNum() >= 0)
            {
                if (int.Parse(Mainload.FamilyData[2]) < 80)
                {
                    Mainload.FamilyData[3] = (int.Parse(Mainload.FamilyData[3]) + addOrReduceShengW).ToString();
                    // A negative total is clamped to 0 and ends the call without any level check.
                    if (int.Parse(Mainload.FamilyData[3]) < 0)
                    {
                        Mainload.FamilyData[3] = "0";
                        return;
                    }

                    // At most one level is gained per call and the surplus carries over, e.g. 1300
                    // against a need of 1000 leaves level + 1 and 300, even if 300 already meets
                    // the next need.
                    if (int.Parse(Mainload.FamilyData[3]) >= ShengWangForLv(int.Parse(Mainload.FamilyData[2])))
                    {
                        Mainload.FamilyData[3] =
                            (int.Parse(Mainload.FamilyData[3]) - ShengWangForLv(int.Parse(Mainload.FamilyData[2])))
                            .ToString();
                        Mainload.FamilyData[2] = (int.Parse(Mainload.FamilyData[2]) + 1).ToString();

                        // Achievements are queued when the new level equals 1 to 4 times
                        // ChengHaoLvNum.
                        if (int.Parse(Mainload.FamilyData[2]) == Mainload.ChengHaoLvNum)
                        {
                            Mainload.AchDataUpdate.Add(new List<int>{7,1});
                        }
                        else if (int.Parse(Mainload.FamilyData[2]) == Mainload.ChengHaoLvNum*2)
                        {
                            Mainload.AchDataUpdate.Add(new List<int>{8,1});
                        }
                        else if (int.Parse(Mainload.FamilyData[2]) == Mainload.ChengHaoLvNum*3)
                        {
                            Mainload.AchDataUpdate.Add(new List<int>{9,1});
                        }
                        else if (int.Parse(Mainload.FamilyData[2]) == Mainload.ChengHaoLvNum*4)
                        {
                            Mainload.AchDataUpdate.Add(new List<int>{10,1});
                        }

                        // A tip of type "2" is queued with the new level substituted for "@" in
                        // the tip text.
                        Mainload.Tip_Show.Add(new List<string>
                        {
                            "2",
                            AllText.Text_TipShow[110][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[2])
                        });
                    }
                }
            }
    }

    /// <summary>
    /// Same level rule as FamilyLvSW, applied to ShiJia_Now level column 2 and reputation column 4,
    /// with no coin check, achievements or tips.
    /// </summary>
    public static void ShijiaOtherLvSW(int addOrReduceShengW, int ShijiaIndex)
    {
        if (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) < 80)
        {
            Mainload.ShiJia_Now[ShijiaIndex][4] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][4]) + addOrReduceShengW)
                .ToString();
            if (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][4]) < 0)
            {
                Mainload.ShiJia_Now[ShijiaIndex][4] = "0";
                return;
            }

            if (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][4]) >=
                ShengWangForLv(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])))
            {
                Mainload.ShiJia_Now[ShijiaIndex][4] =
                    (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][4]) -
                     ShengWangForLv(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]))).ToString();
                Mainload.ShiJia_Now[ShijiaIndex][2] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) + 1).ToString();
            }
        }
    }

    public static void ShijiaOut_Update(int ShijiaIndex)
    {
        if (ShijiaIndex >= 0)
        {
            // The reset runs only when both the Member_other and Member_Other_qu lists for this
            // index are empty.
            if (Mainload.Member_other[ShijiaIndex].Count + Mainload.Member_Other_qu[ShijiaIndex].Count <= 0)
            //道脉全灭，重置该道脉的状态与等级数据，并清除相关的关系记录
            {
                // The queued "column 5|index" entry comes before the reset, so column 5 is read
                // before any changes are made.
                Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[ShijiaIndex][5] + "|" + ShijiaIndex);//道脉根据建筑的ID复活
                Mainload.ShiJia_Now[ShijiaIndex][0] = "1";
                Mainload.ShiJia_Now[ShijiaIndex][2] = "0";
                Mainload.ShiJia_Now[ShijiaIndex][3] = "0";
                Mainload.ShiJia_Now[ShijiaIndex][4] = "0";
                Mainload.ShiJia_Now[ShijiaIndex][7] = "0";
                // Column 8 is a pipe list whose entries start with a partner index; this index is
                // removed from each partner's own list, and -2 points to ShiJia_king[5] instead.
                if (Mainload.ShiJia_Now[ShijiaIndex][8] != "null")
                {
                    string[] QvDataList = Mainload.ShiJia_Now[ShijiaIndex][8].Split('|');
                    for (int i1 = 0; i1 < QvDataList.Length; i1++)
                    {
                        if (QvDataList[i1].Split('@')[0] == "-2")
                        {
                            if (Mainload.ShiJia_king[5] != "null")
                            {
                                string[] QvDataLists = Mainload.ShiJia_king[5].Split('|');
                                // The filtered list starts as "null" and stays "null" if no entry
                                // is left, e.g. "3@a|7@b" filtered for index 3 becomes "7@b".
                                string QvDataLists2 = "null";
                                for (int i2 = 0; i2 < QvDataLists.Length; i2++)
                                {
                                    if (ShijiaIndex.ToString() != QvDataLists[i2].Split('@')[0])
                                    {
                                        if (QvDataLists2 == "null")
                                        {
                                            QvDataLists2 = QvDataLists[i2];
                                        }
                                        else
                                        {
                                            QvDataLists2 = QvDataLists2 + "|" + QvDataLists[i2];
                                        }
                                    }
                                }

                                Mainload.ShiJia_king[5] = QvDataLists2;
                            }
                        }
                        else if (int.Parse(QvDataList[i1].Split('@')[0]) >= 0)
                        {
                            // The partner row must exist in ShiJia_Now, and a partner list of
                            // "null" is left as it is.
                            if (Mainload.ShiJia_Now[int.Parse(QvDataList[i1].Split('@')[0])][8] != "null")
                            {
                                string[] QvDataLists = Mainload
                                    .ShiJia_Now[int.Parse(QvDataList[i1].Split('@')[0])][8].Split('|');
                                string QvDataLists2 = "null";
                                for (int i2 = 0; i2 < QvDataLists.Length; i2++)
                                {
                                    if (ShijiaIndex.ToString() != QvDataLists[i2].Split('@')[0])
                                    {
                                        if (QvDataLists2 == "null")
                                        {
                                            QvDataLists2 = QvDataLists[i2];
                                        }
                                        else
                                        {
                                            QvDataLists2 = QvDataLists2 + "|" + QvDataLists[i2];
                                        }
                                    }
                                }

                                Mainload.ShiJia_Now[int.Parse(QvDataList[i1].Split('@')[0])][8] = QvDataLists2;
                            }
                        }
                    }
                }

                // The own relation list is cleared only after every partner list has been updated.
                Mainload.ShiJia_Now[ShijiaIndex][8] = "null";

                // NongZ_now[0] rows whose column 0 equals this index get column 8 set to "1".
                for (int i1 = 0; i1 < Mainload.NongZ_now[0].Count; i1++)
                {
                    if (Mainload.NongZ_now[0][i1][0] == ShijiaIndex.ToString())
                    {
                        Mainload.NongZ_now[0][i1][8] = "1";
                    }
                }
            }
        }
        else if (ShijiaIndex == -1)
        {
            // For the player side (-1), the game end panel flag is set once both Member_now and
            // Member_qu are empty.
            if (Mainload.Member_now.Count + Mainload.Member_qu.Count <= 0)
            {
                Mainload.isGameEndPanelOpen = true;
            }
        }
        else if (ShijiaIndex == -2)
        {
            //麒麟独立
            if (Mainload.Member_King.Count + Mainload.Member_King_qu.Count <= 0)
            {
                //只有玩家自行吞噬，或者吸收完全部AI才算结束
            }
        }
    }
}
