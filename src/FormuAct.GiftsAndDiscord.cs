/*
 * Resolves four kinds of interaction between the acting member and characters on the stage: giving
 * gifts, trying to find a retainer from a candidate record, setting one character against the
 * family, and stirring trouble between two characters. All state lives as strings in the shared
 * Mainload lists, so every step parses a field, does arithmetic, and writes it back with ToString.
 * The methods compare a TrueRandom roll against a summed score, and the discord and stirring
 * methods may queue a follow-up event through CreateMemberEvent. Each method returns display text
 * taken from AllText.Text_JiaoHuJinDu with '@' and '$' placeholders filled in, and each sets
 * Mainload.isTimeGoDay before returning.
 */
using System.Collections.Generic;
using UnityEngine;
//----------------这是一个关于舞台角色交互的脚本----------
//-------------交互包括角色行为及与舞台角色的关系--------------
public partial class FormuAct : MonoBehaviour
{

    //---------------完美的礼物计算-----------
    public static string Tou_Qi_Suo_Hao(int MemberClass, int ActPosi, List<List<int>> AllGift, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default message, returned unchanged when MemberClass matches none of 3, 4, 127 and 128
        // or the acceptance check fails; the column is chosen by Mainload.SetData[4], as for every
        // text lookup here.
        string xianshiWBtext = AllText.Text_JiaoHuJinDu[237][Mainload.SetData[4]];
        //-----ActPosi -送礼的位置
        float WBraodm = 0;

        // Gift score: the summed value of all gifts, later scaled down and capped.
        int LiHe = 0;

        // Each AllGift entry is [prop id, quantity]; the unit value is field 0 of that prop's
        // Mainload.AllPropdata row. An empty list gives a score of 0.
        for (int i = 0; i < AllGift.Count; i++)
        {
            LiHe += int.Parse(Mainload.AllPropdata[AllGift[i][0]][0]) * AllGift[i][1];
        }
        // Worked example: gifts worth 5000 × 3 and 1000 × 10 sum to 25000; 25000 / 200 gives 125,
        // which the cap below cuts to 100. The score therefore always ends between 0 and 100 as
        // long as prop values are not negative.
        LiHe = Mathf.FloorToInt(LiHe / 200f);
        if (LiHe > 100)
        {
            LiHe = 100;
        }
        // Stamina is spent before the target class is checked, so it is paid even when the gift is
        // refused. A class ID other than 0 or 1 pays nothing.
        if (MemberNowClassID == 0)
        {
            Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        else if (MemberNowClassID == 1)
        {
            Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        // Class 3 reads the target from Member_other, class 4 from Member_Other_qu, and 127 and
        // 128 from the king tables. Each branch repeats the same consume-and-report steps.
        if (MemberClass == 3)        //-------20190730调整位置
        {
            // Progress value of the character at ShijiaIndex, added into the acceptance check.
            float jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            WBraodm = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]) * 4;
            // Because LiHe is at least 0, this fails only when jindu + WBraodm is below −LiHe.
            // Example: jindu −50 and field 15 = 10 give WBraodm 40; with LiHe 5 the sum is −5, so
            // nothing is consumed and the default text is returned.
            if (jindu + WBraodm + LiHe >= 0)
            {
                // Relation change is the capped score over 400, so at most 0.25. The final
                // argument 0 (classes 3 and 127) or 1 (classes 4 and 128) is passed through to
                // RelaxChangeShiJia.
                float changes = LiHe / 400f;
                float changeshijia = FormulaData.RelaxChangeShiJia(MemberOtherIndex, changes, ShijiaIndex,0);

                // Counts the total quantity handed over, for the task counter below.
                int allnan = 0;
                for (int i = 0; i < AllGift.Count; i++)
                {
                    // Takes stock from the first Prop_have row whose id matches and stops there. A
                    // row that reaches zero or less is removed. If no row matches, the inventory
                    // is unchanged, but the quantity is still counted below.
                    for (int k = 0; k < Mainload.Prop_have.Count; k++)
                    {
                        if (AllGift[i][0] == int.Parse(Mainload.Prop_have[k][0]))
                        {
                            Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                            {
                                Mainload.Prop_have.RemoveAt(k);
                            }
                            break;
                        }
                    }
                    // FamilyData[5] is a running total of given quantities that spans all calls.
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                    allnan += AllGift[i][1];
                }
                // Reports the total quantity handed over to the task counter with key 31.
                FormulaData.TaskOrder_AddNum(31, allnan);
                // '@' gets the value returned by RelaxChangeShiJia and '$' gets the requested
                // change; both are printed to three decimals.
                xianshiWBtext = AllText.Text_JiaoHuJinDu[238][Mainload.SetData[4]].Replace("@", changeshijia.ToString("f3")).Replace("$", changes.ToString("f3"));
            }
        }
        else if (MemberClass == 4)
        {
            float jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            // Same flow as class 3, but reads field 12 of the Member_Other_qu record and scales it
            // by 2.
            WBraodm = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]) * 2;
            if (jindu + WBraodm + LiHe >= 0)
            {
                float changes = LiHe / 400f;
                // Flag 1 here, unlike the class 3 branch.
                float changeshijia = FormulaData.RelaxChangeShiJia(MemberOtherIndex, changes, ShijiaIndex, 1);

                int allnan = 0;
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int k = 0; k < Mainload.Prop_have.Count; k++)
                    {
                        if (AllGift[i][0] == int.Parse(Mainload.Prop_have[k][0]))
                        {
                            Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                            {
                                Mainload.Prop_have.RemoveAt(k);
                            }
                            break;
                        }
                    }
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                    allnan += AllGift[i][1];
                }
                FormulaData.TaskOrder_AddNum(31, allnan);
                xianshiWBtext = AllText.Text_JiaoHuJinDu[238][Mainload.SetData[4]].Replace("@", changeshijia.ToString("f3")).Replace("$", changes.ToString("f3"));
            }
        }
        // This is a new if rather than an else if, but MemberClass can equal only one value, so at
        // most one of the four branches runs.
        if (MemberClass == 127)
        {
            // King targets read progress from the single ShiJia_king record at index 2, whatever
            // ShijiaIndex is.
            float jindu = float.Parse(Mainload.ShiJia_king[2]);

            // The bias comes from field 14 of the Member_King row, scaled by 2.
            WBraodm = float.Parse(Mainload.Member_King[MemberOtherIndex][14]) * 2;
            if (jindu + WBraodm + LiHe >= 0)
            {
                //王的疯狂等级分析
                float wang_others = float.Parse(Mainload.Member_King[MemberOtherIndex][9].Split('|')[0].Split('@')[1]) + 1;
                float meibi = 0f;
                // When the first segment of field 10 is "4", the divisor below grows by 200000.
                if (Mainload.Member_King[MemberOtherIndex][10].Split('|')[0] == "4")
                {
                    meibi = 200000f;
                }

                //分析改用美币满意度算法  20190629
                float HaoGan = LiHe / (2000 * wang_others + meibi);

                float changes = HaoGan;
                // King class 127 uses flag 0 and ShijiaIndex, even though its stats come from
                // Member_King.
                float changeshijia = FormulaData.RelaxChangeShiJia(MemberOtherIndex, changes, ShijiaIndex,0);

                int allnan = 0;
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int k = 0; k < Mainload.Prop_have.Count; k++)
                    {
                        if (AllGift[i][0] == int.Parse(Mainload.Prop_have[k][0]))
                        {
                            Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                            {
                                Mainload.Prop_have.RemoveAt(k);
                            }
                            break;
                        }
                    }
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                    allnan += AllGift[i][1];
                }
                // Same task key and inventory handling as the other branches.
                FormulaData.TaskOrder_AddNum(31, allnan);
                xianshiWBtext = AllText.Text_JiaoHuJinDu[238][Mainload.SetData[4]].Replace("@", changeshijia.ToString("f3")).Replace("$", changes.ToString("f3"));
            }
        }
        else if (MemberClass == 128)
        {
            float jindu = float.Parse(Mainload.ShiJia_king[2]);

            // Class 128 reads field 12 of Member_King_qu, scaled by 2.
            WBraodm = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]) * 2;
            if (jindu + WBraodm + LiHe >= 0)
            {
                //王的疯狂等级分析
                float wang_others = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][18].Split('|')[0].Split('@')[1]) + 1;

                //分析改用美币满意度算法  20190629
                float HaoGan = LiHe / (1000 * wang_others);

                float changes = HaoGan;
                float changeshijia = FormulaData.RelaxChangeShiJia(MemberOtherIndex, changes, ShijiaIndex,1);

                int allnan = 0;
                for (int i = 0; i < AllGift.Count; i++)
                {
                    for (int k = 0; k < Mainload.Prop_have.Count; k++)
                    {
                        if (AllGift[i][0] == int.Parse(Mainload.Prop_have[k][0]))
                        {
                            Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) - AllGift[i][1]).ToString();
                            if (int.Parse(Mainload.Prop_have[k][1]) <= 0)
                            {
                                Mainload.Prop_have.RemoveAt(k);
                            }
                            break;
                        }
                    }
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + AllGift[i][1]).ToString();
                    allnan += AllGift[i][1];
                }

                FormulaData.TaskOrder_AddNum(31, allnan);
                xianshiWBtext = AllText.Text_JiaoHuJinDu[238][Mainload.SetData[4]].Replace("@", changeshijia.ToString("f3")).Replace("$", changes.ToString("f3"));
            }
        }

        // Set on every path, including refusal and an unmatched class, so any call counts as a
        // used action.
        Mainload.isTimeGoDay = true;
        return xianshiWBtext;
    }




    //-----------找门客---概率是家族等级1级时为100%.     20190608改-----当后宫人数满为未发现。
    public static int ZhaoMenke_HanMen(List<string> HanMenMemberData)
    {
        // Returns 0 for failure; on success it returns a value derived from the candidate's stats.
        int hs_index = 0;//0为找人失败
        // Sum of fields 4 to 7 of the candidate record.
        float sun = float.Parse(HanMenMemberData[4]) + float.Parse(HanMenMemberData[5]) + float.Parse(HanMenMemberData[6]) + float.Parse(HanMenMemberData[7]);
        // The threshold rises by 5 per family level and falls by half the stat sum. Example:
        // family level 1 and sun 100 give 5 + 110 − 50 = 65, so a roll below 65 succeeds. A
        // stronger candidate is harder to find.
        if (TrueRandom.GetRanom(100) < int.Parse(Mainload.FamilyData[2]) * 5 + 110 - sun / 2f)
        {
            // Example: sun 100 gives ceil(2000) = 2000. When sun is 0 the success value is also 0,
            // which the caller cannot tell apart from failure.
            hs_index = Mathf.CeilToInt(sun*20);
        }

        Mainload.isTimeGoDay = true;
        return hs_index;
    }


    //------------离间舞台角色-
    //1.舞台角色   ,另一角色----
    //-----------离间舞台角色--------
    // MemberClass是类型，ActPosi-----------是选项位置；MemberNowIndex--门客index，MemberNowClassID----门客几号翻译机，MemberOtherIndex----舞台角色翻译机
    public static string Li_Jian(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default text, kept when the roll succeeds for neither class or when MemberClass is
        // neither 7 nor 8.
        string xianshiWBtext = AllText.Text_JiaoHuJinDu[239][Mainload.SetData[4]];

        // Every listed ActPosi from 0 to 4 sets the same bonus of 10; any other position leaves it
        // at 0.
        int addnum = 0;//行为加成和点击随机数，选项位置
        float jindu = 0;
        float member_ijin = 0;
        int houzhongrenshu = 0;
        // Family level, compared later with the harem count taken from ShiJia_Now field 2.
        int jiazudengji = int.Parse(Mainload.FamilyData[2]);
        string zhiye = "0";
        float wentiHsihu = 0;
        float meimao = 0;
        float lvmen_haogan = 0;
        float lvmen_aiqing = 0;
        // The "null" sentinels matter: eventnane stays "null" on success or when MemberClass is
        // neither 7 nor 8, and that blocks the grudge event below.
        string memberRroleMame = "null";
        string eventnane = "null";
        if (ActPosi == 0)//-----威逼行为，加成最低
        {
            addnum = 10;
        }
        else if (ActPosi == 1)//------取悦行为，
        {
            addnum = 10;
        }
        else if (ActPosi == 2)//-------虚与委蛇的行为
        {
            addnum = 10;
        }
        else if (ActPosi == 3)//-------虚与委蛇的行为
        {
            addnum = 10;
        }
        else if (ActPosi == 4)//-------虚与委蛇的行为
        {
            addnum = 10;
        }

        //服饰加成影响较大  20190811修正
        float fshijiacheng = 0;
        // The outfit field is field 23 for Member_now and field 27 for Member_qu. It is a '|' list
        // of '@'-keyed entries.
        string[] fushishuxing = new string[0];
        if (MemberNowClassID == 0)
        {
            fushishuxing = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        else if (MemberNowClassID == 1)
        {
            fushishuxing = Mainload.Member_qu[MemberNowIndex][27].Split('|');
        }
        // Any entry keyed "8" gives a flat 40 toward the success roll; further matches add
        // nothing.
        for (int i = 0; i < fushishuxing.Length; i++)
        {
            if (fushishuxing[i].Split('@')[0] == "8")
            {
                fshijiacheng = 40;
                break;
            }
        }



        // Class 7 reads the target from Member_other; class 8 reads from Member_Other_qu, where
        // the same roles sit at different columns (17→10, 15→12, 22→17).
        if (MemberClass == 7)//妃子类型的
        {
            //玩家角色的信息
            jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            //门客的信息
            member_ijin = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);     //---7_角色智力

            // Harem count of the character at ShijiaIndex, used only in the grudge conditions.
            houzhongrenshu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);//-妃子数 20190816
            // Segment 8 of the target's field 2, later matched against a fixed list of strings.
            zhiye = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];//门客的职业
            // Compared against the acting member's lvmen_aiqing in the grudge check.
            wentiHsihu = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);//门客的问题

            //门客的美貌和能力
            meimao = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);

            // The target's field 15 raises the success chance here and also, through meimao,
            // lowers the chance of the grudge event.
            float lvmen_changdu = meimao;
            float CandidX = 0;
            float lvmen_manyidu = 0;

            //------防止用太监离间的------
            //男
            if (MemberNowClassID == 0)
            {
                // Stamina is paid only inside the class 7 and class 8 branches.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                // The acting member's field 20 bonus counts only when segment 4 of its own field
                // differs from segment 4 of the target's field 2; when they are equal the bonus
                // stays 0.
                if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] != Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_now[MemberNowIndex][20]);
                }

                // Acting member (fields 7 + 27) minus target (fields 4 + 22), times 5. Example:
                // (30 + 10 − (20 + 5)) × 5 = 75. A weaker member makes this negative and lowers
                // the chance.
                lvmen_manyidu = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) + float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 5;
                lvmen_haogan = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                lvmen_aiqing = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                memberRroleMame = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];//获取角色的名字

            }
            //女
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] != Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                }
                lvmen_manyidu = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) + float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 5;

                lvmen_haogan = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                lvmen_aiqing = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                memberRroleMame = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];//获取角色的名字
            }


            //--------离间成功-----------   --------20190724----离间增加级别限制-----
            //------结算方法------
            if (TrueRandom.GetRanom(200) < addnum + jindu + lvmen_changdu + lvmen_manyidu + CandidX + fshijiacheng)
            {
                //舞台角色忠诚下降
                int zhongchengjian = Mathf.CeilToInt(lvmen_manyidu / 5f);
                Mainload.Member_other[ShijiaIndex][MemberOtherIndex][8] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][8]) - zhongchengjian).ToString();

                xianshiWBtext = AllText.Text_JiaoHuJinDu[240][Mainload.SetData[4]].Replace("@", zhongchengjian.ToString());

            }
            //------离间失败---此处是门客触发的事件---
            else
            {
                // Stored as "ShijiaIndex@target id". The event code below splits this back into
                // its two parts.
                eventnane = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
            }



        }


        else if (MemberClass == 8)//猫类型的
        {
            //玩家角色的信息
            jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            //门客的信息
            member_ijin = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);     //---7_角色智力

            houzhongrenshu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);//-妃子数 20190816
            zhiye = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];//门客的职业
            wentiHsihu = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);//门客的问题

            //门客的美貌和能力
            meimao = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);

            float lvmen_changdu = meimao;
            float CandidX = 0;
            float lvmen_manyidu = 0;

            //------防止用太监离间的------
            //男
            if (MemberNowClassID == 0)
            {
                // Same member-side calculation as the class 7 branch, but compared with
                // Member_Other_qu fields.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] != Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_now[MemberNowIndex][20]);
                }

                lvmen_manyidu = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 5;
                lvmen_haogan = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                lvmen_aiqing = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                memberRroleMame = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];//获取角色的名字

            }
            //女
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] != Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                }
                lvmen_manyidu = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 5;

                lvmen_haogan = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                lvmen_aiqing = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                memberRroleMame = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];//获取角色的名字
            }


            //--------离间成功-----------   
            if (TrueRandom.GetRanom(200) < addnum + jindu + lvmen_changdu + lvmen_manyidu + CandidX + fshijiacheng)
            {
                //舞台角色忠诚下降
                int zhongchengjian = Mathf.CeilToInt(lvmen_manyidu / 5f);
                // Success in this branch applies the same loyalty cut, to field 8 of the
                // Member_Other_qu record.
                Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][8] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][8]) - zhongchengjian).ToString();

                xianshiWBtext = AllText.Text_JiaoHuJinDu[240][Mainload.SetData[4]].Replace("@", zhongchengjian.ToString());//20190816

            }
            //------离间失败---此处是门客触发的事件---
            else
            {
                eventnane = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
            }
        }

        //--------20190816大修改------
        // BigEventClassCode = 47---------事件代码47，离间后角色怀恨---
        if (TrueRandom.GetRanom(100) > meimao && ActPosi != 3 && eventnane != "null")
        {
            List<string> AllPoss = new List<string>();
            // All four comparisons must hold, and the progress value must be under 30.
            if (lvmen_haogan < member_ijin && jiazudengji < houzhongrenshu && lvmen_aiqing < wentiHsihu && jindu < 30)
            {
                if (zhiye == "0" || zhiye == "7" || zhiye == "11" || zhiye == "12" || zhiye == "14")
                {
                    AllPoss.Add("47");
                }
            }
            // AllPoss can hold at most "47", so the random pick always returns that code when the
            // list is not empty.
            if (AllPoss.Count > 0)
            {
                string BigEventClassCode = AllPoss[TrueRandom.GetRanom(AllPoss.Count)];
                // Example: "47@2@1005@0@1" for ShijiaIndex 2 and target id 1005.
                string eventnaneK = BigEventClassCode + "@" + eventnane + "@0@1";//事件表述
                if (BigEventClassCode == "47")
                {
                    // Replaces the failure text with the grudge message, naming the acting member.
                    xianshiWBtext = AllText.Text_JiaoHuJinDu[241][Mainload.SetData[4]].Replace("@", memberRroleMame);
                }
                if (MemberNowClassID == 0)//--------角色类型1男     玩家类型 0 
                {
                    // The last two arguments before the flags are parsed back out of eventnane.
                    // The third argument follows MemberNowClassID (0 or 1).
                    CreateMemberEvent.AddMemberEvent(eventnaneK, -1, 0, MemberNowIndex, int.Parse(eventnane.Split('@')[0]), eventnane.Split('@')[1], false, true);
                }
                else if (MemberNowClassID == 1)//--------角色类型1女    玩家类型 0   
                {
                    CreateMemberEvent.AddMemberEvent(eventnaneK, -1, 1, MemberNowIndex, int.Parse(eventnane.Split('@')[0]), eventnane.Split('@')[1], false, true);
                }
            }
        }
        // Set on every path, even when MemberClass matches neither branch.
        Mainload.isTimeGoDay = true;
        return xianshiWBtext;

    }




    //--------------挑拨舞台角色---------------
    //1.舞台角色   ,另一角色----
    //-----------离间舞台角色--------
    // MemberClass是类型，ActPosi-是选项位置；MemberNowIndex--门客index，MemberNowClassID----门客几号翻译机，MemberOtherIndex----舞台角色翻译机; ShijiaIndex,ShijiaIndexB =被挑拨的舞台角色位置，  //------被挑拨的角色----------
    public static string Tiao_Bo(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex, int ShijiaIndexB)
    {
        //挑拨成功要增加88关系表
        string xianshiWBtext = AllText.Text_JiaoHuJinDu[244][Mainload.SetData[4]];
        // Setup matches Li_Jian. Only the success effect, the message rows and the class numbers
        // (9 and 10) differ.
        int addnum = 0;//行为加成和点击随机数，选项位置
        float jindu = 0;
        float member_ijin = 0;
        int houzhongrenshu = 0;
        // Family level, used only in the grudge conditions.
        int jiazudengji = int.Parse(Mainload.FamilyData[2]);
        string zhiye = "0";
        float wentiHsihu = 0;
        float meimao = 0;
        float lvmen_haogan = 0;
        float lvmen_aiqing = 0;
        string memberRroleMame = "null";
        string eventnane = "null";
        if (ActPosi == 0)//-----威逼行为，加成最低
        {
            addnum = 10;
        }
        else if (ActPosi == 1)//------取悦行为，
        {
            addnum = 10;
        }
        else if (ActPosi == 2)//-------虚与委蛇的行为
        {
            addnum = 10;
        }
        else if (ActPosi == 3)//-------静静的看好戏
        {
            addnum = 10;
        }
        else if (ActPosi == 4)//-------虚与委蛇的行为
        {
            addnum = 10;
        }

        //服饰加成影响较大  20190811修正
        float fshijiacheng = 0;
        // Same outfit bonus as in Li_Jian: 40 if any entry is keyed "8".
        string[] fushishuxing = new string[0];
        if (MemberNowClassID == 0)
        {
            fushishuxing = Mainload.Member_now[MemberNowIndex][23].Split('|');
        }
        else if (MemberNowClassID == 1)
        {
            fushishuxing = Mainload.Member_qu[MemberNowIndex][27].Split('|');
        }
        for (int i = 0; i < fushishuxing.Length; i++)
        {
            if (fushishuxing[i].Split('@')[0] == "8")
            {
                fshijiacheng = 40;
                break;
            }
        }




        // Class 9 reads the target from Member_other at ShijiaIndex; ShijiaIndexB is used only on
        // success.
        if (MemberClass == 9)//妃子类型的
        {
            //玩家角色的信息
            jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            //门客的信息
            member_ijin = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);     //---7_角色智力

            houzhongrenshu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);//-妃子数 20190816
            zhiye = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];//门客的职业
            wentiHsihu = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);//门客的问题

            //门客的美貌和能力
            meimao = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);

            float lvmen_changdu = meimao;
            float CandidX = 0;
            float lvmen_manyidu = 0;

            //------防止用太监离间的------
            //男
            if (MemberNowClassID == 0)
            {
                // Stamina is paid only inside the class 9 and class 10 branches.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] != Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_now[MemberNowIndex][20]);
                }

                // Same formula as in Li_Jian; here the target's field 22 is parsed as an int.
                lvmen_manyidu = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 5;
                lvmen_haogan = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                lvmen_aiqing = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                memberRroleMame = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];//获取角色的名字

            }
            //女
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] != Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                }
                lvmen_manyidu = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 5;

                lvmen_haogan = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                lvmen_aiqing = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                memberRroleMame = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];//获取角色的名字
            }


            //--------离间成功-----------   
            //------结算方法------
            if (TrueRandom.GetRanom(200) < addnum + jindu + lvmen_changdu + lvmen_manyidu + CandidX + fshijiacheng)
            {
                //舞台对象A和B的关系下降
                int guanxi88 = -TrueRandom.GetRanom(2) - 1;
                // Changes the relation between the two characters only. The acting member and the
                // target's loyalty are untouched.
                FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex,ShijiaIndexB, guanxi88);

                // '@' and '$' receive the names of the two characters whose relation fell.
                xianshiWBtext = AllText.Text_JiaoHuJinDu[245][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", FormulaData.GetShijiaName(ShijiaIndexB, false));//20190816
            }
            //------离间失败---此处是门客触发的事件---
            else
            {
                // Kept for the grudge event below, in the same "ShijiaIndex@target id" form.
                eventnane = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
            }
        }


        else if (MemberClass == 10)//猫类型的
        {
            //玩家角色的信息
            jindu = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);

            //门客的信息
            member_ijin = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);     //---7_角色智力

            // Class 10 uses the Member_Other_qu columns, as class 8 does in Li_Jian.
            houzhongrenshu = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);//-妃子数 20190816
            zhiye = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];//门客的职业
            wentiHsihu = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);//门客的问题

            //门客的美貌和能力
            meimao = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);

            float lvmen_changdu = meimao;
            float CandidX = 0;
            float lvmen_manyidu = 0;

            //------防止用太监离间的------
            //男
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_now[MemberNowIndex][4].Split('|')[4] != Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_now[MemberNowIndex][20]);
                }

                lvmen_manyidu = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 5;
                lvmen_haogan = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                lvmen_aiqing = float.Parse(Mainload.Member_now[MemberNowIndex][16]);

                memberRroleMame = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];//获取角色的名字

            }
            //女
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                if (Mainload.Member_qu[MemberNowIndex][2].Split('|')[4] != Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4])
                {
                    CandidX = float.Parse(Mainload.Member_qu[MemberNowIndex][15]);
                }
                lvmen_manyidu = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) + int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 5;

                lvmen_haogan = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                lvmen_aiqing = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);

                memberRroleMame = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];//获取角色的名字
            }


            //--------离间成功-----------   
            //------结算方法------
            if (TrueRandom.GetRanom(200) < addnum + jindu + lvmen_changdu + lvmen_manyidu + CandidX + fshijiacheng)
            {
                // Class 10 always lowers the relation by exactly 1, unlike class 9.
                int guanxi88 = -1;
                FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex,ShijiaIndexB, guanxi88);
                // Same message and placeholders as the class 9 success.
                xianshiWBtext = AllText.Text_JiaoHuJinDu[245][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndex, false)).Replace("$", FormulaData.GetShijiaName(ShijiaIndexB, false));//20190816

            }
            //------离间失败---此处是门客触发的事件---
            else
            {
                eventnane = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
            }
        }

        //--------20190816大修改------
        // BigEventClassCode = 47---------事件代码47，离间后角色怀恨---
        if (TrueRandom.GetRanom(100) > meimao && ActPosi != 3 && eventnane != "null")
        {
            List<string> AllPoss = new List<string>();
            // All four comparisons must hold, and the progress value must be under 30.
            if (lvmen_haogan < member_ijin && jiazudengji < houzhongrenshu && lvmen_aiqing < wentiHsihu && jindu < 30)
            {
                if (zhiye == "0" || zhiye == "7" || zhiye == "11" || zhiye == "12" || zhiye == "14")
                {
                    AllPoss.Add("47");
                }
            }
            // AllPoss can hold at most "47", so the pick is always that code when the list is not
            // empty.
            if (AllPoss.Count > 0)
            {
                string BigEventClassCode = AllPoss[TrueRandom.GetRanom(AllPoss.Count)];
                string eventnaneK = BigEventClassCode + "@" + eventnane + "@0@1";//事件表述
                if (BigEventClassCode == "47")
                {
                    // Uses message row 246, where Li_Jian uses 241.
                    xianshiWBtext = AllText.Text_JiaoHuJinDu[246][Mainload.SetData[4]].Replace("@", memberRroleMame);
                }
                if (MemberNowClassID == 0)//--------角色类型1男     玩家类型 0 
                {
                    // The event is attached to the acting member; its character index and id are
                    // parsed back from eventnane.
                    CreateMemberEvent.AddMemberEvent(eventnaneK, -1, 0, MemberNowIndex, int.Parse(eventnane.Split('@')[0]), eventnane.Split('@')[1], false, true);
                }
                else if (MemberNowClassID == 1)//--------角色类型1女    玩家类型 0   
                {
                    CreateMemberEvent.AddMemberEvent(eventnaneK, -1, 1, MemberNowIndex, int.Parse(eventnane.Split('@')[0]), eventnane.Split('@')[1], false, true);
                }
            }
        }
        // Set on every path, as in the other methods.
        Mainload.isTimeGoDay = true;
        return xianshiWBtext;
    }
}
