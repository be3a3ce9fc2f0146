/*
 * Drives a Unity UI panel that shows figures from Mainload.KingCityData_now, a scrollable grid of
 * entries in one of two layouts, and a list of entries built from index 14, and it opens or hides
 * sibling panels from its buttons. Awake loads the three prefabs, OnEnable resets state, builds
 * the grid and slides the panel in, and Start then wires the buttons and sets labels and font
 * sizes. FixedUpdate polls shared Mainload state every physics tick and rebuilds the event list or
 * the grid when they change. The panel never deactivates itself; closing only clears
 * Mainload.isKingCityDataPanelOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class KingCityDataPanelA : MonoBehaviour
{
    /// <summary>
    /// Prefab templates loaded in Awake and cloned once per grid or event entry by MemberShow and
    /// GEventShow.
    /// </summary>
    private GameObject PerWenGuanPosiA;
    private GameObject PerWuGuanPosiA;
    private GameObject PerEventGA;

    /// <summary>
    /// Provisional vertical step per event entry, 45 when SetData[4] is 0 and 70 otherwise; SetSize
    /// later replaces these positions with measured heights.
    /// </summary>
    private int EventHigt;

    /// <summary>
    /// Last value of KingCityData_now[14] that the event list was built from; FixedUpdate rebuilds
    /// the list whenever the live value differs.
    /// </summary>
    private string EventGData_last;

    /// <summary>
    /// Current grid layout, 0 or 1, kept so a flag-triggered rebuild in FixedUpdate and NewShow
    /// redraw the same layout.
    /// </summary>
    private int ShowID;

    void Awake()
    {
        // Loaded in Awake because Unity calls OnEnable before Start, and OnEnable already builds
        // the grid from these prefabs.
        PerWenGuanPosiA = (GameObject)Resources.Load("PerWenGuanPosi");
        PerWuGuanPosiA = (GameObject)Resources.Load("PerWuGuanPosi");
        PerEventGA = (GameObject)Resources.Load("PerEventG");
    }

    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        this.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        this.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);
        this.transform.Find("GotoBT").GetComponent<Button>().onClick.AddListener(GotoBT);

        this.transform.Find("AddTaxBT").GetComponent<Button>().onClick.AddListener(AddTaxBT);
        this.transform.Find("ZhaoJunBT").GetComponent<Button>().onClick.AddListener(ZhaoJunBT);
        this.transform.Find("AttackBT").GetComponent<Button>().onClick.AddListener(AttackBT);
        this.transform.Find("ZiZhuBT").GetComponent<Button>().onClick.AddListener(ZiZhuBT);
        this.transform.Find("ZhengShiBT").GetComponent<Button>().onClick.AddListener(ZhengShiBT);

        // Runs after the first OnEnable, but before any FixedUpdate, so EventHigt is set before
        // GEventShow first uses it.
        initShow();
        initSize();
    }

    void OnEnable()
    {
        // Reset on every enable, so the panel always opens on layout 0 and SelectA.
        ShowID = 0;
        // Starts 500 units to the right; the tween below moves x to 0 over 0.3 s with OutBack
        // easing, which overshoots slightly before settling, while y stays at -460.
        this.transform.localPosition = new Vector3(500f, -460, 0f);
        OnEnableData();
        OnEnableShow();
        this.transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void FixedUpdate()
    {
        // Plain string comparison, so the event list is rebuilt only when the stored text actually
        // changes, not on every tick.
        if (EventGData_last != Mainload.KingCityData_now[14])
        {
            EventGData_last = Mainload.KingCityData_now[14];
            GEventShow();
        }

        if (Mainload.isKingCityGuanChange)
        {
            // The flag is cleared before the rebuild, so a single set triggers exactly one redraw
            // of the current layout.
            Mainload.isKingCityGuanChange = false;
            MemberShow(ShowID);
        }

        updateShow();
    }

    public void NewShow()
    {
        // Refreshes the display without the slide-in tween and without resetting ShowID, so the
        // current layout is kept.
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        this.transform.Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1281][Mainload.SetData[4]];

        this.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1282][Mainload.SetData[4]];
        this.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1283][Mainload.SetData[4]];
        this.transform.Find("GotoBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[80][Mainload.SetData[4]];

        this.transform.Find("GuoKu").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1284][Mainload.SetData[4]];
        this.transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[68][Mainload.SetData[4]];

        this.transform.Find("AddTaxBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1674][Mainload.SetData[4]];
        this.transform.Find("ZhaoJunBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1490][Mainload.SetData[4]];
        this.transform.Find("AttackBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1567][Mainload.SetData[4]];
        this.transform.Find("ZiZhuBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1640][Mainload.SetData[4]];
        this.transform.Find("ZhengShiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1678][Mainload.SetData[4]];
    }

    void initSize()
    {
        // Two sizing profiles chosen by SetData[4]: value 0 gets larger fonts (18) and tighter
        // event spacing (45); any other value gets 16 and 70.
        if (Mainload.SetData[4] == 0)
        {
            EventHigt = 45;
            this.transform.Find("GuoKu").Find("TipA").GetComponent<Text>().fontSize = 18;
            this.transform.Find("JunName").GetComponent<Text>().fontSize = 18;
            this.transform.Find("JunNum").GetComponent<Text>().fontSize = 18;
            this.transform.Find("JunShiQi").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            EventHigt = 70;
            this.transform.Find("GuoKu").Find("TipA").GetComponent<Text>().fontSize = 16;
            this.transform.Find("JunName").GetComponent<Text>().fontSize = 16;
            this.transform.Find("JunNum").GetComponent<Text>().fontSize = 16;
            this.transform.Find("JunShiQi").GetComponent<Text>().fontSize = 16;
        }
    }

    void OnEnableData()
    {
        // Makes EventGData_last differ from any ordinary value, including the "null" marker, so
        // the first FixedUpdate after enabling always rebuilds the event list.
        EventGData_last = "nullnull";
    }

    void OnEnableShow()
    {
        // Only the first '|' field of SceneID is checked; GotoBT sets SceneID to "H|0", so this
        // button is hidden once that scene is current.
        if (Mainload.SceneID.Split('|')[0] == "H")
        {
            this.transform.Find("GotoBT").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("GotoBT").gameObject.SetActive(true);
        }

        // long.Parse and int.Parse throw on non-numeric text, so index 13 must be a whole number
        // and index 0 must hold at least two '|' fields; for example "5000|80" puts NumShow(5000)
        // into the "@" placeholder of the JunNum template and "80" into the JunShiQi template.
        this.transform.Find("GuoKu").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(long.Parse(Mainload.KingCityData_now[13]));
        this.transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[62][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.KingCityData_now[0].Split('|')[0])));
        this.transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[63][Mainload.SetData[4]].Replace("@", Mainload.KingCityData_now[0].Split('|')[1]);

        // Re-applies the current layout, which also rebuilds the grid; after OnEnable this is
        // always layout 0.
        if (ShowID == 0)
        {
            SelectABT();
        }
        else
        {
            SelectBBT();
        }

        // FamilyData[9] equal to "1" shows AddTaxBT and ZhaoJunBT and hides AttackBT and ZiZhuBT;
        // any other value does the reverse. ZhengShiBT is not toggled here.
        if (Mainload.FamilyData[9] == "1")
        {
            this.transform.Find("AddTaxBT").gameObject.SetActive(true);
            this.transform.Find("ZhaoJunBT").gameObject.SetActive(true);
            this.transform.Find("AttackBT").gameObject.SetActive(false);
            this.transform.Find("ZiZhuBT").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("AddTaxBT").gameObject.SetActive(false);
            this.transform.Find("ZhaoJunBT").gameObject.SetActive(false);
            this.transform.Find("AttackBT").gameObject.SetActive(true);
            this.transform.Find("ZiZhuBT").gameObject.SetActive(true);
        }
    }

    void updateShow()
    {
        // While the event info panel flag is set, sibling panels B through G are hidden on every
        // tick, so none of them can stay open alongside it.
        if (Mainload.isEventGInfoPanelOpen)
        {
            if (this.transform.parent.Find("PanelB").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            }
            if (this.transform.parent.Find("PanelC").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            }
            if (this.transform.parent.Find("PanelD").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelD").gameObject.SetActive(false);
            }
            if (this.transform.parent.Find("PanelE").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelE").gameObject.SetActive(false);
            }
            if (this.transform.parent.Find("PanelF").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelF").gameObject.SetActive(false);
            }
            if (this.transform.parent.Find("PanelG").gameObject.activeSelf)
            {
                this.transform.parent.Find("PanelG").gameObject.SetActive(false);
            }
        }
    }

    void MemberShow(int ID)
    {
        // Destroy takes effect at the end of the frame, so childCount stays stable during this
        // loop and every old entry is removed even though the new ones are added in the same
        // frame.
        for (int i = 0; i < this.transform.Find("AllGuan").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllGuan").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        if (ID == 0)
        {
            // Layout 0 walks the three lists of Mainload.Guan_JingCheng from index 2 down to 0 and
            // skips element 0 of each list, since j starts at 1.
            for (int i = 2; i >= 0; i--)
            {
                for (int j = 1; j < Mainload.Guan_JingCheng[i].Count; j++)
                {
                    GameObject wenGuanEntry = Instantiate(PerWenGuanPosiA);
                    wenGuanEntry.transform.GetComponent<PerWenGuanPosi>().JingGuanLv = i;
                    wenGuanEntry.transform.GetComponent<PerWenGuanPosi>().JingGuanIndex = j;
                    wenGuanEntry.transform.SetParent(this.transform.Find("AllGuan").Find("Viewport").Find("Content"));
                    wenGuanEntry.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Two columns at x=100 and x=285, with entries from list 2 centred at x=195;
                    // for example i=1, j=3 gives x=100 and row (2-1)+floor(2/2)=2, so
                    // y=-75-300=-375.
                    float PosiX = 100f + 185 * ((j - 1) % 2);
                    if (i == 2)
                    {
                        PosiX = 195f;
                    }
                    wenGuanEntry.transform.localPosition = new Vector3(PosiX, -75 - 150 * (2 - i + Mathf.FloorToInt((j - 1) / 2f)), 0f);

                    // Height is reassigned for every entry and the last assignment wins; if list 0
                    // has 5 elements the final entry is j=4, giving 75+150*(3+1)=675. If no
                    // entries are created, the height is left unchanged.
                    this.transform.Find("AllGuan").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 75 + 150 * (3 - i + Mathf.FloorToInt((j - 1) / 2f)));
                }
            }
        }
        else if (ID == 1)
        {
            // Layout 1 always shows 12 entries in 6 rows of two, so the height is fixed at
            // 75+150*6=975.
            this.transform.Find("AllGuan").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 75 + 150 * Mathf.CeilToInt(6));

            for (int j = 0; j < 12; j++)
            {
                GameObject wuGuanEntry = Instantiate(PerWuGuanPosiA);
                wuGuanEntry.transform.GetComponent<PerWuGuanPosi>().GuanIndex = j + 1;
                wuGuanEntry.transform.SetParent(this.transform.Find("AllGuan").Find("Viewport").Find("Content"));
                wuGuanEntry.transform.localScale = new Vector3(1f, 1f, 1f);
                // GuanIndex runs 1 to 12; for example j=5 is placed at x=285, y=-75-150*2=-375.
                wuGuanEntry.transform.localPosition = new Vector3(100 + 185 * (j % 2), -75 - 150 * Mathf.FloorToInt(j / 2f), 0f);
            }
        }
    }

    void GEventShow()
    {
        // Same deferred destruction as in MemberShow: old event entries disappear at the end of
        // the frame.
        for (int i = 0; i < this.transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(this.transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // The literal string "null" means no events, which leaves the list empty and skips
        // SetSize.
        if (Mainload.KingCityData_now[14] != "null")
        {
            // One entry is created per '|'-separated piece and named by its index; the piece text
            // itself is not passed to the entry here.
            string[] eventItems = Mainload.KingCityData_now[14].Split('|');
            for (int i = 0; i < eventItems.Length; i++)
            {
                GameObject eventEntry = Instantiate(PerEventGA);
                eventEntry.name = i.ToString();
                eventEntry.transform.GetComponent<PerEventG>().CityID = -1;
                eventEntry.transform.GetComponent<PerEventG>().XianID = -1;
                eventEntry.transform.SetParent(this.transform.Find("AllEvent").Find("Viewport").Find("Content"));
                eventEntry.transform.localScale = new Vector3(1f, 1f, 1f);
                // Provisional spacing only; for example i=2 with EventHigt 45 gives y=-100 until
                // SetSize restacks the entries.
                eventEntry.transform.localPosition = new Vector3(0f, -10 - EventHigt * i, 0f);
            }
            // Delaying by 0.5 s means SetSize reads each entry's sizeDelta after that delay rather
            // than the values it had at creation.
            Invoke("SetSize", 0.5f);
        }
    }

    void SetSize()
    {
        // Stacks the children from the top with a 10-unit gap; heights 40 and 60 place them at -10
        // and -60, end with hight=-130, and set the content height to 130.
        float hight = -10f;
        for (int i = 0; i < this.transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; i++)
        {
            this.transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).localPosition = new Vector3(0f, hight, 0f);
            hight -= (this.transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).GetComponent<RectTransform>().sizeDelta.y + 10);
        }
        this.transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, -hight);
    }

    void SelectABT()
    {
        // The active tab's button is made non-interactable so it cannot be clicked again; the
        // other tab is re-enabled.
        this.transform.Find("SelectA").GetComponent<Button>().interactable = false;
        this.transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow(0);
        ShowID = 0;
    }

    void SelectBBT()
    {
        this.transform.Find("SelectA").GetComponent<Button>().interactable = true;
        this.transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow(1);
        ShowID = 1;
    }

    void GotoBT()
    {
        // Only sets shared flags and closes this panel; the scene change itself is driven by
        // whatever reads SceneID and isMapPanelOpen.
        Mainload.SceneID = "H|0";
        Mainload.isMapPanelOpen = false;
        CloseBT();
    }

    void AddTaxBT()
    {
        // Opens PanelS and hides the other seventeen sibling panels; the Attack, ZiZhu and
        // ZhengShi handlers below follow the same pattern with their own target. Transform.Find
        // returns null for a missing child, so every named sibling must exist under the parent.
        this.transform.parent.Find("PanelS").gameObject.SetActive(true);

        this.transform.parent.Find("PanelI").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelD").gameObject.SetActive(false);
        this.transform.parent.Find("PanelE").gameObject.SetActive(false);
        this.transform.parent.Find("PanelF").gameObject.SetActive(false);
        this.transform.parent.Find("PanelG").gameObject.SetActive(false);
        this.transform.parent.Find("PanelH").gameObject.SetActive(false);
        this.transform.parent.Find("PanelK").gameObject.SetActive(false);
        this.transform.parent.Find("PanelL").gameObject.SetActive(false);
        this.transform.parent.Find("PanelT").gameObject.SetActive(false);
        this.transform.parent.Find("PanelV").gameObject.SetActive(false);
        this.transform.parent.Find("PanelW").gameObject.SetActive(false);
        this.transform.parent.Find("PanelX").gameObject.SetActive(false);
        this.transform.parent.Find("PanelY").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZ").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    void ZhaoJunBT()
    {
        // PanelH opens only when the value parsed from index 13 is above zero; otherwise nothing
        // is opened and a tip is queued instead.
        if (long.Parse(Mainload.KingCityData_now[13]) > 0)
        {
            this.transform.parent.Find("PanelH").gameObject.SetActive(true);

            this.transform.parent.Find("PanelB").gameObject.SetActive(false);
            this.transform.parent.Find("PanelC").gameObject.SetActive(false);
            this.transform.parent.Find("PanelD").gameObject.SetActive(false);
            this.transform.parent.Find("PanelE").gameObject.SetActive(false);
            this.transform.parent.Find("PanelF").gameObject.SetActive(false);
            this.transform.parent.Find("PanelG").gameObject.SetActive(false);
            this.transform.parent.Find("PanelI").gameObject.SetActive(false);
            this.transform.parent.Find("PanelK").gameObject.SetActive(false);
            this.transform.parent.Find("PanelL").gameObject.SetActive(false);
            this.transform.parent.Find("PanelS").gameObject.SetActive(false);
            this.transform.parent.Find("PanelT").gameObject.SetActive(false);
            this.transform.parent.Find("PanelV").gameObject.SetActive(false);
            this.transform.parent.Find("PanelW").gameObject.SetActive(false);
            this.transform.parent.Find("PanelX").gameObject.SetActive(false);
            this.transform.parent.Find("PanelY").gameObject.SetActive(false);
            this.transform.parent.Find("PanelZ").gameObject.SetActive(false);
            this.transform.parent.Find("PanelZA").gameObject.SetActive(false);
        }
        else
        {
            // The local variable refers to the same list object as Mainload.Tip_Show, so the Add
            // below appends directly to the shared queue; each tip is a pair of "1" and its text.
            List<List<string>> tipShow = Mainload.Tip_Show;
            List<string> newTip = new List<string>();
            newTip.Add("1");
            newTip.Add(AllText.Text_TipShow[258][Mainload.SetData[4]]);
            tipShow.Add(newTip);
        }
    }

    void AttackBT()
    {
        this.transform.parent.Find("PanelK").gameObject.SetActive(true);

        this.transform.parent.Find("PanelH").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelD").gameObject.SetActive(false);
        this.transform.parent.Find("PanelE").gameObject.SetActive(false);
        this.transform.parent.Find("PanelF").gameObject.SetActive(false);
        this.transform.parent.Find("PanelG").gameObject.SetActive(false);
        this.transform.parent.Find("PanelI").gameObject.SetActive(false);
        this.transform.parent.Find("PanelL").gameObject.SetActive(false);
        this.transform.parent.Find("PanelS").gameObject.SetActive(false);
        this.transform.parent.Find("PanelT").gameObject.SetActive(false);
        this.transform.parent.Find("PanelV").gameObject.SetActive(false);
        this.transform.parent.Find("PanelW").gameObject.SetActive(false);
        this.transform.parent.Find("PanelX").gameObject.SetActive(false);
        this.transform.parent.Find("PanelY").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZ").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    void ZiZhuBT()
    {
        this.transform.parent.Find("PanelT").gameObject.SetActive(true);

        this.transform.parent.Find("PanelK").gameObject.SetActive(false);
        this.transform.parent.Find("PanelH").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelD").gameObject.SetActive(false);
        this.transform.parent.Find("PanelE").gameObject.SetActive(false);
        this.transform.parent.Find("PanelF").gameObject.SetActive(false);
        this.transform.parent.Find("PanelG").gameObject.SetActive(false);
        this.transform.parent.Find("PanelI").gameObject.SetActive(false);
        this.transform.parent.Find("PanelL").gameObject.SetActive(false);
        this.transform.parent.Find("PanelS").gameObject.SetActive(false);
        this.transform.parent.Find("PanelV").gameObject.SetActive(false);
        this.transform.parent.Find("PanelW").gameObject.SetActive(false);
        this.transform.parent.Find("PanelX").gameObject.SetActive(false);
        this.transform.parent.Find("PanelY").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZ").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    void ZhengShiBT()
    {
        this.transform.parent.Find("PanelV").gameObject.SetActive(true);

        this.transform.parent.Find("PanelK").gameObject.SetActive(false);
        this.transform.parent.Find("PanelH").gameObject.SetActive(false);
        this.transform.parent.Find("PanelB").gameObject.SetActive(false);
        this.transform.parent.Find("PanelC").gameObject.SetActive(false);
        this.transform.parent.Find("PanelD").gameObject.SetActive(false);
        this.transform.parent.Find("PanelE").gameObject.SetActive(false);
        this.transform.parent.Find("PanelF").gameObject.SetActive(false);
        this.transform.parent.Find("PanelG").gameObject.SetActive(false);
        this.transform.parent.Find("PanelI").gameObject.SetActive(false);
        this.transform.parent.Find("PanelL").gameObject.SetActive(false);
        this.transform.parent.Find("PanelS").gameObject.SetActive(false);
        this.transform.parent.Find("PanelT").gameObject.SetActive(false);
        this.transform.parent.Find("PanelW").gameObject.SetActive(false);
        this.transform.parent.Find("PanelX").gameObject.SetActive(false);
        this.transform.parent.Find("PanelY").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZ").gameObject.SetActive(false);
        this.transform.parent.Find("PanelZA").gameObject.SetActive(false);
    }

    void CloseBT()
    {
        // Only clears the shared flag; this panel's GameObject is not deactivated here.
        Mainload.isKingCityDataPanelOpen = false;
    }
}
