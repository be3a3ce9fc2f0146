/*
 * Represents a city button for a king's tour. The GameObject name gives the city ID. The tour time
 * is the city's row count in CityData_now, meaning the city plus its counties, and
 * KingXunXing_Cost turns that time into a cost. A click hands the city and cost to an
 * Act_MemberHD_BN four levels up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PerCityXunKing : MonoBehaviour
{
    int CityID;
    int NeedTime;
    int CostNum;
    void Start()
    {
        this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initData();
        initShow();
    }

    void initData()
    {
        CityID = int.Parse(this.name);
        NeedTime = Mainload.CityData_now[CityID].Count;
        CostNum = FormulaData.KingXunXing_Cost(NeedTime);
    }
    void initShow()
    {
        this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
        this.transform.Find("Time").GetComponent<Text>().text = AllText.Text_UIA[770][Mainload.SetData[4]].Replace("@", NeedTime.ToString());
        this.transform.Find("Cost").GetComponent<Text>().text = AllText.Text_UIA[1736][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(CostNum));
    }
    void ClickBT()
    {
        this.transform.parent.parent.parent.parent.GetComponent<Act_MemberHD_BN>().City_Select(CityID, CostNum);
    }
}
