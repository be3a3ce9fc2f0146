/*
 * Randomly triggers repairs of the building this object sits under, through the PerBuildScene on
 * its grandparent. On Start it stamps the city's field 24 with the current time if it is still
 * "0|0", then rolls once with a chance that grows with the months since that stamp. While not in
 * build edit or build mode, a per-tick counter climbs to a threshold, then resets and rolls for a
 * treasury-paid repair, a repair funded by first adding its cost to the treasury, or, with fast
 * repair on, another treasury-paid repair.
 */
using UnityEngine;

public class BuildAutoFix : MonoBehaviour
{
    void Start()
    {
        initData();
        SwitchSceneFix();
    }

    void FixedUpdate()
    {
        InSceneFix();
    }

    void initData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        FixCD_Now = TrueRandom.GetRanom(FixCD_max);//初始化两个修正数值，以免同步

        if (Mainload.CityData_now[CityID][0][24] == "0|0")
        {
            Mainload.CityData_now[CityID][0][24] = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
        }
    }

    void SwitchSceneFix()//进城修正，触发时间临时修正
    {
        //时间修正
        var TimeLast_Year = int.Parse(Mainload.CityData_now[CityID][0][24].Split('|')[0]);
        var TimeLast_Month = int.Parse(Mainload.CityData_now[CityID][0][24].Split('|')[1]);
        // Months since field 24: from "5|3" to year 6 month 1 is 12 - 2 = 10, so the repair fires
        // when GetRanom(200) returns below 10.
        var TimeNum = (Mainload.Time_now[0] - TimeLast_Year) * 12 + (Mainload.Time_now[1] - TimeLast_Month);
        if (TrueRandom.GetRanom(200) < TimeNum)
        {
            FixBuild();
        }
    }

    void InSceneFix()//城内修正
    {
        if (!Mainload.isBuildEdit && !Mainload.isBuildMode)
        {
            // The threshold is FixCD_max when FixBuildState_Fast is 0 and 5 when it is 1; counting
            // from 0, a roll then happens every 7201 ticks or every 6 ticks.
            if (FixCD_Now < FixCD_max - Mainload.FixBuildState_Fast * (FixCD_max - 5))
            {
                FixCD_Now = FixCD_Now + 1;
            }
            else
            {
                FixCD_Now = 0;

                if (TrueRandom.GetRanom(100) < 2)//国库修建
                {
                    FixBuild();
                }
                else
                {
                    if (TrueRandom.GetRanom(100) < Mainload.PerData[8] * 0.3f)//个人财富
                    {
                        FixBuildB();
                    }
                    else
                    {
                        if (Mainload.FixBuildState_Fast == 1 && !Mainload.isNoCoinsForFastFixBuild)//设置了急修全城建筑
                        {
                            FixBuild();
                        }
                    }
                }
            }
        }
    }

    void FixBuild()
    {
        // Repairs only when the first '|' part of city field 0 is "-1" and treasury field 9 covers
        // FixBuildCost for this building's class. A shortfall sets isNoCoinsForFastFixBuild, which
        // stops the fast-repair branch in InSceneFix.
        if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1" && int.Parse(Mainload.CityData_now[CityID][0][9]) >= FormulaData.FixBuildCost(int.Parse(transform.parent.parent.GetComponent<PerBuildScene>().buildClassID)))
        {
            transform.parent.parent.GetComponent<PerBuildScene>().FixBuild(true);
        }
        else
        {
            //如果国库没钱了
            if (int.Parse(Mainload.CityData_now[CityID][0][9]) < FormulaData.FixBuildCost(int.Parse(transform.parent.parent.GetComponent<PerBuildScene>().buildClassID)))
            {
                Mainload.isNoCoinsForFastFixBuild = true;
            }
        }
    }
    
    void FixBuildB()//修建
    {
        if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")
        {
            // Unlike FixBuild, this path needs no treasury balance: the repair cost is added to
            // field 9 before FixBuild(true) runs.
            Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) + FormulaData.FixBuildCost(int.Parse(transform.parent.parent.GetComponent<PerBuildScene>().buildClassID))).ToString();
            transform.parent.parent.GetComponent<PerBuildScene>().FixBuild(true);
        }
    }

    int CityID;
    int FixCD_max = 7200;
    int FixCD_Now;
}
