/*
 * Lists, in a scroll view, one PerJunBack row per place whose stored data starts with "-1". On
 * confirmation it calls each row's ChangeJunNum and settles the war event at
 * Mainload.WarEventIndex_Click. OnEnable clears the rows and adds a leading row with CityID -2.
 * Update then adds the rows of one city per frame until every city has been scanned, growing the
 * content height as it goes. Update also redraws the AllJunNum_Back label whenever another panel
 * changes that value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WarEventInfoPanelC : MonoBehaviour
{
    /// <summary>
    /// Set from outside. Update compares it with AllJunNum_Back_Last and rewrites the HuiJunNum
    /// label only when they differ.
    /// </summary>
    public int AllJunNum_Back;
    private int AllJunNum_Back_Last;
    /// <summary>
    /// Index of the next city UpdateShow will scan. It is reset to 0 on every enable, so the list
    /// is rebuilt from the first city.
    /// </summary>
    private int cityIndex_now;
    private int CityNum_All;
    /// <summary>
    /// Count of rows placed since the last enable. It gives both the next row's y position and the
    /// content height.
    /// </summary>
    private int AddNum;
    private GameObject PerJunBackA;
    void Awake()
    {
        // Loaded once here and cloned for every row.
        PerJunBackA = (GameObject)Resources.Load("PerJunBack");
    }
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
        InitData();
    }
    void OnEnable()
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
        // Start runs before the first Update, so UpdateShow has its bound even on the first
        // activation, when OnEnable has already run.
        CityNum_All = Mainload.All_City.Count;
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[478][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[576][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        cityIndex_now = 0;
        // -1 makes the label refresh on the next Update, unless AllJunNum_Back is itself -1.
        AllJunNum_Back_Last = -1;
    }
    void OnEnableShow()
    {
        AddNum = 0;
        for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink while
            // this loop runs.
            Destroy(transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        GameObject PerJunBackAA = Instantiate(PerJunBackA);
        PerJunBackAA.GetComponent<PerJunBack>().ShowID = 1;
        // The leading row uses CityID -2, which the city rows never take since their ids count up
        // from 0.
        PerJunBackAA.GetComponent<PerJunBack>().CityID = -2;
        PerJunBackAA.GetComponent<PerJunBack>().XianID = -1;
        PerJunBackAA.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
        PerJunBackAA.transform.localScale = new Vector3(1, 1, 1);
        // Rows are 70 apart starting at y -40: AddNum 0 gives -40, 1 gives -110, 2 gives -180.
        PerJunBackAA.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
        AddNum++;
    }
    void UpdateShow()
    {
        // At most one city is handled per frame, so a long city list is spread over several
        // frames.
        if (cityIndex_now < CityNum_All)
        {
            string[] RBB = Mainload.CityData_now[cityIndex_now][0][1].Split('|');
            // If the first '|' part of the city's own entry is "-1", a row is added for the city
            // itself with XianID -1.
            if (RBB[0] == "-1")
            {
                GameObject PerJunBackAA = Instantiate(PerJunBackA);
                PerJunBackAA.GetComponent<PerJunBack>().ShowID = 1;
                PerJunBackAA.GetComponent<PerJunBack>().CityID = cityIndex_now;
                PerJunBackAA.GetComponent<PerJunBack>().XianID = -1;
                PerJunBackAA.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
                PerJunBackAA.transform.localScale = new Vector3(1, 1, 1);
                PerJunBackAA.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
                AddNum++;
            }
            // Entries from index 1 on are the city's sub-places. Entry i is shown as XianID i - 1,
            // so entry 1 becomes XianID 0.
            for (int i = 1; i < Mainload.CityData_now[cityIndex_now].Count; i++)
            {
                string[] XJB = Mainload.CityData_now[cityIndex_now][i][0].Split('|');
                if (XJB[0] == "-1")
                {
                    GameObject PerJunBackAA = Instantiate(PerJunBackA);
                    PerJunBackAA.GetComponent<PerJunBack>().ShowID = 1;
                    PerJunBackAA.GetComponent<PerJunBack>().CityID = cityIndex_now;
                    PerJunBackAA.GetComponent<PerJunBack>().XianID = i - 1;
                    PerJunBackAA.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));
                    PerJunBackAA.transform.localScale = new Vector3(1, 1, 1);
                    PerJunBackAA.transform.localPosition = new Vector3(0, -40 - AddNum * 70, 0);
                    AddNum++;
                }
            }
            // Height is 60 plus 70 per row; for example, 3 rows give 270.
            transform.Find("AllCheng").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 70 * AddNum);
            cityIndex_now++;
        }
        if (AllJunNum_Back_Last != AllJunNum_Back)
        {
            AllJunNum_Back_Last = AllJunNum_Back;
            transform.Find("HuiJunNum").GetComponent<Text>().text = AllText.Text_UIA[480][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(AllJunNum_Back));
        }
    }
    void SureBT()
    {
        // Covers only the rows created so far. Cities that UpdateShow has not reached yet have no
        // rows.
        for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
        {
            transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunBack>().ChangeJunNum();
        }
        string[] XieZhuA = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][11].Split('|');
        // Event field 1 is split on '|': part 0 is read as a city index and part 1 as a member id.
        // Values of 0 or more go through Get_Memberindex, -1 goes through the Member_now search
        // below, and lower values go through neither.
        int CityIndexA = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][1].Split('|')[0]);
        if (CityIndexA >= 0)
        {
            FormulaData.MemberDataChangeForState(0, 1, CityIndexA, 0, FormulaData.Get_Memberindex(CityIndexA, 0, Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][1].Split('|')[1]));
        }
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            if (CityIndexA == -1 && Mainload.Member_now[i][0] == Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][1].Split('|')[1])
            {
                FormulaData.MemberDataChangeForState(0, 1, -1, 0, i);
            }
            // Each id in field 11 is compared with this member's id; the break stops after the
            // first hit.
            for (int j = 0; j < XieZhuA.Length; j++)
            {
                if (XieZhuA[j] == Mainload.Member_now[i][0])
                {
                    FormulaData.MemberDataChangeForState(0, 1, -1, 0, i);
                    break;
                }
            }
        }
        // Field 3 is read before RemoveAt; afterwards the index would point at another event or
        // past the end.
        CreateMemberEvent.FinishTask_HD("87", Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3]);
        Mainload.WarEvent_Now.RemoveAt(Mainload.WarEventIndex_Click);
        Mainload.isWarEventInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        // Hides the panel without calling ChangeJunNum or clearing
        // Mainload.isWarEventInfoPanelOpen.
        gameObject.SetActive(false);
    }
}
