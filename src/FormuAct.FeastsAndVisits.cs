/*
 * Three static event resolvers roll random outcomes between members stored in Mainload's shared
 * lists. Each one returns a text from AllText.Text_JiaoHuJinDu, picked by Mainload.SetData[4],
 * with its placeholders filled in. Shang_Ju_Yan_Event and Shi_Hui_Event run the same steps. One
 * branch draws a member of Member_other[ShijiaIndex_A] who may gain in column 15 and trigger an
 * event. The other branch draws a partner from Member_other or Member_Other_qu for a roll weighted
 * by status codes. Bai_Fang_Null_Event tries a random Member_now candidate, then a random
 * Member_qu candidate, then a small loss or gain for the acting member. All rows are string lists
 * read by fixed column index and parsed on each read, so the columns used must hold parseable
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// B is read from Member_now when MemberClassB is 0 and from Member_qu for any other value.
    /// MemberClassA and MemberIndexA are used only to keep the acting member from being drawn as
    /// the responder. Returns text 44 when no case below changes T.
    /// </summary>
    public static string Shang_Ju_Yan_Event(int ShijiaIndex_A, int MemberClassA, int MemberIndexA, int MemberClassB, int MemberIndexB)
    {
        // Default result. It is returned unchanged when Member_other[ShijiaIndex_A] is empty, when
        // the drawn member fails the column-3 range check, or when no roll succeeds.
        string T = AllText.Text_JiaoHuJinDu[44][Mainload.SetData[4]];
        float xinyiB = 0;
        float zizhiB = 0;
        string sexB = "0";
        string nameB = "null";
        string ilcB = "null";
        string zhuanshengB = "0";
        // Called with 58 on every call, before any roll, whatever the outcome.
        FormulaData.TaskOrder_AddNum(58,1);
        // Member_now and Member_qu rows use different column layouts. Name and sex are the first
        // and fifth '|' fields of column 4 in Member_now but of column 2 in Member_qu. Columns 16
        // and 20 in Member_now match columns 12 and 15 in Member_qu.
        if (MemberClassB == 0)
        {
            xinyiB = float.Parse(Mainload.Member_now[MemberIndexB][16]);
            sexB = Mainload.Member_now[MemberIndexB][4].Split('|')[4];
            zizhiB = float.Parse(Mainload.Member_now[MemberIndexB][20]);
            nameB = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            ilcB = Mainload.Member_now[MemberIndexB][0];
            zhuanshengB = Mainload.Member_now[MemberIndexB][26];
        }
        else
        {
            xinyiB = float.Parse(Mainload.Member_qu[MemberIndexB][12]);
            sexB = Mainload.Member_qu[MemberIndexB][2].Split('|')[4];
            zizhiB = float.Parse(Mainload.Member_qu[MemberIndexB][15]);
            nameB = Mainload.Member_qu[MemberIndexB][2].Split('|')[0];
            ilcB = Mainload.Member_qu[MemberIndexB][0];
            // Member_qu rows have no column for this value. Setting "1" shuts them out of the
            // first two outcome cases below, which both require "0".
            zhuanshengB = "1";
        }
        // If GetRanom(100) yields 0 to 99, 75 of the 100 results take this branch and the rest
        // take the partner branch under the else.
        if (TrueRandom.GetRanom(100) < 75)
        {
            int shiyuanID = -1;
            if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
            {
                // The index is drawn from the whole list and kept only if column 3, parsed as an
                // int, lies in [OldFenjie[1], OldFenjie[2]). With bounds 16 and 50, a value of 15
                // or of 50 resets it to -1, and nothing further happens in this branch.
                shiyuanID = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                if (int.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][3]) < Mainload.OldFenjie[1] || int.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][3]) >= Mainload.OldFenjie[2])
                {
                    shiyuanID = -1;
                }
            }
            //成功
            if ((shiyuanID != MemberIndexA || MemberClassA == 1) && shiyuanID >= 0)
            {
                // When MemberClassA is 0, a drawn index equal to MemberIndexA is skipped. When
                // MemberClassA is 1, no index is excluded. Column 19 serves as a percent chance in
                // the first case below, and column 17 is compared with xinyiB in the last one.
                float xinyiA = float.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][17]);
                float laofengA = float.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][19]);
                string sexA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][2].Split('|')[4];
                string lvyouA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][16];
                string huaishuA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][21];
                //好色
                int haosePD = 0;
                // Three exclusive cases are tried in order. If everything except the laofengA roll
                // holds, control falls through to the second case, which gives a far larger
                // amount. Example: laofengA 30, roll 45, differing sexes and all flags "0" means
                // the first case fails and the second gives 50 to 79.
                if (TrueRandom.GetRanom(100) < laofengA && sexB != sexA && sexA == "0" && lvyouA == "0" && huaishuA == "0" && MemberClassB == 0 && zhuanshengB == "0")
                {
                    // If GetRanom(n) yields 0 to n-1, the amount is 5 to 9.
                    haosePD = TrueRandom.GetRanom(5) + 5;
                    //有族长决策
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[75][5]))
                    {
                        // When ZuZhangJueCeID_now contains the id stored at
                        // AllShiJiaEvent_Auto[75][5], event 75 is resolved at once with B's index
                        // and the drawn member. Otherwise it is queued for later.
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(75, -1, 0, MemberIndexB, ShijiaIndex_A, 0, shiyuanID, "null");
                    }
                    else
                    {
                        // The queued entry has type "20" and a '|'-separated payload. It holds
                        // event id 75, "-1@0@" plus B's column 0, then ShijiaIndex_A with "@0@"
                        // plus the drawn member's column 0, then "null" and "0". Whatever reads
                        // Event_now splits on these separators, so keep the order.
                        Mainload.Event_now.Add(new List<string> { "20", "75|-1@0@" + ilcB + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][shiyuanID][0] + "|null|0" });
                    }
                }//坏怀疑
                else if (sexB != sexA && lvyouA == "0" && huaishuA == "0" && MemberClassB == 0 && zhuanshengB == "0")
                {
                    // Amount of 50 to 79. Unlike the first case, this one needs no roll and no
                    // particular sexA.
                    haosePD = TrueRandom.GetRanom(30) + 50;
                    // Same payload layout as event 75, with id 65.
                    Mainload.Event_now.Add(new List<string> { "20", "65|-1@0@" + ilcB + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][shiyuanID][0] + "|null|0" });
                }//--------老不羞---------
                else if (TrueRandom.GetRanom(15) > xinyiA - xinyiB)
                {
                    // This case fires when GetRanom(15) exceeds xinyiA - xinyiB. With xinyiA 40
                    // and xinyiB 30 the difference is 10, so only rolls 11 to 14 pass. A
                    // difference of 15 or more never passes, and a negative difference always
                    // does.
                    haosePD = TrueRandom.GetRanom(5) + 5;
                }
                //老不羞--
                if (haosePD > 0)
                {
                    // The amount is passed as a string to YiBaiNumChange, and its result replaces
                    // column 15 of the drawn member.
                    Mainload.Member_other[ShijiaIndex_A][shiyuanID][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][shiyuanID][15], haosePD.ToString(), true);
                    // Text 399 gets the household name for @, the drawn member's name for $ and
                    // the amount for ~. It is written only when one of the three cases set
                    // haosePD.
                    T = AllText.Text_JiaoHuJinDu[399][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).
                        Replace("$", Mainload.Member_other[ShijiaIndex_A][shiyuanID][2].Split('|')[0]).Replace("~", haosePD.ToString());
                }

            }


        }//曾经调戏
        else
        {
            // xianxingA and yinhaoA both start at 50, so (150 - xianxingA - yinhaoA) is 50 when
            // neither column is set. qiShiClassA stays -1 if no partner is found, which skips the
            // rest of the branch.
            int qiShiClassA = -1;
            int qiShiClassID = 0;
            float qiShiXinyiA = 0;
            string qiShiSex = "0";
            string qiShiName = "null";
            string qiShiILC = "null";
            bool qiShiHuaiPD = false;
            bool bBuhuaiPanD = false;
            float xianxingA = 50;
            float yinhaoA = 50;
            int zhuangtaiPDs = 0;
            if (MemberClassB == 0)
            {
                // A status list holds '|'-separated entries whose first '@' token is a code, and
                // "null" as the first entry means the list is empty. Codes "2" or "10" assign 50,
                // so several such entries still give 50. Codes "0" or "1" set bBuhuaiPanD.
                string[] feastStatusesB = Mainload.Member_now[MemberIndexB][23].Split('|');
                if (feastStatusesB[0] != "null")
                {
                    for (int e = 0; e < feastStatusesB.Length; e++)
                    {
                        if (feastStatusesB[e].Split('@')[0] == "2" || feastStatusesB[e].Split('@')[0] == "10")
                        {
                            zhuangtaiPDs = 50;
                        }
                        else if (feastStatusesB[e].Split('@')[0] == "0" || feastStatusesB[e].Split('@')[0] == "1")
                        {
                            bBuhuaiPanD = true;
                        }
                    }
                }
            }
            else
            {
                // Member_qu keeps the same status list in column 27.
                string[] feastStatusesB = Mainload.Member_qu[MemberIndexB][27].Split('|');
                if (feastStatusesB[0] != "null")
                {
                    for (int e = 0; e < feastStatusesB.Length; e++)
                    {
                        if (feastStatusesB[e].Split('@')[0] == "2" || feastStatusesB[e].Split('@')[0] == "10")
                        {
                            zhuangtaiPDs = 50;
                        }
                        else if (feastStatusesB[e].Split('@')[0] == "0" || feastStatusesB[e].Split('@')[0] == "1")
                        {
                            bBuhuaiPanD = true;
                        }
                    }
                }
                // Only a Member_qu B supplies xianxingA, from the first '|' field of column 31.
                // For a Member_now B it stays 50.
                if (Mainload.Member_qu[MemberIndexB][31] != "null")
                {
                    xianxingA = float.Parse(Mainload.Member_qu[MemberIndexB][31].Split('|')[0]);
                }
            }
            // The partner comes from Member_other (qiShiClassID 0) or from Member_Other_qu
            // (qiShiClassID 1) with even odds. An empty chosen list leaves qiShiClassA at -1 and T
            // at its default.
            if (TrueRandom.GetRanom(100) < 50)
            {
                if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
                {
                    qiShiClassA = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                    qiShiClassID = 0;
                    // A Member_other partner needs column 3 to be at least OldFenjie[1]. There is
                    // no upper bound here, unlike the check in the 75% branch. Failing resets the
                    // index to -1.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][3]) >= Mainload.OldFenjie[1])
                    {
                        qiShiXinyiA = float.Parse(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][19]);
                        qiShiSex = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][2].Split('|')[4];
                        qiShiName = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][2].Split('|')[0];
                        qiShiILC = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][0];
                        // Partner statuses come from column 29. Here "2" or "10" add 50 per entry,
                        // so B's 50 plus two such partner entries gives 150.
                        string[] feastPartnerStatuses = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][29].Split('|');
                        if (feastPartnerStatuses[0] != "null")
                        {
                            for (int e = 0; e < feastPartnerStatuses.Length; e++)
                            {
                                if (feastPartnerStatuses[e].Split('@')[0] == "2" || feastPartnerStatuses[e].Split('@')[0] == "10")
                                {
                                    zhuangtaiPDs += 50;
                                }
                                else if (feastPartnerStatuses[e].Split('@')[0] == "0" || feastPartnerStatuses[e].Split('@')[0] == "1")
                                {
                                    qiShiHuaiPD = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        qiShiClassA = -1;
                    }
                }
            }
            else
            {
                if (Mainload.Member_Other_qu[ShijiaIndex_A].Count > 0)
                {
                    qiShiClassA = TrueRandom.GetRanom(Mainload.Member_Other_qu[ShijiaIndex_A].Count);
                    qiShiClassID = 1;
                    // A Member_Other_qu partner has no column-3 check. Its chance input comes from
                    // column 15 and its statuses from column 24.
                    qiShiXinyiA = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][15]);
                    qiShiSex = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][2].Split('|')[4];
                    qiShiName = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][2].Split('|')[0];
                    qiShiILC = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][0];
                    string[] feastPartnerStatuses = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][24].Split('|');
                    if (feastPartnerStatuses[0] != "null")
                    {
                        for (int e = 0; e < feastPartnerStatuses.Length; e++)
                        {
                            if (feastPartnerStatuses[e].Split('@')[0] == "2" || feastPartnerStatuses[e].Split('@')[0] == "10")
                            {
                                zhuangtaiPDs += 50;
                            }
                            else if (feastPartnerStatuses[e].Split('@')[0] == "0" || feastPartnerStatuses[e].Split('@')[0] == "1")
                            {
                                qiShiHuaiPD = true;
                            }
                        }
                    }
                    // yinhaoA comes from the first '|' field of column 20 and otherwise stays 50.
                    if (Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][20] != "null")
                    {
                        yinhaoA = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][20].Split('|')[0]);
                    }
                }
            }
            // If both sides carry a "0" or "1" code and share a sex, zhuangtaiPDs becomes 100,
            // replacing any bonuses gathered so far. Both flags with differing sexes gives -10000.
            // If either flag is missing, the same sex gives -10000 and differing sexes keep the
            // gathered value. The value -10000 makes the roll below fail.
            if (qiShiClassA >= 0)
            {
                if (bBuhuaiPanD && qiShiHuaiPD && sexB == qiShiSex)
                {
                    zhuangtaiPDs = 100;
                }
                else if (bBuhuaiPanD && qiShiHuaiPD && sexB != qiShiSex)
                {
                    zhuangtaiPDs = -10000;
                }
                else if (!bBuhuaiPanD || !qiShiHuaiPD)
                {
                    if (sexB == qiShiSex)
                    {
                        zhuangtaiPDs = -10000;
                    }
                }
                // Example: zizhiB 60, qiShiXinyiA 40, both 50 defaults and no statuses give 20 +
                // 50 + 0 = 70, so rolls 0 to 69 succeed. A total of 100 or more succeeds on any
                // roll from 0 to 99.
                if (TrueRandom.GetRanom(100) < zizhiB - qiShiXinyiA + (150 - xianxingA - yinhaoA) + zhuangtaiPDs)
                {
                    // An amount of 10 to 29 goes to column 15 for a Member_other partner or to
                    // column 12 for a Member_Other_qu partner.
                    int qiShiAddNum = TrueRandom.GetRanom(20) + 10;
                    if (qiShiClassID == 0)
                    {
                        Mainload.Member_other[ShijiaIndex_A][qiShiClassA][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][15],
                            qiShiAddNum.ToString(), true);
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][12],
                            qiShiAddNum.ToString(), true);
                    }
                    // A member event with the string "69@" + ShijiaIndex_A + "@" + partner column
                    // 0 + "@0@1" is attached to B.
                    CreateMemberEvent.AddMemberEvent("69@" + ShijiaIndex_A + "@" + qiShiILC + "@0@1", -1,
                        MemberClassB, MemberIndexB, ShijiaIndex_A, qiShiILC, false, true);
                    // Text 408 placeholders: @ is the household name, $ the partner, ~ B's name
                    // and ^ the amount.
                    T = AllText.Text_JiaoHuJinDu[408][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", qiShiName).Replace("~", nameB).Replace("^", qiShiAddNum.ToString());
                    //怀孕判定
                    if (sexB != qiShiSex)
                    {
                        // This runs only when the sexes differ. B is passed when sexB is "0", with
                        // side -1, and the partner is passed otherwise, with its household and
                        // list class.
                        if (sexB == "0")
                        {
                            FormulaData.HuaiYun_TouQing(-1, MemberClassB, MemberIndexB, "null");
                        }
                        else
                        {
                            FormulaData.HuaiYun_TouQing(ShijiaIndex_A, qiShiClassID, qiShiClassA, "null");
                        }
                    }
                }
            }
        }
        // T is text 44, 399 or 408 at this point.
        return T;
    }
    /// <summary>
    /// Runs the same steps as Shang_Ju_Yan_Event and differs only in default text 47 and counter id
    /// 59. A rule changed in one of the two methods has to be changed in the other as well.
    /// </summary>
    public static string Shi_Hui_Event(int ShijiaIndex_A, int MemberClassA, int MemberIndexA, int MemberClassB, int MemberIndexB)
    {
        // Default text 47. It is returned when no draw or roll below changes T.
        string T = AllText.Text_JiaoHuJinDu[47][Mainload.SetData[4]];
        float xinyiB = 0;
        float zizhiB = 0;
        string sexB = "0";
        string nameB = "null";
        string ilcB = "null";
        string zhuanshengB = "0";
        // Called with 59 on every call, before any roll.
        FormulaData.TaskOrder_AddNum(59, 1);
        if (MemberClassB == 0)
        {
            xinyiB = float.Parse(Mainload.Member_now[MemberIndexB][16]);
            sexB = Mainload.Member_now[MemberIndexB][4].Split('|')[4];
            zizhiB = float.Parse(Mainload.Member_now[MemberIndexB][20]);
            nameB = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            ilcB = Mainload.Member_now[MemberIndexB][0];
            zhuanshengB = Mainload.Member_now[MemberIndexB][26];
        }
        else
        {
            xinyiB = float.Parse(Mainload.Member_qu[MemberIndexB][12]);
            sexB = Mainload.Member_qu[MemberIndexB][2].Split('|')[4];
            zizhiB = float.Parse(Mainload.Member_qu[MemberIndexB][15]);
            nameB = Mainload.Member_qu[MemberIndexB][2].Split('|')[0];
            ilcB = Mainload.Member_qu[MemberIndexB][0];
            zhuanshengB = "1";
        }
        // The 75% branch draws a Member_other member in the column-3 range, as in
        // Shang_Ju_Yan_Event.
        if (TrueRandom.GetRanom(100) < 75)
        {
            int shiyuanID = -1;
            if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
            {
                shiyuanID = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                if (int.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][3]) < Mainload.OldFenjie[1] || int.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][3]) >= Mainload.OldFenjie[2])
                {
                    shiyuanID = -1;
                }
            }
            //成功
            if ((shiyuanID != MemberIndexA || MemberClassA == 1) && shiyuanID >= 0)
            {
                float xinyiA = float.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][17]);
                float laofengA = float.Parse(Mainload.Member_other[ShijiaIndex_A][shiyuanID][19]);
                string sexA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][2].Split('|')[4];
                string lvyouA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][16];
                string huaishuA = Mainload.Member_other[ShijiaIndex_A][shiyuanID][21];
                //好色
                int haosePD = 0;
                // The order of the three cases matters. A member who fails only the laofengA roll
                // still reaches the 50 to 79 case.
                if (TrueRandom.GetRanom(100) < laofengA && sexB != sexA && sexA == "0" && lvyouA == "0" && huaishuA == "0" && MemberClassB == 0 && zhuanshengB == "0")
                {
                    haosePD = TrueRandom.GetRanom(5) + 5;
                    //有族长决策
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[75][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(75, -1, 0, MemberIndexB, ShijiaIndex_A, 0, shiyuanID, "null");
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string> { "20", "75|-1@0@" + ilcB + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][shiyuanID][0] + "|null|0" });
                    }
                }//坏怀疑
                else if (sexB != sexA && lvyouA == "0" && huaishuA == "0" && MemberClassB == 0 && zhuanshengB == "0")
                {
                    haosePD = TrueRandom.GetRanom(30) + 50;
                    Mainload.Event_now.Add(new List<string> { "20", "65|-1@0@" + ilcB + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][shiyuanID][0] + "|null|0" });
                }//--------老不羞---------
                else if (TrueRandom.GetRanom(15) > xinyiA - xinyiB)
                {
                    haosePD = TrueRandom.GetRanom(5) + 5;
                }
                //老不羞--
                if (haosePD > 0)
                {
                    Mainload.Member_other[ShijiaIndex_A][shiyuanID][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][shiyuanID][15], haosePD.ToString(), true);
                    T = AllText.Text_JiaoHuJinDu[399][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).
                        Replace("$", Mainload.Member_other[ShijiaIndex_A][shiyuanID][2].Split('|')[0]).Replace("~", haosePD.ToString());
                }

            }


        }//曾经调戏
        else
        {
            // The partner branch has the same defaults, and its threshold starts from 50 when the
            // columns are unset.
            int qiShiClassA = -1;
            int qiShiClassID = 0;
            float qiShiXinyiA = 0;
            string qiShiSex = "0";
            string qiShiName = "null";
            string qiShiILC = "null";
            bool qiShiHuaiPD = false;
            bool bBuhuaiPanD = false;
            float xianxingA = 50;
            float yinhaoA = 50;
            int zhuangtaiPDs = 0;
            if (MemberClassB == 0)
            {
                // The "2"/"10" codes on B assign 50, while the same codes on the partner below add
                // 50 per entry.
                string[] gatheringStatusesB = Mainload.Member_now[MemberIndexB][23].Split('|');
                if (gatheringStatusesB[0] != "null")
                {
                    for (int e = 0; e < gatheringStatusesB.Length; e++)
                    {
                        if (gatheringStatusesB[e].Split('@')[0] == "2" || gatheringStatusesB[e].Split('@')[0] == "10")
                        {
                            zhuangtaiPDs = 50;
                        }
                        else if (gatheringStatusesB[e].Split('@')[0] == "0" || gatheringStatusesB[e].Split('@')[0] == "1")
                        {
                            bBuhuaiPanD = true;
                        }
                    }
                }
            }
            else
            {
                string[] gatheringStatusesB = Mainload.Member_qu[MemberIndexB][27].Split('|');
                if (gatheringStatusesB[0] != "null")
                {
                    for (int e = 0; e < gatheringStatusesB.Length; e++)
                    {
                        if (gatheringStatusesB[e].Split('@')[0] == "2" || gatheringStatusesB[e].Split('@')[0] == "10")
                        {
                            zhuangtaiPDs = 50;
                        }
                        else if (gatheringStatusesB[e].Split('@')[0] == "0" || gatheringStatusesB[e].Split('@')[0] == "1")
                        {
                            bBuhuaiPanD = true;
                        }
                    }
                }
                if (Mainload.Member_qu[MemberIndexB][31] != "null")
                {
                    xianxingA = float.Parse(Mainload.Member_qu[MemberIndexB][31].Split('|')[0]);
                }
            }
            // An even choice between the two partner lists. Only the Member_other list applies the
            // column-3 minimum.
            if (TrueRandom.GetRanom(100) < 50)
            {
                if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
                {
                    qiShiClassA = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                    qiShiClassID = 0;
                    if (int.Parse(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][3]) >= Mainload.OldFenjie[1])
                    {
                        qiShiXinyiA = float.Parse(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][19]);
                        qiShiSex = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][2].Split('|')[4];
                        qiShiName = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][2].Split('|')[0];
                        qiShiILC = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][0];
                        string[] gatheringPartnerStatuses = Mainload.Member_other[ShijiaIndex_A][qiShiClassA][29].Split('|');
                        if (gatheringPartnerStatuses[0] != "null")
                        {
                            for (int e = 0; e < gatheringPartnerStatuses.Length; e++)
                            {
                                if (gatheringPartnerStatuses[e].Split('@')[0] == "2" || gatheringPartnerStatuses[e].Split('@')[0] == "10")
                                {
                                    zhuangtaiPDs += 50;
                                }
                                else if (gatheringPartnerStatuses[e].Split('@')[0] == "0" || gatheringPartnerStatuses[e].Split('@')[0] == "1")
                                {
                                    qiShiHuaiPD = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        qiShiClassA = -1;
                    }
                }
            }
            else
            {
                if (Mainload.Member_Other_qu[ShijiaIndex_A].Count > 0)
                {
                    qiShiClassA = TrueRandom.GetRanom(Mainload.Member_Other_qu[ShijiaIndex_A].Count);
                    qiShiClassID = 1;
                    qiShiXinyiA = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][15]);
                    qiShiSex = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][2].Split('|')[4];
                    qiShiName = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][2].Split('|')[0];
                    qiShiILC = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][0];
                    string[] gatheringPartnerStatuses = Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][24].Split('|');
                    if (gatheringPartnerStatuses[0] != "null")
                    {
                        for (int e = 0; e < gatheringPartnerStatuses.Length; e++)
                        {
                            if (gatheringPartnerStatuses[e].Split('@')[0] == "2" || gatheringPartnerStatuses[e].Split('@')[0] == "10")
                            {
                                zhuangtaiPDs += 50;
                            }
                            else if (gatheringPartnerStatuses[e].Split('@')[0] == "0" || gatheringPartnerStatuses[e].Split('@')[0] == "1")
                            {
                                qiShiHuaiPD = true;
                            }
                        }
                    }
                    if (Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][20] != "null")
                    {
                        yinhaoA = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][20].Split('|')[0]);
                    }
                }
            }
            // The same-sex and flag rules override or wipe the status bonus before the roll.
            if (qiShiClassA >= 0)
            {
                if (bBuhuaiPanD && qiShiHuaiPD && sexB == qiShiSex)
                {
                    zhuangtaiPDs = 100;
                }
                else if (bBuhuaiPanD && qiShiHuaiPD && sexB != qiShiSex)
                {
                    zhuangtaiPDs = -10000;
                }
                else if (!bBuhuaiPanD || !qiShiHuaiPD)
                {
                    if (sexB == qiShiSex)
                    {
                        zhuangtaiPDs = -10000;
                    }
                }
                // Threshold example: zizhiB 80, qiShiXinyiA 20, xianxingA 70, yinhaoA 50, one
                // partner "2" entry. That gives 60 + 30 + 50 = 140, which always passes.
                if (TrueRandom.GetRanom(100) < zizhiB - qiShiXinyiA + (150 - xianxingA - yinhaoA) + zhuangtaiPDs)
                {
                    int qiShiAddNum = TrueRandom.GetRanom(20) + 10;
                    if (qiShiClassID == 0)
                    {
                        Mainload.Member_other[ShijiaIndex_A][qiShiClassA][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][qiShiClassA][15],
                            qiShiAddNum.ToString(), true);
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex_A][qiShiClassA][12],
                            qiShiAddNum.ToString(), true);
                    }
                    CreateMemberEvent.AddMemberEvent("69@" + ShijiaIndex_A + "@" + qiShiILC + "@0@1", -1,
                        MemberClassB, MemberIndexB, ShijiaIndex_A, qiShiILC, false, true);
                    T = AllText.Text_JiaoHuJinDu[408][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", qiShiName).Replace("~", nameB).Replace("^", qiShiAddNum.ToString());
                    //怀孕判定
                    if (sexB != qiShiSex)
                    {
                        if (sexB == "0")
                        {
                            FormulaData.HuaiYun_TouQing(-1, MemberClassB, MemberIndexB, "null");
                        }
                        else
                        {
                            FormulaData.HuaiYun_TouQing(ShijiaIndex_A, qiShiClassID, qiShiClassA, "null");
                        }
                    }
                }
            }
        }
        // T is text 47, 399 or 408.
        return T;
    }
    /// <summary>
    /// The acting member A comes from Member_King or Member_King_qu when ShijiaIndexA is -2, and
    /// from Member_other or Member_Other_qu at that index when it is 0 or more. MemberClassA 0 or 1
    /// picks the list. One random Member_now candidate and one random Member_qu candidate are
    /// drawn, and at most one outcome applies.
    /// </summary>
    public static string Bai_Fang_Null_Event(int ShijiaIndexA, int MemberClassA, int MemberIndexA)
    {
        // Each branch of the final if-chain assigns T, so the " " starting value is never
        // returned.
        string T = " ";
        // PD2A and PD2B stay -1 until a candidate is drawn. PD2A2 and PD2B2 are the percent
        // thresholds for the two candidate outcomes.
        int PD2A = -1;
        int PD2B = -1;
        float PD2A2 = 0;
        float PD2B2 = 0;
        bool buhuaiA = false;
        float qinmiA = 50;
        string[] zhuangtai = new string[0];
        string sexA = "0";
        string lvyouA = "0";
        string name = "null";
        // Column positions differ by list: Member_King keeps lvyouA in column 20 and statuses in
        // column 26. For class 1 rows lvyouA is forced to "1", which rules out the Member_now
        // outcome below because it needs "0".
        if (ShijiaIndexA == -2)
        {
            if (MemberClassA == 0)
            {
                name = Mainload.Member_King[MemberIndexA][0];
                sexA = Mainload.Member_King[MemberIndexA][2].Split('|')[4];
                lvyouA = Mainload.Member_King[MemberIndexA][20];
                float.Parse(Mainload.Member_King[MemberIndexA][18]);
                zhuangtai = Mainload.Member_King[MemberIndexA][26].Split('|');
            }
            else if (MemberClassA == 1)
            {
                name = Mainload.Member_King_qu[MemberIndexA][0];
                sexA = Mainload.Member_King_qu[MemberIndexA][2].Split('|')[4];
                lvyouA = "1";
                float.Parse(Mainload.Member_King_qu[MemberIndexA][15]);
                zhuangtai = Mainload.Member_King_qu[MemberIndexA][24].Split('|');
                // qinmiA is read only for class 1 rows, from the first '|' field of column 21 here
                // and column 20 for Member_Other_qu. Otherwise it stays 50.
                if (Mainload.Member_King_qu[MemberIndexA][21] != "null")
                {
                    qinmiA = float.Parse(Mainload.Member_King_qu[MemberIndexA][21].Split('|')[0]);
                }
            }
        }
        else if (ShijiaIndexA >= 0)
        {
            // Member_other rows give lvyouA from column 21 and statuses from column 29.
            if (MemberClassA == 0)
            {
                name = Mainload.Member_other[ShijiaIndexA][MemberIndexA][0];
                sexA = Mainload.Member_other[ShijiaIndexA][MemberIndexA][2].Split('|')[4];
                lvyouA = Mainload.Member_other[ShijiaIndexA][MemberIndexA][21];
                float.Parse(Mainload.Member_other[ShijiaIndexA][MemberIndexA][19]);
                zhuangtai = Mainload.Member_other[ShijiaIndexA][MemberIndexA][29].Split('|');
            }
            else if (MemberClassA == 1)
            {
                name = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][0];
                sexA = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][2].Split('|')[4];
                lvyouA = "1";
                float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][15]);
                zhuangtai = Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][24].Split('|');
                if (Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][20] != "null")
                {
                    qinmiA = float.Parse(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][20].Split('|')[0]);
                }
            }
        }
        // A's "2" or "10" codes set PD2B2 to 50, which seeds the Member_qu threshold. Its "0" or
        // "1" codes set buhuaiA. "null" as the first entry means no codes.
        if (zhuangtai[0] != "null")
        {
            for (int a = 0; a < zhuangtai.Length; a++)
            {
                if (zhuangtai[a].Split('@')[0] == "2" || zhuangtai[a].Split('@')[0] == "10")
                {
                    PD2B2 = 50;
                }
                else if (zhuangtai[a].Split('@')[0] == "0" || zhuangtai[a].Split('@')[0] == "1")
                {
                    buhuaiA = true;
                }
            }
        }
        if (Mainload.Member_now.Count > 0)
        {
            // laofengB becomes true at the first "0" or "1" code in the candidate's column 23, and
            // the loop stops there.
            PD2A = TrueRandom.GetRanom(Mainload.Member_now.Count);
            bool laofengB = false;
            string[] crushCandidateStatuses = Mainload.Member_now[PD2A][23].Split('|');
            if (crushCandidateStatuses[0] != "null")
            {
                for (int a = 0; a < crushCandidateStatuses.Length; a++)
                {
                    if (crushCandidateStatuses[a].Split('@')[0] == "0" || crushCandidateStatuses[a].Split('@')[0] == "1")
                    {
                        laofengB = true;
                        break;
                    }
                }
            }
            // Every condition must hold: neither side has a "0"/"1" code, sexA is "1" and differs
            // from the candidate's, lvyouA is "0", and candidate column 26 is "0". In addition,
            // the first '@' token of column 12 must not be "5", and column 6 must lie in
            // [OldFenjie[1], OldFenjie[2]). Otherwise PD2A2 stays 0, and a roll from 0 up cannot
            // pass.
            if (!laofengB && !buhuaiA && sexA == "1" && sexA != Mainload.Member_now[PD2A][4].Split('|')[4] && lvyouA == "0" && Mainload.Member_now[PD2A][26] == "0" &&
            Mainload.Member_now[PD2A][12].Split('|')[0].Split('@')[0] != "5" && int.Parse(Mainload.Member_now[PD2A][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[PD2A][6]) < Mainload.OldFenjie[2])
            {
                // Example: column 20 at 30 and column 6 at 18 give 30 + 2 = 32. Column 6 at 25
                // gives 30 - 5 = 25.
                PD2A2 = float.Parse(Mainload.Member_now[PD2A][20]) + (20 - int.Parse(Mainload.Member_now[PD2A][6]));
            }
        }
        if (Mainload.Member_qu.Count > 0)
        {
            // Codes on this candidate add to PD2B2, on top of any 50 from A's codes.
            PD2B = TrueRandom.GetRanom(Mainload.Member_qu.Count);
            float B2 = 0;
            bool huaiB = false;
            string sexB = Mainload.Member_qu[PD2B][2].Split('|')[4];
            string[] affairCandidateStatuses = Mainload.Member_qu[PD2B][27].Split('|');
            if (affairCandidateStatuses[0] != "null")
            {
                for (int a = 0; a < affairCandidateStatuses.Length; a++)
                {
                    if (affairCandidateStatuses[a].Split('@')[0] == "2" || affairCandidateStatuses[a].Split('@')[0] == "10")
                    {
                        PD2B2 += 50;
                    }
                    else if (affairCandidateStatuses[a].Split('@')[0] == "0" || affairCandidateStatuses[a].Split('@')[0] == "1")
                    {
                        huaiB = true;
                    }
                }
            }
            // B2 defaults to 0, unlike qinmiA's 50, and the step after the sex rules adds 150 -
            // qinmiA - B2. With defaults, no codes and differing sexes without both flags, PD2B2
            // ends at 100.
            if (Mainload.Member_qu[PD2B][31] != "null")
            {
                B2 = float.Parse(Mainload.Member_qu[PD2B][31].Split('|')[0]);
            }
            // Same sex rules as the other methods but additive: +100 for matching flags and sex,
            // -10000 otherwise where sex matches or flags match across differing sexes.
            if (buhuaiA && huaiB && sexA == sexB)
            {
                PD2B2 += 100;
            }
            else if (buhuaiA && huaiB && sexA != sexB)
            {
                PD2B2 -= 10000;
            }
            else if (!buhuaiA || !huaiB)
            {
                if (sexA == sexB)
                {
                    PD2B2 -= 10000;
                }
            }
            //生理
            PD2B2 += 150 - qinmiA - B2;
        }
        //暗恋
        if (TrueRandom.GetRanom(100) < PD2A2)
        {
            // This outcome is checked first, so a passing Member_now roll pre-empts the Member_qu
            // one. Text 46 shows the candidate's name, then event 17 is resolved at once or
            // queued.
            T = AllText.Text_JiaoHuJinDu[46][Mainload.SetData[4]].Replace("$", Mainload.Member_now[PD2A][4].Split('|')[0]);
            //有族长决策
            if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[17][5]))
            {
                // Resolved immediately when ZuZhangJueCeID_now holds the id at
                // AllShiJiaEvent_Auto[17][5].
                CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(17, ShijiaIndexA, MemberClassA, MemberIndexA, -1, 0, PD2A, "null");
            }
            else
            {
                // The payload holds "17", A's side, class and column 0, then -1 with class 0 and
                // the candidate's column 0, then "null" and "0".
                Mainload.Event_now.Add(new List<string> { "20", "17|" + ShijiaIndexA + "@" + MemberClassA + "@" + name + "|-1@0@" + Mainload.Member_now[PD2A][0] + "|null|0" });
            }
        }//成功
        else if (PD2B >= 0 && TrueRandom.GetRanom(100) < PD2B2)
        {
            //怀孕
            if (sexA != Mainload.Member_qu[PD2B][2].Split('|')[4])
            {
                // This runs only when the sexes differ. A is passed when sexA is "0"; otherwise
                // the Member_qu candidate is passed with side -1 and class 1.
                if (sexA == "0")
                {
                    FormulaData.HuaiYun_TouQing(ShijiaIndexA, MemberClassA, MemberIndexA, "null");
                }
                else
                {
                    FormulaData.HuaiYun_TouQing(-1, 1, PD2B, "null");
                }
            }
            // Text 48 shows the Member_qu candidate's name.
            T = AllText.Text_JiaoHuJinDu[48][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[PD2B][2].Split('|')[0]);
        }//没发现有机会的人
        else if (TrueRandom.GetRanom(100) < 10)
        {
            // Neither candidate passed. About a tenth of rolls lead to a loss, the rest to a gain,
            // both 2 to 5. The target column is 14 for Member_King, 12 for Member_King_qu, 15 for
            // Member_other and 12 for Member_Other_qu.
            int standingLoss = TrueRandom.GetRanom(4) + 2;
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    // The loss is passed as a negative string, such as "-3", to YiBaiNumChange.
                    Mainload.Member_King[MemberIndexA][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][14], (-standingLoss).ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_King_qu[MemberIndexA][12] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][12], (-standingLoss).ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][15], (-standingLoss).ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][12], (-standingLoss).ToString(), true);
                }
            }
            // Text 409 shows the loss amount in place of @.
            T = AllText.Text_JiaoHuJinDu[409][Mainload.SetData[4]].Replace("@", standingLoss.ToString());
        }
        else
        {
            // The gain uses the same range and columns as the loss, applied with a positive
            // amount.
            int standingGain = TrueRandom.GetRanom(4) + 2;
            if (ShijiaIndexA == -2)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_King[MemberIndexA][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndexA][14], standingGain.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_King_qu[MemberIndexA][12] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndexA][12], standingGain.ToString(), true);
                }
            }
            else if (ShijiaIndexA >= 0)
            {
                if (MemberClassA == 0)
                {
                    Mainload.Member_other[ShijiaIndexA][MemberIndexA][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][MemberIndexA][15], standingGain.ToString(), true);
                }
                else if (MemberClassA == 1)
                {
                    Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndexA][MemberIndexA][12], standingGain.ToString(), true);
                }
            }
            // Text 410 shows the gain amount in place of @.
            T = AllText.Text_JiaoHuJinDu[410][Mainload.SetData[4]].Replace("@", standingGain.ToString());
        }
        // T is always text 46, 48, 409 or 410 here.
        return T;
    }
}
