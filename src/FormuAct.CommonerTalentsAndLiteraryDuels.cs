/*
 * Resolves two kinds of interaction between a player-side member and another party by rolling
 * against TrueRandom.GetRanom(100). Both methods read and write string-encoded numbers in the
 * shared Mainload tables, parsing each cell and writing it back as a string. Each returns a
 * localized line from AllText.Text_JiaoHuJinDu, picked by the language column Mainload.SetData[4].
 * Each sets Mainload.isTimeGoDay to true before returning, whatever the outcome. Bi_Wen first
 * rolls a gate and, on success, a contest that moves a column on both sides by a twentieth of
 * their gap. When the gate fails, it can queue a member event through
 * CreateMemberEvent.AddMemberEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// MemberClass 0 reads and writes Mainload.Member_now, and any other value uses
    /// Mainload.Member_qu, whose column layout differs (10 and 30 against 9 and 20).
    /// HanMenMemberData is only read, at index 7. The returned text is one of three lines: 115 when
    /// the roll fails, 116 or 117 when it succeeds.
    /// </summary>
    public static string JiaoLiuCaiYi_HanMen(int MemberClass, int MemberIndex, List<string> HanMenMemberData)
    {
        // Default text 115 is kept only when the success roll below fails.
        string Result_x = AllText.Text_JiaoHuJinDu[115][Mainload.SetData[4]];
        // FamilyData[2] weighs 30 points per unit in the success threshold.
        int TestPeople = int.Parse(Mainload.FamilyData[2]);
        float PotentialMood = 0;
        if (MemberClass == 0)
        {
            PotentialMood = float.Parse(Mainload.Member_now[MemberIndex][10]);
        }
        else
        {
            PotentialMood = float.Parse(Mainload.Member_qu[MemberIndex][9]);
        }
        // Target value compared against the member's own column; the gap decides both the success
        // chance and the size of the change.
        int Mood = int.Parse(HanMenMemberData[7]);
        // Threshold = TestPeople * 30 + (PotentialMood - Mood). Example: TestPeople 1,
        // PotentialMood 50, Mood 60 gives 30 - 10 = 20, so a roll below 20 succeeds. A large
        // negative gap can push the threshold to zero or below.
        if (TrueRandom.GetRanom(100) < (TestPeople * 30 + (PotentialMood - Mood)))
        {
            // The TiliCost deduction happens only on success; a failed roll leaves the member's
            // column untouched. The result is not clamped.
            if (MemberClass == 0)
            {
                Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            }
            else
            {
                Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            }
            // Only a member below the target gets a change. A member at or above it gets text 117
            // with no change.
            if (PotentialMood < Mood)
            {
                // Cost_B is the gap divided by 200. Example: Mood 60, PotentialMood 50 gives 10 /
                // 200 = 0.05, which is passed to YiBaiNumChange and shown as "0.05" in place of
                // "@" in text 116.
                float Cost_B = (Mood - PotentialMood) / 200;
                if (MemberClass == 0)
                {
                    Mainload.Member_now[MemberIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][10], Cost_B.ToString(), true);
                }
                else
                {
                    Mainload.Member_qu[MemberIndex][9] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex][9], Cost_B.ToString(), true);
                }
                Result_x = AllText.Text_JiaoHuJinDu[116][Mainload.SetData[4]].Replace("@", Cost_B.ToString("f2"));
            }
            else
            {
                Result_x = AllText.Text_JiaoHuJinDu[117][Mainload.SetData[4]];
            }
        }
        // Set on every path, including a failed roll, so each call counts toward the day flag.
        Mainload.isTimeGoDay = true;
        return Result_x;
    }

    //比文
    //(MemberClass：11为世家成员，12为曲艺士成员，MemberNowClassID：   1为客卿，0为队员)
    public static string Bi_Wen(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Text 249 stays as the result when the gate roll fails and no event is queued, or when
        // MemberClass is neither 11 nor 12. MemberClass 11 reads the other side from
        // Mainload.Member_other and 12 from Mainload.Member_Other_qu. MemberNowClassID 0 and 1
        // pick Member_now or Member_qu for the acting member, and other values leave the acting
        // member's fields at their defaults.
        string Result_x = AllText.Text_JiaoHuJinDu[249][Mainload.SetData[4]];
        // Each ActPosi from 0 to 4 gives the same base of 40. Any other value leaves 0, which
        // lowers the gate threshold by 40. ActPosi also matters later, where 3 blocks the event
        // step.
        int TestPeople = 0;
        if(ActPosi == 0)
        {
            TestPeople = 40;
        }
        else if(ActPosi == 1)
        {
            TestPeople = 40;
        }
        else if (ActPosi == 2)
        {
            TestPeople = 40;
        }
        else if (ActPosi == 3)
        {
            TestPeople = 40;
        }
        else if (ActPosi == 4)
        {
            TestPeople = 40;
        }

        // ParamValue is the family-rank term, ParamValue1 the other member's own column, and
        // ParamValue2 their sum with the house value. ParamValueczd is the contest threshold.
        float ParamValue = 0;
        float ParamValue1 = 0;
        float ParamValue2 = 0;

        float ParamValueczd = 0;

        // Candidate event ids collected in the event step; one of them is chosen at random.
        List<string> UpList = new List<string>();

        string EventId = "0";
        string EventValue = "0";

        int PureSoul = 0;

        // Compared with PureSoul from the other house in both event candidates.
        int Muxin = int.Parse(Mainload.FamilyData[2]);
        float MemberLv = 0;
        float MemberLv2 = 0;

        float MemberMood = 0;

        int MemberName = 0;
        int MemberName2 = 0;
        string OtherMemberClass = "0";
        string NowMemberClass = "0";
        // Stays "null" unless the gate roll fails, so the event step runs only after a failed
        // gate.
        string LogEvent = "null";

        // Despite its name, this holds the first '|' field of the acting member's record, and it
        // fills "@" in texts 252 and 253.
        string OtherName = "null";

        if (MemberNowClassID == 0)
                    {
                        OtherName = Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0];
                    }
                    else if(MemberNowClassID == 1)
                    {
                        OtherName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[0];
                    }

                    if (MemberClass == 11)
                    {
                        // Ten points per unit of difference between FamilyData[4] and the house's
                        // column 7, floored at -10 but not capped above. Example: 2 against 5
                        // gives -30, clamped to -10; 6 against 4 gives +20.
                        ParamValue = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
                        if (ParamValue < -10)
                        {
                            ParamValue = -10;
                        }
                        // EventId is field 8 of the '|'-split column 2 and is matched against 0,
                        // 1, 7 and 11 in the event step.
                        EventId = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[8];
                        PureSoul = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
                        // MemberLv and MemberName are read before any contest change, so the event
                        // comparisons use pre-interaction values.
                        MemberLv = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
                        MemberMood = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
                        MemberName = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);
                        OtherMemberClass = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[4];
                        ParamValue1 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
                        // ParamValue2 adds the house value from ShiJia_Now column 3 to the other
                        // member's column 15. The event step separately requires ParamValue1 below
                        // 20.
                        ParamValue2 = ParamValue1 + MemberMood;

                        // Gate threshold = 40 + ParamValue + ParamValue2. Example: base 40,
                        // ParamValue 20, column 15 of 15 and house value 10 give 85.
                        if (TrueRandom.GetRanom(100) < (TestPeople + ParamValue + ParamValue2))
                        {
                            if (MemberNowClassID == 0)
                            {
                                // TiliCost is charged only when the gate passes, before the
                                // contest roll, so it is paid whether the contest is won or lost.
                                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                                // Member_now keeps this value in the whole column 5, while the
                                // Member_qu branch takes field 8 of its '|'-split column 2.
                                EventValue = Mainload.Member_now[MemberNowIndex][5];
                                MemberLv2 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                                MemberName2 = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                                NowMemberClass = Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[4];

                                // Contest threshold = 40 + 3 × (own column 7 − other column 4).
                                // Example: 30 against 25 gives 40 + 15 = 55.
                                ParamValueczd = 40 + (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4])) * 3;

                                if (TrueRandom.GetRanom(100) < ParamValueczd)
                                {
                                    // On a win, the gain is a twentieth of how far the other
                                    // member's column 17 leads the own column 16, floored at 0.
                                    // Example: 80 against 60 gives 1. When the own value is
                                    // already higher, the change is 0.
                                    float nowjiang = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) - float.Parse(Mainload.Member_now[MemberNowIndex][16])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], nowjiang.ToString(), true);

                                    // With a 30% roll, the other member loses the same amount the
                                    // acting member gained.
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (-nowjiang).ToString(), true);
                                    }

                                    // Text 250 takes "$" as a name and "@" as the amount with two
                                    // decimals; on a win the name is the acting member's.
                                    Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                }
                                else
                                {
                                    // On a loss the gap is measured the other way, own minus
                                    // other, floored at 0. Example: own 60 against other 80 gives
                                    // 0, so a weaker member who loses changes nothing.
                                    float nowjiang = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    // With a 30% roll, the acting member loses nowjiang and text
                                    // 251 names them. Otherwise text 250 is shown with the other
                                    // member's name.
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], (-nowjiang).ToString(), true);

                                        Result_x = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    else
                                    {
                                        Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    // On a loss, the other member always gains nowjiang, whichever
                                    // text was chosen.
                                    Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], nowjiang.ToString(), true);
                                }
                            }
                            else if (MemberNowClassID == 1)
                            {
                                // Member_qu keeps this value in column 20 and the contest values
                                // in columns 6 and 12, where Member_now uses 30, 7 and 16.
                                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                                EventValue = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[8];
                                MemberLv2 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                                MemberName2 = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                                NowMemberClass = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[4];

                                ParamValueczd = 40 + (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4])) * 3;

                                if (TrueRandom.GetRanom(100) < ParamValueczd)
                                {
                                    float nowjiang = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) - float.Parse(Mainload.Member_qu[MemberNowIndex][12])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }

                                    Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], nowjiang.ToString(), true);

                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], (-nowjiang).ToString(), true);
                                    }

                                    Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));

                                }
                                else
                                {
                                    float nowjiang = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], (-nowjiang).ToString(), true);

                                        Result_x = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    else
                                    {
                                        Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17], nowjiang.ToString(), true);

                                }

                            }
                        }
                        else
                        {
                            // LogEvent records the house index and the other member's column 0,
                            // joined by "@". The event step later splits it back into both parts
                            // for AddMemberEvent.
                            LogEvent = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                            // On a failed gate no TiliCost is charged and nothing changes. Only
                            // the acting member's fields are read, for the event checks.
                            if (MemberNowClassID == 0)
                            {
                                EventValue = Mainload.Member_now[MemberNowIndex][5];
                                MemberLv2 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                                MemberName2 = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                                NowMemberClass = Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[4];
                            }
                            else if (MemberNowClassID == 1)
                            {
                                EventValue = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[8];
                                MemberLv2 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                                MemberName2 = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                                NowMemberClass = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[4];
                            }
                        }
                    }
                    else if (MemberClass == 12)
                    {
                        // Same flow as MemberClass 11, but the other member's values come from
                        // Member_Other_qu: column 10 for the contested value, 15 for MemberName
                        // and 12 for ParamValue1.
                        ParamValue = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10;
                        if (ParamValue < -10)
                        {
                            ParamValue = -10;
                        }
                        EventId = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[8];
                        PureSoul = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
                        MemberLv = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
                        MemberMood = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
                        MemberName = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);
                        OtherMemberClass = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[4];
                        ParamValue1 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
                        ParamValue2 = ParamValue1 + MemberMood;

                        if (TrueRandom.GetRanom(100) < (TestPeople + ParamValue + ParamValue2))
                        {
                            if (MemberNowClassID == 0)
                            {
                                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                                EventValue = Mainload.Member_now[MemberNowIndex][5];
                                MemberLv2 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                                MemberName2 = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                                NowMemberClass = Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[4];

                                // Contest threshold as in the MemberClass 11 branch, with the
                                // other side's column 4 read from Member_Other_qu.
                                ParamValueczd = 40 + (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4])) * 3;

                                if (TrueRandom.GetRanom(100) < ParamValueczd)
                                {
                                    float nowjiang = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) - float.Parse(Mainload.Member_now[MemberNowIndex][16])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], nowjiang.ToString(), true);

                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], (-nowjiang).ToString(), true);
                                    }

                                    Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                }
                                else
                                {
                                    // Loss path mirrors the MemberClass 11 branch: a 30% own loss
                                    // with text 251, or text 250 naming the other member, and the
                                    // other member always gains.
                                    float nowjiang = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_now[MemberNowIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][16], (-nowjiang).ToString(), true);

                                        Result_x = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    else
                                    {
                                        Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], nowjiang.ToString(), true);

                                }
                            }
                            else if (MemberNowClassID == 1)
                            {
                                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                                EventValue = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[8];
                                MemberLv2 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                                MemberName2 = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                                NowMemberClass = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[4];

                                // Member_qu against Member_Other_qu: own columns 6 and 12 face the
                                // other's columns 4 and 10.
                                ParamValueczd = 40 + (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4])) * 3;

                                if (TrueRandom.GetRanom(100) < ParamValueczd)
                                {
                                    float nowjiang = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) - float.Parse(Mainload.Member_qu[MemberNowIndex][12])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }

                                    Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], nowjiang.ToString(), true);

                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], (-nowjiang).ToString(), true);
                                    }
                                    Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));

                                }
                                else
                                {
                                    float nowjiang = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10])) / 20;
                                    if (nowjiang < 0)
                                    {
                                        nowjiang = 0;
                                    }
                                    if (TrueRandom.GetRanom(100) < 30)
                                    {
                                        Mainload.Member_qu[MemberNowIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][12], (-nowjiang).ToString(), true);

                                        Result_x = AllText.Text_JiaoHuJinDu[251][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    else
                                    {
                                        Result_x = AllText.Text_JiaoHuJinDu[250][Mainload.SetData[4]].Replace("$", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[] { '|' })[0]).Replace("@", nowjiang.ToString("f2"));
                                    }
                                    Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10], nowjiang.ToString(), true);

                                }

                            }
                        }
                        else
                        {
                            // Same LogEvent format as the MemberClass 11 branch, so the event step
                            // handles both tables the same way.
                            LogEvent = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                            if (MemberNowClassID == 0)
                            {
                                EventValue = Mainload.Member_now[MemberNowIndex][5];
                                MemberLv2 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                                MemberName2 = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
                                NowMemberClass = Mainload.Member_now[MemberNowIndex][4].Split(new char[] { '|' })[4];
                            }
                            else if (MemberNowClassID == 1)
                            {
                                EventValue = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[8];
                                MemberLv2 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                                MemberName2 = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                                NowMemberClass = Mainload.Member_qu[MemberNowIndex][2].Split(new char[] { '|' })[4];
                            }
                        }
                    }

        //取得心性的欢欲邀请
        if (TrueRandom.GetRanom(100) < 30 && ActPosi != 3 && ParamValue1 < 20 && LogEvent != "null")
        {
            
            // The enclosing check needs a 30% roll, ActPosi other than 3, ParamValue1 below 20 and
            // a filled LogEvent. Candidate 67 also needs FamilyData[2] below the house's column 2,
            // the acting member's value below the other's, and a house value below 20.
            if (Muxin < PureSoul && MemberLv2 < MemberLv && MemberMood < 20)
            {
                // EventId is accepted when it is 0, 1, 7 or 11.
                if (EventId == "0" || EventId == "1" || EventId == "0" || EventId == "7" || EventId == "11")
                {
                    // An EventValue of "11" on the acting member blocks candidate 67 even when
                    // every other check passes.
                    if(EventValue != "11")
                    {
                      UpList.Add("67");  
                    }
                    
                }
            }


            // Candidate 68 needs the acting member's MemberName2 above 80 and above the other's
            // MemberName, and different field-4 values on the two records. It also needs the same
            // three conditions as candidate 67.
            if (MemberName2 > 80 && MemberName2 > MemberName && OtherMemberClass != NowMemberClass && Muxin < PureSoul && MemberLv2 < MemberLv && MemberMood < 20)
            {
                UpList.Add("68");
            }

            // When both candidates qualify, each is picked by the roll over UpList.Count. When
            // neither does, Result_x stays text 249.
            if(UpList.Count > 0)
            {
                string oneup = UpList[TrueRandom.GetRanom(UpList.Count)];

                // Event string: the chosen id, then LogEvent (house index "@" member id), then "0"
                // and "1", all joined by "@".
                string addEV =  oneup + "@" + LogEvent + "@" + "0" + "@1";

                // The third argument passes the table of the acting member (0 or 1). The house
                // index and member id are split back out of LogEvent.
                if(MemberNowClassID == 0)
                {
                   CreateMemberEvent.AddMemberEvent(addEV, -1,0, MemberNowIndex, int.Parse(LogEvent.Split('@')[0]), LogEvent.Split('@')[1],false,true);
                }
                else if (MemberNowClassID == 1)
                {
                   CreateMemberEvent.AddMemberEvent(addEV, -1,1, MemberNowIndex, int.Parse(LogEvent.Split('@')[0]), LogEvent.Split('@')[1],false,true);
                }
                // The chosen id replaces the default text with 252 for 67 or 253 for 68, each
                // filling "@" with OtherName.
                if(oneup == "67")
                {
                    Result_x = AllText.Text_JiaoHuJinDu[252][Mainload.SetData[4]].Replace("@", OtherName);
                }
                else if (oneup == "68")
                {
                    Result_x = AllText.Text_JiaoHuJinDu[253][Mainload.SetData[4]].Replace("@", OtherName);
                }
               
            }

        }
        // Set on every path, including when MemberClass matches neither table.
        Mainload.isTimeGoDay = true;
        return Result_x;
    }

}
