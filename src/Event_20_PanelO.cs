/*
 * Lets the player pick who will treat a member during an event, either a doctor from a city's
 * doctor list or an eligible family member. OnEnable reads the event at the head of
 * Mainload.Event_now to find the member being treated and their city, then shows the doctor tab.
 * Both tabs rebuild a five-column button grid in the AllMember scroll view. Clicked buttons call
 * back into SelectMemberA (doctor, which costs coins) or SelectMember (member). Either call hands
 * the choice to PanelF through its public fields, activates PanelF and hides PanelA and this
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Event_20_PanelO : MonoBehaviour {

    /// <summary>
    /// Copied into PanelF on either kind of selection; it is not read anywhere else in this panel.
    /// </summary>
    public int ShiajiaEventID;
    public int EventIndex;

    /// <summary>
    /// Public, but OnEnableData overwrites it on every activation. If none of its three branches
    /// matches, the value from the previous activation stays.
    /// </summary>
    public int CityID;

    //0是医官 1是成员
    private int MemberShowID;
    private int DoctorIndex;
    //本次负责匹制的医官消耗银钱数量
    private int CoinsNum;
    private int MemberIndex_Beizhiliao;

    /// <summary>
    /// Prefabs are loaded in Awake because Unity runs OnEnable before Start on the first
    /// activation, and OnEnableShow already instantiates them.
    /// </summary>
    private GameObject PerMemberA;
    private GameObject PerMemberDoctor;

    private void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
        PerMemberDoctor = (GameObject)Resources.Load("PerDoctor");
    }

    // Use this for initialization
    void Start()
    {
        // Listeners are added once in Start, so re-enabling the panel does not stack duplicate
        // handlers.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(MemSelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(MemSelectB);

        initSize();
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    private void initSize()
    {
        // SetData[4] is also the column index into the AllText tables, so the label size follows
        // the selected text column.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 18;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().fontSize = 16;
            transform.Find("SelectB").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    private void initShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1135][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1136][Mainload.SetData[4]];
    }

    /// <summary>
    /// Field 1 of the current event is split on '|', and its second part is split on '@' into three
    /// values. The first value picks the branch: a value of 0 or more indexes ShiJia_Now, and -1
    /// means the player's own member, with the second value choosing Member_now (0) or Member_qu
    /// (1). The third value is passed through to Get_Memberindex in every branch.
    /// </summary>
    private void OnEnableData()
    {
        // The cost is reset so an earlier doctor choice does not carry over; SelectMemberA sets it
        // again.
        CoinsNum = 0;
        if (int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]) >= 0)
        {
            //这个人是行动成员
            MemberIndex_Beizhiliao = FormulaData.Get_Memberindex(int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]), int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[1]), Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);
            // Here the city comes from field 5 of the household record, taken before its first
            // '|'.
            CityID = int.Parse(Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0])][5].Split('|')[0]);
        }
        else if (Mainload.Event_now[0][1].Split('|')[1].Split('@')[0] == "-1" && Mainload.Event_now[0][1].Split('|')[1].Split('@')[1] == "0")
        {
            //这个人是交易监官
            MemberIndex_Beizhiliao = FormulaData.Get_Memberindex(-1, 0, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);
            //初始化城市ID
            CityID = int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[MemberIndex_Beizhiliao][3].Split('|')[0])][0].Split('|')[0]);
        }
        else if (Mainload.Event_now[0][1].Split('|')[1].Split('@')[0] == "-1" && Mainload.Event_now[0][1].Split('|')[1].Split('@')[1] == "1")
        {
            MemberIndex_Beizhiliao = FormulaData.Get_Memberindex(-1, 1, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);

            // Same lookup for Member_qu, except the residence is in field 4.
            CityID = int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_qu[MemberIndex_Beizhiliao][4].Split('|')[0])][0].Split('|')[0]);
        }
    }

    private void OnEnableShow()
    {
        // Every activation opens on the doctor tab, so the tab buttons and the grid match
        // MemberShowID.
        MemSelectA();
    }

    /// <summary>
    /// The tab whose list is being shown is disabled, so clicking it again cannot rebuild the same
    /// list.
    /// </summary>
    private void MemSelectA()
    {
        MemberShowID = 0;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();
    }
    private void MemSelectB()
    {
        MemberShowID = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }

    private void MemberShow()
    {
        if (MemberShowID == 0)
        {
            //先删除以前的物体
            for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount stays the same while
                // this loop runs and every old child is reached.
                Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
            }

            int Num = 0;
            for (int i = 0; i < Mainload.Doctor_now[CityID].Count; i++)
            {
                GameObject perBT = Instantiate(PerMemberDoctor);
                // The button's name is its index in Doctor_now[CityID], and the button also
                // receives CityID.
                perBT.name = i.ToString();
                perBT.transform.GetComponent<PerDoctor>().CityID = CityID;
                perBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                perBT.transform.localScale = new Vector3(1, 1, 1);
                // Five buttons per row, 95 apart horizontally and 140 apart vertically. For
                // example, Num 7 lands in column 2, row 1: x = 55 + 190 = 245 and y = -60 - 140 =
                // -200.
                perBT.transform.localPosition = new Vector3(55 + 95 * (Num % 5), -60 - 140 * Mathf.FloorToInt(Num / 5f), 0);
                Num++;
            }

            //设置滚动条大小
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 140 * Mathf.CeilToInt(Num / 5f));
        }
        else if(MemberShowID == 1)
        {
            //先删除以前的物体
            for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
            {
                Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
            }

            int Num = 0;

            // Member_now buttons are placed first and Member_qu buttons follow; Num keeps counting
            // across both loops, so they share one grid.
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                //判定是否可以显示出来
                if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0] 
                    && Mainload.Member_now[i][15] == "0" 
                    && Mainload.Member_now[i][4].Split('|')[6] == "2")
                {
                    GameObject perBT = Instantiate(PerMemberA);
                    perBT.name = i.ToString();
                    // ShowId 55 marks a Member_now entry and 56 a Member_qu entry. Together with
                    // the name holding the list index, this tells the button which list it belongs
                    // to.
                    perBT.transform.GetComponent<PerMemberBT>().ShowId = 55;
                    perBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    perBT.transform.localScale = new Vector3(1, 1, 1);
                    // Member rows are 115 apart, shorter than the 140 used for doctor rows.
                    perBT.transform.localPosition = new Vector3(55 + 95 * (Num % 5), -60 - 115 * Mathf.FloorToInt(Num / 5f), 0);
                    Num++;
                }
            }

            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                //判定是否可以显示出来
                if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[0]  
                    && Mainload.Member_qu[i][11] == "0" 
                    && Mainload.Member_qu[i][2].Split('|')[6] == "2")
                {
                    GameObject perBT = Instantiate(PerMemberA);
                    perBT.name = i.ToString();
                    perBT.transform.GetComponent<PerMemberBT>().ShowId = 56;
                    perBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    perBT.transform.localScale = new Vector3(1, 1, 1);
                    perBT.transform.localPosition = new Vector3(55 + 95 * (Num % 5), -60 - 115 * Mathf.FloorToInt(Num / 5f), 0);
                    Num++;
                }
            }

            //设置滚动条大小
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(Num/5f));

        }
    }

    //选定了医官
    public void SelectMemberA(int MemberIndex)
    {
        // MemberIndex is the doctor's index within Doctor_now[CityID], matching the button names
        // set in MemberShow.
        DoctorIndex = MemberIndex;
        //获取本次花费的数量
        CoinsNum = FormulaData.CostForDoctor(int.Parse(Mainload.Doctor_now[CityID][DoctorIndex][2].Split('|')[4]));
        // MemberID_Select is written before the coin check, so it changes even when the player
        // cannot pay.
        Mainload.MemberID_Select = Mainload.Doctor_now[CityID][DoctorIndex][0];
        //先扣除银钱
        if (FormulaData.GetCoinsNum() >= CoinsNum)
        {
            // Coins are deducted only after the balance has been checked against CoinsNum, so the
            // balance cannot be driven below the cost here.
            FormulaData.ChangeCoins(-CoinsNum);

            transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShiajiaEventID;
            // MemberClass -1 tells PanelF that a doctor is treating, with memberIndex holding the
            // doctor index; ShijiaIndex is left as it is on this path.
            transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = -1;
            transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex;
            transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().EventIndex = EventIndex;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // With too few coins, a type "1" tip is queued and the panel stays open so another
            // choice can be made.
            Mainload.Tip_Show.Add(new List<string> { "1",AllText.Text_TipShow[8][Mainload.SetData[4]] });
            return;
        }
    }

    //选定别的成员
    public void SelectMember(List<int> MemberData)
    {
        // MemberData[0] is the member class and MemberData[1] the index within that class's list.
        // No coins are charged on this path.
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = ShiajiaEventID;
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = -1;
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = MemberData[0];
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberData[1];
        transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().EventIndex = EventIndex;
        transform.parent.Find("PanelF").gameObject.SetActive(true);
        transform.parent.Find("PanelA").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CloseBT()
    {
        // Closing hands control back to PanelA's selection buttons without resolving the event.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }
}
