/*
 * Plays a timed sequence after PanelB sets MinNumNeed and Nuli_Num. The panel scales in, three
 * tips appear half a second apart, then a result line, then the confirm button. The result comes
 * from FormuAct.ZhengDiaoRenNum. SureBT starts with that result in place of MinNumNeed and then
 * returns to PanelA.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class F_SenPanelC : MonoBehaviour
{
    public int MinNumNeed;
    public int Nuli_Num;

    int Min_num;
    int SceneIndex;

    List<string> ShowTip;
    int TipShowIndex;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SureBT();
        });

        // Start runs after the first OnEnable has scheduled the Invokes but before the first one
        // fires at 0.5 s, so ShowTip is built in time.
        initSize();

        initData();
        initShow();
    }
    void OnEnable()
    {

        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    //初始化字体大小
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {//中文取较大值
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else
        {//非中文取较小值
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
    void initData()
    {
        ShowTip = new List<string> { AllText.Text_JiaoHuJinDu[122][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[123][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[124][Mainload.SetData[4]] };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        // Reset on each enable so that the three TipShow calls fill TipA, TipB and TipC in order.
        TipShowIndex = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        // Invoke looks up its targets by method-name string, so renaming TipShow, ResultShow or
        // ShowBT breaks the sequence without a compile error.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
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
        // Each call moves on to the next tip; only indices 0 to 2 show anything.
        TipShowIndex += 1;
    }
    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        Min_num = FormuAct.ZhengDiaoRenNum(SceneIndex, MinNumNeed);
        // A result of 0 or less shows text 126 instead of the count.
        if (Min_num > 0)
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[125][Mainload.SetData[4]].Replace("@", Min_num.ToString());
        }
        else
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[126][Mainload.SetData[4]];
        }
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Uses Min_num, which ResultShow sets at the 2 s step; the button stays hidden until 2.5
        // s.
        FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 3, 6, Min_num, Nuli_Num);

        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
