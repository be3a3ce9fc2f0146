/*
 * Represents a city or county row in a king data list. Its Info text depends on XianID and ShowID,
 * and clicking it reports the pair to a KingCityDataPanelZ four levels up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PerCityXianShowHu : MonoBehaviour
{
    public int ShowID;
    public int CityID;
    public int XianID;
    void Start()
    {
        this.transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        InitShow();
    }

    void InitShow()
    {
        if (XianID == -1)
        {
            this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];

            // ShowID 0 counts the city and its counties whose first field is "-1". These are the
            // same cells PerCityKingAttack parses: row 0 column 0 and each county's column 5.
            if (ShowID == 0)
            {
                int Num = 0;
                for (int i = 0; i < Mainload.CityData_now[CityID].Count; i++)
                {
                    if (i == 0)
                    {
                        if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")
                        {
                            Num++;
                        }
                    }
                    else
                    {
                        if (Mainload.CityData_now[CityID][i][5].Split('|')[0] == "-1")
                        {
                            Num++;
                        }
                    }
                }
                this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1696][Mainload.SetData[4]].Replace("@",Num.ToString());
            }
            else if (ShowID == 1)
            {
                // ShowID 1 shows the formatted value of row 0 column 9.
                this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1697][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[CityID][0][9])));
            }
        }
        else
        {
            this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];

            // County rows sit at XianID+1 and show column 7.
            this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1697][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[CityID][XianID + 1][7])));
        }
    }

    void ClickBT()
    {       
        this.transform.parent.parent.parent.parent.GetComponent<KingCityDataPanelZ>().SelectCityXian(CityID,XianID);
    }
}
