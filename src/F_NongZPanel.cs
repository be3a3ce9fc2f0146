/*
 * Runs a multi-step troop dispatch against one NongZ_now entry, using sibling panels under one
 * parent. PanelE picks a leader, PanelD gathers soldiers from the barracks in
 * Mainload.JunYing_now, and PanelF plays a timed result and hands back the soldiers that remain.
 * The panels pass data by writing each other's public fields and then activating the next panel.
 * Because OnEnable runs inside SetActive(true), those fields must be written before activation.
 * F_NongZPanel resets every sub-panel when it opens and, each frame, shows or hides four hover
 * info panels from Mainload globals.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// Lists one row per barracks slot so the player can choose how many soldiers to send. It keeps a
/// running count and count-weighted averages of zhanli and ZhongC for the selection.
/// </summary>
public class F_NongZOtherPanelD : MonoBehaviour//选择可调动的具体的部队
{
    /// <summary>
    /// Written by F_NongZOtherPanelE.SelectMember before this panel is activated, then forwarded
    /// unchanged to PanelF in SureBT.
    /// </summary>
    public int MemberClass_ZhuShuai;
    public int MemberIndex_ZhuShuai;
    //对应到 golbaldata 里岁军营里
    public List<List<int>> SiBingOut_ForJunYing;//第XX个军营，第XX个的资料，对应第 2液 的 第XX个

    //本页部分
    GameObject PerSiBingCanDiaoA;

    /// <summary>
    /// Running selection state, zeroed on every enable. The two floats are averages weighted by
    /// soldier count, not sums.
    /// </summary>
    int SiBingNum_Select;
    float zhanli_Select;
    float ZhongC_Select;

    void Awake()
    {
        // Loaded once here because OnEnableShow instantiates this prefab every time the panel
        // opens.
        PerSiBingCanDiaoA = Resources.Load<GameObject>("PerSiBingCanDiao");
    }

    // Start is called before the first frame update
    void Start()
    {
        //关闭
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        // Start runs after the first OnEnable, so these localized texts are filled in only after
        // the first list build.
        initShow();
    }

    private void OnEnable()
    {
        // Data must be reset before the rows are rebuilt, because OnEnableShow appends to the list
        // that OnEnableData recreates.
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        // Mainload.SetData[4] is used as the language column of every text table here.
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1558][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        SiBingNum_Select = 0;
        zhanli_Select = 0;
        ZhongC_Select = 0;
        // A fresh list on each open, so entries left from an earlier dispatch cannot affect
        // BackSiBing.
        SiBingOut_ForJunYing = new List<List<int>>();
    }

    void OnEnableShow()
    {
        SiBingNumShow();
        // Destroy takes effect at the end of the frame, so childCount stays the same and
        // GetChild(i) stays valid while this loop runs.
        for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int showIndex = 0;
        // Flattens every barracks and slot into one vertical list, in barracks-then-slot order,
        // with the same order kept in SiBingOut_ForJunYing.
        for (int i = 0; i < Mainload.JunYing_now.Count; i++)
        {
            for (int j = 0; j < Mainload.JunYing_now[i].Count; j++)
            {
                SiBingOut_ForJunYing.Add(new List<int>() { i, j, 0 });//初始是0，跟可调动的不同
                GameObject MemberLTemp = Instantiate(PerSiBingCanDiaoA);
                // The row component receives the barracks and slot indices so it can address its
                // own Mainload.JunYing_now entry.
                MemberLTemp.transform.GetComponent<PerSiBingCanDiao>().ShowID = 3;
                MemberLTemp.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = i;
                MemberLTemp.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = j;
                MemberLTemp.transform.SetParent(transform.Find("AllSiBing").Find("Viewport").Find("Content"));
                MemberLTemp.transform.localScale = new Vector3(1, 1, 1);
                // Rows are spaced 90 apart, starting at -50. For three rows the y positions are
                // -50, -140 and -230, and the content height below is 50 + 90*3 = 320.
                MemberLTemp.transform.localPosition = new Vector3(0, -50 - 90 * showIndex, 0);
                showIndex += 1;
            }
        }
        transform.Find("AllSiBing").Find("Viewport").Find("Content").GetComponent<RectTransform>().
        SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * showIndex);

    }

    void SiBingNumShow()
    {
        transform.Find("SiBingNum").GetComponent<Text>().text = AllText.Text_UIA[1559][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select));
    }
    /// <summary>
    /// Takes a signed change in soldier count, together with those soldiers' zhanli and zhongC, and
    /// folds it into the averages. For example, 10 selected at zhanli 5 plus 5 more at zhanli 8
    /// gives (5*10 + 8*5) / 15 = 6.
    /// </summary>
    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        // When the new total would be zero or negative, dividing is skipped and both averages drop
        // to 0. The next addition then starts from a clean slate.
        if (SiBingNum_Select + Num > 0)//让数字改变后能不是0
        {
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }
        // The count is updated only after the averages, because the averages above need the old
        // count as their weight.
        SiBingNum_Select += Num;
        SiBingNumShow();
    }
    void SureBT()
    {
        // With nothing selected, the flow does not advance; a tip is queued on Mainload.Tip_Show,
        // a list of string pairs whose first element here is "1".
        if (SiBingNum_Select > 0)
        {
            for (int i = 0; i < transform.Find("AllSiBing").Find("Viewport").Find("Content").childCount; i++)
            {
                // Each row is asked to deduct its chosen amount before the panel switches, so the
                // soldiers leave the barracks at confirmation time.
                transform.Find("AllSiBing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }
            // PanelF must get these values before it is activated, since its OnEnable schedules
            // the result calculation that reads them.
            transform.parent.Find("PanelF").GetComponent<F_NongZOtherPanelF>().JunNum_Diao = SiBingNum_Select;
            transform.parent.Find("PanelF").GetComponent<F_NongZOtherPanelF>().Zhanli_Diao = zhanli_Select;
            transform.parent.Find("PanelF").GetComponent<F_NongZOtherPanelF>().ZhongC_Diao = ZhongC_Select;
            transform.parent.Find("PanelF").GetComponent<F_NongZOtherPanelF>().MemberClass_ZhuShuai =  MemberClass_ZhuShuai;
            transform.parent.Find("PanelF").GetComponent<F_NongZOtherPanelF>().MemberIndex_ZhuShuai =  MemberIndex_ZhuShuai;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Hands SiBing_Last soldiers back to the barracks slots in proportion to each slot's share
    /// stored at index 2. With shares 30 and 10 and 20 left, the slots get round(20*0.75) = 15 and
    /// round(20*0.25) = 5. Because each share is rounded separately, the sum added back can differ
    /// from SiBing_Last.
    /// </summary>
    public void BackSiBing(int SiBing_Last)//吧剩余的兵返回，按比例
    {
        //总共有多少兵
        int Num_SiBingOut = 0;
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            Num_SiBingOut += SiBingOut_ForJunYing[i][2];
        }
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            int numTemp = Mathf.RoundToInt(SiBing_Last * ((float)SiBingOut_ForJunYing[i][2] / (float)Num_SiBingOut));
            // Barracks counts are stored as strings, so the value is parsed, increased and written
            // back as text.
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] =
            (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + numTemp).ToString();
        }
    }



    void CloseBT()
    {
        // Closing goes back one step, to leader selection, instead of closing the whole flow.
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
/// <summary>
/// Lists the candidates who can lead the dispatch, either from the clan lists or from the MenKe_Now
/// list. Choosing one passes the pick to PanelD.
/// </summary>
public class F_NongZOtherPanelE : MonoBehaviour//选家族的队长
{
    //凤堂的元素
    GameObject PerMemberA;

    void Awake()
    {
        // The same button prefab is used for all three candidate sources, and each source is told
        // apart by its ShowId.
        PerMemberA = Resources.Load<GameObject>("PerMemberBT");
    }
    // Start is called before the first frame update
    void Start()
    {
        //关闭
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);
        // The font size depends on the language setting: 18 when SetData[4] is 0, otherwise 16.
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        OnEnableShow();
        // OnEnableShow already calls SelectA, so the clan list is built twice on each enable. Both
        // builds leave the clan tab selected.
        SelectA();
    }

    void initSize()
    {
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
    void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1565][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        SelectA();
    }

    void ClanMemberShow()
    {
        // The same deferred-Destroy clearing as in PanelD; the new buttons are added alongside
        // children that are not yet gone.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int ShowMemberIndex = 0;
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // Only Member_now entries whose field 6 is at least Mainload.OldFenjie[1] and whose
            // field 15 is "0" are listed. Member_qu below is filtered only by its field 11.
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[i][15] == "0")
            {
                GameObject MemberLTemp = Instantiate(PerMemberA);
                // The GameObject name holds the index into the source list, and ShowId 177 or 178
                // marks which list that index belongs to.
                MemberLTemp.transform.name = i.ToString();
                MemberLTemp.transform.GetComponent<PerMemberBT>().ShowId = 177;
                MemberLTemp.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                MemberLTemp.transform.localScale = new Vector3(1, 1, 1);
                // Four-column grid. The integer division already floors the row number, so item 5
                // goes to column 1 of row 1 at (144, -175).
                MemberLTemp.transform.localPosition = new Vector3(52 + 92 * (ShowMemberIndex % 4), -60 - 115 * Mathf.FloorToInt(ShowMemberIndex / 4), 0);
                ShowMemberIndex += 1;
            }
        }
        for (int i = 0; i < Mainload.Member_qu.Count; i++)
        {
            if (Mainload.Member_qu[i][11] == "0")
            {
                GameObject MemberLTemp = Instantiate(PerMemberA);
                MemberLTemp.transform.name = i.ToString();
                MemberLTemp.transform.GetComponent<PerMemberBT>().ShowId = 178;
                MemberLTemp.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                MemberLTemp.transform.localScale = new Vector3(1, 1, 1);
                MemberLTemp.transform.localPosition = new Vector3(52 + 92 * (ShowMemberIndex % 4), -60 - 115 * Mathf.FloorToInt(ShowMemberIndex / 4), 0);
                ShowMemberIndex += 1;
            }
        }
        // Height covers every started row: 5 items give ceil(5/4) = 2 rows, so 60 + 115*2 = 290.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().
        SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(ShowMemberIndex / 4f));
    }

    void MenkeShow()
    {
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int showIndex = 0;
        // Entries are listed only when field 10 is "0", in a grid laid out the same way as the
        // clan list.
        for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
        {
            if (Mainload.MenKe_Now[i][10] == "0")
            {
                GameObject menkeCon = Instantiate(PerMemberA);
                menkeCon.transform.name = i.ToString();
                menkeCon.transform.GetComponent<PerMemberBT>().ShowId =  179;
                menkeCon.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                menkeCon.transform.localScale = new Vector3(1, 1, 1);
                menkeCon.transform.localPosition = new Vector3(52 + 92 * (showIndex % 4), -60 - 115 * Mathf.FloorToInt(showIndex / 4), 0);
                showIndex += 1;
            }
        }
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().
        SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(showIndex / 4f));
    }

    /// <summary>
    /// Takes a class code and an index; the class code tells PanelD which list the index refers to.
    /// Both values are set before PanelD is activated, so they are in place when its OnEnable runs.
    /// </summary>
    public void SelectMember(int MemberClass,int MemberIndex)
    {
        transform.parent.Find("PanelD").GetComponent<F_NongZOtherPanelD>().MemberClass_ZhuShuai = MemberClass;
        transform.parent.Find("PanelD").GetComponent<F_NongZOtherPanelD>().MemberIndex_ZhuShuai = MemberIndex;
        transform.parent.Find("PanelD").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void SelectA()
    {
        // Both tabs set Mainload.TiliCostIndex to 1. The disabled button marks the active tab, so
        // a tab cannot be re-selected while it is shown.
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        ClanMemberShow();
    }

    void SelectB()
    {
        Mainload.TiliCostIndex = 1;
        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MenkeShow();
    }
    void CloseBT()
    {
        // Only this panel is hidden, and the parent F_NongZPanel stays open.
        gameObject.SetActive(false);
    }
}
/// <summary>
/// Shows the dispatch outcome step by step, computes it with FormulaData.QNongZ_SiBing, and on
/// confirmation returns the unspent soldiers and applies success.
/// </summary>
public class F_NongZOtherPanelF : MonoBehaviour
{
    /// <summary>
    /// Filled in by PanelD.SureBT before this panel is activated; these are the soldier count,
    /// average zhanli and average ZhongC sent.
    /// </summary>
    public int JunNum_Diao;
    public float Zhanli_Diao;
    public float ZhongC_Diao;
    public int MemberClass_ZhuShuai;
    public int MemberIndex_ZhuShuai;
    int FengdiIndex;
    int NongZIndex;
    /// <summary>
    /// Soldiers to give back, computed in ResultShow as those sent minus the loss in Result[0].
    /// </summary>
    int SiBing_Last;

    List<string> ShowTip;
    int TipShowIndex;

    /// <summary>
    /// Fields of the '|'-separated string from FormulaData.QNongZ_SiBing: [0] the loss, [1] the
    /// text for TipD, [2] "1" on success.
    /// </summary>
    string[] Result;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // The panel starts at zero scale and tweens to full size over 0.3 s with an OutBack ease,
        // so it pops in each time it opens.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }

    void initData()
    {
        ShowTip = new List<string>() {
            AllText.Text_JiaoHuJinDu[504][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[505][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[506][Mainload.SetData[4]],
             };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        TipShowIndex = 0;
        // The target is read from the click globals at enable time, so ResultShow and SureBT act
        // on the entry that was clicked before this panel opened.
        FengdiIndex = Mainload.FengdiIndex_click;
        NongZIndex = Mainload.DiXingIndex_click;
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Timed reveal: three lines at 0.5 s steps, the result at 2 s, then the button at 2.5 s.
        // The button appears only after Result and SiBing_Last are set, so SureBT never reads them
        // unset.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }

    /// <summary>
    /// Each call shows the next line and advances TipShowIndex, which OnEnableData reset to 0. The
    /// three scheduled calls therefore reveal TipA, TipB and TipC in order.
    /// </summary>
    void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex += 1;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // The leader and the parsed field 0 of the target NongZ_now entry are passed along with
        // the troop values.
        Result = FormulaData.QNongZ_SiBing(JunNum_Diao,Zhanli_Diao,ZhongC_Diao,int.Parse(Mainload.NongZ_now[FengdiIndex][NongZIndex][0]), MemberClass_ZhuShuai,  MemberIndex_ZhuShuai).Split('|');
        transform.Find("TipD").GetComponent<Text>().text = Result[1];
        // For example, 100 sent with Result[0] = "30" leaves 70 to return.
        SiBing_Last = JunNum_Diao - int.Parse(Result[0]);
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Soldiers are returned before the outcome branch, so they go back to the barracks on both
        // success and failure.
        transform.parent.Find("PanelD").GetComponent<F_NongZOtherPanelD>().BackSiBing(SiBing_Last);
        // Result[2] equal to "1" marks success, as the inline comment says.
        if (Result[2] == "1")//成功
        {
            FormulaData.FamilyLvSW(10);
            // On success, the entry's field 0 becomes "-1" and field 8 becomes "0", and PanelC
            // then opens on the same indices.
            Mainload.NongZ_now[FengdiIndex][NongZIndex][0] = "-1";
            Mainload.NongZ_now[FengdiIndex][NongZIndex][8] = "0";
            transform.parent.Find("PanelC").GetComponent<F_NongZOtherPanelC>().FengdiIndex = FengdiIndex;
            transform.parent.Find("PanelC").GetComponent<F_NongZOtherPanelC>().NongZIndex = NongZIndex;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
        }
        else
        {
            // On failure, only the open flag is cleared, and no other panel is opened.
            Mainload.isFNongZOtherPanelOpen = false;
        }
        gameObject.SetActive(false);
    }
}

/// <summary>
/// The root of the panel group. On enable it resets which sub-panel is visible, then every frame
/// handles the close input and keeps four hover info panels in step with Mainload.
/// </summary>
public class F_NongZPanel : MonoBehaviour
{
    /// <summary>
    /// The last seen value of each hover global. A change in one triggers an info panel refresh
    /// even when the position is unchanged.
    /// </summary>
    string ZhuangTouData_Enter_Last;
    int MenkeIndex_Enter_Last;
    int MemberNowIndex_Enter_Last;
    int MemberQuIndex_Enter_Last;


    void OnEnable()
    {
        OnEnbleShow();
    }

    // Update is called once per frame
    void Update()
    {
        KeyAct();
        UpdateShow();

    }


    void OnEnbleShow()
    {
        // "null" and -1 are the "nothing hovered" sentinels that UpdateShow checks. Copying them
        // into the Last fields keeps the first Update from treating the reset as a change.
        Mainload.ZhuangTouData_Enter = "null";
        Mainload.MenkeIndex_Enter = -1;
        Mainload.MemberNowIndex_Enter = -1;
        Mainload.MemberQuIndex_Enter = -1;
        ZhuangTouData_Enter_Last = Mainload.ZhuangTouData_Enter;
        MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
        //各界面开关切换
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
        transform.Find("PanelF").gameObject.SetActive(false);
        transform.Find("PanelG").gameObject.SetActive(false);
        transform.Find("PanelH").gameObject.SetActive(false);
        transform.Find("PanelJ").gameObject.SetActive(false);
        transform.Find("PanelK").gameObject.SetActive(false);
        transform.Find("PanelL").gameObject.SetActive(false);
        transform.Find("PanelM").gameObject.SetActive(false);
        transform.Find("PanelN").gameObject.SetActive(false);
        transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
        transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
        transform.Find("UpBuildPanel").gameObject.SetActive(false);
        transform.Find("DelBuildPanel").gameObject.SetActive(false);
        transform.Find("ShiFeiAllPanel").gameObject.SetActive(false);
    }

    void UpdateShow()
    {
        // Shows the panel while a value is set. If the target position or the hovered item
        // changed, it moves the panel and toggles it off and on so its OnDisable and OnEnable run
        // again and refresh the contents.
        if (Mainload.ZhuangTouData_Enter != "null")
        {

            if (transform.Find("ZhuangTouInfoPanel").position != Mainload.ZhuangTouInfoPanelPosi ||
            ZhuangTouData_Enter_Last != Mainload.ZhuangTouData_Enter)
            {
                ZhuangTouData_Enter_Last = Mainload.ZhuangTouData_Enter;
                transform.Find("ZhuangTouInfoPanel").position = Mainload.ZhuangTouInfoPanelPosi;
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(true);
            }
            // Catches a panel that is hidden by other code while its global is still set.
            if (!transform.Find("ZhuangTouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            // activeSelf is checked first so SetActive(false) is not called every frame while the
            // panel is already hidden.
            if (transform.Find("ZhuangTouInfoPanel").gameObject.activeSelf)
            {
                transform.Find("ZhuangTouInfoPanel").gameObject.SetActive(false);
            }
        }

        // The three blocks below repeat the same pattern for the other hover panels, using -1 as
        // their "nothing hovered" value.
        if (Mainload.MenkeIndex_Enter != -1)
        {

            if (transform.Find("MenKeNowInfoPanel").position != Mainload.MenkeInfoPanelPosi ||
            MenkeIndex_Enter_Last != Mainload.MenkeIndex_Enter)
            {
                MenkeIndex_Enter_Last = Mainload.MenkeIndex_Enter;
                transform.Find("MenKeNowInfoPanel").position = Mainload.MenkeInfoPanelPosi;
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);

            }
            if (!transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MenKeNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MenKeNowInfoPanel").gameObject.SetActive(false);
            }
        }

        if (Mainload.MemberNowIndex_Enter != -1)
        {

            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi ||
            MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }


            if (!transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberNowInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
        }


        if (Mainload.MemberQuIndex_Enter != -1)
        {

            if (transform.Find("MemberQuInfoPanel").position != Mainload.MemberQuInfoPanelPosi ||
            MemberQuIndex_Enter_Last != Mainload.MemberQuIndex_Enter)
            {
                MemberQuIndex_Enter_Last = Mainload.MemberQuIndex_Enter;
                transform.Find("MemberQuInfoPanel").position = Mainload.MemberQuInfoPanelPosi;
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }

            if (!transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MemberQuInfoPanel").gameObject.activeSelf)
            {
                transform.Find("MemberQuInfoPanel").gameObject.SetActive(false);
            }
        }
    }

    void KeyAct()
    {
        // Either the key in FastKey[0] or the isClick_NullA flag closes the panel. The flag is
        // cleared first so it triggers only once.
        if (Input.GetKeyDown(Mainload.FastKey[0]) || Mainload.isClick_NullA)//esc关闭界面
        {
            Mainload.isClick_NullA = false;
            // The sub-panels and hover state are reset before the open flag is cleared, so the
            // next open starts clean.
            OnEnbleShow();
            Mainload.isFNongZPanelOpen = false;
        }
    }
}
