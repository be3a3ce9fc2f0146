/*
 * Builds a scrolling list of PerJunBack rows and, on confirm, writes a troop record of
 * AllJunNum_Last into the city-data slot named by PosiEvent. On enable it resets its counters,
 * parses CityID and XianID from PosiEvent, finds the matching war event, adds 1 to task order 64
 * and places a first row with CityID -2. Update then adds the rows for at most one city per frame
 * and rewrites the HuiJunNum text whenever AllJunNum_Last changes. PanelH sets AllJunNum_Last and
 * PosiEvent before activating this panel. Confirming refreshes every row, queues event "11" and
 * calls isCityAllBack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelJ : MonoBehaviour
{
    [HideInInspector]
    public int AllJunNum_Last;
    [HideInInspector]
    public string PosiEvent;
    /// <summary>
    /// Set to -1 on enable so that the first Update writes HuiJunNum, unless AllJunNum_Last is
    /// itself -1.
    /// </summary>
    private int AllJunNum_Back_Last;
    private int cityIndex_now;
    /// <summary>
    /// This is taken from All_City.Count once in Start, but Update indexes CityData_now with the
    /// same counter, so CityData_now must have at least this many entries.
    /// </summary>
    private int CityNum_All;
    private int AddNum;
    private int CityID;
    private int XianID;
    private int WarEventIndex;
    GameObject PerJunBackA;
    private void Awake()
    {
        PerJunBackA = (GameObject)Resources.Load("PerJunBack");
    }
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        InitData();
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void Update()
    {
        UpdateShow();
    }
    private void InitData()
    {
        CityNum_All = Mainload.All_City.Count;
    }
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
        }
    }
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[478][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[479][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        AddNum = 0;
        cityIndex_now = 0;
        AllJunNum_Back_Last = -1;

        CityID = int.Parse(PosiEvent.Split('|')[0]);
        XianID = int.Parse(PosiEvent.Split('|')[1]);
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if(PosiEvent == Mainload.WarEvent_Now[i][3])
            {
                WarEventIndex = i;
                break;
            }
        }
        FormulaData.TaskOrder_AddNum(64, 1);
    }
    private void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        GameObject A = Instantiate(PerJunBackA);
        A.GetComponent<PerJunBack>().ShowID = 0;
        A.GetComponent<PerJunBack>().CityID = -2;
        A.GetComponent<PerJunBack>().XianID = -1;
        A.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
        A.transform.localScale = new Vector3(1, 1, 1);
        // Rows stack 70 units apart from -40, so row 0 sits at -40 and row 1 at -110.
        A.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
        AddNum++;
    }
    private void UpdateShow()
    {
        // The list fills over CityNum_All frames after enabling, one city per frame.
        if(cityIndex_now < CityNum_All)
        {
            // A city's own entry is tested on element 0, field 1, and is listed with XianID -1.
            // Sub-entries from index 1 are tested on their field 0, and entry i gets XianID i-1,
            // which matches the XianID+1 that SureBT uses to write back.
            if(Mainload.CityData_now[cityIndex_now][0][1].Split('|')[0] == "-1")
            {
                GameObject A = Instantiate(PerJunBackA);
                A.GetComponent<PerJunBack>().ShowID = 0;
                A.GetComponent<PerJunBack>().CityID = cityIndex_now;
                A.GetComponent<PerJunBack>().XianID = -1;
                A.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1, 1, 1);
                A.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
                AddNum++;
            }
            for (int i = 1; i < Mainload.CityData_now[cityIndex_now].Count; i++)
            {
                if(Mainload.CityData_now[cityIndex_now][i][0].Split('|')[0] == "-1")
                {
                    GameObject A = Instantiate(PerJunBackA);
                    A.GetComponent<PerJunBack>().ShowID = 0;
                    A.GetComponent<PerJunBack>().CityID = cityIndex_now;
                    A.GetComponent<PerJunBack>().XianID = i-1;
                    A.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
                    A.transform.localScale = new Vector3(1, 1, 1);
                    A.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
                    AddNum++;
                }
            }
            // Content height is 60 + 70 per row, so three rows give 270.
            transform.Find("AllCheng").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 70 * AddNum);
            cityIndex_now++;
        }
        if(AllJunNum_Back_Last != AllJunNum_Last)
        {
            AllJunNum_Back_Last = AllJunNum_Last;
            transform.Find("HuiJunNum").GetComponent<Text>().text = AllText.Text_UIA[480][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(AllJunNum_Last));
        }
    }
    private void SureBT()
    {
        // XianID -1 targets the city's own slot [0][0]; any other value targets field 5 of entry
        // XianID+1. The record is "-1|count|n|0", where n is 60 plus TrueRandom.GetRanom(40).
        if(XianID != -1)
        {
            Mainload.CityData_now[CityID][XianID + 1][5] = "-1|" + AllJunNum_Last.ToString() + "|" + (TrueRandom.GetRanom(40) + 60).ToString() + "|0";
        }
        else
        {
            Mainload.CityData_now[CityID][0][0] = "-1|" + AllJunNum_Last.ToString() + "|" + (TrueRandom.GetRanom(40) + 60).ToString() + "|0";
        }
        // Every row, including the CityID -2 row, is refreshed through ChangeJunNum after the
        // record is written.
        for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
        {
            transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunBack>().ChangeJunNum();
        }
        Mainload.Event_now.Add(new List<string> { "11", CityID.ToString() + "|" + XianID.ToString() });
        FormulaData.isCityAllBack(CityID);
        gameObject.SetActive(false);
    }
}
