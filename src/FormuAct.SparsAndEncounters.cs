/*
 * Resolves sparring bouts and several outcome events between a member in Mainload.Member_now (or
 * Member_qu) and a counterpart picked by ShijiaIndexA, MemberClassA and MemberIndexA. The three
 * sparring methods share one shape. Each reads one stat from each side and raises the weaker
 * side's stat by a fraction of the gap, or raises both sides slightly on a tie. It may also attach
 * a buff to the side that gained, then returns a tip string. The event methods either roll against
 * a member stat or fire outright. On success they add to Mainload.CGNum[1], call
 * FormulaData.RelaxChangeShiJia, queue a Mainload.Tip_Show entry and return the result text, all
 * by editing Mainload's string tables in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    //切磋--文武(被动)
    public static string QieCuo_Wen_BeiDong(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int MemberIndexB)
    {
        // Every branch below overwrites this, so the empty value is never returned.
        string TipString = "";
        float NowValue = 0;
        // B's compared stat is column 7 of B's Member_now row; float.Parse throws if the cell does
        // not hold a number.
        float NowValue_B = float.Parse(Mainload.Member_now[MemberIndexB][7]);
        // Keeps "null" unless a branch below finds A's row; it fills the "@" of the tip when A is
        // the side that gains.
        string KingOrNot = "null";
        // B's display name is the text before the first '|' in column 4.
        string MemberIndexBName = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
        // ShijiaIndexA -2 selects the Member_King tables, and a non-negative value selects that
        // entry of Member_other / Member_Other_qu; MemberClassA 0 or 1 chooses the plain or _qu
        // table. Any other combination leaves NowValue at 0 and writes to no A-side row.
        if (ShijiaIndexA == -2)
        {
            if (MemberClassA == 0)
            {
                // A's compared stat is column 4 and A's name is in column 2, in all four tables.
                NowValue = float.Parse(Mainload.Member_King[MemberIndexA][4]);
                KingOrNot = Mainload.Member_King[MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_King_qu[MemberIndexA][4]);
                KingOrNot = Mainload.Member_King_qu[MemberIndexA][2].Split('|')[0];
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            if (MemberClassA == 0)
            {
                NowValue = float.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][4]);
                KingOrNot = Mainload.Member_other[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][4]);
                KingOrNot = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
        }
        // Only the weaker side gains; the stronger side's stat is not written in either unequal
        // branch.
        if (NowValue > NowValue_B)
        {
            // Buff chance grows with the gap. A gap of 15 compares the GetRanom(100) roll against
            // 45, and a gap above about 33.3 makes the threshold exceed 100.
            if (TrueRandom.GetRanom(100) < (NowValue - NowValue_B) * 3f)
            {
                // -1 with class 0 addresses B's Member_now row; 15 is the buff id for this
                // sparring type, and the other two types use 16 and 17.
                FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndexB, 15);
            }
            // Gain is a thirtieth of the gap: A at 40 against B at 25 gives B 15 / 30 = 0.5.
            float ValueChangeA = (NowValue - NowValue_B) / 30f;
            // The gain is passed as text, and YiBaiNumChange with true returns the new cell text
            // for B's column 7.
            Mainload.Member_now[MemberIndexB][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][7], ValueChangeA.ToString(), true);
            // Text 416 names whoever gained, here B.
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", MemberIndexBName);
        }
        else if (NowValue < NowValue_B)
        {
            // Mirror of the branch above: A at 25 against B at 40 adds 0.5 to A's column 4.
            float ValueChangeB = (NowValue_B - NowValue) / 30;
            // The table chosen here must match the one NowValue was read from, so the roll, buff
            // and gain land on the same member.
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        // -2 with class 0 points the buff at A's Member_King row, the same row the
                        // stat came from.
                        FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberIndexA, 15);
                    }
                    Mainload.Member_King[MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][4], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        // Class 1 makes the buff target A's Member_King_qu row.
                        FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberIndexA, 15);
                    }
                    Mainload.Member_King_qu[MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][4], ValueChangeB.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        // Here the first argument is the entry index itself, so the buff targets
                        // A's row in Member_other.
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 0, MemberIndexA, 15);
                    }
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][4], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 1, MemberIndexA, 15);
                    }
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][4], ValueChangeB.ToString(), true);
                }
            }
            // Text 416 again, now naming A by the column-2 name read earlier.
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", KingOrNot);
        }
        else
        {
            // On a tie there is no buff roll, and both sides gain a two-hundredth of the shared
            // value: 30 against 30 adds 0.15 to each.
            float ValueChangeC = NowValue / 200;
            // B's column 7 is raised first, then A's matching column 4 below.
            Mainload.Member_now[MemberIndexB][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][7], ValueChangeC.ToString(), true);
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_King[MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][4], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_King_qu[MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][4], ValueChangeC.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][4], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][4], ValueChangeC.ToString(), true);
                }
            }
            // The tie uses text 417, which receives no name.
            TipString = AllText.Text_JiaoHuJinDu[417][Mainload.SetData[4]];
        }
        // Mainload.SetData[4] selects which entry of each text row is returned, here and in every
        // method below.
        return TipString;
    }
    //切磋--武武(被动)
    public static string QieCuo_Wu_BeiDong(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int MemberIndexB)
    {
        string TipString = "";
        float NowValue = 0;
        // Same procedure as the method above, but B's stat is column 8, A's stat is column 5 and
        // the buff id is 16.
        float NowValue_B = float.Parse(Mainload.Member_now[MemberIndexB][8]);
        string KingOrNot = "null";
        string MemberIndexBName = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
        if (ShijiaIndexA == -2)
        {
            if (MemberClassA == 0)
            {
                NowValue = float.Parse(Mainload.Member_King[MemberIndexA][5]);
                KingOrNot = Mainload.Member_King[MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_King_qu[MemberIndexA][5]);
                KingOrNot = Mainload.Member_King_qu[MemberIndexA][2].Split('|')[0];
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            if (MemberClassA == 0)
            {
                NowValue = float.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][5]);
                KingOrNot = Mainload.Member_other[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][5]);
                KingOrNot = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
        }
        // The stronger side is again left unchanged; only B gains in this branch.
        if (NowValue > NowValue_B)
        {
            if (TrueRandom.GetRanom(100) < (NowValue - NowValue_B) * 3f)
            {
                FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndexB, 16);
            }
            // A at 50 against B at 35 raises B's column 8 by 0.5, and the buff roll is compared
            // against 45.
            float ValueChangeA = (NowValue - NowValue_B) / 30;
            Mainload.Member_now[MemberIndexB][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][8], ValueChangeA.ToString(), true);
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", MemberIndexBName);
        }
        else if (NowValue < NowValue_B)
        {
            // The gap is positive here, so A's column 5 rises by a thirtieth of it.
            float ValueChangeB = (NowValue_B - NowValue) / 30;
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberIndexA, 16);
                    }
                    Mainload.Member_King[MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][5], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberIndexA, 16);
                    }
                    Mainload.Member_King_qu[MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][5], ValueChangeB.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 0, MemberIndexA, 16);
                    }
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][5], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 1, MemberIndexA, 16);
                    }
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][5], ValueChangeB.ToString(), true);
                }
            }
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", KingOrNot);
        }
        else
        {
            // A tie of 20 against 20 adds 0.1 to B's column 8 and to A's column 5.
            float ValueChangeC = NowValue / 200;
            Mainload.Member_now[MemberIndexB][8] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][8], ValueChangeC.ToString(), true);
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_King[MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][5], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_King_qu[MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][5], ValueChangeC.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][5], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][5], ValueChangeC.ToString(), true);
                }
            }
            // Tie text 417 is shared with the other sparring types.
            TipString = AllText.Text_JiaoHuJinDu[417][Mainload.SetData[4]];
        }
        return TipString;
    }
    //切磋--仪武(被动)
    public static string QieCuo_Yi_BeiDong(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int MemberIndexB)
    {
        string TipString = "";
        float NowValue = 0;
        // Same procedure again, but B's stat is column 10, A's stat is column 7 and the buff id is
        // 17.
        float NowValue_B = float.Parse(Mainload.Member_now[MemberIndexB][10]);
        string KingOrNot = "null";
        string MemberIndexBName = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
        if (ShijiaIndexA == -2)
        {
            if (MemberClassA == 0)
            {
                NowValue = float.Parse(Mainload.Member_King[MemberIndexA][7]);
                KingOrNot = Mainload.Member_King[MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_King_qu[MemberIndexA][7]);
                KingOrNot = Mainload.Member_King_qu[MemberIndexA][2].Split('|')[0];
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            if (MemberClassA == 0)
            {
                NowValue = float.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][7]);
                KingOrNot = Mainload.Member_other[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
            else if (MemberClassA == 1)
            {
                NowValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][7]);
                KingOrNot = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[0];
            }
        }
        // Text selection matches the other two methods: 416 for a win by either side, 417 for a
        // tie.
        if (NowValue > NowValue_B)
        {
            if (TrueRandom.GetRanom(100) < (NowValue - NowValue_B) * 3f)
            {
                FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberIndexB, 17);
            }
            // A at 22 against B at 10 adds 0.4 to B's column 10.
            float ValueChangeA = (NowValue - NowValue_B) / 30;
            Mainload.Member_now[MemberIndexB][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][10], ValueChangeA.ToString(), true);
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", MemberIndexBName);
        }
        else if (NowValue < NowValue_B)
        {
            // The stores below write column 7 of A's row, the column NowValue was read from.
            float ValueChangeB = (NowValue_B - NowValue) / 30;
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberIndexA, 17);
                    }
                    Mainload.Member_King[MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][7], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberIndexA, 17);
                    }
                    Mainload.Member_King_qu[MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][7], ValueChangeB.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 0, MemberIndexA, 17);
                    }
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][7], ValueChangeB.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    if (TrueRandom.GetRanom(100) < (NowValue_B - NowValue) * 3f)
                    {
                        FormulaData.CreatMemberBuff_HouTian(ShijiaIndexA, 1, MemberIndexA, 17);
                    }
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][7], ValueChangeB.ToString(), true);
                }
            }
            TipString = AllText.Text_JiaoHuJinDu[416][Mainload.SetData[4]].Replace("@", KingOrNot);
        }
        else
        {
            // A tie at 40 adds 0.2 to each side.
            float ValueChangeC = NowValue / 200;
            Mainload.Member_now[MemberIndexB][10] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndexB][10], ValueChangeC.ToString(), true);
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_King[MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][7], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_King_qu[MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][7], ValueChangeC.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][7], ValueChangeC.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][7], ValueChangeC.ToString(), true);
                }
            }
            TipString = AllText.Text_JiaoHuJinDu[417][Mainload.SetData[4]];
        }
        return TipString;
    }
    //斜腹孤
    public static string Xie_Fu_Gu_Event(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int memberIndex)
    {
        // The failure text is the default and is replaced only when the roll succeeds.
        string TString = AllText.Text_JiaoHuJinDu[422][Mainload.SetData[4]];
        // Member_now column 7 doubles as the success threshold against a GetRanom(50) roll; a
        // value of 30 succeeds on any roll under 30.
        float ShjilAProblity = float.Parse(Mainload.Member_now[memberIndex][7]);

        if (TrueRandom.GetRanom(50) < ShjilAProblity)
        {
            // The reward is the second '|' field of column 2 of event row 35; int.Parse throws if
            // that field is not an integer.
            int BACK = int.Parse(Mainload.AllShiJiaEvent_Auto[35][2].Split('|')[1]);
            // CGNum[1] is stored as text, so it is parsed, increased by the reward and written
            // back.
            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + BACK).ToString();
            // The first '|' field of column 1 of the same row is the amount passed to
            // RelaxChangeShiJia for the A-side member named by MemberIndexA, ShijiaIndexA and
            // MemberClassA.
            FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[35][1].Split('|')[0]), ShijiaIndexA, MemberClassA);
            // A fixed gain of 1 is added to column 16 of the same Member_now row that supplied the
            // threshold.
            float zizhiUp = 1;
            Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], zizhiUp.ToString(), true);
            // Success text 421 shows the reward amount.
            TString = AllText.Text_JiaoHuJinDu[421][Mainload.SetData[4]].Replace("@", BACK.ToString());
            // The tip pairs "0" with Text_UIA 402, where @ is the relation amount, $ is the
            // 1-point gain and ^ is the reward.
            Mainload.Tip_Show.Add(new List<string>
            {
                "0",
                AllText.Text_UIA[402][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[35][1].Split('|')[0]).Replace("$", zizhiUp.ToString()).Replace("^", BACK.ToString())
            });
        }

        // Returns either text 422 or text 421, depending on the roll.
        return TString;
    }
    //探商孤
    public static string Tan_Shang_Gu_Event(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int MemberClass, int  memberIndex)
    {
        // Text 427 is returned when the roll fails.
        string TString = AllText.Text_JiaoHuJinDu[427][Mainload.SetData[4]];
        float ShjilAProblity = 0;
        // MemberClass selects the table. Class 0 reads Member_now column 9 and later raises column
        // 16, and class 1 reads Member_qu column 8 and raises column 12. Any other value leaves
        // the threshold at 0 and raises no column.
        if (MemberClass == 0)
        {
            ShjilAProblity = float.Parse(Mainload.Member_now[memberIndex][9]);
        }
        else if (MemberClass == 1)
        {
            ShjilAProblity = float.Parse(Mainload.Member_qu[memberIndex][8]);
        }

        // The same GetRanom(50) threshold test as the event above, using this member's stat.
        if (TrueRandom.GetRanom(50) < ShjilAProblity)
        {
            // Event row 36 supplies the reward and the relation amount, read from the same fields
            // as row 35 above.
            int BACK = int.Parse(Mainload.AllShiJiaEvent_Auto[36][2].Split('|')[1]);
            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + BACK).ToString();
            FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[36][1].Split('|')[0]), ShijiaIndexA, MemberClassA);
            float zizhiUp = 1;

            // The 1-point gain must go to the table that supplied the threshold, so it branches on
            // MemberClass again.
            if (MemberClass == 0)
            {
                Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], zizhiUp.ToString(), true);
            }
            else if (MemberClass == 1)
            {
                Mainload.Member_qu[memberIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_qu[memberIndex][12], zizhiUp.ToString(), true);
            }
            // Success text 426 shows the reward.
            TString = AllText.Text_JiaoHuJinDu[426][Mainload.SetData[4]].Replace("@", BACK.ToString());
            Mainload.Tip_Show.Add(new List<string>
            {
                "0",
                AllText.Text_UIA[402][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[36][1].Split('|')[0]).Replace("$", zizhiUp.ToString()).Replace("^", BACK.ToString())
            });
        }

        // Returns either text 427 or text 426.
        return TString;
    }
    //犰子化
    public static string QiuZiHua_Event(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int memberIndex)
    {
        // There is no roll, so this event pays out on every call; its text shows the row-8 reward
        // before the reward is applied.
        string TString = AllText.Text_JiaoHuJinDu[469][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[8][2].Split('|')[1]);

        // The same reward field is parsed again here and added to CGNum[1].
        Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + int.Parse(Mainload.AllShiJiaEvent_Auto[8][2].Split('|')[1])).ToString();
        // The relation amount is the first '|' field of column 1 of row 8.
        FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[8][1].Split('|')[0]), ShijiaIndexA, MemberClassA);
        // Column 0 of row 8 is parsed as an int and passed to FamilyLvSW; the same cell also fills
        // the tip's @.
        FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[8][0]));
        // This tip uses Text_TipShow 229 instead of Text_UIA 402: @ is column 0, $ is the relation
        // amount and ^ is the reward.
        Mainload.Tip_Show.Add(new List<string>
        {
            "0",
            AllText.Text_TipShow[229][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[8][0]).Replace("$", Mainload.AllShiJiaEvent_Auto[8][1].Split('|')[0]).Replace("^", Mainload.AllShiJiaEvent_Auto[8][2].Split('|')[1])
        });

        return TString;
    }
    //仙遗孤
    public static string Xian_Yi_Gu_Event(int ShijiaIndexA, int MemberClassA, int MemberIndexA, int memberIndex)
    {
        // Text 432 is returned when the roll fails.
        string TString = AllText.Text_JiaoHuJinDu[432][Mainload.SetData[4]];
        // Member_now column 10 is the threshold for this event.
        float ShjilAProblity = float.Parse(Mainload.Member_now[memberIndex][10]);

        if (TrueRandom.GetRanom(50) < ShjilAProblity)
        {
            // Event row 37 supplies the reward and the relation amount.
            int BACK = int.Parse(Mainload.AllShiJiaEvent_Auto[37][2].Split('|')[1]);
            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + BACK).ToString();
            FormulaData.RelaxChangeShiJia(MemberIndexA, float.Parse(Mainload.AllShiJiaEvent_Auto[37][1].Split('|')[0]), ShijiaIndexA, MemberClassA);
            float zizhiUp = 1;
            // Column 16 gains 1, as in the other rolled events.
            Mainload.Member_now[memberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[memberIndex][16], zizhiUp.ToString(), true);

            // Success text 431 shows the reward.
            TString = AllText.Text_JiaoHuJinDu[431][Mainload.SetData[4]].Replace("@", BACK.ToString());
            // The tip is built the same way as in the other rolled events, using row 37's relation
            // amount.
            Mainload.Tip_Show.Add(new List<string>
            {
                "0",
                AllText.Text_UIA[402][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[37][1].Split('|')[0]).Replace("$", zizhiUp.ToString()).Replace("^", BACK.ToString())
            });
        }

        // Returns either text 432 or text 431.
        return TString;
    }
}
