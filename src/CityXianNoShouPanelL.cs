/*
 * Lists entries of Mainload.Member_now, Member_qu and MenKe_Now as a four-column grid of
 * PerMemberBT buttons, then hands the picked entry to a sibling panel chosen by ShowID. For ShowID
 * 0, 1 and 3 there are three tabs. SelectA keeps members whose city equals ComeToCityID, SelectB
 * keeps those whose city differs, and SelectC lists MenKe_Now entries. ShowID 2 hides the tabs and
 * shows one fixed list in AllMemberB. Each tab sets is_CitySame and Mainload.TiliCostIndex, then
 * calls MemberShow, which clears both grids and rebuilds one from Mainload data. On first
 * activation Unity runs Awake, OnEnable, then Start, so the prefab is loaded before the first list
 * is built, and the tab captions are filled after it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityXianNoShouPanelL : MonoBehaviour
{
    /// <summary>
    /// Read in OnEnable and SelectMember, so it must be set before the panel is activated to take
    /// effect. 0, 1 and 3 show the city tabs, and 2 shows the AllMemberB list.
    /// </summary>
    public int ShowID;

    /// <summary>
    /// True on the SelectA tab and false on SelectB, and it flips every city comparison in
    /// MemberShow(0). SelectC leaves it unchanged.
    /// </summary>
    private bool is_CitySame;
    /// <summary>
    /// MenKe_Now.Count as last seen, which Update compares against every frame.
    /// </summary>
    private int MenkeNumLast;

    /// <summary>
    /// City id kept as text, either the first '|' field of City_XianIndex_Click or "-1" in ShowID
    /// 2. It is compared as a string against city fields and never parsed here.
    /// </summary>
    private string ComeToCityID;

    /// <summary>
    /// Button prefab loaded from Resources, cloned once for each listed entry.
    /// </summary>
    private GameObject PerMemberA;

    void Awake()
    {
        // Loaded here rather than in Start because OnEnable, which builds the first list, runs
        // before Start.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        // Listeners are added once. Re-enabling calls SelectA directly instead of re-registering,
        // so no handler is added twice.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC);

        InitShow();
        
    }

    void OnEnable()
    {
        OnEnableData();
        // TipB is the empty-list tip. It stays hidden unless the ShowID 2 list turns out empty.
        transform.Find("TipB").gameObject.SetActive(false);

        // ShowID 2 hides the tab buttons and leaves SelectC interactable, so Update never rebuilds
        // the retainer grid in this mode.
        if (ShowID == 2)
        {
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
            transform.Find("SelectC").gameObject.SetActive(false);

            transform.Find("AllMember").gameObject.SetActive(false);
            transform.Find("AllMemberB").gameObject.SetActive(true);

            // Set here because no tab handler runs in this mode to set it.
            Mainload.TiliCostIndex = 0;
            MemberShow(0);
        }
        else
        {
            transform.Find("SelectA").gameObject.SetActive(true);
            transform.Find("SelectB").gameObject.SetActive(true);
            transform.Find("SelectC").gameObject.SetActive(true);

            transform.Find("AllMember").gameObject.SetActive(true);
            transform.Find("AllMemberB").gameObject.SetActive(false);

            // Every enable opens the same-city tab, whichever tab was showing when the panel was
            // hidden.
            SelectA();
        }
    }

    void Update()
    {
        // Rebuilds the retainer list, while its tab is shown, whenever the MenKe_Now count changes.
        // MenkeNumLast is resynced on enable, so changes made while the panel was hidden do not
        // fire this on the first frame.
        if (MenkeNumLast != Mainload.MenKe_Now.Count)
        {
            MenkeNumLast = Mainload.MenKe_Now.Count;

            // A non-interactable SelectC marks the retainer tab as the one showing.
            if (ShowID != 2 && !transform.Find("SelectC").GetComponent<Button>().interactable)
            {
                MemberShow(1);
            }
        }
    }

    /// <summary>
    /// Fills the tab captions and TipB from AllText.Text_UIA rows 265 to 267 and 1370, using the
    /// column given by Mainload.SetData[4].
    /// </summary>
    private void InitShow()
    {
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];

        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1370][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Resynced here so that Update does not treat changes made while the panel was hidden as
        // new.
        MenkeNumLast = Mainload.MenKe_Now.Count;

        // Any other ShowID leaves ComeToCityID as it was from the previous enable.
        if (ShowID == 0 || ShowID == 1 || ShowID == 3)
        {
            // Only the part before the first '|' is kept. SelectMember reads the second part
            // separately in ShowID 2.
            ComeToCityID = Mainload.City_XianIndex_Click.Split('|')[0];
        }
        else if (ShowID == 2)
        {
            ComeToCityID = "-1";
        }
    }

    /// <summary>
    /// id 0 builds the member list for the current ShowID and id 1 builds the MenKe_Now list. Both
    /// grids are cleared first, so buttons from another tab or mode never remain. Any other id
    /// leaves both grids empty.
    /// </summary>
    private void MemberShow(int id)
    {
        // Destroy is deferred to the end of the frame, so childCount and the child indices stay
        // stable during this loop. The new buttons added below sit beside the old ones until then.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllMemberB").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMemberB").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // k counts placed buttons and is shared by both source lists, so Member_qu buttons
        // continue the grid after the Member_now ones.
        int k = 0;
        if (id == 0)
        {
            // The ShowID 0, 1 and 3 branches build identical lists. The modes differ only in what
            // SelectMember does with the pick.
            if (ShowID == 0)
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    // With is_CitySame, two cases pass. The first is a member whose home, the
                    // Fudi_now row indexed by field 3, is in ComeToCityID and whose field 15 is
                    // "0". The second is a member whose field-12 first record has '@' fields
                    // [0]="5", [2]≠"0" and [3]=ComeToCityID, with field 15 "16". Without
                    // is_CitySame the same cases pass with the city test negated. Every member's
                    // field 3 is parsed, whatever field 15 holds, so it must start with an integer
                    // index into Fudi_now.
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (!is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    {
                        // Field 6 is parsed as an integer and must be at least
                        // Mainload.OldFenjie[1] for the member to be listed.
                        if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            // The name holds the index within the source list: Member_now for
                            // ShowId 50, Member_qu for 32 and MenKe_Now for 0.
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 50;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            // Four columns 92 apart and rows 115 apart. For example, k = 5 gives
                            // column 1 and row 1, so x = 52 + 92 = 144 and y = -60 - 115 = -175.
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                // Member_qu entries take their home index from field 4 and need field 11 to be
                // "0". They have no field-12 or field-15 alternative.
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                    {
                        if (Mainload.Member_qu[i][11] == "0")
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 32;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                // Content height is 60 plus 115 for each started row. For example, k = 5 gives
                // ceil(1.25) = 2 rows, so 60 + 230 = 290, and an empty list leaves 60.
                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(k / 4f));
            }
            else if (ShowID == 1)
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (!is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    {
                        if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 50;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                    {
                        if (Mainload.Member_qu[i][11] == "0")
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 32;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(k / 4f));
            }
            else if (ShowID == 2)
            {
                // This mode takes TipA from row 575 and fills AllMemberB instead of AllMember. It
                // has no city or field-6 test.
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[575][Mainload.SetData[4]];
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    // Only members whose field-12 first record has '@' field [0] equal to "5".
                    if (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5")
                    {
                        // Passes when [1] is at least 4, or when [1] is 3 and [2] is at least 3.
                        // For example, [1]=3 with [2]=2 fails, while [1]=3 with [2]=3 and [1]=4
                        // with [2]=0 pass here. The next test still needs [2] ≥ 1 and field 15
                        // equal to "16".
                        if (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) >= 4 || (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[1]) == 3 && int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[2]) >= 3))
                        {
                            if (int.Parse(Mainload.Member_now[i][12].Split('|')[0].Split('@')[2]) >= 1 && Mainload.Member_now[i][15] == "16")
                            {
                                GameObject Per = Instantiate(PerMemberA);
                                Per.name = i.ToString();
                                Per.transform.GetComponent<PerMemberBT>().ShowId = 50;
                                Per.transform.SetParent(transform.Find("AllMemberB").Find("Viewport").Find("Content"));
                                Per.transform.localScale = new Vector3(1, 1, 1);
                                Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                                k += 1;
                            }
                        }
                    }
                }

                // TipB is shown only when no member qualified.
                if (k > 0)
                {
                    transform.Find("TipB").gameObject.SetActive(false);
                }
                else
                {
                    transform.Find("TipB").gameObject.SetActive(true);
                }

                transform.Find("AllMemberB").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(k / 4f));
            }
            else if (ShowID == 3)
            {
                transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (is_CitySame && ComeToCityID == Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16")
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[i][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[i][15] == "0")
                        || (!is_CitySame && ComeToCityID != Mainload.Member_now[i][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[i][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[i][15] == "16"))
                    {
                        if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 50;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0])
                        || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[i][4].Split('|')[0])][0].Split('|')[0]))
                    {
                        if (Mainload.Member_qu[i][11] == "0")
                        {
                            GameObject Per = Instantiate(PerMemberA);
                            Per.name = i.ToString();
                            Per.transform.GetComponent<PerMemberBT>().ShowId = 32;
                            Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                            Per.transform.localScale = new Vector3(1, 1, 1);
                            Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                            k += 1;
                        }
                    }
                }

                transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(k / 4f));
            }
        }
        else if (id == 1)
        {
            // Retainer list: MenKe_Now entries whose field 9 has "null" in its second and third
            // '|' parts and whose field 10 is "0". Both field-9 parts are read, so field 9 needs
            // at least three '|' parts. TipA keeps the text set by the previous list.
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                if (Mainload.MenKe_Now[i][9].Split('|')[1] == "null" && Mainload.MenKe_Now[i][9].Split('|')[2] == "null" && Mainload.MenKe_Now[i][10] == "0")
                {
                    GameObject Per = Instantiate(PerMemberA);
                    Per.name = i.ToString();
                    Per.transform.GetComponent<PerMemberBT>().ShowId = 0;
                    Per.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                    Per.transform.localScale = new Vector3(1, 1, 1);
                    Per.transform.localPosition = new Vector3(52 + 92 * (k % 4), -60 - 115 * Mathf.FloorToInt(k / 4), 0);
                    k += 1;
                }
            }

            transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(k / 4f));
        }
    }

    /// <summary>
    /// Takes the picked entry's class and index. Each branch configures the next panel and then
    /// hides this one. Target fields are assigned before SetActive(true) because activation runs
    /// the target's OnEnable at once. ShowID values outside 0 to 3 do nothing.
    /// </summary>
    public void SelectMember(int MemberClass, int MemberIndex)
    {
        if (ShowID == 0)
        {
            // ShowID 0 and 1 differ only in the ShowID handed to ActShowPanelA, 66 or 67.
            // ShijiaIndexB is -1 in both.
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 66;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndex;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClass;
            transform.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else if (ShowID == 1)
        {
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 67;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndex;
            transform.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClass;
            transform.parent.Find("ActShowPanelA").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else if (ShowID == 2)
        {
            // The first and second '|' fields of City_XianIndex_Click are parsed here, so both
            // must be integers.
            transform.parent.Find("PanelH").GetComponent<CityXianNoShouPanelH>().CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
            transform.parent.Find("PanelH").GetComponent<CityXianNoShouPanelH>().XianID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);
            transform.parent.Find("PanelH").GetComponent<CityXianNoShouPanelH>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (ShowID == 3)
        {
            // ShowID 3 hands the pick to PanelC and, unlike the other modes, leaves PanelA active.
            transform.parent.Find("PanelC").GetComponent<CityXianNoShouPanelC>().MemberIndex_ZhiShi = MemberIndex;
            transform.parent.Find("PanelC").GetComponent<CityXianNoShouPanelC>().MemberCalss_ZhiShi = MemberClass;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Same-city tab, with TiliCostIndex 0. The active tab's button is made non-interactable, which
    /// Update relies on to detect the retainer tab.
    /// </summary>
    private void SelectA()
    {
        is_CitySame = true;
        Mainload.TiliCostIndex = 0;

        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        MemberShow(0);
    }

    /// <summary>
    /// Differs from SelectA only in setting is_CitySame to false and TiliCostIndex to 1.
    /// </summary>
    private void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        transform.Find("SelectC").GetComponent<Button>().interactable = true;

        MemberShow(0);
    }

    /// <summary>
    /// Retainer tab. It leaves is_CitySame unchanged and sets TiliCostIndex from whether any
    /// Fudi_now row lies in ComeToCityID.
    /// </summary>
    private void SelectC()
    {

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        transform.Find("SelectC").GetComponent<Button>().interactable = false;

        bool IsInCity = false;
        // Stops at the first Fudi_now row whose first '|' field equals ComeToCityID. An empty
        // Fudi_now, or "-1" with no match, gives TiliCostIndex 1.
        for (int i = 0; i < Mainload.Fudi_now.Count; i++)
        {
            if (Mainload.Fudi_now[i][0].Split('|')[0] == ComeToCityID)
            {
                IsInCity = true;
                break;
            }
        }

        if (IsInCity) 
        {
            Mainload.TiliCostIndex = 0;
        }
        else
        {
            Mainload.TiliCostIndex = 1;
        }

        MemberShow(1);
    }

    /// <summary>
    /// Only hides this panel. Sibling panels and the Mainload fields set by the tabs are left as
    /// they are.
    /// </summary>
    private void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
