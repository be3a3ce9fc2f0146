/*
 * Shows the county chosen in Mainload.City_XianIndex_Click: its name, three office slots with
 * holder icons, population, army and treasury figures, and a scrolling list of its events. It also
 * opens sibling panels found by name under the same parent. Each time it is enabled it parses the
 * "city|county" pair and reads the county row CityData_now[cityid][xianid + 1]. It then works out
 * which slots the player may act on, rebuilds the holder icons and slides the panel in; button
 * visibility is settled a moment later. FixedUpdate then polls that shared row and redraws a label
 * or the event list only when its string differs from a cached copy. Slot holders that cannot be
 * resolved are written back to the shared data as "-2|null".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// On first activation Unity calls Awake, then OnEnable, then Start, so the first data and icon
/// pass runs before Start wires the buttons and writes the localized labels; later re-enables run
/// only OnEnable.
/// </summary>
public class XianDataPanelA : MonoBehaviour {
    
    /// <summary>
    /// County name taken from the localized city text in OnEnableData and written to the Name label
    /// by OnEnableShow.
    /// </summary>
    private string xian_name;
    /// <summary>
    /// One entry per event of this county, split on '|' from field 6 of the county row; it is empty
    /// when that field is the string "null". Only its length is used, to decide how many event rows
    /// GEventShow creates.
    /// </summary>
    private string[] eventg_xian;
    /// <summary>
    /// Provisional vertical spacing of event rows: 45 for language index 0 and 70 otherwise.
    /// SetSize later replaces these positions with ones based on each row's real height.
    /// </summary>
    private int eventhigt;

    /// <summary>
    /// City index and county index parsed from Mainload.City_XianIndex_Click. The county's data
    /// sits at CityData_now[cityid][xianid + 1], because this code reads row 0 of a city as
    /// city-level fields such as [0][1] and [0][4].
    /// </summary>
    private int cityid;
    private int xianid;

    /// <summary>
    /// Last strings drawn for the treasury field (7) and army field (5). UpdateShow compares
    /// against them so labels are rewritten only on change. OnEnableData resets them to "-1" and
    /// "null" so the first update after opening redraws.
    /// </summary>
    private string coinslast;
    private string jundatalast;

    /// <summary>
    /// Change caches for population (field 3), field 4 and the raw event string (field 6).
    /// geventdatalast is reset to "nullnull", which differs from the "null" empty marker, so the
    /// first FixedUpdate after opening rebuilds the event list.
    /// </summary>
    private string renumlast;
    private string minyuanlast;
    private string geventdatalast;
    /// <summary>
    /// Whether the player may act on slot A, B or C, which are fields 0, 1 and 2 of the county row.
    /// Set in OnEnableData, they gate the RenMing and BaMian handlers and steer BTShow.
    /// </summary>
    private bool canrenming_xianling;
    private bool canrenming_xiancheng;
    private bool canrenming_xianwei;
    /// <summary>
    /// Prefabs loaded once in Awake: one icon per slot holder and one row per county event, both
    /// cloned with Instantiate.
    /// </summary>
    private GameObject permembericonb;
    private GameObject pereventga;
    private void Awake() {
        permembericonb = (GameObject) Resources.Load("PerMemberBT");
        pereventga = (GameObject) Resources.Load("PerEventG");
        // initsize runs only here, so fonts, the Coins position and eventhigt follow the language
        // index held when the panel first woke; a later change of SetData[4] does not resize.
        initsize();
    }

    //******************这块是按钮********************

    private void Start() {
        // Listeners are added once, in Start; reopening the panel does not add them again, so each
        // click runs its handler a single time.
        transform.Find("RenMingBTA") .GetComponent<Button>().onClick.AddListener(RenMingBTA);
        transform.Find("RenMingBTB") .GetComponent<Button>().onClick.AddListener(RenMingBTB);
        transform.Find("RenMingBTC") .GetComponent<Button>().onClick.AddListener(RenMingBTC);
        transform.Find("BaMianBTA") .GetComponent<Button>().onClick.AddListener(BaMianBTA);
        transform.Find("BaMianBTB") .GetComponent<Button>().onClick.AddListener(BaMianBTB);
        transform.Find("BaMianBTC") .GetComponent<Button>().onClick.AddListener(BaMianBTC);
        transform.Find("CiGuanBTA") .GetComponent<Button>().onClick.AddListener(CiGuanBTA);
        transform.Find("CiGuanBTB") .GetComponent<Button>().onClick.AddListener(CiGuanBTB);
        transform.Find("CiGuanBTC") .GetComponent<Button>().onClick.AddListener(CiGuanBTC);
        transform.Find("TanHeBTA") .GetComponent<Button>().onClick.AddListener(TanHeBTA);
        transform.Find("TanHeBTB") .GetComponent<Button>().onClick.AddListener(TanHeBTB);
        transform.Find("TanHeBTC") .GetComponent<Button>().onClick.AddListener(TanHeBTC);

        transform.Find("CloseBT") .GetComponent<Button>().onClick.AddListener(CloseBT);

        transform.Find("JunBT") .GetComponent<Button>().onClick.AddListener(JunBT);
        transform.Find("AddShuiBT") .GetComponent<Button>().onClick.AddListener(AddShuiBT);

        // Fills the button and tip captions; SetData[4] selects the language column of
        // AllText.Text_UIA.
        initshow();
    }


    //********以下是开启界面时的操作***********
    private void OnEnable() {
        // The panel is placed 500 units right of its rest point and the tween at the end moves
        // localPosition.x to 0 in 0.3 s with an OutBack overshoot; y stays at -460.
        transform.localPosition = new Vector3(500 , -460 , 0);
        // Data must be read first: OnEnableShow uses cityid, xianid, xian_name and the permission
        // flags that OnEnableData sets.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0 , 0.3f).SetEase(Ease.OutBack , 1f);   //这是右滑出来的动画
    }

    private void FixedUpdate() {
        // Polls the county's event field on every physics step. A changed string, or the
        // "nullnull" sentinel right after opening, triggers a rebuild; otherwise the list is left
        // untouched.
        if (geventdatalast != Mainload.CityData_now[cityid][xianid+1][6]) {
            eventg_xian = new string[0];
            // The literal "null" means no events; any other value is split on '|', so "a|b|c"
            // yields three rows.
            if (Mainload.CityData_now[cityid][xianid+1][6] != "null") {
                eventg_xian = Mainload.CityData_now[cityid][xianid+1][6].Split('|');
            }
            geventdatalast = Mainload.CityData_now[cityid][xianid+1][6];
            GEventShow();
        }

        // Runs on every step, but each label inside is rewritten only when its own field changed.
        UpdateShow();
    }

    /// <summary>
    /// Public entry that redraws the panel in place for the current City_XianIndex_Click, with no
    /// position reset or slide-in. The sentinel written by OnEnableData makes the next FixedUpdate
    /// rebuild the event list as well.
    /// </summary>
    public void NewShow() {
        OnEnableData();
        OnEnableShow();
    }

    private void initshow() {
        // The A, B and C variants of each button share one text index, so all three slots show the
        // same caption.
        transform.Find("RenMingBTA") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("RenMingBTB") .Find("Text").GetComponent<Text>().text  = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("RenMingBTC") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[70][Mainload.SetData[4]];
        transform.Find("BaMianBTA") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("BaMianBTB") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("BaMianBTC") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[71][Mainload.SetData[4]];
        transform.Find("CiGuanBTA") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("CiGuanBTB") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("CiGuanBTC") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1188][Mainload.SetData[4]];
        transform.Find("TanHeBTA") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("TanHeBTB") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
        transform.Find("TanHeBTC") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];

        // Caption of the status label that BTShow shows in place of TanHe when isTanHeNow reports
        // true.
        transform.Find("isBeiTanHeA") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];
        transform.Find("isBeiTanHeB") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];
        transform.Find("isBeiTanHeC") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1288][Mainload.SetData[4]];

        transform.Find("JunBT") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1701][Mainload.SetData[4]];
        transform.Find("AddShuiBT") .Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1632][Mainload.SetData[4]];

        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[73][Mainload.SetData[4]];

        transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[61][Mainload.SetData[4]];

        transform.Find("TipA") .GetComponent<Text>().text = AllText.Text_UIA[74][Mainload.SetData[4]];
        transform.Find("TipB") .GetComponent<Text>().text = AllText.Text_UIA[75][Mainload.SetData[4]];
        transform.Find("TipC") .GetComponent<Text>().text = AllText.Text_UIA[76][Mainload.SetData[4]];
    }

    /// <summary>
    /// Language index 0 gets 20-point tips, 18-point figures, Coins at x -336 and rows 45 apart.
    /// Any other index gets 16-point text, Coins at x -370 and rows 70 apart.
    /// </summary>
    private void initsize() {
        if (Mainload.SetData[4] == 0) {
            eventhigt = 45;

            transform.Find("TipA").GetComponent<Text>().fontSize = 20;
            transform.Find("TipB").GetComponent<Text>().fontSize = 20;
            transform.Find("TipC").GetComponent<Text>().fontSize = 20;

            transform.Find("RenNum").GetComponent<Text>().fontSize = 18;
            transform.Find("MinYuan").GetComponent<Text>().fontSize = 18;

            transform.Find("Coins").localPosition = new Vector3(-336 , 0 , 0);

            transform.Find("Coins").Find("TipA").GetComponent<Text>().fontSize = 18;

            transform.Find("Coins").Find("Num").GetComponent<Text>().fontSize = 18;

            transform.Find("JunName").GetComponent<Text>().fontSize = 18;

            transform.Find("JunNum").GetComponent<Text>().fontSize = 18;
            transform.Find("JunShiQi").GetComponent<Text>().fontSize = 18;

        } else {
            eventhigt = 70;

            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;

            transform.Find("RenNum").GetComponent<Text>().fontSize = 16;
            transform.Find("MinYuan").GetComponent<Text>().fontSize = 16;

            transform.Find("Coins").localPosition = new Vector3(-370 , 0 , 0);

            // The Coins TipA font size is set only in the language 0 branch; here it keeps the
            // size set in the prefab.
            transform.Find("Coins").Find("Num").GetComponent<Text>().fontSize = 16;

            transform.Find("JunName").GetComponent<Text>().fontSize = 16;

            transform.Find("JunNum").GetComponent<Text>().fontSize = 16;
            transform.Find("JunShiQi").GetComponent<Text>().fontSize = 16;
        }
    }

    /// <summary>
    /// Resets every change cache to a sentinel so UpdateShow and FixedUpdate redraw everything
    /// after the panel is reopened or NewShow is called.
    /// </summary>
    private void OnEnableData() {
        geventdatalast = "nullnull";
        coinslast = "-1";
        jundatalast = "null";

        renumlast = "-1";
        minyuanlast = "-1";

        // City_XianIndex_Click is expected as "city|county". For example, "3|1" gives cityid 3 and
        // xianid 1, whose data is row 2 of city 3. A missing '|' or a non-number throws here.
        cityid = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
        xianid = int.Parse(Mainload.City_XianIndex_Click.Split('|')[1]);

        // The localized city text holds the county names after a '~', separated by '|', and the
        // xianid-th name is taken. For example, "X~A|B|C" with xianid 1 gives "B".
        xian_name = AllText.Text_City[cityid][Mainload.SetData[4]].Split('~')[1].Split('|')[xianid];

        // Same parse as FixedUpdate, so eventg_xian matches the row before the first rebuild.
        eventg_xian = new string [0];
        if (Mainload.CityData_now[cityid][xianid+1][6] != "null") {
            eventg_xian = Mainload.CityData_now[cityid][xianid+1][6].Split('|');
        }

        // All flags start false and the first matching tier raises them. A "-1" holder in
        // Guan_JingCheng[0][2], or in the city row's field [0][1], grants all three slots.
        // Otherwise a "-1" holder of this county's slot 0 grants slots B and C only. FamilyData[9]
        // == "1" already satisfies the first test, so it grants all three.
        canrenming_xianling = false;
        canrenming_xiancheng = false;
        canrenming_xianwei = false;
        if (Mainload.Guan_JingCheng[0][2].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1") {
            canrenming_xianling = true;
            canrenming_xiancheng = true;
            canrenming_xianwei = true;
        } else if (Mainload.CityData_now[cityid][0][1].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1") {
            canrenming_xianling = true;
            canrenming_xiancheng = true;
            canrenming_xianwei = true;
        } else if (Mainload.CityData_now[cityid][xianid+1][0].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1") {
            canrenming_xiancheng = true;
            canrenming_xianwei = true;
        }
    }

    private void OnEnableShow() {
        // Rebuilds the three slots. For slot k (0, 1, 2 feeding ShowA, ShowB, ShowC), county field
        // k is read as "holder|key". Get_Memberindex resolves the pair, and a result of -1 is
        // handled as bad data.
        transform.Find("Name").GetComponent<Text>().text = xian_name;            //城市名字

        // Destroy is deferred to the end of the frame, so children keep their indices while this
        // loop runs. It also means childCount still includes them until then.
        for (int i = 0; i < transform.Find("ShowA").childCount; i++) {
            Destroy(transform.Find("ShowA").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ShowB").childCount; i++) {
            Destroy(transform.Find("ShowB").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ShowC").childCount; i++) {
            Destroy(transform.Find("ShowC").GetChild(i).gameObject);
        }

        // The icon is named after the resolved member index as text. int.Parse of the holder runs
        // before any of the checks below, so a non-numeric holder throws.
        string tip_1 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[1]).ToString();                         //判断这个index是否有问题
        if (tip_1 != "-1") {
            // Holder "-1" gets ShowId 15. A holder of 0 or more gets ShowId 14 plus that number in
            // ShijiaIndex, and -100 gets ShowId 1. Any other value, such as -2, adds no icon, so
            // BTShow treats the slot as empty.
            if (Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0] == "-1") {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_1;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 15;
                MemberB.transform.SetParent(transform.Find("ShowA"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]) >= 0) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_1;
                MemberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]);
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 14;
                MemberB.transform.SetParent(transform.Find("ShowA"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0); ;

            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]) == -100) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_1;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 1;
                MemberB.transform.SetParent(transform.Find("ShowA"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
        } else {                                                      //data错误
            // The holder could not be resolved, so the slot is overwritten with "-2|null" and
            // GuanZhi_Null is called. A slot already at "-2" is skipped, so this happens once.
            // Slot 0 passes 1, 1 as the first two arguments; slot 1 passes 0, 1 and slot 2 passes
            // 0, 2, the same pairs RenMing sends to PanelF.
            if (Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0] != "-2") {
                Mainload.CityData_now[cityid][xianid + 1][0] = "-2" + "|" + "null";
                FormulaData.GuanZhi_Null(1 , 1 , cityid , xianid , "null" , 2, -1);
            }
        }

        // Slots 1 and 2 repeat the slot 0 logic with ShowB and ShowC; only the field index and the
        // GuanZhi_Null arguments differ.
        string tip_2 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[1]).ToString();                         //判断这个index是否有问题
        if (tip_2 != "-1") {
            if (Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0] == "-1") {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_2;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 15;
                MemberB.transform.SetParent(transform.Find("ShowB"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]) >= 0) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_2;
                MemberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]);
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 14;
                MemberB.transform.SetParent(transform.Find("ShowB"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0); ;

            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]) == -100) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_2;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 1;
                MemberB.transform.SetParent(transform.Find("ShowB"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
        } else {                                                      //data错误
            if (Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0] != "-2") {
                Mainload.CityData_now[cityid][xianid + 1][1] = "-2" + "|" + "null";
                FormulaData.GuanZhi_Null(0 , 1 , cityid , xianid , "null" , 2, -1);
            }
        }

        string tip_3 = FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[1]).ToString();                         //判断这个index是否有问题
        if (tip_3 != "-1") {
            if (Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0] == "-1") {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_3;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 15;
                MemberB.transform.SetParent(transform.Find("ShowC"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]) >= 0) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_3;
                MemberB.transform.GetComponent<PerMemberBT>().ShijiaIndex = int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]);
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 14;
                MemberB.transform.SetParent(transform.Find("ShowC"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0); ;

            } else if (int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]) == -100) {
                GameObject MemberB = Instantiate(permembericonb);
                MemberB.name = tip_3;
                MemberB.transform.GetComponent<PerMemberBT>().ShowId = 1;
                MemberB.transform.SetParent(transform.Find("ShowC"));
                MemberB.transform.localScale = new Vector3(1, 1, 1);
                MemberB.transform.localPosition = new Vector3(0, 0, 0);
            }
        } else {                                                      //data错误
            if (Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0] != "-2") {
                Mainload.CityData_now[cityid][xianid + 1][2] = "-2" + "|" + "null";
                FormulaData.GuanZhi_Null(0 , 2 , cityid , xianid , "null" , 2, -1);
            }
        }

        // The 0.1 s delay lets the Destroy calls above complete, so BTShow's childCount checks
        // count only the new icons.
        Invoke("BTShow" , 0.1f);
    }


    //以下是事件的显示
    private void GEventShow() {
        // Clears the scroll content, then creates one PerEventG row per entry, named by its index
        // and given this cityid and xianid; the event text itself is not passed. Rows start at y =
        // -10 - eventhigt * i, so row 2 sits at -100 with spacing 45.
        for (int i = 0; i < transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; i++) {
            Destroy(transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < eventg_xian.Length; i++) {
            GameObject id = Instantiate(pereventga);
            id.name = i .ToString();
            id.transform.GetComponent<PerEventG>().CityID = cityid;
            id.transform.GetComponent<PerEventG>().XianID = xianid;

            id.transform.SetParent(transform.Find("AllEvent").Find("Viewport").Find("Content"));
            id.transform.localScale = new Vector3(1 , 1 , 1);
            id.transform.localPosition = new Vector3(0 , -10 - eventhigt * i , 0);
        }

        // SetSize runs 0.5 s later, after the destroyed rows are gone and the new rows have their
        // sizes, and restacks them by actual height.
        Invoke("SetSize" , 0.5f);
    }

    /// <summary>
    /// Stacks the content children top-down with 10-unit gaps and sizes the content to fit, so the
    /// scroll view covers every row. For example, heights 40 and 60 put rows at -10 and -60 and end
    /// at nowy -130, giving a content height of 130; with no rows the height is 10.
    /// </summary>
    private void SetSize() {                      //这里是滚动条设置啊
        float nowy = -10;

        for (int i = 0; i < transform.Find("AllEvent").Find("Viewport").Find("Content").childCount; i++) {
            transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).localPosition = new Vector3(0 , nowy , 0);
            nowy = nowy - transform.Find("AllEvent").Find("Viewport").Find("Content").GetChild(i).GetComponent<RectTransform>().sizeDelta.y - 10;
        }
        transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical , -nowy); // 设置大小
    }


    /// <summary>
    /// Picks, per slot, which single action button or status label is visible, testing in order. A
    /// holder of "-1" shows only CiGuan. An icon plus the slot's permission shows only BaMian. An
    /// icon plus "-1" in the city row's field 4 shows TanHe, or isBeiTanHe when isTanHeNow returns
    /// true. No icon shows RenMing if permitted. Anything else hides all five.
    /// </summary>
    private void BTShow() {
        if (Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0] == "-1") {
            transform.Find("CiGuanBTA").gameObject.SetActive(true);
            transform.Find("BaMianBTA").gameObject.SetActive(false);
            transform.Find("TanHeBTA").gameObject.SetActive(false);

            transform.Find("RenMingBTA").gameObject.SetActive(false);
            transform.Find("isBeiTanHeA") .gameObject.SetActive(false);
        } else if (transform.Find("ShowA").childCount>0 && canrenming_xianling == true) {
            transform.Find("CiGuanBTA").gameObject.SetActive(false);
            transform.Find("BaMianBTA").gameObject.SetActive(true);
            transform.Find("TanHeBTA").gameObject.SetActive(false);

            transform.Find("RenMingBTA").gameObject.SetActive(false);
            transform.Find("isBeiTanHeA") .gameObject.SetActive(false);
        } else if (transform.Find("ShowA").childCount>0 && Mainload.CityData_now[cityid][0][4].Split('|')[0] == "-1") {
            // isTanHeNow receives the holder number and the same resolved member index that
            // OnEnableShow used to name the icon.
            if (FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][0].Split('|')[1])) == false) {
                transform.Find("TanHeBTA").gameObject.SetActive(true);
                transform.Find("isBeiTanHeA") .gameObject.SetActive(false);
            } else {
                transform.Find("isBeiTanHeA") .gameObject.SetActive(true);
                transform.Find("TanHeBTA").gameObject.SetActive(false);
            }
            //都要这几个
            transform.Find("BaMianBTA").gameObject.SetActive(false);
            transform.Find("CiGuanBTA").gameObject.SetActive(false);

            transform.Find("RenMingBTA").gameObject.SetActive(false);
        } else if (transform.Find("ShowA").childCount<=0) {
            if (canrenming_xianling == true) {
                transform.Find("RenMingBTA").gameObject.SetActive(true);
            } else {
                transform.Find("RenMingBTA").gameObject.SetActive(false);
            }

            transform.Find("TanHeBTA").gameObject.SetActive(false);
            transform.Find("BaMianBTA").gameObject.SetActive(false);
            transform.Find("CiGuanBTA").gameObject.SetActive(false);
            transform.Find("isBeiTanHeA") .gameObject.SetActive(false);
        } else {
            transform.Find("CiGuanBTA").gameObject.SetActive(false);
            transform.Find("BaMianBTA").gameObject.SetActive(false);
            transform.Find("TanHeBTA").gameObject.SetActive(false);

            transform.Find("RenMingBTA").gameObject.SetActive(false);
            transform.Find("isBeiTanHeA") .gameObject.SetActive(false);
        }

        // Slots B and C below follow the same order, using canrenming_xiancheng and
        // canrenming_xianwei.
        if (Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0] == "-1") {
            transform.Find("CiGuanBTB") .gameObject.SetActive(true);
            transform.Find("BaMianBTB").gameObject.SetActive(false);
            transform.Find("TanHeBTB") .gameObject.SetActive(false);

            transform.Find("RenMingBTB").gameObject.SetActive(false);
            transform.Find("isBeiTanHeB") .gameObject.SetActive(false);
        } else if (transform.Find("ShowB").childCount>0 && canrenming_xiancheng == true) {
            transform.Find("CiGuanBTB").gameObject.SetActive(false);
            transform.Find("BaMianBTB").gameObject.SetActive(true);
            transform.Find("TanHeBTB").gameObject.SetActive(false);

            transform.Find("RenMingBTB").gameObject.SetActive(false);
            transform.Find("isBeiTanHeB") .gameObject.SetActive(false);
        } else if (transform.Find("ShowB").childCount>0 && Mainload.CityData_now[cityid][0][4].Split('|')[0] == "-1") {
            if (FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][1].Split('|')[1])) == false) {
                transform.Find("TanHeBTB").gameObject.SetActive(true);
                transform.Find("isBeiTanHeB") .gameObject.SetActive(false);
            } else {
                transform.Find("isBeiTanHeB") .gameObject.SetActive(true);
                transform.Find("TanHeBTB").gameObject.SetActive(false);
            }
            //都要这几个
            transform.Find("BaMianBTB").gameObject.SetActive(false);
            transform.Find("CiGuanBTB").gameObject.SetActive(false);

            transform.Find("RenMingBTB").gameObject.SetActive(false);
        } else if (transform.Find("ShowB").childCount<=0) {
            if (canrenming_xiancheng == true) {
                transform.Find("RenMingBTB") .gameObject.SetActive(true);
            } else {
                transform.Find("RenMingBTB") .gameObject.SetActive(false);
            }

            transform.Find("TanHeBTB").gameObject.SetActive(false);
            transform.Find("BaMianBTB").gameObject.SetActive(false);
            transform.Find("CiGuanBTB").gameObject.SetActive(false);
            transform.Find("isBeiTanHeB") .gameObject.SetActive(false);
        } else {
            transform.Find("CiGuanBTB").gameObject.SetActive(false);
            transform.Find("BaMianBTB").gameObject.SetActive(false);
            transform.Find("TanHeBTB").gameObject.SetActive(false);

            transform.Find("RenMingBTB").gameObject.SetActive(false);
            transform.Find("isBeiTanHeB") .gameObject.SetActive(false);
        }

        if (Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0] == "-1") {
            transform.Find("CiGuanBTC") .gameObject.SetActive(true);
            transform.Find("BaMianBTC").gameObject.SetActive(false);
            transform.Find("TanHeBTC").gameObject.SetActive(false);

            transform.Find("RenMingBTC").gameObject.SetActive(false);
            transform.Find("isBeiTanHeC") .gameObject.SetActive(false);
        } else if (transform.Find("ShowC").childCount>0 && canrenming_xianwei == true) {
            transform.Find("CiGuanBTC").gameObject.SetActive(false);
            transform.Find("BaMianBTC").gameObject.SetActive(true);
            transform.Find("TanHeBTC").gameObject.SetActive(false);

            transform.Find("RenMingBTC").gameObject.SetActive(false);
            transform.Find("isBeiTanHeC") .gameObject.SetActive(false);
        } else if (transform.Find("ShowC").childCount>0 && Mainload.CityData_now[cityid][0][4].Split('|')[0] == "-1") {
            if (FormulaData.isTanHeNow(int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]), FormulaData.Get_Memberindex(int.Parse(Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[0]), 0, Mainload.CityData_now[cityid][xianid + 1][2].Split('|')[1])) == false) {
                transform.Find("TanHeBTC").gameObject.SetActive(true);
                transform.Find("isBeiTanHeC") .gameObject.SetActive(false);
            } else {
                transform.Find("isBeiTanHeC") .gameObject.SetActive(true);
                transform.Find("TanHeBTC").gameObject.SetActive(false);
            }
            //都要这几个
            transform.Find("BaMianBTC").gameObject.SetActive(false);
            transform.Find("CiGuanBTC").gameObject.SetActive(false);

            transform.Find("RenMingBTC").gameObject.SetActive(false);
        } else if (transform.Find("ShowC").childCount<=0) {
            if (canrenming_xianwei == true) {
                transform.Find("RenMingBTC") .gameObject.SetActive(true);
            } else {
                transform.Find("RenMingBTC") .gameObject.SetActive(false);
            }

            transform.Find("TanHeBTC").gameObject.SetActive(false);
            transform.Find("BaMianBTC").gameObject.SetActive(false);
            transform.Find("CiGuanBTC").gameObject.SetActive(false);
            transform.Find("isBeiTanHeC") .gameObject.SetActive(false);
        } else {
            transform.Find("CiGuanBTC").gameObject.SetActive(false);
            transform.Find("BaMianBTC").gameObject.SetActive(false);
            transform.Find("TanHeBTC").gameObject.SetActive(false);

            transform.Find("RenMingBTC").gameObject.SetActive(false);
            transform.Find("isBeiTanHeC") .gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws figures only when their source field changed. Field 3 (population) and field 7
    /// (treasury) are parsed as int and formatted by NumShow, while field 4 is inserted as is. Each
    /// template swaps '@' for the value, and a non-numeric field 3 or 7 throws.
    /// </summary>
    private void UpdateShow() {//数值

        if (renumlast != Mainload.CityData_now[cityid][xianid+1][3]) {
            renumlast = Mainload.CityData_now[cityid][xianid+1][3];
            transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@" , FormulaData.NumShow(int.Parse(Mainload.CityData_now[cityid][xianid+1][3])));
        }

        if (minyuanlast != Mainload.CityData_now[cityid][xianid+1][4]) {
            minyuanlast = Mainload.CityData_now[cityid][xianid+1][4];
            transform.Find("MinYuan").GetComponent<Text>().text = AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@" , Mainload.CityData_now[cityid][xianid+1][4]);
        }

        //金库这样
        if (coinslast != Mainload.CityData_now[cityid][xianid+1][7]) {
            coinslast = Mainload.CityData_now[cityid][xianid+1][7];
            transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.CityData_now[cityid][xianid+1][7]));
        }

        //军情况
        if (jundatalast != Mainload.CityData_now[cityid][xianid+1][5]) {
            // The cache is updated before the parse, so if the parse below throws, the label is
            // not retried until the field changes again.
            jundatalast = Mainload.CityData_now[cityid][xianid+1][5];
            // Field 5 is read as three '|' parts. For example, "a|1200|80" fills JunNum with
            // NumShow(1200) and JunShiQi with "80"; fewer than three parts throws.
            transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[77][Mainload.SetData[4]].Replace("@" , FormulaData.NumShow(int.Parse(Mainload.CityData_now[cityid][xianid+1][5].Split('|')[1])));
            transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[78][Mainload.SetData[4]].Replace("@" , Mainload.CityData_now[cityid][xianid+1][5].Split('|')[2]);
        }

        // While the shared event-info flag is set, siblings B, C, F, G and J are hidden on every
        // physics step, so none can stay open beside it; PanelH is not touched.
        if (Mainload.isEventGInfoPanelOpen == true) {
            if (transform.parent.Find("PanelB").gameObject.activeSelf == true) {
                transform.parent.Find("PanelB").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelC").gameObject.activeSelf == true) {
                transform.parent.Find("PanelC").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelF").gameObject.activeSelf == true) {
                transform.parent.Find("PanelF").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelG").gameObject.activeSelf == true) {
                transform.parent.Find("PanelG").gameObject.SetActive(false);
            }
            if (transform.parent.Find("PanelJ").gameObject.activeSelf == true) {
                transform.parent.Find("PanelJ").gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// The army panel opens if slot 0 or slot 2 of this county holds "-1", or Guan_JingCheng[0][6]
    /// does, or FamilyData[9] is "1". Otherwise a tip is queued; Tip_Show entries are two-item
    /// lists of "1" followed by the message.
    /// </summary>
    private void JunBT() {
        if (Mainload.CityData_now[cityid][xianid+1][0].Split('|')[0] == "-1" || Mainload.CityData_now[cityid][xianid+1][2].Split('|')[0] == "-1" ||
            Mainload.Guan_JingCheng[0][6].Split('|')[0] == "-1" || Mainload.FamilyData[9] == "1") {
            transform.parent.Find("PanelB").gameObject.SetActive(true);     //打开控军
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[193][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Opens PanelC with no permission check and closes the other listed siblings.
    /// </summary>
    private void AddShuiBT() {
            transform.parent.Find("PanelC").gameObject.SetActive(true);     //打开增减
            transform.parent.Find("PanelB").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
    }

    /// <summary>
    /// PanelF is switched off first, so activating it again fires its OnEnable with the new
    /// GuanData_RenMing even if it was already open. Without permission it stays closed and tip 32
    /// is queued. The string is "5@1@1@city@county"; for example, city 3, county 1 gives
    /// "5@1@1@3@1".
    /// </summary>
    private void RenMingBTA() {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (canrenming_xianling == true) {
            // The second and third parts identify the slot: 1@1 here, 0@1 for B and 0@2 for C.
            transform.parent.Find("PanelF").GetComponent<XianDataPanelF>().GuanData_RenMing = "5"+"@"+"1"+"@"+"1"+"@"+cityid.ToString()+"@"+ xianid.ToString();
            transform.parent.Find("PanelF").gameObject.SetActive(true);     //打开任名
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[32][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same as RenMingBTA for slot B, with tip 195 on refusal.
    /// </summary>
    private void RenMingBTB() {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (canrenming_xiancheng == true) {
            transform.parent.Find("PanelF").GetComponent<XianDataPanelF>().GuanData_RenMing = "5"+"@"+"0"+"@"+"1"+"@"+cityid.ToString()+"@"+ xianid.ToString();
            transform.parent.Find("PanelF").gameObject.SetActive(true);     //打开任名
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[195][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Same for slot C, with tip 196 on refusal.
    /// </summary>
    private void RenMingBTC() {
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        if (canrenming_xianwei == true) {
            transform.parent.Find("PanelF").GetComponent<XianDataPanelF>().GuanData_RenMing = "5"+"@"+"0"+"@"+"2"+"@"+cityid.ToString()+"@"+ xianid.ToString();
            transform.parent.Find("PanelF").gameObject.SetActive(true);     //打开任名
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[196][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Sends PanelH ShowID 0 and "city|county|0" so it acts on slot A. A refusal reuses the RenMing
    /// tip for the slot: 32 here, and 195 and 196 for B and C.
    /// </summary>
    private void BaMianBTA() {
        if (canrenming_xianling == true) {
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|0";
            transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[32][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Slot B variant, sending the slot suffix "|1".
    /// </summary>
    private void BaMianBTB() {
        if (canrenming_xiancheng == true) {
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|1";
            transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[195][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Slot C variant, sending the slot suffix "|2".
    /// </summary>
    private void BaMianBTC() {
        if (canrenming_xianwei == true) {
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 0;
            transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|2";
            transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
            transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelF").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        } else {
            Mainload.Tip_Show.Add(new List<string> { "1" , AllText.Text_TipShow[196][Mainload.SetData[4]] });
        }
    }

    /// <summary>
    /// Sends ShowID 1 with the same "city|county|slot" string. There is no permission check here;
    /// BTShow shows this button only while the slot holder is "-1".
    /// </summary>
    private void CiGuanBTA() {
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|0";
        transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
        transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot B variant of CiGuan, sending the slot suffix "|1".
    /// </summary>
    private void CiGuanBTB() {
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|1";
        transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
        transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot C variant of CiGuan, sending the slot suffix "|2".
    /// </summary>
    private void CiGuanBTC() {
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().ShowID = 1;
        transform.parent.Find("PanelH").GetComponent<XianDataPanelH>().GuanDataBaMian = cityid.ToString() + "|" + xianid.ToString() + "|2";
        transform.parent.Find("PanelH").gameObject.SetActive(true);     //打开变免
        transform.parent.Find("PanelC").gameObject.SetActive(false);    //均不打开
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands PanelJ "city|county|0" and opens it while closing B, C, F and G; PanelH is not changed
    /// by these three handlers.
    /// </summary>
    private void TanHeBTA() {
        transform.parent.Find("PanelJ").GetComponent<XianDataPanelJ>().GuanData = cityid.ToString()+"|"+ xianid.ToString() +"|0";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);     //打开探合
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot B variant of TanHe, sending the slot suffix "|1".
    /// </summary>
    private void TanHeBTB() {
        transform.parent.Find("PanelJ").GetComponent<XianDataPanelJ>().GuanData = cityid.ToString()+"|"+ xianid.ToString() +"|1";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);     //打开探合
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    /// <summary>
    /// Slot C variant of TanHe, sending the slot suffix "|2".
    /// </summary>
    private void TanHeBTC() {
        transform.parent.Find("PanelJ").GetComponent<XianDataPanelJ>().GuanData = cityid.ToString()+"|"+ xianid.ToString() +"|2";
        transform.parent.Find("PanelJ").gameObject.SetActive(true);     //打开探合
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }


    /// <summary>
    /// Only clears Mainload.isXianDataPanelOpen; this method does not deactivate the panel's
    /// GameObject.
    /// </summary>
    private void CloseBT() {
        Mainload.isXianDataPanelOpen = false;
    }
}
