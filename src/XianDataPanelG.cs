/*
 * Builds a scrollable list of PerJunCanDiao rows (ShowID 4) for the city and county entries the
 * clicked county can draw from, then applies the total on confirmation. OnEnable parses
 * Mainload.City_XianIndex_Click as "city|county", resets the counters and adds rows for the
 * clicked city at once. Update then scans every city in Mainload.All_City, one per frame, adding
 * more rows. SureBT calls SureChuZheng on each row and adds JunNum_Add to the clicked county's
 * data. Row placement depends on AddNum, and OutCityXIanID keeps each "city|county" key to a
 * single row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class XianDataPanelG : MonoBehaviour
{
    GameObject PerJunCanDiaoA;

    /// <summary>
    /// Next city the per-frame scan in UpdateShow will examine; it is reset to 0 on each enable, so
    /// the scan restarts every time the panel opens.
    /// </summary>
    int cityIndex_now = 0;
    int CityNum_All;

    /// <summary>
    /// Count of rows placed since the last enable; it sets each new row's y offset and the content
    /// height.
    /// </summary>
    int AddNum = 0;

    /// <summary>
    /// Running total changed through JunNumShow; SureBT adds it to the clicked county.
    /// </summary>
    int JunNum_Add = 0;

    int CityID_Click;
    int XianID_Click;

    /// <summary>
    /// Keys "city|county" already listed, with county -1 for the city-level entry at index 0.
    /// </summary>
    List<string> OutCityXIanID;



    void Awake()
    {
        PerJunCanDiaoA = (GameObject)Resources.Load("PerJunCanDiao");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitData();
        InitShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }


    void Update()
    {
        UpdateShow();
    }




    /// <summary>
    /// Runs in Start, before the first Update, so UpdateShow never compares against an unset count.
    /// </summary>
    void InitData()
    {
        CityNum_All = Mainload.All_City.Count;
    }

    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[462][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        AddNum = 0;
        cityIndex_now = 0;
        JunNum_Add = 0;
        // City_XianIndex_Click must hold "city|county" with both parts integers, otherwise
        // int.Parse throws.
        CityID_Click = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
        XianID_Click = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);
        OutCityXIanID = new List<string>();
    }

    void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, but AddNum is already reset, so new rows
        // are placed from the top regardless.
        for(int a = 0; a < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        JunNumShow(0);

        // The clicked city's own entries are listed up front only when one of these three fields
        // starts with "-1" or FamilyData[9] is "1".
        if (Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1" || Mainload.CityData_now[CityID_Click][0][1].Split('|')[0] == "-1")
        {
            for(int a = 0; a < Mainload.CityData_now[CityID_Click].Count; a++)
            {
                // Index 0 of a city's list is the city-level entry; index a above 0 is county a-1,
                // e.g. a = 3 gives county 2.
                if (a == 0)
                {
                    if (Mainload.CityData_now[CityID_Click][0][0].Split('|')[1] != "0")
                    {
                        OutCityXIanID.Add(CityID_Click.ToString() + "|-1");
                        GameObject PerJunDiaoA = Instantiate(PerJunCanDiaoA);
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().ShowID = 4;
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().City_ID = CityID_Click;
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                        PerJunDiaoA.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                        PerJunDiaoA.transform.localScale = new Vector3(1, 1, 1);
                        // The first row sits at y = -45, and each later one is 85 lower: with
                        // AddNum = 2, y = -45 - 170 = -215.
                        PerJunDiaoA.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                        AddNum++;
                    }
                }
                else
                {
                    // A county qualifies when its field 5 starts with "-1", has a non-zero second
                    // part, is not the clicked county and HaveWar_CityXian returns false.
                    if (Mainload.CityData_now[CityID_Click][a][5].Split('|')[0] == "-1" && Mainload.CityData_now[CityID_Click][a][5].Split('|')[1] != "0" && XianID_Click != a -1 && FormulaData.HaveWar_CityXian(CityID_Click, a - 1) == false)
                    {
                        OutCityXIanID.Add(CityID_Click.ToString() + "|" + (a - 1).ToString());
                        GameObject PerJunDiaoA = Instantiate(PerJunCanDiaoA);
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().ShowID = 4;
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().City_ID = CityID_Click;
                        PerJunDiaoA.GetComponent<PerJunCanDiao>().Xian_ID = a - 1;
                        PerJunDiaoA.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                        PerJunDiaoA.transform.localScale = new Vector3(1, 1, 1);
                        PerJunDiaoA.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                        AddNum++;
                    }
                }
            }
        }

        
    }

    /// <summary>
    /// Handles one city per frame until cityIndex_now reaches CityNum_All, then does nothing. This
    /// spreads the work over several frames.
    /// </summary>
    void UpdateShow()
    {
        if(cityIndex_now < CityNum_All)
        {
            // The Contains check skips the clicked city's entry if OnEnableShow has already listed
            // it.
            if (Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][0][0].Split('|')[1] != "0" && !FormulaData.HaveWar_CityXian(cityIndex_now, -1) && !OutCityXIanID.Contains(cityIndex_now.ToString() + "|-1"))
            {
                OutCityXIanID.Add(cityIndex_now.ToString() + "|-1");
                GameObject PerJunDiaoA = Instantiate(PerJunCanDiaoA);
                PerJunDiaoA.GetComponent<PerJunCanDiao>().ShowID = 4;
                PerJunDiaoA.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                PerJunDiaoA.GetComponent<PerJunCanDiao>().Xian_ID = -1;
                PerJunDiaoA.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                PerJunDiaoA.transform.localScale = new Vector3(1, 1, 1);
                PerJunDiaoA.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                AddNum++;
            }

            for (int a = 1; a < Mainload.CityData_now[cityIndex_now].Count; a++)
            {
                // Unlike OnEnableShow, this tests the first part of the county's field 0, not
                // field 5.
                if(Mainload.CityData_now[cityIndex_now][a][0].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][a][5].Split('|')[1] != "0")
                {
                    // Skips only the clicked county in the clicked city; the same county number in
                    // another city still qualifies.
                    if(XianID_Click != a - 1 || CityID_Click != cityIndex_now)
                    {
                        if(!FormulaData.HaveWar_CityXian(cityIndex_now, a - 1))
                        {
                            if (!OutCityXIanID.Contains(cityIndex_now.ToString() + "|" + (a - 1).ToString()))
                            {
                                OutCityXIanID.Add(cityIndex_now.ToString() + "|" + (a - 1).ToString());
                                GameObject PerJunDiaoA = Instantiate(PerJunCanDiaoA);
                                PerJunDiaoA.GetComponent<PerJunCanDiao>().ShowID = 4;
                                PerJunDiaoA.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                                PerJunDiaoA.GetComponent<PerJunCanDiao>().Xian_ID = a - 1;
                                PerJunDiaoA.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                                PerJunDiaoA.transform.localScale = new Vector3(1, 1, 1);
                                PerJunDiaoA.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                                AddNum++;
                            }              
                        }
                    }
                }
            }

            // Height keeps pace with the rows: 3 rows give 60 + 255 = 315.
            transform.Find("AllJun").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 85 * AddNum);

            cityIndex_now++;
        }
    }


    /// <summary>
    /// Public and accumulating, so a positive changeNum raises the total and a negative one lowers
    /// it; the "@" in text 918 is replaced by the formatted total.
    /// </summary>
    public void JunNumShow(int changeNum)
    {
        JunNum_Add += changeNum;

        transform.Find("BuJunNum").GetComponent<Text>().text = AllText.Text_UIA[918][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Add));
    }

    /// <summary>
    /// Rows are confirmed first, then the county's field 5 is rebuilt from its first four '|' parts
    /// with part 1 raised by JunNum_Add, e.g. "-1|200|x|y" plus 50 becomes "-1|250|x|y".
    /// </summary>
    void SureBT()
    {
        for(int a = 0; a < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; a++)
        {
            transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(a).GetComponent<PerJunCanDiao>().SureChuZheng();
        }

        Mainload.CityData_now[CityID_Click][XianID_Click + 1][5] = Mainload.CityData_now[CityID_Click][XianID_Click + 1][5].Split('|')[0] + "|" + (int.Parse(Mainload.CityData_now[CityID_Click][XianID_Click + 1][5].Split('|')[1]) + JunNum_Add).ToString() + "|" + Mainload.CityData_now[CityID_Click][XianID_Click + 1][5].Split('|')[2] + "|" + Mainload.CityData_now[CityID_Click][XianID_Click + 1][5].Split('|')[3];
        


        gameObject.SetActive(false);
    }

    /// <summary>
    /// Closing reopens the sibling PanelB; confirming in SureBT hides this panel without doing so.
    /// </summary>
    void CloseBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
