/*
 * Lets the player choose one of their own members as commander for a war event. OnEnable finds the
 * event row matching PosiEvent and fills a four-column grid with qualifying members. SelectBT
 * takes a Member_now index and stores that member in the event's column 1 as "-1|id". It then
 * updates the member's state and story and refreshes the war report entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_10_PanelE : MonoBehaviour
{
    public string PosiEvent;
    public string ZhanbaoName;

    private int WarEventIndex;

    private GameObject PerMemberBTA;
    private int AddNum;

    private void Awake()
    {
        PerMemberBTA = Resources.Load<GameObject>("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[471][Mainload.SetData[4]];
    }

    /// <summary>
    /// WarEventIndex keeps its previous value if no event matches PosiEvent.
    /// </summary>
    private void OnEnableData()
    {
        AddNum = 0;
        for(int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if(Mainload.WarEvent_Now[i][3] == PosiEvent)
            {
                WarEventIndex = i;
                break;
            }
        }
    }

    private void OnEnableShow()
    {
        for(int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for(int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A member is listed when column 6 is at least Mainload.OldFenjie[1], column 15 is
            // "0", and FormulaData.is_WuGuan accepts the first '|' field of column 12.
            if(int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0" && FormulaData.is_WuGuan(Mainload.Member_now[i][12].Split('|')[0]))
            {
                GameObject memberBT = Instantiate(PerMemberBTA);
                // The button is named after its Member_now index.
                memberBT.name = i.ToString();
                memberBT.transform.GetComponent<PerMemberBT>().ShowId = 86;
                memberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                memberBT.transform.localScale = new Vector3(1, 1, 1);
                // Four buttons per row, 92 apart horizontally and 115 vertically; the sixth member
                // (AddNum 5) lands at (144, -180).
                memberBT.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), (-65) - 115 * Mathf.FloorToInt(AddNum / 4), 0);
                AddNum++;
            }
        }
        // Content height counts partial rows: 5 members give ceil(1.25) = 2 rows, so 65 + 230 =
        // 295.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }

    public void SelectBT(int MemberIndex)
    {
        // The "-1|" prefix marks an own member, which is how Event_10_PanelC looks up the
        // commander's troop cap.
        Mainload.WarEvent_Now[WarEventIndex][1] = "-1|" + Mainload.Member_now[MemberIndex][0];
        FormulaData.MemberDataChangeForState(10, 1, -1, 0, MemberIndex);
        // ChangeMemberSHEndGX is called only when the first '@' field of column 12 is "2", with
        // the fourth '@' field as its first argument.
        if(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[0] == "2")
        {
            FormulaData.ChangeMemberSHEndGX(int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[3]), -1, 0, MemberIndex);
        }
        transform.parent.Find("PanelA").Find("AllZhanBao").Find("Viewport").Find("Content").Find(ZhanbaoName).GetComponent<PerZhanBao>().ActABT();

        //概要
        int A = int.Parse(Mainload.WarEvent_Now[WarEventIndex][3].Split('|')[0]);
        int B = int.Parse(Mainload.WarEvent_Now[WarEventIndex][3].Split('|')[1]);
        // The story text uses the city name, with the county name appended when the event is at a
        // county.
        string posiname = AllText.Text_City[A][Mainload.SetData[4]].Split('~')[0];
        if(B != -1)
        {
            posiname += AllText.Text_City[A][Mainload.SetData[4]].Split('~')[1].Split('|')[B];
        }
        FormulaData.AddMemberStory(0, -1, MemberIndex, "91", posiname, "null");

        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
