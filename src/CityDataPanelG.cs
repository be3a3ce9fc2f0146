/*
 * Builds a scrolling list of PerJunCanDiao rows for the clicked city and then for other cities,
 * and commits them when the player confirms. OnEnable clears the old rows and resets the counters.
 * It may add rows for the clicked city's sub-entries straight away. Update then examines one city
 * per frame, using cityIndex_now as a cursor, and appends rows for entries that pass its checks.
 * OutCityXIanID holds "city|xian" keys so that no entry is listed twice. SureBT calls SureChuZheng
 * on every row and adds the JunNum_Add total to the clicked city's record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityDataPanelG : MonoBehaviour
{

    /// <summary>
    /// Loaded once in Awake from Resources; each listed entry gets its own instance of this prefab.
    /// </summary>
    private GameObject PerJunCanDiaoA;

    /// <summary>
    /// The next city that Update examines. It is reset to 0 on each enable, so the scan restarts
    /// and moves through one city per frame until it reaches CityNum_All.
    /// </summary>
    int cityIndex_now;
    int CityNum_All;
    /// <summary>
    /// The count of rows placed so far. Row n sits at y = -45 - 85n, so the third row (AddNum 2) is
    /// at -215, and the content height is 60 + 85 * AddNum.
    /// </summary>
    int AddNum;
    /// <summary>
    /// A running total kept by JunNumShow. It is zeroed on enable and added to the clicked city's
    /// record in SureBT.
    /// </summary>
    int JunNum_Add;
    int CityID_Click;
    /// <summary>
    /// Keys in the form "city|xian", with xian -1 for a city-level entry. The list is rebuilt on
    /// each enable and used to skip entries that already have a row.
    /// </summary>
    List<string> OutCityXIanID;

    void Awake()
    {
        PerJunCanDiaoA = (GameObject)Resources.Load("PerJunCanDiao");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitData();
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    void InitData()
    {
        // Read only once in Start, so the scan bound in UpdateShow keeps this count for the life
        // of the component.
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

        // The city id is the part before the first '|', so "3|2" gives 3.
        CityID_Click = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);

        OutCityXIanID = new List<string>();
    }

    void OnEnableShow()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every old row is visited.
        for (int i = 0; i < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Passing 0 redraws the label with the total that OnEnableData just reset.
        JunNumShow(0);


        // The clicked city's sub-entries are listed only when one of these three flags holds.
        // Otherwise they can still appear later through UpdateShow, which uses a different test.
        if (Mainload.CityData_now[CityID_Click][0][1].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
        {
            // Index 0 is the city-level record, so sub-entry j maps to Xian_ID j - 1.
            for (int j = 1; j < Mainload.CityData_now[CityID_Click].Count; j++)
            {
                // An entry needs field 5 to start with "-1", field 5's second part not to be "0",
                // and no war reported by HaveWar_CityXian for that entry.
                if (Mainload.CityData_now[CityID_Click][j][5].Split('|')[0] == "-1" && Mainload.CityData_now[CityID_Click][j][5].Split('|')[1] != "0" && FormulaData.HaveWar_CityXian(CityID_Click, j - 1) == false)
                {
                    OutCityXIanID.Add(CityID_Click.ToString() + "|" + (j - 1).ToString());

                    GameObject oui;

                    oui = Instantiate(PerJunCanDiaoA);
                    oui.GetComponent<PerJunCanDiao>().ShowID = 1;
                    oui.GetComponent<PerJunCanDiao>().City_ID = CityID_Click;
                    oui.GetComponent<PerJunCanDiao>().Xian_ID = j - 1;

                    oui.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                    oui.transform.localScale = new Vector3(1, 1, 1);
                    oui.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                    AddNum += 1;
                }
            }
        }
    }

    void UpdateShow()
    {
        // Once the cursor passes the last city, Update does nothing until the panel is enabled
        // again.
        if (cityIndex_now < CityNum_All)
        {
            // A city-level row (Xian_ID -1) needs the first part of [0][1] to be "-1" and the
            // second part of [0][0] not to be "0".
            if (Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][0][0].Split('|')[1] != "0")
            {
                // The clicked city never gets a city-level row here.
                if (CityID_Click != cityIndex_now)
                {
                    if (FormulaData.HaveWar_CityXian(cityIndex_now, -1) == false)
                    {
                        if (!OutCityXIanID.Contains(cityIndex_now.ToString() + "|-1"))
                        {
                            OutCityXIanID.Add(cityIndex_now.ToString() + "|-1");

                            GameObject oui;

                            oui = Instantiate(PerJunCanDiaoA);
                            oui.GetComponent<PerJunCanDiao>().ShowID = 1;
                            oui.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                            oui.GetComponent<PerJunCanDiao>().Xian_ID = -1;

                            oui.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                            oui.transform.localScale = new Vector3(1, 1, 1);
                            oui.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                            AddNum += 1;
                        }
                    }
                }

            }

            // Sub-entries of every city are checked, including the clicked one. Rows that
            // OnEnableShow already added are skipped through their OutCityXIanID keys.
            for (int ooi = 1; ooi < Mainload.CityData_now[cityIndex_now].Count; ooi++)
            {
                if (Mainload.CityData_now[cityIndex_now][ooi][0].Split('|')[0] == "-1" && Mainload.CityData_now[cityIndex_now][ooi][5].Split('|')[1] != "0")
                {
                    if (FormulaData.HaveWar_CityXian(cityIndex_now, ooi - 1) == false)
                    {
                        if (!OutCityXIanID.Contains(cityIndex_now.ToString() + "|" + (ooi - 1).ToString()))
                        {
                            OutCityXIanID.Add(cityIndex_now.ToString() + "|" + (ooi - 1).ToString());

                            GameObject oui;

                            oui = Instantiate(PerJunCanDiaoA);
                            oui.GetComponent<PerJunCanDiao>().ShowID = 1;
                            oui.GetComponent<PerJunCanDiao>().City_ID = cityIndex_now;
                            oui.GetComponent<PerJunCanDiao>().Xian_ID = ooi - 1;

                            oui.transform.SetParent(transform.Find("AllJun").Find("Viewport").Find("Content"));
                            oui.transform.localScale = new Vector3(1, 1, 1);
                            oui.transform.localPosition = new Vector3(0, -45 - AddNum * 85, 0);
                            AddNum += 1;
                        }
                    }
                }
            }



            // Recomputed after each scanned city. With 4 rows the height is 60 + 340 = 400.
            transform.Find("AllJun").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 85 * AddNum);

            cityIndex_now += 1;
        }
    }

    public void JunNumShow(int changeNum)
    {
        JunNum_Add += changeNum;

        // The text's "@" placeholder is replaced by the formatted running total.
        transform.Find("BuJunNum").GetComponent<Text>().text = AllText.Text_UIA[918][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(JunNum_Add));
    }

    void SureBT()
    {
        for (int i = 0; i < transform.Find("AllJun").Find("Viewport").Find("Content").childCount; i++)
        {
            transform.Find("AllJun").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunCanDiao>().SureChuZheng();
        }

        // Rebuilds the record from four '|' fields, keeping fields 0, 2 and 3 and adding
        // JunNum_Add to field 1. For example "a|100|b|c" with a total of 20 becomes "a|120|b|c".
        Mainload.CityData_now[CityID_Click][0][0] = Mainload.CityData_now[CityID_Click][0][0].Split('|')[0] + "|" + (int.Parse(Mainload.CityData_now[CityID_Click][0][0].Split('|')[1]) + JunNum_Add).ToString() + "|" + Mainload.CityData_now[CityID_Click][0][0].Split('|')[2] + "|" + Mainload.CityData_now[CityID_Click][0][0].Split('|')[3];

        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // Closing reopens the sibling PanelB, while SureBT only hides this panel.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
