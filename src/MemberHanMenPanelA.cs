/*
 * Lists members eligible for one of several actions as a grid of buttons, split by two tabs:
 * members in the same city as the current scene, and members elsewhere. Enabling the panel reads
 * the city from Mainload.SceneID, selects the first tab and rebuilds the grid. The tab buttons
 * flip is_CitySame and rebuild again. ShowID is set by other code before the panel is enabled, and
 * it chooses the texts, the filter and the lists searched: Member_now only for modes 0 and 1,
 * Member_now then Member_qu for modes 3 to 5. SelectBT passes a chosen member on to sibling PanelB
 * (modes 0 and 1) or PanelC (modes 3 to 5) and hides this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MemberHanMenPanelA : MonoBehaviour
{
    /// <summary>
    /// Mode of the panel; only 0, 1, 3, 4 and 5 have branches in MemberShow and SelectBT. It must
    /// be set before the panel is enabled, since OnEnable rebuilds the grid from it right away. Any
    /// other value clears the grid, leaves the texts as they were and makes SelectBT do nothing.
    /// </summary>
    public int ShowID;

    /// <summary>
    /// True while the first tab (SelectA) is active. It alone switches each filter between its
    /// same-city and elsewhere halves, so MemberShow must run after it changes.
    /// </summary>
    private bool is_CitySame;
    /// <summary>
    /// City id taken from the second '|'-separated field of Mainload.SceneID and refreshed on each
    /// enable. Modes 3 to 5 compare member locations to it; modes 0 and 1 never read it.
    /// </summary>
    private string MemberOtherCityID;
    /// <summary>
    /// Prefab cloned once per listed entry. It is loaded in Awake, which runs before the first
    /// OnEnable, so it is ready for the first rebuild.
    /// </summary>
    private GameObject PerMemberA;

    private void Awake()
    {
        // If no resource named PerMemberBT exists, this is null and the first Instantiate in
        // MemberShow throws.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        // Listeners are added in Start, which Unity runs after the first OnEnable, so the first
        // grid is built before the buttons are wired. That works because OnEnable calls SelectA
        // directly rather than through the button.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
    }

    private void OnEnable()
    {
        // The city id must be read before SelectA, since SelectA rebuilds the grid and modes 3 to
        // 5 filter by this id.
        OnEnableData();
        // Each enable resets to the first tab, whatever tab was open when the panel was last
        // hidden.
        SelectA();
    }

    private void OnEnableData()
    {
        // SceneID needs at least two '|'-separated fields; with fewer, indexing [1] throws.
        MemberOtherCityID = Mainload.SceneID.Split('|')[1];
    }

    /// <summary>
    /// Rebuilds the grid of member buttons for the current ShowID and tab. It clears the old
    /// buttons and sets the tab and tip texts from AllText.Text_UIA, using the column chosen by
    /// Mainload.SetData[4]. It then adds one button per matching entry at a running Index and sizes
    /// the content to fit the rows. Destroy is deferred to the end of the frame, so childCount
    /// stays fixed while the clearing loop runs and every old child is reached. Old children still
    /// exist while new ones are added, but positions are set explicitly, so they do not shift the
    /// new buttons.
    /// </summary>
    private void MemberShow()
    {
        //For each child of the content of the view of 'all member'
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            //Destroy it
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        if (ShowID == 0)
        {
            // Labels are rewritten on every rebuild because ShowID can differ between enables.
            // Modes 3 to 5 share rows 265 and 266 for the tabs and differ only in the tip row.
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[624][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[625][Mainload.SetData[4]];

            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[617][Mainload.SetData[4]];
            int Index = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // On the first tab a member passes if field 6 parses to at least OldFenjie[1],
                // field 26 is neither "1" nor "3", field 4's fifth '|' part is "1" and field 15 is
                // "0" or "16". On the second tab, field 26 must instead be "1" or "3", and
                // FormulaData.isCanNaQie(-1, i) must also hold; short-circuiting means that call
                // is made only on the second tab. A non-numeric field 6, or a field 4 with fewer
                // than five parts, throws and stops the rebuild after the old buttons are gone.
                if (((is_CitySame && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]) && (Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3") && Mainload.Member_now[i][4].Split('|')[4] == "1" && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")) || ((!is_CitySame && FormulaData.isCanNaQie(-1, i) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]) && (Mainload.Member_now[i][26] == "1" || Mainload.Member_now[i][26] == "3") && Mainload.Member_now[i][4].Split('|')[4] == "1" && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")))
                {
                    GameObject Member = Instantiate(PerMemberA);
                    // The button is named by its index in Member_now and given ShowId 41.
                    Member.name = i.ToString();
                    Member.transform.GetComponent<PerMemberBT>().ShowId = 41;
                    Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    // Buttons fill five columns 75 apart and rows 95 apart, left to right. For
                    // Index 7 the column is 7 % 5 = 2 and the row is 7 / 5 = 1 (integer division,
                    // so FloorToInt changes nothing). That gives x = 40 + 150 = 190 and y = -50 -
                    // 95 = -145.
                    Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                    Index += 1;
                }
            }
            // The height covers the rows used plus a 50 margin. With 7 buttons, CeilToInt(1.4) = 2
            // rows, so the height is 50 + 190 = 240; with no matches it stays 50. The 5f divisor
            // keeps the division fractional so a partial row still counts.
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (50 + 95 * Mathf.CeilToInt(Index / 5f)));
        }
        else if (ShowID == 1)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[622][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[623][Mainload.SetData[4]];

            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[618][Mainload.SetData[4]];
            int Index = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                // Same test as mode 0, except field 4's fifth '|' part must be "0".
                if (((is_CitySame && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]) && (Mainload.Member_now[i][26] != "1" && Mainload.Member_now[i][26] != "3") && Mainload.Member_now[i][4].Split('|')[4] == "0" && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")) || ((!is_CitySame && FormulaData.isCanNaQie(-1, i) && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1]) && (Mainload.Member_now[i][26] == "1" || Mainload.Member_now[i][26] == "3") && Mainload.Member_now[i][4].Split('|')[4] == "0" && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16")))
                {
                    GameObject Member = Instantiate(PerMemberA);
                    Member.name = i.ToString();
                    Member.transform.GetComponent<PerMemberBT>().ShowId = 41;
                    Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                    Index += 1;
                }
            }
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (50 + 95 * Mathf.CeilToInt(Index / 5f)));
        }
        else if (ShowID == 3)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];

            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[619][Mainload.SetData[4]];
            // On the first tab, a Member_now entry matches in two cases. In the first, field 15 is
            // "0" and the city of its Fudi_now entry (indexed by the first '|' part of field 3)
            // equals MemberOtherCityID. In the second, field 15 is "16" and the first '|' segment
            // of field 12, split on '@', has "5" at [0], not "0" at [2] and the city at [3]. The
            // second tab uses the same two cases with the city unequal. Field 15 values other than
            // "0" and "16" never match.
            int Index = 0;
            //Member_Now
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                //Same city: the member lives in or is posted to this city; otherwise: the member is elsewhere
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") || ((!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")))
                {
                    // The level test comes after the location test and uses the same OldFenjie[1]
                    // threshold as modes 0 and 1.
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 41;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            //Member_Qu
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                // Member_qu entries are placed only by their Fudi_now city (from the first '|'
                // part of field 4), with no field 15 or field 12 case.
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]) || (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                {
                    // Here the threshold applies to field 5, and field 11 must also be "0".
                    if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        // Index keeps counting from the Member_now loop, so these buttons follow
                        // in the same grid. Names restart at 0 for this list and can equal names
                        // of Member_now buttons; the two kinds differ by ShowId, 95 here against
                        // 41.
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 95;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (50 + 95 * Mathf.CeilToInt(Index / 5f)));
        }
        else if (ShowID == 4)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];

            // Mode 4 builds exactly the same grid as mode 3; only this tip row differs.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[620][Mainload.SetData[4]];
            int Index = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") || ((!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")))
                {
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 41;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            //Member_Qu
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]) || (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                {
                    if (int.Parse(Mainload.Member_qu[i][5]) >= Mainload.OldFenjie[1] && Mainload.Member_qu[i][11] == "0")
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 95;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (50 + 95 * Mathf.CeilToInt(Index / 5f)));
        }
        else if (ShowID == 5)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];

            // Mode 5 matches Member_now entries as modes 3 and 4 do, but lists Member_qu entries
            // without the field 5 threshold.
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[621][Mainload.SetData[4]];
            int Index = 0;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (is_CitySame && MemberOtherCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16") || ((!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0") || (!is_CitySame && MemberOtherCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")))
                {
                    if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 41;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            //Member_Qu
            for (int i = 0; i < Mainload.Member_qu.Count; i++)
            {
                if ((is_CitySame && MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]) || (!is_CitySame && MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                {
                    // Only field 11 is checked; this mode has no OldFenjie[1] test for Member_qu.
                    if (Mainload.Member_qu[i][11] == "0")
                    {
                        GameObject Member = Instantiate(PerMemberA);
                        Member.name = i.ToString();
                        Member.transform.GetComponent<PerMemberBT>().ShowId = 95;
                        Member.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                        Member.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        Member.transform.localPosition = new Vector3(40 + 75 * (Index % 5), -50 - 95 * Mathf.FloorToInt(Index / 5), 0);
                        Index += 1;
                    }
                }
            }
            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (50 + 95 * Mathf.CeilToInt(Index / 5f)));
        }
    }

    /// <summary>
    /// Selects the first tab. It disables its own button so it can't be pressed again, enables the
    /// other tab, then rebuilds.
    /// </summary>
    private void SelectA()
    {
        is_CitySame = true;

        // TiliCostIndex is static state on Mainload, so the value set here stays after the panel
        // closes. The first tab always sets 0.
        Mainload.TiliCostIndex = 0;

        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();
    }

    private void SelectB()
    {
        is_CitySame = false;

        // On the second tab, modes 0 and 1 keep index 0, while modes 3 to 5 set 1.
        if (ShowID == 0 || ShowID == 1)
        {
            Mainload.TiliCostIndex = 0;
        }
        else
        {
            Mainload.TiliCostIndex = 1;
        }

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }

    /// <summary>
    /// Hands the chosen member on to the next panel. Modes 0 and 1 go to sibling PanelB only if
    /// FormulaData.isHaveHouseMemberNow(MemberIndex) holds, and they ignore MemberClass. Modes 3 to
    /// 5 always go to PanelC with both MemberClass and MemberIndex. The target's fields are set
    /// before it is activated, so they are in place for anything it runs on enable; then this panel
    /// is hidden. Other modes do nothing.
    /// </summary>
    public void SelectBT(int MemberClass, int MemberIndex)
    {
        if (ShowID == 0)
        {
            if (FormulaData.isHaveHouseMemberNow(MemberIndex))
            {
                transform.parent.Find("PanelB").GetComponent<MemberHanMenPanelB>().ShowID = 0;
                transform.parent.Find("PanelB").GetComponent<MemberHanMenPanelB>().MemberIndex = MemberIndex;
                transform.parent.Find("PanelB").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                // On failure this panel stays open, and a two-item list, "1" and row 7 of
                // Text_TipShow, is added to Mainload.Tip_Show.
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
            }
        }
        else if (ShowID == 1)
        {
            if (FormulaData.isHaveHouseMemberNow(MemberIndex))
            {
                transform.parent.Find("PanelB").GetComponent<MemberHanMenPanelB>().ShowID = 1;
                transform.parent.Find("PanelB").GetComponent<MemberHanMenPanelB>().MemberIndex = MemberIndex;
                transform.parent.Find("PanelB").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[7][Mainload.SetData[4]] });
            }
        }
        else if (ShowID == 3)
        {
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().ShowID = 3;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberClass = MemberClass;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (ShowID == 4)
        {
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().ShowID = 4;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberClass = MemberClass;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (ShowID == 5)
        {
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().ShowID = 5;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberClass = MemberClass;
            transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only hides the panel. The grid stays as built until the next enable rebuilds it, and
    /// TiliCostIndex keeps its last value.
    /// </summary>
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
