/*
 * Plays a timed reveal each time the panel is enabled. It hides four tips and the button, reveals
 * one tip every 0.5 s through Invoke, and at 2.5 s adds JunAddNum to column 5 of the clicked
 * entry. JunAddNum is set by PanelB before activation, and the fourth tip replaces it with the
 * result of FormulaData.QinBingZhao_FanWang. SureBT returns to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class WangGPanelC : MonoBehaviour
{
    public int JunAddNum;
    List<string> ShowTip = new List<string>();
    int TipShowIndex;
    //Main
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
        initData();
        initShow();
    }
    void OnEnable()
    {
        // Scale starts at zero so the panel pops to full size over 0.3 s with an OutBack
        // overshoot.
        transform.localScale = new Vector3(0f, 0f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void initSize()
    {
        // Language 0 uses 18-point tips and every other language uses 16-point tips.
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
        // Built once in Start. The four entries map to TipA–TipD in order. The first TipShow runs
        // at least 0.5 s after enable, by which time Start has filled this list.
        ShowTip = new List<string>() { AllText.Text_JiaoHuJinDu[138][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[139][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[140][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[142][Mainload.SetData[4]] };
    }
    void initShow()
    {
        transform.Find("SureBT/Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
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
        // Invoke calls methods by name. Each of the four calls advances TipShowIndex, which is why
        // OnEnableData resets it to 0 first.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("TipShow", 2f);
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
            // JunAddNum is replaced by the returned value, and that adjusted amount is what ShowBT
            // adds to column 5.
            JunAddNum = FormulaData.QinBingZhao_FanWang(JunAddNum, Mainload.WangGIndex_click);
            transform.Find("TipD").GetComponent<Text>().text = ShowTip[TipShowIndex].Replace("@", FormulaData.NumShow(JunAddNum));
        }
        TipShowIndex = TipShowIndex + 1;
    }
    void ShowBT()
    {
        // When column 5 is zero or less before the addition, column 6 is set to 60 plus
        // TrueRandom.GetRanom(40).
        if (int.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][5]) <= 0)
        {
            Mainload.WangGData_now[Mainload.WangGIndex_click][6] = (TrueRandom.GetRanom(40) + 60).ToString();
        }
        Mainload.WangGData_now[Mainload.WangGIndex_click][5] = (int.Parse(Mainload.WangGData_now[Mainload.WangGIndex_click][5]) + JunAddNum).ToString();
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        // Reactivates PanelA, which PanelB hid, so PanelA's OnEnable refreshes its data and slides
        // it back in.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
