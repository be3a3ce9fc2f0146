/*
 * Runs one round of a three-dice betting event each time the panel is activated. OnEnable rolls
 * the dice, and a chain of timed Invoke calls then drives the round: the bowl animation, the dice
 * reveal, PanDuan scoring each bet in DuData, and ResultCoins charging stamina and settling coins.
 * PanDuan must run before ResultCoins because it sets ResultTip and isYing, which ResultCoins
 * reads. Callers set the public fields before activating the panel, and the confirm button only
 * deactivates it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MinJuEventPanelD : MonoBehaviour
{
    /// <summary>
    /// These fields identify the dealer and are read only on a loss with Coins_Jie above zero.
    /// ShijiaIndex_ZhuangJia of -2 selects the Member_King tables, and a value of 0 or more indexes
    /// Member_other or Member_Other_qu. MemberClass_Zhuangjia 0 or 1 picks between those tables,
    /// and MemberIndex_Zhuang is the row.
    /// </summary>
    public int ShijiaIndex_ZhuangJia;
    public int MemberClass_Zhuangjia;
    public int MemberIndex_Zhuang;
    //参数
    public int MemberClass;
    /// <summary>
    /// MemberClass chooses whose stamina ResultCoins deducts: 0 for Member_now, 1 for Member_qu, 2
    /// for MenKe_Now. Any other value charges no stamina.
    /// </summary>
    public int MemberIndex;
    /// <summary>
    /// A win pays (Coins_Jie + Coins_Our) * (PeiLv - 1). For example, stakes of 100 and 200 with
    /// PeiLv 3 give 300 * 2 = 600 coins. A PeiLv of 1 pays nothing.
    /// </summary>
    public int PeiLv;
    public int Coins_Our;
    public int Coins_Jie;
    /// <summary>
    /// DuData is read as five bets. [0] is the size guess (1 for a total of 10 or less, 2 for
    /// more). [1] is 1 for three equal dice and 2 otherwise. [2] to [4] are exact faces for each
    /// die. A 0 in any slot means no bet there.
    /// </summary>
    public List<int> DuData;
    //临时
    private List<int> TouZi_Num;
    /// <summary>
    /// ResultTip holds the text "null" until the first result line is added, and PanDuan tests for
    /// it before deciding whether to prepend a newline. isYing starts true, and any lost bet clears
    /// it.
    /// </summary>
    private string ResultTip;
    private bool isYing;


    /// <summary>
    /// Unity calls Start after the first OnEnable, so the click listener is added only once while
    /// each activation still rerolls.
    /// </summary>
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        // Scaling to zero before the 0.3 s OutBack tween makes the panel pop in on every
        // activation.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void initSize()
    {
        // SetData[4] also selects the column of every AllText entry used in this class, so the
        // label offset follows that setting.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Result").Find("Text").localPosition = new Vector3(-80, 54, 0);
        }
        else
        {
            transform.Find("Result").Find("Text").localPosition = new Vector3(-150, 54, 0);
        }
    }
    //加载文字
    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    //打开数据
    private void OnEnableData()
    {
        //骰子数据
        TouZi_Num = new List<int>() { 0, 0, 0 };
        for (int i = 0; i < TouZi_Num.Count; i++)
        {
            // Each die gets GetRanom(6) + 1. That value is later used as a child name under
            // TouZi/0, TouZi/1 and TouZi/2, so a face object with that name must exist.
            TouZi_Num[i] = TrueRandom.GetRanom(6) + 1;
        }
        //结果判断
        ResultTip = "null";
        isYing = true;
    }
    //打开显示
    private void OnEnableShow()
    {
        transform.Find("Wan").gameObject.SetActive(true);
        transform.Find("TouZi").gameObject.SetActive(false);
        // The button stays disabled until ShowBT, so the panel can't be closed partway through the
        // timed chain.
        transform.Find("SureBT").GetComponent<Button>().interactable = false;

        transform.Find("Result").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[549][Mainload.SetData[4]];
        // Every face under each die is hidden first, so only the newly rolled face is visible,
        // including on repeat openings.
        for (int i = 0; i < transform.Find("TouZi").Find("0").childCount; i++)
        {
            transform.Find("TouZi").Find("0").GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < transform.Find("TouZi").Find("1").childCount; i++)
        {
            transform.Find("TouZi").Find("1").GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < transform.Find("TouZi").Find("2").childCount; i++)
        {
            transform.Find("TouZi").Find("2").GetChild(i).gameObject.SetActive(false);
        }
        transform.Find("TouZi").Find("0").Find(TouZi_Num[0].ToString()).gameObject.SetActive(true);
        transform.Find("TouZi").Find("1").Find(TouZi_Num[1].ToString()).gameObject.SetActive(true);
        transform.Find("TouZi").Find("2").Find(TouZi_Num[2].ToString()).gameObject.SetActive(true);
        transform.Find("Wan").Find("DuWan").GetComponent<Animator>().playbackTime = 0;
        // The timeline from activation is: dice shown at 2.53 s, PanDuan at 3.60 s, ResultCoins at
        // 4.03 s, and the button enabled at 4.53 s.
        Invoke("ShowTouZi", 2.53f);
    }
    //显示骰子
    private void ShowTouZi()
    {
        transform.Find("Wan").gameObject.SetActive(false);
        transform.Find("TouZi").gameObject.SetActive(true);
        Invoke("PanDuan", 1.07f);
        // ResultCoins fires 0.43 s after PanDuan and relies on the isYing and ResultTip values
        // that PanDuan has left behind.
        Invoke("ResultCoins", 1.5f);
    }
    //判断
    private void PanDuan()
    {
        //判断大小
        int DaXiao = 2;
        // Dice 2, 3 and 5 sum to 10 and give DaXiao 1. Dice 4, 4 and 3 sum to 11 and keep 2.
        if (TouZi_Num[0] + TouZi_Num[1] + TouZi_Num[2] <= 10)
        {
            DaXiao = 1;//小
        }
        // A matching guess adds text 550. A differing non-zero guess adds 551 and marks the round
        // lost. A guess of 0 adds nothing and does not affect isYing.
        if (DuData[0] == DaXiao)
        {
            if (ResultTip == "null")
            {
                ResultTip = AllText.Text_UIA[550][Mainload.SetData[4]];
            }
            else
            {
                ResultTip = ResultTip + "\n" + AllText.Text_UIA[550][Mainload.SetData[4]];
            }
        }
        else if (DuData[0] != 0)
        {
            if (ResultTip == "null")
            {
                ResultTip = AllText.Text_UIA[551][Mainload.SetData[4]];
            }
            else
            {
                ResultTip = ResultTip + "\n" + AllText.Text_UIA[551][Mainload.SetData[4]];
            }
            isYing = false;
        }
        //判断单双
        int DanShuang = 2;
        // DanShuang becomes 1 only when all three dice show the same face, for example 4, 4, 4.
        // Every other roll leaves it at 2.
        if (TouZi_Num[0] == TouZi_Num[1] && TouZi_Num[1] == TouZi_Num[2])
        {
            DanShuang = 1;//单
        }
        if (DuData[1] == DanShuang)
        {
            if (ResultTip == "null")
            {
                ResultTip = AllText.Text_UIA[552][Mainload.SetData[4]];
            }
            else
            {
                ResultTip = ResultTip + "\n" + AllText.Text_UIA[552][Mainload.SetData[4]];
            }
        }
        else if (DuData[1] != 0)
        {
            if (ResultTip == "null")
            {
                ResultTip = AllText.Text_UIA[553][Mainload.SetData[4]];
            }
            else
            {
                ResultTip = ResultTip + "\n" + AllText.Text_UIA[553][Mainload.SetData[4]];
            }
            isYing = false;
        }
        //判断单选
        bool isTrue = true;
        // Each non-zero pick must equal its own die, and slots left at 0 are skipped. For example,
        // picks 3, 0, 0 against dice 3, 5, 1 keep isTrue.
        if (DuData[2] != 0 && DuData[2] != TouZi_Num[0])
        {
            isTrue = false;
        }
        if (DuData[3] != 0 && DuData[3] != TouZi_Num[1])
        {
            isTrue = false;
        }
        if (DuData[4] != 0 && DuData[4] != TouZi_Num[2])
        {
            isTrue = false;
        }
        // The exact-face result is reported only when the three picks sum above zero, that is,
        // when at least one pick was made.
        if (DuData[2] + DuData[3] + DuData[4] > 0)
        {
            if (isTrue)
            {
                if (ResultTip == "null")
                {
                    ResultTip = AllText.Text_UIA[554][Mainload.SetData[4]];
                }
                else
                {
                    ResultTip = ResultTip + "\n" + AllText.Text_UIA[554][Mainload.SetData[4]];
                }
            }
            else
            {
                if (ResultTip == "null")
                {
                    ResultTip = AllText.Text_UIA[555][Mainload.SetData[4]];
                }
                else
                {
                    ResultTip = ResultTip + "\n" + AllText.Text_UIA[555][Mainload.SetData[4]];
                }
                isYing = false;
            }
        }

        transform.Find("Result").Find("Text").GetComponent<Text>().text = ResultTip;
    }
    //结算
    private void ResultCoins()
    {
        //扣体力
        if (MemberClass == 0)
        {
            // The stamina values are stored as strings, so each is parsed, reduced by
            // TiliCost[TiliCostIndex] and written back as text.
            Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        else if (MemberClass == 1)
        {
            Mainload.Member_qu[MemberIndex][20] = (int.Parse(Mainload.Member_qu[MemberIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        else if (MemberClass == 2)
        {
            Mainload.MenKe_Now[MemberIndex][19] = (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        }
        //结果
        if (isYing)
        {
            //展示
            ResultTip = ResultTip + "\n" + AllText.Text_UIA[556][Mainload.SetData[4]].Replace("@", FormulaData.NumShow((Coins_Jie + Coins_Our) * (PeiLv-1)));
            //加钱
            FormulaData.ChangeCoins((Coins_Jie + Coins_Our) * (PeiLv-1));
            //tip
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[123][Mainload.SetData[4]].Replace("@", FormulaData.NumShow((Coins_Jie + Coins_Our) * (PeiLv-1))) });

        }
        else
        {
            //展示
            ResultTip = ResultTip + "\n" + AllText.Text_UIA[557][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Coins_Jie + Coins_Our));
            //tip
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[124][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Coins_Jie + Coins_Our)) });
            // On a loss only Coins_Our is taken from the player through ChangeCoins, even though
            // the message shows both stakes. Coins_Jie is instead passed into the member event
            // below when it is positive.
            FormulaData.ChangeCoins(-Coins_Our);
            if (Coins_Jie > 0)
            {
                string ShijiaName = "null";
                // ShijiaName stays "null" when neither the dealer index nor the dealer class
                // matches a branch.
                if (ShijiaIndex_ZhuangJia == -2)
                {
                    if (MemberClass_Zhuangjia == 0)
                    {
                        ShijiaName = Mainload.Member_King[MemberIndex_Zhuang][0];
                    }
                    else if (MemberClass_Zhuangjia == 1)
                    {
                        ShijiaName = Mainload.Member_King_qu[MemberIndex_Zhuang][0];
                    }
                }
                else if (ShijiaIndex_ZhuangJia >= 0)
                {
                    if (MemberClass_Zhuangjia == 0)
                    {
                        ShijiaName = Mainload.Member_other[ShijiaIndex_ZhuangJia][MemberIndex_Zhuang][0];
                    }
                    else if (MemberClass_Zhuangjia == 1)
                    {
                        ShijiaName = Mainload.Member_Other_qu[ShijiaIndex_ZhuangJia][MemberIndex_Zhuang][0];
                    }
                }
                if (MemberClass == 0 || MemberClass == 1)
                {
                    // The event string joins its fields with '@', for example "62@3@<name>@100@1"
                    // for house 3 and a Coins_Jie of 100. It is raised only for MemberClass 0 or
                    // 1.
                    CreateMemberEvent.AddMemberEvent("62@" + ShijiaIndex_ZhuangJia + "@" + ShijiaName + "@" + Coins_Jie + "@1", -1, MemberClass, MemberIndex, ShijiaIndex_ZhuangJia, ShijiaName, false, true);
                }
            }
            //成就统计
            Mainload.AchDataUpdate.Add(new List<int> { 31, 1 });

        }
        // This overwrites the text PanDuan set with the full tip, now ending in the win or loss
        // line.
        transform.Find("Result").Find("Text").GetComponent<Text>().text = ResultTip;
        Invoke("ShowBT", 0.5f);
    }
    private void ShowBT()
    {
        transform.Find("SureBT").GetComponent<Button>().interactable = true;
    }
    //关闭界面
    private void SureBT()
    {
        // Deactivating is the only cleanup, because the next activation rerolls and redraws
        // everything in OnEnable.
        gameObject.SetActive(false);
    }
}
