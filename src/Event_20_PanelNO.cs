/*
 * Plays a timed reveal of a battle result in one of two modes, then closes the event. On each
 * enable the panel scales up from zero, hides its texts, and schedules three TipShow calls,
 * ResultShow and ShowBT half a second apart. ResultShow asks FormulaData for a '|'-separated
 * result, shows its text part and stores a troop difference in SiBing_Last. SureBT hands that
 * number to PanelLM, removes the first queued event, and hides this panel and its parent.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
// 波斯事件界面

public class Event_20_PanelNO : MonoBehaviour
{
    /*
    * 五窝蜂波斯（选模式）
    * 防御死兵、对抗王者抓人。
    *
    */
    public int ShowID; // 用途 0防御死兵 、1 反窝抓人

    /// <summary>
    /// Row of WangGData_now read only when ShowID is 1, both for the formula call and for removing
    /// the captive.
    /// </summary>
    public int FanWangIndex;

    public int JunNum_Diao;
    public float Zhanli_Diao;
    public float ZhongC_Diao;

// 防御才有
    public int EnemyNum;
    public string FudiIndex;
    public int ShijiaIndex;

    /// <summary>
    /// The dispatched count minus Result[0], set in ResultShow and handed on by SureBT.
    /// </summary>
    int SiBing_Last;
    private List<string> ShowTip;
    private int TipShowIndex;

    string[] Result;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(()=>SureBT());
        initSize();
        initData();
        initShow();
    }

    private void OnEnable()
    {
        // Starting at scale 0 lets the DOScale tween below grow the panel to full size over 0.3 s
        // with an OutBack overshoot.
        transform.localScale = new Vector3(0f,0f,0f);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initSize()
    {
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
        List<string> ttt = new List<string>();
        ttt.Add(AllText.Text_JiaoHuJinDu[499][Mainload.SetData[4]]);
        ttt.Add(AllText.Text_JiaoHuJinDu[500][Mainload.SetData[4]]);
        ttt.Add(AllText.Text_JiaoHuJinDu[501][Mainload.SetData[4]]);
        this.ShowTip = ttt;
    }

    void initShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        this.TipShowIndex = 0;
    }

    void OnEnableShow()
    {
        transform.Find("TipA").gameObject.SetActive(false);
        transform.Find("TipB").gameObject.SetActive(false);
        transform.Find("TipC").gameObject.SetActive(false);
        transform.Find("TipD").gameObject.SetActive(false);
        transform.Find("SureBT").gameObject.SetActive(false);
        // TipShow fires at 0.5, 1 and 1.5 s and fills TipA, TipB and TipC in turn, because
        // OnEnableData reset TipShowIndex to 0. On the first enable, Start has run by then, so
        // ShowTip is already filled.
        Invoke("TipShow",0.5f);
        Invoke("TipShow",1f);
        Invoke("TipShow",1.5f);
        Invoke("ResultShow",2f);
        Invoke("ShowBT", 2.5f);
    }

    void TipShow()
    {
        if(TipShowIndex == 0)
        {
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("TipA").GetComponent<Text>().text = this.ShowTip[TipShowIndex];
        }else if(TipShowIndex == 1)
        {
            transform.Find("TipB").gameObject.SetActive(true);
            transform.Find("TipB").GetComponent<Text>().text = this.ShowTip[TipShowIndex];
        }else if(TipShowIndex == 2)
        {
            transform.Find("TipC").gameObject.SetActive(true);
            transform.Find("TipC").GetComponent<Text>().text = this.ShowTip[TipShowIndex];
        }
        
        // The index advances even past 2, where no tip is shown.
        TipShowIndex ++;
    }

    void ResultShow()
    {
        transform.Find("TipD").gameObject.SetActive(true);
        if (ShowID == 0)
        {
            Result = FormulaData.FangYu_SiBing(JunNum_Diao, Zhanli_Diao, ZhongC_Diao, ShijiaIndex, EnemyNum, FudiIndex).Split('|'); //返回剩余兵力、通告
        }else if(ShowID == 1)
        {
            Result = FormulaData.DuiKangFanWangZhuaRen_SiBing(JunNum_Diao, Zhanli_Diao, ZhongC_Diao, FanWangIndex, 0).Split('|');
            // A Result[2] of "1" removes the captive described in the third '|' segment of the
            // current event. There a[1] selects general ("0") or civil official ("1"), and a[2] is
            // the id.
            if (Result[2] == "1")
            {
                var a = Mainload.Event_now[0][1].Split('|')[2].Split('@');
                string Del = "null";
                if (a[1] == "0") // 将领
                {
                    FormulaData.MemberDataChangeForState(0, 1, -1,
                        0, FormulaData.Get_Memberindex(-1, 0,a[2]));
                    Del = "-1@0@" + a[2];
                }else if (a[1] == "1") // 文官
                {
                    FormulaData.MemberDataChangeForState(0, 1, -1,
                        1, FormulaData.Get_Memberindex(-1, 1,a[2]));
                    Del = "-1@1@" + a[2];
                }
                // 删除掉俘虏
                var b = Mainload.WangGData_now[FanWangIndex][9];
                // Rebuilds field 9 without entries equal to Del; for example, "-1@0@12|3@1@5" with
                // Del "-1@0@12" becomes "3@1@5". If nothing remains, the field becomes the string
                // "null".
                var c = b.Split('|');
                var Changeed = "null";
                for(var i = 0; i < c.Length; i++)
                {
                    if (c[i] != Del)
                    {
                        if (Changeed == "null")
                        {
                            Changeed = c[i];
                        }
                        else
                        {
                            Changeed = Changeed + "|" + c[i];
                        }
                    }
                }
                Mainload.WangGData_now[FanWangIndex][9] = Changeed;
                
            }
        }
        transform.Find("TipD").GetComponent<Text>().text = Result[1];
        // With JunNum_Diao 1000 and Result[0] "650", SiBing_Last is 350.
        SiBing_Last = JunNum_Diao - int.Parse(Result[0]);
    }

    void ShowBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    void SureBT()
    {
        transform.parent.Find("PanelLM").GetComponent<Event_20_PanelLM>().BackSiBing(SiBing_Last);
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        // Event_now[0] is the event ResultShow read from; removing it moves the next queued event
        // to index 0.
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
