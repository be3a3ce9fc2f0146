/*
 * Runs two risky interaction actions and returns the text to show for the result. Each action
 * reads its actors from the static Mainload tables and charges the acting member stamina. It then
 * builds a score from stats, money and state codes, and compares a TrueRandom roll with that
 * score. Success, failure and optional follow-up events all write back into the same Mainload rows
 * and queue member events through CreateMemberEvent. FormulaData handles the pregnancy checks and
 * value changes. Both methods set Mainload.isTimeGoDay before returning, so either call advances
 * the day.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{

    /// <summary>
    /// 偷情：成功时转出对方世家部分钱财，或提升对方数值并可能怀孕；失败时可能触发后续事件
    /// ActPosi = 3时，不触发后续事件
    /// </summary>
    public static string You_Hui_Tou_Qing(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default result text: entry 274, column picked by Mainload.SetData[4]. Only the branches
        // below replace it, so paths that change nothing return this text.
        string Text1 = AllText.Text_JiaoHuJinDu[274][Mainload.SetData[4]];
        int power = 0;
        float power2 = 0;
        float power3 = 0;
        float power4 = 0;
        // Every listed ActPosi value gives the same base of 10; any other value leaves power at 0.
        if (ActPosi == 0)
        { power = 10; }
        else if (ActPosi == 1)
        { power = 10; }
        else if (ActPosi == 2)
        { power = 10; }
        else if (ActPosi == 3)
        { power = 10; }
        else if (ActPosi == 4)
        { power = 10; }
        
        float power5 = 0;
        float power6 = 0;
        string[] MemberNowState = new string[0];
        string[] MemberOtherState = new string[0];
        // Class 0 reads the state list from Member_now field 23 and class 1 from Member_qu field
        // 27. Any other class keeps the empty array, so the scan below finds nothing.
        if(MemberNowClassID == 0)
        {
            MemberNowState = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        else if(MemberNowClassID == 1)
        {
            MemberNowState = Mainload.Member_qu[MemberNowIndex][27].Split('|');
        }
        // The first state entry whose leading '@' part is "7" or "9" sets power5 to 80, and the
        // scan stops there.
        for(int i = 0; i < MemberNowState.Length; i++)
        {
            if(MemberNowState[i].Split('@')[0] == "7" || MemberNowState[i].Split('@')[0] == "9")
            {
                power5 = 80;
                break;
            }
        }
        // The target's state list comes from Member_other field 29 for class 23 and
        // Member_Other_qu field 24 for class 24. The later branches show the two tables keep
        // matching data at different field indices.
        if (MemberClass == 23)
        {
            MemberOtherState = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][29].Split('|');
        }
        else if (MemberClass == 24)
        {
            MemberOtherState = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][24].Split('|');
        }
        // Collects candidate follow-up action codes; only "47" is ever added below.
        List<string> ActList = new List<string>();

        float intAxiaoMubiao = 0;    //对方爱心
        float mylv = 0;              //自身亲密

        int shijiaRengon = 0;
        // Compared with the target house's value shijiaRengon in the follow-up test at the end.
        int mingyushijia = int.Parse(Mainload.FamilyData[2]);

        float MemberPerPer = 0;
        float MemberOtherE = 0;
        float MemberOtherZheng = 0;  //对方善值
        float MemberNowAxin = 0;

        // MemberNowName stays "null" unless the money-transfer success path or the failure path
        // sets it. The follow-up block needs it set, so the other success path never triggers a
        // follow-up.
        string MemberOtherDui = "0";
        string MemberNowDui = "null";
        string MemberNowName = "null";

        if (MemberClass == 23)
        {       
            // The house's field 3 is added straight into the score as power2, so a larger value
            // raises the success chance. It is also kept as MemberPerPer for the "< 30" follow-up
            // test.
            MemberPerPer = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);      
            power2 = MemberPerPer;

            intAxiaoMubiao = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
            shijiaRengon = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);

            // Ninth '|' part of the target's field 2; the follow-up block checks it against a
            // fixed set of codes.
            MemberOtherDui = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];

            MemberOtherZheng = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            MemberOtherE = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            power3 = MemberOtherE;

            if (MemberNowClassID == 0)
            {
                // Stamina is deducted before the roll, so it is paid on both success and failure.
                // Here it comes from Member_now field 30; the Member_qu branches use field 20.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                mylv = float.Parse(Mainload.Member_now[MemberNowIndex][8]);

                MemberNowDui = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];

                MemberNowAxin = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                // Compares the acting member's fields 16+20 with the target's fields 17+19, times
                // 4. Example: (60+5)-(50+5)=10 gives power4 40, and a negative difference lowers
                // the score.
                power4 = ((float.Parse(Mainload.Member_now[MemberNowIndex][16]) + int.Parse(Mainload.Member_now[MemberNowIndex][20])) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) + int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]))) * 4;

                bool BaoJiangBool = false;    //是否包含宝匠的属性
                // A first entry of "null" means the target has no states, so the scan is skipped
                // and BaoJiangBool stays false.
                if (MemberOtherState[0] != "null")
                {
                    for (int i = 0; i < MemberOtherState.Length; i++)
                    {
                        if (MemberOtherState[i].Split('@')[0] == "0" || MemberOtherState[i].Split('@')[0] == "1")
                        {
                            BaoJiangBool = true;
                        }
                        if (MemberOtherState[i].Split('@')[0] == "2" || MemberOtherState[i].Split('@')[0] == "10")
                        {
                            power6 = 80;
                        }
                    }
                }
                // Cases, by whether both sides' fourth '|' fields match. Flag set and match: 80.
                // Flag set and no match: -10000. Flag clear and match: -10000. Flag clear and no
                // match: power6 keeps what the scan set (80 for "2"/"10", else 0).
                if (BaoJiangBool == true && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = 80;
                }
                else if (BaoJiangBool == true && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = -10000;
                }
                else if (BaoJiangBool == false && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = -10000;
                }

                // Success when the roll is below the summed score. Example: power 10, power2 30,
                // power3 20, power4 40, power5 0 and power6 0 give 100; a roll of 99 succeeds and
                // 100 fails.
                if (TrueRandom.GetRanom(200) < power + power2 + power3 + power4 + power5 + power6)
                {
                    if (TrueRandom.GetRanom(100) < 30)   //有几率转账给对方。
                    {
                        // In this class-23 branch the share is (roll+1)/8; for example, a roll of
                        // 3 gives 0.5.
                        float ZhuangPer = (TrueRandom.GetRanom(4) + 1) / 8f;
                        // The negated share goes into YiBaiNumChange on the house's field 3. That
                        // field also feeds power2, so later attempts against the same house score
                        // lower.
                        Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-ZhuangPer).ToString(), true);
                        Text1 = AllText.Text_JiaoHuJinDu[272][Mainload.SetData[4]].Replace("@", ZhuangPer.ToString());
                        // Stored as "ShijiaIndex@memberId" so the follow-up block can split out
                        // both the house index and the target ID.
                        MemberNowName = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                    }
                    else
                    {
                        // The other success path raises the target's field 15 by GetRanom(6)+5.
                        // That field is power3's source, so later attempts on this target start
                        // from a higher score.
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15], (TrueRandom.GetRanom(6) + 5).ToString(), true);
                        // The two event strings mirror each other. Each holds code 69, the side of
                        // the other party (-1 for the acting side, or the house index) and that
                        // party's ID.
                        string event1 = 69 + "@" + "-1" + "@" + Mainload.Member_now[MemberNowIndex][0] + "@" + "0" + "@" + 1;
                        string event2 = 69 + "@" + ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "@" + "0" + "@" + 1;
                        // Each event is filed on the opposite party. event1 goes to the target
                        // with the acting member's ID, and event2 goes to the acting member with
                        // the target's ID.
                        CreateMemberEvent.AddMemberEvent(event1, ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], false, false);
                        CreateMemberEvent.AddMemberEvent(event2, -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], false, false);
                        Text1 = AllText.Text_JiaoHuJinDu[273][Mainload.SetData[4]];
                        // Pregnancy is checked only when the two fourth '|' fields differ. It is
                        // applied to whichever party has "0" there, passing that party's side and
                        // table class.
                        if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                        {
                            if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] == "0")
                            {
                                FormulaData.HuaiYun_TouQing(-1, 0, MemberNowIndex, "null");
                            }
                            else
                            {
                                FormulaData.HuaiYun_TouQing(ShijiaIndex, 0, MemberOtherIndex, "null");
                            }
                        }
                    }
                }
                else
                {
                    MemberNowName = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                    if (-TrueRandom.GetRanom(2) / 4f > 0)
                    {
                        // The value RelaxChangeShiJia returns replaces "@" in UI text 108, which
                        // is appended after the default failure text.
                        float chuancheng = FormulaData.RelaxChangeShiJia(MemberOtherIndex, -TrueRandom.GetRanom(2), ShijiaIndex, 0);
                        Text1 = Text1 + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", chuancheng.ToString());
                    }
                }
            }
            else if(MemberNowClassID == 1)
            {
                // Member_qu mirror of the branch above, using fields 20 (stamina), 7, 2, 12 and 15
                // in place of Member_now's 30, 8, 4, 16 and 20.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                mylv = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);

                MemberNowDui = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];

                MemberNowAxin = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                // Same difference as before, with the acting member's stats read from Member_qu
                // fields 12 and 15.
                power4 = ((float.Parse(Mainload.Member_qu[MemberNowIndex][12]) + int.Parse(Mainload.Member_qu[MemberNowIndex][15])) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) + int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]))) * 4;

                bool BaoJiangBool = false;    //是否包含宝匠的属性
                if (MemberOtherState[0] != "null")
                {
                    for (int i = 0; i < MemberOtherState.Length; i++)
                    {
                        if (MemberOtherState[i].Split('@')[0] == "0" || MemberOtherState[i].Split('@')[0] == "1")
                        {
                            BaoJiangBool = true;
                        }
                        if (MemberOtherState[i].Split('@')[0] == "2" || MemberOtherState[i].Split('@')[0] == "10")
                        {
                            power6 = 80;
                        }
                    }
                }

                // Same four-way rule as the Member_now branch, comparing against Member_qu field
                // 2.
                if (BaoJiangBool == true && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = 80;
                }
                else if (BaoJiangBool == true && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = -10000;
                }
                else if (BaoJiangBool == false && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = -10000;
                }

                // Same threshold as the Member_now branch; class 23 gets no multiplier or
                // yongbaozhen term.
                if (TrueRandom.GetRanom(200) < power + power2 + power3 + power4 + power5 + power6)
                {
                    if (TrueRandom.GetRanom(100) < 30)   //有几率转账给对方。
                    {
                        float ZhuangPer = (TrueRandom.GetRanom(4) + 1) / 8f;
                        Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-ZhuangPer).ToString(), true);
                        Text1 = AllText.Text_JiaoHuJinDu[272][Mainload.SetData[4]].Replace("@", ZhuangPer.ToString());
                        MemberNowName = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                    }
                    else
                    {
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15], (TrueRandom.GetRanom(6) + 5).ToString(), true);
                        string event1 = 69 + "@" + "-1" + "@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0" + "@" + 1;
                        string event2 = 69 + "@" + ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0] + "@" + "0" + "@" + 1;
                        CreateMemberEvent.AddMemberEvent(event1, ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], false, false);
                        // The third argument 1 marks the acting member as a Member_qu row; the
                        // Member_now branch passes 0.
                        CreateMemberEvent.AddMemberEvent(event2, -1, 1, MemberNowIndex, ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0], false, false);
                        Text1 = AllText.Text_JiaoHuJinDu[273][Mainload.SetData[4]];
                        if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                        {
                            if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] == "0")
                            {
                                // A Member_qu actor with "0" in its fourth '|' field is checked
                                // for pregnancy with class 1.
                                FormulaData.HuaiYun_TouQing(-1, 1, MemberNowIndex, "null");
                            }
                            else
                            {
                                FormulaData.HuaiYun_TouQing(ShijiaIndex, 0, MemberOtherIndex, "null");
                            }
                        }
                    }
                }
                else
                {
                    MemberNowName = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
                    // fuzi is the negated roll divided by 4, and RelaxChangeShiJia runs only when
                    // fuzi is positive.
                    float fuzi = -TrueRandom.GetRanom(2) / 4f;
                    if (fuzi > 0)
                    {
                        float chuancheng = FormulaData.RelaxChangeShiJia(MemberOtherIndex, fuzi, ShijiaIndex, 0);
                        Text1 = Text1 + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", chuancheng.ToString());
                    }
                }
            }
        }
        else if(MemberClass == 24)
        {
            // For class 24 the target stats come from Member_Other_qu fields 10 and 12, where
            // Member_other uses 17 and 15.
            MemberPerPer = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            power2 = MemberPerPer;

            intAxiaoMubiao = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
            shijiaRengon = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);

            MemberOtherDui = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];

            MemberOtherZheng = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            MemberOtherE = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
            power3 = MemberOtherE;

            // Field [20] is parsed here only when it is not "null", matching the default of
            // yongbaozhenget below.
            float baojibandao = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20] != "null" ? float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20].Split('|')[0]) : 0f;
            // Multiplier on the whole score. For example, a value of 50 gives (150-50)/100 = 1.0,
            // and 100 gives 0.5. Above 150 the multiplier is held at 0, and then no score can beat
            // the roll.
            float yifucelue = Mathf.Max(0f, (150 - baojibandao) / 100f);

            // yongbaozhen is 40 minus the first '|' part of field 20, or 40 when that field is
            // "null". Example: 25 gives 15, and 60 gives -20.
            float yongbaozhen = 0;
            float yongbaozhenget = 0;
            if (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20] != "null")
            {
                yongbaozhenget = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20].Split('|')[0]);
            }
            yongbaozhen = 40 - yongbaozhenget;

            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                mylv = float.Parse(Mainload.Member_now[MemberNowIndex][8]);

                MemberNowDui = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];

                MemberNowAxin = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                // The target side of the difference uses Member_Other_qu fields 10 and 15.
                power4 = ((float.Parse(Mainload.Member_now[MemberNowIndex][16]) + int.Parse(Mainload.Member_now[MemberNowIndex][20])) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]))) * 4;

                bool BaoJiangBool = false;    //是否包含宝匠的属性
                if (MemberOtherState[0] != "null")
                {
                    for (int i = 0; i < MemberOtherState.Length; i++)
                    {
                        if (MemberOtherState[i].Split('@')[0] == "0" || MemberOtherState[i].Split('@')[0] == "1")
                        {
                            BaoJiangBool = true;
                        }
                        if (MemberOtherState[i].Split('@')[0] == "2" || MemberOtherState[i].Split('@')[0] == "10")
                        {
                            power6 = 80;
                        }
                    }
                }

                // Same four-way rule, comparing the target's field 2 in Member_Other_qu with
                // Member_now field 4.
                if (BaoJiangBool == true && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = 80;
                }
                else if (BaoJiangBool == true && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = -10000;
                }
                else if (BaoJiangBool == false && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                {
                    power6 = -10000;
                }

                // The whole sum, yongbaozhen included, is scaled by yifucelue. Example: a sum of
                // 120 with field 20 at 100 gives 120*0.5=60.
                if (TrueRandom.GetRanom(200) < (power + power2 + power3 + power4 + yongbaozhen + power5 + power6) * yifucelue)
                {
                    
                    if (TrueRandom.GetRanom(100) < 30)   //有几率转账给对方。
                    {
                        // Class 24 divides by 4 instead of 8, so each share is twice the class-23
                        // amount; a roll of 3 gives 1.0.
                        float ZhuangPer = (TrueRandom.GetRanom(4) + 1) / 4f;
                        Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-ZhuangPer).ToString(), true);
                        Text1 = AllText.Text_JiaoHuJinDu[272][Mainload.SetData[4]].Replace("@", ZhuangPer.ToString());
                        MemberNowName = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                    }
                    else
                    {
                        // Class 24 raises field 12, the source of power3 for Member_Other_qu
                        // targets.
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12], (TrueRandom.GetRanom(6) + 5).ToString(), true);
                        string event1 = 69 + "@" + "-1" + "@" + Mainload.Member_now[MemberNowIndex][0] + "@" + "0" + "@" + 1;
                        string event2 = 69 + "@" + ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0] + "@" + "0" + "@" + 1;
                        // Class 1 here marks the target as a Member_Other_qu row; the class-23
                        // branches pass 0.
                        CreateMemberEvent.AddMemberEvent(event1, ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], false, false);
                        CreateMemberEvent.AddMemberEvent(event2, -1, 0, MemberNowIndex, ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0], false, false);
                        Text1 = AllText.Text_JiaoHuJinDu[273][Mainload.SetData[4]];
                        if (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_now[MemberNowIndex][4].Split('|')[4])
                        {
                            if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] == "0")
                            {
                                FormulaData.HuaiYun_TouQing(-1, 0, MemberNowIndex, "null");
                            }
                            else
                            {
                                // When the Member_now actor's fourth field is not "0", the
                                // Member_Other_qu target is checked with class 1.
                                FormulaData.HuaiYun_TouQing(ShijiaIndex, 1, MemberOtherIndex, "null");
                            }
                        }
                    }
                }
                else
                {
                    MemberNowName = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                    // For class 24 the drop uses a divisor of 8 and passes class 1 to
                    // RelaxChangeShiJia.
                    float fuzi = -TrueRandom.GetRanom(2) / 8f;
                    if (fuzi > 0)
                    {
                        float chuancheng = FormulaData.RelaxChangeShiJia(MemberOtherIndex, fuzi, ShijiaIndex, 1);
                        Text1 = Text1 + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", chuancheng.ToString());
                    }
                }
            }
            else if (MemberNowClassID == 1)
            {
                // Member_qu actor against a Member_Other_qu target; stamina comes from Member_qu
                // field 20.
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();

                mylv = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);

                MemberNowDui = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];

                MemberNowAxin = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                // Both sides use field 15 as the second term, read from different tables.
                power4 = ((float.Parse(Mainload.Member_qu[MemberNowIndex][12]) + int.Parse(Mainload.Member_qu[MemberNowIndex][15])) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]))) * 4;

                bool BaoJiangBool = false;    //是否包含宝匠的属性
                if (MemberOtherState[0] != "null")
                {
                    for (int i = 0; i < MemberOtherState.Length; i++)
                    {
                        if (MemberOtherState[i].Split('@')[0] == "0" || MemberOtherState[i].Split('@')[0] == "1")
                        {
                            BaoJiangBool = true;
                        }
                        if (MemberOtherState[i].Split('@')[0] == "2" || MemberOtherState[i].Split('@')[0] == "10")
                        {
                            power6 = 80;
                        }
                    }
                }

                if (BaoJiangBool == true && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = 80;
                }
                else if (BaoJiangBool == true && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = -10000;
                }
                else if (BaoJiangBool == false && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] == Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                {
                    power6 = -10000;
                }

                // Same scaled threshold as the Member_now branch of class 24.
                if (TrueRandom.GetRanom(200) < (power + power2 + power3 + power4 + yongbaozhen + power5 + power6) * yifucelue)
                {
                    if (TrueRandom.GetRanom(100) < 30)   //有几率转账给对方。
                    {
                        // Same doubled share as the other class-24 branch.
                        float ZhuangPer = (TrueRandom.GetRanom(4) + 1) / 4f;
                        Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], (-ZhuangPer).ToString(), true);
                        Text1 = AllText.Text_JiaoHuJinDu[272][Mainload.SetData[4]].Replace("@", ZhuangPer.ToString());
                        MemberNowName = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                    }
                    else
                    {
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12], (TrueRandom.GetRanom(6) + 5).ToString(), true);
                        string event1 = 69 + "@" + "-1" + "@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + "0" + "@" + 1;
                        string event2 = 69 + "@" + ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0] + "@" + "0" + "@" + 1;
                        // Both class arguments are 1 here, since both rows are "qu" rows.
                        CreateMemberEvent.AddMemberEvent(event1, ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], false, false);
                        CreateMemberEvent.AddMemberEvent(event2, -1, 1, MemberNowIndex, ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0], false, false);
                        Text1 = AllText.Text_JiaoHuJinDu[273][Mainload.SetData[4]];
                        if (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4] != Mainload.Member_qu[MemberNowIndex][2].Split('|')[4])
                        {
                            if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] == "0")
                            {
                                FormulaData.HuaiYun_TouQing(-1, 1, MemberNowIndex, "null");
                            }
                            else
                            {
                                // Both pregnancy calls in this branch pass class 1.
                                FormulaData.HuaiYun_TouQing(ShijiaIndex, 1, MemberOtherIndex, "null");
                            }
                        }
                    }
                }
                else
                {
                    MemberNowName = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
                    // Same negated-roll test as the other branches, with the class-24 divisor of
                    // 8.
                    float fuzi = -TrueRandom.GetRanom(2) / 8f;
                    if (fuzi > 0)
                    {
                        float chuancheng = FormulaData.RelaxChangeShiJia(MemberOtherIndex, fuzi, ShijiaIndex, 1);
                        Text1 = Text1 + AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", chuancheng.ToString());
                    }
                }
            }
        }

        // Follow-up runs only when the roll beats the target's field value MemberOtherE, ActPosi
        // is not 3, and MemberNowName was set. The first two parts of this test are separate from
        // the success roll above.
        if (TrueRandom.GetRanom(150) > MemberOtherE && ActPosi != 3 && MemberNowName != "null")
        {

            // All four comparisons must hold. The actor's field read into mylv must be below the
            // target's field 5, the family's value below the house's, the actor's MemberNowAxin
            // below the target's MemberOtherZheng, and the house's field 3 below 30.
            if (mylv < intAxiaoMubiao && mingyushijia < shijiaRengon && MemberNowAxin < MemberOtherZheng && MemberPerPer < 30)
            {
                // The target's Dui code must be one of these five values for action 47 to be
                // added.
                if (MemberOtherDui == "0" || MemberOtherDui == "7" || MemberOtherDui == "11" || MemberOtherDui == "12" || MemberOtherDui == "14")
                {
                    ActList.Add("47");
                }
            }

            if (ActList.Count > 0)
            {
                // Picks one entry at random; with only "47" possible, that entry is always chosen.
                string newActTask = ActList[TrueRandom.GetRanom(ActList.Count)];
                // Builds "code@ShijiaIndex@memberId@0@1", reusing the pair stored in
                // MemberNowName.
                string NewEventName = newActTask + "@" + MemberNowName + "@" + 0 + "@" + 1;
                if (newActTask == "47")
                {
                    // Text 275 replaces whatever result text was set earlier, with "@" filled by
                    // the actor's Dui field.
                    Text1 = AllText.Text_JiaoHuJinDu[275][Mainload.SetData[4]].Replace("@", MemberNowDui);
                }
                // The house index and target ID are parsed back out of MemberNowName. The last
                // argument is true here, where the earlier event calls pass false.
                if (MemberNowClassID == 0)
                {
                    CreateMemberEvent.AddMemberEvent(NewEventName, -1, 0, MemberNowIndex, int.Parse(MemberNowName.Split('@')[0]), MemberNowName.Split('@')[1], false, true);
                }
                else if (MemberNowClassID == 1)
                {
                    CreateMemberEvent.AddMemberEvent(NewEventName, -1, 1, MemberNowIndex, int.Parse(MemberNowName.Split('@')[0]), MemberNowName.Split('@')[1], false, true);
                }
            }
        }
        // Set on every path, success or failure, before the text is returned.
        Mainload.isTimeGoDay = true;
        return Text1;
    }

    /// <summary>
    /// 友好-送礼门客
    /// </summary>
    public static string You_Hui_Tou_Qing_MenKe(int MemberClass, int Memberindex, int MenKeIndex)
    {
        // Same default text as the other method, kept when the roll fails to change it.
        string Text1 = AllText.Text_JiaoHuJinDu[274][Mainload.SetData[4]];

        // Starts from a fixed base of 40, with no money term and no ActPosi term.
        float power = 40f;
        float power2 = 0f;
        string[] MemberNowState = new string[0];
        string MemberNowZou = "0";
        // The MenKe's fourth '|' part of field 2 is compared with the member's fourth field for
        // both the state rule and pregnancy.
        string SeleZou = Mainload.MenKe_Now[MenKeIndex][2].Split('|')[4];

        string yanseMember = "null";

        // Class 0 uses Member_now and class 1 uses Member_qu. Any other class leaves the stats out
        // of power and keeps the empty state list.
        if (MemberClass == 0)
        {
            Mainload.Member_now[Memberindex][30] = (int.Parse(Mainload.Member_now[Memberindex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            // Adds 4 times the difference between the member's fields 8+16+20 and the MenKe's
            // fields 5+11+13. Example: (30+50+5)-(20+40+10)=15 gives 40+60=100.
            power += ((float.Parse(Mainload.Member_now[Memberindex][8]) + (float.Parse(Mainload.Member_now[Memberindex][16]) + int.Parse(Mainload.Member_now[Memberindex][20]))) 
                - (float.Parse(Mainload.MenKe_Now[MenKeIndex][5]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][11]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][13]))) * 4;
            MemberNowState = Mainload.Member_now[Memberindex][23].Split('|');
            MemberNowZou = Mainload.Member_now[Memberindex][4].Split('|')[4];
            yanseMember = Mainload.Member_now[Memberindex][4].Split('|')[0];
        }
        else if(MemberClass == 1)
        {
            Mainload.Member_qu[Memberindex][20] = (int.Parse(Mainload.Member_qu[Memberindex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            power += ((float.Parse(Mainload.Member_qu[Memberindex][7]) + (float.Parse(Mainload.Member_qu[Memberindex][12]) + int.Parse(Mainload.Member_qu[Memberindex][15])))
                - (float.Parse(Mainload.MenKe_Now[MenKeIndex][5]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][11]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][13]))) * 4;
            MemberNowState = Mainload.Member_qu[Memberindex][27].Split('|');
            MemberNowZou = Mainload.Member_qu[Memberindex][2].Split('|')[4];
            yanseMember = Mainload.Member_qu[Memberindex][2].Split('|')[0];
        }

        // The member's own states are scanned here, not the partner's, and there is no "null"
        // check before the loop.
        bool BaoJiangBool = false;    //是否包含宝匠的属性
        for (int i = 0; i < MemberNowState.Length; i++)
        {
            if (MemberNowState[i].Split('@')[0] == "0" || MemberNowState[i].Split('@')[0] == "1")
            {
                BaoJiangBool = true;
            }
            if (MemberNowState[i].Split('@')[0] == "2" || MemberNowState[i].Split('@')[0] == "10")
            {
                power2 = 80;
            }
        }
        // Same four-way rule as the other method, using MemberNowZou and SeleZou.
        if(BaoJiangBool == true && MemberNowZou == SeleZou)
        {
            power2 = 80;
        }
        else if (BaoJiangBool == true && MemberNowZou != SeleZou)
        {
            power2 = -10000;
        }
        else if (BaoJiangBool == false && MemberNowZou == SeleZou)
        {
            power2 = -10000;
        }

        // Success when the roll is below power plus power2; power2 of -10000 pulls the threshold
        // far below the stat terms.
        if (TrueRandom.GetRanom(200) < (power + power2))
        {
            if (MemberClass == 0)
            {
                // Success raises the member's field 11 (Member_now) or 10 (Member_qu) by
                // GetRanom(10)+5, passing false where the other method passes true.
                Mainload.Member_now[Memberindex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[Memberindex][11], (TrueRandom.GetRanom(10) + 5).ToString(), false);
            }
            else if(MemberClass == 1)
            {
                Mainload.Member_qu[Memberindex][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Memberindex][10], (TrueRandom.GetRanom(10) + 5).ToString(), false);
            }

            // Pregnancy applies only when the two fourth fields differ.
            if (MemberNowZou != SeleZou)
            {
                if (MemberNowZou == "0")
                {
                    if (MemberClass == 0)
                    {
                        FormulaData.HuaiYun_TouQing(-1, 0, Memberindex, "null");
                    }
                    else if (MemberClass == 1)
                    {
                        FormulaData.HuaiYun_TouQing(-1, 1, Memberindex, "null");
                    }
                }
                else if (MemberClass == 0)
                {
                    // When the member's field is not "0", only a Member_now member leads to a
                    // check. That check runs on the MenKe row with class 2 and the member's ID,
                    // and a Member_qu member in this case gets no call.
                    string MemberNowID = Mainload.Member_now[Memberindex][0];
                    FormulaData.HuaiYun_TouQing(-1, 2, MenKeIndex, MemberNowID);
                }
            }
            // On success the result text fills "@" with the member's first '|' field of field 4
            // (Member_now) or field 2 (Member_qu).
            Text1 = AllText.Text_JiaoHuJinDu[368][Mainload.SetData[4]].Replace("@", yanseMember);
        }
        else
        {
            // Failure lowers the MenKe's field 8 by 10 plus GetRanom(20).
            Mainload.MenKe_Now[MenKeIndex][8] = FormulaData.YiBaiNumChange(Mainload.MenKe_Now[MenKeIndex][8], (-TrueRandom.GetRanom(20) - 10).ToString(), false);

            Text1 = AllText.Text_JiaoHuJinDu[442][Mainload.SetData[4]];
        }
        // As in the other method, the day advances on every outcome.
        Mainload.isTimeGoDay = true;
        return Text1;
    }
}
