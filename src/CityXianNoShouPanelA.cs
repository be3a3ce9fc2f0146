/*
 * Shows one city or county record from Mainload.CityData_now, chosen by the "city|county" string
 * in Mainload.City_XianIndex_Click, and switches among sibling panels under the same parent. Each
 * time the object is enabled it slides in from the right and re-reads the record into string
 * fields through OnEnableData. When a record exists, OnEnableShow then fills the labels, the event
 * text and the icon. If the record's first field is "-1", it instead sets Mainload flags that open
 * another data panel and clear this panel's flag, and draws nothing. Buttons wired in Start
 * activate PanelB, PanelG or PanelL and hide the rest, and UpdateData lets other panels redraw
 * after they change the record.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityXianNoShouPanelA : MonoBehaviour
{
    /// <summary>
    /// Display values copied from the selected record as raw strings; the numeric ones are parsed
    /// with int.Parse only when shown, so they must hold plain integers.
    /// </summary>
    private string CXName;
    private string RenNum;
    private string MinYuan;
    /// <summary>
    /// Null after OnEnableData means the record was marked "-1", and callers then skip
    /// OnEnableShow.
    /// </summary>
    private string JunIndex;
    private string JunName;
    private string JunNum;
    private string JunShiQi;
    private string JunRelax;
    /// <summary>
    /// Index 0 is the city index and index 1 is the county index, or "-1" for the city-level
    /// record.
    /// </summary>
    private string[] CXID;

    void Start()
    {
        // Unity calls OnEnable before Start on the first activation, so the first display is drawn
        // before these listeners and the captions in initShow exist.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA_BT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB_BT);
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(SelectC_BT);
        transform.Find("SelectD").GetComponent<Button>().onClick.AddListener(SelectD_BT);
        transform.Find("SelectE").GetComponent<Button>().onClick.AddListener(SelectE_BT);
        transform.Find("SelectF").GetComponent<Button>().onClick.AddListener(SelectF_BT);

        initShow();
        initSize();
    }
    void OnEnable()
    {
        // Places the panel 500 units right of its resting spot, then tweens X back to 0 over 0.3 s
        // with an OutBack overshoot.
        this.transform.localPosition = new Vector3(500, -460, 0);

        OnEnableData();
        if (JunIndex != null) OnEnableShow();

        this.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    public void UpdateData()
    {
        // Same refresh as OnEnable but without the slide-in; PanelB calls it after changing the
        // record.
        OnEnableData();
        if (JunIndex != null) OnEnableShow();
    }
    private void initShow()
    {
        // Mainload.SetData[4] selects the column of every AllText entry used here, and entries 86
        // to 91 caption the six select buttons.
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[86][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[87][Mainload.SetData[4]];
        transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[88][Mainload.SetData[4]];
        transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[89][Mainload.SetData[4]];
        transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[90][Mainload.SetData[4]];
        transform.Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[91][Mainload.SetData[4]];
    }
    private void initSize()
    {
        // Column 0 gets font size 16; every other column gets 15.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<Text>().fontSize
                = 16;
        }
        else
        {
            transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<Text>().fontSize
                = 15;
        }
    }
    private void OnEnableData()
    {
        // For "3|2" this gives CXID {"3","2"}, so the county path reads CityData_now[3][3][5].
        CXID = Mainload.City_XianIndex_Click.Split('|');
        // Reset first so an early return below leaves the display skipped rather than showing the
        // previous record.
        JunIndex = null;

        if (CXID[1] != "-1")//郡
        {
            // County records sit in row county+1, column 5, as a '|' list whose field 0 is the
            // index or "-1"; row 0 belongs to the city itself.
            if (Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[0] == "-1")
            {
                Mainload.isXianDataPanelOpen = true;
                Mainload.isCityXianNoShouPanelOpen = false;
                return;
            }
            // The Text_City entry is split at '~'. Part 0 is the city name, and part 1 is a '|'
            // list of county names indexed by the county number.
            CXName = AllText.Text_City[int.Parse(CXID[0])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(CXID[1])];
            RenNum = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][3];
            MinYuan = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][4];
            JunIndex = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[0];
            // JunIndex also names the icon prefab loaded in OnEnableShow.
            JunName = AllText.Text_PanJun[int.Parse(JunIndex)][Mainload.SetData[4]];
            JunNum = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[1];
            JunShiQi = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[2];
            JunRelax = Mainload.CityData_now[int.Parse(CXID[0])][int.Parse(CXID[1]) + 1][5].Split('|')[3];
        }
        else//州
        {
            // The city-level record is row 0, column 0, with the same four '|' fields; its two
            // counts come from columns 7 and 8 of that row.
            if (Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[0] == "-1")
            {
                Mainload.isCityDataPanelOpen = true;
                Mainload.isCityXianNoShouPanelOpen = false;
                return;
            }
            CXName = AllText.Text_City[int.Parse(CXID[0])][Mainload.SetData[4]].Split('~')[0];
            RenNum = Mainload.CityData_now[int.Parse(CXID[0])][0][7];
            MinYuan = Mainload.CityData_now[int.Parse(CXID[0])][0][8];
            JunIndex = Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[0];
            JunName = AllText.Text_PanJun[int.Parse(JunIndex)][Mainload.SetData[4]];
            JunNum = Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[1];
            JunShiQi = Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[2];
            JunRelax = Mainload.CityData_now[int.Parse(CXID[0])][0][0].Split('|')[3];
        }
    }
    private void OnEnableShow()
    {
        EventShow();

        transform.Find("CXName").GetComponent<Text>().text = CXName;
        // Each caption holds an "@" placeholder that is replaced by the value, and counts are
        // formatted by FormulaData.NumShow.
        transform.Find("RenNum").GetComponent<Text>().text = AllText.Text_UIA[64][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(RenNum)));
        transform.Find("MinYuan").GetComponent<Text>().text = AllText.Text_UIA[79][Mainload.SetData[4]].Replace("@", MinYuan);
        transform.Find("JunName").GetComponent<Text>().text = AllText.Text_UIA[57][Mainload.SetData[4]].Replace("@", JunName);
        transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[58][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(JunNum)));
        transform.Find("JunShiQi").GetComponent<Text>().text = AllText.Text_UIA[59][Mainload.SetData[4]].Replace("@", JunShiQi);
        // A value of 30 or more uses caption 92; for example, "30" takes caption 92 and "29" takes
        // caption 60.
        if (int.Parse(JunRelax) >= 30)
        {
            transform.Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[92][Mainload.SetData[4]].Replace("@", JunRelax);
        }
        else
        {
            transform.Find("JunRelax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", JunRelax);
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed and every old
        // icon is removed, while the new one added below is not touched.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
        // For JunIndex "4" the prefab path is "AllPanjun/Icon/4".
        GameObject Do = Instantiate(Resources.Load("AllPanjun/Icon/" + JunIndex)) as GameObject;
        Do.name = JunIndex;
        Do.transform.SetParent(transform.Find("IconShow"));
        Do.transform.localScale = new Vector3(1, 1, 1);
        Do.transform.localPosition = new Vector3(0, 0, 0);
    }
    private void EventShow()
    {
        //判军事件
        if (Mainload.CityData_now[int.Parse(CXID[0])][0].Count < 30)
        {
            // When the city's row 0 has fewer than 30 entries, one entry built by
            // FormulaData.AddPanJunEvent is appended; slot 29 of that row is then read as the
            // event index.
            Mainload.CityData_now[int.Parse(CXID[0])][0].Add(FormulaData.AddPanJunEvent(int.Parse(CXID[0]), true));
        }

        // "-1" in slot 29 means no event: the scroll text is blanked and TipA shows caption 1666
        // instead.
        if (Mainload.CityData_now[int.Parse(CXID[0])][0][29] != "-1")
        {
            transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<Text>().text = AllText.Text_AllEventPanJun[int.Parse(Mainload.CityData_now[int.Parse(CXID[0])][0][29])][Mainload.SetData[4]];
            transform.Find("TipA").GetComponent<Text>().text = " ";

            // Invoke finds UpdateSize by its name string, so renaming that method stops the resize
            // without a compile error.
            Invoke("UpdateSize", 0.1f);
        }
        else
        {
            transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<Text>().text = " ";
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1666][Mainload.SetData[4]];
        }
    }
    private void UpdateSize()
    {
        // Forcing the rebuild makes sizeDelta reflect the new text; the content then gets that
        // height plus 30, for example 200 becomes 230.
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<RectTransform>());

        transform.Find("AllEvent").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, transform.Find("AllEvent").Find("Viewport").Find("Content").Find("EventText").GetComponent<RectTransform>().sizeDelta.y + 30);
    }

    private void SelectA_BT()
    {
        // Shows PanelB, the item hand-over panel, and hides the other five siblings.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    private void SelectB_BT()//招兵
    {
        // PanelL is switched off before being switched on so its OnEnable runs again with the new
        // ShowID even if it was already open.
        transform.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.Find("PanelL").GetComponent<CityXianNoShouPanelL>().ShowID = 0;
        transform.parent.Find("PanelL").gameObject.SetActive(true);

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    private void SelectC_BT()//补充
    {
        transform.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.Find("PanelL").GetComponent<CityXianNoShouPanelL>().ShowID = 1;
        transform.parent.Find("PanelL").gameObject.SetActive(true);

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    private void SelectD_BT()//招降
    {
        transform.parent.Find("PanelL").gameObject.SetActive(false);
        // The ShowID values are not in button order: B sends 0, C sends 1, D sends 3 and E sends
        // 2.
        transform.parent.Find("PanelL").GetComponent<CityXianNoShouPanelL>().ShowID = 3;
        transform.parent.Find("PanelL").gameObject.SetActive(true);

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    private void SelectE_BT()//奖赏
    {
        transform.parent.Find("PanelL").gameObject.SetActive(false);
        transform.parent.Find("PanelL").GetComponent<CityXianNoShouPanelL>().ShowID = 2;
        transform.parent.Find("PanelL").gameObject.SetActive(true);

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
    }
    private void SelectF_BT()//选择征兵郡
    {
        // The ids are written into PanelG before it is activated, so they are already set when its
        // enable logic runs.
        transform.parent.Find("PanelG").GetComponent<CityXianNoShouPanelG>().CityID = CXID[0];
        transform.parent.Find("PanelG").GetComponent<CityXianNoShouPanelG>().XianID = CXID[1];
        transform.parent.Find("PanelG").gameObject.SetActive(true);

        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);
    }
    private void CloseBT()
    {
        // Hides all six sibling panels and clears the open flag in Mainload; this object itself is
        // not deactivated here.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelF").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelL").gameObject.SetActive(false);

        Mainload.isCityXianNoShouPanelOpen = false;
    }
}
