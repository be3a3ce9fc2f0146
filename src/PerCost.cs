/*
 * Fills one cost row of an accounts panel, picking its content from its own GameObject name ("0",
 * "1" or "2"); any other name leaves the row untouched. Each branch sums values parsed from
 * Mainload's string lists, writes localized labels and formatted numbers into child Text objects
 * found by name, and changes Coins_JieYu on the ZhangMuPanelA four parents up. Every row adds or
 * subtracts its own amount on that shared field, so the panel's balance is complete only after
 * each row's Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerCost : MonoBehaviour
{
    void Start()
    {
        // Runs once; a second call would apply this row's balance change again.
        initShow();
    }

    void initShow()
    {
        // The level is the fourth '|' field of column 3 for Member_now and column 4 for Member_qu,
        // so "a|b|c|2" gives level 2; a non-integer field makes int.Parse throw.
        if(transform.name=="0")
        {
            int SumNum_QiuZhi = Mainload.Member_now.Count + Mainload.Member_qu.Count;
            int Total_Cost_motou = 0;
            int Total_Cost_tianhuo = 0;
            int Total_Cost_shengxian = 0;
            int Total_Cost_coins = 0;
            for (int i1 = 0; i1 < Mainload.Member_now.Count; i1++)
            {
                // The cost array is indexed 0 to 3 as motou, tianhuo, shengxian, coins, and every
                // line here must use the same index as its total.
                Total_Cost_motou += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_now[i1][3].Split('|')[3]))[0];
                Total_Cost_tianhuo += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_now[i1][3].Split('|')[3]))[1];
                Total_Cost_shengxian += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_now[i1][3].Split('|')[3]))[2];
                Total_Cost_coins += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_now[i1][3].Split('|')[3]))[3];
            }
            for (int i1 = 0; i1 < Mainload.Member_qu.Count; i1++)
            {
                Total_Cost_motou += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_qu[i1][4].Split('|')[3]))[0];
                Total_Cost_tianhuo += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_qu[i1][4].Split('|')[3]))[1];
                Total_Cost_shengxian += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_qu[i1][4].Split('|')[3]))[2];
                Total_Cost_coins += FormulaData.CostForZhuZhaiCostLv(int.Parse(Mainload.Member_qu[i1][4].Split('|')[3]))[3];
            }


            // SetData[4] selects the language column of each text row, and "@" is replaced with
            // the value shown.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[254][Mainload.SetData[4]];
            transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[255][Mainload.SetData[4]].Replace("@", SumNum_QiuZhi.ToString());
            transform.Find("Cost_Liang").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Total_Cost_motou);
            transform.Find("Cost_Cai").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Total_Cost_tianhuo);
            transform.Find("Cost_Rou").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Total_Cost_shengxian);
            transform.Find("Cost_Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Total_Cost_coins);

            // Only the coin total comes off the balance; the other three totals are display only.
            transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - Total_Cost_coins;
        }
        else if (transform.name == "1")
        {
            // Sums column 2 of every Fudi_now entry, so levels 1, 3 and 2 give SumLv 6, which
            // CostPuRen turns into a coin cost.
            int SumLv = 0;
            for (int i1 = 0; i1 < Mainload.Fudi_now.Count; i1++)
            {
                SumLv += int.Parse(Mainload.Fudi_now[i1][2]);
            }
            transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
            transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[257][Mainload.SetData[4]].Replace("@", SumLv.ToString());
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(FormulaData.CostPuRen(SumLv)));
            // CostPuRen is called again with the same SumLv rather than reusing the shown value.
            transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu - FormulaData.CostPuRen(SumLv);
        }
        else if (transform.name == "2")
        {
            // Column 18 of each MenKe_Now entry is summed as the coin cost, while income is
            // GetMoney_Month[0].
            int SumGet = 0;
            for (int i1 = 0; i1 < Mainload.MenKe_Now.Count; i1++)
            {
                SumGet += int.Parse(Mainload.MenKe_Now[i1][18]);
            }
            transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[258][Mainload.SetData[4]].Replace("@", Mainload.MenKe_Now.Count.ToString());

            transform.Find("Coins_Cost").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[256][Mainload.SetData[4]];
            transform.Find("Coins_Cost").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SumGet));
            transform.Find("Coins_Get").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1194][Mainload.SetData[4]];
            transform.Find("Coins_Get").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Mainload.GetMoney_Month[0]));
            // Adds income minus cost, so income 500 and cost 320 raise the balance by 180; a
            // larger cost lowers it.
            transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu = transform.parent.parent.parent.parent.GetComponent<ZhangMuPanelA>().Coins_JieYu + Mainload.GetMoney_Month[0] - SumGet;

        }
    }
}
