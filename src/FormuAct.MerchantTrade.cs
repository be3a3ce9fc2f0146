using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// CanTradeNum is positive to buy, negative to sell and zero for neither. On zero only stamina,
    /// skill, the progress text and the day change.
    /// </summary>
    public static string Trade_ShangRen(int MemberClass, int MemberIndex, int CanTradeNum)
    {
        float num = 0f;
        // The skill gain is 0.01 to 0.10, and the notice shows this same value.
        float ranom = (float)(TrueRandom.GetRanom(10) + 1) / 100f;
        // A MemberClass other than 0, 1 or 2 leaves the skill at 0, so the listed percentage is
        // used unchanged.
        if (MemberClass == 0)
        {
            num = float.Parse(Mainload.Member_now[MemberIndex][9]);
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_now[MemberIndex][9] = (float.Parse(Mainload.Member_now[MemberIndex][9]) + ranom).ToString();
        }
        else if (MemberClass == 1)
        {
            num = float.Parse(Mainload.Member_qu[MemberIndex][8]);
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.Member_qu[MemberIndex][8] = (float.Parse(Mainload.Member_qu[MemberIndex][8]) + ranom).ToString();
        }
        else if (MemberClass == 2)
        {
            num = float.Parse(Mainload.MenKe_Now[MemberIndex][6]);
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            Mainload.MenKe_Now[MemberIndex][6] = (float.Parse(Mainload.MenKe_Now[MemberIndex][6]) + ranom).ToString();
        }
        // The skill gives one percentage point per 8 points, rounded, so a skill of 20 gives 3
        // (2.5 rounds to even 2, 2.6 to 3).
        int num2 = Mathf.RoundToInt(num / 8f);
        int num3 = Mainload.TradeData_Click[3];
        if (CanTradeNum > 0)
        {
            // Buying: the skill lowers the percentage paid, so a higher skill makes goods cheaper.
            num3 -= num2;
            // The cost is base price times quantity times percentage/100, so 50 × 4 × 90% = 180
            // coins taken.
            FormulaData.ChangeCoins(-Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0]) * (float)CanTradeNum * ((float)num3 / 100f)));
            bool flag = false;
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.TradeData_Click[0].ToString() == Mainload.Prop_have[i][0])
                {
                    flag = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + CanTradeNum).ToString();
                    break;
                }
            }
            if (!flag)
            {
                List<List<string>> prop_have = Mainload.Prop_have;
                List<string> list = new List<string>();
                list.Add(Mainload.TradeData_Click[0].ToString());
                list.Add(CanTradeNum.ToString());
                prop_have.Add(list);
            }
            List<List<string>> tip_Show = Mainload.Tip_Show;
            List<string> list2 = new List<string>();
            list2.Add("0");
            list2.Add(AllText.Text_TipShow[206][Mainload.SetData[4]].Replace("@", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("$", CanTradeNum.ToString()).Replace("~", ranom.ToString()));
            tip_Show.Add(list2);
            // Buying subtracts and selling adds, because CanTradeNum carries the sign.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - CanTradeNum).ToString();
        }
        else if (CanTradeNum < 0)
        {
            num3 += num2;
            // Selling: the skill raises the percentage, and -CanTradeNum makes the quantity
            // positive, so the coins gained are positive.
            int num4 = Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0]) * (float)(-(float)CanTradeNum) * ((float)num3 / 100f));
            FormulaData.ChangeCoins(num4);
            List<List<string>> tip_Show2 = Mainload.Tip_Show;
            List<string> list3 = new List<string>();
            list3.Add("0");
            list3.Add(AllText.Text_TipShow[78][Mainload.SetData[4]].Replace("@", num4.ToString()).Replace("$", ranom.ToString()));
            tip_Show2.Add(list3);
            for (int j = 0; j < Mainload.Prop_have.Count; j++)
            {
                if (Mainload.TradeData_Click[0].ToString() == Mainload.Prop_have[j][0])
                {
                    Mainload.Prop_have[j][1] = (int.Parse(Mainload.Prop_have[j][1]) + CanTradeNum).ToString();
                    if (int.Parse(Mainload.Prop_have[j][1]) <= 0)
                    {
                        // When the stack reaches zero or below it is removed, and the loop ends at
                        // once so the shifted list is not walked.
                        Mainload.Prop_have.RemoveAt(j);
                        break;
                    }
                    break;
                }
            }
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - CanTradeNum).ToString();
        }
        string result = AllText.Text_JiaoHuJinDu[55][Mainload.SetData[4]].Replace("@", num3.ToString());
        Mainload.isTimeGoDay = true;
        return result;
    }
}
