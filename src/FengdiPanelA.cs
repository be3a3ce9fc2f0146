/*
 * Shows a detail panel for one fief, picked by the second '|' field of Mainload.SceneID. Each time
 * the panel is enabled, it slides in, totals the village (Cun_now) and town (Zhen_now) rows of
 * that fief, and fills its labels, three tax sliders and a list of adopted laws. TaxBiliChange
 * writes the floored slider values back into Fengdi_now[index][2] as "a|b|c" and redraws. The
 * sibling PanelB edits the law list and calls LawShow here after each change.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FengdiPanelA : MonoBehaviour
{
    /// <summary>
    /// Index into every per-fief list in Mainload; set in OnEnableData before any display code
    /// reads it.
    /// </summary>
    int FengdiIndex;
    /// <summary>
    /// Sums over all village and town rows; only XingFuNum is turned into a mean, the others stay
    /// totals.
    /// </summary>
    int NongZNum;
    int RenNum;
    float XingFuNum;
    float NongYeNum;
    float ShangYeNum;
    /// <summary>
    /// Cleared before TaxShow sets slider values, so TaxBiliChange does not save values while the
    /// sliders are being filled; only OnEnableShow sets it back to false.
    /// </summary>
    bool isTaxShowEnd;

    GameObject PerLawA;

    private void Awake()
    {
        // Button prefab loaded once from Resources and cloned for each row in LawShow.
        PerLawA = (GameObject)Resources.Load("PerLawBT");
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, after the first OnEnable, so wiring and layout are not redone on later
        // opens.
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ChangeLawBT").GetComponent<Button>().onClick.AddListener(ChangeLawBT);
        initSize();
        initShow();
    }

    private void OnEnable()
    {
        // Parks the panel at x 500, then tweens x to 0 over 0.3 s with an OutBack overshoot; y
        // stays at -460.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }

    void initShow()
    {
        // Mainload.SetData[4] selects the language column in every AllText table.
        transform.Find("Tax").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[109][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[110][Mainload.SetData[4]];//丨征税比例丨
        transform.Find("ChangeLawBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[111][Mainload.SetData[4]];//规定丨
        //滑块数据
        transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<Slider>().minValue = 0;
        transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<Slider>().minValue = 0;
        transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<Slider>().minValue = 0;
        // Slider rows 0, 1 and 2 of AllTaxdata give the upper limits for TaxA, TaxB and TaxC;
        // int.Parse throws if field 0 is not an integer.
        transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<Slider>().maxValue = int.Parse(Mainload.AllTaxdata[0][0]);
        transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<Slider>().maxValue = int.Parse(Mainload.AllTaxdata[1][0]);
        transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<Slider>().maxValue = int.Parse(Mainload.AllTaxdata[2][0]);
    }

    void initSize()
    {
        // Language 0 gets wider sliders (210 against 170), larger names (18 against 16) and the
        // Tax block at x -290 instead of -234.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Tax").localPosition = new Vector3(-290, 260, 0);
            transform.Find("AllTaxBili").Find("TaxA").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("AllTaxBili").Find("TaxB").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("AllTaxBili").Find("TaxC").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 20);
            transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 20);
            transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(210, 20);
        }
        else
        {
            transform.Find("Tax").localPosition = new Vector3(-234, 260, 0);
            transform.Find("AllTaxBili").Find("TaxA").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("AllTaxBili").Find("TaxB").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("AllTaxBili").Find("TaxC").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(170, 20);
            transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(170, 20);
            transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<RectTransform>().sizeDelta = new Vector2(170, 20);
        }
    }

    void OnEnableData()
    {
        // A SceneID whose second '|' field is "3" selects fief 3.
        FengdiIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZNum = Mainload.NongZ_now[FengdiIndex].Count;
        RenNum = 0;
        NongYeNum = 0;
        ShangYeNum = 0;
        XingFuNum = 0;
        // In each row, column 2 is added to RenNum, 3 to XingFuNum, 4 to ShangYeNum and 5 to
        // NongYeNum; Cun_now and Zhen_now rows share this layout.
        for (int i = 0; i < Mainload.Cun_now[FengdiIndex].Count; i++)
        {
            RenNum += int.Parse(Mainload.Cun_now[FengdiIndex][i][2]);
            NongYeNum += float.Parse(Mainload.Cun_now[FengdiIndex][i][5]);
            ShangYeNum += float.Parse(Mainload.Cun_now[FengdiIndex][i][4]);
            XingFuNum += float.Parse(Mainload.Cun_now[FengdiIndex][i][3]);
        }
        for (int i = 0; i < Mainload.Zhen_now[FengdiIndex].Count; i++)
        {
            RenNum += int.Parse(Mainload.Zhen_now[FengdiIndex][i][2]);
            NongYeNum += float.Parse(Mainload.Zhen_now[FengdiIndex][i][5]);
            ShangYeNum += float.Parse(Mainload.Zhen_now[FengdiIndex][i][4]);
            XingFuNum += float.Parse(Mainload.Zhen_now[FengdiIndex][i][3]);
        }
        // Turns the happiness total into a mean over all rows: two rows of 60 and 80 give 70. With
        // no rows this is 0 divided by 0, which is NaN.
        XingFuNum /= Mainload.Cun_now[FengdiIndex].Count + Mainload.Zhen_now[FengdiIndex].Count;
    }

    void OnEnableShow()
    {
        // Clearing this first keeps TaxBiliChange from saving while TaxShow fills the sliders.
        isTaxShowEnd = false;
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_AllFengdi[FengdiIndex][Mainload.SetData[4]];
        transform.Find("ZhuangData").GetComponent<Text>().text = AllText.Text_UIA[113][Mainload.SetData[4]].Replace("@", NongZNum.ToString());//丨农庄数量：@丨
        // The totals are divided only for display, because TaxShow passes the raw totals to
        // FengdiGetCoins. A total of 12 over 3 rows shows "4.0".
        transform.Find("NongData").GetComponent<Text>().text = AllText.Text_UIA[114][Mainload.SetData[4]].Replace("@", (NongYeNum / (Mainload.Cun_now[FengdiIndex].Count + Mainload.Zhen_now[FengdiIndex].Count)).ToString("f1"));//丨农业活力：@丨
        transform.Find("ShangData").GetComponent<Text>().text = AllText.Text_UIA[115][Mainload.SetData[4]].Replace("@", (ShangYeNum / (Mainload.Cun_now[FengdiIndex].Count + Mainload.Zhen_now[FengdiIndex].Count)).ToString("f1"));//丨商业活力：@丨
        // Field 1 of AllFengDiData for this fief is an index into Text_WuChan.
        transform.Find("ChanData").GetComponent<Text>().text = AllText.Text_UIA[116][Mainload.SetData[4]].Replace("@", AllText.Text_WuChan[int.Parse(Mainload.AllFengDiData[FengdiIndex][1])][Mainload.SetData[4]]);//丨主导物产：@丨
        transform.Find("RenData").GetComponent<Text>().text = AllText.Text_UIA[118][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(RenNum)).Replace("$", XingFuNum.ToString("f1"));//丨人口数量：@\n  幸福均值：$丨
        TaxShow();
        LawShow();
    }

    /// <summary>
    /// Floors each slider value and stores "a|b|c": for example, values 10.7, 20 and 5 store
    /// "10|20|5". TaxShow then redraws from the stored string, so the labels match what was saved.
    /// </summary>
    public void TaxBiliChange()
    {
        if (isTaxShowEnd)
        {
            Mainload.Fengdi_now[FengdiIndex][2] = Mathf.FloorToInt(transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<Slider>().value).ToString() + "|"
                + Mathf.FloorToInt(transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<Slider>().value).ToString() + "|"
                + Mathf.FloorToInt(transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<Slider>().value).ToString();
            TaxShow();
        }
    }

    void TaxShow()
    {
        // Fengdi_now[index][2] must hold three integer fields separated by '|'; otherwise Split or
        // Parse throws.
        transform.Find("AllTaxBili").Find("TaxA").Find("Slider").GetComponent<Slider>().value = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[0]);
        transform.Find("AllTaxBili").Find("TaxB").Find("Slider").GetComponent<Slider>().value = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[1]);
        transform.Find("AllTaxBili").Find("TaxC").Find("Slider").GetComponent<Slider>().value = int.Parse(Mainload.Fengdi_now[FengdiIndex][2].Split('|')[2]);
        transform.Find("AllTaxBili").Find("TaxA").Find("Name").GetComponent<Text>().text = "@: $%".Replace("@", AllText.Text_Tax[0][Mainload.SetData[4]]).Replace("$", Mainload.Fengdi_now[FengdiIndex][2].Split('|')[0]);
        transform.Find("AllTaxBili").Find("TaxB").Find("Name").GetComponent<Text>().text = "@: $%".Replace("@", AllText.Text_Tax[1][Mainload.SetData[4]]).Replace("$", Mainload.Fengdi_now[FengdiIndex][2].Split('|')[1]);
        transform.Find("AllTaxBili").Find("TaxC").Find("Name").GetComponent<Text>().text = "@: $%".Replace("@", AllText.Text_Tax[2][Mainload.SetData[4]]).Replace("$", Mainload.Fengdi_now[FengdiIndex][2].Split('|')[2]);
        // The tax figure is computed from the totals, not the displayed averages.
        transform.Find("Tax").Find("Num").GetComponent<Text>().text = AllText.Text_UIA[117][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(FormulaData.FengdiGetCoins(FengdiIndex, RenNum, NongYeNum, ShangYeNum)));//丨当前税收：@丨
        isTaxShowEnd = true;
    }

    public void LawShow()
    {
        // The string "null" in Fengdi_now[index][3] means no laws are adopted; the array then
        // stays empty, so the count is 0 and the content height is 30.
        string[] IDData = new string[] { };
        if (Mainload.Fengdi_now[FengdiIndex][3] != "null")
        {
            IDData = Mainload.Fengdi_now[FengdiIndex][3].Split('|');
        }
        // The literal cap of 3 matches the Law_Selected.Count < 3 check in FengdiPanelB.AddLawBT.
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[119][Mainload.SetData[4]].Replace("@", IDData.Length.ToString()).Replace("$", "3");//已采用@条规定(3条上限)
        // Destroy is deferred to the end of the frame, so childCount and the indexes stay stable
        // during this loop.
        for (int i = 0; i < transform.Find("AllLaw").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllLaw").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content height is 30 plus 40 per law, so 3 laws give 150.
        transform.Find("AllLaw").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30 + 40 * IDData.Length);
        for (int i = 0; i < IDData.Length; i++)
        {
            // Each button is named by its law ID and tagged ShowID 2; rows sit at y -20, -60, -100
            // and so on.
            GameObject PerL = Instantiate(PerLawA);
            PerL.name = IDData[i];
            PerL.transform.GetComponent<PerLawBT>().ShowID = 2;//代表在fengdiA面板显示
            PerL.transform.SetParent(transform.Find("AllLaw").Find("Viewport").Find("Content"));
            PerL.transform.localScale = new Vector3(1, 1, 1);
            PerL.transform.localPosition = new Vector3(0, -20 - 40 * i, 0);
        }
    }

    void ChangeLawBT()
    {
        // Opens the sibling PanelB under the same parent.
        transform.parent.Find("PanelB").gameObject.SetActive(true);
    }

    void CloseBT()
    {
        // Hides PanelB and clears the open flag; this panel's own object is not deactivated here.
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        Mainload.isFengdiPanelOpen = false;
    }

}
