/*
 * Two static resolvers that pick a random member of the clan at ShijiaIndex_A and run a contest
 * between them and the acting member, then return the text to show. The acting member comes from
 * Mainload.Member_now when MemberClassB is 0 and from Mainload.Member_qu otherwise. Each method
 * reads its inputs from the shared string rows in Mainload and rolls TrueRandom several times. It
 * writes results straight back into those rows through FormulaData.YiBaiNumChange, and may queue
 * follow-up work in Mainload.Event_now, CreateMemberEvent or FormulaData.HuaiYun_TouQing.
 * Shang_Deng_Yan_Event runs the same steps as Ting_Xi_ToShijia; it differs only in its default
 * text entry and a task counter it bumps first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//数学计算类
public partial class FormuAct : MonoBehaviour {





    /// <summary>
    /// 调戏事件
    /// </summary>
    public static string Ting_Xi_ToShijia(int ShijiaIndex_A, int MemberClassA, int MemberIndexA,   int MemberClassB, int MemberIndexB)
    {
        // Default text, returned unchanged when no branch below succeeds, for example when the
        // clan's lists are empty; the second index comes from Mainload.SetData[4].
        string EventText = AllText.Text_JiaoHuJinDu[407][Mainload.SetData[4]];




        //判断对谁调戏
        float TingXiBeiHai_Value = 0;
        float KangZhiXi_Value = 0f;
        string Sex = "0";

        string Name_Nan = "null";
        string Name_Nv = "null";

        string MemberID = "0";



        // An own member's row keeps its '|'-separated name and sex data at column 4, a captive's
        // at column 2; index 0 of that split is Name_Nan and index 4 is Sex. float.Parse throws if
        // a read column is not numeric.
        if (MemberClassB == 0)
        {
            //本势力成员
            TingXiBeiHai_Value = float.Parse(Mainload.Member_now[MemberIndexB][16]);
            Sex = Mainload.Member_now[MemberIndexB][4].Split('|')[4];
            KangZhiXi_Value = float.Parse(Mainload.Member_now[MemberIndexB][20]);
            Name_Nan = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            Name_Nv = Mainload.Member_now[MemberIndexB][0];
            // MemberID is forced to "1" for captives, so the later checks that need MemberID ==
            // "0" can only pass for own members whose column 26 is "0".
            MemberID = Mainload.Member_now[MemberIndexB][26];
        }
        else
        {
            //俘虏
            TingXiBeiHai_Value = float.Parse(Mainload.Member_qu[MemberIndexB][12]);
            Sex = Mainload.Member_qu[MemberIndexB][2].Split('|')[4];
            KangZhiXi_Value = float.Parse(Mainload.Member_qu[MemberIndexB][15]);
            Name_Nan = Mainload.Member_qu[MemberIndexB][2].Split('|')[0];
            Name_Nv = Mainload.Member_qu[MemberIndexB][0];
            MemberID = "1";
        }





        // GetRanom(100) below 75 draws the target from Member_other and moves only that member's
        // column 15. Otherwise the broader contest in the else branch runs.
        if (TrueRandom.GetRanom(100) < 75)
        {
            //调戏本势力成员

            int MemberIndex = -1;

            // An empty list leaves MemberIndex at -1, which skips the whole branch and keeps the
            // default text.
            if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
            {
                MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);

                // Column 3 must lie in the half-open range [OldFenjie[1], OldFenjie[2]). With
                // bounds 16 and 50, a value of 16 is kept and 50 is rejected. A rejected draw is
                // not retried.
                if (int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) < Mainload.OldFenjie[1] || int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) >= Mainload.OldFenjie[2])
                {
                    MemberIndex = -1;
                }
            }

            // The drawn index is skipped when it equals MemberIndexA, unless MemberClassA is 1, in
            // which case any eligible index is used.
            if ((MemberIndex != MemberIndexA || MemberClassA == 1) && MemberIndex >= 0)
            {
                //计算参数
                float MemberBeiHai_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][17]);
                float ZhanLueGuanXi_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][19]);

                string OtherSex = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[4];

                string XiuWei = Mainload.Member_other[ShijiaIndex_A][MemberIndex][16];


                string Jin = Mainload.Member_other[ShijiaIndex_A][MemberIndex][21];

                // Num stays 0 when none of the three checks below fire, which leaves column 15 and
                // the text untouched. The checks are tried in order: the counter event 75, then
                // the sex-mismatch event 65, then the column 17 gap roll, so only the first match
                // applies.
                int Num = 0;
                //计算参数

                if (TrueRandom.GetRanom(100) < ZhanLueGuanXi_Value && Sex != OtherSex && OtherSex == "0" && XiuWei == "0" && Jin == "0" && MemberClassB == 0 && MemberID == "0")
                {
                    //被反调戏

                    Num = TrueRandom.GetRanom(5) + 5;

                    // Event 75 is resolved at once through ZuZhang_ResolveShiJiaEvent when
                    // ZuZhangJueCeID_now holds the id stored at AllShiJiaEvent_Auto[75][5];
                    // otherwise it is queued.
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[75][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(75, -1, 0, MemberIndexB, ShijiaIndex_A, 0, MemberIndex);
                    }
                    else
                    {
                        // The queued entry is type "20" plus a '|'-separated payload: the id 75,
                        // "-1@0@" with the acting Name_Nv, ShijiaIndex_A "@0@" the target's column
                        // 0, then "null" and "0".
                        Mainload.Event_now.Add(new List<string> { "20", "75|-1@0@" + Name_Nv + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][MemberIndex][0] + "|null|0" });
                    }
                }
                else if (Sex != OtherSex && Jin == "0" && XiuWei == "0" && MemberClassB == 0 && MemberID == "0")
                {
                    //反应姓别错误
                    Num = TrueRandom.GetRanom(30) + 50;
                    // Same payload layout as the event 75 entry, but with id 65, and it is queued
                    // without the ZuZhang check. Num here is 50 plus GetRanom(30), far larger than
                    // in the other two cases.
                    Mainload.Event_now.Add(new List<string> { "20", "65|-1@0@" + Name_Nv + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][MemberIndex][0] + "|null|0" });
                }
                else if (TrueRandom.GetRanom(15) > MemberBeiHai_Value - TingXiBeiHai_Value)
                {
                    // Reached only when neither special case applies. Example: column 17 of 30 and
                    // TingXiBeiHai_Value of 20 give a gap of 10, so GetRanom(15) must return above
                    // 10; a negative gap lets any non-negative roll pass.
                    Num = TrueRandom.GetRanom(5) + 5;
                }




                if (Num > 0)
                {
                    //屈服
                    Mainload.Member_other[ShijiaIndex_A][MemberIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][MemberIndex][15], Num.ToString(), true);
                    // Column 15 is first moved by Num through YiBaiNumChange with true. Text 399
                    // then takes the clan name for '@', the target's name for '$' and Num for '~'.
                    EventText = AllText.Text_JiaoHuJinDu[399][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[0]).Replace("~", Num + "");
                }
            }
        }
        else
        {
            //调戏别的势力成员
            int MemberIndex = -1;
            // MemberIndex -1 means no target was found, and the branch then ends with the default
            // text. MemberClass_B records the target's list (0 for Member_other, 1 for
            // Member_Other_qu) and decides which column is changed on success.
            int MemberClass_B = 0;
            string OtherSex = "0";
            string OtherName_Nan = "null";
            string OtherName_Nv = "null";

            float OthKangZhi_Value = 0;

            int BuffValue = 0;
            bool Bool_TingXi = false;
            bool Bool_BeiTingXi = false;

            // Both start at 50, so the term 150 - OthShanXing_Value - OthQinLue_Value in the
            // success check is 50 by default. OthShanXing_Value is read from a captive acting
            // member's column 31, and OthQinLue_Value from a captive target's column 20.
            float OthShanXing_Value = 50;
            float OthQinLue_Value = 50;


            if (MemberClassB == 0)
            {
                //自己
                string[] BuffArr = Mainload.Member_now[MemberIndexB][23].Split('|');
                // Buff lists are '|'-separated entries whose first '@' field is a code; a first
                // entry of "null" means no buffs. On the acting side, codes "2" or "10" assign
                // BuffValue 50, so several such entries still give 50. Codes "0" or "1" set
                // Bool_TingXi.
                if (BuffArr[0] != "null")
                {
                    for (int j = 0; j < BuffArr.Length; j++)
                    {
                        if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                        {
                            BuffValue = 50;
                        }
                        else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                        {
                            Bool_TingXi = true;
                        }
                    }
                }
            }
            else
            {
                //自己
                string[] BuffArr = Mainload.Member_qu[MemberIndexB][27].Split('|');
                // Same scan for a captive acting member, read from column 27 of its Member_qu row.
                if (BuffArr[0] != "null")
                {
                    for (int j = 0; j < BuffArr.Length; j++)
                    {
                        if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                        {
                            BuffValue = 50;
                        }
                        else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                        {
                            Bool_TingXi = true;
                        }
                    }
                }

                // Only the first '|' field of column 31 is used; "null" keeps the default of 50.
                if (Mainload.Member_qu[MemberIndexB][31] != "null")
                {
                    OthShanXing_Value = float.Parse(Mainload.Member_qu[MemberIndexB][31].Split('|')[0]);
                }
            }



            // A free member or a captive of the clan is chosen, depending on whether GetRanom(100)
            // returns below 50.
            if (TrueRandom.GetRanom(100) < 50)
            {
                if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
                {
                    MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                    MemberClass_B = 0;

                    // Free targets need column 3 at or above OldFenjie[1], with no upper bound. A
                    // failing draw sets MemberIndex to -1 and is not retried.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) >= Mainload.OldFenjie[1])
                    {
                        OthKangZhi_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][19]);
                        OtherSex = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[4];
                        OtherName_Nan = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[0];
                        OtherName_Nv = Mainload.Member_other[ShijiaIndex_A][MemberIndex][0];


                        //判断Buff
                        string[] BuffArr = Mainload.Member_other[ShijiaIndex_A][MemberIndex][29].Split('|');
                        // On the target side, codes "2" or "10" add 50 each on top of the acting
                        // side's value. For example, one acting code plus two target codes gives
                        // 150 before the overrides below. Codes "0" or "1" set Bool_BeiTingXi.
                        if (BuffArr[0] != "null")
                        {
                            for (int j = 0; j < BuffArr.Length; j++)
                            {
                                if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                                {
                                    BuffValue += 50;
                                }
                                else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                                {
                                    Bool_BeiTingXi = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        MemberIndex = -1;
                    }
                }
            }
            else
            {
                // Captive targets skip the column 3 check; their resistance comes from column 15
                // and their buffs from column 24.
                if (Mainload.Member_Other_qu[ShijiaIndex_A].Count > 0)
                {
                    MemberIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[ShijiaIndex_A].Count);
                    MemberClass_B = 1;
                    OthKangZhi_Value = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][15]);
                    OtherSex = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][2].Split('|')[4];
                    OtherName_Nan = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][2].Split('|')[0];
                    OtherName_Nv = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][0];


                    //判断Buff
                    string[] BuffArr = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][24].Split('|');
                    if (BuffArr[0] != "null")
                    {
                        for (int j = 0; j < BuffArr.Length; j++)
                        {
                            if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                            {
                                BuffValue += 50;
                            }
                            else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                            {
                                Bool_BeiTingXi = true;
                            }
                        }
                    }


                    // Column 20, when not "null", replaces the default OthQinLue_Value with its
                    // first '|' field.
                    if (Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][20] != "null")
                    {
                        OthQinLue_Value = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][20].Split('|')[0]);
                    }
                }
            }




            // The overrides replace the summed BuffValue. Both flags with equal Sex give a flat
            // 100. Both flags with different Sex, or equal Sex with a flag missing, give -10000,
            // which drops the threshold far below zero. Only different Sex with a flag missing
            // keeps the summed value.
            if (MemberIndex >= 0)
            {

                //计算调戏
                if (Bool_TingXi && Bool_BeiTingXi && Sex == OtherSex)
                {
                    BuffValue = 100;
                }
                else if (Bool_TingXi && Bool_BeiTingXi && Sex != OtherSex)
                {
                    BuffValue = -10000;
                }
                else if (!Bool_TingXi || !Bool_BeiTingXi)
                {
                    if (Sex == OtherSex)
                    {
                        BuffValue = -10000;
                    }
                }


                // The roll must be below KangZhiXi_Value - OthKangZhi_Value + (150 -
                // OthShanXing_Value - OthQinLue_Value) + BuffValue. Example: 60 - 40 + (150 - 50 -
                // 50) + 0 = 70, so rolls below 70 succeed; BuffValue 100 raises the threshold to
                // 170.
                if (TrueRandom.GetRanom(100) < KangZhiXi_Value - OthKangZhi_Value + (150 - OthShanXing_Value - OthQinLue_Value) + BuffValue)
                {
                    // Num is 10 plus GetRanom(20). It moves column 15 of a free target or column
                    // 12 of a captive target.
                    int Num = TrueRandom.GetRanom(20) + 10;


                    if (MemberClass_B == 0)
                    {
                        Mainload.Member_other[ShijiaIndex_A][MemberIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][MemberIndex][15], Num.ToString(), true);
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][12], Num.ToString(), true);
                    }


                    //添加事件
                    CreateMemberEvent.AddMemberEvent("69@" + ShijiaIndex_A + "@" + OtherName_Nv + "@0@1", -1, MemberClassB, MemberIndexB, ShijiaIndex_A, OtherName_Nv, false, true);


                    // The member event above is keyed by "69", the clan index and OtherName_Nv.
                    // Text 408 takes Name_Nan for '~', the clan name for '@', OtherName_Nan for
                    // '$' and Num for '^', replaced in that order.
                    EventText = AllText.Text_JiaoHuJinDu[408][Mainload.SetData[4]].Replace("~", Name_Nan).Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", OtherName_Nan).Replace("^", Num + "");

                    // Only pairs with different Sex reach HuaiYun_TouQing. When the acting Sex is
                    // "0", the acting member is passed with clan -1; otherwise the target is
                    // passed with ShijiaIndex_A, its list flag and its index.
                    if (Sex != OtherSex)
                    {
                        if (Sex == "0")
                        {           
                            //让本方女性捡肚子
                            FormulaData.HuaiYun_TouQing(-1, MemberClassB, MemberIndexB);
                        }
                        else
                        {
                            //让对方女性捡肚子
                            FormulaData.HuaiYun_TouQing(ShijiaIndex_A, MemberClass_B, MemberIndex);
                        }
                    }
                }
            }
        }


        // This is either the default entry or the text written by the branch that succeeded.
        return EventText;
    }






















    /// <summary>
    /// 灭势力势力事件
    /// 尚灯岩找成员
    /// </summary>
    public static string Shang_Deng_Yan_Event(int ShijiaIndex_A, int MemberClassA, int MemberIndexA, int MemberClassB, int MemberIndexB)
    {
        // Default text entry 42, returned unchanged whenever no branch succeeds.
        string EventText = AllText.Text_JiaoHuJinDu[42][Mainload.SetData[4]];

        // Task counter 58 is bumped on every call, before any roll and whether or not the event
        // succeeds.
        FormulaData.TaskOrder_AddNum(58);

        //判断对谁调戏
        float TingXiBeiHai_Value = 0;
        float KangZhiXi_Value = 0f;
        string Sex = "0";

        string Name_Nan = "null";
        string Name_Nv = "null";

        string MemberID = "0";



        // From here the steps match Ting_Xi_ToShijia. The acting member's names, Sex and values
        // come from Member_now or Member_qu, and MemberID is "1" for captives.
        if (MemberClassB == 0)
        {
            //本势力成员
            TingXiBeiHai_Value = float.Parse(Mainload.Member_now[MemberIndexB][16]);
            Sex = Mainload.Member_now[MemberIndexB][4].Split('|')[4];
            KangZhiXi_Value = float.Parse(Mainload.Member_now[MemberIndexB][20]);
            Name_Nan = Mainload.Member_now[MemberIndexB][4].Split('|')[0];
            Name_Nv = Mainload.Member_now[MemberIndexB][0];
            MemberID = Mainload.Member_now[MemberIndexB][26];
        }
        else
        {
            //俘虏
            TingXiBeiHai_Value = float.Parse(Mainload.Member_qu[MemberIndexB][12]);
            Sex = Mainload.Member_qu[MemberIndexB][2].Split('|')[4];
            KangZhiXi_Value = float.Parse(Mainload.Member_qu[MemberIndexB][15]);
            Name_Nan = Mainload.Member_qu[MemberIndexB][2].Split('|')[0];
            Name_Nv = Mainload.Member_qu[MemberIndexB][0];
            MemberID = "1";
        }





        // GetRanom(100) below 75 picks the Member_other path. That target's column 3 must lie in
        // [OldFenjie[1], OldFenjie[2]), and it must differ from MemberIndexA unless MemberClassA
        // is 1.
        if (TrueRandom.GetRanom(100) < 75)
        {
            //调戏本势力成员

            int MemberIndex = -1;

            if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
            {
                MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);

                if (int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) < Mainload.OldFenjie[1] || int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) >= Mainload.OldFenjie[2])
                {
                    MemberIndex = -1;
                }
            }

            if ((MemberIndex != MemberIndexA || MemberClassA == 1) && MemberIndex >= 0)
            {
                //计算参数
                float MemberBeiHai_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][17]);
                float ZhanLueGuanXi_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][19]);

                string OtherSex = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[4];

                string XiuWei = Mainload.Member_other[ShijiaIndex_A][MemberIndex][16];


                string Jin = Mainload.Member_other[ShijiaIndex_A][MemberIndex][21];

                // Num of 0 means no change. Event 75, event 65 (Num 50 plus GetRanom(30)) and the
                // column 17 gap roll are tried in that order.
                int Num = 0;
                //计算参数

                if (TrueRandom.GetRanom(100) < ZhanLueGuanXi_Value && Sex != OtherSex && OtherSex == "0" && XiuWei == "0" && Jin == "0" && MemberClassB == 0 && MemberID == "0")
                {
                    //被反调戏

                    Num = TrueRandom.GetRanom(5) + 5;

                    // Event 75 is resolved directly when its id at AllShiJiaEvent_Auto[75][5] is
                    // in ZuZhangJueCeID_now, and queued otherwise.
                    if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[75][5]))
                    {
                        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(75, -1, 0, MemberIndexB, ShijiaIndex_A, 0, MemberIndex);
                    }
                    else
                    {
                        Mainload.Event_now.Add(new List<string> { "20", "75|-1@0@" + Name_Nv + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][MemberIndex][0] + "|null|0" });
                    }
                }
                else if (Sex != OtherSex && Jin == "0" && XiuWei == "0" && MemberClassB == 0 && MemberID == "0")
                {
                    //反应姓别错误
                    Num = TrueRandom.GetRanom(30) + 50;
                    Mainload.Event_now.Add(new List<string> { "20", "65|-1@0@" + Name_Nv + "|" + ShijiaIndex_A + "@0@" + Mainload.Member_other[ShijiaIndex_A][MemberIndex][0] + "|null|0" });
                }
                else if (TrueRandom.GetRanom(15) > MemberBeiHai_Value - TingXiBeiHai_Value)
                {
                    // Example: if column 17 is 5 below TingXiBeiHai_Value, the gap is -5, so
                    // GetRanom(15) only has to exceed -5.
                    Num = TrueRandom.GetRanom(5) + 5;
                }




                if (Num > 0)
                {
                    //屈服
                    Mainload.Member_other[ShijiaIndex_A][MemberIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][MemberIndex][15], Num.ToString(), true);
                    // Same text 399 as before, with the clan name for '@', the target name for '$'
                    // and Num for '~'.
                    EventText = AllText.Text_JiaoHuJinDu[399][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[0]).Replace("~", Num + "");
                }
            }
        }
        else
        {
            //调戏别的势力成员
            int MemberIndex = -1;
            // 0 marks a Member_other target and 1 a Member_Other_qu target; this flag selects
            // column 15 or column 12 on success.
            int MemberClass_B = 0;
            string OtherSex = "0";
            string OtherName_Nan = "null";
            string OtherName_Nv = "null";

            float OthKangZhi_Value = 0;

            int BuffValue = 0;
            bool Bool_TingXi = false;
            bool Bool_BeiTingXi = false;

            float OthShanXing_Value = 50;
            float OthQinLue_Value = 50;


            if (MemberClassB == 0)
            {
                //自己
                string[] BuffArr = Mainload.Member_now[MemberIndexB][23].Split('|');
                // Acting-side codes "2"/"10" assign 50, and "0"/"1" set Bool_TingXi; "null" in the
                // first entry skips the scan.
                if (BuffArr[0] != "null")
                {
                    for (int j = 0; j < BuffArr.Length; j++)
                    {
                        if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                        {
                            BuffValue = 50;
                        }
                        else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                        {
                            Bool_TingXi = true;
                        }
                    }
                }
            }
            else
            {
                //自己
                string[] BuffArr = Mainload.Member_qu[MemberIndexB][27].Split('|');
                if (BuffArr[0] != "null")
                {
                    for (int j = 0; j < BuffArr.Length; j++)
                    {
                        if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                        {
                            BuffValue = 50;
                        }
                        else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                        {
                            Bool_TingXi = true;
                        }
                    }
                }

                if (Mainload.Member_qu[MemberIndexB][31] != "null")
                {
                    OthShanXing_Value = float.Parse(Mainload.Member_qu[MemberIndexB][31].Split('|')[0]);
                }
            }



            // Half the time the target comes from free members, and otherwise from the clan's
            // captives.
            if (TrueRandom.GetRanom(100) < 50)
            {
                if (Mainload.Member_other[ShijiaIndex_A].Count > 0)
                {
                    MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[ShijiaIndex_A].Count);
                    MemberClass_B = 0;

                    // A free target failing the column 3 lower bound ends the contest, with no
                    // retry.
                    if (int.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][3]) >= Mainload.OldFenjie[1])
                    {
                        OthKangZhi_Value = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndex][19]);
                        OtherSex = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[4];
                        OtherName_Nan = Mainload.Member_other[ShijiaIndex_A][MemberIndex][2].Split('|')[0];
                        OtherName_Nv = Mainload.Member_other[ShijiaIndex_A][MemberIndex][0];


                        //判断Buff
                        string[] BuffArr = Mainload.Member_other[ShijiaIndex_A][MemberIndex][29].Split('|');
                        if (BuffArr[0] != "null")
                        {
                            for (int j = 0; j < BuffArr.Length; j++)
                            {
                                if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                                {
                                    BuffValue += 50;
                                }
                                else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                                {
                                    Bool_BeiTingXi = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        MemberIndex = -1;
                    }
                }
            }
            else
            {
                if (Mainload.Member_Other_qu[ShijiaIndex_A].Count > 0)
                {
                    MemberIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[ShijiaIndex_A].Count);
                    MemberClass_B = 1;
                    OthKangZhi_Value = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][15]);
                    OtherSex = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][2].Split('|')[4];
                    OtherName_Nan = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][2].Split('|')[0];
                    OtherName_Nv = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][0];


                    //判断Buff
                    string[] BuffArr = Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][24].Split('|');
                    // Captive target buffs are read from column 24, and each "2"/"10" code adds
                    // 50.
                    if (BuffArr[0] != "null")
                    {
                        for (int j = 0; j < BuffArr.Length; j++)
                        {
                            if (BuffArr[j].Split('@')[0] == "2" || BuffArr[j].Split('@')[0] == "10")
                            {
                                BuffValue += 50;
                            }
                            else if (BuffArr[j].Split('@')[0] == "0" || BuffArr[j].Split('@')[0] == "1")
                            {
                                Bool_BeiTingXi = true;
                            }
                        }
                    }


                    if (Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][20] != "null")
                    {
                        OthQinLue_Value = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][20].Split('|')[0]);
                    }
                }
            }




            // The Sex and flag overrides behave as in Ting_Xi_ToShijia: 100, -10000, or the summed
            // value for different Sex with a flag missing.
            if (MemberIndex >= 0)
            {

                //计算调戏
                if (Bool_TingXi && Bool_BeiTingXi && Sex == OtherSex)
                {
                    BuffValue = 100;
                }
                else if (Bool_TingXi && Bool_BeiTingXi && Sex != OtherSex)
                {
                    BuffValue = -10000;
                }
                else if (!Bool_TingXi || !Bool_BeiTingXi)
                {
                    if (Sex == OtherSex)
                    {
                        BuffValue = -10000;
                    }
                }


                // Example with a captive acting member whose column 31 is 80 and the default
                // OthQinLue_Value of 50: the middle term is 150 - 80 - 50 = 20.
                if (TrueRandom.GetRanom(100) < KangZhiXi_Value - OthKangZhi_Value + (150 - OthShanXing_Value - OthQinLue_Value) + BuffValue)
                {
                    int Num = TrueRandom.GetRanom(20) + 10;


                    if (MemberClass_B == 0)
                    {
                        Mainload.Member_other[ShijiaIndex_A][MemberIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex_A][MemberIndex][15], Num.ToString(), true);
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndex][12], Num.ToString(), true);
                    }


                    //添加事件
                    CreateMemberEvent.AddMemberEvent("69@" + ShijiaIndex_A + "@" + OtherName_Nv + "@0@1", -1, MemberClassB, MemberIndexB, ShijiaIndex_A, OtherName_Nv, false, true);


                    // Same text 408, but '@' and '$' are replaced before '~'. Names inserted
                    // earlier therefore meet the later placeholders in a different order than in
                    // Ting_Xi_ToShijia.
                    EventText = AllText.Text_JiaoHuJinDu[408][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex_A, false)).Replace("$", OtherName_Nan).Replace("~", Name_Nan).Replace("^", Num + "");

                    // As above, HuaiYun_TouQing is called only for different Sex, on the acting
                    // member when its Sex is "0" and on the target otherwise.
                    if (Sex != OtherSex)
                    {
                        if (Sex == "0")
                        {
                            //让本方女性捡肚子
                            FormulaData.HuaiYun_TouQing(-1, MemberClassB, MemberIndexB);
                        }
                        else
                        {
                            //让对方女性捡肚子
                            FormulaData.HuaiYun_TouQing(ShijiaIndex_A, MemberClass_B, MemberIndex);
                        }
                    }
                }
            }
        }


        // This is the default entry 42 unless one of the branches replaced it.
        return EventText;
    }





}
