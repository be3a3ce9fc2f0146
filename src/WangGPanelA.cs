/*
 * Builds and refreshes a panel for the entry selected by Mainload.WangGIndex_click in
 * Mainload.WangGData_now. OnEnable and UpdateShow both run OnEnableData and then OnEnableShow,
 * because the show methods read the member fields that OnEnableData fills. OnEnableShow writes
 * text and rebuilds three areas from prefabs loaded in Awake: one member button, the rows from
 * column 7, and a grid from column 9. The grid pass also writes column 9 back. The buttons switch
 * between the sibling panels B, D, G and J by toggling their GameObjects, and this panel stays
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class WangGPanelA : MonoBehaviour
{
    /// <summary>
    /// Holds the result of FormulaData.GetMemberName_MemberIndex. Index 0 is used as the displayed
    /// name, and index 1 is parsed as a row index into Mainload.Member_King; a negative value means
    /// no row was found.
    /// </summary>
    List<string> MemerData_Fanwang = new List<string>();
    /// <summary>
    /// Read from column 14 of the Member_King row and shown with one decimal place.
    /// </summary>
    float Relax_FanWang;
    /// <summary>
    /// Read from column 5 of the Member_King row; OnEnableShow compares it against 50 to choose a
    /// tip text.
    /// </summary>
    float Wu_FanWang;
    /// <summary>
    /// All three prefabs are loaded in Awake, which runs before OnEnable and Start, so the show
    /// methods can instantiate them on the first enable.
    /// </summary>
    GameObject PerTaxFanWangA;
    GameObject PerMemberSiYuA;
    GameObject PerMemberFanWangA;
    int TaxNumMax = 10;
    /// <summary>
    /// Cap on the entries in column 9. It is shown in TipC as the "$" value, and ZhuaBT checks it
    /// before opening PanelD.
    /// </summary>
    int MaxNum_Siyu = 10;
    //Main
    void Awake()
    {
        PerTaxFanWangA = (GameObject)Resources.Load("PerTaxFanWang");
        PerMemberSiYuA = (GameObject)Resources.Load("PerMemberSiYu");
        PerMemberFanWangA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ZhaoJunBT").GetComponent<Button>().onClick.AddListener(ZhaoJunBT);
        transform.Find("ZhuaBT").GetComponent<Button>().onClick.AddListener(ZhuaBT);
        transform.Find("ZiZhuBT").GetComponent<Button>().onClick.AddListener(ZiZhuBT);
        InitShow();
    }
    void OnEnable()
    {
        // Resets the offset on every enable, so the panel always slides from x=500 to 0 over 0.3 s
        // with an OutBack overshoot.
        transform.localPosition = new Vector3(500f, -460f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f, false).SetEase(Ease.OutBack, 1f);
    }
    public void UpdateShow()
    {
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
    {
        // Mainload.SetData[4] selects the language column in every AllText table used here.
        transform.Find("ZhaoJunBT/Text").GetComponent<Text>().text = AllText.Text_UIA[903][Mainload.SetData[4]];
        transform.Find("ZhuaBT/Text").GetComponent<Text>().text = AllText.Text_UIA[1619][Mainload.SetData[4]];
        transform.Find("ZiZhuBT/Text").GetComponent<Text>().text = AllText.Text_UIA[1640][Mainload.SetData[4]];
        transform.Find("Coins/TipA").GetComponent<Text>().text = AllText.Text_UIA[1632][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // The member is looked up from column 0 of the clicked entry.
        MemerData_Fanwang = FormulaData.GetMemberName_MemberIndex(-2, Mainload.WangGData_now[Mainload.WangGIndex_click][0]);
        if (int.Parse(MemerData_Fanwang[1]) >= 0)
        {
            Relax_FanWang = float.Parse(Mainload.Member_King[int.Parse(MemerData_Fanwang[1])][14]);
            Wu_FanWang = float.Parse(Mainload.Member_King[int.Parse(MemerData_Fanwang[1])][5]);
        }
        else
        {
            // When the lookup fails, column 0 becomes "null" and isWangGPanelOpen is cleared.
            // Relax_FanWang and Wu_FanWang keep their earlier values for this show.
            Mainload.WangGData_now[Mainload.WangGIndex_click][0] = "null";
            Mainload.isWangGPanelOpen = false;
        }
    }
    void OnEnableShow()
    {
        // A value of 50 or more selects text 1636 and a lower one selects text 1637. Each has its
        // "@" replaced by the member name.
        if (Wu_FanWang >= 50)
        {
            transform.Find("ZaoFanTip").GetComponent<Text>().text = AllText.Text_UIA[1636][Mainload.SetData[4]].Replace("@", MemerData_Fanwang[0]);
        }
        else
        {
            transform.Find("ZaoFanTip").GetComponent<Text>().text = AllText.Text_UIA[1637][Mainload.SetData[4]].Replace("@", MemerData_Fanwang[0]);
        }
        // FamilyData[9] must be exactly "1" to enable ZhaoJunBT and ZhuaBT. ZiZhuBT is never
        // disabled here.
        if (Mainload.FamilyData[9] == "1")
        {
            transform.Find("ZhaoJunBT").GetComponent<Button>().interactable = true;
            transform.Find("ZhuaBT").GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.Find("ZhaoJunBT").GetComponent<Button>().interactable = false;
            transform.Find("ZhuaBT").GetComponent<Button>().interactable = false;
        }
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_FanWang[Mainload.WangGIndex_click][Mainload.SetData[4]];
        // Only the part of the city text before the first '~' is inserted.
        transform.Find("FanWei").GetComponent<Text>().text = AllText.Text_UIA[1620][Mainload.SetData[4]].Replace("@", AllText.Text_City[Mainload.WangGIndex_click][Mainload.SetData[4]].Split('~')[0]);
        transform.Find("Relax").GetComponent<Text>().text = AllText.Text_UIA[60][Mainload.SetData[4]].Replace("@", Relax_FanWang.ToString("f1"));
        transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[1623][Mainload.SetData[4]].Replace("@", Mainload.WangGData_now[Mainload.WangGIndex_click][5]);
        transform.Find("JunZhanLi").GetComponent<Text>().text = AllText.Text_UIA[1542][Mainload.SetData[4]].Replace("@", Mainload.WangGData_now[Mainload.WangGIndex_click][6]);
        CaiZhengShow();
        FanWangShow();
        TaxShow();
        MemberSiYuShow();
    }
    void FanWangShow()
    {
        transform.Find("WangName").GetComponent<Text>().text = MemerData_Fanwang[0];
        // Destroy is deferred to the end of the frame, so childCount and the child indices stay
        // stable while this loop runs.
        for (int i = 0; i < transform.Find("WangShow").childCount; i++)
        {
            Destroy(transform.Find("WangShow").GetChild(i).gameObject);
        }
        GameObject A = Instantiate(PerMemberFanWangA) as GameObject;
        A.name = MemerData_Fanwang[1];
        A.transform.GetComponent<PerMemberBT>().ShowId = 185;
        A.transform.SetParent(transform.Find("WangShow"));
        A.transform.localScale = new Vector3(1f, 1f, 1f);
        A.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
    void TaxShow()
    {
        // Each '|'-separated piece of column 7 becomes one row, and the piece is stored as that
        // row's GameObject name.
        string[] Tax = Mainload.WangGData_now[Mainload.WangGIndex_click][7].Split('|');
        for (int i = 0; i < transform.Find("AllTax").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllTax").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is 40 plus 43 per row. For example, 3 pieces give a height of 169, with rows
        // placed at y -30, -73 and -116.
        transform.Find("AllTax/Viewport/Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 43 * Tax.Length);
        for (int i = 0; i < Tax.Length; i++)
        {
            GameObject A = Instantiate(PerTaxFanWangA) as GameObject;
            A.name = Tax[i];
            A.transform.SetParent(transform.Find("AllTax").Find("Viewport").Find("Content"));
            A.transform.localScale = new Vector3(1f, 1f, 1f);
            A.transform.localPosition = new Vector3(0f, -30 - 43 * i, 0f);
        }
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1624][Mainload.SetData[4]];
    }
    void MemberSiYuShow()
    {
        // An empty array covers the "null" case, so the count shows 0 and the loop does nothing.
        string[] SiYuData = new string[0];
        if (Mainload.WangGData_now[Mainload.WangGIndex_click][9] != "null")
        {
            SiYuData = Mainload.WangGData_now[Mainload.WangGIndex_click][9].Split('|');
        }
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1639][Mainload.SetData[4]].Replace("@", SiYuData.Length.ToString()).Replace("$", MaxNum_Siyu.ToString());
        for (int i = 0; i < transform.Find("AllSiYu").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSiYu").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int Num = 0;
        string SaveData = "null";
        for (int i = 0; i < SiYuData.Length; i++)
        {
            // Each entry has the form "a@b@c". The first two parts are parsed as ints and the
            // third is passed as a string. Entries for which Get_Memberindex returns a negative
            // value are dropped.
            if (FormulaData.Get_Memberindex(int.Parse(SiYuData[i].Split('@')[0]), int.Parse(SiYuData[i].Split('@')[1]), SiYuData[i].Split('@')[2]) >= 0)
            {
                GameObject A = Instantiate(PerMemberSiYuA) as GameObject;
                A.name = SiYuData[i];
                A.transform.SetParent(transform.Find("AllSiYu").Find("Viewport").Find("Content"));
                A.transform.localScale = new Vector3(1f, 1f, 1f);
                // The grid has 4 columns 95 apart starting at x 48, and rows 150 apart starting at
                // y -65. For example, Num 5 goes to column 1, row 1, at (143, -215).
                A.transform.localPosition = new Vector3(48 + 95 * (Num % 4), -65 - 150 * Mathf.FloorToInt(Num / 4f), 0f);
                Num++;
                if (SaveData == "null")
                {
                    SaveData = SiYuData[i];
                }
                else
                {
                    SaveData = SaveData + "|" + SiYuData[i];
                }
            }
        }
        // Column 9 is rewritten with only the surviving entries joined by '|', or "null" if none
        // survive. Every show therefore prunes entries that no longer resolve.
        Mainload.WangGData_now[Mainload.WangGIndex_click][9] = SaveData;
        // Height is 70 plus 150 per started row. For example, 5 entries give CeilToInt(1.25) = 2
        // rows, so 370.
        transform.Find("AllSiYu/Viewport/Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + 150 * Mathf.CeilToInt(Num / 4f));
    }
    public void CaiZhengShow()
    {
        // Column 10 is parsed as a long and formatted by FormulaData.NumShow. This method is
        // public so it can be refreshed on its own.
        transform.Find("Coins/Num").GetComponent<Text>().text = FormulaData.NumShow(long.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][10]));
    }
    //ButtonBT
    public void FanWangBT(int MemberIndex) { }
    /// <summary>
    /// Stores MemberData on PanelG before activating it, so the value is in place when PanelG is
    /// enabled. B, D, E and J are hidden.
    /// </summary>
    public void MemberSiYuBT(string MemberData)
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelG").GetComponent<WangGPaneG>().MemberData_Jiu = MemberData;
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        transform.parent.Find("PanelJ").gameObject.SetActive(false);
    }
    //Button
    void ZhaoJunBT()
    {
        // Opens PanelB only while column 10 is above zero. Otherwise a {"1", text} pair is queued
        // on Mainload.Tip_Show.
        if (long.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][10]) > 0L)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.Find("PanelD").gameObject.SetActive(false);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[360][Mainload.SetData[4]] });
        }
    }
    void ZhuaBT()
    {
        // Counts the '|'-separated entries in column 9 against MaxNum_Siyu before opening PanelD.
        if (Mainload.WangGData_now[Mainload.WangGIndex_click][9].Split('|').Length < MaxNum_Siyu)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(false);
            transform.parent.Find("PanelD").gameObject.SetActive(true);
            transform.parent.Find("PanelE").gameObject.SetActive(false);
            transform.parent.Find("PanelG").gameObject.SetActive(false);
            transform.parent.Find("PanelJ").gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[359][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Opens PanelJ with no precondition.
    /// </summary>
    void ZiZhuBT()
    {
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        transform.parent.Find("PanelE").gameObject.SetActive(false);
        transform.parent.Find("PanelG").gameObject.SetActive(false);
        transform.parent.Find("PanelJ").gameObject.SetActive(true);
    }
    void CloseBT()
    {
        // Only clears the flag; this method does not deactivate the panel's GameObject.
        Mainload.isWangGPanelOpen = false;
    }
}
