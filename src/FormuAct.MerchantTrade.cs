/*
 * Carries out one merchant trade. A chosen member spends stamina and gains a little trade skill,
 * and that skill lowers the buy price or raises the sell price. Coins, the held-item list,
 * FamilyData[5] and the tip queue are then updated. Everything is read from and written back to
 * Mainload's string tables, parsing numbers on the way in and out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    public static string Trade_ShangRen(int MemberClass, int MemberIndex, int CanTradeNum)
    {
        float tradeSkill = 0f;
        // Skill gain is (GetRanom(10) + 1) / 100, so a roll of 4 gives 0.05; the same value is
        // shown in both tips.
        float ranom = (float)(TrueRandom.GetRanom(10) + 1) / 100f;
        // MemberClass picks which table and columns hold skill and stamina; any other value leaves
        // tradeSkill at 0 and charges no stamina.
        if (MemberClass == 0)
        {
            // Skill is read before the gain is added, so this trade's bonus uses the old value.
            tradeSkill = float.Parse(Mainload.Member_now[MemberIndex][9]);
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_now[MemberIndex][9] = (float.Parse(Mainload.Member_now[MemberIndex][9]) + ranom).ToString();
        }
        else if (MemberClass == 1)
        {
            tradeSkill = float.Parse(Mainload.Member_qu[MemberIndex][8]);
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_qu[MemberIndex][8] = (float.Parse(Mainload.Member_qu[MemberIndex][8]) + ranom).ToString();
        }
        else if (MemberClass == 2)
        {
            tradeSkill = float.Parse(Mainload.MenKe_Now[MemberIndex][6]);
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.MenKe_Now[MemberIndex][6] = (float.Parse(Mainload.MenKe_Now[MemberIndex][6]) + ranom).ToString();
        }
        // One percentage point per 8 skill, rounded: skill 40 gives 5.
        int skillBonus = Mathf.RoundToInt(tradeSkill / 8f);
        int pricePercent = Mainload.TradeData_Click[3];
        // Positive CanTradeNum buys item TradeData_Click[0], negative sells it; zero moves no
        // coins or items but still costs stamina and adds skill.
        if (CanTradeNum > 0)
        {
            pricePercent -= skillBonus;
            // Cost is base price times quantity times percent: base 200, 3 items at 95% pays 570
            // coins.
            FormulaData.ChangeCoins(-Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0]) * (float)CanTradeNum * ((float)pricePercent / 100f)));
            bool isHeld = false;
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.TradeData_Click[0].ToString() == Mainload.Prop_have[i][0])
                {
                    isHeld = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + CanTradeNum).ToString();
                    break;
                }
            }
            // A new entry pairs the item id with the bought quantity.
            if (!isHeld)
            {
                List<List<string>> prop_have = Mainload.Prop_have;
                List<string> newProp = new List<string>();
                newProp.Add(Mainload.TradeData_Click[0].ToString());
                newProp.Add(CanTradeNum.ToString());
                prop_have.Add(newProp);
            }
            List<List<string>> tip_Show = Mainload.Tip_Show;
            List<string> buyTip = new List<string>();
            buyTip.Add("0");
            buyTip.Add(AllText.Text_TipShow[206][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("$", CanTradeNum.ToString()).Replace("~", ranom.ToString()));
            tip_Show.Add(buyTip);
            // FamilyData[5] falls by the amount bought; when selling, CanTradeNum is negative, so
            // the same subtraction raises it.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - CanTradeNum).ToString();
        }
        else if (CanTradeNum < 0)
        {
            pricePercent += skillBonus;
            // Quantity is negated to be positive: selling 2 at base 200 and 105% yields 420.
            int coinsGained = Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0]) * (float)(-(float)CanTradeNum) * ((float)pricePercent / 100f));
            FormulaData.ChangeCoins(coinsGained);
            List<List<string>> tip_Show2 = Mainload.Tip_Show;
            List<string> sellTip = new List<string>();
            sellTip.Add("0");
            sellTip.Add(AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", coinsGained.ToString()).Replace("$", ranom.ToString()));
            tip_Show2.Add(sellTip);
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.TradeData_Click[0].ToString() == Mainload.Prop_have[j][0])
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + CanTradeNum).ToString();
                    // A stack at zero or below is removed, and the loop stops at once so no
                    // shifted index is used.
                    if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(j);
                        break;
                    }
                    break;
                }
            }
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - CanTradeNum).ToString();
        }
        // Shows the adjusted percentage, or the unadjusted one when nothing was traded.
        string result = AllText.Text_JiaoHuJinDu[55][Mainload.SetData[4]].Replace("@", pricePercent.ToString());
        // Set on every call, whether or not anything was traded.
        Mainload.isTimeGoDay = true;
        return result;
    }
}
