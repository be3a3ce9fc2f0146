/*
 * Shows a grid of buttons for members that pass a city and status filter, and passes the picked
 * member on to the ActShowPanelA sibling. On each enable it reads the parent MemberEventPanel to
 * find a reference city ID and sets the tip text from its own ShowID. It then runs SelectA, which
 * switches to same-city mode and rebuilds the grid; SelectB rebuilds it for members outside that
 * city. MemberShow scans Mainload.Member_now and Mainload.Member_qu and instantiates one
 * PerMemberBT prefab per match. SelectMember copies the parent's indices and the chosen member
 * into ActShowPanelA, opens it and closes the panels around it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemberEventPanelB : MonoBehaviour
{
    /// <summary>
    /// Mode of this panel, public and never assigned here, so it must be set before the object is
    /// enabled. OnEnableShow, MemberShow and SelectMember branch on it separately from the parent's
    /// ShowID. Values 0, 1 and 3 are handled; any other value leaves the tip text unchanged and
    /// yields an empty grid.
    /// </summary>
    public int ShowID;
    /// <summary>
    /// True in same-city mode (SelectA) and false in other-city mode (SelectB); MemberShow flips
    /// each city comparison between equal and not equal by it.
    /// </summary>
    private bool is_CitySame;
    /// <summary>
    /// Reference city ID that MemberShow compares each member's city against. OnEnableData
    /// refreshes it, and it keeps its previous value when none of that method's cases match.
    /// </summary>
    private string MemberOtherCityID;
    private GameObject PerMemberA;
    private void Awake()
    {
        // Awake runs before OnEnable, so the prefab is loaded before the first MemberShow
        // instantiates it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    private void Start()
    {
        // Start runs after the first OnEnable, so the listeners and button labels are not yet in
        // place during that first SelectA call. They are wired once here and persist across later
        // enables.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        initSize();
        InitShow();
    }
    private void OnEnable()
    {
        // Order matters: the city ID and tip must be set before SelectA builds the grid. SelectA
        // also resets the mode to same-city on every enable, whatever was chosen last time.
        OnEnableData();
        OnEnableShow();
        SelectA();
    }
    private void initSize()
    {
        // Mainload.SetData[4] picks font size 18 when it is 0 and 16 for any other value; the same
        // value indexes the text tables in InitShow and OnEnableShow.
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
    private void InitShow()
    {
        // Button labels are text entries 265 and 266, taken from the column given by
        // Mainload.SetData[4]. They are set once, since Start runs only once.
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // Derives the reference city from the parent's state; the parent component is looked up
        // anew in every condition.
        if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 0 || transform.parent.GetComponent<MemberEventPanel>().ShowID == 1)
        {
            if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 2)
            {
                // SceneID is split on '|'. With tag M, the second part indexes Fudi_now, and the
                // leading part of that row's first field is the city ID. With tag S, the second
                // part is the city ID itself; for example "S|7" gives "7". Other tags leave the
                // field unchanged.
                if (Mainload.SceneID.Split('|')[0] == "M")
                {
                    MemberOtherCityID = Mainload.Fudi_now[int.Parse(Mainload.SceneID.Split('|')[1])][0].Split('|')[0];
                }
                else if (Mainload.SceneID.Split('|')[0] == "S")
                {
                    MemberOtherCityID = Mainload.SceneID.Split('|')[1];
                }

            }
            else if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 4)
            {
                // ShowPosi 4 takes the leading '|' part of field 5 of the ShiJia_Now row at the
                // parent's ShijiaIndex.
                MemberOtherCityID = Mainload.ShiJia_Now[transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex][5].Split('|')[0];
            }
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
        {
            // Parent ShowID 2 uses the city of the Member_now row at the parent's MemberIndex. The
            // leading part of field 3 indexes Fudi_now, and the leading part of that row's first
            // field is the city. A non-numeric field makes int.Parse throw FormatException.
            MemberOtherCityID = Mainload.Fudi_now[int.Parse(Mainload.Member_now[transform.parent.GetComponent<MemberEventPanel>().MemberIndex][3].Split('|')[0])][0].Split('|')[0];
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
        {
            // Parent ShowID 3 does the same through Member_qu, whose index field is 4 instead of
            // 3.
            MemberOtherCityID = Mainload.Fudi_now[int.Parse(Mainload.Member_qu[transform.parent.GetComponent<MemberEventPanel>().MemberIndex][4].Split('|')[0])][0].Split('|')[0];
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 4 || transform.parent.GetComponent<MemberEventPanel>().ShowID == 5)
        {
            if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 5)
            {
                // With "-1", same-city mode lists only entries whose city string is "-1", and
                // other-city mode lists every entry with a different string. Parent ShowID 4 or 5
                // with any other ShowPosi keeps the old city ID.
                MemberOtherCityID = "-1";
            }
        }
    }
    private void OnEnableShow()
    {
        // Own ShowID 0 or 3 uses tip text 514 and ShowID 1 uses 1134; other values leave TipA
        // showing whatever it had.
        if(ShowID == 0 || ShowID == 3)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
        }
        else if(ShowID == 1)
        {
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1134][Mainload.SetData[4]];
        }
    }
    private void MemberShow()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old button is removed. The old buttons still exist while the new ones are
        // added below.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // j counts buttons placed across both member lists, so Member_qu buttons continue the grid
        // after the Member_now ones and the final height covers both.
        int j = 0;
        // The three branches differ only in which list skips the entry at the parent's
        // MemberIndex. Parent ShowID 2 skips it in Member_now and 3 skips it in Member_qu,
        // matching the list OnEnableData read the city from; all other parent modes skip nothing.
        if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
        {
            for(int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // A Member_now entry's city comes from one of two sources. When field 15 is "0",
                // it is the home city, via field 3 into Fudi_now. When field 15 is "16", it is the
                // fourth '@' part of field 12's leading segment, provided that segment's first '@'
                // part is "5" and its third is not "0". Own ShowID 0 or 3 also needs field 6,
                // parsed as an int, to be at least Mainload.OldFenjie[1]. ShowID 1 instead needs
                // field 12's first '@' part to be "5".
                if ((ShowID == 0 || ShowID == 3) &&
                (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && i != transform.parent.GetComponent<MemberEventPanel>().MemberIndex))
                    || (ShowID == 1 && (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && i != transform.parent.GetComponent<MemberEventPanel>().MemberIndex))))
                {
                    // Each button's name is the bare list index i, so names can repeat between the
                    // two lists. ShowId is the only difference: 28 here and 37 for Member_qu
                    // entries.
                    GameObject go = Instantiate(PerMemberA);
                    go.name = i.ToString();
                    go.transform.GetComponent<PerMemberBT>().ShowId = 28;
                    go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    go.transform.localScale = new Vector3(1,1,1);
                    // Four-column grid: x = 52 + 92 * (j % 4) and y = -60 - 115 * (j / 4). For j =
                    // 5 that gives x = 144 and y = -175, the second slot of the second row. j / 4
                    // is already integer division, so FloorToInt leaves it as is.
                    go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                    j += 1;
                }
            }
            // Member_qu entries are listed only for own ShowID 0 or 3, never for 1.
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (ShowID == 0 || ShowID == 3)
                {
                    // A Member_qu entry's city is always its home city, via field 4 into Fudi_now.
                    // The entry also needs field 5, parsed as an int, to be at least
                    // Mainload.OldFenjie[1], and field 11 to equal "0".
                    if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0] || !is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        && (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0"))
                    {
                        GameObject go = Instantiate(PerMemberA);
                        go.name = i.ToString();
                        go.transform.GetComponent<PerMemberBT>().ShowId = 37;
                        go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        go.transform.localScale = new Vector3(1, 1, 1);
                        go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                        j += 1;
                    }
                }
            }
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
        {
            // Same filter as the parent ShowID 2 branch, but without the MemberIndex exclusion,
            // since for parent ShowID 3 that index refers to Member_qu.
            for(int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((ShowID == 0 || ShowID == 3) &&
                (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]))
                    || (ShowID == 1 && (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5"))))
                {
                    GameObject go = Instantiate(PerMemberA);
                    go.name = i.ToString();
                    go.transform.GetComponent<PerMemberBT>().ShowId = 28;
                    go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                    j += 1;
                }
            }
            for(int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (ShowID == 0 || ShowID == 3)
                {
                    // Here the entry at the parent's MemberIndex is skipped, because for parent
                    // ShowID 3 that index points into Member_qu.
                    if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0] || !is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        && (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && i != transform.parent.GetComponent<MemberEventPanel>().MemberIndex && Mainload.Member_qu[i][11] == "0"))
                    {
                        GameObject go = Instantiate(PerMemberA);
                        go.name = i.ToString();
                        go.transform.GetComponent<PerMemberBT>().ShowId = 37;
                        go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        go.transform.localScale = new Vector3(1, 1, 1);
                        go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                        j += 1;
                    }
                }
            }
        }
        else
        {
            // For parent ShowID 0, 1, 4, 5 or any other value, neither list skips any entry.
            for(int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((ShowID == 0 || ShowID == 3) &&
                (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]))
                    || (ShowID == 1 && (((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                    || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") ||
                    (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5"))))
                {
                    GameObject go = Instantiate(PerMemberA);
                    go.name = i.ToString();
                    go.transform.GetComponent<PerMemberBT>().ShowId = 28;
                    go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                    j += 1;
                }
            }
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if (ShowID == 0 || ShowID == 3)
                {
                    if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0] || !is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        && (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0"))
                    {
                        GameObject go = Instantiate(PerMemberA);
                        go.name = i.ToString();
                        go.transform.GetComponent<PerMemberBT>().ShowId = 37;
                        go.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        go.transform.localScale = new Vector3(1, 1, 1);
                        go.transform.localPosition = new Vector3(52 + 92 * (j % 4), -60 - 115 * Mathf.FloorToInt(j / 4), 0);
                        j += 1;
                    }
                }
            }
        }
        // Content height = 60 + 115 * ceil(j / 4). For j = 5 that is 60 + 115 * 2 = 290, and with
        // no matches it is 60.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(j / 4f));
    }
    /// <summary>
    /// Receives the chosen member's class and index; it is public and not called in this class. The
    /// parent's ShowID and this panel's ShowID together pick the ActShowPanelA mode, and a pair not
    /// listed leaves that panel's ShowID as it was.
    /// </summary>
    public void SelectMember(int MemberClass, int MemberIndex)
    {
        if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 0)
        {
            if(ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 60;
            }
            else if(ShowID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 33;
            }
            else if(ShowID == 3)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 102;
            }
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 1)
        {
            if(ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 61;
            }
            else if(ShowID == 3)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 103;
            }
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 2)
        {
            if(ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 71;
            }
            else if(ShowID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 29;
            }
            else if(ShowID == 3)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 100;
            }
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowID == 3)
        {
            if(ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 72;
            }
            else if(ShowID == 3)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 101;
            }
        }
        // Parent ShowID 4 and 5 are tested in a second chain. One value cannot match both chains,
        // so at most one assignment happens.
        if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 4)
        {
            if (ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 68;
            }
            else if (ShowID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 35;
            }
        }
        else if (transform.parent.GetComponent<MemberEventPanel>().ShowID == 5)
        {
            if (ShowID == 0)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 70;
            }
            else if (ShowID == 1)
            {
                transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 58;
            }
        }
        // The A side and the event index come from the parent. The chosen member goes into
        // MemberB_ClassID and MemberIndexB, and ShijiaIndexB is forced to -1.
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = transform.parent.GetComponent<MemberEventPanel>().ShijiaIndex;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = transform.parent.GetComponent<MemberEventPanel>().MemberIndex;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClass;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndex;
        transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberEventIndex = transform.parent.GetComponent<MemberEventPanel>().EventIndex;
        // Activation comes after every field is written, so ActShowPanelA has its data in place
        // when it becomes active.
        transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
        // ShowPosi picks which sibling panels to hide. ShowPosi 3 hides none, and any other
        // unlisted value leads only to the two closes below.
        if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 0)
        {
            transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 1)
        {
            transform.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 2)
        {
            transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 3)
        {
        }
        else if (transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 4)
        {
            transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberShijiaPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberShijiaQuPanel").gameObject.SetActive(false);
        }
        else if(transform.parent.GetComponent<MemberEventPanel>().ShowPosi == 5)
        {
            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
        }
        // Closes the parent MemberEventPanel and this panel last, after ActShowPanelA is open.
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectA()
    {
        is_CitySame = true;
        // TiliCostIndex is a shared static that SelectA sets to 0 and SelectB to 1. It therefore
        // tracks the mode last chosen here, including the reset to 0 on each enable.
        Mainload.TiliCostIndex = 0;
        // Disabling the active mode's button keeps it from being pressed again, and the other
        // button is re-enabled.
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();
    }
    private void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }
    private void CloseBT()
    {
        // Shows the PanelA child of the parent, not the PanelA one level higher that SelectMember
        // hides. It then hides only this panel and leaves the parent active.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
