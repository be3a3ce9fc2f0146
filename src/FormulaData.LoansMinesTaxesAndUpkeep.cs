/*
 * Static game formulas that read and rewrite the shared, string-encoded tables on Mainload. They
 * cover prices and shop stock, values passed to RelaxChangeShiJia, repayment amounts and dates,
 * mine output, work time, hunting, city caps and deductions, per-member upkeep and fief income.
 * Most methods follow one pattern: parse fields with int.Parse or float.Parse, combine them with
 * TrueRandom draws and Mathf rounding, write the results back with ToString, and return an AllText
 * string whose column is chosen by Mainload.SetData[4]. Many of them also append entries to
 * Mainload.Tip_Show or Mainload.Event_Tip, so calling one for a preview still changes game state.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
    //查看马票
    public static int GetHorsePrice(List<string> horseData)
    {
        // The price is 500 times the sum of fields 3, 4 and 5 of the row; for example 2, 3 and 4
        // give 4500. A field that is not numeric makes int.Parse throw.
        return 500 * (int.Parse(horseData[3]) + int.Parse(horseData[4]) + int.Parse(horseData[5]));
    }

    
    //家商店
    public static List<List<string>> GetShopTrade(int cityID, int lv)
    {
        // Builds one entry for each row of Mainload.PropPrice_Now[cityID], keeping that row's
        // order. Each row's item ID is the text before its first '|'.
        List<List<string>> listForShop_Now = new List<List<string>>();
        for (int i = 0; i < Mainload.PropPrice_Now[cityID].Count; i++)
        {
            int propIDShop = int.Parse(Mainload.PropPrice_Now[cityID][i].Split('|')[0]);
            // The quantity is ceil((draw + 300) * 1000 / item field 0), then multiplied by
            // GetRanom(lv) + 1, so items with a smaller field 0 stock more. For example, a draw of
            // 200 against field 0 = 2500 gives 200; a second draw of 1 doubles it to 400.
            int propNum = (Mathf.CeilToInt((TrueRandom.GetRanom(700) + 300) * 1000f / float.Parse(Mainload.AllPropdata[propIDShop][0])) * (TrueRandom.GetRanom(lv) + 1));
            // Each entry is [a GetRanom(2) value, item ID, quantity], all stored as strings.
            listForShop_Now.Add(new List<string> { TrueRandom.GetRanom(2).ToString(), propIDShop.ToString(), propNum.ToString() });
        }
        return listForShop_Now;
    }
    //关系
    //怀章阁
    public static void HuaiZhangActForShop(int Actid, int CoinsNum, int ShijiaIndex, int MemberIndex)
    {
        float relax;
        // Actid 0 acts when GetRanom(100) < 50 and Actid 1 when it is < 30; any other Actid does
        // nothing. In both cases the amount is CoinsNum / 100000, so 30000 gives 0.3.
        if (Actid == 0)
        {
            if (TrueRandom.GetRanom(100) < 50)
            {
                relax = CoinsNum / 100000f;
                // Only the upper bound is clamped here, so an Actid 0 amount never exceeds 1.
                if (relax > 1f)
                {
                    relax = 1f;
                }
                RelaxChangeShiJia(MemberIndex, relax, ShijiaIndex, 0);
                // Tip 103 gets '@' replaced by the family name and '$' by the amount. The leading
                // "0" here and "1" on the Actid 1 tip set the entry's first field.
                Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", GetShijiaName(ShijiaIndex, false)).Replace("$", relax.ToString()) });
            }
        }
        else if (Actid == 1)
        {
            if (TrueRandom.GetRanom(100) < 30)
            {
                relax = CoinsNum / 100000f;
                // Only the lower bound is clamped on this path, so the amount never goes below -1.
                // A positive CoinsNum still passes through unchanged.
                if (relax < -1f)
                {
                    relax = -1f;
                }
                RelaxChangeShiJia(MemberIndex, relax, ShijiaIndex, 0);
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", GetShijiaName(ShijiaIndex, false)).Replace("$", relax.ToString()) });
            }
        }
    }
    public static int JieDai_LiXi(int JieDaiNum, int TimeID)
    {
        // The result is ceil(amount * TimeID / 10); the trailing * 1f does not change it. For
        // example, 1234 with TimeID 3 gives 370.2, which rounds up to 371. TimeID 0 gives 0.
        return Mathf.CeilToInt(JieDaiNum * (TimeID / 10f * 1f));
    }

    public static string GetTimeHuanDai(int TimeID)
    {
        // Only the year moves: TimeID 1, 2 and 3 add that many years, and 4 adds five. Any other
        // TimeID returns today's date. The result has the form "year|month|day".
        int year = Mainload.Time_now[0];
        int month = Mainload.Time_now[1];
        int day = Mainload.Time_now[2];
        if (TimeID == 1)
        {
            year = year + 1;
        }
        else if (TimeID == 2)
        {
            year = year + 2;
        }
        else if (TimeID == 3)
        {
            year = year + 3;
        }
        else if (TimeID == 4)
        {
            year = year + 5;
        }
        return (year.ToString() + "|" + month.ToString() + "|" + day.ToString());
    }
    //无待关系
    public static float NoHuanDaiForRelax(int coinsNum, int shijiaIndex)
    {
        float relax;
        // The amount is -coins / 50000, clamped at -2. For example, 60000 gives -1.2, while 150000
        // gives -3, which is raised to -2.
        relax = -(float)coinsNum / 50000f;
        if (relax < -2f)
        {
            relax = -2f;
        }
        // Member index -1 is passed. The method returns RelaxChangeShiJia's result, but the tip
        // below shows the clamped input amount.
        float re = RelaxChangeShiJia(-1, relax, shijiaIndex, 0);
        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", GetShijiaName(shijiaIndex, false)).Replace("$", relax.ToString()) });
        return re;
    }

    public static float NoHuaPropForRelax(int propID, int PropNum)
    {
        float relax;
        // The amount is -(field 0 * PropNum) / 100000, clamped at -5; for example, 2000 * 30 gives
        // -0.6. This method only computes the value and, unlike NoHuanDaiForRelax, neither applies
        // it nor adds a tip.
        relax = -(int.Parse(Mainload.AllPropdata[propID][0]) * PropNum) / 100000f;
        if (relax < -5f)
        {
            relax = -5f;
        }
        return relax;
    }
    public static int ShengYu_memberotherXiu(int shengyu)
    {
        // Subtracts 20 plus a GetRanom(20) draw; for example, 50 with a draw of 5 gives 25. Only
        // the lower bound of -100 is enforced.
        int res = shengyu - TrueRandom.GetRanom(20) - 20;
        if (res < -100)
        {
            res = -100;
        }
        return res;
    }

    public static int XingFu_memberotherXiu(int xingfu)
    {
        // Same shape as ShengYu_memberotherXiu, but it subtracts 30 plus a GetRanom(30) draw.
        int res = xingfu - TrueRandom.GetRanom(30) - 30;
        if (res < -100)
        {
            res = -100;
        }
        return res;
    }

    //建设
    public static int GetKuangShouC(int FengdiIndex, int KuangIndex)
    {
        // The mine's speed (field 3) is multiplied by field 0 of its product item. The chain runs
        // from the mine row's field 1 to an AllKuangdata row, whose field 3 is the item ID. For
        // example, speed 4 and field 0 = 150 give 600.
        return KuangOutSpeed(FengdiIndex, KuangIndex) * int.Parse(Mainload.AllPropdata[int.Parse(Mainload.AllKuangdata[int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][1])][3])][0]);
    }

    public static int KuangOutSpeed(int FengdiIndex, int KuangIndex)
    {
        // Field 3 is read with int.Parse, so writers must keep it as integer text. KuangRenGet
        // adds whole numbers through float, which keeps text such as "7".
        return int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][3]);
    }

    public static string KuangRenGet(int FengdiIndex, int KuangIndex)
    {
        // Text 383 is returned unchanged when the roll fails.
        string res = AllText.Text_JiaoHuJinDu[383][Mainload.SetData[4]];
        float getRate = float.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][4]);
        float KuangSpeed = float.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][3]);
        float oneDayMaxProp = float.Parse(Mainload.AllPropdata[int.Parse(Mainload.AllKuangdata[int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][1])][3])][0]) / 10f;
        int addSpeed = 0;
        // k = field4 / (item field 0 / 10) * 50 + (10 - speed) * 10. For example, field4 = 30,
        // field 0 = 150 and speed 4 give 100 + 60 = 160. Any k of at least 100 makes the roll
        // below succeed if GetRanom(100) stays under 100, and speeds above 10 pull k down.
        float k = getRate / oneDayMaxProp * 50f + (10f - KuangSpeed) * 10;
        if (TrueRandom.GetRanom(100) < k)
        {
            // The bonus is GetRanom(ceil(k / 50)) + 1, so k = 160 gives GetRanom(4) + 1.
            addSpeed = TrueRandom.GetRanom(Mathf.CeilToInt(k / 50f)) + 1;
            Mainload.Kuang_now[FengdiIndex][KuangIndex][3] = (float.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][3]) + addSpeed).ToString();
            res = AllText.Text_JiaoHuJinDu[384][Mainload.SetData[4]].Replace("@", addSpeed.ToString());
        }
        return res;
    }

    public static void KuangRenGo(int FengdiIndex, int KuangIndex)
    {
        int KuangSpeed = int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][3]);
        int con = int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][4]);
        float oneDayMaxProp = float.Parse(Mainload.AllPropdata[int.Parse(Mainload.AllKuangdata[int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][1])][3])][0]) / 10f;
        // Uses the same k formula as KuangRenGet, but field 4 is parsed with int.Parse here. A
        // larger k makes a drop less likely, because the drop needs a draw above k.
        float k = con / oneDayMaxProp * 50f + (10 - KuangSpeed) * 10;
        // A speed of 0 is never lowered, and no tip is raised for it.
        if (KuangSpeed > 0 && TrueRandom.GetRanom(100) > k)
        {
            // The speed drops by GetRanom(2) + 1 and is floored at 0.
            KuangSpeed = KuangSpeed - TrueRandom.GetRanom(2) - 1;
            if (KuangSpeed < 0)
            {
                KuangSpeed = 0;
            }
            Mainload.Kuang_now[FengdiIndex][KuangIndex][3] = KuangSpeed.ToString();
            //tip
            Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_TipShow[112][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[FengdiIndex][Mainload.SetData[4]]).Replace("$", AllText.Text_AllKuang[int.Parse(Mainload.Kuang_now[FengdiIndex][KuangIndex][1])][Mainload.SetData[4]]), "0" });
        }
    }
    //工事
    public static int CostTimeGongCheng(int WorkNum, int RenNum)
    {
        // The cost is ceil(WorkNum / RenNum), because ReduceWorkNumForDiXing returns RenNum; for
        // example, 25000 with 3 gives 8334.
        return Mathf.CeilToInt(WorkNum / (float)ReduceWorkNumForDiXing(RenNum));
    }

    public static int WorkNumForDiXing(int ActID, int Mianji)
    {
        // The per-unit multipliers are 10000 for ActID 1, 8000 for ActIDs 2 and 4, and 5000 for
        // ActIDs 5 and 6. ActID 3 and any other value give 0. For example, Mianji 3 with ActID 2
        // gives 24000.
        int workNum = 0;
        if (ActID == 1)
        {
            workNum = Mianji * 10000;
        }
        if (ActID == 2)
        {
            workNum = Mianji * 8000;
        }
        if (ActID == 4)
        {
            workNum = Mianji * 8000;
        }
        if (ActID == 5)
        {
            workNum = Mianji * 5000;
        }
        if (ActID == 6)
        {
            workNum = Mianji * 5000;
        }
        return workNum;
    }

    public static int ReduceWorkNumForDiXing(int RenNum)
    {
        // Each unit of RenNum counts as one unit of work per step in CostTimeGongCheng.
        return 1 * RenNum;
    }
    public static int AnimalNumInitForSen(int Mianji)
    {
        // The start value is 2 * Mianji plus a GetRanom(Mianji) draw. The ceiling in
        // AnimalNumMaxForSen is 10 * Mianji.
        return Mianji * 2 + TrueRandom.GetRanom(Mianji);
    }
    public static int AnimalNumMaxForSen(int Mianji)
    {
        return Mianji * 10;
    }
    //狩猎
    public static int GetShoulieRenNum(int MianJi)
    {
        // MianJi values 0–3 give 1 and 4–7 give 2; for example, 9 gives 3.
        return Mathf.FloorToInt(MianJi / 4f) + 1;
    }
    public static List<List<int>> MemberShouLie(List<int> MemberIndex, int FengdiIndex, int SenIndex)
    {
        // The result has one [member index, GetRanom(AnimalForShouLieData.Count)] pair per
        // success, in MemberIndex order. Members who fail are left out.
        List<List<int>> _AnimalForAllGetNum = new List<List<int>>();
        for (int i = 0; i < MemberIndex.Count; i++)
        {
            // Every listed member pays TiliCost[TiliCostIndex] from field 30 before rolling, even
            // when nothing is caught. The field is not clamped, so it can go negative.
            Mainload.Member_now[MemberIndex[i]][30] = (int.Parse(Mainload.Member_now[MemberIndex[i]][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            if (TrueRandom.GetRanom(100) < 60)
            {
                // A success needs both GetRanom(100) < 60 and a positive count in forest field 5.
                // Each success lowers that count by one, so later members can find it empty.
                if (int.Parse(Mainload.Sen_Now[FengdiIndex][SenIndex][5]) > 0)
                {
                    _AnimalForAllGetNum.Add(new List<int> { MemberIndex[i], TrueRandom.GetRanom(Mainload.AnimalForShouLieData.Count) });
                    Mainload.Sen_Now[FengdiIndex][SenIndex][5] = (int.Parse(Mainload.Sen_Now[FengdiIndex][SenIndex][5]) - 1).ToString();
                }
            }
        }
        return _AnimalForAllGetNum;
    }
    //朝廷
    public static string ZhaoJun(int JunNumAdd, int CityID, int XianID)
    {
        // Text 141 is returned when nothing is taken.
        string res = AllText.Text_JiaoHuJinDu[141][Mainload.SetData[4]];
        int NumForAdd = 0;
        int NumNow_ShiJun = 0;
        int BaiXingNeed = 0;

        // XianID -1 uses fields 7 and 8 of row 0. Any other value uses fields 3 and 4 of row
        // XianID + 1, since row 0 holds the city-level data.
        if (XianID != -1)
        {
            NumNow_ShiJun = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
        }
        else
        {
            NumNow_ShiJun = int.Parse(Mainload.CityData_now[CityID][0][7]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][0][8]);
        }
        // The cap is floor(field / 20 * (100 - second field) / 100); for example, 4000 and 30 give
        // 200 * 0.7 = 140. A second field of 100 or more gives a cap of 0 or less, so nothing
        // changes.
        int NumMaxCanGet = Mathf.FloorToInt(NumNow_ShiJun / 20f * ((100f - BaiXingNeed) / 100f));
        // The smaller of the request and the cap is taken. A request of zero or less skips every
        // update below.
        if (JunNumAdd < NumMaxCanGet)
        {
            NumForAdd = JunNumAdd;
        }
        else
        {
            NumForAdd = NumMaxCanGet;
        }
        if (NumForAdd > 0)
        {
            if (XianID != -1)
            {
                // Rebuilds the four-part '|' string, adding the amount to its second part. Any
                // parts after the fourth are dropped.
                Mainload.CityData_now[CityID][XianID + 1][5] = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] + "|" + ((int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]) + NumForAdd).ToString()) + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[3];
                Mainload.CityData_now[CityID][XianID + 1][3] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]) - NumForAdd).ToString();
                // The amount is also subtracted from field 3. Field 4 is then adjusted through
                // YiBaiNumChange using MinYuanChangeForJunAdd.
                Mainload.CityData_now[CityID][XianID + 1][4] = YiBaiNumChange(Mainload.CityData_now[CityID][XianID + 1][4], MinYuanChangeForJunAdd(NumForAdd, CityID, XianID).ToString(), false);
            }
            else
            {
                Mainload.CityData_now[CityID][0][0] = Mainload.CityData_now[CityID][0][0].Split('|')[0] + "|" + ((int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]) + NumForAdd).ToString()) + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[2] + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[3];
                Mainload.CityData_now[CityID][0][7] = (int.Parse(Mainload.CityData_now[CityID][0][7]) - NumForAdd).ToString();
                Mainload.CityData_now[CityID][0][8] = YiBaiNumChange(Mainload.CityData_now[CityID][0][8], MinYuanChangeForJunAdd(NumForAdd, CityID, XianID).ToString(), false);
            }
            res = AllText.Text_JiaoHuJinDu[142][Mainload.SetData[4]].Replace("@", NumForAdd.ToString());
        }
        // This is set on every call, including calls where nothing was taken.
        Mainload.isTimeGoDay = true;
        return res;
    }

    public static string ZhengShuiAdd(int MoneyAdd, int CityID, int XianID)
    {
        string res = AllText.Text_JiaoHuJinDu[146][Mainload.SetData[4]];
        int NumForAdd = 0;
        int NumNow_Mianji = 0;
        int BaiXingNeed = 0;
        if (XianID != -1)
        {
            NumNow_Mianji = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
        }
        else
        {
            NumNow_Mianji = int.Parse(Mainload.CityData_now[CityID][0][7]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][0][8]);
        }
        // The cap is floor(field * 50 * (100 - second field) / 100); for example, 400 and 20 give
        // 16000. The amount taken is added to field 7 of a county row, or to field 9 of row 0.
        int NumMaxCanGet = Mathf.FloorToInt(NumNow_Mianji * 50f * ((100f - BaiXingNeed) / 100f));
        if (MoneyAdd < NumMaxCanGet)
        {
            NumForAdd = MoneyAdd;
        }
        else
        {
            NumForAdd = NumMaxCanGet;
        }
        if (NumForAdd > 0)
        {
            if (XianID != -1)
            {
                Mainload.CityData_now[CityID][XianID + 1][7] = (int.Parse(Mainload.CityData_now[CityID][XianID + 1][7]) + NumForAdd).ToString();
                Mainload.CityData_now[CityID][XianID + 1][4] = YiBaiNumChange(Mainload.CityData_now[CityID][XianID + 1][4], MinYuanChangeForMoney(NumForAdd, CityID, XianID, 0).ToString(), false);
            }
            else
            {
                Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) + NumForAdd).ToString();
                Mainload.CityData_now[CityID][0][8] = YiBaiNumChange(Mainload.CityData_now[CityID][0][8], MinYuanChangeForMoney(NumForAdd, CityID, XianID, 0).ToString(), false);
            }
            // Text 147 shows the amount formatted through NumShow.
            res = AllText.Text_JiaoHuJinDu[147][Mainload.SetData[4]].Replace("@", NumShow(NumForAdd));
        }
        return res;
    }

    public static string ZhengShuiNormal(int TaxNum, int CityID, int XianID, string ShowID)
    {
        int NumForAdd = 0;
        int NumNow_Mianji = 0;
        int BaiXingNeed = 0;
        string ZhiQingshu = "null";
        if (XianID != -1)
        {
            NumNow_Mianji = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
            // The county name is the XianID-th '|' piece after the '~' in the city text. The city
            // name, used on the else branch, is the text before the '~'.
            ZhiQingshu = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        else
        {
            NumNow_Mianji = int.Parse(Mainload.CityData_now[CityID][0][7]);
            BaiXingNeed = int.Parse(Mainload.CityData_now[CityID][0][8]);
            ZhiQingshu = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }
        // This cap uses 140 instead of 100, so it stays positive until the second field reaches
        // 140. For example, 400 and 20 give 20000 * 1.2 = 24000. Here the amount is not added to
        // any city field.
        int NumMaxCanGet = Mathf.FloorToInt(NumNow_Mianji * 50f * ((140f - BaiXingNeed) / 100f));
        if (TaxNum < NumMaxCanGet)
        {
            NumForAdd = TaxNum;
        }
        else
        {
            NumForAdd = NumMaxCanGet;
        }
        string res;
        if (NumForAdd > 0)
        {
            if (XianID != -1)
            {
                Mainload.CityData_now[CityID][XianID + 1][4] = YiBaiNumChange(Mainload.CityData_now[CityID][XianID + 1][4], MinYuanChangeForMoney(NumForAdd, CityID, XianID, 0).ToString(), false);
            }
            else
            {
                Mainload.CityData_now[CityID][0][8] = YiBaiNumChange(Mainload.CityData_now[CityID][0][8], MinYuanChangeForMoney(NumForAdd, CityID, XianID, 0).ToString(), false);
            }
            // ShowID "1" sends the whole amount to KingCityData_now[13], and "7" splits it. Any
            // other ShowID adds it nowhere, though the field 4/8 change above still applies.
            if (ShowID == "1")
            {
                Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) + NumForAdd).ToString();
            }
            else if (ShowID == "7")
            {
                // For example, an amount of 10000 with ZhengLing_Now[2] = 35 gives 3500 and 6500.
                // The second share is computed as a remainder, so the two always sum to the
                // amount.
                int BaoDao = Mathf.RoundToInt(NumForAdd * (float.Parse(Mainload.ZhengLing_Now[2]) / 100f));
                int LuDao = NumForAdd - BaoDao;
                Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) + BaoDao).ToString();
                Mainload.WangGData_now[CityID][10] = (long.Parse(Mainload.WangGData_now[CityID][10]) + LuDao).ToString();
            }
        }
        res = AllText.Text_JiaoHuJinDu[276][Mainload.SetData[4]];
        if (NumForAdd < TaxNum)
        {
            // The penalty is ceil(1000 * shortfall / TaxNum); for example, a TaxNum of 10000 with
            // 7500 taken gives 250.
            int re = Mathf.CeilToInt(1000 * ((TaxNum - NumForAdd) / (float)TaxNum));
            string t = "-2|null";
            if (XianID != -1)
            {
                t = Mainload.CityData_now[CityID][XianID + 1][0];
            }
            else
            {
                t = Mainload.CityData_now[CityID][0][1];
            }
            // t has the form "owner|id". An owner of "-1" searches Member_now and changes the
            // second part of field 12. An owner of 0 or more indexes Member_other and changes
            // field 9. An owner of "-100" searches Member_Hanmen. The first member whose field 0
            // equals the id is changed; any other owner value skips the penalty.
            if (t.Split('|')[0] == "-1")
            {
                for(int i=0;i< Mainload.Member_now.Count; i++)
                {
                    if(Mainload.Member_now[i][0] == t.Split('|')[1])
                    {
                        Mainload.Member_now[i][12] =Mainload.Member_now[i][12].Split('|')[0]+"|"+ (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) - re).ToString();
                        break;
                    }
                }
                //tip
                Mainload.Event_Tip.Add(new List<string> { "0", "null", AllText.Text_TipShow[250][Mainload.SetData[4]].Replace("@", ZhiQingshu), "0" });
            }
            else if (int.Parse(t.Split('|')[0])>=0)
            {
                int hanji = int.Parse(t.Split('|')[0]);
                for (int i = 0; i < Mainload.Member_other[hanji].Count; i++)
                {               
                    if(Mainload.Member_other[hanji][i][0] == t.Split('|')[1])
                    {
                        Mainload.Member_other[hanji][i][9] = Mainload.Member_other[hanji][i][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_other[hanji][i][9].Split('|')[1]) - re).ToString();
                        break;
                    }
                }
            }
            else if (t.Split('|')[0] == "-100")
            {
                for (int i = 0; i < Mainload.Member_Hanmen.Count; i++)
                {
                    if (Mainload.Member_Hanmen[i][0] == t.Split('|')[1])
                    {
                        Mainload.Member_Hanmen[i][9] = Mainload.Member_Hanmen[i][9].Split('|')[0] + "|" + (int.Parse(Mainload.Member_Hanmen[i][9].Split('|')[1]) - re).ToString();
                        break;
                    }
                }
            }

            // Text 277 reports the share taken as floor(100 * taken / TaxNum); for example, 7500
            // of 10000 gives 75.
            res = AllText.Text_JiaoHuJinDu[277][Mainload.SetData[4]].Replace("@", Mathf.FloorToInt(100f * NumForAdd / TaxNum).ToString());
        }
        return res;
    }

    public static int AddSW_MemberCi(int MemberIndex_Ci)
    {
        // Field 0 of the Member_Ci row is '~'-separated. Part 5 is "a@b", which indexes
        // AllShenFenData[a][b]; part 6 indexes All_GongMingData; part 7's first '|' piece is
        // multiplied by 20.
        string[] GongmingExp = Mainload.Member_Ci[MemberIndex_Ci][0].Split('~')[5].Split('@');
        int GongmingGrade = int.Parse(Mainload.Member_Ci[MemberIndex_Ci][0].Split('~')[6]);
        int HuExp = int.Parse(Mainload.Member_Ci[MemberIndex_Ci][0].Split('~')[7].Split('|')[0]);
        int GongmingGarde = Mathf.CeilToInt(float.Parse(Mainload.AllShenFenData[int.Parse(GongmingExp[0])][int.Parse(GongmingExp[1])][1]) / 10f);
        int GongmingGarde_H = Mathf.CeilToInt(float.Parse(Mainload.All_GongMingData[GongmingGrade][0]) / 10f);
        int HuGarde = HuExp * 20;
        // The result is ceil(x / 10) + ceil(y / 10) + 20 * part7; for example, 45, 12 and 1 give 5
        // + 2 + 20 = 27.
        return GongmingGarde + GongmingGarde_H + HuGarde;
    }
    //府院编辑
    public static string PinXingCreate_MemberNow(int FudiIndex)
    {
        List<int> _memberIndexs = new List<int>();
        // Fields 15–29 map to results 0–14. A field of zero or less adds one entry; a positive
        // field adds ceil(value / field 5) entries, capped at 8. For example, 25 with field 5 = 10
        // adds 3, so larger fields are drawn more often. With a positive field 5, every slot adds
        // at least one entry, so the list is never empty.
        for (int i = 15; i <= 29; i++)
        {
            if (int.Parse(Mainload.Fudi_now[FudiIndex][i]) <= 0)
            {
                _memberIndexs.Add(i - 15);
            }
            else
            {
                int _numAdd = Mathf.CeilToInt(int.Parse(Mainload.Fudi_now[FudiIndex][i]) / float.Parse(Mainload.Fudi_now[FudiIndex][5]));
                if (_numAdd > 8)
                {
                    _numAdd = 8;
                }
                for (int i2 = 0; i2 < _numAdd; i2++)
                {
                    _memberIndexs.Add(i - 15);
                }
            }
        }
        return (_memberIndexs[TrueRandom.GetRanom(_memberIndexs.Count)]).ToString();
    }
    public static int CostPuRen(int PuManNum)
    {
        return PuManNum * 400;
    }
    public static List<int> CostForZhuZhaiCostLv(int CostLv)
    {
        // For example, level 4 gives [4, 3, 2, 2000] and level 1 gives [1, 0, 0, 0]. Only the
        // third and fourth values are clamped at zero.
        int Num1 = CostLv;
        int Num2 = CostLv - 1;
        int Num3 = CostLv - 2;
        int Num4 = 2000 * (CostLv - 3);
        if (Num3 < 0)
        {
            Num3 = 0;
        }
        if (Num4 < 0)
        {
            Num4 = 0;
        }
        return new List<int> { Num1, Num2, Num3, Num4 };
    }

    public static bool MemberCost_AddData_ZZhai(int CostLv, int MemberClass, int MemberIndex)
    {
        bool isNTMax = true;
        // Each variable starts as the negated cost, so a required item that is never found stays
        // negative and later triggers a shortfall. NeedKind counts the item kinds still to be
        // found.
        int NT = -CostForZhuZhaiCostLv(CostLv)[0];
        int MTD = -CostForZhuZhaiCostLv(CostLv)[1];
        int SY = -CostForZhuZhaiCostLv(CostLv)[2];
        int NeedKind = 1;
        if (MTD < 0)
        {
            NeedKind = NeedKind+1;
        }
        if (SY < 0)
        {
            NeedKind = NeedKind + 1;
        }
        int ForRenwuNum = 0;
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == "2")
            {
                if (CostForZhuZhaiCostLv(CostLv)[0] != 0)
                {
                    NeedKind = NeedKind - 1;
                }
                // A row whose stock falls to 0 or below is removed, and i is stepped back so the
                // next row is not skipped. The consumed count adds the cost plus the non-positive
                // remainder. For example, a stock of 3 against a cost of 5 leaves -2 and counts 3.
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - CostForZhuZhaiCostLv(CostLv)[0]).ToString();
                NT = int.Parse(Mainload.Prop_have[i][1]);
                if (NT <= 0)
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[0] + NT;
                    Mainload.Prop_have.RemoveAt(i);
                    i--;
                }
                else
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[0];
                }
            }
            else if (Mainload.Prop_have[i][0] == "3")
            {
                if (CostForZhuZhaiCostLv(CostLv)[1] != 0)
                {
                    NeedKind = NeedKind - 1;
                }
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - CostForZhuZhaiCostLv(CostLv)[1]).ToString();
                MTD = int.Parse(Mainload.Prop_have[i][1]);
                if (MTD <= 0)
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[1] + MTD;
                    Mainload.Prop_have.RemoveAt(i);
                    i--;
                }
                else
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[1];
                }
            }
            else if (Mainload.Prop_have[i][0] == "4")
            {

                if (CostForZhuZhaiCostLv(CostLv)[2] != 0)
                {
                    NeedKind = NeedKind - 1;
                }
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - CostForZhuZhaiCostLv(CostLv)[2]).ToString();
                SY = int.Parse(Mainload.Prop_have[i][1]);
                if (SY <= 0)
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[2] + SY;
                    Mainload.Prop_have.RemoveAt(i);
                    i--;
                }
                else
                {
                    ForRenwuNum = ForRenwuNum + CostForZhuZhaiCostLv(CostLv)[2];
                }
            }
            // The scan stops as soon as every required kind has been found.
            if (NeedKind <= 0)
            {
                break;
            }
        }
        // The total of units consumed goes to FamilyData[5], and the fourth list value is charged
        // through ChangeCoins.
        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + ForRenwuNum).ToString();
        ChangeCoins(- CostForZhuZhaiCostLv(CostLv)[3]);
        int ForXinqingNum = 0;
        int ForJieqingNum = 0;
        // Only a shortfall of item "2" lowers the member fields, by -20 and -25. A MemberClass
        // other than 0 or 1 skips the member update, but the items and coins are still charged.
        if (NT < 0)
        {
            ForXinqingNum = -20;
            ForJieqingNum = -25;
            isNTMax = true;
        }
        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][21] = (int.Parse(Mainload.Member_now[MemberIndex][21]) + ForXinqingNum).ToString();
            Mainload.Member_now[MemberIndex][11] = (int.Parse(Mainload.Member_now[MemberIndex][11]) + ForJieqingNum).ToString();
        }else if(MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][16] = (int.Parse(Mainload.Member_qu[MemberIndex][16]) + ForXinqingNum).ToString();
            Mainload.Member_qu[MemberIndex][10] = (int.Parse(Mainload.Member_qu[MemberIndex][10]) + ForJieqingNum).ToString();
        }
        // Each shortfall sets its own Event_EatProp flag. Nothing here clears these flags.
        if (NT < 0)
        {
            Mainload.Event_EatProp[0] = 1;
        }
        if (MTD < 0)
        {
            Mainload.Event_EatProp[1] = 1;
        }
        if (SY < 0)
        {
            Mainload.Event_EatProp[2] = 1;
        }
        return isNTMax;
    }

    public static void FuFoodCost_AddData(int MemberClass, int MemberIndex)
    {
        float CostRate = 0;
        string[] lvingPropChose = new string[] { };
        List<string> lvingPropChoseList = new List<string>();
        if (MemberClass == 0)
        {
            // A field of "null" means no chosen items; otherwise the field holds '|'-separated
            // item IDs.
            CostRate = float.Parse(Mainload.Member_now[MemberIndex][6]);
            if (Mainload.Member_now[MemberIndex][38] != "null")
            {
                lvingPropChose = Mainload.Member_now[MemberIndex][38].Split('|');
            }
        }
        else if (MemberClass == 1)
        {
            CostRate = float.Parse(Mainload.Member_qu[MemberIndex][5]);
            if (Mainload.Member_qu[MemberIndex][28] != "null")
            {
                lvingPropChose = Mainload.Member_qu[MemberIndex][28].Split('|');
            }
        }
        for (int i = 0; i < lvingPropChose.Length; i++)
        {
            lvingPropChoseList.Add(lvingPropChose[i]);
        }
        int renUp = 1;
        // The units taken per item are 3 - round(|rate - 30| / 10), with a minimum of 1. For
        // example, rate 30 gives 3, rate 22 gives 2, and rate 45 gives 3 - 2 = 1.
        if (CostRate < 30f)
        {
            renUp = 3 - Mathf.RoundToInt((30f - CostRate) / 10f);
        }
        else
        {
            renUp = 3 - Mathf.RoundToInt((CostRate - 30f) / 10f);
        }
        if (renUp <= 0)
        {
            renUp = 1;
        }
        int LiangAdd = 0;
        int MianAdd = 0;
        int JiuAdd = 0;
        int addKind = 0;
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Only items whose data field 1 is "3" and which appear in the chosen list are used.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "3")
            {
                if (lvingPropChoseList.Contains(Mainload.Prop_have[i][0]))
                {
                    addKind = addKind + 1;
                    // A stock above the units due is reduced. A stock at or below it is used up
                    // entirely and its row removed, with i stepped back.
                    if (int.Parse(Mainload.Prop_have[i][1]) > renUp)
                    {
                        Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - renUp).ToString();
                        // Pieces 4, 5 and 6 of the item's field 2 are multiplied by the units
                        // consumed and added to three totals. FamilyData[5] counts those units as
                        // well.
                        LiangAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[4])) * renUp;
                        MianAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[5])) * renUp;
                        JiuAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[6])) * renUp;
                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + renUp).ToString();
                    }
                    else
                    {
                        LiangAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[4])) * (int.Parse(Mainload.Prop_have[i][1]));
                        MianAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[5])) * (int.Parse(Mainload.Prop_have[i][1]));
                        JiuAdd += (int.Parse(Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][2].Split('|')[6])) * (int.Parse(Mainload.Prop_have[i][1]));
                        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + (int.Parse(Mainload.Prop_have[i][1]))).ToString();
                        Mainload.Prop_have.RemoveAt(i);
                        i--;
                    }
                }
                // The stop check runs only for items whose data field 1 is "3". With an empty
                // choice list, 0 >= 0 stops the scan at the first such item, so nothing is
                // consumed.
                if (addKind >= lvingPropChoseList.Count)
                {
                    break;
                }
            }
        }
        // The three totals are applied through YiBaiNumChange: to fields 21, 11 and 20 for class
        // 0, or to fields 16, 10 and 15 for class 1.
        if (MemberClass == 0)
        {
            Mainload.Member_now[MemberIndex][21] = YiBaiNumChange(Mainload.Member_now[MemberIndex][21], LiangAdd.ToString(), false);
            Mainload.Member_now[MemberIndex][11] = YiBaiNumChange(Mainload.Member_now[MemberIndex][11], MianAdd.ToString(), false);
            Mainload.Member_now[MemberIndex][20] = YiBaiNumChange(Mainload.Member_now[MemberIndex][20], JiuAdd.ToString(), false);
        }else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][16] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][16], LiangAdd.ToString(), false);
            Mainload.Member_qu[MemberIndex][10] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], MianAdd.ToString(), false);
            Mainload.Member_qu[MemberIndex][15] = YiBaiNumChange(Mainload.Member_qu[MemberIndex][15], JiuAdd.ToString(), false);
        }

    }

    public static int FengdiGetCoins(int FengdiIndex, int RenNum, float NongNum, float ShangNum)
    {
        // Field 2 of the fief holds three '|'-separated values, each used as a percentage.
        int NongNow = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[0]);
        int JiuNow = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[1]);
        int ShangNow = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[2]);
        // Each term is rounded up on its own. For example, NongNum 20 at 80, RenNum 300 at 50 and
        // ShangNum 10 at 60 give 16000 + 7500 + 12000 = 35500.
        int Nongsang = Mathf.CeilToInt(NongNum / 100f * 100000f * (NongNow / 100f));
        int RenG = Mathf.CeilToInt(RenNum * 50f * (JiuNow / 100f));
        int Shangsang = Mathf.CeilToInt(ShangNum / 100f * 200000f * (ShangNow / 100f));
        return Nongsang + RenG + Shangsang;
    }
}
