/*
 * Plays a short trade result popup: each enable scales it in from zero, reads the chosen person's
 * name and icon key from one of three member lists, and shows a first line. The trade result text
 * follows 0.5 s later, and 1 s after that the outcome is recorded and the panel hides itself. The
 * three public fields are read as soon as OnEnable runs, so they must be set before activation.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class TradePanelB : MonoBehaviour
{
    /// <summary>
    /// 当前贸易对象
    /// 0：门客 1：趣人 2：门可
    /// </summary>
    public int MemberClass_Trade;

    /// <summary>
    /// 当前贸易的index
    /// </summary>
    public int MemberIndex_Trade;    //当前贸易的index

    /// <summary>
    /// 可进行交易的数量
    /// </summary>
    public int CanTradeNum;   //可以交易的数量



    string MemberName;
    string sexA;
    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }

    void OnEnableData()
    {
        // MemberClass_Trade picks the list and the field that holds the '|'-separated record:
        // field 4 for Member_now and field 2 for the other two. Any other class leaves MemberName
        // and sexA from the previous enable.
        if(MemberClass_Trade == 0)
        {
            sexA = Mainload.Member_now[MemberIndex_Trade][4].Split('|')[4];
            MemberName = Mainload.Member_now[MemberIndex_Trade][4].Split('|')[0];
        }
        else if(MemberClass_Trade == 1)
        {
            sexA = Mainload.Member_qu[MemberIndex_Trade][2].Split('|')[4];
            MemberName = Mainload.Member_qu[MemberIndex_Trade][2].Split('|')[0];
        }
        else if(MemberClass_Trade == 2)
        {
            sexA = Mainload.MenKe_Now[MemberIndex_Trade][2].Split('|')[4];
            MemberName = Mainload.MenKe_Now[MemberIndex_Trade][2].Split('|')[0];
        }
    }

    void OnEnableShow()
    {
        transform.Find(("TipA")).gameObject.SetActive(false);
        transform.Find(("TipB")).gameObject.SetActive(false);
        transform.Find("IconShow").Find("0").gameObject.SetActive(false);
        transform.Find("IconShow").Find("1").gameObject.SetActive(false);
        // The icon child is looked up by sexA, so that value has to match a child name such as the
        // "0" and "1" hidden just above.
        transform.Find("IconShow").Find(sexA).gameObject.SetActive(true);
        ShowA();
    }

    void ShowA()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[54][Mainload.SetData[4]].Replace("@", MemberName);
        transform.Find(("TipA")).gameObject.SetActive(true);
        Invoke("ShowB", 0.5f);
    }

    void ShowB()
    {
        transform.Find("TipB").Find("Text").GetComponent<Text>().text = FormuAct.Trade_ShangRen(MemberClass_Trade, MemberIndex_Trade, CanTradeNum);
        transform.Find(("TipB")).gameObject.SetActive(true);
        Invoke("EndShow", 1);
    }

    void EndShow()
    {
        FormulaData.TaskOrder_AddNum(4, 1);              //添加到任务计数中

        // Joins the third TradeData_Click entry and the trade count with '|', so 7 and 3 give
        // "7|3".
        Mainload.TradeData_now = Mainload.TradeData_Click[2].ToString() + "|" + CanTradeNum.ToString();

        Mainload.isTradePanelOpen = false;
        
        this.gameObject.SetActive(false);
    }
}
