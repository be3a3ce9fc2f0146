/*
 * Panel for choosing an event to place on the official who holds a county post, given by GuanData
 * as "city|county|post". Each enable resolves that official's group and index and collects the
 * event IDs already in field 13 of their record. It then rebuilds the view: one PerMemberBT for
 * the member in the city's post 4, and a two-column grid of PerTanHe rows, one for each entry of
 * Mainload.CanTanHeEventID. The PerTanHe rows are flagged when the official already holds that ID.
 * SureBT needs TanHeEventIDSelect to be 0 or more. It adds the event, appends a record to
 * KingCityData_now[14], removes the official's EventIDSelect event if present and refreshes
 * PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class XianDataPanelJ : MonoBehaviour
{
    /// <summary>
    /// 城池ID|县令ID|官员位置
    /// </summary>
    public string GuanData;

    /// <summary>
    /// 传入赴官事件选择的事件ID
    /// </summary>
    public int EventIDSelect;

    /// <summary>
    /// 被攀附的事件ID选择
    /// </summary>
    public int TanHeEventIDSelect;

    /// <summary>
    /// 当前选择的事件是不是可攀附的
    /// </summary>
    public bool isTrueSelect;

    GameObject PerTanHeA;
    GameObject PerMemberBTA;

    /// <summary>
    /// First '@' part of each '|' entry in field 13, kept in the same order, so a list index is
    /// also the entry's position in that field.
    /// </summary>
    List<string> EventID_L_Have;

    int CityID;
    int XianID;

    /// <summary>
    /// Found with FormulaData.Get_Memberindex from the group and member ID stored in the post
    /// field.
    /// </summary>
    int MemberIndex_BeiTanHe;
    int ShiajiIndex_BeiTanHe;
    string MemberID_BeiTanHe;


    void Awake()
    {
        PerTanHeA = (GameObject)Resources.Load("PerTanHe");
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        InitShow();
    }

    void OnEnable()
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
        // Reset on every enable, so SureBT refuses until a new selection sets it.
        TanHeEventIDSelect = -1;

        CityID = int.Parse(GuanData.Split('|')[0]);
        XianID = int.Parse(GuanData.Split('|')[1]);

        ShiajiIndex_BeiTanHe = int.Parse(Mainload.CityData_now[CityID][XianID + 1][int.Parse(GuanData.Split('|')[2])].Split('|')[0]);
        MemberID_BeiTanHe = Mainload.CityData_now[CityID][XianID + 1][int.Parse(GuanData.Split('|')[2])].Split('|')[1];

        MemberIndex_BeiTanHe = FormulaData.Get_Memberindex(ShiajiIndex_BeiTanHe, 0, MemberID_BeiTanHe);

        EventID_L_Have = new List<string>();
        // Stays empty for group -1, or when field 13 is "null", so no row is flagged.
        string[] allEventA = { };


        if(ShiajiIndex_BeiTanHe == -100)
        {
            if (Mainload.Member_Hanmen[MemberIndex_BeiTanHe][13] != "null")
            {
                allEventA = Mainload.Member_Hanmen[MemberIndex_BeiTanHe][13].Split('|');
            }
        }
        else if(ShiajiIndex_BeiTanHe >= 0)
        {
            if (Mainload.Member_other[ShiajiIndex_BeiTanHe][MemberIndex_BeiTanHe][13] != "null")
            {
                allEventA = Mainload.Member_other[ShiajiIndex_BeiTanHe][MemberIndex_BeiTanHe][13].Split('|');
            }
        }


        for (int a = 0; a < allEventA.Length; a++)
        {
            EventID_L_Have.Add(allEventA[a].Split('@')[0]);
        }
    }

    void OnEanbleShow()
    {
        for(int a = 0; a < transform.Find("MemberShow").childCount; a++)
        {
            Destroy(transform.Find("MemberShow").GetChild(a).gameObject);
        }

        GameObject PerMemberBTA1 = Instantiate(PerMemberBTA);
        // The row's name carries the index that Get_Memberindex finds for group -1 and the member
        // ID in the city's post 4.
        PerMemberBTA1.name = FormulaData.Get_Memberindex(-1, 0, Mainload.CityData_now[CityID][0][4].Split('|')[1]).ToString();
        PerMemberBTA1.transform.GetComponent<PerMemberBT>().ShowId = 15;
        PerMemberBTA1.transform.SetParent(transform.Find("MemberShow"));
        PerMemberBTA1.transform.localScale = new Vector3(1, 1, 1);
        PerMemberBTA1.transform.localPosition = new Vector3(0, 0, 0);

        for(int a = 0; a < transform.Find("AllZui").Find("Viewport").Find("Content").childCount; a++)
        {
            Destroy(transform.Find("AllZui").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        // Two rows fit per line: 5 events give 3 lines, so the height is 25 + 105 = 130.
        transform.Find("AllZui").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 25 + 35 * Mathf.CeilToInt(Mainload.CanTanHeEventID.Count / 2f));

        for(int a = 0; a < Mainload.CanTanHeEventID.Count; a++)
        {
            GameObject PerTanHeA1 = Instantiate(PerTanHeA);
            PerTanHeA1.transform.GetComponent<PerTanHe>().ShowID = 0;
            PerTanHeA1.transform.GetComponent<PerTanHe>().EventID_TanHeEventID = Mainload.CanTanHeEventID[a];
            bool is1 = false;
            // Compares only the part before the first '|' of the entry with the official's event
            // IDs.
            if (EventID_L_Have.Contains(Mainload.CanTanHeEventID[a].Split('|')[0]))
            {
                is1 = true;
            }
            PerTanHeA1.transform.GetComponent<PerTanHe>().isTrue = is1;//是否可以被攀附
            PerTanHeA1.transform.SetParent(transform.Find("AllZui").Find("Viewport").Find("Content"));
            PerTanHeA1.transform.localScale = new Vector3(1, 1, 1);
            // Even indexes go in the left column (x = 98) and odd ones in the right (x = 288);
            // e.g. index 3 lands at x = 288, y = -25 - 35 = -60.
            PerTanHeA1.transform.localPosition = new Vector3(98 + 190 * (a % 2), -25 - 35 * Mathf.FloorToInt(a / 2f), 0);
        }

        
    }

    void SureBT()
    {
        if(TanHeEventIDSelect >= 0)
        {
            FormulaData.TaskOrder_AddNum(63, 1);

            string istrue1 = "0";
            if (isTrueSelect)
            {
                istrue1 = "1";
            }

            // The event string is "selected ID@-1@post-4 member ID@0@flag", where the flag is "1"
            // when isTrueSelect is set.
            CreateMemberEvent.AddMemberEvent(TanHeEventIDSelect.ToString() + "@-1@" + Mainload.CityData_now[CityID][0][4].Split('|')[1] + "@0@" + istrue1, ShiajiIndex_BeiTanHe, 0, MemberIndex_BeiTanHe, -1, Mainload.CityData_now[CityID][0][4].Split('|')[1], false, true);

            string RecordStr = "L~" + TanHeEventIDSelect.ToString() + "~5@4@1@-1@-1~" + istrue1 + "^0^1^" + ShiajiIndex_BeiTanHe.ToString() + "^" + MemberID_BeiTanHe + "^-1^" + Mainload.CityData_now[CityID][0][4].Split('|')[1];

            // KingCityData_now[14] is "null" when empty; otherwise records are joined with '|'.
            if (Mainload.KingCityData_now[14] == "null")
            {
                Mainload.KingCityData_now[14] = RecordStr;
            }
            else
            {
                Mainload.KingCityData_now[14] += "|" + RecordStr;
            }



            // Removes only the first matching entry, at the index taken from EventID_L_Have as it
            // stood on enable.
            if (EventID_L_Have.Contains(EventIDSelect.ToString()))
            {
                for(int a = 0; a < EventID_L_Have.Count; a++)
                {
                    if(EventID_L_Have[a] == EventIDSelect.ToString())
                    {
                        CreateMemberEvent.RemoveMember_Event(ShiajiIndex_BeiTanHe, MemberIndex_BeiTanHe, 0, a);
                        break;
                    }
                }
            }

            // Column 3 of the EventIDSelect row in AllMemberEventData must parse as a float,
            // otherwise this throws.
            FormulaData.RelaxChangeShiJia(MemberIndex_BeiTanHe, float.Parse(Mainload.AllMemberEventData[EventIDSelect][3]), ShiajiIndex_BeiTanHe, 0);

            transform.parent.Find("PanelA").GetComponent<XianDataPanelA>().NewShow();









            gameObject.SetActive(false);
        }
        else 
        {
            // With no selection the panel stays open and only a tip is queued.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[251][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
