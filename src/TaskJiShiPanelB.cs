/*
 * Shows a scrollable grid of members who can be sent on the task set in TaskID. Two tabs split the
 * grid into members in the same city as the current scene's city ID and members elsewhere. Each
 * enable reads that city ID from Mainload.SceneID and opens the same-city tab. Each tab click
 * stores its choice in Mainload.TiliCostIndex and rebuilds the grid from Mainload.Member_now and,
 * for tasks 4 and 5, also Mainload.Member_qu. Choosing a member through SelectBT hands the task
 * and member to the sibling PanelF and switches to it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskJiShiPanelB : MonoBehaviour
{
    public int TaskID;

    /// <summary>
    /// True lists members whose city equals MemberOtherCityID, false lists those whose city
    /// differs; only SelectA and SelectB set it, just before they call MemberShow.
    /// </summary>
    private bool is_CitySame = false;
    /// <summary>
    /// Second '|' field of Mainload.SceneID, compared with each member's city in MemberShow.
    /// </summary>
    private string MemberOtherCityID;
    private GameObject PerMemberA;

    void Awake()
    {
        // Loaded in Awake because OnEnable, which builds the grid through SelectA, runs before
        // Start on the first activation and needs the prefab already.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    // Use this for initialization
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        InitShow();
    }

    /// <summary>
    /// Runs on every activation, so the city ID is read again and the same-city tab is reselected
    /// each time the panel appears; on the first activation this happens before Start wires the
    /// buttons.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();
        SelectA();
    }

    void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        MemberOtherCityID = Mainload.SceneID.Split('|')[1];
    }

    void MemberShow()
    {
        int indexNow = 0;
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old entry is removed before the new ones count.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        indexNow = 0;
        // Only TaskIDs 0, 1, 4 and 5 fill the grid; any other value leaves it empty, leaves TipA
        // unchanged and gives a content height of 70.
        if (TaskID == 0)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[521][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A row passes the city test in one of two ways: field 15 is "0" and the city
                // comes from its Fudi_now row (picked by the first '|' part of field 3, city is
                // the first '|' part of that row's field 0); or field 15 is "16" and the first '|'
                // entry of field 12, split on '@', has part 0 equal to "5", part 2 not "0" and
                // gives the city in part 3. The same-city tab needs that city to equal
                // MemberOtherCityID, the other tab needs it to differ.
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16"))
                {
                    // After the city test, field 6 must reach Mainload.OldFenjie[1], the fifth '|'
                    // part of field 4 (the value PanelF reads as sexID_CanYu) must be "1", and
                    // field 26 must be neither "1" nor "3"; tasks 4 and 5 keep only the field 6
                    // test.
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]
                        && Mainload.Member_now[i][4].Split('|')[4] == "1"
                        && Mainload.Member_now[i][26] != "1"
                        && Mainload.Member_now[i][26] != "3")
                    {
                        GameObject PerMember = Instantiate(PerMemberA);
                        // The entry is named by its row index i; ShowId 62 marks entries built
                        // from Member_now.
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 62;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        // Five columns 95 apart and rows 115 apart; for the eighth entry, indexNow
                        // 7, this gives column 2 and row 1, so x = 55 + 190 = 245 and y = -60 -
                        // 115 = -175.
                        PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                        indexNow += 1;
                    }
                }
            }
        }
        else if (TaskID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[522][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16"))
                {
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]
                        && Mainload.Member_now[i][4].Split('|')[4] == "1"
                        && Mainload.Member_now[i][26] != "1"
                        && Mainload.Member_now[i][26] != "3")
                    {
                        GameObject PerMember = Instantiate(PerMemberA);
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 62;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                        indexNow += 1;
                    }
                }
            }
        }
        else if (TaskID == 4)
        {
            // Tasks 4 and 5 list Member_qu rows after the Member_now rows, keeping indexNow so
            // they continue in the same grid.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[417][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16"))
                {
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject PerMember = Instantiate(PerMemberA);
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 62;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                        indexNow += 1;
                    }
                }
            }
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                // A Member_qu row needs field 11 to be "0" and its city, looked up in Fudi_now
                // through the first '|' part of field 4, to match or differ according to the tab;
                // no further checks apply.
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_qu[i][11] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_qu[i][11] == "0"))
                {
                    GameObject PerMember = Instantiate(PerMemberA);
                    PerMember.name = i.ToString();
                    // ShowId 63 marks that this entry's name is an index into Member_qu rather
                    // than Member_now.
                    PerMember.transform.GetComponent<PerMemberBT>().ShowId = 63;
                    PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMember.transform.localScale = new Vector3(1, 1, 1);
                    PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                    indexNow += 1;
                }
            }
        }
        else if (TaskID == 5)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[404][Mainload.SetData[4]];
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3]
                    && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0"
                    && Mainload.Member_now[i][15] == "16"))
                {
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject PerMember = Instantiate(PerMemberA);
                        PerMember.name = i.ToString();
                        PerMember.transform.GetComponent<PerMemberBT>().ShowId = 62;
                        PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        PerMember.transform.localScale = new Vector3(1, 1, 1);
                        PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                        indexNow += 1;
                    }
                }
            }
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_qu[i][11] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]
                    && Mainload.Member_qu[i][11] == "0"))
                {
                    GameObject PerMember = Instantiate(PerMemberA);
                    PerMember.name = i.ToString();
                    PerMember.transform.GetComponent<PerMemberBT>().ShowId = 63;
                    PerMember.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    PerMember.transform.localScale = new Vector3(1, 1, 1);
                    PerMember.transform.localPosition = new Vector3(55 + 95 * (indexNow % 5), -60 - 115 * Mathf.FloorToInt(indexNow / 5f), 0);
                    indexNow += 1;
                }
            }
        }

        // Height covers every started row: with 7 entries CeilToInt(1.4) is 2, giving 70 + 230 =
        // 300; with none it is 70.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>()
            .SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 115 * Mathf.CeilToInt(indexNow / 5f)); //刷新UI覆盖框高度
    }

    void SelectA()
    {
        is_CitySame = true;
        // Stores the chosen tab in the shared Mainload.TiliCostIndex, 0 for same city and 1 for
        // other cities.
        Mainload.TiliCostIndex = 0;
        // The active tab's button is disabled so only the other tab can be clicked.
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
    /// <summary>
    /// Takes the chosen member's list (MemberClass) and row index and moves on to PanelF if the
    /// check passes.
    /// </summary>
    public void SelectBT(int MemberClass, int MemberIndex)
    {
        bool is_Havetili = true;
        // Only tasks 0 and 1 check FormulaData.isHaveHouseMemberNow on the index; tasks 4 and 5 go
        // straight on whatever MemberClass is.
        if (TaskID == 0 || TaskID == 1)
        {
            if (!FormulaData.isHaveHouseMemberNow(MemberIndex))
            {
                is_Havetili = false;
            }
        }
        if (is_Havetili)
        {
            // PanelF's fields are set before it is activated because its OnEnable reads TaskID,
            // MemberClass and memberIndex at once.
            transform.parent.Find("PanelF").GetComponent<TaskJiShiPanelF>().TaskID = TaskID;
            transform.parent.Find("PanelF").GetComponent<TaskJiShiPanelF>().MemberClass = MemberClass;
            transform.parent.Find("PanelF").GetComponent<TaskJiShiPanelF>().memberIndex = MemberIndex;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // On failure this panel stays open and a tip with text row 7 is queued on
            // Mainload.Tip_Show.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
        }
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").Find("SureBT").gameObject.SetActive(true);
        transform.parent.Find("PanelA").Find("CancelBT").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
