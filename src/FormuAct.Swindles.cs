using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Swindle action between a household member and a member of another noble family. Each
    /// MemberClass/MemberNowClassID pair spends the actor's stamina, then rolls once; success pays
    /// coins and queues an event, failure may cut relations. The result text is returned and the
    /// day is always advanced.
    /// </summary>
    public static string Pian_Qu_Qian_Cai(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
    {
        // Default result text; every branch either replaces it or appends to it.
        string text = AllText.Text_JiaoHuJinDu[260][Mainload.SetData[4]];
        int num = 0;
        float num2 = 0f;
        float num3 = 0f;
        float num4 = 0f;
        // Every ActPosi from 0 to 4 gives the same base chance of 10; any other value leaves it at
        // 0.
        if (ActPosi == 0)
        {
            num = 10;
        }
        else if (ActPosi == 1)
        {
            num = 10;
        }
        else if (ActPosi == 2)
        {
            num = 10;
        }
        else if (ActPosi == 3)
        {
            num = 10;
        }
        else if (ActPosi == 4)
        {
            num = 10;
        }
        // Bonus of 40 if the actor's trait list holds an entry whose code before '@' is "8". The
        // loop stops at the first match, so duplicates do not stack.
        float num5 = 0f;
        string[] array = new string[0];
        // A MemberNowClassID other than 0 or 1 leaves the list empty, so no bonus applies.
        if (MemberNowClassID == 0)
        {
            array = Mainload.Member_now[MemberNowIndex][23].Split(new char[]
            {
                '|'
            });
        }
        else if (MemberNowClassID == 1)
        {
            array = Mainload.Member_qu[MemberNowIndex][27].Split(new char[]
            {
                '|'
            });
        }
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Split(new char[]
            {
                '@'
            })[0] == "8")
            {
                num5 = 40f;
                break;
            }
        }
        List<string> list = new List<string>();
        float num6 = 0f;
        float num7 = 0f;
        int num8 = 0;
        // The player family's value at FamilyData[2] is compared with the target family's
        // ShiJia_Now[..][2] in the counter-event check.
        int num9 = int.Parse(Mainload.FamilyData[2]);
        float num10 = 0f;
        float num11 = 0f;
        float num12 = 0f;
        float num13 = 0f;
        // These sentinels ("0", "null") mean "not set". text4 stays "null" unless the roll fails,
        // which is what gates the counter-event block below.
        string text2 = "0";
        string text3 = "null";
        string text4 = "null";
        // MemberClass 19 reads the target from Member_other and 20 from Member_Other_qu. Their
        // column layouts differ, so the field indices differ between the two branches.
        if (MemberClass == 19)
        {
            num10 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            // The target family's value at column 3 and the target member's field feed the success
            // chance directly, and both are kept again for the counter-event check.
            num2 = num10;
            num6 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
            num8 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            text2 = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
            {
                '|'
            })[8];
            num12 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
            num11 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
            num3 = num11;
            if (MemberNowClassID == 0)
            {
                // Stamina is deducted before the roll, so it is spent whether the swindle succeeds
                // or fails. Nothing here clamps it at zero.
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                num7 = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                text3 = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
                {
                    '|'
                })[0];
                num13 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                // Skill gap: the actor's stat plus bonus, minus the target's, scaled by 4. For
                // example, 60+5 against 50+0 gives +60; a negative gap lowers the chance.
                num4 = (float.Parse(Mainload.Member_now[MemberNowIndex][9]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 4f;
                // Roll in 0..199 against the summed chance. With base 10, values 20 and 15, gap 60
                // and bonus 40, the total is 145, so the chance is about 73%. A total of 200 or
                // more always succeeds.
                if (TrueRandom.GetRanom(200) < num + num2 + num3 + num4 + num5)
                {
                    // Payout scales with the target family's column 2. For example, 3 gives 600
                    // coins.
                    int num14 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(num14);
                    bool flag = false;
                    // 30% chance the grudge event is flagged. The flag is passed to the event and
                    // also picks text 262 instead of 261.
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        flag = true;
                    }
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], flag, true);
                    if (!flag)
                    {
                        text = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", num14.ToString());
                    }
                    else
                    {
                        text = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", num14.ToString());
                    }
                }
                else
                {
                    // Recorded only on failure, as "familyIndex@memberId". It lets the
                    // counter-event block know which member was wronged.
                    text4 = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]
                    });
                    // GetRanom(2) gives 0 or 1, so the relation change is 0 or -0.25. Zero skips
                    // both the change and its message.
                    float num15 = (float)(-(float)TrueRandom.GetRanom(2)) / 4f;
                    if (num15 != 0f)
                    {
                        float num16 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, num15, ShijiaIndex, 0);
                        text += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", num16.ToString());
                    }
                }
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                num7 = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                text3 = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
                {
                    '|'
                })[0];
                num13 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                num4 = (float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][22]))) * 4f;
                if (TrueRandom.GetRanom(200) < num + num2 + num3 + num4 + num5)
                {
                    int num17 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(num17);
                    bool flag2 = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        flag2 = true;
                    }
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], flag2, true);
                    if (!flag2)
                    {
                        text = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", num17.ToString());
                    }
                    else
                    {
                        text = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", num17.ToString());
                    }
                }
                else
                {
                    text4 = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]
                    });
                    float num18 = (float)(-(float)TrueRandom.GetRanom(2)) / 4f;
                    if (num18 != 0f)
                    {
                        float num19 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, num18, ShijiaIndex, 0);
                        text += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", num19.ToString());
                    }
                }
            }
        }
        else if (MemberClass == 20)
        {
            num10 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
            num2 = num10;
            num6 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
            num8 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
            text2 = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
            {
                '|'
            })[8];
            num12 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
            num11 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
            num3 = num11;
            if (MemberNowClassID == 0)
            {
                Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                num7 = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
                text3 = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
                {
                    '|'
                })[0];
                num13 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
                num4 = (float.Parse(Mainload.Member_now[MemberNowIndex][9]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][27]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 4f;
                if (TrueRandom.GetRanom(200) < num + num2 + num3 + num4 + num5)
                {
                    int num20 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(num20);
                    bool flag3 = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        flag3 = true;
                    }
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], flag3, true);
                    if (!flag3)
                    {
                        text = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", num20.ToString());
                    }
                    else
                    {
                        text = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", num20.ToString());
                    }
                }
                else
                {
                    text4 = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]
                    });
                    // Targets of MemberClass 20 lose half as much relation on failure: 0 or
                    // -0.125.
                    float num21 = (float)(-(float)TrueRandom.GetRanom(2)) / 8f;
                    if (num21 != 0f)
                    {
                        float num22 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, num21, ShijiaIndex, 1);
                        text += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", num22.ToString());
                    }
                }
            }
            else if (MemberNowClassID == 1)
            {
                Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
                num7 = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
                text3 = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
                {
                    '|'
                })[0];
                num13 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
                num4 = (float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][19]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][6]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][17]))) * 4f;
                if (TrueRandom.GetRanom(200) < num + num2 + num3 + num4 + num5)
                {
                    int num23 = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]) * 200;
                    FormulaData.ChangeCoins(num23);
                    bool flag4 = false;
                    if (TrueRandom.GetRanom(100) < 30)
                    {
                        flag4 = true;
                    }
                    CreateMemberEvent.AddMemberEvent("72@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], flag4, true);
                    if (!flag4)
                    {
                        text = AllText.Text_JiaoHuJinDu[261][Mainload.SetData[4]].Replace("@", num23.ToString());
                    }
                    else
                    {
                        text = AllText.Text_JiaoHuJinDu[262][Mainload.SetData[4]].Replace("@", num23.ToString());
                    }
                }
                else
                {
                    text4 = string.Concat(new string[]
                    {
                        ShijiaIndex.ToString(),
                        "@",
                        Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]
                    });
                    float num24 = (float)(-(float)TrueRandom.GetRanom(2)) / 8f;
                    if (num24 != 0f)
                    {
                        float num25 = FormulaData.RelaxChangeShiJia(MemberOtherIndex, num24, ShijiaIndex, 1);
                        text += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", num25.ToString());
                    }
                }
            }
        }
        // Counter-event requires a failed roll (text4 set), ActPosi not 3, and a roll in 0..99
        // above num3. A target value of 100 or more therefore blocks it.
        if (TrueRandom.GetRanom(100) > num3 && ActPosi != 3 && text4 != "null")
        {
            // Event "47" fires only when the target outranks the actor on all three comparisons,
            // the target family's value is under 30, and the target's type code is one of 0, 7,
            // 11, 12 or 14.
            if (num7 < num6 && num9 < num8 && num13 < num12 && num10 < 30f && (text2 == "0" || text2 == "7" || text2 == "11" || text2 == "12" || text2 == "14"))
            {
                list.Add("47");
            }
            // The list currently only ever holds "47", but the pick is random so more candidates
            // can be added.
            if (list.Count > 0)
            {
                string text5 = list[TrueRandom.GetRanom(list.Count)];
                string text6 = text5 + "@" + text4 + "@0@1";
                if (text5 == "47")
                {
                    // Replaces the whole result text, including any relation-loss message appended
                    // earlier, and names the actor.
                    text = AllText.Text_JiaoHuJinDu[263][Mainload.SetData[4]].Replace("@", text3);
                }
                if (MemberNowClassID == 0)
                {
                    // The event targets the actor's own member (family -1). The wronged member's
                    // family index and id are parsed back out of text4.
                    CreateMemberEvent.AddMemberEvent(text6, -1, 0, MemberNowIndex, int.Parse(text4.Split(new char[]
                    {
                        '@'
                    })[0]), text4.Split(new char[]
                    {
                        '@'
                    })[1], false, true);
                }
                else if (MemberNowClassID == 1)
                {
                    CreateMemberEvent.AddMemberEvent(text6, -1, 1, MemberNowIndex, int.Parse(text4.Split(new char[]
                    {
                        '@'
                    })[0]), text4.Split(new char[]
                    {
                        '@'
                    })[1], false, true);
                }
            }
        }
        // Set on every path, including when MemberClass matches neither branch, so the day
        // advances even if nothing happened.
        Mainload.isTimeGoDay = true;
        return text;
    }
}
