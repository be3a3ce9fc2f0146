/*
 * Plays a short timed sequence for a request to one ShiJia_Now entry and, on confirm, passes the
 * result back to PanelB or PanelC. OnEnable scales the panel to zero and tweens it to full size
 * with DOTween. It also schedules AddText at 0, 0.5 and 1 second, ResultShow at 1.5 seconds, and
 * BTShow half a second after that. ShowID 0 gets three amounts from FormuAct.Jie_Liang_Shijia for
 * PanelB.WuziJie. ShowID 1 gets one amount from Jie_Bing_Shijia, capped by PanelK's CanJiebingMax,
 * for PanelC.Bing_Jie. Callers set PosiEvent, ShowID, ShijiaIndex and ZhanbaoName before
 * activating the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Event_10_PanelL : MonoBehaviour
{
    [HideInInspector]
    public string PosiEvent;
    [HideInInspector]
    public int ShowID;
    [HideInInspector]
    public int ShijiaIndex;
    [HideInInspector]
    public string ZhanbaoName;
    private int showIndex;
    private List<string> ShowText;
    private string ShijiaName;
    /// <summary>
    /// If no war event matches PosiEvent, this keeps its value from the previous enable.
    /// </summary>
    private int WarEventIndex;
    private int LiangNum_jie;
    private int CaiNum_jie;
    private int RouNum_jie;
    private int BingNum_jie;
    void Start()
    {
        transform.Find("Cancel").GetComponent<Button>().onClick.AddListener(CancelBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }
    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void initShow()
    {
        transform.Find("Cancel").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[482][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[483][Mainload.SetData[4]];
    }
    private void OnEnableData()
    {
        // The amounts are reset on every enable, so cancelling leaves nothing carried over into
        // the next request.
        LiangNum_jie = 0;
        CaiNum_jie = 0;
        RouNum_jie = 0;
        BingNum_jie = 0;
        ShijiaName = FormulaData.GetShijiaName(ShijiaIndex,false);
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if(PosiEvent == Mainload.WarEvent_Now[i][3])
            {
                WarEventIndex = i;
                break;
            }
        }
    }
    private void OnEnableShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = " ";
        transform.Find("TipB").GetComponent<Text>().text = " ";
        transform.Find("TipC").GetComponent<Text>().text = " ";
        transform.Find("TipD").GetComponent<Text>().text = " ";
        // showIndex is reset before the timed calls. Each AddText fills the next Tip field and
        // advances it, so the three calls fill TipA, TipB and TipC in order.
        showIndex = 0;
        // The buttons stay hidden until BTShow, so SureBT cannot be pressed before ResultShow has
        // set the amounts.
        transform.Find("Cancel").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        if (ShowID == 0)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(true);
            transform.Find("IconShow").Find("1").gameObject.SetActive(false);
            // The three lines for ShowID 0 are Text_JiaoHuJinDu entries 15, 16 and 18. ShowID 1
            // uses 17 in place of 16.
            ShowText = new List<string> { AllText.Text_JiaoHuJinDu[15][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[16][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[18][Mainload.SetData[4]] };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);

            Invoke("ResultShow", 1.5f);
        }
        else if(ShowID == 1)
        {
            transform.Find("IconShow").Find("0").gameObject.SetActive(false);
            transform.Find("IconShow").Find("1").gameObject.SetActive(true);
            ShowText = new List<string> { AllText.Text_JiaoHuJinDu[15][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[17][Mainload.SetData[4]], AllText.Text_JiaoHuJinDu[18][Mainload.SetData[4]] };
            Invoke("AddText", 0);
            Invoke("AddText", 0.5f);
            Invoke("AddText", 1);

            Invoke("ResultShow", 1.5f);
        }
    }
    private void AddText()
    {
        if(showIndex == 0)
        {
            // Each line takes ShijiaName in place of "@".
            transform.Find("TipA").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }
        else if(showIndex == 1)
        {
            transform.Find("TipB").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }
        else if(showIndex == 2)
        {
            transform.Find("TipC").GetComponent<Text>().text = ShowText[showIndex].Replace("@", ShijiaName);
        }

        showIndex++;
    }
    private void ResultShow()
    {
        if(ShowID == 0)
        {
            // The result has the form "a|b|c". For "1200|300|50", LiangNum_jie is 1200, CaiNum_jie
            // 300 and RouNum_jie 50, and these appear in TipD in place of "@", "$" and "^".
            string Result = FormuAct.Jie_Liang_Shijia(ShijiaIndex, WarEventIndex);
            string[] ResultDivide = Result.Split('|');
            LiangNum_jie = int.Parse(ResultDivide[0]);
            CaiNum_jie = int.Parse(ResultDivide[1]);
            RouNum_jie = int.Parse(ResultDivide[2]);
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[19][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(ResultDivide[0]))).Replace("$", FormulaData.NumShow(int.Parse(ResultDivide[1]))).Replace("^", FormulaData.NumShow(int.Parse(ResultDivide[2])));
        }
        else if(ShowID == 1)
        {
            string Result = FormuAct.Jie_Bing_Shijia(ShijiaIndex,WarEventIndex);
            BingNum_jie = int.Parse(Result);
            // The cap is read from PanelK at this moment. A result of 5000 with CanJiebingMax 3000
            // stores 3000, while TipD shows the returned string.
            if (BingNum_jie > transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().CanJiebingMax)
            {
                BingNum_jie = transform.parent.Find("PanelK").GetComponent<Event_10_PanelK>().CanJiebingMax;
            }
            transform.Find("TipD").GetComponent<Text>().text = AllText.Text_JiaoHuJinDu[20][Mainload.SetData[4]].Replace("@", Result);
        }
        Invoke("BTShow", 0.5f);
    }
    private void BTShow()
    {
        transform.Find("Cancel").gameObject.SetActive(true);
        transform.Find("SureBT").gameObject.SetActive(true);
    }
    private void CancelBT()
    {
        // Cancelling reopens the source panel without passing on any amounts.
        if (ShowID == 0)
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else if (ShowID == 1)
        {
            transform.parent.Find("PanelC").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    private void SureBT()
    {
        if (ShowID == 0)
        {
            // WuziJie receives the amounts in the order Liang, Cai, Rou.
            transform.parent.Find("PanelB").GetComponent<Event_10_PanelB>().WuziJie(new List<int> { LiangNum_jie, CaiNum_jie, RouNum_jie });
            transform.parent.Find("PanelB").gameObject.SetActive(true);
        }
        else if (ShowID == 1)
        {
            transform.parent.Find("PanelC").GetComponent<Event_10_PanelC>().Bing_Jie(BingNum_jie);
            transform.parent.Find("PanelC").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
