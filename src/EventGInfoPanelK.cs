/*
 * Plays a short staged reveal of a result after PanelJ hands over the event and the chosen coin
 * amount. Each enable scales the panel up from zero, hides the four tip texts and the button, and
 * schedules timed calls that show three fixed tips, then the result text from
 * FormulaData.ZhenZaiResult, then the confirm button. The public fields must be filled before
 * activation; they are read only when the result is shown. Confirming clears
 * Mainload.isEventGInfoPanelOpen and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EventGInfoPanelK : MonoBehaviour
{
    //传值给J赋值
    public int EventIndex;//第几个事件
    public int CoinsNum_Need;//需要多少金币
    public int CoinsNum_ZhenZai;//镇灾花了多少钱
    public int EnventID;//当前事件的界面信息影响值

    /// <summary>
    /// Together with XianID, copied from PanelJ and passed on to FormulaData.ZhenZaiResult
    /// unchanged.
    /// </summary>
    public int CityID;
    public int XianID;

    //提示
    private List<string> ShowTip;
    /// <summary>
    /// Next tip slot for TipShow; reset to 0 on each enable so every opening fills TipA, TipB and
    /// TipC in order.
    /// </summary>
    private int TipShowIndex;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(()=>{SureBT();});
        initSize();
        // ShowTip is filled in Start, which runs after the first OnEnable; the first TipShow is
        // scheduled 0.5 s later, so the list exists by then.
        initData();
        initShow();
    }

    void OnEnable()
    {
        // Starting from zero scale lets the DOTween scale-up with OutBack overshoot play each time
        // the panel opens.
        transform.localScale = new Vector3(0,0,0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale( 1, 0.3f).SetEase(Ease.OutBack, 1);
    }

    /*************************************/
    #region 初始化
    //设置大小
    void initSize()
    {
        if(Mainload.SetData[4] == 0)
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
        ShowTip = new List<string>{
            AllText.Text_JiaoHuJinDu[259][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[264][Mainload.SetData[4]],
            AllText.Text_JiaoHuJinDu[265][Mainload.SetData[4]]
        };
    }
    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    #endregion
    /*************************************/

    /*************************************/
    #region 数值刷新页面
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
        // The calls are staggered 0.5 s apart: three tips, then the result at 2 s, then the
        // confirm button at 2.5 s, so the button can't be pressed before the result shows. Invoke
        // finds the methods by name, so renaming them breaks this.
        Invoke("TipShow",0.5f);
        Invoke("TipShow",1f);
        Invoke("TipShow",1.5f);
        Invoke("ResultShow",2f);
        Invoke("ShowBT",2.5f);
    }
    #endregion
    /*************************************/

    void TipShow()
    {
        // Only indexes 0 to 2 show anything, matching the three ShowTip entries; later calls just
        // advance the index.
        if(TipShowIndex==0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex==1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        else if(TipShowIndex==2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = ShowTip[TipShowIndex];
        }
        TipShowIndex++;
    }
    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        // TipD gets whatever string FormulaData.ZhenZaiResult builds from the amounts and IDs
        // PanelJ handed over.
        transform.Find("TipD").GetComponent<Text>().text = FormulaData.ZhenZaiResult(CityID,XianID,CoinsNum_Need,CoinsNum_ZhenZai,EnventID,EventIndex);
    }
    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        //场景中移除
        Mainload.isEventGInfoPanelOpen = false;
        gameObject.SetActive(false);
    }
}
