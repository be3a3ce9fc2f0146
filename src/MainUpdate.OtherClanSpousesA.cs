/*
 * Runs a per-frame update over every entry in one group of Mainload.Member_Other_qu, where each
 * entry is a list of strings whose numeric values are parsed, changed and written back as strings.
 * When Time_now[0] is above 1 and Time_now[1] is 1, an entry is first advanced by one step and may
 * be removed once slot 3 reaches a limit. Each remaining entry then ticks down its buff list,
 * grows its stat slots and moves its other slots. It also runs a countdown in slot 13 that can
 * call New_MemberOther and queue messages into Mainload.Event_now. Removal through
 * FormulaData.Member_OtherQu_Dead is followed by stepping the index back, and the coroutine yields
 * once per entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class MainUpdate : MonoBehaviour
{

    /// <summary>
    /// ShijiaIndex picks the group in Member_Other_qu, and the same index is passed to every
    /// FormulaData helper and written into each queued event string.
    /// </summary>
    private IEnumerator MemberOtherQu_UpdateA(int ShijiaIndex)
    {
        // An index past the last group ends the coroutine at once, without any yield.
        if (ShijiaIndex < Mainload.Member_Other_qu.Count)
        {
            // Count is read again on every pass, so removals made inside the body shrink the
            // bound.
            for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex].Count; i++)
            {
                // MemberIf is set only when the step below removes the entry, and it makes the
                // rest of the body skip that index.
                bool MemberIf = false;

                // The step that advances slot 3 by one runs only when Time_now[0] is above 1 and
                // Time_now[1] equals 1.
                if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
                {
                    // The limit is part 5 of the '|'-separated slot 2. With slot 3 at 60 and a
                    // limit of 60, the entry is handed to Member_OtherQu_Dead.
                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) >= int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[5]))
                    {
                        MemberIf = true;
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                        // Stepping i back makes the loop's i++ revisit index i, which holds the
                        // following entry if that call removed this one.
                        i--;
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex][i][15] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][15], FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])).ToString(), true);
                        // Slot 5 changes here only while it is above zero.
                        if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][5]) > 0)
                        {
                            Mainload.Member_Other_qu[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])).ToString(), true);
                        }
                        // Slot 17 is driven by the buff list in slot 24, which is read here before
                        // the buff pass below rewrites it.
                        Mainload.Member_Other_qu[ShijiaIndex][i][17] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][17], FormulaData.JiMouChangeYear(Mainload.Member_Other_qu[ShijiaIndex][i][24].Split('|')).ToString(), false);
                        Mainload.Member_Other_qu[ShijiaIndex][i][3] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) + 1).ToString();
                    }
                }

                if (MemberIf == false)
                {
                    // Accumulators: 1 to 4 add to the four base rates, 5 goes to slot 8, 6 to slot
                    // 16 and 7 to slot 10. Field 8 multiplies all growth and stays 1 unless buff
                    // 19 is present.
                    float NewBuffData1 = 0;
                    float NewBuffData2 = 0;
                    float NewBuffData3 = 0;
                    float NewBuffData4 = 0;
                    int NewBuffData5 = 0;
                    int NewBuffData6 = 0;
                    float NewBuffData7 = 0;
                    float NewBuffData8 = 1;

                    //BUFF
                    if (Mainload.Member_Other_qu[ShijiaIndex][i][24] != "null")
                    {
                        // Each buff entry has the form "id@remaining", and the entries are joined
                        // by '|'.
                        string[] AllBuf = Mainload.Member_Other_qu[ShijiaIndex][i][24].Split('|');
                        string forstr = "null";
                        for (int w = 0; w < AllBuf.Length; w++)
                        {
                            string[] shijiabuff2 = AllBuf[w].Split('@');
                            // Buff 19 cuts every stat gain this pass to 5%, wherever it sits in
                            // the list.
                            if (shijiabuff2[0] == "19")
                            {
                                NewBuffData8 = 0.05f;
                            }
                            //AllBuffData
                            NewBuffData1 = NewBuffData1 + float.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][2]);
                            // Columns 2 to 8 of the buff's row in AllBuffData are summed over all
                            // listed buffs. Each entry counts for this pass even if it expires
                            // below.
                            NewBuffData2 = NewBuffData2 + float.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][3]);
                            NewBuffData3 = NewBuffData3 + float.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][4]);
                            NewBuffData4 = NewBuffData4 + float.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][5]);
                            NewBuffData5 = NewBuffData5 + int.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][6]);
                            NewBuffData6 = NewBuffData6 + int.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][7]);
                            NewBuffData7 = NewBuffData7 + float.Parse(Mainload.AllBuffData[int.Parse(shijiabuff2[0])][8]);

                            // A remaining count of -1 keeps the entry unchanged, a count above 1
                            // is lowered by one, and a count of 1 or below drops the entry. For
                            // example, "3@2|7@-1|5@1" becomes "3@1|7@-1".
                            if (shijiabuff2[1] != "-1")
                            {
                                if (int.Parse(shijiabuff2[1]) > 1)
                                {
                                    shijiabuff2[1] = (int.Parse(shijiabuff2[1]) - 1).ToString();
                                    if (forstr == "null")
                                    {
                                        forstr = shijiabuff2[0] + "@" + shijiabuff2[1];
                                    }
                                    else
                                    {
                                        forstr = forstr + "|" + shijiabuff2[0] + "@" + shijiabuff2[1];
                                    }
                                }
                            }
                            else
                            {
                                if (forstr == "null")
                                {
                                    forstr = AllBuf[w];
                                }
                                else
                                {
                                    forstr = forstr + "|" + AllBuf[w];
                                }
                            }
                        }
                        // If no entry survives, forstr stays "null", the value the check above
                        // treats as having no buffs.
                        Mainload.Member_Other_qu[ShijiaIndex][i][24] = forstr;
                    }
                    //BUFF

                    var NewData = Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[2];
                    // Part 2 of slot 2 names one of four stats, and part 3 sets how strongly that
                    // stat is boosted.
                    var NewDatachange = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[3]);

                    
                    // Each stat gets its own random multiplier; a roll of 20 gives (20 + 50) / 100
                    // = 0.7.
                    List<float> NewMemberAddData = new List<float>() { (TrueRandom.GetRanom(50) + 50) / 100.0f, (TrueRandom.GetRanom(50) + 50) / 100.0f, (TrueRandom.GetRanom(50) + 50) / 100.0f, (TrueRandom.GetRanom(50) + 50) / 100.0f };

                    // Base growth rates for the four stats come from parts 3 to 6 of the
                    // '|'-separated slot 18.
                    List<float> MemberPlusXiuZhen = new List<float>() { float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[3]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[4]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[5]), float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[6]) };


                    // The chosen stat swaps its random multiplier for 1 + strength / 80 and its
                    // base for 0.15. A strength of 40 gives 1.5.
                    if (NewData == "1")
                    {
                        NewMemberAddData[0] = 1 + NewDatachange / 80.0f;
                        MemberPlusXiuZhen[0] = 0.15f;
                    }
                    else if (NewData == "2")
                    {
                        NewMemberAddData[1] = 1 + NewDatachange / 80.0f;
                        MemberPlusXiuZhen[1] = 0.15f;
                    }
                    else if (NewData == "3")
                    {
                        NewMemberAddData[2] = 1 + NewDatachange / 80.0f;
                        MemberPlusXiuZhen[2] = 0.15f;
                    }
                    else if (NewData == "4")
                    {
                        NewMemberAddData[3] = 1 + NewDatachange / 80.0f;
                        MemberPlusXiuZhen[3] = 0.15f;
                    }

                    // The factor shrinks as slot 3 rises. Slot 3 at 16 gives (40 - 16) / 30 = 0.8,
                    // and 40 or more clamps it to 0, which stops stat growth.
                    var NewA_ZCMath = 40 - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]);
                    NewA_ZCMath = NewA_ZCMath / 30.0f;
                    if (NewA_ZCMath < 0)
                    {
                        NewA_ZCMath = 0;
                    }
                    // Each gain is (base + buff bonus) × multiplier × factor × buff-19 scale. For
                    // example, (0.15 + 0) × 1.5 × 0.8 × 1 = 0.18, or 0.009 with buff 19 present.
                    List<float> MemberZCPlusData = new List<float>() { (MemberPlusXiuZhen[0] + NewBuffData1) * NewMemberAddData[0] * NewA_ZCMath * NewBuffData8, (MemberPlusXiuZhen[1] + NewBuffData2) * NewMemberAddData[1] * NewA_ZCMath * NewBuffData8, (MemberPlusXiuZhen[2] + NewBuffData3) * NewMemberAddData[2] * NewA_ZCMath * NewBuffData8, (MemberPlusXiuZhen[3] + NewBuffData4) * NewMemberAddData[3] * NewA_ZCMath * NewBuffData8 };

                    // The four gains go into slots 4 to 7 in that order.
                    Mainload.Member_Other_qu[ShijiaIndex][i][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][4], MemberZCPlusData[0].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][5], MemberZCPlusData[1].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][i][6] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][6], MemberZCPlusData[2].ToString(), true);
                    Mainload.Member_Other_qu[ShijiaIndex][i][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][7], MemberZCPlusData[3].ToString(), true);

                    var MemberAllZC = MemberZCPlusData[0] + MemberZCPlusData[1] + MemberZCPlusData[2] + MemberZCPlusData[3];
                    Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][10], (FormulaData.AutoAddShengYu(MemberAllZC) + NewBuffData7).ToString(), true);

                    // Slot 8 drifts by a random offset plus buff field 5; a roll of 3 gives 3 - 5
                    // = -2.
                    int NewRand = TrueRandom.GetRanom(11) - 5;
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][8], (NewRand + NewBuffData5).ToString(), false);
                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][16], (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[0]) + NewBuffData6).ToString(), false);
                    Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][10], float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[1]).ToString(), true);  
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][8], int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split('|')[2]).ToString(), false);

                    Mainload.Member_Other_qu[ShijiaIndex][i][20] = FormulaData.RelaxFuqi_OtherKing(Mainload.Member_Other_qu[ShijiaIndex][i][20]);

                    // Slot 8 is replaced outright by this call's result. The two additive edits to
                    // slot 8 above are already stored in the shared list when the call runs.
                    Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.MoodForFuqiRelax(ShijiaIndex, i);

                    if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
                    {

                        CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 1, i);

                        // A positive slot 11 counts down by column 3 of the AllMemberState row
                        // picked by slot 9. Once it is not positive and slot 9 is not "0",
                        // MemberDataChangeForState runs instead.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) > 0)
                        {
                            Mainload.Member_Other_qu[ShijiaIndex][i][11] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][9])][3])).ToString();
                        }
                        else if (Mainload.Member_Other_qu[ShijiaIndex][i][9] != "0")
                        {
                            FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, i);
                        }


                        // The slot 13 countdown can start only while it is idle (-1), part 4 of
                        // slot 2 is "0", and slot 9 is "0" or "16".
                        if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[4] == "0")
                        {
                            if (Mainload.Member_Other_qu[ShijiaIndex][i][9] == "0" || Mainload.Member_Other_qu[ShijiaIndex][i][9] == "16")
                            {
                                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 1, i, true))
                                {
                                    // Starting at 10 means the block below already runs on this
                                    // same pass. A message is queued only when part 1 of slot 2 is
                                    // "-1", in the form "170|2|group@1@slot0|null|0".
                                    Mainload.Member_Other_qu[ShijiaIndex][i][13] = "10";
                                    if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                    {
                                        Mainload.Event_now.Add(new List<string>() { "20", "170|2|" + ShijiaIndex + "@" + "1" + "@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0" });
                                    }
                                }
                            }
                        }


                        // Each pass either cancels the countdown, with a roll below 40 minus slot
                        // 16 (slot 16 at 25 needs a roll below 15), or lowers it by one.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) > 0)
                        {
                            if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]))
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "168|2|" + ShijiaIndex + "@" + "1" + "@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0" });
                                }


                            }
                            else
                            {
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) - 1).ToString();
                            }

                        }
                        // The countdown hits "0" on the pass that lowers it from 1, and it is
                        // resolved here on that same pass.
                        if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "0")
                        {

                            // The roll's range is slot 16 itself, and the result is compared with
                            // 10.
                            if (TrueRandom.GetRanom(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16])) < 10)
                            {
                                if (TrueRandom.GetRanom(100) < 50)
                                {
                                    FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);
                                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = "0";
                                }
                                else
                                {
                                    // Slot 16 is lowered instead; a roll of 5 takes away 45, which
                                    // can push it to zero or below and also lead to removal.
                                    Mainload.Member_Other_qu[ShijiaIndex][i][16] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) - (TrueRandom.GetRanom(20) + 40)).ToString();
                                }
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
                                // Message 169 is queued only if the entry survives, with slot 16
                                // still positive.
                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1" && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "169|2|" + ShijiaIndex + "@" + "1" + "@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0" });
                                }
                            }
                            else
                            {
                                // On the other branch the countdown is reset and a new entry is
                                // made from part 9 of slot 2 and this entry's slot 0, with message
                                // 157.
                                Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
                                FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);
                                if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split('|')[1] == "-1")
                                {
                                    Mainload.Event_now.Add(new List<string>() { "20", "157|2|" + ShijiaIndex + "@" + "1" + "@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0" });
                                }


                            }

                        }

                        // This check catches both branches above, so an entry can be created and
                        // removed on the same pass.
                        if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) <= 0)
                        {
                            FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                            i--;
                        }
                    }
                    else
                    {
                        FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
                        i--;
                    }

                }

                // The test uses the current Count, so after a removal the smaller list is
                // compared. It asks for a stop by name once i reaches the last index.
                if (i >= Mainload.Member_Other_qu[ShijiaIndex].Count - 1)
                {
                    StopCoroutine("MemberOtherQu_UpdateA");
                }
                // The yield comes after every index, including removed ones, so one entry is
                // handled per frame.
                yield return null;
            }
        }
    }
}
