/*
 * Plays the outcome of a dispatch whose soldier count, averages, ShowID and commander identifiers
 * are set by PanelD just before activation. On every enable the panel tweens in from zero scale
 * and picks three tip lines by ShowID. It then uses timed Invoke calls to reveal the tips one by
 * one, then the FormulaData result, then the confirm button. The result string decides whether
 * SureBT opens PanelF or returns the surviving soldiers through PanelD and reopens GoInPanel.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShiJiaPanelE : MonoBehaviour
{
    public int ShowID;
    public int JunNum_Diao;
    public float Zhanli_Diao;
    public float ZhongC_Diao;
    public int MemberClass_ZhuShuai;
    public int MemberIndex_ZhuShuai;

    /// <summary>
    /// Soldiers remaining after the outcome: JunNum_Diao minus Result[0]. This value goes to PanelF
    /// or back to PanelD.
    /// </summary>
    private int SiBing_Last;
    private List<string> ShowTip;
    private int TipShowIndex;
    /// <summary>
    /// FormulaData output split on '|': [0] is the count subtracted from JunNum_Diao, [1] is the
    /// text for TipD, and [2] equal to "1" makes SureBT open PanelF.
    /// </summary>
    private string[] Result;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        initSize();
        initData();
        initShow();
    }

    void OnEnable()
    {
        // Starts at zero scale and tweens to full size over 0.3 s with an OutBack ease, so the
        // panel overshoots slightly as it appears.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);

    }

    void initSize()
    {
        // Tip text is 18 points when Mainload.SetData[4] is 0 and 16 points otherwise.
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
        // Only ShowID 0 and 1 assign ShowTip, and each gives exactly three lines for the three
        // timed TipShow calls.
        if (ShowID == 0)
        {
            //心态锚定
            ShowTip = new List<string>
            {
                AllText.Text_JiaoHuJinDu[481][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[482][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[483][Mainload.SetData[4]],
            }; ;
        }
        else if (ShowID == 1)
        {
            //货品收集
            ShowTip = new List<string>
            {
                AllText.Text_JiaoHuJinDu[486][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[487][Mainload.SetData[4]],
                AllText.Text_JiaoHuJinDu[488][Mainload.SetData[4]],
            };
        }
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        TipShowIndex = 0;
        // OnEnable runs before Start on first activation, so initData is called here as well;
        // otherwise ShowTip would be unset when the first TipShow fires.
        initData();
    }

    void OnEnableShow()
    {
        // Hides everything first so each reveal starts from an empty panel; only the icon whose
        // child name matches ShowID is shown right away.
        transform.Find("IconShow").Find("0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").gameObject.SetActive(false);
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);
        // The timeline is tips at 0.5, 1 and 1.5 s, the result at 2 s and the button at 2.5 s, so
        // Result is filled before SureBT can be clicked.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);

    }

    void TipShow()
    {
        // Each call shows the next line and advances TipShowIndex, which OnEnableData resets to 0,
        // so the three timed calls fill TipA, TipB and TipC in order.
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
        TipShowIndex++;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if (ShowID == 0)
        {
            //心态锚定
            Result = FormulaData.XiJie_SiBing(JunNum_Diao, Zhanli_Diao, ZhongC_Diao, Mainload.ShijiaIndex_click, MemberClass_ZhuShuai, MemberIndex_ZhuShuai).Split('|');
            transform.Find("TipD").GetComponent<Text>().text = Result[1];
            // Example: JunNum_Diao 100 and Result[0] "30" leave SiBing_Last = 70.
            SiBing_Last = JunNum_Diao - int.Parse(Result[0]);
        }
        else if (ShowID == 1)
        {
            //货品收集
            Result = FormulaData.HuoPin_SiBing(JunNum_Diao, Zhanli_Diao, ZhongC_Diao, Mainload.ShijiaIndex_click, MemberClass_ZhuShuai, MemberIndex_ZhuShuai).Split('|');
            transform.Find("TipD").GetComponent<Text>().text = Result[1];
            SiBing_Last = JunNum_Diao - int.Parse(Result[0]);
        }
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        // A "1" in Result[2] hands ShowID and SiBing_Last to PanelF, setting them before PanelF is
        // activated. Any other value sends SiBing_Last back through PanelD.BackSiBing and reopens
        // GoInPanel.
        if (Result[2] == "1")
        {
            //跳转事件
            transform.parent.Find("PanelF").GetComponent<ShiJiaPanelF>().ShowID = ShowID;
            transform.parent.Find("PanelF").GetComponent<ShiJiaPanelF>().SiBing_Last = SiBing_Last;
            transform.parent.Find("PanelF").gameObject.SetActive(true);
        }
        else
        {
            //返回控制台
            //返还四兵
            transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().BackSiBing(SiBing_Last);
            transform.parent.Find("GoInPanel").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
