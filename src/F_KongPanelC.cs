/*
 * Plays a timed result screen for the count requested in F_KongPanelB. It scales in, reveals three
 * fixed tips half a second apart, then asks FormuAct.ZhengDiaoRenNum for the Min_num actually
 * obtained and shows it. The confirm button appears only after that result. Confirming passes
 * Min_num and Nuli_Num to FormuAct.StartYaoYi and then returns to PanelA. ShowID, MinNumNeed and
 * Nuli_Num are set by F_KongPanelB before activation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class F_KongPanelC : MonoBehaviour
{
    public int ShowID;
    public int MinNumNeed;
    public int Nuli_Num;

    private int Min_num;

    private List<string> ShowTip;
    private int TipShowIndex;

    private int SceneIndex;

    /// <summary>
    /// ShowTip is filled here, after the first OnEnable, but TipShow first runs 0.5 s later, by
    /// which time Start has run.
    /// </summary>
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // Starting from zero scale lets DOScale grow the panel to full size over 0.3 s with an
        // OutBack overshoot.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }


    private void initSize()
    {
        // Text column 0 gets 18-point tips; any other column gets 16.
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

    private void initData()
    {
        ShowTip = new List<string>() { AllText.Text_JiaoHuJinDu[122][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[123][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[124][Mainload.SetData[4]] };
    }

    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        // Resetting the index on each enable makes the three queued TipShow calls reveal TipA,
        // TipB and TipC in order again.
        TipShowIndex = 0;
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        // Everything is hidden first so that a reopened panel replays the whole sequence.
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Each call reveals the next of TipA..TipC. ResultShow at 2 s and the button at 2.5 s
        // follow, so the button cannot be pressed before Min_num exists.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);

        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }


    private void TipShow()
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
        // A fourth call would match no branch and would only increment the index.
        TipShowIndex++;
    }

    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // Min_num can differ from MinNumNeed. Text 125 has its "@" replaced by the number, and
        // zero or less shows text 126 instead.
        Min_num = FormuAct.ZhengDiaoRenNum(SceneIndex, MinNumNeed);
        if (Min_num > 0)
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[125][Mainload.SetData[4]].Replace("@",Min_num.ToString());
        }
        else
        {
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[126][Mainload.SetData[4]];
        }
    }

    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    private void SureBT()
    {
        // Uses Min_num from ResultShow, not MinNumNeed. ShowID 0 and 1 select the fourth argument
        // 4 or 5; other values start nothing.
        if (ShowID == 0)
        {
            FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 2, 4, Min_num, Nuli_Num);
        }
        else if (ShowID == 1)
        {
            FormuAct.StartYaoYi(SceneIndex, Mainload.DiXingIndex_click, 2, 5, Min_num, Nuli_Num);
        }
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
