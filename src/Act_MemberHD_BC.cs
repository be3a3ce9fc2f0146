/*
 * Shows the cost and remaining uses of a paid action, then performs it when confirmed. On success
 * it spends a fixed sum through FormulaData.CostKing_FromGuoKu, increments the usage counter
 * Mainload.PerData[2], opens PanelJ and hides the member panels. The cap of 3 on that counter is
 * enforced by Act_MemberHD_BA before this panel opens, not here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Act_MemberHD_BC : MonoBehaviour
{
    int CoinsCost;
    int JiSiNum_Max = 3;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1515][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1518][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1519][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // The cost is reset to 10,000,000 each time the panel is enabled, before OnEnableShow
        // displays it.
        CoinsCost = 10000000;
    }
    void OnEnableShow()
    {
        transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[1516][Mainload.SetData[4]].Replace("@", Mainload.PerData[3].ToString());
        // The remaining count is 3 minus PerData[2]; for example, a counter of 1 shows 2.
        transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[1517][Mainload.SetData[4]].Replace("@", (JiSiNum_Max - Mainload.PerData[2]).ToString());
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CoinsCost);
    }
    void SureBT()
    {
        // KingCityData_now[13] is parsed as a long and compared with the cost, so a stored balance
        // of 9,999,999 fails and shows tip 258.
        if (long.Parse(Mainload.KingCityData_now[13]) >= CoinsCost)
        {
            // The counter is incremented, and the UI switched, before CostKing_FromGuoKu deducts
            // the cost. PanelJ is found under the grandparent, not the parent, and is given ShowID
            // 0 before it is activated.
            Mainload.PerData[2] = Mainload.PerData[2]+1;
            transform.parent.parent.Find("PanelJ").GetComponent<KingMemberPanelJ>().ShowID = 0;
            transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
            transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
            if (transform.parent.GetComponent<Act_MemberHD_B>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").gameObject.SetActive(false);
            }
            FormulaData.CostKing_FromGuoKu(1, CoinsCost);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);            
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[258][Mainload.SetData[4]] });
        }
    }
    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
