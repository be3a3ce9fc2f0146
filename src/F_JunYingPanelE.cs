/*
 * Plays a timed reveal each time the panel is enabled. The panel scales up from zero, shows three
 * fixed tip lines half a second apart, then a result line from FormulaData.zhaoSiBing, then the
 * confirm button, which hands control back to the sibling PanelA. Start fills the tip list and
 * static labels once, and OnEnable resets the counter and scene index and schedules the steps with
 * Invoke. Unity runs OnEnable before Start on first activation, but the first TipShow comes 0.5 s
 * later, after Start has filled ShowTip.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_JunYingPanelE : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged to FormulaData.zhaoSiBing, along with SceneIndex and
    /// Mainload.DiXingIndex_click, to build the result line; nothing in this class sets it.
    /// </summary>
    public int JunNum_Add;

    private int SceneIndex;

    private List<string> ShowTip;

    /// <summary>
    /// Counts TipShow calls since the last enable; values 0 to 2 choose TipA to TipC, and anything
    /// higher only increments.
    /// </summary>
    private int TipShowIndex;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        initSize();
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

    private void initSize()
    {
        // Mainload.SetData[4] also selects the column read from every AllText table; 0 gives size
        // 18 for the four tip texts, and any other value gives 16.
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
        ShowTip = new List<string>
        {
            AllText.Text_JiaoHuJinDu[476][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[477][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[478][Mainload.SetData[4]],
        };
    }

    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("TipEE").GetComponent<Text>().text = AllText.Text_UIA[1576][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        TipShowIndex = 0;
        // Takes the second '|'-separated field of Mainload.SceneID, so "x|3" gives 3; it is
        // re-read on every enable.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
    }

    private void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);

        // The three TipShow calls at 0.5 s, 1 s and 1.5 s reveal TipA, TipB and TipC in turn
        // through TipShowIndex, TipD follows at 2 s and the button at 2.5 s, so confirming is only
        // possible once every line is shown.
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

        TipShowIndex++;
    }

    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.zhaoSiBing(JunNum_Add, SceneIndex, Mainload.DiXingIndex_click);
    }

    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    private void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
