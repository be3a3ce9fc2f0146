/*
 * Lets the player draw soldiers from every entry of Mainload.JunYing_now and sends the total on to
 * PanelL. Each enable resets the selection and rebuilds one PerSiBingCanDiao row per entry. It
 * also starts SiBingOut_ForJunYing as a parallel list of [outer index, inner index, 0]. ChangeNum
 * keeps the selected count plus its weighted average zhanli and zhongC. After the battle,
 * BackSiBing shares the surviving soldiers back across the entries in proportion to that list's
 * third column.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class WangGPanelK : MonoBehaviour
{
    public string MemberData_Jiu;
    /// <summary>
    /// Entries follow the same order as the rows built in OnEnableShow. Items 0 and 1 locate a
    /// JunYing_now entry, and item 2 is read by BackSiBing as that entry's share.
    /// </summary>
    public List<List<int>> SiBingOut_ForJunYing;

    private GameObject PerSiBingCanDiaoA;
    void Awake()
    {
        PerSiBingCanDiaoA = (GameObject)Resources.Load("PerSiBingCanDiao");
    }
    // Use this for initialization
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
    }
    private void OnEnable()
    {
        // The panel starts at zero scale and tweens to full size in 0.3 s, and OutBack makes it
        // overshoot slightly.
        transform.localScale = new Vector3(0, 0, 0);
        // The data must be reset first, because OnEnableShow appends to the list created here.
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }


    private void initShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        SiBingNum_Select = 0;
        zhanli_Select = 0;
        ZhongC_Select = 0;
        SiBingOut_ForJunYing = new List<List<int>>();
    }
    private void OnEnableShow()
    {
        BingNumShow();
        for (int i = 0; i < transform.Find("AllJunYing").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllJunYing").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        int Index = 0;
        for (int i = 0; i < Mainload.JunYing_now.Count; i++)
        {
            for (int j = 0; j < Mainload.JunYing_now[i].Count; j++)
            {
                SiBingOut_ForJunYing.Add(new List<int> { i, j, 0 });

                GameObject Show = Instantiate(PerSiBingCanDiaoA);
                Show.transform.GetComponent<PerSiBingCanDiao>().ShowID = 6;
                Show.transform.GetComponent<PerSiBingCanDiao>().FengDiIndex = i;
                Show.transform.GetComponent<PerSiBingCanDiao>().DiXingIndex = j;
                Show.transform.SetParent(transform.Find("AllJunYing").Find("Viewport").Find("Content"));
                Show.transform.localScale = new Vector3(1f, 1f, 1f);
                Show.transform.localPosition = new Vector3(0, -50 - 90 * Index, 0);
                Index++;
            }
        }

        transform.Find("AllJunYing").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 90 * Index);
    }

    private int SiBingNum_Select;
    private float zhanli_Select;
    private float ZhongC_Select;
    /// <summary>
    /// Num may be negative to remove soldiers. For example, 100 at 2.0 plus 50 at 5.0 gives
    /// (200+250)/150 = 3.0, and removing those 50 again gives back 2.0. When the total reaches zero
    /// or less, both averages reset to 0.
    /// </summary>
    public void ChangeNum(int Num, float zhanli, float zhongC)
    {
        if (SiBingNum_Select + Num > 0)
        {
            zhanli_Select = (zhanli_Select * SiBingNum_Select + zhanli * Num) / (SiBingNum_Select + Num);
            ZhongC_Select = (ZhongC_Select * SiBingNum_Select + zhongC * Num) / (SiBingNum_Select + Num);
        }
        else
        {
            zhanli_Select = 0;
            ZhongC_Select = 0;
        }
        SiBingNum_Select += Num;
        BingNumShow();
    }
    public void BackSiBing(int SiBing_Last)
    {
        int num = 0;
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            num += SiBingOut_ForJunYing[i][2];
        }
        for (int i = 0; i < SiBingOut_ForJunYing.Count; i++)
        {
            // Each entry gets its rounded share of the survivors. For example, shares of 30 and 70
            // with 50 survivors give 15 and 35. Because every share is rounded on its own, the
            // returned total can differ from SiBing_Last by a few.
            int SiBing = Mathf.RoundToInt(SiBing_Last * ((float)SiBingOut_ForJunYing[i][2] / (float)num));
            Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2] = (int.Parse(Mainload.JunYing_now[SiBingOut_ForJunYing[i][0]][SiBingOut_ForJunYing[i][1]][2]) + SiBing).ToString();
        }
    }

    private void BingNumShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1783][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(SiBingNum_Select));
    }

    void CancelBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SureBT()
    {
        if (SiBingNum_Select > 0)
        {
            for (int i = 0; i < transform.Find("AllJunYing").Find("Viewport").Find("Content").childCount; i++)
            {
                // ReduceNum is called on every row before moving on.
                transform.Find("AllJunYing").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerSiBingCanDiao>().ReduceNum();
            }
            // PanelL's fields are set before it is activated, so its OnEnable sequence uses this
            // selection.
            transform.parent.Find("PanelL").GetComponent<WangGPanelL>().MemberData_Jiu = MemberData_Jiu;
            transform.parent.Find("PanelL").GetComponent<WangGPanelL>().JunNum_Diao = SiBingNum_Select;
            transform.parent.Find("PanelL").GetComponent<WangGPanelL>().Zhanli_Diao = zhanli_Select;
            transform.parent.Find("PanelL").GetComponent<WangGPanelL>().ZhongC_Diao = ZhongC_Select;
            transform.parent.Find("PanelL").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });
    }
}
