/*
 * Plays a short timed reveal for an event. On each enable the panel scales up from zero with
 * DOTween, then shows three fixed lines at 0.5, 1 and 1.5 seconds. At 2.5 seconds it shows the
 * text returned by FormulaData.ZhengShuiNormal, and at 3 seconds the confirm button. The public
 * CityID, XianID and EventIndex pick the event, and its class ID is read from
 * Mainload.CityData_now when enabled. Confirming removes the event through
 * FormulaData.RemoveEventG, clears Mainload.isEventGInfoPanelOpen and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EventGInfoPanelG : MonoBehaviour
{
    public int TaxNum;
    public int CityID;
    public int XianID;
    public int EventIndex;
    string EventClassID;
    List<string> ShowTip;
    int TipShowIndex;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            SureBT();
        });
        // Texts are filled once in Start. The first TipShow comes 0.5 s after enabling, so ShowTip
        // exists by then even on the first activation, where OnEnable runs before Start.
        initSize();
        initData();
        initShow();
    }
    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
        // Language setting 0 gets 18-point tips, and any other setting gets 16.
        if (Mainload.SetData[4] == 0) {
            transform.Find("TipA").GetComponent<Text>().fontSize = 18;
            transform.Find("TipB").GetComponent<Text>().fontSize = 18;
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;
            transform.Find("TipD").GetComponent<Text>().fontSize = 18;
        }
        else {
            transform.Find("TipA").GetComponent<Text>().fontSize = 16;
            transform.Find("TipB").GetComponent<Text>().fontSize = 16;
            transform.Find("TipC").GetComponent<Text>().fontSize = 16;
            transform.Find("TipD").GetComponent<Text>().fontSize = 16;
        }
    }
    void initData()
    {
        ShowTip = new List<string> { AllText.Text_JiaoHuJinDu[143][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[144][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[145][Mainload.SetData[4]]};
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Reset on each enable so the three TipShow calls fill A, B and C again.
        TipShowIndex = 0;
        // XianID -1 reads row 0 of the city; otherwise row XianID + 1 is read, so XianID 2 reads
        // row 3. Column 6 holds '|'-separated events, and the class ID is the second '~' field of
        // the first '^' part of entry EventIndex.
        if (XianID != -1) {
            EventClassID = Mainload.CityData_now[CityID][XianID+1][6].Split('|')[EventIndex].Split('^')[0].Split('~')[1];
        }
        else {
            EventClassID = Mainload.CityData_now[CityID][0][6].Split('|')[EventIndex].Split('^')[0].Split('~')[1];
        }
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        // The button stays hidden until ShowBT, so the event cannot be removed before ResultShow
        // has run.
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2.5f);
        Invoke("ShowBT", 3f);
    }

    void TipShow()
    {
        if (TipShowIndex == 0) {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 1) {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if (TipShowIndex == 2) {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        // Any call past the third only advances the counter.
        TipShowIndex += 1;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhengShuiNormal(TaxNum, CityID, XianID, EventClassID);
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        FormulaData.RemoveEventG(CityID, XianID, EventIndex);
        Mainload.isEventGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
