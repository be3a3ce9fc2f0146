/*
 * Drives a coin-collection button for one building, either a shop (ShowID 0, rows of
 * Mainload.BuildInto_s) or a residence (ShowID 1, rows of Mainload.BuildInto_c). The building row
 * is the sibling index of this object's great-grandparent, and CityID, read from the second '|'
 * field of Mainload.SceneID, picks the city row in Mainload.CityData_now. Each FixedUpdate hides
 * the button during edit, build or ShiFei mode; otherwise it reruns the per-type update whenever
 * the current "year|month" changes or the city's stamp field (20 for shops, 23 for residences)
 * changes. Those updates accrue shop income or clamp the rent stamp and toggle the button, and a
 * click on it runs GetCoinsBT to pay out and clear the amount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuidCoinsBT : MonoBehaviour
{
    void Awake()
    {
        _Transform = transform;
        _BT = _Transform.Find("BT").gameObject;
    }
    void Start()
    {
        _Transform.Find("BT").GetComponent<Button>().onClick.AddListener(GetCoinsBT);
        initData();
    }

    void FixedUpdate()
    {
        UpdateShow();
    }

    void initData()
    {
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Starting both caches at "0|0" makes the first tick outside the edit modes differ from
        // the current time, so the data is updated at once unless the time itself is "0|0".
        TimeLast_GetCoins = "0|0";
        TimeLast_GetCoinsAuto = "0|0";
    }

    void UpdateShow()
    {
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            if (_BT.activeSelf)
            {
                _BT.SetActive(false);
                // Set only when the button was visible, so leaving the mode later re-checks
                // whether to show it.
                isHaveCoins = true;
            }
        }
        else
        {
            if (ShowID == 0)//商铺
            {
                if (TimeLast_GetCoins != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
                {
                    TimeLast_GetCoins = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                    //更新数据
                    UpadateDataShowA();
                }
                else
                {
                    // Checked only when the month has not changed, so a change to the city stamp
                    // within the same month still refreshes the data.
                    if (TimeLast_GetCoinsAuto != Mainload.CityData_now[CityID][0][20])
                    {
                        TimeLast_GetCoinsAuto = Mainload.CityData_now[CityID][0][20];
                        //更新数据
                        UpadateDataShowA();
                    }
                }

                if (isHaveCoins)
                {
                    isHaveCoins = false;

                    // Re-shows the button from field 9 alone; the fuller test in UpadateDataShowA
                    // runs on the next time or stamp change.
                    if (int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9]) > 0)
                    {
                        _BT.SetActive(true);
                    }
                    else
                    {
                        _BT.SetActive(false);
                    }
                }
            }
            else if (ShowID == 1)//民居
            {
                if (TimeLast_GetCoins != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
                {
                    TimeLast_GetCoins = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                    //更新数据
                    UpadateDataShowB();
                }
                else
                {
                    if (TimeLast_GetCoinsAuto != Mainload.CityData_now[CityID][0][23])
                    {
                        TimeLast_GetCoinsAuto = Mainload.CityData_now[CityID][0][23];
                        //更新数据
                        UpadateDataShowB();
                    }
                }
                if (isHaveCoins)
                {
                    isHaveCoins = false;

                    // Shows the button while the rent stamp in field 8 is not the current month.
                    if (Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][8] != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
                    {
                        _BT.SetActive(true);
                    }
                    else
                    {
                        _BT.SetActive(false);
                    }
                }
            }
        }
    }

    void UpadateDataShowA()
    {
        // Only rows whose field 6 is "-1" accrue income; the other rows just have their stamp
        // moved to now.
        if (Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][6] == "-1")//判定是否为玩家控制
        {
            //如果时间后移，则更新时间，督运进度清零
            if (int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10].Split('|')[0]) * 12 + int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10].Split('|')[1]) < int.Parse(Mainload.CityData_now[CityID][0][20].Split('|')[0]) * 12 + int.Parse(Mainload.CityData_now[CityID][0][20].Split('|')[1]))
            {
                // Dates compare as year*12+month: a stamp of "3|10" (46) is older than a city
                // stamp "4|1" (49), so the shop's stamp jumps forward to the city's and field 12
                // goes back to "0".
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][12] = "0";
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10] = Mainload.CityData_now[CityID][0][20];
            }
            //生成商铺收入
            if (Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10] != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
            {
                //跨年数
                var KuaNianNum = Mainload.Time_now[0] - int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10].Split('|')[0]);
                // Months since the stamp: from "3|10" to year 4 month 2 is 1*12 + (2-10) = 4, so
                // field 9 grows by 4 times GetShopLiRun for this city and building.
                var DataEndNum = KuaNianNum * 12 + (Mainload.Time_now[1] - int.Parse(Mainload.BuildInto_s[transform.parent.parent.parent.GetSiblingIndex()][10].Split('|')[1]));
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9] = (int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9]) + DataEndNum * FormulaData.GetShopLiRun(CityID, transform.parent.parent.parent.GetSiblingIndex())).ToString();//生成收入,累计
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10] = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];

                //督运进度重新开始
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][12] = "0";
            }

            // The button shows only when field 9 and the city's field 19 are both above zero;
            // otherwise the stored amount is cleared to "0".
            if (int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9]) > 0 && int.Parse(Mainload.CityData_now[CityID][0][19]) > 0)
            {
                _BT.SetActive(true);
            }
            else
            {
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9] = "0";
                _BT.SetActive(false);
            }
        }
        else
        {
            // These rows still get their stamp set to the current month and field 12 cleared, so
            // no elapsed months build up for them.
            if (Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10] != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
            {
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][10] = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];

                //督运进度重新开始
                Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][12] = "0";
            }
        }
    }

    void UpadateDataShowB()
    {
        // Only residences whose field 5 is "4" are handled; for others the button is left as it
        // is.
        if (Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][5] == "4")//出租
        {
            // Caps the payable span at the city stamp: if GetMonthNum_TwoTime gives 6 for the
            // building's stamp but 2 for field 23, field 8 is moved to the value of field 23.
            if (FormulaData.GetMonthNum_TwoTime(Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][8], Mainload.Time_now[0] + "|" + Mainload.Time_now[1]) > FormulaData.GetMonthNum_TwoTime(Mainload.CityData_now[CityID][0][23], Mainload.Time_now[0] + "|" + Mainload.Time_now[1])) //时间超出
            {
                Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][8] = Mainload.CityData_now[CityID][0][23];
            }

            if (Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][8] != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
            {
                _BT.SetActive(true);
            }
            else
            {
                _BT.SetActive(false);
            }
        }
    }

    void GetCoinsBT()
    {
        if (ShowID == 0)//店铺
        {
            // Pays out the whole stored amount, then zeroes it and takes the same sum from the
            // city's field 19.
            var DataNum = int.Parse(Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9]);

            FormulaData.ChangeCoins(DataNum);

            // The tip text, taken from the SetData[4] column, has '@' replaced by the amount.
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", DataNum.ToString()) });

            Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][9] = "0";
            Mainload.CityData_now[CityID][0][19] = (int.Parse(Mainload.CityData_now[CityID][0][19]) - DataNum).ToString();

            ////如果王国宝库设置了商铺自动税收比例
            if (Mainload.WangGData_now[CityID][0] != "null")
            {
                // When the city's WangGData_now row has field 0 other than "null" and
                // FamilyData[9] is "0", PerData[4] also gains the percentage held in the fifth '|'
                // field of field 12: 250 coins at 10 gives 25, rounded by Mathf.RoundToInt.
                if (Mainload.FamilyData[9] == "0")
                {
                    Mainload.PerData[4] = Mainload.PerData[4] + Mathf.RoundToInt(DataNum * (float.Parse(Mainload.WangGData_now[CityID][12].Split('|')[4]) / 100));
                }
            }
        }
        else if (ShowID == 1)//民居
        {
            // Rent is field 7 per month times the months from the stamp to now: 30 per month over
            // 3 months pays 90. The stamp is then set to now and the sum taken from the city's
            // field 22.
            var DataNum = int.Parse(Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][7]) * FormulaData.GetMonthNum_TwoTime(Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][8], Mainload.Time_now[0] + "|" + Mainload.Time_now[1]);

            FormulaData.ChangeCoins(DataNum);

            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", DataNum.ToString()) });

            Mainload.BuildInto_c[_Transform.parent.parent.parent.GetSiblingIndex()][8] = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
            Mainload.CityData_now[CityID][0][22] = (int.Parse(Mainload.CityData_now[CityID][0][22]) - DataNum).ToString();
        }
        // Hidden after either payout; a later update shows it again once more is owed.
        _BT.SetActive(false);
    }

    public int ShowID;//0:商铺   1：民居   
    private int CityID;
    private bool isHaveCoins;//有铜钱
    private string TimeLast_GetCoins;//上次时间组,用以更新有无铜钱
    private string TimeLast_GetCoinsAuto;//上次自动组，用以更新有无铜钱
    private Transform _Transform;
    private GameObject _BT;
}
