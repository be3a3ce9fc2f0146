/*
 * Represents one city or county entry in a list of rebel-held targets. It reads the rebel name,
 * count and ShiQi_PanJun from a "name|count|ShiQi" cell in CityData_now and fills the Name and
 * Info texts. With FanWangIndex -1 a click starts the war at once. Otherwise it passes the target
 * to PanelN, a KingMemberPanelN six levels up, and hides the panels above this button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PerCityKingAttack : MonoBehaviour
{
    /// <summary>
    /// -1 selects the direct attack path in ClickBT; any other value is forwarded to PanelN as
    /// FanWID.
    /// </summary>
    public int FanWangIndex;
    public int CityID;
    /// <summary>
    /// -1 means the city itself. Otherwise it is a county index, stored at row XianID+1 because row
    /// 0 is the city.
    /// </summary>
    public int XianID;
    string Name_PanJun;
    int Num_PanJun;
    int ShiQi_PanJun;
    void Start()
    {
        this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        // initData must precede initShow, which formats the fields it fills.
        initData();
        initShow();
    }
    void initData()
    {
        if (XianID != -1)
        {
            // Field 0 of the cell indexes Text_PanJun, field 1 is parsed as the count and field 2
            // as ShiQi_PanJun.
            Name_PanJun = AllText.Text_PanJun[int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0])][Mainload.SetData[4]];
            Num_PanJun = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            ShiQi_PanJun = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);
        }
        else
        {
            Name_PanJun = AllText.Text_PanJun[int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[0])][Mainload.SetData[4]];
            Num_PanJun = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            ShiQi_PanJun = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
        }
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize = 16;
        }
    }
    void initShow()
    {
        if (XianID != -1)
        {
            // Text_City entries are "city~county0|county1|...", so the county name is picked by
            // XianID.
            this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
        }
        else
        {
            this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        }
        // Text_UIA[1513] takes the name at "@", the count at "$" and ShiQi_PanJun at "~".
        this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1513][Mainload.SetData[4]].Replace("@", Name_PanJun).Replace("$", Num_PanJun.ToString()).Replace("~", ShiQi_PanJun.ToString());
    }

    void ClickBT()
    {
        if (FanWangIndex == -1)
        {
            // A war is declared right away, a confirmation tip is queued, and two king panels are
            // flagged closed.
            FormulaData.ToWarCityXian_KingZhuDong(CityID, XianID);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[323][Mainload.SetData[4]] });
            Mainload.isKingPostMeetPanelOpen = false;
            Mainload.isKingMemberPanelOpen = false;
        }
        else
        {         
            this.transform.parent.parent.parent.parent.parent.parent.Find("PanelN").GetComponent<KingMemberPanelN>().FanWID = FanWangIndex;
            this.transform.parent.parent.parent.parent.parent.parent.Find("PanelN").GetComponent<KingMemberPanelN>().CityID = CityID;
            this.transform.parent.parent.parent.parent.parent.parent.Find("PanelN").GetComponent<KingMemberPanelN>().XianID = XianID;
            this.transform.parent.parent.parent.parent.parent.parent.Find("PanelN").gameObject.SetActive(true);
            
            this.transform.parent.parent.parent.parent.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            this.transform.parent.parent.parent.parent.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
		    // PanelH is hidden only when the Act_MemberHD_B five levels up has ActPosi 0.
		    if(this.transform.parent.parent.parent.parent.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
		    { 
		    	this.transform.parent.parent.parent.parent.parent.parent.Find("PanelH").gameObject.SetActive(false);
		    }

            this.transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
            this.transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }           
    }
}
