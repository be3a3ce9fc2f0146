/*
 * Lets the player pick one of their own people to send into a case event, optionally with a bribe
 * in coins, and then passes everything to PanelD. Three tabs fill the scroll list: SelectA and
 * SelectB list Member_now and Member_qu entries whose city does or does not match ComeToCityID,
 * and SelectC lists MenKe_Now entries. OnEnable resets the bribe and the pick, then opens tab A.
 * The public SelectMember records a pick, and inputA or the held add/reduce buttons change the
 * bribe. SureBT deducts the coins, copies every index to EventGInfoPanelD and swaps panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class EventGInfoPanelF : MonoBehaviour
{
    //第一层
    public int ShiJiaIndex_Guan;            //官的事件（不变）代表武将/门客index
    public int ShiJiaIndex_YuanGao;         //冤告（不变）代表武将/门客index
    public int ShiJiaIndex_BeiGao;          //被告（不变）代表武将/门客index
    //第二层
    public int MemberIndex_Guan;            //官的事件（不变）
    public int MemberIndex_YuanGao;         //冤告的门客index
    public int MemberIndex_BeiGao;          //被告的门客index
    public int MemberClass_YuanGao;         //冤告类型
    public int MemberClass_BeiGao;          //被告类型

    /// <summary>
    /// Row prefab. It is loaded in Awake because Awake runs before OnEnable, and OnEnable already
    /// builds the list through SelectA.
    /// </summary>
    GameObject PerMemberA;
    /// <summary>
    /// Count of rows placed in the current list; it sets each row's position and the content
    /// height.
    /// </summary>
    int AddNum;
    /// <summary>
    /// Kept between 0 and FormulaData.GetCoinsNum() by inputA, C_ReduceBT and C_AddBT, and reset to
    /// 0 on each enable.
    /// </summary>
    int CoinsNum;                           //贿赂金额

    //第三层（不变）
    int MemberClass_song;                   //门客类型
    /// <summary>
    /// Together with MemberClass_song this is the current pick; -1 means nothing is picked, and
    /// SureBT refuses that.
    /// </summary>
    int MemberIndex_song;                   //门客序号

    /// <summary>
    /// Last seen MenKe_Now count, so FixedUpdate can rebuild tab C when that list grows or shrinks.
    /// </summary>
    int MenkeNumLast;
    /// <summary>
    /// Frame counter for held-button repeat; see AddRemoveBT.
    /// </summary>
    int CD_Now;
    /// <summary>
    /// Set true by SelectA and false by SelectB. SelectC leaves it as it was, and its list does not
    /// use it.
    /// </summary>
    bool is_CitySame;                       //是否在同一个城池
    /// <summary>
    /// First '|' field of Mainload.GEventID_Click, compared against each person's city when
    /// filtering.
    /// </summary>
    string ComeToCityID;

    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");             //预制体PerMember
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            CloseBT();
        });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            SureBT();
        });
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate
        {
            SelectA();
        });
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate
        {
            SelectB();
        });
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(delegate
        {
            SelectC();
        });
        InitShow();
    }
    void OnEnable()
    {
        // OnEnableData must run before SelectA, since MemberShow filters on ComeToCityID. On the
        // first activation OnEnable runs before Start, so the list is built before the button
        // listeners exist.
        OnEnableData();
        CoinsNumShow();
        SelectA();
    }

    void FixedUpdate()
    {
        // Only rebuilds while tab C is open, which is marked by its button being non-interactable;
        // tabs A and B are not refreshed here.
        if (MenkeNumLast != Mainload.MenKe_Now.Count) {
            MenkeNumLast = Mainload.MenKe_Now.Count;
            if (!transform.Find("SelectC").GetComponent<Button>().interactable) {
                MemberShow(1);
            }
        }
        // Runs every physics step, so the repeat rate of held buttons is counted in FixedUpdate
        // ticks.
        AddRemoveBT();
    }
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[616][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }


    void OnEnableData()
    {
        CoinsNum = 0;
        MemberClass_song = -1;
        MemberIndex_song = -1;
        ComeToCityID = Mainload.GEventID_Click.Split('|')[0];
        MenkeNumLast = Mainload.MenKe_Now.Count;
    }


    void MemberShow(int id)
    {
        foreach (Transform child in transform.Find("AllMember").Find("Viewport").Find("Content")) {
            Destroy(child.gameObject);
        }
        AddNum = 0;
        if (id == 0) {
            for (int i = 0; i < Mainload.Member_now.Count; i++) {
                // A Member_now row qualifies in two cases. Either column 15 is "0" and the city of
                // the Fudi_now entry named by the first '|' field of column 3 matches
                // ComeToCityID. Or column 15 is "16" and the first '|' part of column 12, split on
                // '@', has "5" at [0], not "0" at [2] and the matching city at [3]. Tab B applies
                // the same tests with the city not matching.
                if (is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0"
                    || (is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5"
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"
                    || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0"
                    || (!is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" 
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"
                    )))) {
                    // Rows must also have column 6 at least Mainload.OldFenjie[1].
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]) {
                        GameObject MemberA = (GameObject)Instantiate(PerMemberA);
                        // The row's name holds its index in the source list; ShowId differs by
                        // list (39 here, 38 for Member_qu, 0 for MenKe_Now).
                        MemberA.name = i.ToString();
                        MemberA.transform.GetComponent<PerMemberBT>().ShowId = 39;
                        MemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        MemberA.transform.localScale = new Vector3(1, 1, 1);
                        MemberA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4), 0);
                        AddNum += 1;
                    }
                }
            }
            for (int i = 0; i < Mainload.Member_qu.Count; i++) {
                // Member_qu rows take their city from column 4, and they need column 5 at least
                // OldFenjie[1] and column 11 equal to "0".
                if (is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]
                    || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])) {
                    if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0") {
                        GameObject MemberA = (GameObject)Instantiate(PerMemberA);
                        MemberA.name = i.ToString();
                        MemberA.transform.GetComponent<PerMemberBT>().ShowId = 38;
                        MemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        MemberA.transform.localScale = new Vector3(1, 1, 1);
                        MemberA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4), 0);
                        AddNum += 1;
                    }
                }
            }
        }
        else if (id == 1) {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++) {
                // Tab C lists MenKe_Now rows whose column 9 has the text "null" in both '|' fields
                // 1 and 2, and whose column 10 is "0"; the city does not matter here.
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" && Mainload.MenKe_Now[i][10] == "0") {
                    GameObject MemberA = (GameObject)Instantiate(PerMemberA);
                    MemberA.name = i.ToString();
                    MemberA.transform.GetComponent<PerMemberBT>().ShowId = 0;
                    MemberA.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    MemberA.transform.localScale = new Vector3(1, 1, 1);
                    MemberA.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -65 - 115 * Mathf.FloorToInt(AddNum / 4), 0);
                    AddNum += 1;
                }
            }
        }

        // The height fits all lines: 5 rows give 65 + 115 * 2 = 295, and an empty list still gets
        // 65.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 65 + 115 * Mathf.CeilToInt(AddNum / 4f));
    }

    void CoinsNumShow()
    {
        transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
    }

    //贿赂金额
    public void inputA()
    {
        // Public handler for the bribe field. Empty or negative input resets to 0 and rewrites the
        // field. Input above the coins on hand is cut to GetCoinsNum() and rewritten, and values
        // in range are kept as typed.
        if (transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "") {
            int inputValue = FormulaData.InputNum(transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
            if (inputValue >= 0) {
                if (inputValue <= FormulaData.GetCoinsNum()) {
                    CoinsNum = inputValue;
                }
                else {
                    CoinsNum = FormulaData.GetCoinsNum();
                    transform.Find("Coins").Find("Num").GetComponent<InputField>().text = CoinsNum.ToString();
                }
            }
            else {
                CoinsNum = 0;
                CoinsNumShow();
            }
        }
        else {
            CoinsNum = 0;
            CoinsNumShow();
        }
    }

    void AddRemoveBT()
    {
        // Reduce wins if both buttons are held. While a button is held, its action fires when
        // CD_Now reaches Mainload.ButtonLongDownCD and the counter restarts at 0, so with a CD of
        // 5 it fires every sixth tick.
        if (transform.Find("C_ReduceBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now >= Mainload.ButtonLongDownCD) {
                CD_Now = 0;
                C_ReduceBT();
            }
            else {
                CD_Now += 1;
            }
        }
        else if (transform.Find("C_AddBT").GetComponent<ButtonLongDown>().isDownLong) {
            if (CD_Now >= Mainload.ButtonLongDownCD) {
                CD_Now = 0;
                C_AddBT();
            }
            else {
                CD_Now += 1;
            }
        }
        else {
            // A large value when nothing is held makes the next press act on its first tick
            // instead of after a full wait.
            CD_Now = 10000;
        }
    }

    void SelectA()
    {
        is_CitySame = true;
        // Tab A sets Mainload.TiliCostIndex to 0 and tab B sets it to 1. SelectC sets it from
        // whether ComeToCityID is one of the Fudi_now cities.
        Mainload.TiliCostIndex = 0;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }

    void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;
        MemberShow(0);
    }

    void SelectC()
    {
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;
        bool is_Inning = false;
        // Searches Fudi_now for an entry whose first '|' field is ComeToCityID; one match is
        // enough.
        for(int i=0; i < Mainload.Fudi_now.Count; i++) {
            if (Mainload.Fudi_now[i][0].Split('|')[0] == ComeToCityID) {
                is_Inning = true;
                break;
            }
        }
        if (is_Inning) {
            Mainload.TiliCostIndex = 0;
        }
        else {
            Mainload.TiliCostIndex = 1;
        }
        MemberShow(1);
    }

    //选中门客
    public void SelectMember(int MemberClass, int MemberIndex)
    {
        // Stores the pick for SureBT and copies column 0 of the chosen row to
        // Mainload.MemberID_Select. Classes 0, 1 and 2 map to Member_now, Member_qu and MenKe_Now;
        // any other class stores the indices but leaves MemberID_Select unchanged. Switching tabs
        // does not clear the pick; only re-enabling does.
        MemberClass_song = MemberClass;
        MemberIndex_song = MemberIndex;
        if (MemberClass == 0) {
            Mainload.MemberID_Select = Mainload.Member_now[MemberIndex][0];
        }
        else if (MemberClass == 1) {
            Mainload.MemberID_Select = Mainload.Member_qu[MemberIndex][0];
        }
        else if (MemberClass == 2) {
            Mainload.MemberID_Select = Mainload.MenKe_Now[MemberIndex][0];
        }
    }

    //贿赂金额--
    void C_ReduceBT()
    {
        // Steps down by 1000 and clamps at 0, so 2500 goes to 1500, 500, then 0. Already at 0, it
        // queues a tip instead.
        if (CoinsNum > 0) {
            CoinsNum -= 1000;
            if (CoinsNum < 0) {
                CoinsNum = 0;
            }
            CoinsNumShow();
        }
        else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });
        }
    }
    //贿赂金额++
    void C_AddBT()
    {
        // Steps up by 1000 but not past the coins on hand: with 2500 on hand, 2000 becomes 2500.
        // At the cap it queues a tip.
        if (CoinsNum < FormulaData.GetCoinsNum()) {
            CoinsNum += 1000;
            if (CoinsNum > FormulaData.GetCoinsNum()) {
                CoinsNum = FormulaData.GetCoinsNum();
            }
            CoinsNumShow();
        }
        else {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    //确定按钮（换页）
    void SureBT()
    {
        if (MemberIndex_song >= 0) {
            // Coins are taken here, before PanelD opens; closing with CloseBT takes none.
            FormulaData.ChangeCoins(-CoinsNum);
            // All fields are set while PanelD is still inactive, so they are in place when it
            // turns on.
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShowID = 1;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().CoinsNum = CoinsNum;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_Guan = ShiJiaIndex_Guan;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_Guan = MemberIndex_Guan;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_YuanGao = ShiJiaIndex_YuanGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().ShijiaIndex_BeiGao = ShiJiaIndex_BeiGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_YuanGao = MemberClass_YuanGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_BeiGao = MemberClass_BeiGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_YuanGao = MemberIndex_YuanGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_BeiGao = MemberIndex_BeiGao;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberClass_Yours = MemberClass_song;
            transform.parent.Find("PanelD").GetComponent<EventGInfoPanelD>().MemberIndex_Yours = MemberIndex_song;
            transform.parent.Find("PanelD").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else {
            // With nothing picked the panel stays open and a tip is queued.
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[44][Mainload.SetData[4]] });
        }
    }
    //取消按钮
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
