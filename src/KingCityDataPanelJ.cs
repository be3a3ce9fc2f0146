/*
 * Shows the result of adding troops as a timed reveal. On enable the panel scales up from zero
 * with DOTween, and four tip lines appear 0.5 s apart. The fourth line first converts JunAddNum
 * with FormulaData.JinJunZhao_HD and shows it. At 2.5 s ShowBT adds the converted amount to the
 * city troop count and reveals the button that returns to PanelA. TipShowIndex is reset on each
 * enable, so the sequence repeats on every activation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class KingCityDataPanelJ : MonoBehaviour
{
    #region 定义
    public long JunAddNum;

    private List<string> ShowTip;
    private int TipShowIndex;
    #endregion


    #region 初始化
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate { SureBT(); });
        initSize();
        initData();
        initShow();
    }


    void OnEnable()
    {
        // Scale starts at 0 and tweens to 1 over 0.3 s with OutBack, which overshoots briefly
        // before settling.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        DG.Tweening.ShortcutExtensions.DOScale(transform, 1, 0.3f).SetEase(Ease.OutBack, 1);
    }
    #endregion


    #region 显示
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
        // ShowTip is built in Start, which runs after the first OnEnable. The first TipShow fires
        // 0.5 s later, so the list exists by then.
        ShowTip = new List<string>
        {
            AllText.Text_JiaoHuJinDu[138][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[139][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[140][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[142][Mainload.SetData[4]]
        };
    }


    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }


    void OnEnableData()
    {
        TipShowIndex = 0;
    }


    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // The four TipShow calls at 0.5, 1, 1.5 and 2 s advance TipShowIndex through 0..3 in
        // order. ShowBT at 2.5 s comes after the final conversion.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1);
        Invoke("TipShow", 1.5f);
        Invoke("TipShow", 2);
        Invoke("ShowBT", 2.5f);
    }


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
        else if (TipShowIndex == 3)
        {
            transform.Find("TipD").gameObject.SetActive(true);
            // JunAddNum is overwritten here, so the value ShowBT adds is the converted one, not
            // the amount PanelH passed in.
            JunAddNum = FormulaData.JinJunZhao_HD(JunAddNum);
            transform.Find("TipD").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", FormulaData.NumShow(JunAddNum));
        }
        TipShowIndex += 1;
    }


    /// <summary>
    /// Adds JunAddNum to the part of field 0 before '|' and keeps the second part, so "100|x" with
    /// 20 becomes "120|x".
    /// </summary>
    void ShowBT()
    {
        //添加军队数
        Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split('|')[0]) + JunAddNum).ToString() + "|" + Mainload.KingCityData_now[0].Split('|')[1];
        transform.Find("SureBT").gameObject.SetActive(true);
    }


    void SureBT()
    {
        //返回上一页面
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    #endregion
}
