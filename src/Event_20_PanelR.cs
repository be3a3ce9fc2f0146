/*
 * Plays the same timed reveal as the other report panels, this time for a result about CityID,
 * XianID and PanJunNum. After the scale-in, three fixed tip texts appear at half-second steps,
 * then a result line from FormulaData.ZhenYa_PanLuan, then the confirm button. The three public
 * fields must be set before the panel is enabled. Confirming restores PanelA, hides the parent and
 * removes the first entry of Mainload.Event_now.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//臣民压力

public class Event_20_PanelR : MonoBehaviour
{
    public int CityID;
    public int XianID;
    public int PanJunNum;

    List<string> ShowTip;
    int TipShowIndex;



    /// <summary>
    /// Runs after the first OnEnable, but the tips are scheduled with delays, so ShowTip exists by
    /// the time TipShow reads it.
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
        // The zero scale is the tween's starting point; without it, DOScale would start from
        // whatever size the panel was left at.
        transform.localScale = new Vector3(0, 0, 0);

        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
        // A SetData[4] of 0 gives the four tip lines size 18, and any other value gives 16.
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
        ShowTip.Add(AllText.Text_JiaoHuJinDu[242][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[243][Mainload.SetData[4]]);
        ShowTip.Add(AllText.Text_JiaoHuJinDu[247][Mainload.SetData[4]]);
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        // Restarts the tip sequence on every opening.
        TipShowIndex = 0;
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        // Calls are queued at 0.5, 1, 1.5, 2 and 2.5 s after enabling. The confirm button only
        // comes back at the end, after the result line.
        Invoke("TipShow", 0.5f);
        Invoke("TipShow", 1f);
        Invoke("TipShow", 1.5f);
        Invoke("ResultShow", 2f);
        Invoke("ShowBT", 2.5f);
    }

    /// <summary>
    /// TipShowIndex 0, 1 and 2 map to TipA, TipB and TipC, filled from ShowTip in the same order.
    /// </summary>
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

        TipShowIndex++;
    }

    void ResultShow()//该显示结果了
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // The returned string becomes the result line.
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhenYa_PanLuan(CityID, XianID, PanJunNum, -1);
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        // Re-enabling PanelA before hiding the parent leaves it active for the parent's next
        // showing.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

}
