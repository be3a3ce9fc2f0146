/*
 * Updates game state held in Mainload's string tables, where each record is text split by '|', '@'
 * and '~' and parsed again on every access. Farm output records are merged or reduced per
 * building, and each output id keeps a count-weighted rate. A check compares one member's stat
 * with a target member's stat, read from one of several member tables, and returns a random-gated
 * bool. Another method applies a relation loss scaled by its level argument and queues a tip. Fief
 * population moves out and back in chunks of ten spread at random over towns and villages, and
 * small helpers raise a member field, set a guide step and roll a count string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Adds (ActID 0) or removes (ActID 1) the outputs of AddBuildNum buildings of class
    /// BuildClassID from the record at NongZ_now[IndexA][IndexB][14]; any other ActID changes
    /// nothing. That record is a '|' list of six-field '@' entries: id, count, rate, a value copied
    /// from the building data, an accumulated float, and a last field kept as is. The literal
    /// "null" means the list is empty. isShengji scales the change to field 4 of existing entries,
    /// so passing 0 leaves that field alone.
    /// </summary>
    public static void AddOrRemoveOutSpeed_NongZ(int IndexA, int IndexB, int BuildClassID, int ActID, float feiwoAdd, int AddBuildNum, int isShengji)
    {
        // Field 2 of the building data's '|' list holds '@'-separated "id~amount" pairs, one per
        // output the building contributes, with amount given per building.
        string[] outputPairs = Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
        {
            '|'
        })[2].Split(new char[]
        {
            '@'
        });
        if (ActID == 0)
        {
            for (int j = 0; j < outputPairs.Length; j++)
            {
                // Re-split inside the loop because the record is written back at the end of each
                // pass, so two pairs with the same id both fold into one entry.
                string[] farmEntries = Mainload.NongZ_now[IndexA][IndexB][14].Split(new char[]
                {
                    '|'
                });
                string newRecord = "null";
                bool isFound = false;
                // When the record is "null" the scan is skipped and isFound stays false, so the
                // pair becomes the first entry.
                if (Mainload.NongZ_now[IndexA][IndexB][14] != "null")
                {
                    for (int k = 0; k < farmEntries.Length; k++)
                    {
                        if (farmEntries[k].Split(new char[]
                        {
                            '@'
                        })[0] == outputPairs[j].Split(new char[]
                        {
                            '~'
                        })[0])
                        {
                            // Count grows by amount*AddBuildNum, and the rate becomes the
                            // count-weighted average of the old rate and feiwoAdd. Example: count
                            // 4 at rate 1, amount 2, AddBuildNum 1 and feiwoAdd 1.5 give count 6
                            // and rate (4*1 + 2*1.5)/6 ≈ 1.167. Field 4 gains the building's
                            // per-unit value (the second '@' part of data field 3) times
                            // AddBuildNum times isShengji.
                            string updatedEntry = string.Concat(new string[]
                            {
                                farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[0],
                                "@",
                                (int.Parse(farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[1]) + int.Parse(outputPairs[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * AddBuildNum).ToString(),
                                "@",
                                ((float.Parse(farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[1]) * float.Parse(farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[2]) + float.Parse(outputPairs[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * (float)AddBuildNum * feiwoAdd) / (float.Parse(farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[1]) + float.Parse(outputPairs[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * (float)AddBuildNum)).ToString(),
                                "@",
                                farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[3],
                                "@",
                                (float.Parse(farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[4]) + float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
                                {
                                    '|'
                                })[3].Split(new char[]
                                {
                                    '@'
                                })[1]) * (float)AddBuildNum * (float)isShengji).ToString(),
                                "@",
                                farmEntries[k].Split(new char[]
                                {
                                    '@'
                                })[5]
                            });
                            if (newRecord == "null")
                            {
                                newRecord = updatedEntry;
                            }
                            else
                            {
                                newRecord = newRecord + "|" + updatedEntry;
                            }
                            isFound = true;
                        }
                        else if (newRecord == "null")
                        {
                            // Entries with other ids are carried over unchanged and keep their
                            // order.
                            newRecord = farmEntries[k];
                        }
                        else
                        {
                            newRecord = newRecord + "|" + farmEntries[k];
                        }
                    }
                }
                if (!isFound)
                {
                    // A new entry starts with count amount*AddBuildNum and rate feiwoAdd. Its
                    // field 4 is the per-unit building value times AddBuildNum, with no isShengji
                    // factor, and its last field starts at 0.
                    string newEntry = string.Concat(new string[]
                    {
                        outputPairs[j].Split(new char[]
                        {
                            '~'
                        })[0],
                        "@",
                        (int.Parse(outputPairs[j].Split(new char[]
                        {
                            '~'
                        })[1]) * AddBuildNum).ToString(),
                        "@",
                        feiwoAdd.ToString(),
                        "@",
                        Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
                        {
                            '|'
                        })[3].Split(new char[]
                        {
                            '@'
                        })[0],
                        "@",
                        (float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
                        {
                            '|'
                        })[3].Split(new char[]
                        {
                            '@'
                        })[1]) * (float)AddBuildNum).ToString(),
                        "@0"
                    });
                    if (newRecord == "null")
                    {
                        newRecord = newEntry;
                    }
                    else
                    {
                        newRecord = newRecord + "|" + newEntry;
                    }
                }
                // Written back after each pair so that the next pair's split sees this update.
                Mainload.NongZ_now[IndexA][IndexB][14] = newRecord;
            }
            return;
        }
        if (ActID != 1)
        {
            return;
        }
        // Removal mirrors the add branch; when no entry matches a pair, the record is rebuilt
        // unchanged.
        for (int l = 0; l < outputPairs.Length; l++)
        {
            string[] farmEntries = Mainload.NongZ_now[IndexA][IndexB][14].Split(new char[]
            {
                '|'
            });
            string newRecord = "null";
            if (Mainload.NongZ_now[IndexA][IndexB][14] != "null")
            {
                for (int m = 0; m < farmEntries.Length; m++)
                {
                    if (farmEntries[m].Split(new char[]
                    {
                        '@'
                    })[0] == outputPairs[l].Split(new char[]
                    {
                        '~'
                    })[0])
                    {
                        // Undoes the weighted average. Example: count 6 at rate 7/6, minus amount
                        // 2 at feiwoAdd 1.5, gives (7 - 3)/4 = 1, the rate before the matching
                        // add. A negative result is floored to 0 below.
                        float newRate = (float.Parse(farmEntries[m].Split(new char[]
                        {
                            '@'
                        })[1]) * float.Parse(farmEntries[m].Split(new char[]
                        {
                            '@'
                        })[2]) - float.Parse(outputPairs[l].Split(new char[]
                        {
                            '~'
                        })[1]) * (float)AddBuildNum * feiwoAdd) / (float.Parse(farmEntries[m].Split(new char[]
                        {
                            '@'
                        })[1]) - float.Parse(outputPairs[l].Split(new char[]
                        {
                            '~'
                        })[1]) * (float)AddBuildNum);
                        if (newRate < 0f)
                        {
                            newRate = 0f;
                        }
                        string updatedEntry = string.Concat(new string[]
                        {
                            farmEntries[m].Split(new char[]
                            {
                                '@'
                            })[0],
                            "@",
                            (int.Parse(farmEntries[m].Split(new char[]
                            {
                                '@'
                            })[1]) - int.Parse(outputPairs[l].Split(new char[]
                            {
                                '~'
                            })[1]) * AddBuildNum).ToString(),
                            "@",
                            newRate.ToString(),
                            "@",
                            farmEntries[m].Split(new char[]
                            {
                                '@'
                            })[3],
                            "@",
                            (float.Parse(farmEntries[m].Split(new char[]
                            {
                                '@'
                            })[4]) - float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
                            {
                                '|'
                            })[3].Split(new char[]
                            {
                                '@'
                            })[1]) * (float)AddBuildNum * (float)isShengji).ToString(),
                            "@",
                            farmEntries[m].Split(new char[]
                            {
                                '@'
                            })[5]
                        });
                        // The entry is dropped when its remaining count is 0 or less, so its
                        // computed rate and field 4 are discarded. If every entry is dropped, the
                        // record falls back to "null".
                        if (int.Parse(farmEntries[m].Split(new char[]
                        {
                            '@'
                        })[1]) - int.Parse(outputPairs[l].Split(new char[]
                        {
                            '~'
                        })[1]) * AddBuildNum > 0)
                        {
                            if (newRecord == "null")
                            {
                                newRecord = updatedEntry;
                            }
                            else
                            {
                                newRecord = newRecord + "|" + updatedEntry;
                            }
                        }
                    }
                    else if (newRecord == "null")
                    {
                        newRecord = farmEntries[m];
                    }
                    else
                    {
                        newRecord = newRecord + "|" + farmEntries[m];
                    }
                }
            }
            Mainload.NongZ_now[IndexA][IndexB][14] = newRecord;
        }
    }

    /// <summary>
    /// Returns true when the target's num3 is positive and its num4 (field 3) reaches OldFenjie[0].
    /// Otherwise it returns true when a GetRanom(100) roll is below twice the stat gap and num4
    /// reaches OldFenjie[1]. MemberClass_Bai selects Member_now (0) or Member_qu (1) for the first
    /// member; any other class leaves that member's stat at 0.
    /// </summary>
    public static bool Bai_OutMemberShijiaOrQu(int MemberClass_Bai, int MemberIndex_Bai, int ShijiaIndex_Out, int MemberClass_Out, int MemberIndex_Out)
    {
        bool result = false;
        float visitorStat = 0f;
        float targetStat = 0f;
        float num3 = 0f;
        int num4 = 0;
        if (MemberClass_Bai == 0)
        {
            visitorStat = float.Parse(Mainload.Member_now[MemberIndex_Bai][16]);
        }
        else if (MemberClass_Bai == 1)
        {
            visitorStat = float.Parse(Mainload.Member_qu[MemberIndex_Bai][12]);
        }
        // Only -2 (King tables) and values of 0 or more (other family tables) read target data.
        // Any other index leaves targetStat, num3 and num4 at zero.
        if (ShijiaIndex_Out == -2)
        {
            // Class-0 King members have their stat scaled by 0.8 and num3 lowered by 10. The
            // family tables, used when ShijiaIndex_Out is 0 or more, apply neither adjustment.
            if (MemberClass_Out == 0)
            {
                targetStat = float.Parse(Mainload.Member_King[MemberIndex_Out][16]) * 0.8f;
                num3 = float.Parse(Mainload.Member_King[MemberIndex_Out][14]) - 10f;
                num4 = int.Parse(Mainload.Member_King[MemberIndex_Out][3]);
            }
            else if (MemberClass_Out == 1)
            {
                targetStat = float.Parse(Mainload.Member_King_qu[MemberIndex_Out][10]);
                num3 = float.Parse(Mainload.Member_King_qu[MemberIndex_Out][12]) - 10f;
                num4 = int.Parse(Mainload.Member_King_qu[MemberIndex_Out][3]);
                // A "-1" in the second '|' part of field 2 forces num3 to 10000. The first result
                // test then passes whenever num4 reaches OldFenjie[0].
                if (Mainload.Member_King_qu[MemberIndex_Out][2].Split(new char[]
                {
                    '|'
                })[1] == "-1")
                {
                    num3 = 10000f;
                }
            }
        }
        else if (ShijiaIndex_Out >= 0)
        {
            if (MemberClass_Out == 0)
            {
                targetStat = float.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][17]);
                num3 = float.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][15]);
                num4 = int.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][3]);
            }
            else if (MemberClass_Out == 1)
            {
                targetStat = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_Out][MemberIndex_Out][10]);
                num3 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_Out][MemberIndex_Out][12]);
                num4 = int.Parse(Mainload.Member_Other_qu[ShijiaIndex_Out][MemberIndex_Out][3]);
                if (Mainload.Member_Other_qu[ShijiaIndex_Out][MemberIndex_Out][2].Split(new char[]
                {
                    '|'
                })[1] == "-1")
                {
                    num3 = 10000f;
                }
            }
        }
        // The random test runs only when this one fails. Example: visitor stat 60 against target
        // stat 40 gives a threshold of 40, so the roll must come out below 40. A target at or
        // above the visitor's stat gives a threshold of 0 or less.
        if (num3 > 0f && num4 >= Mainload.OldFenjie[0])
        {
            result = true;
        }
        else if (TrueRandom.GetRanom(100) < (visitorStat - targetStat) * 2f && num4 >= Mainload.OldFenjie[1])
        {
            result = true;
        }
        return result;
    }


    /// <summary>
    /// Applies a relation change of -(GuanLv+1) through RelaxChangeShiJia, which returns the change
    /// actually applied. For example, GuanLv 2 gives -3. The change is made for any ShijiaIndex,
    /// but a tip is queued only when the index is 0 or more.
    /// </summary>
    public static void BaMianGuan_ChangeRelax(int ShijiaIndex, int MemberClass, int MemberIndex, int GuanLv)
    {
        float relationChange = -(float)(GuanLv + 1);
        float appliedChange = FormulaData.RelaxChangeShiJia(MemberIndex, relationChange, ShijiaIndex, MemberClass);
        string memberName = "null";
        if (ShijiaIndex >= 0)
        {
            memberName = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[]
            {
                '|'
            })[0];
            // The tip text takes the member's name from the first '|' part of Member_other field 2
            // in place of "@", and the negated applied change, to two decimals, in place of "$".
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", memberName).Replace("$", (-appliedChange).ToString("f2"))
            });
        }
    }

    /// <summary>
    /// Removes RenNum people from fief FengdiIndex in chunks of at most ten, each taken from one
    /// randomly chosen town or village. Field 2 of the chosen entry is its count and is lowered
    /// with no floor. RenNum 25 gives chunks of 10, 10 and 5. RenNum 0 or less changes no counts,
    /// though the change flag is still set.
    /// </summary>
    public static void RenOut_FengDi(int FengdiIndex, int RenNum, bool IsYaoYi)
    {
        Mainload.isFengdiDataChange = true;
        for (int i = RenNum; i > 0; i -= 10)
        {
            int chunkSize = 10;
            if (i < 10)
            {
                chunkSize = i;
            }
            // A GetRanom(100) roll below 60 prefers a town, otherwise a village; in either case
            // the other list is used when the preferred one is empty.
            if (TrueRandom.GetRanom(100) < 60)
            {
                if (Mainload.Zhen_now[FengdiIndex].Count > 0)
                {
                    int townIndex = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                    if (IsYaoYi)
                    {
                        // With IsYaoYi, field 3 of the chosen entry also changes by minus a
                        // GetRanom(2) roll, applied through YiBaiNumChange.
                        Mainload.Zhen_now[FengdiIndex][townIndex][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[FengdiIndex][townIndex][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                    }
                    Mainload.Zhen_now[FengdiIndex][townIndex][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][townIndex][2]) - chunkSize).ToString();
                }
                else
                {
                    int villageIndex = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                    if (IsYaoYi)
                    {
                        Mainload.Cun_now[FengdiIndex][villageIndex][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[FengdiIndex][villageIndex][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                    }
                    Mainload.Cun_now[FengdiIndex][villageIndex][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][villageIndex][2]) - chunkSize).ToString();
                }
            }
            else if (Mainload.Cun_now[FengdiIndex].Count > 0)
            {
                int villageIndex = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                if (IsYaoYi)
                {
                    Mainload.Cun_now[FengdiIndex][villageIndex][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[FengdiIndex][villageIndex][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                }
                Mainload.Cun_now[FengdiIndex][villageIndex][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][villageIndex][2]) - chunkSize).ToString();
            }
            else
            {
                // Reached when a village was preferred but the village list is empty.
                int townIndex = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                if (IsYaoYi)
                {
                    Mainload.Zhen_now[FengdiIndex][townIndex][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[FengdiIndex][townIndex][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                }
                Mainload.Zhen_now[FengdiIndex][townIndex][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][townIndex][2]) - chunkSize).ToString();
            }
        }
    }

    /// <summary>
    /// Adds RenNum people back using the same chunking and town-or-village choice as RenOut_FengDi.
    /// Only field 2 is raised; field 3 is never changed here.
    /// </summary>
    public static void RenBack_FengDi(int FengdiIndex, int RenNum)
    {
        Mainload.isFengdiDataChange = true;
        for (int i = RenNum; i > 0; i -= 10)
        {
            int chunkSize = 10;
            if (i < 10)
            {
                chunkSize = i;
            }
            if (TrueRandom.GetRanom(100) < 60)
            {
                if (Mainload.Zhen_now[FengdiIndex].Count > 0)
                {
                    int townIndex = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                    Mainload.Zhen_now[FengdiIndex][townIndex][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][townIndex][2]) + chunkSize).ToString();
                }
                else
                {
                    int villageIndex = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                    Mainload.Cun_now[FengdiIndex][villageIndex][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][villageIndex][2]) + chunkSize).ToString();
                }
            }
            else if (Mainload.Cun_now[FengdiIndex].Count > 0)
            {
                int villageIndex = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                Mainload.Cun_now[FengdiIndex][villageIndex][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][villageIndex][2]) + chunkSize).ToString();
            }
            else
            {
                int townIndex = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                Mainload.Zhen_now[FengdiIndex][townIndex][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][townIndex][2]) + chunkSize).ToString();
            }
        }
    }

    /// <summary>
    /// Raises field 8 of the member by a GetRanom(3) roll plus 2, applied through YiBaiNumChange.
    /// </summary>
    public static void AddWuForCongjun(int MemberIndex)
    {
        Mainload.Member_now[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][8], (TrueRandom.GetRanom(3) + 2).ToString(), true);
    }

    /// <summary>
    /// Stores the guide step only outside the first game and only once Guide_order is above 100;
    /// otherwise the call does nothing.
    /// </summary>
    public static void SetNeiGameGuide(int id)
    {
        if (!Mainload.isFirstGame && Mainload.Guide_order > 100)
        {
            Mainload.GuideOrderNei_Now = id;
        }
    }

    /// <summary>
    /// Returns a GetRanom(2) roll plus 1 as text. For SexID 0, a second GetRanom(100) roll below 3
    /// replaces that result with "1000". The first roll is taken in every case.
    /// </summary>
    public static string NoChild(int SexID)
    {
        string result = (TrueRandom.GetRanom(2) + 1).ToString();
        if (SexID == 0 && TrueRandom.GetRanom(100) < 3)
        {
            result = "1000";
        }
        return result;
    }
}
