/*
 * Plays a timed reveal on each activation: the panel grows from zero scale, three localized lines
 * appear half a second apart, then a result line built by FormulaData.ZhaoJun from JunNum_Add and
 * the clicked city, and finally a confirm button that hides the panel. Start builds the text list
 * and font sizes once, while OnEnable resets the index, re-reads the city and schedules the
 * sequence. JunNum_Add must hold its value by the time the result line is drawn, two seconds after
 * activation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CityDataPanelD : MonoBehaviour
{
    /// <summary>
    /// Read only when ResultShow runs, not on enable.
    /// </summary>
    public int JunNum_Add;

    private int CityID;

    private List<string> ShowTip;//显示文本
    /// <summary>
    /// Tells the next TipShow call which of TipA–TipC to fill; reset to 0 on every enable.
    /// </summary>
    private int TipShowIndex;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate () { SureBT(); });

        initSize();//按语言设置字体大小
        initData();//请求数据
        initShow();//显示数据
    }

    private void OnEnable()
    {
        // Starting from zero scale lets the DOScale tween below grow the panel to full size over
        // 0.3 s with an OutBack overshoot.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1);
    }

    #region 初始化函数
    /// <summary>
    /// 初始化显示
    /// </summary>
    private void initSize()
    {
        // Language index 0 gets size 18; every other language gets 16.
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
    /// <summary>
    /// 请求数据
    /// </summary>
    private void initData()
    {
        // Built once; TipShow consumes the three entries in order, index 0 to 2.
        ShowTip = new List<string> {
            AllText.Text_JiaoHuJinDu[138][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[139][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[140][Mainload.SetData[4]]};
    }
    
    /// <summary>
    /// 显示数据
    /// </summary>
    private void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    #endregion

    #region 开启函数
    /// <summary>
    /// 开启数据显示
    /// </summary>
    private void OnEnableData()
    {
        TipShowIndex = 0;
        // For example, "12|3" gives 12; int.Parse throws if the first field is not an integer.
        CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);//获取城市ID
    }
    /// <summary>
    /// 开启形象显示
    /// </summary>
    private void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // The TipShow calls at 0.5, 1 and 1.5 s move TipShowIndex from 0 to 1 to 2 and reveal
        // TipA, TipB and TipC; TipD follows at 2 s and the button at 2.5 s, so the panel cannot be
        // dismissed before the result appears. On the first activation OnEnable runs before Start,
        // but these delays let Start fill ShowTip first.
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
        // Any call past the third only raises the index and leaves the UI unchanged.
        TipShowIndex++;
    }
    private void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhaoJun(JunNum_Add, CityID, -1);
    }

    private void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    #endregion

    #region 点击函数
    /// <summary>
    /// Only hides the panel; the next activation replays the whole sequence through OnEnable.
    /// </summary>
    private void SureBT()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
