/*
 * Shows a detail panel for one city, chosen by the first '|' field of
 * Mainload.City_XianIndex_Click, and keeps it in step with the shared string table
 * Mainload.CityData_now[CityID][0]. Each activation runs OnEnableData, which resets the change
 * caches and works out four permission flags, then OnEnableShow, which rebuilds the four slot
 * icons and schedules BTShow to pick the buttons for each slot. FixedUpdate polls the shared data
 * every physics step. It rebuilds the event list only when field 6 changes, and rewrites the text
 * fields only when their cached strings differ. Button handlers set up and open sibling panels
 * under the same parent, or add a tip to Mainload.Tip_Show when a flag refuses the action. Awake
 * must run initSize before the first OnEnable, because douhao and EventHigt are read there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// Unity runs the hooks in the order Awake, OnEnable, Start. So the first OnEnable builds the
/// content before Start wires the buttons and sets the static labels.
/// </summary>
public class CityDataPanelA : MonoBehaviour
{
    /// <summary>
    /// Row height per event entry, set by initSize: 45 when Mainload.SetData[4] is 0, otherwise 70.
    /// GEventShow uses it for the first guess at the row layout and the content height.
    /// </summary>
    private int EventHigt;

    /// <summary>
    /// Index into both Mainload.CityData_now and AllText.Text_City. It is set again on every enable
    /// from the first '|' field of Mainload.City_XianIndex_Click.
    /// </summary>
    private int CityID;
    /// <summary>
    /// The '|' names from the second '~' part of the city text, joined with douhao. The string
    /// "null" marks it as still empty while it is being built.
    /// </summary>
    private string AllXianName;
    /// <summary>
    /// Entries of CityData_now field 6 split on '|', or an empty array when that field is "null".
    /// Only its Length is read here: it sets how many event rows GEventShow creates.
    /// </summary>
    private string[] EvenG_City;

    /// <summary>
    /// Prefab loaded from Resources in Awake. One copy is made for every filled slot in ShowA to
    /// ShowD.
    /// </summary>
    private GameObject PerMemberIconB;
    /// <summary>
    /// Prefab loaded from Resources in Awake. One copy is made for every event row under
    /// AllEvent/Viewport/Content.
    /// </summary>
    private GameObject PerEventGA;

    /// <summary>
    /// Last strings seen for CityData_now fields 9, 0, 7 and 8, and for field 6 below. UpdateShow
    /// and FixedUpdate compare them with the live strings so a label is rewritten only on change.
    /// OnEnableData resets them to sentinels so the first step after enabling repaints everything.
    /// If a live value equals its sentinel, the label keeps whatever text it had before.
    /// </summary>
    private string CoinsLast;
    private string JunDataLast;
    private string RenNumLast;
    private string MinyuanLast;
    /// <summary>
    /// Reset to "nullnull", which never equals the "null" that marks no events. So even an empty
    /// event field leads to one GEventShow that clears the old rows.
    /// </summary>
    private string GEventDataLast;

    /// <summary>
    /// Separator used when joining names: "，" when SetData[4] is 0, ", " otherwise.
    /// </summary>
    private string douhao;

    /// <summary>
    /// Permission flags worked out in OnEnableData. They choose between the RenMing and BaMian
    /// buttons in BTShow, and the handlers check them again before opening a panel. JunShou goes
    /// with slot 1, JunCheng with slot 2, JunWei with slot 3 and JianYuShi with slot 4.
    /// </summary>
    private bool CanRenMing_JunShou;
    private bool CanRenMing_JunCheng;
    private bool CanRenMing_JunWei;
    private bool CanRenMing_JianYuShi;

    /// <summary>
    /// Loads both prefabs, then sizes the text. The (GameObject) cast gives null if a resource is
    /// missing, and Instantiate would then fail later.
    /// </summary>
    void Awake()
    {
        PerMemberIconB = (GameObject)Resources.Load("PerMemberBT");
        PerEventGA = (GameObject)Resources.Load("PerEventG");

        // Must come before OnEnableData: the name join reads douhao, and GEventShow reads
        // EventHigt.
        initSize();
    }

    /// <summary>
    /// Runs once in the object's life, after the first OnEnable. Listeners are added here only, so
    /// re-enabling the panel never adds them twice.
    /// </summary>
    void Start()
    {
        transform.Find("RenMingBTA").GetComponent<Button>().onClick.AddListener(RenMingBTA);
        transform.Find("RenMingBTB").GetComponent<Button>().onClick.AddListener(RenMingBTB);
        transform.Find("RenMingBTC").GetComponent<Button>().onClick.AddListener(RenMingBTC);
        transform.Find("RenMingBTD").GetComponent<Button>().onClick.AddListener(RenMingBTD);
        transform.Find("BaMianBTA").GetComponent<Button>().onClick.AddListener(BaMianBTA);
        transform.Find("BaMianBTB").GetComponent<Button>().onClick.AddListener(BaMianBTB);
        transform.Find("BaMianBTC").GetComponent<Button>().onClick.AddListener(BaMianBTC);
        transform.Find("BaMianBTD").GetComponent<Button>().onClick.AddListener(BaMianBTD);
        transform.Find("CiGuanBTA").GetComponent<Button>().onClick.AddListener(CiGuanBTA);
        transform.Find("CiGuanBTB").GetComponent<Button>().onClick.AddListener(CiGuanBTB);
        transform.Find("CiGuanBTC").GetComponent<Button>().onClick.AddListener(CiGuanBTC);
        transform.Find("CiGuanBTD").GetComponent<Button>().onClick.AddListener(CiGuanBTD);
        transform.Find("TanHeBTA").GetComponent<Button>().onClick.AddListener(TanHeBTA);
        transform.Find("TanHeBTB").GetComponent<Button>().onClick.AddListener(TanHeBTB);
        transform.Find("TanHeBTC").GetComponent<Button>().onClick.AddListener(TanHeBTC);
        // CloseBT only clears Mainload.isCityDataPanelOpen. This script never deactivates its own
        // object.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("GotoBT").GetComponent<Button>().onClick.AddListener(GotoBT);
        transform.Find("AddShuiBT").GetComponent<Button>().onClick.AddListener(AddShuiBT);
        transform.Find("JunBT").GetComponent<Button>().onClick.AddListener(JunBT);
        transform.Find("ZhengLingBT").GetComponent<Button>().onClick.AddListener(ZhengLingBT);

        // Static labels are set once. If SetData[4] changes while this object lives, these texts
        // stay in the old column until it is rebuilt.
        initShow();
    }

    /// <summary>
    /// On every activation the panel starts at local (500, -460) and slides X to 0 over 0.3 s with
    /// an OutBack overshoot. Y stays at -460.
    /// </summary>
    private void OnEnable()
    {
        transform.localPosition = new Vector3(500, -460, 0);

        // Data comes before display because OnEnableShow needs CityID, AllXianName and the flags
        // that OnEnableData has just set.
        OnEnableData();
        OnEnableShow();

        // The tween starts after the content is rebuilt, so the panel slides in already filled.
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Polls the shared data every physics step instead of waiting for events. Any code that writes
    /// CityData_now[CityID][0] is seen here without an explicit call.
    /// </summary>
    private void FixedUpdate()
    {
        // A plain string compare of field 6 against the cache. The event list is torn down and
        // rebuilt only when the raw string has changed.
        if (GEventDataLast != Mainload.CityData_now[CityID][0][6])
        {
            EvenG_City = new string[0];
            if (Mainload.CityData_now[CityID][0][6] != "null")
            {
                EvenG_City = Mainload.CityData_now[CityID][0][6].Split('|');
            }
            // Cached after splitting, so later steps skip the rebuild until field 6 changes again.
            GEventDataLast = Mainload.CityData_now[CityID][0][6];

            GEventShow();
        }

        // Runs every step. Each check inside is a string compare, and work is done only on a
        // difference.
        UpdateShow();
    }

    /// <summary>
    /// Lets a caller reload the panel for a new City_XianIndex_Click without toggling it, because
    /// OnEnable runs only on activation. It does not replay the slide tween.
    /// </summary>
    public void NewShow()
    {
        OnEnableData();
        OnEnableShow();
    }

    /// <summary>
    /// Each string comes from an AllText.Text_UIA row, with Mainload.SetData[4] as the column. Only
    /// fixed labels are set here; labels that hold data are written in OnEnableShow and UpdateShow.
    /// </summary>
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[81][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[82][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[83][Mainload.SetData[4]];
        transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[84][Mainload.SetData[4]];
        transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[1757][Mainload.SetData[4]];

        // All four RenMing buttons share one label row, and so do the BaMian, CiGuan and TanHe
        // groups. Only the slot they act on differs.
        transform.Find("RenMingBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("RenMingBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("RenMingBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("RenMingBTD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("BaMianBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("BaMianBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("BaMianBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("BaMianBTD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("CiGuanBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("CiGuanBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("CiGuanBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("CiGuanBTD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("TanHeBTA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("TanHeBTB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("TanHeBTC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        // The three isBeiTanHe objects share one label. BTShow shows them in place of the TanHe
        // buttons.
        transform.Find("isBeiTanHeA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];
        transform.Find("isBeiTanHeB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];
        transform.Find("isBeiTanHeC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];

        transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[61][Mainload.SetData[4]];
        transform.Find("GotoBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[80][Mainload.SetData[4]];
        transform.Find("AddShuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1632][Mainload.SetData[4]];
        transform.Find("JunBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1701][Mainload.SetData[4]];
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[73][Mainload.SetData[4]];
        transform.Find("ZhengLingBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1448][Mainload.SetData[4]];
    }

    /// <summary>
    /// Sets font sizes, the Coins position, the separator and the row height for the SetData[4]
    /// column. Column 0 gets size 18, a full-width comma and 45-unit rows. Every other column gets
    /// size 16, ", " and 70-unit rows.
    /// </summary>
    private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            douhao = "，";
            EventHigt = 45;
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
            transform.Find("RenNum").GetComponent<Text>().fontSize = 18;
            transform.Find("MinYuan").GetComponent<Text>().fontSize = 18;

            // Moves the Coins group to x -336 for column 0, and to -374 in the other branch.
            transform.Find("Coins").localPosition=new Vector3(-336,-210,0);

            transform.Find("Coins").Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("Coins").Find("Num").GetComponent<Text>().fontSize = 18;

            transform.Find("JunName").GetComponent<Text>().fontSize = 18;
            transform.Find("JunNum").GetComponent<Text>().fontSize = 18;
            transform.Find("JunShiQi").GetComponent<Text>().fontSize = 18;
            transform.Find("XianData").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            douhao = ", ";
            EventHigt = 70;
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
            transform.Find("RenNum").GetComponent<Text>().fontSize = 16;
            transform.Find("MinYuan").GetComponent<Text>().fontSize = 16;

            transform.Find("Coins").localPosition = new Vector3(-374, -210, 0);

            // Unlike the column-0 branch, Coins/TipA keeps the font size it has in the prefab
            // here.
            transform.Find("Coins").Find("Num").GetComponent<Text>().fontSize = 16;

            transform.Find("JunName").GetComponent<Text>().fontSize = 16;
            transform.Find("JunNum").GetComponent<Text>().fontSize = 16;
            transform.Find("JunShiQi").GetComponent<Text>().fontSize = 16;
            transform.Find("XianData").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// Resets per-activation state and reads the selected city. int.Parse throws if the first '|'
    /// field of City_XianIndex_Click is not an integer.
    /// </summary>
    private void OnEnableData()
    {
        // Sentinels that force UpdateShow and FixedUpdate to repaint on the next step; see the
        // field comments above.
        GEventDataLast = "nullnull";
        CoinsLast = "-1";
        JunDataLast = "null";
        RenNumLast = "-1";
        MinyuanLast = "-1";

        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);

        // The Text_City entry must contain a '~'. The part before it is the city name, used in
        // OnEnableShow. The part after it is a '|' list of names.
        string[] Name_Split = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|');
        AllXianName = "null";
        // Joins the names with douhao. For example, "b|c|d" with ", " gives "b, c, d". A single
        // name is taken unchanged with no separator.
        for(int x=0;x< Name_Split.Length; x++)
        {
            if (AllXianName == "null")
            {
                AllXianName = Name_Split[x];
            }
            else
            {
                AllXianName = AllXianName + douhao + Name_Split[x];
            }
        }

        // Same parse as in FixedUpdate, so EvenG_City is right even before the first FixedUpdate.
        EvenG_City = new string[0];
        if (Mainload.CityData_now[CityID][0][6] != "null")
        {
            EvenG_City = Mainload.CityData_now[CityID][0][6].Split('|');
        }

        // All flags are cleared first, so values from a city shown earlier never carry over.
        CanRenMing_JunShou = false;
        CanRenMing_JunCheng = false;
        CanRenMing_JunWei = false;
        CanRenMing_JianYuShi = false;
        // Either test sets the first three flags. When FamilyData[9] is "1", this first branch
        // always takes the case. So the branch below decides only on whether slot 1's first field
        // is "-1", and it sets JunCheng and JunWei but not JunShou.
        if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
        {
            CanRenMing_JunShou = true;
            CanRenMing_JunCheng = true;
            CanRenMing_JunWei = true;
        }
        else if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
        {
            CanRenMing_JunCheng = true;
            CanRenMing_JunWei = true;
        }

        // JianYuShi is worked out on its own: it is true if any of Guan_JingCheng[0] fields 7 to
        // 10 has "-1" as its first '|' part, or if FamilyData[9] is "1".
        if (Mainload.Guan_JingCheng[0][7].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][8].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][9].Split('|')[0] == "-1" || Mainload.Guan_JingCheng[0][10].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1")
        {
            CanRenMing_JianYuShi = true;
        }
    }

    /// <summary>
    /// Writes the name labels and rebuilds the four slot icons from CityData_now fields 1 to 4,
    /// each in the form "&lt;first&gt;|&lt;second&gt;". The button layout is left to BTShow after a
    /// delay.
    /// </summary>
    private void OnEnableShow()
    {
        // Text_UIA[68] is a template; its "@" is replaced with the part of the Text_City entry
        // before '~'.
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_UIA[68][Mainload.SetData[4]].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0]);
        transform.Find("XianData").GetComponent<Text>().text = AllText.Text_UIA[85][Mainload.SetData[4]].Replace("@", AllXianName);

        // Destroy takes effect at the end of the frame, so childCount does not shrink during these
        // loops and index x visits every old child.
        for(int x=0;x<transform.Find("ShowA").childCount; x++)
        {
            Destroy(transform.Find("ShowA").GetChild(x).gameObject);
        }
        for (int x = 0; x < transform.Find("ShowB").childCount; x++)
        {
            Destroy(transform.Find("ShowB").GetChild(x).gameObject);
        }
        for (int x = 0; x < transform.Find("ShowC").childCount; x++)
        {
            Destroy(transform.Find("ShowC").GetChild(x).gameObject);
        }
        for (int x = 0; x < transform.Find("ShowD").childCount; x++)
        {
            Destroy(transform.Find("ShowD").GetChild(x).gameObject);
        }

        // Slot 1 (field 1): Get_Memberindex receives the parsed first field, 0 and the second
        // field as a string. A result of -1 is taken as no member, and no icon is made.
        string JunID1 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][1].Split('|')[1]).ToString();
        // The icon type depends on the first field. "-1" gives ShowId 15. A value of 0 or more
        // gives ShowId 14, with that value copied into ShijiaIndex. -100 gives ShowId 1. Any other
        // negative value, such as -2, creates no icon even though the lookup succeeded.
        if (JunID1 != "-1" )
        {
            if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                // The icon's name is the index string that Get_Memberindex returned.
                a1.name = JunID1;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 15;
                // SetParent keeps the world transform by default, so local scale and position are
                // reset right after it to place the icon at the slot's origin.
                a1.transform.SetParent(transform.Find("ShowA"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]) >= 0)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID1;
                a1.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
                a1.transform.GetComponent<PerMemberBT>().ShowId = 14;
                a1.transform.SetParent(transform.Find("ShowA"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]) == -100)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID1;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 1;
                a1.transform.SetParent(transform.Find("ShowA"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // The lookup failed. The slot is rewritten to "-2|null" and FormulaData.GuanZhi_Null
            // runs once. The "-2" check stops it from running again on later refreshes of a slot
            // that is already cleared.
            if (Mainload.CityData_now[CityID][0][1].Split('|')[0] != "-2")
            {
                Mainload.CityData_now[CityID][0][1] = "-2|null";
                // The first two GuanZhi_Null arguments are (3,1) for slot 1 and (2,1), (2,2),
                // (2,3) for slots 2 to 4. They match the pairs in the GuanData_RenMing strings
                // below.
                FormulaData.GuanZhi_Null(3, 1, CityID, -1, "null",2,-1);
            }
        }

        // Slot 2 (field 2) follows the same rules as slot 1 and fills ShowB.
        string JunID2 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][2].Split('|')[1]).ToString();
        if (JunID2 != "-1")
        {
            if (Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID2;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 15;
                a1.transform.SetParent(transform.Find("ShowB"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]) >= 0)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID2;
                a1.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]);
                a1.transform.GetComponent<PerMemberBT>().ShowId = 14;
                a1.transform.SetParent(transform.Find("ShowB"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]) == -100)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID2;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 1;
                a1.transform.SetParent(transform.Find("ShowB"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (Mainload.CityData_now[CityID][0][2].Split('|')[0] != "-2")
            {
                Mainload.CityData_now[CityID][0][2] = "-2|null";
                FormulaData.GuanZhi_Null(2, 1, CityID, -1, "null",2,-1);
            }
        }

        // Slot 3 (field 3) follows the same rules and fills ShowC.
        string JunID3 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][3].Split('|')[1]).ToString();
        if (JunID3 != "-1")
        {
            if (Mainload.CityData_now[CityID][0][3].Split('|')[0] == "-1")
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID3;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 15;
                a1.transform.SetParent(transform.Find("ShowC"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]) >= 0)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID3;
                a1.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]);
                a1.transform.GetComponent<PerMemberBT>().ShowId = 14;
                a1.transform.SetParent(transform.Find("ShowC"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]) == -100)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID3;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 1;
                a1.transform.SetParent(transform.Find("ShowC"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (Mainload.CityData_now[CityID][0][3].Split('|')[0] != "-2")
            {
                Mainload.CityData_now[CityID][0][3] = "-2|null";
                FormulaData.GuanZhi_Null(2, 2, CityID, -1, "null",2,-1);
            }
        }

        // Slot 4 (field 4) follows the same rules and fills ShowD. BTShow also reads its first
        // field to decide whether slots 1 to 3 offer TanHe.
        string JunID4 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][4].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][4].Split('|')[1]).ToString();
        if (JunID4 != "-1")
        {
            if (Mainload.CityData_now[CityID][0][4].Split('|')[0] == "-1")
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID4;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 15;
                a1.transform.SetParent(transform.Find("ShowD"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][4].Split('|')[0]) >= 0)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID4;
                a1.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[CityID][0][4].Split('|')[0]);
                a1.transform.GetComponent<PerMemberBT>().ShowId = 14;
                a1.transform.SetParent(transform.Find("ShowD"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (int.Parse(Mainload.CityData_now[CityID][0][4].Split('|')[0]) == -100)
            {
                GameObject a1 = GameObject.Instantiate(PerMemberIconB);
                a1.name = JunID4;
                a1.transform.GetComponent<PerMemberBT>().ShowId = 1;
                a1.transform.SetParent(transform.Find("ShowD"));
                a1.transform.localScale = new Vector3(1, 1, 1);
                a1.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (Mainload.CityData_now[CityID][0][4].Split('|')[0] != "-2")
            {
                Mainload.CityData_now[CityID][0][4] = "-2|null";
                FormulaData.GuanZhi_Null(2, 3, CityID, -1, "null",2,-1);
            }
        }

        // The old icons only disappear at the end of this frame, and BTShow reads the ShowA to
        // ShowD childCount. Waiting 0.1 s keeps those counts from including the destroyed
        // children.
        Invoke("BTShow", 0.1f);
    }

    /// <summary>
    /// Rebuilds the event rows from EvenG_City. It first sets the content height to 50 + EventHigt
    /// × count and places rows at y = -10 - EventHigt × index. With 3 events and EventHigt 45, the
    /// height is 185 and the rows sit at -10, -55 and -100.
    /// </summary>
    private void GEventShow()
    {
        for (int x = 0; x < transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; x++)
        {
            // These children are also destroyed only at frame end. The delayed SetSize below runs
            // after they are gone.
            Destroy(transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(x).gameObject);
        }

        transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50+ EventHigt*EvenG_City.Length);
        for(int x=0;x< EvenG_City.Length; x++)
        {
            GameObject PerEventGClone = GameObject.Instantiate(PerEventGA);
            // The row's name is its index in EvenG_City. Every row gets this city's ID and XianID
            // -1.
            PerEventGClone.name = x.ToString();
            PerEventGClone.transform.GetComponent<PerEventG>().CityID = CityID;
            PerEventGClone.transform.GetComponent<PerEventG>().XianID = -1;
            PerEventGClone.transform.SetParent(transform.Find("AllEvent").Find("Viewport").Find("Content"));
            PerEventGClone.transform.localScale = new Vector3(1, 1, 1);
            PerEventGClone.transform.localPosition = new Vector3(0, -10 - EventHigt*x, 0);
        }
        // The first layout uses fixed row heights. After 0.5 s, SetSize stacks the rows again
        // using their real heights.
        Invoke("SetSize", 0.5f);
    }

    /// <summary>
    /// Stacks the event rows from the top with a 10-unit gap and sizes the content to fit. With row
    /// heights 60 and 80, the rows sit at -10 and -80, the running value ends at -170, and the
    /// content height is 170.
    /// </summary>
    private void SetSize()
    {
        float height = -10;
        for (int x = 0; x < transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; x++)
        {
            transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(x).localPosition = new Vector3(0, height, 0);
            // A row's sizeDelta.y is taken as its height. This assumes its anchors do not stretch
            // vertically.
            height = height - transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(x).GetComponent<RectTransform>().sizeDelta.y - 10;
        }
        transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, -height);
    }

    /// <summary>
    /// For each slot, shows at most one action button, or the isBeiTanHe marker, from the slot's
    /// first field, whether its Show container has an icon, and the flags. It runs after the
    /// delayed Invoke, so the counts exclude destroyed icons.
    /// </summary>
    private void BTShow()
    {
        // Slot 1 with first field "-1" shows only CiGuanBTA, whatever the flags are.
        if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1")
        {
            transform.Find("CiGuanBTA").gameObject.SetActive(true);
            transform.Find("BaMianBTA").gameObject.SetActive(false);
            transform.Find("RenMingBTA").gameObject.SetActive(false);
            transform.Find("TanHeBTA").gameObject.SetActive(false);
            transform.Find("isBeiTanHeA").gameObject.SetActive(false);
        }
        else
        {
            // If an icon is shown and JunShou allows it, only BaMianBTA is shown.
            if (transform.Find("ShowA").childCount > 0 && CanRenMing_JunShou)
            {
                transform.Find("CiGuanBTA").gameObject.SetActive(false);
                transform.Find("BaMianBTA").gameObject.SetActive(true);
                transform.Find("RenMingBTA").gameObject.SetActive(false);
                transform.Find("TanHeBTA").gameObject.SetActive(false);
                transform.Find("isBeiTanHeA").gameObject.SetActive(false);
            }
            else
            {
                // If an icon is shown and slot 4's first field is "-1", the TanHe choice applies.
                // Slots 2 and 3 check slot 4 the same way.
                if (transform.Find("ShowA").childCount > 0 && Mainload.CityData_now[CityID][0][4].Split('|')[0] == "-1")
                {
                    transform.Find("CiGuanBTA").gameObject.SetActive(false);
                    transform.Find("BaMianBTA").gameObject.SetActive(false);
                    transform.Find("RenMingBTA").gameObject.SetActive(false);
                    // isTanHeNow receives the slot's parsed first field and the same member index
                    // that OnEnableShow looked up. False shows TanHeBTA; true shows the
                    // isBeiTanHeA marker in its place.
                    if (!FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][1].Split('|')[1])))
                    {
                        transform.Find("TanHeBTA").gameObject.SetActive(true);
                        transform.Find("isBeiTanHeA").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("TanHeBTA").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeA").gameObject.SetActive(true);
                    }
                }
                else
                {
                    // An empty slot offers RenMingBTA only when JunShou is set. A filled slot that
                    // passes none of the tests above hides every control.
                    if (transform.Find("ShowA").childCount <= 0)
                    {
                        if (CanRenMing_JunShou)
                        {
                            transform.Find("RenMingBTA").gameObject.SetActive(true);
                        }
                        else
                        {
                            transform.Find("RenMingBTA").gameObject.SetActive(false);
                        }
                        transform.Find("CiGuanBTA").gameObject.SetActive(false);
                        transform.Find("BaMianBTA").gameObject.SetActive(false);
                        transform.Find("TanHeBTA").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeA").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("CiGuanBTA").gameObject.SetActive(false);
                        transform.Find("BaMianBTA").gameObject.SetActive(false);
                        transform.Find("RenMingBTA").gameObject.SetActive(false);
                        transform.Find("TanHeBTA").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeA").gameObject.SetActive(false);
                    }
                }
            }
        }

        // Slot 2 uses the same decision tree as slot 1, with ShowB and the JunCheng flag.
        if (Mainload.CityData_now[CityID][0][2].Split('|')[0] == "-1")
        {
            transform.Find("CiGuanBTB").gameObject.SetActive(true);
            transform.Find("BaMianBTB").gameObject.SetActive(false);
            transform.Find("RenMingBTB").gameObject.SetActive(false);
            transform.Find("TanHeBTB").gameObject.SetActive(false);
            transform.Find("isBeiTanHeB").gameObject.SetActive(false);
        }
        else
        {
            if (transform.Find("ShowB").childCount > 0 && CanRenMing_JunCheng)
            {
                transform.Find("CiGuanBTB").gameObject.SetActive(false);
                transform.Find("BaMianBTB").gameObject.SetActive(true);
                transform.Find("RenMingBTB").gameObject.SetActive(false);
                transform.Find("TanHeBTB").gameObject.SetActive(false);
                transform.Find("isBeiTanHeB").gameObject.SetActive(false);
            }
            else
            {
                if (transform.Find("ShowB").childCount > 0 && Mainload.CityData_now[CityID][0][4].Split('|')[0] == "-1")
                {
                    transform.Find("CiGuanBTB").gameObject.SetActive(false);
                    transform.Find("BaMianBTB").gameObject.SetActive(false);
                    transform.Find("RenMingBTB").gameObject.SetActive(false);
                    if (!FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][2].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][2].Split('|')[1])))
                    {
                        transform.Find("TanHeBTB").gameObject.SetActive(true);
                        transform.Find("isBeiTanHeB").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("TanHeBTB").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeB").gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (transform.Find("ShowB").childCount <= 0)
                    {
                        if (CanRenMing_JunCheng)
                        {
                            transform.Find("RenMingBTB").gameObject.SetActive(true);
                        }
                        else
                        {
                            transform.Find("RenMingBTB").gameObject.SetActive(false);
                        }
                        transform.Find("CiGuanBTB").gameObject.SetActive(false);
                        transform.Find("BaMianBTB").gameObject.SetActive(false);
                        transform.Find("TanHeBTB").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeB").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("CiGuanBTB").gameObject.SetActive(false);
                        transform.Find("BaMianBTB").gameObject.SetActive(false);
                        transform.Find("RenMingBTB").gameObject.SetActive(false);
                        transform.Find("TanHeBTB").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeB").gameObject.SetActive(false);
                    }
                }
            }
        }

        // Slot 3 uses the same tree with ShowC and the JunWei flag.
        if (Mainload.CityData_now[CityID][0][3].Split('|')[0] == "-1")
        {
            transform.Find("CiGuanBTC").gameObject.SetActive(true);
            transform.Find("BaMianBTC").gameObject.SetActive(false);
            transform.Find("RenMingBTC").gameObject.SetActive(false);
            transform.Find("TanHeBTC").gameObject.SetActive(false);
            transform.Find("isBeiTanHeC").gameObject.SetActive(false);
        }
        else
        {
            if (transform.Find("ShowC").childCount > 0 && CanRenMing_JunWei)
            {
                transform.Find("CiGuanBTC").gameObject.SetActive(false);
                transform.Find("BaMianBTC").gameObject.SetActive(true);
                transform.Find("RenMingBTC").gameObject.SetActive(false);
                transform.Find("TanHeBTC").gameObject.SetActive(false);
                transform.Find("isBeiTanHeC").gameObject.SetActive(false);
            }
            else
            {
                if (transform.Find("ShowC").childCount > 0 && Mainload.CityData_now[CityID][0][4].Split('|')[0] == "-1")
                {
                    transform.Find("CiGuanBTC").gameObject.SetActive(false);
                    transform.Find("BaMianBTC").gameObject.SetActive(false);
                    transform.Find("RenMingBTC").gameObject.SetActive(false);
                    if (!FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[CityID][0][3].Split('|')[0]), 0, Mainload.CityData_now[CityID][0][3].Split('|')[1])))
                    {
                        transform.Find("TanHeBTC").gameObject.SetActive(true);
                        transform.Find("isBeiTanHeC").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("TanHeBTC").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeC").gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (transform.Find("ShowC").childCount <= 0)
                    {
                        if (CanRenMing_JunWei)
                        {
                            transform.Find("RenMingBTC").gameObject.SetActive(true);
                        }
                        else
                        {
                            transform.Find("RenMingBTC").gameObject.SetActive(false);
                        }
                        transform.Find("CiGuanBTC").gameObject.SetActive(false);
                        transform.Find("BaMianBTC").gameObject.SetActive(false);
                        transform.Find("TanHeBTC").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeC").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("CiGuanBTC").gameObject.SetActive(false);
                        transform.Find("BaMianBTC").gameObject.SetActive(false);
                        transform.Find("RenMingBTC").gameObject.SetActive(false);
                        transform.Find("TanHeBTC").gameObject.SetActive(false);
                        transform.Find("isBeiTanHeC").gameObject.SetActive(false);
                    }
                }
            }
        }

        // Slot 4 has no TanHe branch and no isBeiTanHe marker. It chooses between CiGuanBTD,
        // BaMianBTD with JianYuShi, and RenMingBTD on an empty slot.
        if (Mainload.CityData_now[CityID][0][4].Split('|')[0] == "-1")
        {
            transform.Find("CiGuanBTD").gameObject.SetActive(true);
            transform.Find("BaMianBTD").gameObject.SetActive(false);
            transform.Find("RenMingBTD").gameObject.SetActive(false);
        }
        else
        {
            if (transform.Find("ShowD").childCount > 0 && CanRenMing_JianYuShi)
            {
                transform.Find("CiGuanBTD").gameObject.SetActive(false);
                transform.Find("BaMianBTD").gameObject.SetActive(true);
                transform.Find("RenMingBTD").gameObject.SetActive(false);
            }
            else
            {
                if (transform.Find("ShowD").childCount <= 0)
                {
                    if (CanRenMing_JianYuShi)
                    {
                        transform.Find("RenMingBTD").gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.Find("RenMingBTD").gameObject.SetActive(false);
                    }
                    transform.Find("CiGuanBTD").gameObject.SetActive(false);
                    transform.Find("BaMianBTD").gameObject.SetActive(false);
                }
                else
                {
                    transform.Find("CiGuanBTD").gameObject.SetActive(false);
                    transform.Find("BaMianBTD").gameObject.SetActive(false);
                    transform.Find("RenMingBTD").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Rewrites the data labels whose source field changed since the last step, then keeps some
    /// sibling panels shut while the event info panel is open. int.Parse throws if fields 7 or 9,
    /// or the second '|' part of field 0, are not integers.
    /// </summary>
    private void UpdateShow()
    {
        //RenNumLast
        if (RenNumLast != Mainload.CityData_now[CityID][0][7])
        {
            RenNumLast = Mainload.CityData_now[CityID][0][7];
            // Field 7 is formatted by FormulaData.NumShow and put into the "@" of the Text_UIA[64]
            // template.
            transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[CityID][0][7])));
        }

        //MinyuanLast
        if (MinyuanLast != Mainload.CityData_now[CityID][0][8])
        {
            MinyuanLast = Mainload.CityData_now[CityID][0][8];
            // Field 8 goes into its template as the raw string, with no number formatting.
            transform.Find("MinYuan").GetComponent<Text>().text = AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[CityID][0][8]);
        }

        //CoinsLast
        if (CoinsLast != Mainload.CityData_now[CityID][0][9])
        {
            CoinsLast = Mainload.CityData_now[CityID][0][9];
            // Field 9 is formatted by NumShow and shown on its own, with no template.
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.CityData_now[CityID][0][9]));
        }

        //JunDataLast
        if (JunDataLast != Mainload.CityData_now[CityID][0][0])
        {
            JunDataLast = Mainload.CityData_now[CityID][0][0];
            // Field 0 is a '|' list. Part 1 is formatted as a number for JunNum, and part 2 is put
            // raw into the JunShiQi template. Part 0 is not shown here.
            transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[77][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1])));
            transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[78][Mainload.SetData[4]].Replace("@", Mainload.CityData_now[CityID][0][0].Split('|')[2]);
        }

        // While Mainload.isEventGInfoPanelOpen is true, this runs every step and shuts PanelB,
        // PanelC, PanelF, PanelG and PanelJ whenever they are open. PanelH and PanelL are left
        // alone.
        if (Mainload.isEventGInfoPanelOpen)
        {
            if (transform.parent.Find("PanelB").gameObject.activeSelf)
            {
                transform.parent.Find("PanelB").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelC").gameObject.activeSelf)
            {
                transform.parent.Find("PanelC").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelF").gameObject.activeSelf)
            {
                transform.parent.Find("PanelF").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelG").gameObject.activeSelf)
            {
                transform.parent.Find("PanelG").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelJ").gameObject.activeSelf)
            {
                transform.parent.Find("PanelJ").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only clears the shared open flag.
    /// </summary>
    private void CloseBT()
    {
        Mainload.isCityDataPanelOpen = false;
    }

    /// <summary>
    /// Increments Mainload.Guide_order while it is below 100, so these clicks never push it past
    /// 100. Sets Mainload.SceneID to "S|" plus the city ID (city 7 gives "S|7"), clears the
    /// map-panel flag and closes this panel.
    /// </summary>
    private void GotoBT()
    {
        if (Mainload.Guide_order < 100)
        {
            Mainload.Guide_order++;
        }

        Mainload.SceneID = "S|" + CityID.ToString();
        Mainload.isMapPanelOpen = false;
        CloseBT();
    }

    /// <summary>
    /// Opens PanelC and shuts PanelB, F, G, J and L. There is no permission check, and PanelH is
    /// not touched.
    /// </summary>
    private void AddShuiBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }

    /// <summary>
    /// PanelB opens if slot 1 or slot 3 has "-1" as its first field, if Guan_JingCheng[0][6] does,
    /// or if FamilyData[9] is "1". Otherwise tip 33 is added to Tip_Show as the pair ["1", text].
    /// </summary>
    private void JunBT()
    {
        if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1"
            || Mainload.CityData_now[CityID][0][3].Split('|')[0] == "-1"
            || Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1"
            || Mainload.FamilyData[9] == "1")
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[33][Mainload.SetData[4]]});
        }
    }

    /// <summary>
    /// PanelF is deactivated first, so the later SetActive(true) is a real activation even if it
    /// was already open. Any OnEnable on PanelF then runs again with the new GuanData_RenMing.
    /// </summary>
    private void RenMingBTA()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (CanRenMing_JunShou)
        {
            // The request string is "5@3@1@<CityID>@-1"; for city 7 that is "5@3@1@7@-1". Slots 2
            // to 4 use the prefixes 5@2@1, 5@2@2 and 5@2@3.
            transform.parent.Find("PanelF").GetComponent<CityDataPanelF>().GuanData_RenMing = "5@3@1@"+ CityID.ToString()+ "@-1";

            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            // Refused because JunShou is false: tip 34. The other RenMing buttons use tip 35.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[34][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// The same flow as RenMingBTA, for slot 2, gated by JunCheng.
    /// </summary>
    private void RenMingBTB()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (CanRenMing_JunCheng)
        {
            transform.parent.Find("PanelF").GetComponent<CityDataPanelF>().GuanData_RenMing = "5@2@1@" + CityID.ToString() + "@-1";

            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// The same flow for slot 3, gated by JunWei.
    /// </summary>
    private void RenMingBTC()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (CanRenMing_JunWei)
        {
            transform.parent.Find("PanelF").GetComponent<CityDataPanelF>().GuanData_RenMing = "5@2@2@" + CityID.ToString() + "@-1";

            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// The same flow for slot 4, gated by JianYuShi.
    /// </summary>
    private void RenMingBTD()
    {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (CanRenMing_JianYuShi)
        {
            transform.parent.Find("PanelF").GetComponent<CityDataPanelF>().GuanData_RenMing = "5@2@3@" + CityID.ToString() + "@-1";

            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }

    /// <summary>
    /// Opens PanelH with ShowID 0 and GuanDataBaMian "&lt;CityID&gt;|1", and shuts the other
    /// siblings. PanelH is not deactivated first, so if it is already open it only gets the new
    /// fields, with no new activation.
    /// </summary>
    private void BaMianBTA()
    {
        if (CanRenMing_JunShou)
        {
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|1";
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            // Refused because JunShou is false: tip 36. BaMianBTB to BaMianBTD use tip 35.
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[36][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// Slot 2, gated by JunCheng; the target string ends in "|2".
    /// </summary>
    private void BaMianBTB()
    {
        if (CanRenMing_JunCheng)
        {
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|2";
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// Slot 3, gated by JunWei; the target string ends in "|3".
    /// </summary>
    private void BaMianBTC()
    {
        if (CanRenMing_JunWei)
        {
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|3";
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// Slot 4, gated by JianYuShi; the target string ends in "|4".
    /// </summary>
    private void BaMianBTD()
    {
        if (CanRenMing_JianYuShi)
        {
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|4";
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
            transform.parent.Find("PanelL").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[35][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// The same PanelH as BaMian, but with ShowID 1. There is no flag check here; BTShow shows the
    /// CiGuan button only when the slot's first field is "-1".
    /// </summary>
    private void CiGuanBTA()
    {
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|1";
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot 2 version; GuanDataBaMian ends in "|2".
    /// </summary>
    private void CiGuanBTB()
    {
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|2";
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot 3 version; GuanDataBaMian ends in "|3".
    /// </summary>
    private void CiGuanBTC()
    {
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|3";
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot 4 version; GuanDataBaMian ends in "|4".
    /// </summary>
    private void CiGuanBTD()
    {
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<CityDataPanelH>().GuanDataBaMian = CityID.ToString() + "|4";
        transform.parent.Find("PanelH").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Sets PanelJ's GuanData to "&lt;CityID&gt;|1" and opens it. There is no flag check; BTShow
    /// offers this only when isTanHeNow is false for the slot's member.
    /// </summary>
    private void TanHeBTA()
    {
        transform.parent.Find("PanelJ").GetComponent<CityDataPanelJ>().GuanData = CityID.ToString()+"|1";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        // PanelH is left as it is here, while PanelL and the other siblings are shut.
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot 2 version, with GuanData "&lt;CityID&gt;|2".
    /// </summary>
    private void TanHeBTB()
    {
        transform.parent.Find("PanelJ").GetComponent<CityDataPanelJ>().GuanData = CityID.ToString() + "|2";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot 3 version, with GuanData "&lt;CityID&gt;|3". Slot 4 has no TanHe handler.
    /// </summary>
    private void TanHeBTC()
    {
        transform.parent.Find("PanelJ").GetComponent<CityDataPanelJ>().GuanData = CityID.ToString() + "|3";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }

    /// <summary>
    /// PanelL opens if slot 1's first field is "-1" or FamilyData[9] is "1". Otherwise tip 389 is
    /// added to Tip_Show.
    /// </summary>
    private void ZhengLingBT()
    {
        if (Mainload.CityData_now[CityID][0][1].Split('|')[0] == "-1"|| Mainload.FamilyData[9] == "1")
        {
            transform.parent.Find("PanelL").gameObject.SetActive(true);
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[389][Mainload.SetData[4]]});
        }
    }
}
