/*
 * Runs an appointment panel for the event at the head of Mainload.Event_now. Each time the panel
 * is enabled it parses CityID and XianID from that event. XianID == -1 shows the four-slot ShowA
 * layout, and any other value shows the three-slot ShowB layout; every slot is reset on enable.
 * Each RenMing button reopens the sibling PanelB with a GuanLv/GuanId pair. The public MemberShow
 * stores a chosen candidate as [ShijiaIndex, MemberIndex, GuanLvID] strings in the matching
 * Member_ list and shows a card for it. Pressing SureBT runs RenMingAllGuan, which applies every
 * filled slot to the Mainload tables through FormulaData, then removes the event and hides the
 * panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On first activation Unity calls Awake, then OnEnable, then Start, so the first OnEnableShow runs
/// before initSize and initShow. Every later activation runs only OnEnable, which makes OnEnable
/// the single place where per-event state is reset.
/// </summary>
public class Event_11_PanelA : MonoBehaviour
{
    /// <summary>
    /// Taken from the part of Event_now[0][1] before the first '|'. It indexes AllText.Text_City,
    /// is copied into PanelB by every RM_ handler and is passed to every GuanZhi_Get call in
    /// RenMingAllGuan.
    /// </summary>
    private int CityID;
    /// <summary>
    /// Second '|'-separated part of Event_now[0][1]. -1 selects ShowA; any other value selects
    /// ShowB and indexes the '|' list after '~' in the city text. Only the ShowB handlers and the
    /// "1|1", "0|1" and "0|2" slots forward it; the other slots send -1.
    /// </summary>
    private int XianID;
    /// <summary>
    /// Name put in place of '@' in Title and TipA; OnEnableShow recomputes it on every enable from
    /// CityID and XianID.
    /// </summary>
    private string PosiName;
    /// <summary>
    /// Loaded once in Awake and instantiated by MemberShow for every card; the prefab is expected
    /// to carry a PerMemberBT component, which MemberShow sets up through GetComponent.
    /// </summary>
    private GameObject PerMemberA;

    /// <summary>
    /// Each Member_ list is one slot of three strings: [0] ShijiaIndex (-1, &gt;= 0 or -100 select
    /// the member table), [1] MemberIndex within that table, and [2] the GuanLvID key. OnEnableData
    /// resets each slot to {"0","0","null"}. RenMingAllGuan acts on a slot only when [2] equals
    /// that slot's own key, so a slot MemberShow never filled is skipped. This slot's key is "3|1"
    /// (ShowA, MemberA).
    /// </summary>
    public List<string> Member_JunShou;
    /// <summary>
    /// Slot for key "2|1", shown in ShowA under RenMingBTB and MemberB.
    /// </summary>
    public List<string> Member_JunCheng;
    /// <summary>
    /// Slot for key "2|2", shown in ShowA under RenMingBTC and MemberC.
    /// </summary>
    public List<string> Member_JunWei;
    /// <summary>
    /// Slot for key "2|3", shown in ShowA under RenMingBTD and MemberD.
    /// </summary>
    public List<string> Member_JianYuShi;
    /// <summary>
    /// Slot for key "1|1", shown in ShowB under RenMingBTA and MemberA; its GuanZhi_Get call
    /// receives XianID.
    /// </summary>
    public List<string> Member_XianLing;
    /// <summary>
    /// Slot for key "0|1", shown in ShowB under RenMingBTB and MemberB.
    /// </summary>
    public List<string> Member_XianCheng;
    /// <summary>
    /// Slot for key "0|2", shown in ShowB under RenMingBTC and MemberC.
    /// </summary>
    public List<string> Member_XianWei;

    /// <summary>
    /// Runs before OnEnable and Start, so the card prefab is already loaded when the panel first
    /// shows.
    /// </summary>
    private void Awake()
    {
        // Resources.Load returns null if no asset with this name exists under a Resources folder,
        // and the cast keeps that null. Every later Instantiate in MemberShow depends on this
        // field.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    /// <summary>
    /// Listeners are added only here, once per component lifetime. Reopening the panel runs
    /// OnEnable, not Start, so handlers are not added twice.
    /// </summary>
    private void Start()
    {
        // SureBT applies all filled slots and closes the panel; see SureBT for the order of its
        // side effects.
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.SureBT();
        });
        // Each ShowA handler sets a GuanLv/GuanId pair on PanelB. Written as "GuanLv|GuanId", that
        // pair matches one MemberShow key, for example RenMingBTA gives 3,1, which matches "3|1"
        // and Member_JunShou.
        transform.Find("ShowA").Find("RenMingBTA").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_AA();
        });
        transform.Find("ShowA").Find("RenMingBTB").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_AB();
        });
        transform.Find("ShowA").Find("RenMingBTC").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_AC();
        });
        transform.Find("ShowA").Find("RenMingBTD").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_AD();
        });
        // ShowB has three buttons: RM_BA (1,1), RM_BB (0,1) and RM_BC (0,2), matching keys "1|1",
        // "0|1" and "0|2".
        transform.Find("ShowB").Find("RenMingBTA").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_BA();
        });
        transform.Find("ShowB").Find("RenMingBTB").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_BB();
        });
        transform.Find("ShowB").Find("RenMingBTC").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            this.RM_BC();
        });
        // Font sizes and the fixed tip texts are set only once. The per-event texts (button
        // labels, Title, TipA) are set in OnEnableShow instead.
        initSize();
        initShow();
    }

    /// <summary>
    /// Called on every activation. OnEnableData must run before OnEnableShow because OnEnableShow
    /// reads the CityID and XianID it parses.
    /// </summary>
    private void OnEnable()
    {
        // The slide-in starts at x = 500. The tween below moves only X, so y stays at -460 and z
        // at 0 for the whole animation.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();
        // Tweens localPosition.x from 500 to 0 over 0.3 seconds. Ease.OutBack with overshoot 1
        // briefly passes 0 before settling, and the false argument turns off snapping to whole
        // units.
        transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// Each lookup reads AllText.Text_UIA[row][Mainload.SetData[4]]: the row picks the string and
    /// SetData[4] picks the column. ShowA tips use rows 81–84 and ShowB tips use rows 74–76. The
    /// root TipA is set in OnEnableShow instead, because its text depends on PosiName.
    /// </summary>
    private void initShow()
    {
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[81][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[82][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[83][Mainload.SetData[4]];
        transform.Find("ShowA").Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[84][Mainload.SetData[4]];
        transform.Find("ShowB").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[74][Mainload.SetData[4]];
        transform.Find("ShowB").Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[75][Mainload.SetData[4]];
        transform.Find("ShowB").Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[76][Mainload.SetData[4]];
        // The SureBT button label comes from row 34.
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    /// <summary>
    /// Column 0 of the text tables gets 18-point tips and any other SetData[4] value gets 16. The
    /// root TipA is sized here even though its text changes per event.
    /// </summary>
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("ShowA").Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowA").Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowA").Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowA").Find("TipD").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowB").Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowB").Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("ShowB").Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            // The early return stops the 16-point block below from overwriting the 18-point sizes.
            return;
        }
        transform.Find("ShowA").Find("TipA").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowA").Find("TipB").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowA").Find("TipC").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowA").Find("TipD").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowB").Find("TipA").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowB").Find("TipB").GetComponent<Text>().fontSize = 16;
        transform.Find("ShowB").Find("TipC").GetComponent<Text>().fontSize = 16;
        transform.Find("TipA").GetComponent<Text>().fontSize = 16;
    }

    /// <summary>
    /// Needs Mainload.Event_now to have at least one entry whose field 1 holds at least two
    /// '|'-separated integers; otherwise the indexing or int.Parse throws inside OnEnable. Example:
    /// "7|-1" gives CityID 7 and XianID -1 (ShowA); "7|2" gives XianID 2 (ShowB).
    /// </summary>
    private void OnEnableData()
    {
        CityID = int.Parse(Mainload.Event_now[0][1].Split(new char[]
        {
            '|'
        })[0]);
        // Field 1 is split again for the second id. Any parts after the second '|' are ignored.
        XianID = int.Parse(Mainload.Event_now[0][1].Split(new char[]
        {
            '|'
        })[1]);
        // Each slot gets a new list instead of being cleared, so a reference another script took
        // to an old list keeps its old contents. "null" is a literal string, not a null reference;
        // it only has to differ from every GuanLvID key that RenMingAllGuan tests.
        Member_JunShou = new List<string>
        {
            "0",
            "0",
            "null"
        };
        Member_JunCheng = new List<string>
        {
            "0",
            "0",
            "null"
        };
        Member_JunWei = new List<string>
        {
            "0",
            "0",
            "null"
        };
        Member_JianYuShi = new List<string>
        {
            "0",
            "0",
            "null"
        };
        Member_XianLing = new List<string>
        {
            "0",
            "0",
            "null"
        };
        Member_XianCheng = new List<string>
        {
            "0",
            "0",
            "null"
        };
        // After this line all seven slots hold the "null" key, so a SureBT press with no
        // MemberShow calls only advances the task counter and closes the event.
        Member_XianWei = new List<string>
        {
            "0",
            "0",
            "null"
        };
    }

    /// <summary>
    /// Returns the panel to its empty state for the current event. Every RenMing label goes back to
    /// row 70 (MemberShow switches a filled slot to row 210), the layout matching XianID is shown,
    /// the previous event's cards are removed and PosiName is rebuilt from the city text.
    /// </summary>
    private void OnEnableShow()
    {
        // All seven labels are reset, including the buttons of the layout that stays hidden, so
        // switching layouts between events never shows a stale row 210 label.
        transform.Find("ShowA").Find("RenMingBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RenMingBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RenMingBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowA").Find("RenMingBTD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowB").Find("RenMingBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowB").Find("RenMingBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("ShowB").Find("RenMingBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        // XianID -1 means the event names the city alone; any other value picks one entry from the
        // city's second list.
        if (XianID != -1)
        {
            // City text has the form "<name>~<a>|<b>|...". The part after the first '~' is split
            // on '|' and indexed by XianID; for example "X~p|q|r" with XianID 1 gives "q". A
            // XianID at or beyond the number of entries, or a text without '~', throws
            // IndexOutOfRangeException.
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
            {
                '~'
            })[1].Split(new char[]
            {
                '|'
            })[XianID];
            // Only one layout is active per event. The hidden layout's containers are not cleared
            // here; they are cleared the next time their own branch runs.
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);
            // Object.Destroy is deferred to the end of the frame, so childCount and the child
            // indexes stay fixed while this loop runs and every old card is reached.
            for (int i = 0; i < transform.Find("ShowB").Find("MemberA").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberA").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowB").Find("MemberB").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberB").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowB").Find("MemberC").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberC").GetChild(i).gameObject);
            }
        }
        else
        {
            // Without a XianID the name is the text before the first '~', for example "X" from
            // "X~p|q|r". A text with no '~' yields the whole string.
            PosiName = AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
            {
                '~'
            })[0];
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);
            // The same deferred-destroy clearing, applied to all four ShowA containers.
            for (int i = 0; i < transform.Find("ShowA").Find("MemberA").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberA").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowA").Find("MemberB").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberB").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowA").Find("MemberC").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberC").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowA").Find("MemberD").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberD").GetChild(i).gameObject);
            }
        }
        // Title and TipA are templates in which every '@' is replaced by PosiName, using rows 425
        // and 426.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[425][Mainload.SetData[4]].Replace("@", PosiName);
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[426][Mainload.SetData[4]].Replace("@", PosiName);
    }

    /// <summary>
    /// Records one candidate for one slot and shows its card. GuanLvID selects the slot: "3|1",
    /// "2|1", "2|2" and "2|3" fill ShowA MemberA–MemberD, and "1|1", "0|1" and "0|2" fill ShowB
    /// MemberA–MemberC. Any other key changes nothing. ShijiaIndex tells RenMingAllGuan which table
    /// MemberIndex refers to: -1 for Mainload.Member_now, &gt;= 0 for
    /// Mainload.Member_other[ShijiaIndex], -100 for Mainload.Member_Hanmen. Calling again for the
    /// same slot overwrites the list and replaces the card.
    /// </summary>
    public void MemberShow(int ShijiaIndex, int MemberIndex, string GuanLvID)
    {
        // Stays 0 only when ShijiaIndex is negative but neither -1 nor -100, e.g. -5. That slot is
        // still stored, and RenMingAllGuan later skips it because -5 matches none of its branches.
        int ShowId = 0;
        if (GuanLvID == "3|1")
        {
            // Stored as strings and parsed back with int.Parse in RenMingAllGuan. Example: (3, 12,
            // "3|1") becomes {"3","12","3|1"}.
            Member_JunShou = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            // Row 210 replaces the row 70 label, marking the slot as filled until the next
            // OnEnableShow resets it.
            transform.Find("ShowA").Find("RenMingBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            // ShowId for the card: -1 gives 15, any index >= 0 gives 14, -100 gives 1. -100 fails
            // the first two tests and so reaches the third.
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            // Clears the container before adding, so the slot holds one live card. The old card is
            // destroyed only at the end of the frame, after the new one has already been parented.
            for (int i = 0; i < transform.Find("ShowA").Find("MemberA").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberA").GetChild(i).gameObject);
            }
            // Instantiate without a parent creates the card at the scene root; it is moved under
            // the container below.
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            // The card's name holds MemberIndex as text (e.g. "12"); ShijiaIndex is set on
            // PerMemberBT instead.
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            // SetParent keeps the world transform by default, so localScale and localPosition are
            // reset afterwards to put the card at the container's origin at its prefab size.
            memberCard.transform.SetParent(transform.Find("ShowA").Find("MemberA"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            // Each key branch returns, so one call writes at most one slot.
            return;
        }
        // Same steps for key "2|1": Member_JunCheng, ShowA RenMingBTB and MemberB.
        if (GuanLvID == "2|1")
        {
            Member_JunCheng = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            // Marks RenMingBTB as filled with row 210.
            transform.Find("ShowA").Find("RenMingBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            // Clears ShowA MemberB before adding the new card.
            for (int i = 0; i < transform.Find("ShowA").Find("MemberB").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberB").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowA").Find("MemberB"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // Same steps for key "2|2": Member_JunWei, ShowA RenMingBTC and MemberC.
        if (GuanLvID == "2|2")
        {
            Member_JunWei = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            transform.Find("ShowA").Find("RenMingBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            for (int i = 0; i < transform.Find("ShowA").Find("MemberC").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberC").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowA").Find("MemberC"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // Same steps for key "2|3": Member_JianYuShi, ShowA RenMingBTD and MemberD.
        if (GuanLvID == "2|3")
        {
            Member_JianYuShi = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            transform.Find("ShowA").Find("RenMingBTD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            for (int i = 0; i < transform.Find("ShowA").Find("MemberD").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowA").Find("MemberD").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowA").Find("MemberD"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // Key "1|1" writes Member_XianLing and uses ShowB RenMingBTA and MemberA. MemberShow
        // writes the slot whichever layout is active; ShowB itself is visible only when XianID !=
        // -1.
        if (GuanLvID == "1|1")
        {
            Member_XianLing = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            transform.Find("ShowB").Find("RenMingBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            for (int i = 0; i < transform.Find("ShowB").Find("MemberA").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberA").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowB").Find("MemberA"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // Key "0|1" writes Member_XianCheng and uses ShowB RenMingBTB and MemberB.
        if (GuanLvID == "0|1")
        {
            Member_XianCheng = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            transform.Find("ShowB").Find("RenMingBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            for (int i = 0; i < transform.Find("ShowB").Find("MemberB").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberB").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowB").Find("MemberB"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // Key "0|2" writes Member_XianWei and uses ShowB RenMingBTC and MemberC; as the last
        // branch it reaches the end of the method without a return.
        if (GuanLvID == "0|2")
        {
            Member_XianWei = new List<string>
            {
                ShijiaIndex.ToString(),
                MemberIndex.ToString(),
                GuanLvID
            };
            transform.Find("ShowB").Find("RenMingBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            if (ShijiaIndex == -1)
            {
                ShowId = 15;
            }
            else if (ShijiaIndex >= 0)
            {
                ShowId = 14;
            }
            else if (ShijiaIndex == -100)
            {
                ShowId = 1;
            }
            for (int i = 0; i < transform.Find("ShowB").Find("MemberC").childCount; i++)
            {
                UnityEngine.Object.Destroy(transform.Find("ShowB").Find("MemberC").GetChild(i).gameObject);
            }
            GameObject memberCard = UnityEngine.Object.Instantiate(PerMemberA);
            memberCard.name = MemberIndex.ToString();
            memberCard.transform.GetComponent<PerMemberBT>().ShowId = ShowId;
            memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
            memberCard.transform.SetParent(transform.Find("ShowB").Find("MemberC"));
            memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
            memberCard.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Opens PanelB for slot "3|1". PanelB is switched off, configured and switched on again, so
    /// even an already open PanelB goes through a fresh deactivation and activation. Its OnEnable,
    /// if it has one, then sees the new values. Public fields can be set while the object is
    /// inactive.
    /// </summary>
    private void RM_AA()
    {
        // PanelB is found as a sibling, so both panels must share the same parent.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        // ShowA slots use no XianID, so -1 is sent whatever this panel's XianID is.
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = -1;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 3;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "2|1": same sequence with GuanLv 2 and GuanId 1.
    /// </summary>
    private void RM_AB()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = -1;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 2;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "2|2": GuanLv 2, GuanId 2.
    /// </summary>
    private void RM_AC()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = -1;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 2;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 2;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "2|3": GuanLv 2, GuanId 3.
    /// </summary>
    private void RM_AD()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = -1;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 2;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 3;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "1|1". ShowB handlers forward this panel's XianID, which is not -1 whenever ShowB is
    /// visible.
    /// </summary>
    private void RM_BA()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = XianID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 1;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "0|1": GuanLv 0, GuanId 1, with XianID.
    /// </summary>
    private void RM_BB()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = XianID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 0;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot "0|2": GuanLv 0, GuanId 2, with XianID.
    /// </summary>
    private void RM_BC()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().CityID = CityID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().XianID = XianID;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanLv = 0;
        transform.parent.Find("PanelB").GetComponent<Event_11_PanelB>().GuanId = 2;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies the filled slots in a fixed order: JunShou, JunCheng, JunWei, JianYuShi, XianLing,
    /// XianCheng, XianWei. For each slot it reads the member's record, taken as
    /// record.Split('|')[0].Split('@'). That record is field 12 for Member_now and field 9 for
    /// Member_other and Member_Hanmen. Element 1 and element 2 decide whether a buff and a relation
    /// change happen. A non-"0" element 2 sends elements 1–4 to GuanZhi_Null before GuanZhi_Get.
    /// Each slot reads Mainload again, so a later slot sees what earlier slots wrote.
    /// </summary>
    private void RenMingAllGuan()
    {
        // Slot "3|1". Like every slot it acts only when MemberShow stored this key; the reset
        // value "null" never matches.
        if (Member_JunShou[2] == "3|1")
        {
            // ShijiaIndex -1: the member is Mainload.Member_now[MemberIndex]. Its record is field
            // 12 and its name is field 4; the other two tables use fields 9 and 2.
            if (int.Parse(Member_JunShou[0]) == -1)
            {
                // Gate with threshold 3, the slot's GuanLv. It passes when element 1 < 3, or when
                // element 1 is 3 and element 2 is "0". Examples: element 1 = 2 passes; 3 with "0"
                // passes; 3 with "1" fails; 4 fails. Element 1 must parse as an int or int.Parse
                // throws.
                if (int.Parse(Mainload.Member_now[int.Parse(Member_JunShou[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 3 || (int.Parse(Mainload.Member_now[int.Parse(Member_JunShou[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 3 && Mainload.Member_now[int.Parse(Member_JunShou[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    // Two TrueRandom.GetRanom(100) draws. The first decides whether any buff is
                    // created; the second picks buff 11 when below 80 and buff 14 otherwise.
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            // For Member_now the first argument is the literal -1, matching the
                            // table selector.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunShou[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunShou[1]), 14);
                        }
                    }
                }
                // Vacate check. When element 2 is not "0", the record's elements 1–4 go to
                // GuanZhi_Null before the new assignment. This check and the gate above both read
                // the record before GuanZhi_Get runs.
                if (Mainload.Member_now[int.Parse(Member_JunShou[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    // Split once and kept, so the four parses below read the same parts. The
                    // record needs at least five '@' parts here, or indexing throws.
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_JunShou[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    // Arguments: elements 1–4 as ints, the name from field 4 up to its first '|',
                    // the constant 2 and MemberIndex. The order vacate then assign must hold for
                    // every slot.
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_JunShou[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunShou[1]));
                }
                // Assigns GuanLv 3, GuanId 1 in CityID. XianID is -1 for city-wide slots, and the
                // second -1 selects Member_now.
                FormulaData.GuanZhi_Get(3, 1, CityID, -1, -1, int.Parse(Member_JunShou[1]), true);
                // Family adjustment using AllShenFenData[5][3][1] parsed as an int. The middle
                // index equals GuanLv: the "2|x" slots use [5][2], "1|1" uses [5][1] and "0|x"
                // uses [5][0].
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][3][1]));
            }
            else if (int.Parse(Member_JunShou[0]) >= 0)
            {
                // ShijiaIndex >= 0: the member is Member_other[ShijiaIndex][MemberIndex], with the
                // record in field 9. The same threshold-3 gate as the Member_now branch applies.
                if (int.Parse(Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 3 || (int.Parse(Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 3 && Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    // Same two buff draws; here the parsed ShijiaIndex is the first argument.
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunShou[0]), 0, int.Parse(Member_JunShou[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunShou[0]), 0, int.Parse(Member_JunShou[1]), 14);
                        }
                    }
                    // Here a passing gate always changes the relation through RelaxChangeShiJia,
                    // whatever the buff draw gave. The factor is (GetRanom(40) + 80) / 100; a draw
                    // of 15 gives 95 / 100 = 0.95. The returned float is what the tip reports.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_JunShou[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_JunShou[0]), 0);
                    // Queues a tip {"0", text}. Row 103's '@' becomes the member's name (field 2
                    // up to the first '|') and '$' becomes the returned change with two decimals,
                    // e.g. 1.5 becomes "1.50".
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9, as in the Member_now branch.
                if (Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    // Name for GuanZhi_Null comes from field 2 here, not field 4.
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_JunShou[0])][int.Parse(Member_JunShou[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunShou[1]));
                }
                // Assignment call with ShijiaIndex passed in place of -1 as the table selector.
                FormulaData.GuanZhi_Get(3, 1, CityID, -1, int.Parse(Member_JunShou[0]), int.Parse(Member_JunShou[1]), true);
                // Uses ShijiaOtherLvSW, keyed by ShijiaIndex, instead of FamilyLvSW; the value
                // read is the same [5][3][1].
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][3][1]), int.Parse(Member_JunShou[0]));
            }
            else if (int.Parse(Member_JunShou[0]) == -100)
            {
                // ShijiaIndex -100: the member is Mainload.Member_Hanmen[MemberIndex], indexed by
                // MemberIndex alone. Gate threshold is 3 as above.
                if (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 3 || (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 3 && Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            // The first argument is the parsed ShijiaIndex, so -100 is what
                            // CreatMemberBuff_HouTian receives here.
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunShou[0]), 0, int.Parse(Member_JunShou[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunShou[0]), 0, int.Parse(Member_JunShou[1]), 14);
                        }
                    }
                    // No relation call for this table. Field 15 is changed by GetRanom(10) + 20; a
                    // draw of 5 gives 25.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    // YiBaiNumChange receives the old field 15, the amount as text ("25" in that
                    // example) and true; its result is written back to field 15.
                    Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][15], field15Change.ToString(), true);
                    // Reuses tip row 103, with '$' formatted as "25.00" for that example.
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                if (Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_JunShou[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunShou[1]));
                }
                // No level adjustment follows for Member_Hanmen; only the assignment is recorded.
                FormulaData.GuanZhi_Get(3, 1, CityID, -1, int.Parse(Member_JunShou[0]), int.Parse(Member_JunShou[1]), true);
            }
        }
        // Slot "2|1" (Member_JunCheng). Same structure as "3|1" with threshold 2: element 1 = 1
        // passes, 2 passes only with element 2 "0", and 3 fails.
        if (Member_JunCheng[2] == "2|1")
        {
            if (int.Parse(Member_JunCheng[0]) == -1)
            {
                // Threshold-2 gate on Member_now field 12.
                if (int.Parse(Mainload.Member_now[int.Parse(Member_JunCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_now[int.Parse(Member_JunCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_now[int.Parse(Member_JunCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            // Buff 11 or 14 for the Member_now member, with -1 as the table
                            // argument.
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunCheng[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunCheng[1]), 14);
                        }
                    }
                }
                // Vacate check before the "2|1" assignment.
                if (Mainload.Member_now[int.Parse(Member_JunCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_JunCheng[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    // Member_now name from field 4, as in every -1 branch.
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_JunCheng[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunCheng[1]));
                }
                // Assigns GuanLv 2, GuanId 1 in CityID with XianID -1.
                FormulaData.GuanZhi_Get(2, 1, CityID, -1, -1, int.Parse(Member_JunCheng[1]), true);
                // [5][2] is shared by all three GuanLv 2 slots.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]));
            }
            else if (int.Parse(Member_JunCheng[0]) >= 0)
            {
                // Member_other member; threshold-2 gate on field 9.
                if (int.Parse(Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunCheng[0]), 0, int.Parse(Member_JunCheng[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunCheng[0]), 0, int.Parse(Member_JunCheng[1]), 14);
                        }
                    }
                    // Relation change with the same 0.80-based factor formula; e.g. a draw of 0
                    // gives 80 / 100 = 0.8.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_JunCheng[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_JunCheng[0]), 0);
                    // Tip row 103 with the member's name and the returned change.
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9 before the assignment.
                if (Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_JunCheng[0])][int.Parse(Member_JunCheng[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunCheng[1]));
                }
                // Assignment (2, 1) carrying ShijiaIndex.
                FormulaData.GuanZhi_Get(2, 1, CityID, -1, int.Parse(Member_JunCheng[0]), int.Parse(Member_JunCheng[1]), true);
                // Other-family adjustment from [5][2], keyed by ShijiaIndex.
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]), int.Parse(Member_JunCheng[0]));
            }
            else if (int.Parse(Member_JunCheng[0]) == -100)
            {
                // Member_Hanmen member; threshold-2 gate.
                if (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunCheng[0]), 0, int.Parse(Member_JunCheng[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunCheng[0]), 0, int.Parse(Member_JunCheng[1]), 14);
                        }
                    }
                    // Field 15 amount; e.g. a draw of 9 gives 29.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    // Result of YiBaiNumChange written back to field 15.
                    Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][15], field15Change.ToString(), true);
                    // Tip reports the amount, e.g. "29.00".
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_JunCheng[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunCheng[1]));
                }
                // Assignment (2, 1) with -100 as selector and no level adjustment.
                FormulaData.GuanZhi_Get(2, 1, CityID, -1, int.Parse(Member_JunCheng[0]), int.Parse(Member_JunCheng[1]), true);
            }
        }
        // Slot "2|2" (Member_JunWei). Threshold 2 and assignment (2, 2); otherwise identical to
        // "2|1".
        if (Member_JunWei[2] == "2|2")
        {
            if (int.Parse(Member_JunWei[0]) == -1)
            {
                // Threshold-2 gate on Member_now field 12.
                if (int.Parse(Mainload.Member_now[int.Parse(Member_JunWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_now[int.Parse(Member_JunWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_now[int.Parse(Member_JunWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunWei[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JunWei[1]), 14);
                        }
                    }
                }
                // Vacate check before the "2|2" assignment.
                if (Mainload.Member_now[int.Parse(Member_JunWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_JunWei[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_JunWei[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunWei[1]));
                }
                // Assigns GuanLv 2, GuanId 2 in CityID.
                FormulaData.GuanZhi_Get(2, 2, CityID, -1, -1, int.Parse(Member_JunWei[1]), true);
                // Uses [5][2], like the other GuanLv 2 slots.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]));
            }
            else if (int.Parse(Member_JunWei[0]) >= 0)
            {
                // Member_other member; threshold-2 gate.
                if (int.Parse(Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunWei[0]), 0, int.Parse(Member_JunWei[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunWei[0]), 0, int.Parse(Member_JunWei[1]), 14);
                        }
                    }
                    // Relation change and its tip, whatever the buff draw gave.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_JunWei[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_JunWei[0]), 0);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_JunWei[0])][int.Parse(Member_JunWei[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunWei[1]));
                }
                // Assignment (2, 2) with ShijiaIndex.
                FormulaData.GuanZhi_Get(2, 2, CityID, -1, int.Parse(Member_JunWei[0]), int.Parse(Member_JunWei[1]), true);
                // Other-family adjustment from [5][2].
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]), int.Parse(Member_JunWei[0]));
            }
            else if (int.Parse(Member_JunWei[0]) == -100)
            {
                // Member_Hanmen member; threshold-2 gate.
                if (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunWei[0]), 0, int.Parse(Member_JunWei[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JunWei[0]), 0, int.Parse(Member_JunWei[1]), 14);
                        }
                    }
                    // Field 15 changed by 20 plus a GetRanom(10) draw.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][15], field15Change.ToString(), true);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_JunWei[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JunWei[1]));
                }
                // Assignment (2, 2) for Member_Hanmen.
                FormulaData.GuanZhi_Get(2, 2, CityID, -1, int.Parse(Member_JunWei[0]), int.Parse(Member_JunWei[1]), true);
            }
        }
        // Slot "2|3" (Member_JianYuShi). Threshold 2 and assignment (2, 3).
        if (Member_JianYuShi[2] == "2|3")
        {
            if (int.Parse(Member_JianYuShi[0]) == -1)
            {
                // Threshold-2 gate on Member_now field 12.
                if (int.Parse(Mainload.Member_now[int.Parse(Member_JianYuShi[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_now[int.Parse(Member_JianYuShi[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_now[int.Parse(Member_JianYuShi[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JianYuShi[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_JianYuShi[1]), 14);
                        }
                    }
                }
                // Vacate check before the "2|3" assignment.
                if (Mainload.Member_now[int.Parse(Member_JianYuShi[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_JianYuShi[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_JianYuShi[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JianYuShi[1]));
                }
                // Assigns GuanLv 2, GuanId 3 in CityID.
                FormulaData.GuanZhi_Get(2, 3, CityID, -1, -1, int.Parse(Member_JianYuShi[1]), true);
                // Uses [5][2].
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]));
            }
            else if (int.Parse(Member_JianYuShi[0]) >= 0)
            {
                // Member_other member; threshold-2 gate.
                if (int.Parse(Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JianYuShi[0]), 0, int.Parse(Member_JianYuShi[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JianYuShi[0]), 0, int.Parse(Member_JianYuShi[1]), 14);
                        }
                    }
                    // Relation change and tip for the Member_other member.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_JianYuShi[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_JianYuShi[0]), 0);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_JianYuShi[0])][int.Parse(Member_JianYuShi[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JianYuShi[1]));
                }
                // Assignment (2, 3) with ShijiaIndex.
                FormulaData.GuanZhi_Get(2, 3, CityID, -1, int.Parse(Member_JianYuShi[0]), int.Parse(Member_JianYuShi[1]), true);
                // Other-family adjustment from [5][2].
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][2][1]), int.Parse(Member_JianYuShi[0]));
            }
            else if (int.Parse(Member_JianYuShi[0]) == -100)
            {
                // Member_Hanmen member; threshold-2 gate.
                if (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 2 || (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 2 && Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JianYuShi[0]), 0, int.Parse(Member_JianYuShi[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_JianYuShi[0]), 0, int.Parse(Member_JianYuShi[1]), 14);
                        }
                    }
                    // Field 15 change for the Member_Hanmen member.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][15], field15Change.ToString(), true);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_JianYuShi[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_JianYuShi[1]));
                }
                // Assignment (2, 3) for Member_Hanmen.
                FormulaData.GuanZhi_Get(2, 3, CityID, -1, int.Parse(Member_JianYuShi[0]), int.Parse(Member_JianYuShi[1]), true);
            }
        }
        // Slot "1|1" (Member_XianLing) with threshold 1: element 1 = 0 passes, 1 passes only with
        // element 2 "0", and 2 fails. This is the first slot whose GuanZhi_Get receives XianID
        // instead of -1.
        if (Member_XianLing[2] == "1|1")
        {
            if (int.Parse(Member_XianLing[0]) == -1)
            {
                // Threshold-1 gate on Member_now field 12.
                if (int.Parse(Mainload.Member_now[int.Parse(Member_XianLing[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 1 || (int.Parse(Mainload.Member_now[int.Parse(Member_XianLing[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 1 && Mainload.Member_now[int.Parse(Member_XianLing[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianLing[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianLing[1]), 14);
                        }
                    }
                }
                // Vacate check before the "1|1" assignment.
                if (Mainload.Member_now[int.Parse(Member_XianLing[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_XianLing[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_XianLing[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianLing[1]));
                }
                // XianID is forwarded here, tying the assignment to the entry that OnEnableShow
                // used for PosiName.
                FormulaData.GuanZhi_Get(1, 1, CityID, XianID, -1, int.Parse(Member_XianLing[1]), true);
                // Uses [5][1], the only slot with GuanLv 1.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][1][1]));
            }
            else if (int.Parse(Member_XianLing[0]) >= 0)
            {
                // Member_other member; threshold-1 gate.
                if (int.Parse(Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 1 || (int.Parse(Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 1 && Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianLing[0]), 0, int.Parse(Member_XianLing[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianLing[0]), 0, int.Parse(Member_XianLing[1]), 14);
                        }
                    }
                    // Relation change and tip for the Member_other member.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_XianLing[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_XianLing[0]), 0);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_XianLing[0])][int.Parse(Member_XianLing[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianLing[1]));
                }
                // Assignment (1, 1) with XianID and ShijiaIndex.
                FormulaData.GuanZhi_Get(1, 1, CityID, XianID, int.Parse(Member_XianLing[0]), int.Parse(Member_XianLing[1]), true);
                // Other-family adjustment from [5][1].
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][1][1]), int.Parse(Member_XianLing[0]));
            }
            else if (int.Parse(Member_XianLing[0]) == -100)
            {
                // Member_Hanmen member; threshold-1 gate.
                if (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) < 1 || (int.Parse(Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[1]) <= 1 && Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0"))
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianLing[0]), 0, int.Parse(Member_XianLing[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianLing[0]), 0, int.Parse(Member_XianLing[1]), 14);
                        }
                    }
                    // Field 15 change for the Member_Hanmen member.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][15], field15Change.ToString(), true);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_XianLing[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianLing[1]));
                }
                // Assignment (1, 1) with XianID for Member_Hanmen.
                FormulaData.GuanZhi_Get(1, 1, CityID, XianID, int.Parse(Member_XianLing[0]), int.Parse(Member_XianLing[1]), true);
            }
        }
        // Slot "0|1" (Member_XianCheng). Its gate drops the element 1 comparison and depends only
        // on element 2 being "0".
        if (Member_XianCheng[2] == "0|1")
        {
            if (int.Parse(Member_XianCheng[0]) == -1)
            {
                // For Member_now the first buff draw is joined to the condition with &&, so it is
                // taken only when element 2 is "0". The result is the same as the nested form used
                // for the other tables.
                if (Mainload.Member_now[int.Parse(Member_XianCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0" && TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianCheng[1]), 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianCheng[1]), 14);
                    }
                }
                // Vacate check. It is true exactly when the gate's element 2 test failed, so the
                // gate and the vacate never both run for one member.
                if (Mainload.Member_now[int.Parse(Member_XianCheng[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_XianCheng[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_XianCheng[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianCheng[1]));
                }
                // Assignment (0, 1) with XianID.
                FormulaData.GuanZhi_Get(0, 1, CityID, XianID, -1, int.Parse(Member_XianCheng[1]), true);
                // Uses [5][0] for GuanLv 0.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][0][1]));
            }
            else if (int.Parse(Member_XianCheng[0]) >= 0)
            {
                // For Member_other, element 2 being "0" is enough to trigger the relation change
                // and tip, even if the buff draw fails.
                if (Mainload.Member_other[int.Parse(Member_XianCheng[0])][int.Parse(Member_XianCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0")
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianCheng[0]), 0, int.Parse(Member_XianCheng[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianCheng[0]), 0, int.Parse(Member_XianCheng[1]), 14);
                        }
                    }
                    // Same factor formula as the other slots; the tip shows the returned value.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_XianCheng[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_XianCheng[0]), 0);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_XianCheng[0])][int.Parse(Member_XianCheng[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9; as at 1521, it excludes the gate.
                if (Mainload.Member_other[int.Parse(Member_XianCheng[0])][int.Parse(Member_XianCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_XianCheng[0])][int.Parse(Member_XianCheng[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_XianCheng[0])][int.Parse(Member_XianCheng[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianCheng[1]));
                }
                // Assignment (0, 1) with XianID and ShijiaIndex.
                FormulaData.GuanZhi_Get(0, 1, CityID, XianID, int.Parse(Member_XianCheng[0]), int.Parse(Member_XianCheng[1]), true);
                // Other-family adjustment from [5][0].
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][0][1]), int.Parse(Member_XianCheng[0]));
            }
            else if (int.Parse(Member_XianCheng[0]) == -100)
            {
                // Member_Hanmen member; gate on element 2 alone.
                if (Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0")
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianCheng[0]), 0, int.Parse(Member_XianCheng[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianCheng[0]), 0, int.Parse(Member_XianCheng[1]), 14);
                        }
                    }
                    // Field 15 change for the Member_Hanmen member.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][15], field15Change.ToString(), true);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_XianCheng[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianCheng[1]));
                }
                // Assignment (0, 1) for Member_Hanmen.
                FormulaData.GuanZhi_Get(0, 1, CityID, XianID, int.Parse(Member_XianCheng[0]), int.Parse(Member_XianCheng[1]), true);
            }
        }
        // Slot "0|2" (Member_XianWei), the last one. Same gate as "0|1"; assignment (0, 2).
        if (Member_XianWei[2] == "0|2")
        {
            if (int.Parse(Member_XianWei[0]) == -1)
            {
                // Same && form as in slot "0|1": the first draw is taken only when element 2 is
                // "0".
                if (Mainload.Member_now[int.Parse(Member_XianWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0" && TrueRandom.GetRanom(100) < 80)
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianWei[1]), 11);
                    }
                    else
                    {
                        FormulaData.CreatMemberBuff_HouTian(-1, 0, int.Parse(Member_XianWei[1]), 14);
                    }
                }
                // Vacate check before the "0|2" assignment.
                if (Mainload.Member_now[int.Parse(Member_XianWei[1])][12].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_now[int.Parse(Member_XianWei[1])][12].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_now[int.Parse(Member_XianWei[1])][4].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianWei[1]));
                }
                // Assignment (0, 2) with XianID.
                FormulaData.GuanZhi_Get(0, 2, CityID, XianID, -1, int.Parse(Member_XianWei[1]), true);
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[5][0][1]));
                return;
            }
            // Here the branches are separate ifs ending in returns rather than else-if; the same
            // single branch is chosen.
            if (int.Parse(Member_XianWei[0]) >= 0)
            {
                // Member_other member; gate on element 2 alone.
                if (Mainload.Member_other[int.Parse(Member_XianWei[0])][int.Parse(Member_XianWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0")
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianWei[0]), 0, int.Parse(Member_XianWei[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianWei[0]), 0, int.Parse(Member_XianWei[1]), 14);
                        }
                    }
                    // Relation change and tip for the Member_other member.
                    float relationChange = FormulaData.RelaxChangeShiJia(int.Parse(Member_XianWei[1]), (float)(TrueRandom.GetRanom(40) + 80) / 100f, int.Parse(Member_XianWei[0]), 0);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[int.Parse(Member_XianWei[0])][int.Parse(Member_XianWei[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", relationChange.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_other[int.Parse(Member_XianWei[0])][int.Parse(Member_XianWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_other[int.Parse(Member_XianWei[0])][int.Parse(Member_XianWei[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_other[int.Parse(Member_XianWei[0])][int.Parse(Member_XianWei[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianWei[1]));
                }
                // Assignment (0, 2) with ShijiaIndex.
                FormulaData.GuanZhi_Get(0, 2, CityID, XianID, int.Parse(Member_XianWei[0]), int.Parse(Member_XianWei[1]), true);
                FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][0][1]), int.Parse(Member_XianWei[0]));
                return;
            }
            // The -100 branch for the last slot.
            if (int.Parse(Member_XianWei[0]) == -100)
            {
                if (Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] == "0")
                {
                    if (TrueRandom.GetRanom(100) < 80)
                    {
                        if (TrueRandom.GetRanom(100) < 80)
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianWei[0]), 0, int.Parse(Member_XianWei[1]), 11);
                        }
                        else
                        {
                            FormulaData.CreatMemberBuff_HouTian(int.Parse(Member_XianWei[0]), 0, int.Parse(Member_XianWei[1]), 14);
                        }
                    }
                    // Field 15 change for the Member_Hanmen member.
                    float field15Change = (float)(TrueRandom.GetRanom(10) + 20);
                    Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][15], field15Change.ToString(), true);
                    Mainload.Tip_Show.Add(new List<string>
                    {
                        "0",
                        AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][2].Split(new char[]
                        {
                            '|'
                        })[0]).Replace("$", field15Change.ToString("f2"))
                    });
                }
                // Vacate check on field 9.
                if (Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][9].Split(new char[]
                {
                    '|'
                })[0].Split(new char[]
                {
                    '@'
                })[2] != "0")
                {
                    string[] oldPost = Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][9].Split(new char[]
                    {
                        '|'
                    })[0].Split(new char[]
                    {
                        '@'
                    });
                    FormulaData.GuanZhi_Null(int.Parse(oldPost[1]), int.Parse(oldPost[2]), int.Parse(oldPost[3]), int.Parse(oldPost[4]), Mainload.Member_Hanmen[int.Parse(Member_XianWei[1])][2].Split(new char[]
                    {
                        '|'
                    })[0], 2, int.Parse(Member_XianWei[1]));
                }
                // Assignment (0, 2) for Member_Hanmen, the final call of the method.
                FormulaData.GuanZhi_Get(0, 2, CityID, XianID, int.Parse(Member_XianWei[0]), int.Parse(Member_XianWei[1]), true);
            }
        }
    }

    /// <summary>
    /// Apply and close. The task counter 65 is raised by 1 first, then the slots are applied, then
    /// the panel is shut. RenMingAllGuan uses CityID and XianID from fields parsed at enable time,
    /// so removing Event_now[0] afterwards does not affect it. If a parse inside RenMingAllGuan
    /// throws, the lines after it do not run: the counter has already moved, but the event stays
    /// queued and the panel stays open.
    /// </summary>
    private void SureBT()
    {
        FormulaData.TaskOrder_AddNum(65, 1);
        RenMingAllGuan();
        // Clears the global flag and hides the Back object two levels up.
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // Removes the handled event; the next enable parses whichever event is then at the head.
        Mainload.Event_now.RemoveAt(0);
        // The parent is hidden first, then this panel. Because activeSelf becomes false,
        // reactivating the parent alone does not show this panel. It must be activated directly,
        // which runs OnEnable again.
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
