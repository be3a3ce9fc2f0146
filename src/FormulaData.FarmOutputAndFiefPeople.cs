using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
    public static void AddOrRemoveOutSpeed_NongZ(int IndexA, int IndexB, int BuildClassID, int ActID, float feiwoAdd, int AddBuildNum, int isShengji)
    {
        // Part 2 of the building data holds '@'-separated "key~amount" pairs. Field 14 of the farm
        // holds '|'-separated six-field "key@amount@rate@…" entries matched on the key.
        string[] array = Mainload.AllBuilddata[BuildClassID][3].Split(new char[]
        {
            '|'
        })[2].Split(new char[]
        {
            '@'
        });
        if (ActID == 0)
        {
            for (int j = 0; j < array.Length; j++)
            {
                // The record is split again on every pass because the end of each pass writes it
                // back. Later entries from the building data therefore see earlier updates,
                // including ones with the same key.
                string[] array2 = Mainload.NongZ_now[IndexA][IndexB][14].Split(new char[]
                {
                    '|'
                });
                // "null" marks an empty record, both when reading field 14 and when writing it
                // back.
                string text = "null";
                bool flag = false;
                if (Mainload.NongZ_now[IndexA][IndexB][14] != "null")
                {
                    for (int k = 0; k < array2.Length; k++)
                    {
                        if (array2[k].Split(new char[]
                        {
                            '@'
                        })[0] == array[j].Split(new char[]
                        {
                            '~'
                        })[0])
                        {
                            // The matched entry keeps its key and fields 3 and 5. The amount grows
                            // by the per-building amount times AddBuildNum. Field 2 becomes the
                            // amount-weighted average of the old rate and feiwoAdd: 10 at 1.0 plus
                            // 5×2 at 1.5 gives (10 + 15) / 20 = 1.25. Field 4 grows only when
                            // isShengji is nonzero.
                            string text2 = string.Concat(new string[]
                            {
                                array2[k].Split(new char[]
                                {
                                    '@'
                                })[0],
                                "@",
                                (int.Parse(array2[k].Split(new char[]
                                {
                                    '@'
                                })[1]) + int.Parse(array[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * AddBuildNum).ToString(),
                                "@",
                                ((float.Parse(array2[k].Split(new char[]
                                {
                                    '@'
                                })[1]) * float.Parse(array2[k].Split(new char[]
                                {
                                    '@'
                                })[2]) + float.Parse(array[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * (float)AddBuildNum * feiwoAdd) / (float.Parse(array2[k].Split(new char[]
                                {
                                    '@'
                                })[1]) + float.Parse(array[j].Split(new char[]
                                {
                                    '~'
                                })[1]) * (float)AddBuildNum)).ToString(),
                                "@",
                                array2[k].Split(new char[]
                                {
                                    '@'
                                })[3],
                                "@",
                                (float.Parse(array2[k].Split(new char[]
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
                                array2[k].Split(new char[]
                                {
                                    '@'
                                })[5]
                            });
                            if (text == "null")
                            {
                                text = text2;
                            }
                            else
                            {
                                text = text + "|" + text2;
                            }
                            flag = true;
                        }
                        else if (text == "null")
                        {
                            text = array2[k];
                        }
                        else
                        {
                            text = text + "|" + array2[k];
                        }
                    }
                }
                if (!flag)
                {
                    // A key not yet in the record is appended with amount × AddBuildNum, feiwoAdd
                    // as its rate, the two values from part 3 of the building data (the second one
                    // scaled by AddBuildNum), and a trailing 0.
                    string text3 = string.Concat(new string[]
                    {
                        array[j].Split(new char[]
                        {
                            '~'
                        })[0],
                        "@",
                        (int.Parse(array[j].Split(new char[]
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
                    if (text == "null")
                    {
                        text = text3;
                    }
                    else
                    {
                        text = text + "|" + text3;
                    }
                }
                Mainload.NongZ_now[IndexA][IndexB][14] = text;
            }
            return;
        }
        // Any ActID other than 0 (add) or 1 (remove) leaves the record untouched.
        if (ActID != 1)
        {
            return;
        }
        for (int l = 0; l < array.Length; l++)
        {
            string[] array3 = Mainload.NongZ_now[IndexA][IndexB][14].Split(new char[]
            {
                '|'
            });
            string text4 = "null";
            if (Mainload.NongZ_now[IndexA][IndexB][14] != "null")
            {
                for (int m = 0; m < array3.Length; m++)
                {
                    if (array3[m].Split(new char[]
                    {
                        '@'
                    })[0] == array[l].Split(new char[]
                    {
                        '~'
                    })[0])
                    {
                        // This undoes the weighted average: 20 at 1.25 minus 10 at 1.5 gives (25 −
                        // 15) / 10 = 1.0. When the remaining amount is zero this is a float
                        // division, so it yields Infinity or NaN instead of throwing, and that
                        // entry is dropped below anyway.
                        float num = (float.Parse(array3[m].Split(new char[]
                        {
                            '@'
                        })[1]) * float.Parse(array3[m].Split(new char[]
                        {
                            '@'
                        })[2]) - float.Parse(array[l].Split(new char[]
                        {
                            '~'
                        })[1]) * (float)AddBuildNum * feiwoAdd) / (float.Parse(array3[m].Split(new char[]
                        {
                            '@'
                        })[1]) - float.Parse(array[l].Split(new char[]
                        {
                            '~'
                        })[1]) * (float)AddBuildNum);
                        if (num < 0f)
                        {
                            num = 0f;
                        }
                        string text5 = string.Concat(new string[]
                        {
                            array3[m].Split(new char[]
                            {
                                '@'
                            })[0],
                            "@",
                            (int.Parse(array3[m].Split(new char[]
                            {
                                '@'
                            })[1]) - int.Parse(array[l].Split(new char[]
                            {
                                '~'
                            })[1]) * AddBuildNum).ToString(),
                            "@",
                            num.ToString(),
                            "@",
                            array3[m].Split(new char[]
                            {
                                '@'
                            })[3],
                            "@",
                            (float.Parse(array3[m].Split(new char[]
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
                            array3[m].Split(new char[]
                            {
                                '@'
                            })[5]
                        });
                        // An entry whose amount falls to zero or below is left out of the rebuilt
                        // record. If every entry goes, the record ends as "null".
                        if (int.Parse(array3[m].Split(new char[]
                        {
                            '@'
                        })[1]) - int.Parse(array[l].Split(new char[]
                        {
                            '~'
                        })[1]) * AddBuildNum > 0)
                        {
                            if (text4 == "null")
                            {
                                text4 = text5;
                            }
                            else
                            {
                                text4 = text4 + "|" + text5;
                            }
                        }
                    }
                    else if (text4 == "null")
                    {
                        text4 = array3[m];
                    }
                    else
                    {
                        text4 = text4 + "|" + array3[m];
                    }
                }
            }
            Mainload.NongZ_now[IndexA][IndexB][14] = text4;
        }
    }

    public static bool Bai_OutMemberShijiaOrQu(int MemberClass_Bai, int MemberIndex_Bai, int ShijiaIndex_Out, int MemberClass_Out, int MemberIndex_Out)
    {
        bool result = false;
        float num = 0f;
        float num2 = 0f;
        float num3 = 0f;
        int num4 = 0;
        if (MemberClass_Bai == 0)
        {
            num = float.Parse(Mainload.Member_now[MemberIndex_Bai][16]);
        }
        else if (MemberClass_Bai == 1)
        {
            num = float.Parse(Mainload.Member_qu[MemberIndex_Bai][12]);
        }
        // Only -2 (King tables) and values of 0 or more (other family tables) read target data.
        // Any other index leaves num2, num3 and num4 at zero.
        if (ShijiaIndex_Out == -2)
        {
            if (MemberClass_Out == 0)
            {
                // For King members of class 0, the compared stat is scaled by 0.8 and field 14 is
                // reduced by 10 before the positive test.
                num2 = float.Parse(Mainload.Member_King[MemberIndex_Out][16]) * 0.8f;
                num3 = float.Parse(Mainload.Member_King[MemberIndex_Out][14]) - 10f;
                num4 = int.Parse(Mainload.Member_King[MemberIndex_Out][3]);
            }
            else if (MemberClass_Out == 1)
            {
                num2 = float.Parse(Mainload.Member_King_qu[MemberIndex_Out][10]);
                num3 = float.Parse(Mainload.Member_King_qu[MemberIndex_Out][12]) - 10f;
                num4 = int.Parse(Mainload.Member_King_qu[MemberIndex_Out][3]);
                // When the second '|' part of field 2 is "-1", num3 is forced to 10000, so only
                // the OldFenjie[0] check remains for the first branch.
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
                num2 = float.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][17]);
                num3 = float.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][15]);
                num4 = int.Parse(Mainload.Member_other[ShijiaIndex_Out][MemberIndex_Out][3]);
            }
            else if (MemberClass_Out == 1)
            {
                num2 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_Out][MemberIndex_Out][10]);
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
        // A positive num3 wins outright once num4 reaches OldFenjie[0]. Otherwise the roll is
        // compared with twice the stat gap: visitor 60 against target 40 gives a threshold of 40.
        // A gap of zero or less gives a threshold of zero or below.
        if (num3 > 0f && num4 >= Mainload.OldFenjie[0])
        {
            result = true;
        }
        else if (TrueRandom.GetRanom(100) < (num - num2) * 2f && num4 >= Mainload.OldFenjie[1])
        {
            result = true;
        }
        return result;
    }


    public static void BaMianGuan_ChangeRelax(int ShijiaIndex, int MemberClass, int MemberIndex, int GuanLv)
    {
        // The change is −(GuanLv + 1): GuanLv 2 lowers relations by 3. The value actually applied
        // comes back from RelaxChangeShiJia and is shown negated with two decimals.
        float num = (float)(-(float)(GuanLv + 1));
        float num2 = FormulaData.RelaxChangeShiJia(MemberIndex, num, ShijiaIndex, MemberClass);
        string text = "null";
        // The change applies for any ShijiaIndex, but a tip is queued only for indexes 0 and
        // above. In the tip, '@' becomes the first '|' part of field 2 and '$' becomes the amount.
        if (ShijiaIndex >= 0)
        {
            text = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[]
            {
                '|'
            })[0];
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@", text).Replace("$", (-num2).ToString("f2"))
            });
        }
    }

    public static void RenOut_FengDi(int FengdiIndex, int RenNum, bool IsYaoYi)
    {
        Mainload.isFengdiDataChange = true;
        // People move in chunks of 10 with the remainder last: 25 gives 10, 10, 5. A RenNum of
        // zero or less moves nobody, but the change flag is still set.
        for (int i = RenNum; i > 0; i -= 10)
        {
            int num = 10;
            if (i < 10)
            {
                num = i;
            }
            // For each chunk, a roll below 60 prefers a random town and otherwise a random
            // village. Each choice falls back to the other list when its own list is empty.
            if (TrueRandom.GetRanom(100) < 60)
            {
                if (Mainload.Zhen_now[FengdiIndex].Count > 0)
                {
                    int ranom = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                    // With IsYaoYi, field 3 of the chosen place is also lowered by the negated
                    // GetRanom(2) result before the head count changes.
                    if (IsYaoYi)
                    {
                        Mainload.Zhen_now[FengdiIndex][ranom][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[FengdiIndex][ranom][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                    }
                    Mainload.Zhen_now[FengdiIndex][ranom][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][ranom][2]) - num).ToString();
                }
                else
                {
                    int ranom2 = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                    if (IsYaoYi)
                    {
                        Mainload.Cun_now[FengdiIndex][ranom2][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[FengdiIndex][ranom2][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                    }
                    Mainload.Cun_now[FengdiIndex][ranom2][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][ranom2][2]) - num).ToString();
                }
            }
            else if (Mainload.Cun_now[FengdiIndex].Count > 0)
            {
                int ranom3 = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                if (IsYaoYi)
                {
                    Mainload.Cun_now[FengdiIndex][ranom3][3] = FormulaData.YiBaiNumChange(Mainload.Cun_now[FengdiIndex][ranom3][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                }
                Mainload.Cun_now[FengdiIndex][ranom3][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][ranom3][2]) - num).ToString();
            }
            else
            {
                int ranom4 = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                if (IsYaoYi)
                {
                    Mainload.Zhen_now[FengdiIndex][ranom4][3] = FormulaData.YiBaiNumChange(Mainload.Zhen_now[FengdiIndex][ranom4][3], (-TrueRandom.GetRanom(2)).ToString(), true);
                }
                Mainload.Zhen_now[FengdiIndex][ranom4][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][ranom4][2]) - num).ToString();
            }
        }
    }

    public static void RenBack_FengDi(int FengdiIndex, int RenNum)
    {
        Mainload.isFengdiDataChange = true;
        // This mirrors RenOut_FengDi: the same chunking and the same 60-threshold town/village
        // choice, but the count goes up and field 3 is not changed.
        for (int i = RenNum; i > 0; i -= 10)
        {
            int num = 10;
            if (i < 10)
            {
                num = i;
            }
            if (TrueRandom.GetRanom(100) < 60)
            {
                if (Mainload.Zhen_now[FengdiIndex].Count > 0)
                {
                    int ranom = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                    Mainload.Zhen_now[FengdiIndex][ranom][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][ranom][2]) + num).ToString();
                }
                else
                {
                    int ranom2 = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                    Mainload.Cun_now[FengdiIndex][ranom2][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][ranom2][2]) + num).ToString();
                }
            }
            else if (Mainload.Cun_now[FengdiIndex].Count > 0)
            {
                int ranom3 = TrueRandom.GetRanom(Mainload.Cun_now[FengdiIndex].Count);
                Mainload.Cun_now[FengdiIndex][ranom3][2] = (int.Parse(Mainload.Cun_now[FengdiIndex][ranom3][2]) + num).ToString();
            }
            else
            {
                int ranom4 = TrueRandom.GetRanom(Mainload.Zhen_now[FengdiIndex].Count);
                Mainload.Zhen_now[FengdiIndex][ranom4][2] = (int.Parse(Mainload.Zhen_now[FengdiIndex][ranom4][2]) + num).ToString();
            }
        }
    }

    public static void AddWuForCongjun(int MemberIndex)
    {
        // Field 8 is raised by GetRanom(3) + 2 through YiBaiNumChange, the same helper used for
        // the field-3 changes above.
        Mainload.Member_now[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][8], (TrueRandom.GetRanom(3) + 2).ToString(), true);
    }

    public static void SetNeiGameGuide(int id)
    {
        // The step is ignored on a first game and while Guide_order is 100 or below.
        if (!Mainload.isFirstGame && Mainload.Guide_order > 100)
        {
            Mainload.GuideOrderNei_Now = id;
        }
    }

    public static string NoChild(int SexID)
    {
        // The result is GetRanom(2) + 1 as a string. For SexID 0, a roll below 3 out of 100
        // replaces it with "1000".
        string result = (TrueRandom.GetRanom(2) + 1).ToString();
        if (SexID == 0 && TrueRandom.GetRanom(100) < 3)
        {
            result = "1000";
        }
        return result;
    }
}
