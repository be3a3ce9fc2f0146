/*
 * Builds a scrollable grid of member buttons for the action chosen in the parent Act_MemberHD
 * panel, then sends the picked member on to the next step. Each time the panel is enabled, it
 * reads ActID_Click from the parent, clears the grid and creates one copy of the PerMemberBT
 * prefab for each member that passes that action's filters, four per row. SelectBT takes the
 * chosen index and class ID. For A3 it stores them on the parent and opens PanelD; for the other
 * actions it fills ActShowPanelA, activates it and hides the parent. Closing returns to the
 * parent's PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Act_MemberHDPanelB : MonoBehaviour
{
    /// <summary>
    /// Prefab loaded once in Awake and cloned for every grid button.
    /// </summary>
    private GameObject perMemberBTA;
    /// <summary>
    /// Action code copied from the parent on each enable. Both the grid filters and SelectBT branch
    /// on it, and a code other than A0 to A4 gives an empty grid and makes SelectBT do nothing.
    /// </summary>
    private string ActID_Click;
    
    void Awake()
    {
        perMemberBTA = Resources.Load("PerMemberBT") as GameObject;
    }


    void Start()
    {
        // The listener is added once in Start, not in OnEnable, so enabling the panel again does
        // not stack duplicate handlers.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });
    }

    void OnEnable()
    {
        // Data is read before showing because the grid filters on ActID_Click; the value is taken
        // afresh on each enable, so reopening for another action rebuilds the grid for that
        // action.
        OnEnableData();
        OnEanbleShow();
    }

    void OnEnableData()
    {
        ActID_Click = transform.parent.GetComponent<Act_MemberHD>().ActID_Click;
    }

    void OnEanbleShow()
    {
        int buttonCount = 0;
        // Destroy is deferred to the end of the frame, so childCount does not shrink inside this
        // loop and every old child is reached by index. The new buttons below sit alongside the
        // old ones until then.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // A0 lists candidates from two sources, Member_now and then Member_qu. Both loops share
        // buttonCount, so the second group continues the same grid.
        if(ActID_Click=="A0")
        {
            //替人，选择想要替身的人
            Mainload.TiliCostIndex = 1;
            // The tip depends on whether part 4 of the acting member's '|'-split field 2 is "1":
            // text 985 if so, 986 otherwise. TiliCostIndex is 1 in this branch and 0 in the
            // others.
            if(Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][2].Split('|')[4]=="1")
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[985][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[986][Mainload.SetData[4]];
            }
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A Member_now entry qualifies only if its field 6 is at least OldFenjie[1] and
                // part 4 of its '|'-split field 4 differs from the acting member's part 4.
                // Further, field 26 must be 0, 2, 4, 5 or 6, field 15 must be "0", and the first
                // '@' part of field 12's first '|' part must not be "5". int.Parse throws if field
                // 6 is not an integer.
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][4].Split('|')[4] != Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][2].Split('|')[4])
                {//是自己派系
                    if (Mainload.Member_now[i][26] == "0" || Mainload.Member_now[i][26] == "2" || Mainload.Member_now[i][26] == "4" || Mainload.Member_now[i][26] == "5" || Mainload.Member_now[i][26] == "6")
                    {//是自由身份
                        if(Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0]!= "5")
                        {//是活着
                            GameObject PerMemberBT = Instantiate(perMemberBTA);
                            // The name holds the index into the list being scanned (Member_now
                            // here, Member_qu below, Member_King_qu for A4), so it only means
                            // something against that list. ShowId 79 and 148 tell the two A0
                            // sources apart.
                            PerMemberBT.name = i.ToString();
                            PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 79;
                            PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            PerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                            // Four columns, 92 apart, with rows 115 apart. For example, buttonCount = 5
                            // gives (144, -180).
                            PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (buttonCount % 4), -65 - 115 * Mathf.FloorToInt(buttonCount / 4), 0);
                            buttonCount += 1;
                        }
                    }
                }
            }

            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                // Member_qu entries only need field 11 equal to "0" and a part 4 of '|'-split
                // field 2 that differs from the acting member's.
                if (Mainload.Member_qu[i][11] == "0"&& Mainload.Member_qu[i][2].Split('|')[4] != Mainload.Member_King[transform.parent.GetComponent<Act_MemberHD>().MemberIndexA][2].Split('|')[4])
                { //是自由身份  
                    GameObject PerMemberBT = Instantiate(perMemberBTA);
                    PerMemberBT.name = i.ToString();
                    PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 148;
                    PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                    PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (buttonCount % 4), -65 - 115 * Mathf.FloorToInt(buttonCount / 4), 0);
                    buttonCount += 1;
                }
            }
        }
        else if(ActID_Click == "A1"|| ActID_Click == "A2" || ActID_Click == "A3")
        {
            //道具精灵，选择想要成为精灵的人
            Mainload.TiliCostIndex = 0;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[575][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Field 12's first '|' part, split on '@', must read "5", then a number of at
                // least 4, then anything but "0". Parts 1 and 2 must exist, or the indexing
                // throws.
                if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) >= 4 && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0")
                {//是本门人
                    // Field 15 may be "16" or "0" here, while the A0 filter accepts only "0".
                    if (Mainload.Member_now[i][15]== "16" || Mainload.Member_now[i][15] == "0")
                    {//是自由身
                        // Strictly greater than OldFenjie[1], whereas the A0 filter also accepts
                        // equality.
                        if(int.Parse(Mainload.Member_now[i][6]) > Mainload.OldFenjie[1])
                        {//是最新世界
                            GameObject PerMemberBT = Instantiate(perMemberBTA);
                            PerMemberBT.name = i.ToString();
                            PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 79;
                            PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            PerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                            PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (buttonCount % 4), -65 - 115 * Mathf.FloorToInt(buttonCount / 4), 0);
                            buttonCount += 1;
                        }
                    }
                }
            }
        }
        else if (ActID_Click == "A4")
        {
            //借宿寄宿，选择骑宿和寄宿玩家
            Mainload.TiliCostIndex = 0;
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[987][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
            {
                // Takes Member_King_qu entries whose part 1 of '|'-split field 2 is "-1" and whose
                // field 9 is "0".
                if (Mainload.Member_King_qu[i][2].Split('|')[1] == "-1" && Mainload.Member_King_qu[i][9] == "0")
                {//是未结婚的协灵
                    // The acting member comes from Member_King (PerMemberKingPanel), never from
                    // this list, so no entry is hidden.
                    bool show = true;
                    if(show)
                    {
                        GameObject PerMemberBT = Instantiate(perMemberBTA);
                        PerMemberBT.name = i.ToString();
                        PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 104;
                        // ShijiaIndex -2 is set only on these A4 buttons; the A0 to A3 buttons
                        // keep the prefab's value.
                        PerMemberBT.transform.GetComponent<PerMemberBT>().ShijiaIndex = -2;
                        PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                        PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (buttonCount % 4), -65 - 115 * Mathf.FloorToInt(buttonCount / 4), 0);
                        buttonCount += 1;
                    }
                }
            }
        }

        // The height fits ceil(buttonCount/4) rows plus a 100 margin. For example, 5 buttons give 330 and
        // none gives 100.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100 + 115 * Mathf.CeilToInt(buttonCount / 4f));
    }

    //选择按钮，激活界面表达征召过程
    public void SelectBT(int MemberIndexB, int MemberClassID)
    {
        // A0, A1, A2 and A4 run the same steps and differ only in ShowID (146, 127, 149, 147) and,
        // for A4, in ShijiaIndexB.
        if (ActID_Click == "A0")
        {
            // The acting side comes from the parent and the chosen side from the arguments. All
            // fields are assigned before SetActive(true), so they are already in place when the
            // panel's enable callbacks run.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 146;
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            // SendMessage calls CloseMemberPanel on every script of the grandparent object and
            // logs an error if none of them has it.
            transform.parent.parent.SendMessage("CloseMemberPanel");
            // PanelA is re-enabled before this panel and the parent are hidden, so the parent
            // shows PanelA rather than this list the next time it opens.
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else if (ActID_Click == "A1")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 127;
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else if (ActID_Click == "A2")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 149;
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
        }
        else if (ActID_Click == "A3")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            // A3 keeps the flow inside the parent: the pick is stored on Act_MemberHD and PanelD
            // opens. ActShowPanelA gets only the acting side and stays inactive, and the parent
            // stays visible.
            transform.parent.GetComponent<Act_MemberHD>().MemberIndex_B = MemberIndexB;
            transform.parent.GetComponent<Act_MemberHD>().MemberB_ClassID = MemberClassID;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if(ActID_Click == "A4")
        {
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<Act_MemberHD>().MemberIndexA;
            // For A4 the chosen member's ShijiaIndexB is the acting member's ShijiaIndexA instead
            // of -1.
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = transform.parent.GetComponent<Act_MemberHD>().ShijiaIndexA;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
            transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 147;
            transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.parent.SendMessage("CloseMemberPanel");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
;        }
    }

    //关闭按钮
    void CloseBT()
    {
        // Leaves the parent open and returns to PanelA without touching ActShowPanelA.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
