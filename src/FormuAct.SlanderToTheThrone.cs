/*
 * Resolves one attempt by a household member to undermine a target, with the target table chosen
 * by MemberClass (150 Member_King, 151 Member_King_qu, 152 Member_other, 45 Member_Hanmen). The
 * actor's stamina is charged first. A score is then built from the actor's attribute and two
 * columns of the Member_King row at MemberOtherIndexA, and rolled against the target's resistance,
 * with a flat 20 bonus when the actor holds trait 8. Success rewrites the target's records in the
 * shared Mainload lists, and in some branches queues entries in Mainload.Event_now, clears an
 * office or removes the target. The day flag is set and the outcome's localized message is
 * returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// MemberNowClassID picks the actor's table (0 Member_now, 1 Member_qu) and MemberNowIndex its
    /// row. MemberOtherIndexC is the target row in the table picked by MemberClass, and for 152
    /// ShijiaIndexC picks the inner list of Member_other. Any other MemberClass changes nothing but
    /// the day flag and returns a single space.
    /// </summary>
    public static string Jin_Xian_Chan_Yan(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndexC,
        int ShijiaIndexC, int MemberOtherIndexA, int ShijiaIndexA)
    {//进献缠颜
        // A single space is returned when MemberClass matches no branch.
        string Text_show = " ";
        // Flat bonus added to every success threshold below; it stays 0 unless trait 8 is found.
        float min = 0;
        string[] tempXin = new string[0];
        // With a MemberNowClassID other than 0 or 1 the trait list stays empty, and in the
        // branches below no stamina is charged and the score stays 0.
        if(MemberNowClassID == 0)
        {
            tempXin = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        else if(MemberNowClassID == 1)
        {
            tempXin = Mainload.Member_qu[MemberNowIndex][27].Split('|');
        }
        for(int i = 0; i < tempXin.Length; i++)
        {
            // Each trait entry is '@'-separated with its id first; the loop stops at the first
            // match, so the bonus never stacks.
            if (tempXin[i].Split('@')[0] == "8")
            {
                min = 20f;
                break;
            }
        }//特质8，成功率+20%
        if(MemberClass == 150)
        {//缠争王后
            float JiaoHuZIYaoSu = 0;
            if (MemberNowClassID == 0)
            {
                // Stamina is charged before the roll, so it is spent on failure too; the cost is
                // the TiliCost entry picked by the global TiliCostIndex. Member_now keeps stamina
                // in column 30 and the attribute in 27, while Member_qu uses 20 and 19.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // Score = actor attribute − King[A][21] + King[A][14]; branches 152 and 45 weight
                // column 14 by 0.1 instead.
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]);
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_qu[MemberNowIndex][19]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]);
            }
            float YiFuNanRen = float.Parse(Mainload.Member_King[MemberOtherIndexC][16]);
            // Worked example: score 40, resistance 30 and trait 8 give 40*1.5 − 30 + 20 = 50, so a
            // GetRanom(100) roll below 50 succeeds.
            if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 1.5f - YiFuNanRen + min)
            {//缠争王后成功
                int YaoSuAdd = -TrueRandom.GetRanom(4) - 2;//-2~-5
                // Column 9 holds 'status|number'; only the number after '|' changes and the status
                // part is kept, e.g. 'X|10' with −3 becomes 'X|7'.
                Mainload.Member_King[MemberOtherIndexC][9] = Mainload.Member_King[MemberOtherIndexC][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_King[MemberOtherIndexC][9].Split('|')[1]) + YaoSuAdd).ToString();
                // Column 14 moves by half of YaoSuAdd (−1 to −2.5) through YiBaiNumChange.
                Mainload.Member_King[MemberOtherIndexC][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndexC][14], (YaoSuAdd / 2f).ToString(), true);
                // The '@' placeholder is filled with the first '|' part of column 2; the second
                // follow-up branch below replaces this text.
                Text_show = AllText.Text_JiaoHuJinDu[348][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberOtherIndexC][2].Split('|')[0]);
                // Each condition draws its own roll: if this one fails, on the roll or on the
                // column 10 check, the else-if below rolls again, so at most one follow-up runs.
                if ((TrueRandom.GetRanom(100) < 50) && (Mainload.Member_King[MemberOtherIndexC][10].Split('|')[0] == "4"))
                {
                    // When the literal string "null" comes back, nothing is queued and the panel
                    // flag is left alone.
                    string OtherName = FormulaData.MemberZhuDongAutoEvent();
                    if (OtherName != "null")
                    {
                        // The payload carries the id from the second '|' part of column 10, the
                        // same id that indexes WangGData_now below.
                        Mainload.Event_now.Add(new List<string> { "20", "137|" + OtherName + "|null|34@0@" +
                            Mainload.Member_King[MemberOtherIndexC][10].Split('|')[1] + "|0" });
                        // The second event needs both the target's column 5 at 50 or more and the
                        // WangGData_now entry's column 5 at 3000 or more. Otherwise the target
                        // goes through FanWang_Rem and column 8 drops by 30 plus GetRanom(50) via
                        // YiBaiNumChange.
                        if (float.Parse(Mainload.Member_King[MemberOtherIndexC][5]) >= 50f && 
                            int.Parse(Mainload.WangGData_now[int.Parse(Mainload.Member_King[MemberOtherIndexC][10].Split('|')[1])][5]) >= 3000)
                        {//好感50以上，且对应数值3000以上

                            Mainload.Event_now.Add(new List<string> { "20", "134|" + OtherName + "|null|34@" +
                            Mainload.WangGData_now[int.Parse(Mainload.Member_King[MemberOtherIndexC][10].Split('|')[1])][5] + "@" +
                            Mainload.Member_King[MemberOtherIndexC][10].Split('|')[1] + "|0" });
                        }
                        else
                        {
                            FormulaData.FanWang_Rem(MemberOtherIndexC);
                            Mainload.Member_King[MemberOtherIndexC][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndexC][8],
                                        (-30 - TrueRandom.GetRanom(50)).ToString(), false);
                        }//不行就降好感
                        // Cleared only when the 137 event was queued.
                        Mainload.isKingPostMeetPanelOpen = false;
                    }
                }
                else if ((TrueRandom.GetRanom(100) < 50) && (Mainload.Member_King[MemberOtherIndexC][9].Split('|')[0] == "6@4@1@-1@-1"))
                {
                    // This follow-up needs the exact status '6@4@1@-1@-1' in column 9's first
                    // part; the event carries the target's column 0.
                    Mainload.Event_now.Add(new List<string> { "20", "142|0|-2@0@" + Mainload.Member_King[MemberOtherIndexC][0] + "|null|0" });
                    Mainload.isKingPostMeetPanelOpen = false;
                    // The status is rewritten with its number reset to 0, which discards the
                    // YaoSuAdd just applied; the fifth '|' part of column 2 chooses between the
                    // two replacements.
                    if (Mainload.Member_King[MemberOtherIndexC][2].Split('|')[4] == "0")
                    {
                        Mainload.Member_King[MemberOtherIndexC][9] = "6@3@0@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_King[MemberOtherIndexC][9] = "6@4@0@-1@-1|0";
                    }
                    //对应的驿站也得改
                    for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                    {
                        // Member_King_qu rows are matched to this person when the tenth '|' part
                        // of their column 2 equals the target's column 0; every matching row is
                        // updated, not just the first.
                        if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberOtherIndexC][0])
                        {//同一个人
                            // The third '@' part of the matched row's old status picks which
                            // replacement it gets.
                            if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0")
                            {
                                Mainload.Member_King_qu[i][18] = "1@4@0@-1@-1|0";
                            }
                            else
                            {
                                Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
                            }
                        }
                    }
                    // Column 8 drops by 30 plus GetRanom(50), floored, then is clamped so it never
                    // goes below −100; e.g. −90 minus 40 gives −130, stored as −100.
                    Mainload.Member_King[MemberOtherIndexC][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberOtherIndexC][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                    if (float.Parse(Mainload.Member_King[MemberOtherIndexC][8]) < -100)
                    {
                        Mainload.Member_King[MemberOtherIndexC][8] = "-100";
                    }
                    // Overrides the 348 message set above.
                    Text_show = AllText.Text_TipShow[333][Mainload.SetData[4]];
                }
            }
            else
            {//缠争王后失败
                // Failure still costs the stamina charged above.
                Text_show = AllText.Text_JiaoHuJinDu[349][Mainload.SetData[4]];
            }
        }
        else if(MemberClass == 151)
        {//缠争贵夫人
            float JiaoHuZIYaoSu = 0;
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]);
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_qu[MemberNowIndex][19]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]);
            }
            // The target here is a Member_King_qu row, whose resistance is column 10, while the
            // score is still built from Member_King[A].
            float YiFuNanRen = float.Parse(Mainload.Member_King_qu[MemberOtherIndexC][10]);
            if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 1.5f - YiFuNanRen + min)
            {//缠争贵夫人成功
                int YaoSuAdd = -TrueRandom.GetRanom(4) - 2;//-2~-5
                // Same 'status|number' update as branch 150 but on column 18, with the half step
                // going to column 12; no follow-up events are queued here.
                Mainload.Member_King_qu[MemberOtherIndexC][18] = Mainload.Member_King_qu[MemberOtherIndexC][18].Split('|')[0] + "|" + (int.Parse(Mainload.Member_King_qu[MemberOtherIndexC][18].Split('|')[1]) + YaoSuAdd).ToString();
                Mainload.Member_King_qu[MemberOtherIndexC][12] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndexC][12], (YaoSuAdd / 2f).ToString(), true);
                Text_show = AllText.Text_JiaoHuJinDu[348][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberOtherIndexC][2].Split('|')[0]);
            }
            else
            {//缠争贵夫人失败
                Text_show = AllText.Text_JiaoHuJinDu[349][Mainload.SetData[4]];
            }
        }
        else if(MemberClass == 152)
        {//缠争官员
            float JiaoHuZIYaoSu = 0;
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // Column 14 of King[A] counts at one tenth here; e.g. attribute 50, column 21 at
                // 10 and column 14 at 40 give 50 − 10 + 4 = 44.
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]) * 0.1f;
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_qu[MemberNowIndex][19]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]) * 0.1f;
            }
            // Resistance comes from column 17 of the target in the ShijiaIndexC list.
            float YiFuNanRen = float.Parse(Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][17]);
            if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 1.5 - YiFuNanRen + min)
            {
                // The first part of column 9 split on '@'; index 1 is used as a rank, and indices
                // 1 to 4 go to GuanZhi_Null.
                string[] Temp_isPets = Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9].Split('|')[0].Split('@');
                // A second roll, made only after the first succeeds: the score counts five times
                // and each rank step costs 20; e.g. score 30, rank 2, resistance 20 and no trait
                // give 150 − 40 − 20 = 90.
                if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 5f - int.Parse(Temp_isPets[1]) * 20 - YiFuNanRen + min)
                {
                    FormulaData.GuanZhi_Null(int.Parse(Temp_isPets[1]), int.Parse(Temp_isPets[2]), int.Parse(Temp_isPets[3]), int.Parse(Temp_isPets[4]),
                        Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][2].Split('|')[0], 1, MemberOtherIndexC);
                    // A rank above 0 leaves the target one rank lower, with status head 5 and the
                    // number reset to 0; rank 0 resets the whole status.
                    if (int.Parse(Temp_isPets[1]) > 0)
                    {
                        Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9] = "5@" + (int.Parse(Temp_isPets[1]) - 1).ToString() + "@0@-1@-1|0";
                    }
                    else
                    {
                        Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9] = "0@0@0@-1@-1|0";
                    }
                    FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexC, 0, MemberOtherIndexC);
                    // Takes the rank from Temp_isPets, so it gets the old rank, not the rewritten
                    // one.
                    FormulaData.BaMianGuan_ChangeRelax(ShijiaIndexC, 0, MemberOtherIndexC, int.Parse(Temp_isPets[1]));
                    Text_show = AllText.Text_JiaoHuJinDu[444][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][2].Split('|')[0]);
                }
                else
                {
                    // GetRanom(5)*100 moves in steps of 100, so RelaxAdd is −100 to −500 on the
                    // stored number, matching −0.1 to −0.5 once divided by 1000 below.
                    int RelaxAdd = -(TrueRandom.GetRanom(5) * 100) - 100;//放松因子-0.1~-0.5
                    Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9] = Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][9].Split('|')[1]) + RelaxAdd).ToString();
                    // The stored number and RelaxChangeShiJia take the same change, one in
                    // thousandths and one as a fraction.
                    FormulaData.RelaxChangeShiJia(MemberOtherIndexC, RelaxAdd / 1000f, ShijiaIndexC, 0);
                    Text_show = AllText.Text_JiaoHuJinDu[348][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndexC][MemberOtherIndexC][2].Split('|')[0]);
                }
            }
            else
            {//缠争失败
                Text_show = AllText.Text_JiaoHuJinDu[349][Mainload.SetData[4]];
            }
        }
        else if (MemberClass == 45)
        {//缠争寒门
            float JiaoHuZIYaoSu = 0;
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_now[MemberNowIndex][27]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]) * 0.1f;
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                JiaoHuZIYaoSu = float.Parse(Mainload.Member_qu[MemberNowIndex][19]) - float.Parse(Mainload.Member_King[MemberOtherIndexA][21]) + float.Parse(Mainload.Member_King[MemberOtherIndexA][14]) * 0.1f;
            }
            // Same two-roll scheme as 152, against a Member_Hanmen row with resistance in column
            // 17.
            float YiFuNanRen = float.Parse(Mainload.Member_Hanmen[MemberOtherIndexC][17]);
            if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 1.5 - YiFuNanRen + min)
            {
                string[] Temp_isPets = Mainload.Member_Hanmen[MemberOtherIndexC][9].Split('|')[0].Split('@');
                if (TrueRandom.GetRanom(100) < JiaoHuZIYaoSu * 5f - int.Parse(Temp_isPets[1]) * 20 - YiFuNanRen + min)
                {
                    FormulaData.GuanZhi_Null(int.Parse(Temp_isPets[1]), int.Parse(Temp_isPets[2]), int.Parse(Temp_isPets[3]), int.Parse(Temp_isPets[4]),
                        Mainload.Member_Hanmen[MemberOtherIndexC][2].Split('|')[0], 1, MemberOtherIndexC);
                    // The message is built before RemoveAt because removal shifts later rows down,
                    // and MemberOtherIndexC would then point at another row or past the end.
                    Text_show = AllText.Text_JiaoHuJinDu[444][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[MemberOtherIndexC][2].Split('|')[0]);
                    // The target leaves Member_Hanmen on this path, and every row above
                    // MemberOtherIndexC moves down by one.
                    Mainload.Member_Hanmen.RemoveAt(MemberOtherIndexC);
                }
                else
                {
                    int RelaxAdd = -(TrueRandom.GetRanom(5) * 100) - 100;//放松因子-0.1~-0.5
                    Mainload.Member_Hanmen[MemberOtherIndexC][9] = Mainload.Member_Hanmen[MemberOtherIndexC][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_Hanmen[MemberOtherIndexC][9].Split('|')[1]) + RelaxAdd).ToString();
                    FormulaData.RelaxChangeShiJia(MemberOtherIndexC, RelaxAdd / 1000f, ShijiaIndexC, 0);
                    Text_show = AllText.Text_JiaoHuJinDu[348][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[MemberOtherIndexC][2].Split('|')[0]);
                }
            }
            else
            {//缠争失败
                Text_show = AllText.Text_JiaoHuJinDu[349][Mainload.SetData[4]];
            }
        }
        // Set on every call, whatever the branch or outcome, including an unmatched MemberClass.
        Mainload.isTimeGoDay = true;
        return Text_show;
    }
}
