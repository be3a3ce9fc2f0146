/*
 * Lets the player choose a charge to file against the holder of a city office slot. On enable it
 * resolves the accused from GuanData ("city|slot") and collects the event ids already in the
 * accused's column 13. It also shows a member button for the slot-4 holder and a two-column grid
 * with one PerTanHe row per entry in Mainload.CanTanHeEventID, marking the charges the accused
 * already has. SureBT needs TanHeEventIDSelect to be 0 or more. It adds the member event, appends
 * a record to KingCityData_now[14], removes a matching existing event and changes the relation
 * value. With no selection it only posts a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityDataPanelJ : MonoBehaviour
{

    private GameObject PerTanHeA;
    private GameObject PerMemberBTA;

    /// <summary>
    /// "cityId|slotIndex". It is parsed in OnEnableData, so it must be set before activation.
    /// </summary>
    public string GuanData;

    /// <summary>
    /// Used in SureBT both to find an existing event to remove and to index AllMemberEventData for
    /// the relation change.
    /// </summary>
    public int EventIDSelect;
    /// <summary>
    /// Reset to -1 on each enable, so confirming gives the tip until a value of 0 or more is stored
    /// here.
    /// </summary>
    public int TanHeEventIDSelect;
    public bool isTrueSelect;
    List<string> EventID_L_Have;

    int CityID;
    int MemberIndex_BeiTanHe;
    int ShiajiIndex_BeiTanHe;
    string MemberID_BeiTanHe;

    void Awake()
    {
        PerTanHeA = (GameObject)Resources.Load("PerTanHe");
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEanbleShow();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1286][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1287][Mainload.SetData[4]];

        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        TanHeEventIDSelect = -1;

        CityID = int.Parse(GuanData.Split('|')[0]);

        ShiajiIndex_BeiTanHe = int.Parse(Mainload.CityData_now[CityID][0][int.Parse(GuanData.Split('|')[1])].Split('|')[0]);
        MemberID_BeiTanHe = Mainload.CityData_now[CityID][0][int.Parse(GuanData.Split('|')[1])].Split('|')[1];
        MemberIndex_BeiTanHe = FormulaData.Get_Memberindex(ShiajiIndex_BeiTanHe, 0, MemberID_BeiTanHe);

        EventID_L_Have = new List<string>();
        // Stays empty when column 13 is "null" or the family index is neither -100 nor 0 or more,
        // so no charge is marked as already present.
        string[] ooo = new string[0];

        if (ShiajiIndex_BeiTanHe == -100)
        {
            if (Mainload.Member_Hanmen[MemberIndex_BeiTanHe][13] != "null")
            {
                ooo = Mainload.Member_Hanmen[MemberIndex_BeiTanHe][13].Split('|');
            }
        }
        else if (ShiajiIndex_BeiTanHe >= 0)
        {
            if (Mainload.Member_other[ShiajiIndex_BeiTanHe][MemberIndex_BeiTanHe][13] != "null")
            {
                ooo = Mainload.Member_other[ShiajiIndex_BeiTanHe][MemberIndex_BeiTanHe][13].Split('|');
            }
        }

        for (int i = 0; i < ooo.Length; i++)
        {
            // Keeps only the id before the first '@' of each entry, so "12@a|7@b" gives "12" and
            // "7". Their order matches the order of events in column 13.
            EventID_L_Have.Add(ooo[i].Split('@')[0]);
        }
    }

    void OnEanbleShow()
    {
        for (int i = 0; i < transform.Find("MemberShow").childCount; i++)
        {
            Destroy(transform.Find("MemberShow").GetChild(i).gameObject);
        }

        GameObject oo;

        oo = Instantiate(PerMemberBTA);
        // The button's name carries the Member_now index of the slot-4 holder, looked up under
        // family -1.
        oo.name = FormulaData.Get_Memberindex(-1, 0, Mainload.CityData_now[CityID][0][4].Split('|')[1]).ToString();
        oo.transform.GetComponent<PerMemberBT>().ShowId = 15;

        oo.transform.SetParent(transform.Find("MemberShow"));
        oo.transform.localScale = new Vector3(1, 1, 1);
        oo.transform.localPosition = new Vector3(0, 0, 0);


        for (int i = 0; i < transform.Find("AllZui").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllZui").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Two rows per grid line, with 35 units per line plus 25. Five charges give ceil(2.5) = 3
        // lines, so the height is 130.
        int todu = 25 + 35 * Mathf.CeilToInt(Mainload.CanTanHeEventID.Count * 1.0f / 2);

        transform.Find("AllZui").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, todu);

        for (int i = 0; i < Mainload.CanTanHeEventID.Count; i++)
        {
            GameObject hhh;

            hhh = Instantiate(PerTanHeA);
            hhh.transform.GetComponent<PerTanHe>().ShowID = 1;
            hhh.transform.GetComponent<PerTanHe>().EventID_TanHeEventID = Mainload.CanTanHeEventID[i];
            bool ttt = false;
            // Only the part of the candidate before '|' is compared with the ids already present.
            if (EventID_L_Have.Contains(Mainload.CanTanHeEventID[i].Split('|')[0]))
            {
                ttt = true;
            }
            hhh.transform.GetComponent<PerTanHe>().isTrue = ttt;

            hhh.transform.SetParent(transform.Find("AllZui").Find("Viewport").Find("Content"));
            hhh.transform.localScale = new Vector3(1, 1, 1);
            // Even i goes in the column at x 98 and odd i at x 288, and line floor(i/2) sits at y
            // -25 - 35 * line. So i = 3 is placed at (288, -60).
            hhh.transform.localPosition = new Vector3(98 + 190 * (i % 2), -25 - 35 * Mathf.FloorToInt(i * 1.0f / 2), 0);
        }
    }

    void SureBT()
    {
        if (TanHeEventIDSelect >= 0)
        {
            FormulaData.TaskOrder_AddNum(63, 1);

            string isTrueAdd = "0";
            if (isTrueSelect)
            {
                isTrueAdd = "1";
            }

            CreateMemberEvent.AddMemberEvent(TanHeEventIDSelect.ToString() + "@-1@" + Mainload.CityData_now[CityID][0][4].Split('|')[1] + "@0@" + isTrueAdd, ShiajiIndex_BeiTanHe, 0, MemberIndex_BeiTanHe, -1, Mainload.CityData_now[CityID][0][4].Split('|')[1], false, true);

            // Fields are joined with '~' and '^', and the record is stored after the others in
            // KingCityData_now[14]. There "null" means empty, so the first record replaces it and
            // later ones are joined with '|'.
            string dada = "L~" + TanHeEventIDSelect.ToString() + "~5@4@1@-1@-1~" + isTrueAdd + "^0^1^" + ShiajiIndex_BeiTanHe.ToString() + "^" + MemberID_BeiTanHe + "^-1^" + Mainload.CityData_now[CityID][0][4].Split('|')[1];

            if (Mainload.KingCityData_now[14] == "null")
            {
                Mainload.KingCityData_now[14] = dada;
            }
            else
            {
                Mainload.KingCityData_now[14] = Mainload.KingCityData_now[14] + "|" + dada;
            }

            // The position i in EventID_L_Have is passed as the event index. This relies on column
            // 13 not having changed since OnEnableData split it.
            if (EventID_L_Have.Contains(EventIDSelect.ToString()))
            {
                for (int i = 0; i < EventID_L_Have.Count; i++)
                {
                    if (EventID_L_Have[i] == EventIDSelect.ToString())
                    {
                        CreateMemberEvent.RemoveMember_Event(ShiajiIndex_BeiTanHe, MemberIndex_BeiTanHe, 0, i);

                        break;
                    }
                }
            }

            // The relation shift is the float stored in column 3 of the selected event's
            // AllMemberEventData row.
            FormulaData.RelaxChangeShiJia(MemberIndex_BeiTanHe, float.Parse(Mainload.AllMemberEventData[EventIDSelect][3]), ShiajiIndex_BeiTanHe, 0);

            transform.parent.Find("PanelA").GetComponent<CityDataPanelA>().NewShow();
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[251][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
