/*
 * Runs a short timed report for one event. The panel scales in from zero, then three tip lines
 * appear half a second apart, then a result line, then the confirm button. The result line is
 * built from TaxNum, CityID, XianID and ShowID, which the opener must set before enabling the
 * panel because ResultShow reads them two seconds later. Confirming drops the head entry of
 * Mainload.Event_now and hides the parent panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_20_PanelQ : MonoBehaviour
{
    public int ShowID;
    public int TaxNum;
    public int CityID;
    public int XianID;//县级才用这个

    List<string> ShowTip;
    int TipShowIndex;



    /// <summary>
    /// Unity calls OnEnable before Start on first activation. The scheduled tips fire at least 0.5
    /// s later, so by then Start has already filled ShowTip.
    /// </summary>
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
        initData();
        initShow();
    }

    void OnEnable()
    {
        // Starting from zero scale lets DOScale grow the panel to full size in 0.3 s, with OutBack
        // overshooting slightly before it settles.
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
        // SetData[4] also picks the column of every AllText lookup here. When it is 0 the four tip
        // lines get size 18, and any other value gets 16.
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
        ShowTip = new List<string>();
        ShowTip.Add(AllText.Text_JiaoHuJinDu[143][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[144][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[145][Mainload.SetData[4]]);
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Resetting here makes each opening fill TipA, TipB and TipC from the start instead of
        // carrying on past index 2.
        TipShowIndex = 0;
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        // Timeline of each opening: tips at 0.5, 1 and 1.5 s, the result at 2 s and the button at
        // 2.5 s. The button is hidden above, so the event can't be confirmed before the result is
        // shown.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }

    /// <summary>
    /// Each call shows the tip picked by TipShowIndex and then advances it, so the three scheduled
    /// calls fill TipA, TipB and TipC in order. A further call would only bump the index.
    /// </summary>
    void TipShow()
    {
        if (TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }

        TipShowIndex++;
    }

    void ResultShow()//该显示结果了
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhengShuiNormal(TaxNum, CityID, XianID, ShowID.ToString());
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        // PanelA is set active before the parent is hidden, so it is already on the next time the
        // parent is shown.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

}
