/*
 * Advances each active war row in Mainload.WarEvent_Now by one month. WarEventUpdate walks the
 * rows in list order. For each row it drains supplies, trades losses between the headcounts in
 * columns 4 and 7, and shifts their 0–100 values in columns 5 and 8. It may also move men out of
 * neighbouring Mainload.CityData_now slots, then picks outcome codes. The outcomes are gathered as
 * "key|code|name|n|m" entries joined by "~" and pushed as a single Event_now item of kind "10".
 * When no war row remains and its gates pass, it opens a new attack through
 * FormulaData.ToWarCityXian_King.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using DG.Tweening;
using DG.Tweening.Core;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Each row is a list of strings read by column. Column 3 holds the location key "city|sub".
    /// Columns 4 and 7 are the two headcounts, and 5 and 8 are their 0–100 values. Column 9 is
    /// "food|gold|catty" supply and column 10 a month counter. Column 11 is a "|" list of extra
    /// member ids or "null", column 12 a divisor, and column 13 a flag compared with "1" and "2".
    /// Rows are edited in place, and nothing in this method removes them.
    /// </summary>
    private void WarEventUpdate()
    {
        // Gathers outcome entries for all rows. The literal "null" marks the empty state, so every
        // append tests it to decide whether a "~" separator is needed. Example: after two entries
        // it reads "3|-1|4|null|0|0~5|2|1|null|0|0".
        string Event = "null";
        // Each row sees city data already changed by the rows before it, because reinforcement and
        // write-back to CityData_now happen inside this loop.
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i].Count < 14)
            {
                // Only one "0" is appended per call, so only a row that arrives with 13 entries
                // reaches the 14 that the column-13 flag checks below need.
                Mainload.WarEvent_Now[i].Add("0");
            }
            // The location key is split once per row. Element 0 indexes CityData_now. Element 1 is
            // "-1" for the city-level record (row 0, field 0) or a sub index k for the slot at row
            // k+1, field 5. Column 3 is not edited anywhere in this loop.
            string[] JingguanTwoSplit = Mainload.WarEvent_Now[i][3].Split('|');
            // The month counter is raised before anything reads it, so the loss formula and the
            // month gates below (2, 3, 6, 12) all see the new value. A fresh row holding 0 is
            // treated as month 1.
            Mainload.WarEvent_Now[i][10] = (int.Parse(Mainload.WarEvent_Now[i][10]) + 1).ToString();
            // Monthly upkeep is computed from the column-4 headcount before this month's losses.
            // Its three values are subtracted from the three supply parts in order, and each
            // result is floored at 0. Example: "100|50|20" with upkeep [30,60,5] becomes
            // "70|0|15".
            List<int> war = FormulaData.CostWuZiNum_Month(int.Parse(Mainload.WarEvent_Now[i][4]));
            int endfood1 = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]) - war[0];
            int endgold1 = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]) - war[1];
            int endcatty1 = int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]) - war[2];
            if (endfood1 < 0)
            {
                endfood1 = 0;
            }
            if (endgold1 < 0)
            {
                endgold1 = 0;
            }
            if (endcatty1 < 0)
            {
                endcatty1 = 0;
            }
            Mainload.WarEvent_Now[i][9] = endfood1.ToString() + "|" + endgold1.ToString() + "|" + endcatty1.ToString();
            //战斗伤亡人计算
            int killP1 = 0;
            int killP2 = 0;
            //我方同时作战计算
            if (int.Parse(Mainload.WarEvent_Now[i][7]) >= int.Parse(Mainload.WarEvent_Now[i][4]))
            {
                // With column 7 at least as large as column 4, column 7's own loss is computed
                // first as ceil(col7 × month / col12), so losses grow as the war drags on.
                // Example: col7 = 500 in month 3 with col12 = 30 gives ceil(50.0) = 50.
                killP1 = Mathf.CeilToInt(float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][10]) /
                                         float.Parse(Mainload.WarEvent_Now[i][12]));
                // A column-7 force below 100 loses its whole headcount this month, so small forces
                // are wiped out as soon as this branch runs.
                if (int.Parse(Mainload.WarEvent_Now[i][7]) < 100)
                {
                    killP1 = int.Parse(Mainload.WarEvent_Now[i][7]);
                }
                // Column 4's loss is derived from column 7's as floor(killP1 × (100 − (col5 −
                // col8)) / 100). Example: killP1 = 50, col5 = 70 and col8 = 50 give floor(50 ×
                // 0.8) = 40. When col5 is below col8 the factor exceeds 1, and column 4 loses more
                // than column 7.
                killP2 = Mathf.FloorToInt(killP1 *
                                          ((100 - (int.Parse(Mainload.WarEvent_Now[i][5]) - int.Parse(Mainload.WarEvent_Now[i][8]))) / 100f));
            }
            else
            {
                // Mirror case when column 4 is larger: its loss killP2 = ceil(col4 × month /
                // col12), and below 100 it is the whole of column 4.
                killP2 = Mathf.CeilToInt(float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][10]) / float.Parse(Mainload.WarEvent_Now[i][12]));
                if (int.Parse(Mainload.WarEvent_Now[i][4]) < 100)
                {
                    killP2 = int.Parse(Mainload.WarEvent_Now[i][4]);
                }
                // Column 7's loss then scales killP2 by (100 − (col8 − col5)) / 100, floored, so
                // the side with the higher value loses less. Example: killP2 = 40, col8 = 60 and
                // col5 = 40 give floor(40 × 0.8) = 32.
                killP1 = Mathf.FloorToInt(killP2 *
                                          ((100 - (int.Parse(Mainload.WarEvent_Now[i][8]) - int.Parse(Mainload.WarEvent_Now[i][5]))) / 100f));
            }
            // Both losses are applied only after both were computed, so neither formula sees the
            // other's subtraction, and each result is clamped at 0. killP1 is reused by the
            // victory branches, where it is passed to NuliNumGet_WarWin.
            Mainload.WarEvent_Now[i][7] = (int.Parse(Mainload.WarEvent_Now[i][7]) - killP1).ToString();
            Mainload.WarEvent_Now[i][4] = (int.Parse(Mainload.WarEvent_Now[i][4]) - killP2).ToString();
            if (int.Parse(Mainload.WarEvent_Now[i][7]) < 0)
            {
                Mainload.WarEvent_Now[i][7] = "0";
            }
            if (int.Parse(Mainload.WarEvent_Now[i][4]) < 0)
            {
                Mainload.WarEvent_Now[i][4] = "0";
            }
            // Column 8 drifts by 5 − GetRanom(11) each month through YiBaiNumChange_Zheng. If
            // GetRanom(n) yields 0..n−1, as its use as a list index further down relies on, the
            // drift spans −5 to +5.
            Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][8],
                (5 - TrueRandom.GetRanom(11)).ToString(), false);
            // Records which forced shift happened this month. It is 0 for none, 2 when flag 13 is
            // "2" and column 4 was ahead, and 1 when flag 13 is "1" and column 4 was not ahead. It
            // later scales the reinforcement chances (×5 or ×10), and a value of 1 blocks
            // reinforcement entirely.
            int winlose_son = 0;
            //优势劣势，参与率的计算
            if (float.Parse(Mainload.WarEvent_Now[i][4]) * float.Parse(Mainload.WarEvent_Now[i][5]) >
                float.Parse(Mainload.WarEvent_Now[i][7]) * float.Parse(Mainload.WarEvent_Now[i][8]))
            {
                // Strength is headcount times value. Under flag "2", an ahead column 4 still has
                // col5 cut and col8 raised, each by a separately drawn 6 + GetRanom(10), which
                // pulls the fight toward column 7. Example: 300×60 = 18000 against 200×50 = 10000
                // counts as ahead.
                if (Mainload.WarEvent_Now[i][13] == "2")
                {
                    Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                        (-6 - TrueRandom.GetRanom(10)).ToString(), false);
                    Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][8],
                        (6 + TrueRandom.GetRanom(10)).ToString(), false);
                    winlose_son = 2;
                }
            }
            else
            {
                // Mirror case: under flag "1", a column 4 that is not ahead has col5 raised and
                // col8 lowered. Ties land here, because the test above is strictly greater.
                if (Mainload.WarEvent_Now[i][13] == "1")
                {
                    Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                        (6 + TrueRandom.GetRanom(10)).ToString(), false);
                    Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][8],
                        (-6 - TrueRandom.GetRanom(10)).ToString(), false);
                    winlose_son = 1;
                }
            }
            //对方士兵数小于我方人数
            if (int.Parse(Mainload.WarEvent_Now[i][7]) < int.Parse(Mainload.WarEvent_Now[i][4]))
            {
                // Reinforcement is tried only while column 7 has fewer men than column 4. A key
                // with sub "-1" means the battle is at the city-level record, so the city's sub
                // slots are scanned for a sender.
                if (JingguanTwoSplit[1] == "-1")
                {
                    // Row i of the city is sub slot i − 1, which is why the tip text indexes the
                    // name list with i2 − 1. Row 0 is skipped because it is the receiving
                    // city-level record.
                    for (int i2 = 1; i2 < Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])].Count; i2++)
                    {
                        // The per-slot chance is winlose_son×5 + floor((headcount − 1000)/500 +
                        // (value − 50)/50). These are fields 1 and 2 of the slot's
                        // "flag|headcount|value|x" string. Example: 3000 and 80 give floor(4.6) =
                        // 4, and with winlose_son 2 that becomes 14. A slot flagged "-1", or a
                        // winlose_son of 1, rules the slot out.
                        if (TrueRandom.GetRanom(100) < winlose_son * 5 + Mathf.FloorToInt(
                                (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[1]) - 1000) / 500f +
                                (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[2]) - 50) / 50f) &&
                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[0] != "-1" && winlose_son != 1)
                        {
                            // The divisor is 5 plus GetRanom(3), so roughly a fifth to a seventh
                            // of the sender moves. Example: 3000 / 6 gives UnitNum1 = 500.
                            // timetwo1, which is 5 + GetRanom(6), is the boost added to the
                            // receiver's value.
                            float Shoucheng1 = TrueRandom.GetRanom(3) + 5f;
                            int UnitNum1 =
                                Mathf.FloorToInt(float.Parse(
                                                     Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5]
                                                         .Split('|')[1]) /
                                                 Shoucheng1);
                            int timetwo1 = TrueRandom.GetRanom(6) + 5;
                            // Rebuilds the sender's string with field 1 reduced by UnitNum1 and
                            // fields 0, 2 and 3 unchanged. The string must have at least four "|"
                            // parts or the indexing fails.
                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5] =
                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[1]) - UnitNum1).
                                ToString() + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[2] + "|" +
                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][i2][5].Split('|')[3];

                            // The same men are added to the city-level record's field 1, and its
                            // field 2 gets timetwo1 through YiBaiNumChange. Columns 7 and 8
                            // receive identical additions, so the war row and the city record
                            // agree.
                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0] =
                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[1]) + UnitNum1).ToString() +
                                "|" + FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[2],
                                    timetwo1.ToString(), false) + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[3];
                            Mainload.WarEvent_Now[i][7] = (int.Parse(Mainload.WarEvent_Now[i][7]) + UnitNum1).ToString();
                            Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[i][8], timetwo1.ToString(), false);

                            // Queues a tip from template 1213 in the language index SetData[4].
                            // "@" becomes the sender's name, taken from the "|" list after "~" in
                            // the city text. "$" becomes the receiver's name, here the city name
                            // before "~". "^" becomes the number of men moved.
                            Mainload.Event_Tip.Add(new List<string>()
                            {
                                "0", "null",
                                AllText.Text_UIA[1213][Mainload.SetData[4]].Replace("@",
                                        AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[i2 - 1])
                                    .Replace("$", AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[0])
                                    .Replace("^", UnitNum1.ToString()),
                                "0"
                            });
                            // At most one sub slot reinforces the city-level battle per month; the
                            // scan stops at the first slot that passes.
                            break;
                        }
                    }
                }
                else
                {
                    // For a sub-slot battle the city-level record must not be flagged "-1". One
                    // candidate is then drawn among all rows of the city: 0 means the city-level
                    // record, and k ≥ 1 means sub slot k − 1.
                    if (Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[0] != "-1")
                    {
                        int singleID = TrueRandom.GetRanom(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])].Count);
                        if (singleID == 0)
                        {
                            bool yijingyj = false;
                            // A city-level record already fighting its own war, meaning any row
                            // whose key is "city|-1", is not drained. The scan covers all rows,
                            // including ones not yet updated this month.
                            for (int i2 = 0; i2 < Mainload.WarEvent_Now.Count; i2++)
                            {
                                if (Mainload.WarEvent_Now[i2][3] == JingguanTwoSplit[0] + "|-1")
                                {
                                    yijingyj = true;
                                    break;
                                }
                            }
                            if (!yijingyj)
                            {
                                // The city-level chance is winlose_son×10 + (headcount −
                                // 8000)/1000 + (value − 60)/20, unfloored. It also needs more than
                                // four ShiJia_Now entries or a winlose_son of 2. Example: 12000
                                // and 80 give 4 + 1 = 5, so with winlose_son 0 a roll below 5
                                // passes.
                                if (TrueRandom.GetRanom(100) < winlose_son * 10 + (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[1]) - 8000) / 1000 +
                                    (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[2]) - 60) / 20f &&
                                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[0] != "-1" && (Mainload.ShiJia_Now.Count > 4||winlose_son==2)
                                    && winlose_son != 1)
                                {
                                    // The city-level record gives a smaller share than a sub slot,
                                    // with divisor 10 + GetRanom(3). Example: 12000 / 11 floors to
                                    // 1090.
                                    float Shoucheng1 = TrueRandom.GetRanom(3) + 10f;
                                    int UnitNum1 = Mathf.FloorToInt(float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[1]) / Shoucheng1);
                                    int timetwo1 = TrueRandom.GetRanom(6) + 5;
                                    // Deducts the moved men from field 1 of the city-level record
                                    // and keeps the other three fields as they were.
                                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0] =
                                        Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[0] + "|" +
                                        (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[1]) - UnitNum1).
                                        ToString() + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[2] + "|" +
                                        Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[3];

                                    // The receiver is the battle's own slot at row sub + 1, field
                                    // 5. Its headcount rises by UnitNum1 and its value by
                                    // timetwo1, matching the additions to columns 7 and 8.
                                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5] =
                                        Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[0] +
                                        "|" +
                                        (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[1]) + UnitNum1).ToString() + "|" +
                                        FormulaData.YiBaiNumChange(
                                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[2],
                                            timetwo1.ToString(), false) + "|" +
                                        Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[3];
                                    Mainload.WarEvent_Now[i][7] = (int.Parse(Mainload.WarEvent_Now[i][7]) + UnitNum1).ToString();
                                    Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[i][8], timetwo1.ToString(), false);

                                    // Here "@" takes the city name and "$" the receiving slot's
                                    // name, so "@" is again the sender and "$" the receiver.
                                    Mainload.Event_Tip.Add(new List<string>()
                                    {
                                        "0", "null",
                                        AllText.Text_UIA[1213][Mainload.SetData[4]].Replace("@", AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[0])
                                            .Replace("$", AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(JingguanTwoSplit[1])])
                                            .Replace("^", UnitNum1.ToString()),
                                        "0"
                                    });
                                }
                            }
                        }
                        else
                        {
                            bool yijingyj = false;
                            for (int i2 = 0; i2 < Mainload.WarEvent_Now.Count; i2++)
                            {
                                // Same duplicate guard for a sub-slot sender, whose battle key
                                // would be "city|singleID − 1". When the draw lands on this
                                // battle's own slot, the current row matches, so a slot does not
                                // reinforce itself.
                                if (Mainload.WarEvent_Now[i2][3] == JingguanTwoSplit[0] + "|" + (singleID - 1).ToString())
                                {
                                    yijingyj = true;
                                    break;
                                }
                            }
                            if (!yijingyj)
                            {
                                // The sub-slot chance is winlose_son×10 + floor((headcount −
                                // 1000)/500 + (value − 60)/20). The value term here uses 60 and
                                // 20, not the 50 and 50 of the city-level scan. Example: 2000 and
                                // 100 give floor(2 + 2) = 4.
                                if (TrueRandom.GetRanom(100) < winlose_son * 10 + Mathf.FloorToInt(
                                        (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[1]) -
                                         1000) / 500f + (float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[2]) -
                                                         60) / 20f) &&
                                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[0] != "-1")
                                {
                                    // These nested gates repeat the ShiJia_Now-count or
                                    // winlose_son-2 rule and the winlose_son-1 block used for the
                                    // city-level sender.
                                    if (Mainload.ShiJia_Now.Count > 4||winlose_son==2)
                                    {
                                        if (winlose_son != 1)
                                        {
                                            // The share is the sender's headcount / (5 +
                                            // GetRanom(3)), moved from row singleID to row sub +
                                            // 1. The tip names the sender by singleID − 1 and the
                                            // receiver by the battle's sub index.
                                            float Shoucheng1 = TrueRandom.GetRanom(3) + 5f;
                                            int UnitNum1 = Mathf.FloorToInt(
                                                float.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[1]) /
                                                Shoucheng1);
                                            int timetwo1 = TrueRandom.GetRanom(6) + 5;
                                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5] =
                                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[0] + "|" +
                                                (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[1]) - UnitNum1)
                                                .ToString() + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[2] + "|" +
                                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][singleID][5].Split('|')[3];

                                            Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5] =
                                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[0] + "|" +
                                                (int.Parse(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[1]) + UnitNum1).ToString() + "|" +
                                                FormulaData.YiBaiNumChange(Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[2],
                                                    timetwo1.ToString(), false) + "|" +
                                                Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[3];
                                            Mainload.WarEvent_Now[i][7] = (int.Parse(Mainload.WarEvent_Now[i][7]) + UnitNum1).ToString();
                                            Mainload.WarEvent_Now[i][8] = FormulaData.YiBaiNumChange(Mainload.WarEvent_Now[i][8], timetwo1.ToString(), false);

                                            Mainload.Event_Tip.Add(new List<string>()
                                            {
                                                "0", "null",
                                                AllText.Text_UIA[1213][Mainload.SetData[4]].Replace("@",
                                                        AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[singleID - 1])
                                                    .Replace("$", AllText.Text_City[int.Parse(JingguanTwoSplit[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(JingguanTwoSplit[1])])
                                                    .Replace("^", UnitNum1.ToString()),
                                                "0"
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //战争管理
            if (Mainload.WarEvent_Now[i][2] == "0")
            {
                //更新军过数据
                if (JingguanTwoSplit[1] != "-1")
                {
                    // When column 2 is "0", columns 7 and 8 overwrite fields 1 and 2 of the
                    // battle's slot, so the city data shows this month's losses. This runs after
                    // reinforcement, so men just moved in, which were added to both the slot and
                    // column 7, are not counted twice.
                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5] = Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[0] + "|" +
                                                                                                                  Mainload.WarEvent_Now[i][7] + "|" + Mainload.WarEvent_Now[i][8] + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][int.Parse(JingguanTwoSplit[1]) + 1][5].Split('|')[3];
                }
                else
                {
                    // A city-level battle writes back to row 0, field 0 in the same four-part
                    // layout.
                    Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0] = Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[0] + "|" + Mainload.WarEvent_Now[i][7] +
                    "|" + Mainload.WarEvent_Now[i][8] + "|" + Mainload.CityData_now[int.Parse(JingguanTwoSplit[0])][0][0].Split('|')[3];
                }
            }

            // Per-row leader lookup state. zidongfanjiffff stays true while no leader is found,
            // and lvlvlv and sklevellll are the stats later handed to ShiQiOur_Change.
            // JsonIndexpppp is the leader's list index, or −1 when none is found.
            bool zidongfanjiffff = true;
            float lvlvlv = 0;
            int sklevellll = 0;
            int JsonIndexpppp = -1;
            //主控制部件
            if (Mainload.WarEvent_Now[i][0] == "-1")
            {
                // In this branch the leader id is the part after "|" in column 1, matched against
                // field 0 of Member_now, and fields 8 and 27 are read from the match. The split
                // needs column 1 to hold "owner|id", because "null" has no second part.
                for (int k = 0; k < Mainload.Member_now.Count; k++)
                {
                    if (Mainload.Member_now[k][0] == Mainload.WarEvent_Now[i][1].Split('|')[1])
                    {
                        JsonIndexpppp = k;
                        zidongfanjiffff = false;
                        lvlvlv = float.Parse(Mainload.Member_now[k][8]);
                        sklevellll = int.Parse(Mainload.Member_now[k][27]);
                        break;
                    }
                }
                // Early rout needs column 7 to be positive, below a GetRanom(300) roll and under a
                // third of column 4, and flag 13 not "2". Example: 80 men against 400 pass the
                // ratio test, and the roll succeeds when it exceeds 80, so small remnants rout
                // more readily.
                if (TrueRandom.GetRanom(300) > int.Parse(Mainload.WarEvent_Now[i][7]) &&
                    int.Parse(Mainload.WarEvent_Now[i][4]) >
                    int.Parse(Mainload.WarEvent_Now[i][7]) * 3 && int.Parse(Mainload.WarEvent_Now[i][7]) > 0 &&
                    Mainload.WarEvent_Now[i][13] != "2")//我方占据上风，敌方会逃跑
                {
                    if (Event == "null")
                    {
                        // Code 4 is written before the rewards, so the reward entries (code 7)
                        // follow their victory in the joined string.
                        Event = Mainload.WarEvent_Now[i][3] + "|4|null|0|0";
                    }
                    else
                    {
                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|4|null|0|0";
                    }

                    // On every victory path the winning side's value in column 5 rises by
                    // GetRanom(40). It is clamped to 100 at the end of the row.
                    Mainload.WarEvent_Now[i][5] =
                        FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5], TrueRandom.GetRanom(40).ToString(), false);

                    int iyiyAModel = 0;
                    // iyiyAModel is 1 for a city-level battle and 0 for a sub slot, and its only
                    // use is as the argument to ShijiaOtherGetWuGuan.
                    if (Mainload.WarEvent_Now[i][3].Split('|')[1]=="-1")
                    {
                        iyiyAModel = 1;
                    }
                    if (Mainload.WarEvent_Now[i][1] != "null")
                    {
                        // The leader's reward call takes the owner and id from column 1, the city
                        // and sub from column 3, and a final argument of 1. A negative first
                        // result adds nothing. Otherwise a code 7 entry carries the id and both
                        // returned numbers.
                        List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                            Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                            int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                        if (givegivegive[0] >= 0)
                        {
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                        givegivegive[0] + "|" + givegivegive[1].ToString();
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                        givegivegive[0] + "|" + givegivegive[1].ToString();
                            }
                        }
                    }
                    // Called once per victory, whether or not any reward entry was produced.
                    FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                    //追加战斗员
                    if (Mainload.WarEvent_Now[i][11] != "null")
                    {
                        // Every extra member in column 11 gets its own reward check with owner −1
                        // and final argument 0, each able to add its own code 7 entry.
                        string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                        foreach (string change in changelist)
                        {
                            List<int> givegivegive = FormulaData.CongJunMemberLiGong(-1, change, 
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                            if (givegivegive[0] >= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Both sides still have men, so one monthly outcome is chosen in order: no
                    // leader, low column 5, an overwhelming column 4, and finally the supply,
                    // weaker-side and low-value checks. The last three can each add entries in the
                    // same month.
                    if (int.Parse(Mainload.WarEvent_Now[i][4]) > 0 && int.Parse(Mainload.WarEvent_Now[i][7]) > 0)
                    {
                        // Without a matching leader in Member_now, a code 3 entry is emitted every
                        // month and none of the later checks run for this row.
                        if (zidongfanjiffff)
                        {
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|3|null|0|0";
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|3|null|0|0";
                            }
                        }
                        else if (TrueRandom.GetRanom(10) > int.Parse(Mainload.WarEvent_Now[i][5]) &&
                                 Mainload.WarEvent_Now[i][13] != "1")
                        {
                            // Code 15 fires when GetRanom(10) beats column 5, which needs column 5
                            // to be very low, and flag 13 is not "1".
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|15|null|0|0";
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|15|null|0|0";
                            }
                        }
                        else if (int.Parse(Mainload.WarEvent_Now[i][4]) >
                                 int.Parse(Mainload.WarEvent_Now[i][7]) * 10 &&
                                 TrueRandom.GetRanom(100) > int.Parse(Mainload.WarEvent_Now[i][8]) &&
                                 int.Parse(Mainload.WarEvent_Now[i][10]) >= 12 &&
                                 Mainload.WarEvent_Now[i][13] != "2")
                        {
                            // Late rout needs column 4 above ten times column 7, a GetRanom(100)
                            // roll above column 8, month 12 or later, and flag 13 not "2". The
                            // rewards then follow the early-rout pattern.
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|4|null|0|0";
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|4|null|0|0";
                            }
                            Mainload.WarEvent_Now[i][5] =
                                FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                                    TrueRandom.GetRanom(40).ToString(), false);
                            
                            int iyiyAModel = 0;
                            if (Mainload.WarEvent_Now[i][3].Split('|')[1] == "-1")
                            {
                                iyiyAModel = 1;
                            }
                            
                            // Column 1 is split without a "null" test. This branch is reached only
                            // after the leader lookup matched the id held in column 1.
                            List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                                Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                            if (givegivegive[0] >= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                            }
                            
                            FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                            //追加战斗员
                            if (Mainload.WarEvent_Now[i][11] != "null")
                            {
                                string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                                foreach (string change in changelist)
                                {
                                    List<int> givechange = FormulaData.CongJunMemberLiGong(-1, change, 
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                                    if (givechange[0] >= 0)
                                    {
                                        if (Event == "null")
                                        {
                                            Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givechange[0] + "|" + givechange[1].ToString();
                                        }
                                        else
                                        {
                                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givechange[0] + "|" + givechange[1].ToString();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any supply part at 0 (they were floored at 0 above) gives code 0 and
                            // drops column 5 by 5 + GetRanom(5).
                            if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]) <= 0 ||
                                int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]) <= 0 ||
                                int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]) <= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|0|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|0|null|0|0";
                                }

                                Mainload.WarEvent_Now[i][5] =
                                    FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                                        (-TrueRandom.GetRanom(5) - 5).ToString(), false);
                            }
                            else
                            {
                                // Otherwise a roll below 1 in GetRanom(100), blocked by flag "1",
                                // wipes the supplies to "0|0|0", emits code 16 and shifts column 5
                                // by ShiQiOur_Change of the leader's stats. The emptied supply
                                // then triggers code 0 from the next month on.
                                if (TrueRandom.GetRanom(100) < 1 && Mainload.WarEvent_Now[i][13] != "1")
                                {
                                    Mainload.WarEvent_Now[i][9] = "0|0|0";
                                    if (Event == "null")
                                    {
                                        Event = Mainload.WarEvent_Now[i][3] + "|16|null|0|0";
                                    }
                                    else
                                    {
                                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|16|null|0|0";
                                    }

                                    Mainload.WarEvent_Now[i][5] =
                                        FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                                            FormulaData.ShiQiOur_Change(lvlvlv, sklevellll).ToString(), false);
                                }
                            }

                            // Runs whatever the supply checks did. Column 4's strength below
                            // column 7's from month 2 on gives code 1 and the death rolls.
                            // Example: 100×40 = 4000 against 90×50 = 4500 qualifies.
                            if (int.Parse(Mainload.WarEvent_Now[i][4]) * int.Parse(Mainload.WarEvent_Now[i][5]) <
                                int.Parse(Mainload.WarEvent_Now[i][7]) * int.Parse(Mainload.WarEvent_Now[i][8]) &&
                                int.Parse(Mainload.WarEvent_Now[i][10]) >= 2)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|1|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|1|null|0|0";
                                }
                                // When GetRanom(100) is at most 20 and flag 13 is not "1", the
                                // leader is at risk. The first Horse_Have entry whose field 6
                                // holds the leader's id decides the outcome through
                                // WarLiveForHorse. With no such horse, the leader dies.
                                if (TrueRandom.GetRanom(100) <= 20 && zidongfanjiffff==false && Mainload.WarEvent_Now[i][13] != "1")
                                {
                                    bool yitexinghhh = false;
                                    for (int i2 = 0; i2 < Mainload.Horse_Have.Count; i2++)
                                    {
                                        if (Mainload.Horse_Have[i2][6] == Mainload.Member_now[JsonIndexpppp][0])
                                        {
                                            yitexinghhh = FormulaData.WarLiveForHorse(i2);
                                            break;
                                        }
                                    }
                                    if (yitexinghhh==false)
                                    {
                                        // JsonIndexpppp is a valid index here, because this branch
                                        // is reached only with zidongfanjiffff false. The death is
                                        // passed with reason "3" and is followed by a code 3
                                        // entry.
                                        FormulaData.Member_now_Dead(JsonIndexpppp, "3", 0, "null");
                                        if (Event == "null")
                                        {
                                            Event = Mainload.WarEvent_Now[i][3] + "|3|null|0|0";
                                        }
                                        else
                                        {
                                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|3|null|0|0";
                                        }
                                    }
                                }

                                // One extra member from column 11 is drawn at random. If
                                // CongjunMemberDead returns true for that id, the list is rebuilt
                                // without it, and the member's Member_now index goes to
                                // Member_now_Dead.
                                if (Mainload.WarEvent_Now[i][11] != "null" && Mainload.WarEvent_Now[i][13] != "1")
                                {
                                    string[] changeS = Mainload.WarEvent_Now[i][11].Split('|');
                                    string DeadOut =
                                        changeS[TrueRandom.GetRanom(changeS.Length)];
                                    if (FormulaData.CongjunMemberDead(DeadOut))
                                    {
                                        string newchujungmodel = "null";
                                        // The rebuild drops every entry equal to DeadOut and keeps
                                        // the rest in order. Example: "a|b|c" losing "b" gives
                                        // "a|c", and "b" alone gives "null", which the later "!=
                                        // null" tests skip.
                                        for (int i24 = 0; i24 < changeS.Length; i24++)
                                        {
                                            if (changeS[i24] != DeadOut)
                                            {
                                                if (newchujungmodel == "null")
                                                {
                                                    newchujungmodel = changeS[i24];
                                                }
                                                else
                                                {
                                                    newchujungmodel = newchujungmodel + "|" +
                                                                      changeS[i24];
                                                }
                                            }
                                        }
                                        Mainload.WarEvent_Now[i][11] = newchujungmodel;
                                        FormulaData.Member_now_Dead(FormulaData.Get_Memberindex(-1, 0, DeadOut), "3", 0, "null");
                                    }
                                }
                            }

                            // Checked independently of the weaker-side check. Column 5 under 30
                            // gives code 6 and another extra-member death roll, so one month can
                            // cost up to two extra members.
                            if (int.Parse(Mainload.WarEvent_Now[i][5]) < 30)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|6|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|6|null|0|0";
                                }
                                
                                if (Mainload.WarEvent_Now[i][11] != "null" && Mainload.WarEvent_Now[i][13] != "1")
                                {
                                    string[] changeS = Mainload.WarEvent_Now[i][11].Split('|');
                                    string DeadOut =
                                        changeS[TrueRandom.GetRanom(changeS.Length)];
                                    if (FormulaData.CongjunMemberDead(DeadOut))
                                    {
                                        string newchujungmodel = "null";
                                        for (int i24 = 0; i24 < changeS.Length; i24++)
                                        {
                                            if (changeS[i24] != DeadOut)
                                            {
                                                if (newchujungmodel == "null")
                                                {
                                                    newchujungmodel = changeS[i24];
                                                }
                                                else
                                                {
                                                    newchujungmodel = newchujungmodel + "|" +
                                                                      changeS[i24];
                                                }
                                            }
                                        }
                                        Mainload.WarEvent_Now[i][11] = newchujungmodel;
                                        FormulaData.Member_now_Dead(FormulaData.Get_Memberindex(-1, 0, DeadOut), "3", 0, "null");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // At least one side has reached 0. Column 7 empty with column 4 remaining
                        // is a victory: NuliNumGet_WarWin gets column 7's loss from this month,
                        // and its result becomes the last field of code 5.
                        if (int.Parse(Mainload.WarEvent_Now[i][7]) <= 0 && int.Parse(Mainload.WarEvent_Now[i][4]) > 0)
                        {
                            int entYEntP = FormulaData.NuliNumGet_WarWin(killP1);
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|5|null|0|" + entYEntP;
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|5|null|0|" + entYEntP;
                            }

                            Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5], TrueRandom.GetRanom(40).ToString(),false);

                            //给技能使用者道具
                            int iyiyAModel = 0;
                            if (Mainload.WarEvent_Now[i][3].Split('|')[1] == "-1")
                            {
                                iyiyAModel = 1;
                            }
                            List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                                Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                            if (givegivegive[0] >= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                            }
                            
                            FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                            //追加战斗员
                            if (Mainload.WarEvent_Now[i][11] != "null")
                            {
                                string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                                foreach (string change in changelist)
                                {
                                    List<int> givechange = FormulaData.CongJunMemberLiGong(-1, change, 
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                                    if (givechange[0] >= 0)
                                    {
                                        if (Event == "null")
                                        {
                                            Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givechange[0] + "|" + givechange[1].ToString();
                                        }
                                        else
                                        {
                                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givechange[0] + "|" + givechange[1].ToString();
                                        }
                                    }
                                }
                            }
                            
                            // Column 8 is zeroed to match column 7's empty headcount.
                            Mainload.WarEvent_Now[i][8] = "0";
                        }
                        else if (int.Parse(Mainload.WarEvent_Now[i][4]) <= 0 &&
                                 int.Parse(Mainload.WarEvent_Now[i][7]) > 0)
                        {
                            // Column 4 wiped out while column 7 remains gives code 2. Column 5 is
                            // reset to 0 and column 8 rises by GetRanom(40).
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|2|null|0|0";
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|2|null|0|0";
                            }
                            Mainload.WarEvent_Now[i][5] = "0";
                            Mainload.WarEvent_Now[i][8] = (int.Parse(Mainload.WarEvent_Now[i][8]) + TrueRandom.GetRanom(40)).ToString();
                        }
                        else if (int.Parse(Mainload.WarEvent_Now[i][4]) <= 0 &&
                                 int.Parse(Mainload.WarEvent_Now[i][7]) <= 0)
                        {
                            // Both sides at 0 give code 10, and both values are zeroed.
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|10|null|0|0";
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|10|null|0|0";
                            }
                            Mainload.WarEvent_Now[i][5] = "0";
                            Mainload.WarEvent_Now[i][8] = "0";
                        }
                    }
                }
            }
            else
            {
                // Rows whose column 0 is not "-1" feed the default stats 40 and 40 to
                // ShiQiOur_Change unless a leader is found. yijingcunzailaaa becomes true only for
                // a leader found in Member_now.
                lvlvlv = 40;
                sklevellll = 40;
                bool yijingcunzailaaa = false;
                if (Mainload.WarEvent_Now[i][1] != "null")
                {
                    // Owner "-1" searches Member_now, reading fields 8 and 27. An owner index of 0
                    // or more searches Member_other[owner] instead, reading fields 5 and 22.
                    if (Mainload.WarEvent_Now[i][1].Split('|')[0] == "-1")
                    {
                        for (int k = 0; k < Mainload.Member_now.Count; k++)
                        {
                            if (Mainload.Member_now[k][0] == Mainload.WarEvent_Now[i][1].Split('|')[1])
                            {
                                yijingcunzailaaa = true;
                                JsonIndexpppp = k;
                                zidongfanjiffff = false;
                                lvlvlv = float.Parse(Mainload.Member_now[k][8]);
                                sklevellll = int.Parse(Mainload.Member_now[k][27]);
                                break;
                            }
                        }
                    }
                    else if (int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]) >= 0)
                    {
                        // a is fixed from column 1's owner part, and only k advances.
                        for (int a = int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]), k = 0;
                             k < Mainload.Member_other[a].Count;
                             k++)
                        {
                            if (Mainload.Member_other[a][k][0] == Mainload.WarEvent_Now[i][1].Split('|')[1])
                            {
                                JsonIndexpppp = k;
                                zidongfanjiffff = false;
                                lvlvlv = float.Parse(Mainload.Member_other[a][k][5]);
                                sklevellll = int.Parse(Mainload.Member_other[a][k][22]);
                                break;
                            }
                        }
                    }

                    // If no leader matched, which includes any negative owner other than "-1",
                    // column 1 becomes "null". Later months then skip both the lookup and the
                    // leader reward call.
                    if (zidongfanjiffff)
                    {
                        Mainload.WarEvent_Now[i][1] = "null";
                    }
                }

                // Column 5 is adjusted every month before the outcome checks. It drops by 5 +
                // GetRanom(5) when any supply part is 0, and otherwise moves by ShiQiOur_Change of
                // the leader's stats or the 40/40 defaults.
                if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]) <= 0 ||
                    int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]) <= 0 ||
                    int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]) <= 0)
                {
                    Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5], (-TrueRandom.GetRanom(5) - 5).ToString(), false);
                }
                else
                {
                    Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                        FormulaData.ShiQiOur_Change(lvlvlv, sklevellll).ToString(), false);
                }

                // Both sides are still alive, and a column 0 of the form "-4@city@sub@…" selects
                // the siege handling.
                if (int.Parse(Mainload.WarEvent_Now[i][4]) > 0 && int.Parse(Mainload.WarEvent_Now[i][7]) > 0)
                {
                    // With four or more "@" parts, code 17 is emitted at once and column 7's
                    // headcount is added to the target slot: row 0 field 0 for sub −1, otherwise
                    // row sub + 1 field 5. No reward calls run on this path.
                    if (Mainload.WarEvent_Now[i][0].Split('@')[0] == "-4" &&
                        Mainload.WarEvent_Now[i][0].Split('@').Length >= 4)//是攻城事件
                    {
                        if (Event == "null")
                        {
                            Event = Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                        }
                        else
                        {
                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                        }

                        // The target city and sub are read from column 0, not from column 3. askd3
                        // is column 7's headcount after this month's losses and any reinforcement.
                        int askd1 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[1]);
                        int askd2 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[2]);
                        int askd3 = int.Parse(Mainload.WarEvent_Now[i][7]);
                        if (askd2 == -1)
                        {
                            Mainload.CityData_now[askd1][0][0] =
                                Mainload.CityData_now[askd1][0][0].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[askd1][0][0].Split('|')[1]) + askd3).ToString() +
                                "|" + Mainload.CityData_now[askd1][0][0].Split('|')[2] + "|" +
                                Mainload.CityData_now[askd1][0][0].Split('|')[3];
                        }
                        else
                        {
                            Mainload.CityData_now[askd1][askd2 + 1][5] =
                                Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[1]) + askd3).ToString() +
                                "|" + Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[2] + "|" +
                                Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[3];
                        }
                    }
                    else if (Mainload.WarEvent_Now[i][0].Split('@')[0] == "-4" &&
                        int.Parse(Mainload.WarEvent_Now[i][4]) * int.Parse(Mainload.WarEvent_Now[i][5]) >
                        int.Parse(Mainload.WarEvent_Now[i][7]) * int.Parse(Mainload.WarEvent_Now[i][8]) &&
                        int.Parse(Mainload.WarEvent_Now[i][10]) >= 3)//是攻城事件
                    {
                        // A shorter "-4" form, which still needs at least three "@" parts for the
                        // indexing, requires column 4 to be stronger from month 3 on. It gets the
                        // same code 17 and transfer, plus the column 5 rise and the rewards.
                        if (Event == "null")
                        {
                            Event = Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                        }
                        else
                        {
                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                        }

                        int askd1 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[1]);
                        int askd2 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[2]);
                        int askd3 = int.Parse(Mainload.WarEvent_Now[i][7]);
                        if (askd2 == -1)
                        {
                            Mainload.CityData_now[askd1][0][0] =
                                Mainload.CityData_now[askd1][0][0].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[askd1][0][0].Split('|')[1]) + askd3).ToString() +
                                "|" + Mainload.CityData_now[askd1][0][0].Split('|')[2] + "|" +
                                Mainload.CityData_now[askd1][0][0].Split('|')[3];
                        }
                        else
                        {
                            Mainload.CityData_now[askd1][askd2 + 1][5] =
                                Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[0] + "|" +
                                (int.Parse(Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[1]) + askd3).ToString() +
                                "|" + Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[2] + "|" +
                                Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[3];
                        }
                        
                        // The winner's rise and the reward sequence match those of the column-0
                        // "-1" victories.
                        Mainload.WarEvent_Now[i][5] =
                            FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5], TrueRandom.GetRanom(40).ToString(),false);

                        //给技能使用者道具
                        int iyiyAModel = 0;
                        if (Mainload.WarEvent_Now[i][3].Split('|')[1] == "-1")
                        {
                            iyiyAModel = 1;
                        }
                        if (Mainload.WarEvent_Now[i][1] != "null")
                        {
                            List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                                Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                            if (givegivegive[0] >= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                            }
                        }
                        
                        FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                        //追加战斗员
                        if (Mainload.WarEvent_Now[i][11] != "null")
                        {
                            string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                            foreach (string change in changelist)
                            {
                                List<int> givegivegive = FormulaData.CongJunMemberLiGong(-1, change, 
                                    int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                    int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                                if (givegivegive[0] >= 0)
                                {
                                    if (Event == "null")
                                    {
                                        Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                givegivegive[0] + "|" + givegivegive[1].ToString();
                                    }
                                    else
                                    {
                                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                givegivegive[0] + "|" + givegivegive[1].ToString();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Supply exhaustion is reported as code 8 only when the leader is in
                        // Member_now or field 6 of the first Guan_JingCheng record starts with
                        // "-1". Otherwise the row stays silent about it.
                        if (int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[0]) <= 0 ||
                            int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[1]) <= 0 ||
                            int.Parse(Mainload.WarEvent_Now[i][9].Split('|')[2]) <= 0)
                        {
                            if (yijingcunzailaaa || Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|8|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|8|null|0|0";
                                }
                            }
                        }

                        // Column 4 weaker from month 2 on gives code 9 under the same reporting
                        // gate. The extra-member death roll below runs whether or not that gate
                        // passed.
                        if (int.Parse(Mainload.WarEvent_Now[i][4]) * int.Parse(Mainload.WarEvent_Now[i][5]) <
                            int.Parse(Mainload.WarEvent_Now[i][7]) * int.Parse(Mainload.WarEvent_Now[i][8]) &&
                            int.Parse(Mainload.WarEvent_Now[i][10]) >= 2)
                        {
                            if (yijingcunzailaaa || Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1")
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|9|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|9|null|0|0";
                                }
                            }
                            if (Mainload.WarEvent_Now[i][11] != "null" && Mainload.WarEvent_Now[i][13] != "1")
                            {
                                string[] changeS = Mainload.WarEvent_Now[i][11].Split('|');
                                string DeadOut =
                                    changeS[TrueRandom.GetRanom(changeS.Length)];
                                if (FormulaData.CongjunMemberDead(DeadOut))
                                {
                                    string newchujungmodel = "null";
                                    for (int i24 = 0; i24 < changeS.Length; i24++)
                                    {
                                        if (changeS[i24] != DeadOut)
                                        {
                                            if (newchujungmodel == "null")
                                            {
                                                newchujungmodel = changeS[i24];
                                            }
                                            else
                                            {
                                                newchujungmodel = newchujungmodel + "|" +
                                                                  changeS[i24];
                                            }
                                        }
                                    }
                                    Mainload.WarEvent_Now[i][11] = newchujungmodel;
                                    FormulaData.Member_now_Dead(FormulaData.Get_Memberindex(-1, 0, DeadOut), "3", 0, "null");
                                }
                            }
                        }
                        else if (int.Parse(Mainload.WarEvent_Now[i][4]) >
                                 int.Parse(Mainload.WarEvent_Now[i][7]) * 6 &&
                                 TrueRandom.GetRanom(100) > int.Parse(Mainload.WarEvent_Now[i][8]) &&
                                 int.Parse(Mainload.WarEvent_Now[i][10]) >= 6&&int.Parse(Mainload.WarEvent_Now[i][7])>0 && Mainload.WarEvent_Now[i][13] != "2")
                        {
                            // Third path: column 4 above six times column 7, a roll above column
                            // 8, month 6 or later, and flag 13 not "2". A "-4" row transfers
                            // column 7's men with code 17, and any other row gets code 11. Both
                            // then raise column 5 and hand out rewards.
                            if (Mainload.WarEvent_Now[i][0].Split('@')[0] == "-4")//是攻城事件
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|17|null|0|0";
                                }

                                int askd1 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[1]);
                                int askd2 = int.Parse(Mainload.WarEvent_Now[i][0].Split('@')[2]);
                                int askd3 = int.Parse(Mainload.WarEvent_Now[i][7]);
                                if (askd2 == -1)
                                {
                                    Mainload.CityData_now[askd1][0][0] =
                                        Mainload.CityData_now[askd1][0][0].Split('|')[0] + "|" +
                                        (int.Parse(Mainload.CityData_now[askd1][0][0].Split('|')[1]) + askd3).ToString() +
                                        "|" + Mainload.CityData_now[askd1][0][0].Split('|')[2] + "|" +
                                        Mainload.CityData_now[askd1][0][0].Split('|')[3];
                                }
                                else
                                {
                                    Mainload.CityData_now[askd1][askd2 + 1][5] =
                                        Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[0] + "|" +
                                        (int.Parse(Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[1]) + askd3).ToString() +
                                        "|" + Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[2] + "|" +
                                        Mainload.CityData_now[askd1][askd2 + 1][5].Split('|')[3];
                                }
                            }
                            else
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|11|null|0|0";
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|11|null|0|0";
                                }
                            }

                            Mainload.WarEvent_Now[i][5] =
                                FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5],
                            TrueRandom.GetRanom(40).ToString(), false);

                            //给技能使用者道具
                            int iyiyAModel = 0;
                            if (Mainload.WarEvent_Now[i][3].Split('|')[1] == "-1")
                            {
                                iyiyAModel = 1;
                            }
                            if (Mainload.WarEvent_Now[i][1] != "null")
                            {
                                List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                                    Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                    int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                                if (givegivegive[0] >= 0)
                                {
                                    if (Event == "null")
                                    {
                                        Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                                givegivegive[0] + "|" + givegivegive[1].ToString();
                                    }
                                    else
                                    {
                                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                                givegivegive[0] + "|" + givegivegive[1].ToString();
                                    }
                                }
                            }
                            
                            FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                            //追加战斗员
                            if (Mainload.WarEvent_Now[i][11] != "null")
                            {
                                string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                                foreach (string change in changelist)
                                {
                                    List<int> givegivegive = FormulaData.CongJunMemberLiGong(-1, change, 
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                        int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                                    if (givegivegive[0] >= 0)
                                    {
                                        if (Event == "null")
                                        {
                                            Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givegivegive[0] + "|" + givegivegive[1].ToString();
                                        }
                                        else
                                        {
                                            Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                                    givegivegive[0] + "|" + givegivegive[1].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (int.Parse(Mainload.WarEvent_Now[i][7]) <= 0 && int.Parse(Mainload.WarEvent_Now[i][4]) > 0)
                {
                    // Column 7 emptied gives code 12 with the NuliNumGet_WarWin count from killP1.
                    // The usual rise and rewards follow, and column 8 is zeroed last.
                    int entYEntP = FormulaData.NuliNumGet_WarWin(killP1);
                    if (Event == "null")
                    {
                        Event = Mainload.WarEvent_Now[i][3] + "|12|null|0|0"+entYEntP.ToString();
                    }
                    else
                    {
                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|12|null|0|"+entYEntP.ToString();
                    }

                    Mainload.WarEvent_Now[i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.WarEvent_Now[i][5], TrueRandom.GetRanom(40).ToString(),false);

                    //给技能使用者道具
                    int iyiyAModel = 0;
                    if (Mainload.WarEvent_Now[i][3].Split('|')[1] == "-1")
                    {
                        iyiyAModel = 1;
                    }
                    if (Mainload.WarEvent_Now[i][1] != "null")
                    {
                        List<int> givegivegive = FormulaData.CongJunMemberLiGong(int.Parse(Mainload.WarEvent_Now[i][1].Split('|')[0]),
                            Mainload.WarEvent_Now[i][1].Split('|')[1], int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                            int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]),1);
                        if (givegivegive[0] >= 0)
                        {
                            if (Event == "null")
                            {
                                Event = Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                        givegivegive[0] + "|" + givegivegive[1].ToString();
                            }
                            else
                            {
                                Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + Mainload.WarEvent_Now[i][1].Split('|')[1] + "|" +
                                        givegivegive[0] + "|" + givegivegive[1].ToString();
                            }
                        }
                    }
                    
                    FormulaData.ShijiaOtherGetWuGuan(iyiyAModel);
                    //追加战斗员
                    if (Mainload.WarEvent_Now[i][11] != "null")
                    {
                        string[] changelist = Mainload.WarEvent_Now[i][11].Split('|');
                        foreach (string change in changelist)
                        {
                            List<int> givegivegive = FormulaData.CongJunMemberLiGong(-1, change, 
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[0]),
                                int.Parse(Mainload.WarEvent_Now[i][3].Split('|')[1]), 0);
                            if (givegivegive[0] >= 0)
                            {
                                if (Event == "null")
                                {
                                    Event = Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                                else
                                {
                                    Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|7|" + change + "|" +
                                            givegivegive[0] + "|" + givegivegive[1].ToString();
                                }
                            }
                        }
                    }
                    
                    Mainload.WarEvent_Now[i][8] = "0";
                }
                else if (int.Parse(Mainload.WarEvent_Now[i][4]) <= 0 &&
                         int.Parse(Mainload.WarEvent_Now[i][7]) > 0)
                {
                    // Column 4 emptied gives code 13. Column 5 is zeroed and column 8 rises by
                    // GetRanom(40).
                    if (Event == "null")
                    {
                        Event = Mainload.WarEvent_Now[i][3] + "|13|null|0|0";
                    }
                    else
                    {
                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|13|null|0|0";
                    }
                    Mainload.WarEvent_Now[i][5] = "0";
                    Mainload.WarEvent_Now[i][8] = (int.Parse(Mainload.WarEvent_Now[i][8]) + TrueRandom.GetRanom(40))
                        .ToString();
                }
                else if (int.Parse(Mainload.WarEvent_Now[i][4]) <= 0 &&
                         int.Parse(Mainload.WarEvent_Now[i][7]) <= 0)
                {
                    // Both sides emptied give code 14, with both values zeroed.
                    if (Event == "null")
                    {
                        Event = Mainload.WarEvent_Now[i][3] + "|14|null|0|0";
                    }
                    else
                    {
                        Event = Event + "~" + Mainload.WarEvent_Now[i][3] + "|14|null|0|0";
                    }
                    Mainload.WarEvent_Now[i][5] = "0";
                    Mainload.WarEvent_Now[i][8] = "0";
                }
            }

            // Every path ends by clamping columns 5 and 8 into 0..100. Additions such as column 8
            // plus GetRanom(40) therefore never carry an out-of-range value into next month.
            if (int.Parse(Mainload.WarEvent_Now[i][5]) < 0)
            {
                Mainload.WarEvent_Now[i][5] = "0";
            }
            else if (int.Parse(Mainload.WarEvent_Now[i][5]) > 100)
            {
                Mainload.WarEvent_Now[i][5] = "100";
            }
            if (int.Parse(Mainload.WarEvent_Now[i][8]) < 0)
            {
                Mainload.WarEvent_Now[i][8] = "0";
            }
            else if (int.Parse(Mainload.WarEvent_Now[i][8]) > 100)
            {
                Mainload.WarEvent_Now[i][8] = "100";
            }
        }
        // All rows' entries leave as one Event_now item of kind "10". Nothing is added in a month
        // where no row produced an entry.
        if (Event != "null")
        {
            Mainload.Event_now.Add(new List<string>()
            {
                "10",
                Event
            });
        }
        
        //主动发动进攻
        if (Mainload.WarEvent_Now.Count <= 0 && FormulaData.KingJunToWar() && int.Parse(Mainload.FamilyData[2])>=4 && Mainload.CityID_CanAttack.Count>0)
        {
            // A new attack starts only when no war row exists, KingJunToWar allows it,
            // FamilyData[2] is at least 4, and some city is attackable. The city is drawn
            // uniformly from CityID_CanAttack.
            int imndeokj = Mainload.CityID_CanAttack[TrueRandom.GetRanom(Mainload.CityID_CanAttack.Count)];
            // Collects the sub indices (row i gives i − 1) whose slot flag is not "-1". Example:
            // rows 1..3 flagged "2", "-1" and "0" give [0, 2].
            List<int> xinxinten=new List<int>();
            for (int i = 1; i < Mainload.CityData_now[imndeokj].Count; i++)
            {
                if (Mainload.CityData_now[imndeokj][i][5].Split('|')[0]!="-1")
                {
                    xinxinten.Add(i-1);
                }
            }

            // One of those sub slots is targeted at random. With none available, the city-level
            // record (−1) is targeted, matching the "city|sub" convention of war keys.
            if (xinxinten.Count > 0)
            {
                int imixd = xinxinten[TrueRandom.GetRanom(xinxinten.Count)];
                FormulaData.ToWarCityXian_King(imndeokj,imixd);
            }
            else
            {
                FormulaData.ToWarCityXian_King(imndeokj,-1);
            }
        }
    }
}
