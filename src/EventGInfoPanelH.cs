/*
 * Plays the same timed reveal as EventGInfoPanelG. The panel scales in with DOTween and shows
 * three fixed lines at 0.5, 1 and 1.5 seconds. At 2 seconds it shows the text returned by
 * FormulaData.ZhenYa_PanLuan for the public CityID, XianID, PanJunNum and EventIndex, and at 2.5
 * seconds the confirm button. Confirming only clears Mainload.isEventGInfoPanelOpen and hides the
 * panel; it makes no FormulaData call of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EventGInfoPanelH : MonoBehaviour
{
    public int CityID;
    public int XianID;
    public int PanJunNum;
    public int EventIndex;

    List<string> ShowTip;
    int TipShowIndex;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate
        {
            SureBT();
        });
        // ShowTip is built once here, and TipShow first runs 0.5 s after enabling, later than
        // Start.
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
        // 18-point tips for language setting 0, and 16 for any other.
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
        ShowTip = new List<string> { AllText.Text_JiaoHuJinDu[242][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[243][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[247][Mainload.SetData[4]]};
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // Reset on every enable so the tips fill A, B and C in order again.
        TipShowIndex = 0;
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        // Hidden until ShowBT, after ResultShow has already filled TipD.
        transform.Find("SureBT").gameObject.SetActive(false);
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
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
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhenYa_PanLuan(CityID, XianID, PanJunNum, EventIndex);
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        Mainload.isEventGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
