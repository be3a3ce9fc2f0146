/*
 * Plays a timed reveal for one event result. On each enable the panel scales in from zero, three
 * prepared text lines appear half a second apart, and then TipD shows the text returned by
 * FormulaData.ZhenZaiResult, fed by the public city, Xian, coin and event fields. After that the
 * confirm button appears. Confirming reactivates PanelA, drops the head of Mainload.Event_now and
 * hides this panel and its parent.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelT : MonoBehaviour
{
    public int CoinsNum_Need;//镇灾所需本金
    public int CoinsNum_ZhenZai;//镇灾的钱
    public int EnventID;
    public int CityID;
    public int XianID;
    List<string> ShowTip;
    int TipShowIndex;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(()=> { SureBT(); });
        initSize();
        // ShowTip is built here, after the first OnEnable has already run. This works only because
        // TipShow is delayed by 0.5 s. The texts stay fixed to the Mainload.SetData[4] column of
        // that first activation.
        initData();
        initShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }

    void initSize()
    {
        // Column 0 of the text tables gets 18-point tips, and any other column gets 16.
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
         AllText.Text_JiaoHuJinDu[259][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[264][Mainload.SetData[4]],
         AllText.Text_JiaoHuJinDu[265][Mainload.SetData[4]]
        };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];

    }
    void OnEnableData()
    {
        // Reset on every enable so each pass starts again from TipA.
        TipShowIndex = 0;
    }
    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // Invoke by name fires TipShow three times, and each call bumps TipShowIndex, so the calls
        // at 0.5, 1 and 1.5 s reveal TipA, TipB and TipC. The result follows at 2 s and the button
        // at 2.5 s.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2);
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
        TipShowIndex += 1;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // Runs once per enable at the 2 s mark, so the result is computed only after the tips have
        // played.
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhenZaiResult(CityID,XianID,CoinsNum_Need,CoinsNum_ZhenZai,EnventID);

    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
