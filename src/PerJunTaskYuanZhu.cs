/*
 * Drives one row of a reinforcement panel. The GameObject name gives "City|Xian", which selects
 * the NuLiNum pool (City -1), a county record, or a whole-city record in CityData_now. Holding
 * Add_BT or Reduce_BT changes the pledged amount in steps of PerAdd. Each change is passed as a
 * difference to Event_20_PanelE four transform levels up. SureChuZheng then takes the pledged
 * amount out of the source.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerJunTaskYuanZhu : MonoBehaviour {

    private int CityID;
    private int XianID;

    private string JunName;
    private int Num_Have;
    private int Num_YuanZhu_Now;
    private int Num_YuanZhu_Last;
    private int PerAdd = 1000;
    private int CD_Now;


    void Start()
    {
        InitData();
        InitShow();
    }
    private void FixedUpdate()
    {
        AddRemoveBT();
    }
    private void InitData()
    {
        // The name must hold two integers separated by '|', e.g. "3|-1" for the whole record of
        // city 3.
        CityID = int.Parse(name.Split('|')[0]);
        XianID= int.Parse(name.Split('|')[1]);
        Num_YuanZhu_Now = 0;
        Num_YuanZhu_Last = 0;
    }
    private void InitShow()
    {
        if (CityID == -1)
        {
            JunName = AllText.Text_UIA[468][Mainload.SetData[4]];
            Num_Have = Mainload.NuLiNum;
            transform.Find("JunName").GetComponent<Text>().text = JunName;
        }
        else if(XianID != -1)
        {
            JunName = AllText.Text_UIA[465][Mainload.SetData[4]];
            // The available amount is field 1 of the record, with no scaling.
            Num_Have = int.Parse(Mainload.CityData_now[CityID][XianID+1][5].Split('|')[1]);
            transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[1089][Mainload.SetData[4]].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID]).Replace("$", JunName);
        }
        else
        {
            JunName = AllText.Text_UIA[465][Mainload.SetData[4]];
            Num_Have = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[1089][Mainload.SetData[4]].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]).Replace("$", JunName);
        }
        transform.Find("Num_Have").GetComponent<Text>().text = AllText.Text_UIA[466][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Num_Have));
        YuanZhuNumShow();
    }
    private void YuanZhuNumShow()
    {
        transform.Find("Num_diao").GetComponent<Text>().text = AllText.Text_UIA[531][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Num_YuanZhu_Now));
        // Sends only the difference since the last call and then stores the new total, so the
        // panel receives +1000, +1000, -500 rather than running totals.
        transform.parent.parent.parent.parent.GetComponent<Event_20_PanelE>().ChangeJunNum(Num_YuanZhu_Now - Num_YuanZhu_Last);
        Num_YuanZhu_Last = Num_YuanZhu_Now;
    }
    /// <summary>
    /// The long-press timing matches the dispatch row. CD_Now starts at 0, so until one tick passes
    /// with neither button held, the first step waits ButtonLongDownCD ticks.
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
        if (Num_YuanZhu_Now > 0)
        {
            // Steps down by PerAdd and clamps at 0, so 1500 goes to 500 and then to 0.
            Num_YuanZhu_Now -= PerAdd;
            if (Num_YuanZhu_Now < 0)
            {
                Num_YuanZhu_Now = 0;
            }
            YuanZhuNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[140][Mainload.SetData[4]] });
        }
    }
    private void Add_BT()
    {
        // Steps up by PerAdd while the total stays strictly below Num_Have, then jumps to
        // Num_Have. With 2300 available it goes 1000, 2000, 2300, and tip 141 follows after that.
        if ((Num_YuanZhu_Now+PerAdd) < Num_Have)
        {
            Num_YuanZhu_Now += PerAdd;
            YuanZhuNumShow();
        }
        else if(Num_YuanZhu_Now< Num_Have)
        {
            Num_YuanZhu_Now = Num_Have;
            YuanZhuNumShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[141][Mainload.SetData[4]] });
        }
    }
    public void SureChuZheng()
    {
        if (CityID==-1)
        {
            Mainload.NuLiNum -= Num_YuanZhu_Now;
        }else if (XianID==-1)
        {
            // The count is written as Num_Have minus the pledge, using Num_Have as read in
            // InitShow. Fields 0, 2 and 3 are kept.
            Mainload.CityData_now[CityID][0][0] = Mainload.CityData_now[CityID][0][0].Split('|')[0] + "|" + (Num_Have-Num_YuanZhu_Now).ToString() + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[2] + "|" + Mainload.CityData_now[CityID][0][0].Split('|')[3];
        }
        else
        {
            Mainload.CityData_now[CityID][XianID+1][5] = Mainload.CityData_now[CityID][XianID+1][5].Split('|')[0] + "|" + (Num_Have - Num_YuanZhu_Now).ToString() + "|" + Mainload.CityData_now[CityID][XianID+1][5].Split('|')[2] + "|" + Mainload.CityData_now[CityID][XianID+1][5].Split('|')[3];
        }     
    }
}
