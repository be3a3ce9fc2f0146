/*
 * Shows a grid of members who can be picked for the event and hands the pick back to PanelA. Two
 * toggle buttons switch the filter between members tied to the current scene's city and members
 * tied to other cities. Each switch also sets Mainload.TiliCostIndex and rebuilds the grid. PanelA
 * sets ZhiZeData before opening this panel, and SelectBT passes it back unchanged with the chosen
 * list and index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_6_PanelB : MonoBehaviour
{
    /// <summary>
    /// 这里进行选择，然后回到上个界面
    /// </summary>

    public string ZhiZeData;
    bool is_CitySame;

    /// <summary>
    /// Part 1 of Mainload.SceneID, compared against the city part of each member's Fudi entry.
    /// </summary>
    string ComeToCityID;

    GameObject PerMemberBTA;
    void Awake()
    {
        PerMemberBTA = Resources.Load("PerMemberBT") as GameObject;
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        initSize();
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        // Every opening starts on the same-city filter.
        SelectA();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 17;
        }
    }
    void OnEnableData()
    {
        //初始化
        ComeToCityID = Mainload.SceneID.Split('|')[1];
   
    }

    void MemberShow()
    {
        //把目前的仆从显示出来
        int memberNum = 0;
        // Old buttons are destroyed at the end of the frame, so the loop over the original
        // children is not upset by the removal.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A Member_now entry qualifies in two cases. One is status field 15 equal to "0" with
            // its Fudi city matching ComeToCityID (or not matching, for the other-city filter).
            // The other is field 15 equal to "16" with field 12's first '@' part equal to "5", its
            // third part not "0", and its fourth part matching the city (or not).
            if ((is_CitySame && (ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15]== "0") ||
                (is_CitySame   && (ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))) ||
                (!is_CitySame && (ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0" ||
                !is_CitySame  && (ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))))
            {
                // Field 6 must be at least Mainload.OldFenjie[1] for the member to appear.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                {
                    GameObject PerMemberBT = Instantiate(PerMemberBTA);
                    // Buttons are named by list index, and ShowId 101 marks Member_now against 102
                    // for Member_qu, so one selection can be traced back to the right list.
                    PerMemberBT.name = i.ToString();
                    PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 101;
                    PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMemberBT.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Four columns 92 apart, rows 115 apart; for example, the sixth button
                    // (memberNum 5) goes to x = 52 + 92 = 144, y = -60 - 115 = -175.
                    PerMemberBT.transform.localPosition = new Vector3(52+ 92* (memberNum % 4), -60 -115* Mathf.FloorToInt(memberNum / 4f), 0f);
                    memberNum++;
                }
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]) ||
                (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
            {
                // Member_qu entries must have field 5 at least OldFenjie[1] and field 11 equal to
                // "0".
                if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
                {
                    GameObject PerMemberBT = Instantiate(PerMemberBTA);
                    PerMemberBT.name = i.ToString();
                    PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 102;
                    PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMemberBT.transform.localScale = new Vector3(1f, 1f, 1f);
                    PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (memberNum % 4), -60 - 115 * Mathf.FloorToInt(memberNum / 4f), 0f);
                    memberNum++;
                }
            }
        }

        // Content height is 60 plus 115 per started row of four: 5 buttons give 60 + 115 × 2 =
        // 290, and none gives 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(memberNum / 4f));

    }

    void SelectA()
    {
        is_CitySame = true;
        // Each filter writes its own shared index value (0 here, 1 in SelectB) for other code to
        // read.
        Mainload.TiliCostIndex = 0;
        // The active filter's button is disabled so it reads as selected and cannot rebuild the
        // same grid.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();
    }
    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }

    public void SelectBT(int MemberClass, int MemberIndex)
    {

        // PanelA uses MemberClass to choose the list: 0 for Member_now, 1 for Member_qu.
        transform.parent.Find("PanelA").GetComponent<Event_6_PanelA>().SelectMemberToBG(MemberClass, MemberIndex, ZhiZeData);
        gameObject.SetActive(false);
    }

    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
