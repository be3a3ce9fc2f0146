/*
 * Represents a city button that counts the filled official slots in one city and shows that count
 * or a "none" tip. The GameObject name is the city ID, so it must parse as an integer. Clicking a
 * city with at least one filled slot opens PanelG for it; otherwise a tip is queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PerCityShowG : MonoBehaviour
{
    int GuanNum;
    void Start()
    {
        this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initSize();
        initData();
        initShow();
    }
    void initData()
    {
        GuanNum = 0;
        // Row 0 is the city, with slots in columns 1 to 5. Each later row is a county, with slots
        // in columns 0 to 2. A slot counts when it is not "-2|null". For example, a full city row
        // plus two counties with one filled slot each gives 5+2 = 7.
        for (int i = 0; i < Mainload.CityData_now[int.Parse(this.name)].Count; i++)
        {
            if (i == 0)
            {
                if (Mainload.CityData_now[int.Parse(this.name)][i][1] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][2] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][3] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][4] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][5] != "-2|null")
                {
                    GuanNum++;
                }
            }
            else
            {
                if (Mainload.CityData_now[int.Parse(this.name)][i][0] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][1] != "-2|null")
                {
                    GuanNum++;
                }
                if (Mainload.CityData_now[int.Parse(this.name)][i][2] != "-2|null")
                {
                    GuanNum++;
                }
            }
        }
    }
    void initSize()
    {
        // SetData[4] is the language column; index 0 uses font size 18.
        if(Mainload.SetData[4]==0)
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize = 18;           
        }
        else
        {
            this.transform.Find("Name").GetComponent<Text>().fontSize =16;
        }
    }
    void initShow()
    {
        this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[int.Parse(this.name)][Mainload.SetData[4]].Split('~')[0];

        if (GuanNum > 0)
        {
            // Text_UIA[998] puts the count at "@", and GuanNum and TipA are shown one at a time.
            this.transform.Find("GuanNum").GetComponent<Text>().text = AllText.Text_UIA[998][Mainload.SetData[4]].Replace("@",GuanNum.ToString());
            this.transform.Find("GuanNum").gameObject.SetActive(true);
            this.transform.Find("TipA").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[999][Mainload.SetData[4]];
            this.transform.Find("TipA").gameObject.SetActive(true);
            this.transform.Find("GuanNum").gameObject.SetActive(false);
        }
    }

    void ClickBT()
    {
        if (GuanNum > 0)
        {
            // PanelG, found five levels up, gets the city ID before it is activated, and the
            // four-level ancestor is hidden.
            this.transform.parent.parent.parent.parent.parent.Find("PanelG").GetComponent<Act_MemberHDPanelG>().CityID = int.Parse(this.name);
            this.transform.parent.parent.parent.parent.parent.Find("PanelG").gameObject.SetActive(true);
            this.transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }
        else
        {
            // Queues tip 126 instead of opening an empty panel.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[126][Mainload.SetData[4]] });
        }
    }
}
