/*
 * Drives one row of a troop-dispatch panel. It works out how many soldiers a source can give: the
 * NuLiNum pool when City_ID is -1, the KingCityData_now records when it is -2, and otherwise a
 * city or county record in CityData_now. While Add_BT or Reduce_BT is held, the allotted amount
 * moves in 1000-soldier steps, and each step is reported to the ancestor panel chosen by ShowID.
 * Start fills the limits and labels, and FixedUpdate polls the buttons. SureChuZheng then
 * subtracts the allotted soldiers from the source data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerJunCanDiao : MonoBehaviour
{
    /// <summary>
    /// Chooses which panel four transform levels up hears of each step: 0 CityXianNoShouPanelE, 1
    /// CityDataPanelG, 2 Event_10_PanelC, 3 Event_10_PanelN, 4 XianDataPanelG. Any other value
    /// notifies none.
    /// </summary>
    public int ShowID;
    public int City_ID;
    /// <summary>
    /// -1 selects the whole-city record CityData_now[City_ID][0][0], and any other value n selects
    /// the county record CityData_now[City_ID][n+1][5]. It is not read when City_ID is -1 or -2.
    /// </summary>
    public int Xian_ID;

    /// <summary>
    /// Soldiers currently allotted. Add_BT and Reduce_BT clamp their own step to 0..JunNum_All, and
    /// the panel correction is subtracted afterwards.
    /// </summary>
    private int JunNum_Zhan;
    private int JunNum_All;
    /// <summary>
    /// True when the record's first field is "-1". Only then does SureChuZheng skip the field-3
    /// penalty.
    /// </summary>
    private bool isJunKing;
    /// <summary>
    /// Sent with every step as the second part of the "jj|JunShiQi" string.
    /// </summary>
    private int JunShiQi;
    private int CD_Now;
    /// <summary>
    /// Correction returned by a panel's Bing_Diao. It is subtracted from JunNum_Zhan after each
    /// step, and while it is nonzero Add_BT refuses to add.
    /// </summary>
    private int junNum_XiuZheng;

    void Start()
    {
        initData();
        InitShow();
    }
    private void FixedUpdate()
    {
        AddRemoveBT();
    }
    private void initData()
    {
        junNum_XiuZheng = 0;
    }
    private void InitShow()
    {
        // A high start means that, whenever Mainload.ButtonLongDownCD is at most 10000, the first
        // tick of a held button fires a step at once.
        CD_Now = 10000;
        string JunName = "null";
        if (City_ID == -1)
        {
            isJunKing = false;
            JunName = AllText.Text_UIA[468][Mainload.SetData[4]];
            JunNum_All = Mainload.NuLiNum;
            // Here JunShiQi is 30 plus TrueRandom.GetRanom(10) rather than a stored field.
            JunShiQi = 30 + TrueRandom.GetRanom(10);
            transform.Find("JunName").GetComponent<Text>().text = JunName;
        } else if (City_ID == -2) {
            isJunKing = false;
            JunName = AllText.Text_UIA[68][Mainload.SetData[4]];
            // jj counts how many of KingCityData_now[1..12] have "-1" as their first field. If
            // Guan_JingCheng[0][6] starts with "-1", jj is set to the full 12 instead.
            float jj = 0;
            if (Mainload.Guan_JingCheng[0][6].Split('|')[0]=="-1")
            {
                jj = 12;
            }
            else
            {
                if (Mainload.KingCityData_now[1].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[2].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[3].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[4].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[5].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[6].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[7].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[8].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[9].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[10].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[11].Split('|')[0] == "-1")
                {
                    jj++;
                }
                if (Mainload.KingCityData_now[12].Split('|')[0] == "-1")
                {
                    jj++;
                }
            }
            // The limit is proportional to jj: a first field of 24000 with jj at 6 gives
            // ceil(24000 * 6/12) = 12000.
            JunNum_All = Mathf.CeilToInt(float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) * (jj/12));
            // When FamilyData[9] is "0" the limit drops by 10000 and is clamped at 0, so 12000
            // becomes 2000 and 8000 becomes 0.
            if (Mainload.FamilyData[9] == "0")
            {
                JunNum_All -= 10000;
            }
            if (JunNum_All < 0)
            {
                JunNum_All = 0;
            }
            JunShiQi = int.Parse(Mainload.KingCityData_now[0].Split('|')[1]);
            transform.Find("JunName").GetComponent<Text>().text = JunName;
        } else if (Xian_ID == -1) {
            // Records are '|'-separated: field 0 is the holder ("-1" or an index into
            // Text_PanJun), field 1 the count, field 2 the value used as JunShiQi, and field 3 the
            // value SureChuZheng adjusts.
            if (Mainload.CityData_now[City_ID][0][0].Split('|')[0] == "-1")
            {
                isJunKing = true;
                JunName = AllText.Text_UIA[465][Mainload.SetData[4]];
                JunNum_All = int.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[1]);
            }
            else
            {
                isJunKing = false;
                JunName = AllText.Text_PanJun[int.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[0])][Mainload.SetData[4]];
                // For other holders only a share scaled by field 3 out of 400 is available: a
                // count of 5000 with field 3 at 200 gives ceil(5000 * 0.5) = 2500.
                JunNum_All = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[1]) * (float.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[3]) / 400f));
            }
            JunShiQi = int.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[2]);
            // The label is Text_UIA[1089] with @ replaced by the city name (the text before '~' in
            // Text_City) and $ replaced by the holder name.
            transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[1089][Mainload.SetData[4]].Replace("@", AllText.Text_City[City_ID][Mainload.SetData[4]].Split('~')[0]).Replace("$", JunName);
        } else {
            if (Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[0] == "-1")
            {
                isJunKing = true;
                JunName = AllText.Text_UIA[465][Mainload.SetData[4]];
                JunNum_All = int.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[1]);
            }
            else
            {
                isJunKing = false;
                JunName = AllText.Text_PanJun[int.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[0])][Mainload.SetData[4]];
                JunNum_All = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[1]) * (float.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[3]) / 400f));
            }
            JunShiQi = int.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[2]);
            // County names follow the '~' in Text_City, separated by '|' and indexed by Xian_ID.
            transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[1089][Mainload.SetData[4]].Replace("@", AllText.Text_City[City_ID][Mainload.SetData[4]].Split('~')[1].Split('|')[Xian_ID]).Replace("$", JunName);
        }
        JunNumShow();
    }
    private void JunNumShow()
    {
        // The first label shows what is still free (JunNum_All - JunNum_Zhan) and the second what
        // is allotted.
        transform.Find("Num_last").GetComponent<Text>().text = AllText.Text_UIA[466][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_All - JunNum_Zhan));
        transform.Find("Num_diao").GetComponent<Text>().text = AllText.Text_UIA[467][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Zhan));
    }
    /// <summary>
    /// Polls both long-press buttons each fixed tick, and Reduce wins if both are held. After a
    /// step CD_Now restarts at 0, so a held button steps once every ButtonLongDownCD + 1 ticks,
    /// e.g. every 6 ticks for a cooldown of 5. Releasing both buttons resets CD_Now to 10000.
    /// </summary>
    private void AddRemoveBT()
    {
        if (transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                Reduce_BT();
            }
        }
        else if (transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {
            if (CD_Now < Mainload.ButtonLongDownCD)
            {
                CD_Now++;
            }
            else
            {
                CD_Now = 0;
                Add_BT();
            }
        }
        else
        {
            CD_Now = 10000;
        }
    }
    private void Reduce_BT()
    {
        if (JunNum_Zhan > 0)
        {
            // jj is the signed change reported to the panel. With 2500 allotted it stays -1000 and
            // 1500 remain; with 800 allotted it becomes -800 and 0 remain.
            int jj = -1000 ;
            if (JunNum_Zhan > 1000)
            {
                JunNum_Zhan -= 1000;

            }
            else
            {
                jj = -JunNum_Zhan;
                JunNum_Zhan = 0;
            }
            // Panels 0, 2 and 3 get "jj|JunShiQi" and return a correction, and panel 3 also gets
            // City_ID. Panel 1 takes only jj and leaves junNum_XiuZheng as it was. Panel 4 takes
            // jj and zeroes the correction.
            if (ShowID == 0)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelE>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString());
            }else if (ShowID == 1)
            {
                transform.parent.parent.parent.parent.GetComponent<CityDataPanelG>().JunNumShow(jj);
            }else if (ShowID == 2)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<Event_10_PanelC>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString());
            }else if (ShowID == 3)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<Event_10_PanelN>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString(), City_ID);
            }else if (ShowID == 4)
            {
                junNum_XiuZheng=0;
                transform.parent.parent.parent.parent.GetComponent<XianDataPanelG>().JunNumShow(jj);
            }
            // Whatever junNum_XiuZheng holds after the dispatch is subtracted before the labels
            // refresh.
            JunNum_Zhan -= junNum_XiuZheng;
            JunNumShow();
            
        }
        else
        {
            // Nothing is allotted, so tip 142 is queued instead.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[142][Mainload.SetData[4]] });
        }
    }
    private void Add_BT()
    {
        // Adding is blocked while a correction is pending. A Reduce_BT step through panel 0, 2, 3
        // or 4 reassigns the correction and can clear it.
        if (JunNum_All > JunNum_Zhan&&junNum_XiuZheng==0)
        {
            int jj = 1000;
            if ((JunNum_All - JunNum_Zhan) > 1000)
            {
                JunNum_Zhan += 1000;

            }
            else
            {
                // Final partial step: with 3500 available and 3000 allotted, jj is 500 and
                // JunNum_Zhan becomes 3500.
                jj = JunNum_All - JunNum_Zhan;
                JunNum_Zhan = JunNum_All;
            }
            if (ShowID == 0)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<CityXianNoShouPanelE>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString());
            }
            else if (ShowID == 1)
            {
                transform.parent.parent.parent.parent.GetComponent<CityDataPanelG>().JunNumShow(jj);
            }else if (ShowID == 2)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<Event_10_PanelC>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString());
            }else if (ShowID == 3)
            {
                junNum_XiuZheng=transform.parent.parent.parent.parent.GetComponent<Event_10_PanelN>().Bing_Diao(jj.ToString() + "|" + JunShiQi.ToString(),City_ID);
            }else if (ShowID == 4)
            {
                junNum_XiuZheng=0;
                transform.parent.parent.parent.parent.GetComponent<XianDataPanelG>().JunNumShow(jj);
            }
            JunNum_Zhan -= junNum_XiuZheng;
            // A positive correction from the panel queues tip 238.
            if (junNum_XiuZheng>0)
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[238][Mainload.SetData[4]] });
            }
            JunNumShow();
        }
        else
        {
            // Tip 238 is shown when a pending correction blocks the add, and tip 143 when nothing
            // is left to allot.
            if (junNum_XiuZheng!=0)
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[238][Mainload.SetData[4]] });
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[143][Mainload.SetData[4]] });
            }
            
        }
    }
    /// <summary>
    /// Commits the allotment by subtracting JunNum_Zhan from the source this row was built from.
    /// Each call subtracts again.
    /// </summary>
    public void SureChuZheng()
    {
        if (City_ID == -1)
        {
            Mainload.NuLiNum -= JunNum_Zhan;
        }
        else if (City_ID == -2)
        {
            // The record is rebuilt from fields 0 and 1 only, with field 0 lowered by JunNum_Zhan.
            Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0])-JunNum_Zhan).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
        }else if (Xian_ID == -1)
        {
            int guanfu = int.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[3]);
            // Drawing from a holder other than "-1" lowers field 3 by
            // FormulaData.RelaxChangeForJieJun(JunNum_Zhan, JunNum_All), floored at -100. It also
            // queues tip 144 with the row label and the amount.
            if (isJunKing == false)
            {
                int jj = FormulaData.RelaxChangeForJieJun(JunNum_Zhan, JunNum_All);
                guanfu -= jj;
                if(guanfu < -100)
                {
                    guanfu = -100;
                }
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@",transform.Find("JunName").GetComponent<Text>().text).Replace("$",jj.ToString())});
                
            }
            // The record is rewritten as four fields: the holder, the raw count (not the scaled
            // limit) minus JunNum_Zhan, field 2 unchanged, and the new field 3.
            Mainload.CityData_now[City_ID][0][0] = Mainload.CityData_now[City_ID][0][0].Split('|')[0] + "|" + (int.Parse(Mainload.CityData_now[City_ID][0][0].Split('|')[1]) - JunNum_Zhan).ToString() + "|" + Mainload.CityData_now[City_ID][0][0].Split('|')[2] + "|" + guanfu.ToString();
        }else
        {
            // Same steps as the city branch, applied to the county record.
            int guanfu = int.Parse(Mainload.CityData_now[City_ID][Xian_ID+1][5].Split('|')[3]);
            if (isJunKing == false)
            {
                int jj = FormulaData.RelaxChangeForJieJun(JunNum_Zhan, JunNum_All);
                guanfu -= jj;
                if (guanfu < -100)
                {
                    guanfu = -100;
                }
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[144][Mainload.SetData[4]].Replace("@",transform.Find("JunName").GetComponent<Text>().text).Replace("$",jj.ToString())});
                
            }
            Mainload.CityData_now[City_ID][Xian_ID + 1][5] = Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[0] + "|" + (int.Parse(Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[1]) - JunNum_Zhan).ToString() + "|" + Mainload.CityData_now[City_ID][Xian_ID + 1][5].Split('|')[2] + "|" + guanfu.ToString();
        }
    }
}
