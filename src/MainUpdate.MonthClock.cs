using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Countdown before the in-game time changes; starts at 240.
    /// </summary>
    private int TimeChangeCD = 240;
    /// <summary>
    /// Step applied to the countdown each update.
    /// </summary>
    private int TimeChangeCDAdd = 1;
    /// <summary>
    /// Frames since the month last changed (-1 before the first change).
    /// </summary>
    private int MonthFrame = -1;

    void Start()
    {
        // The countdown goes on from the loaded game's day (Time_now[2], 8 frames each).
        TimeChangeCD = 240 - (Mainload.Time_now[2] - 1) * 8;
    }

    void Update()
    {
        // Time runs only while playing and no panel or pause menu is open.
        if (Mainload.PlayTimeRun[0] == 1 && !Mainload.isShowPanel && !Mainload.isGamePausePanelOpen)
        {
            // A member action settles its day at once ("强制结算今天", FormuAct): the countdown
            // drops to the start of the next of the month's 30 days (8 frames each).
            if (Mainload.isTimeGoDay)
            {
                Mainload.isTimeGoDay = false;
                TimeChangeCD = (TimeChangeCD - 1) / 8 * 8;
            }
            TimeChangeCD -= TimeChangeCDAdd;
            if (TimeChangeCD <= 0)
            {
                TimeChangeCD = 240;
                // 12 months a year; month 1 of a new year is the year change.
                Mainload.Time_now[1]++;
                if (Mainload.Time_now[1] > 12)
                {
                    Mainload.Time_now[1] = 1;
                    Mainload.Time_now[0]++;
                }
                bool isYearChange = Mainload.Time_now[1] == 1;
                KeJu_TimeUpdate();
                JieDai_TimeUpdate();

                FormulaData.Update_GetMoneyMonth(-1, 0);
                CityCoins_MonthUpdate();
                UpdateKingCityData();
                Fengdi_Dixing_Update();
                WarEventUpdate();
                // At the year change the clans' yearly pass (level, demotions) takes the place of
                // their monthly pass, and the yearly updates run.
                if (isYearChange)
                {
                    updateShijiaNow();
                    King_DownShijia();
                    ShengWang_Update();
                    StartCoroutine("MemberCi_Update");
                    StartCoroutine("UpdateDoctor");
                    StartCoroutine("UpdateHorse");
                }
                else
                {
                    updateShijiaNowMonth();
                }
                // The capital's posts rotate by month, and so do the 12 cities' county posts.
                GuanZhiZY_AutoBu();
                GuanZhiJun_AutoBu(Mainload.Time_now[1] - 1);
                StartCoroutine("Update_Member_Now", isYearChange);
                StartCoroutine("Update_Member_king", isYearChange);
                StartCoroutine("MemberHanMen_Update", isYearChange);
                StartCoroutine("UpdateWangG", isYearChange);
                StartCoroutine("XiQuHave_Update");
                MonthFrame = 0;
            }
            // The date's day (Time_now[2], 1–30) follows the countdown.
            Mainload.Time_now[2] = 1 + (240 - TimeChangeCD) / 8;
            // One run of a coroutine that ends stops every other of its name (StopCoroutine by
            // name), so the month's per-city and per-clan runs start one after another, spread
            // over the month: a city at a time, and the clans three at a time on their three lanes.
            if (MonthFrame >= 0)
            {
                int cityGap = 240 / System.Math.Max(1, Mainload.CityData_now.Count);
                if (MonthFrame % cityGap == 0 && MonthFrame / cityGap < Mainload.CityData_now.Count)
                {
                    StartCoroutine("CityDataUpDate", MonthFrame / cityGap);
                }
                int clanGap = 240 / System.Math.Max(1, (Mainload.ShiJia_Now.Count + 2) / 3);
                // A clan with no members left has only its wives updated.
                for (int i = MonthFrame / clanGap * 3; MonthFrame % clanGap == 0 && i < System.Math.Min(Mainload.ShiJia_Now.Count, MonthFrame / clanGap * 3 + 3); i++)
                {
                    if (Mainload.Member_other[i].Count > 0)
                    {
                        StartCoroutine("MemberOther_Update" + "BCD"[i % 3], i);
                    }
                    else
                    {
                        StartCoroutine("MemberOtherQu_UpdateA", i);
                    }
                }
                MonthFrame++;
            }
        }
    }

    /// <summary>
    /// Each city's month of the clan's shop income (row 0 field 18, FormulaData.CityShopLiRunUpdate)
    /// and rent (21, H_MinJuPanelD) is added to what waits there to be collected (19 and 22: a
    /// shop's or a house's collect button, BuidCoinsBT, takes its share, a steward's duty the rest).
    /// </summary>
    void CityCoins_MonthUpdate()
    {
        foreach (List<List<string>> City in Mainload.CityData_now)
        {
            City[0][19] = (int.Parse(City[0][19]) + int.Parse(City[0][18])).ToString();
            City[0][22] = (int.Parse(City[0][22]) + int.Parse(City[0][21])).ToString();
        }
    }

    /// <summary>
    /// A loan (JieDai_now: shop id, family, amount, interest, "year|month|day" to repay by, "0" or
    /// "1" once put off) whose month has come is put to the player (Event_5_Panel, kind "5", the
    /// shop id in its data), as the shop tells it due (ShopPanelP), each month until it is repaid
    /// or put off.
    /// </summary>
    void JieDai_TimeUpdate()
    {
        foreach (List<string> JieDai in Mainload.JieDai_now)
        {
            string[] Time = JieDai[4].Split('|');
            bool isDue = Mainload.Time_now[0] > int.Parse(Time[0]) || Mainload.Time_now[0] == int.Parse(Time[0]) && Mainload.Time_now[1] >= int.Parse(Time[1]);
            if (isDue && JieDai[5] == "0")
            {
                Mainload.Event_now.Add(new List<string> { "5", JieDai[0] });
            }
        }
    }
}
