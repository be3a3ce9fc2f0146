/*
 * Shows the trade offer held in Mainload.TradeData_Click, works out how many units can be traded,
 * and lets the player attach one entry from Mainload.Member_now, Member_qu or MenKe_Now to the
 * trade. On each enable, OnEnableData first re-checks that the remembered entry still has the same
 * ID at the same index, then OnEnableShow redraws the item, counts, prices and tips. PanelC is
 * opened to pick an entry and reports back through ChangeMember. The trade button copies class,
 * index and CanTradeNum into PanelB's TradePanelB and hides this panel. A positive
 * TradeData_Click[1] shows BuyBT; any other value shows SellBT.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
//交易页面，可选择将任务物品进行交易，交易物品类交易
public class TradePanelA : MonoBehaviour
{
    private GameObject PerMemberA;//点击后交易的任务显示预设

    /// <summary>
    /// 0 selects Mainload.Member_now, 1 Member_qu and 2 MenKe_Now; OnEnableData, MemberShow and
    /// ChangeMember all branch on it.
    /// </summary>
    private int MemberClass;//当前任务类型标记
    private int MemberIndex;//当前任务List检索标记
    /// <summary>
    /// The string "null" marks that no entry is attached, and in that case TradeBT only posts a
    /// tip.
    /// </summary>
    private string MemberID;//当前任务类型id
    private bool isEnough_Tili;//控制物品可触发交换任务
    private bool isCanTrade;//判断是否已经有进行的交换
    /// <summary>
    /// Refreshed only in the class 2 branch of OnEnableData; Update compares it with
    /// MenKe_Now.Count to notice that list changing while the panel is open.
    /// </summary>
    private int MenKeNumLast;//门客数量用于检查调用

    /// <summary>
    /// 0 means no limit applied, 1 capped by the held quantity, 2 by coins and 3 by
    /// Mainload.FamilyData[5]; it picks the TipE text and the tip TradeBT posts.
    /// </summary>
    private int Enough_have;//交易物品判断
    /// <summary>
    /// Positive on the BuyBT side; zero or negative on the SellBT side, where the shown count is
    /// its negation.
    /// </summary>
    private int CanTradeNum;//交易物品可交易数量

    void Awake()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }
    void Start()
    {
        // SellBT and BuyBT share TradeBT; only one of them is active at a time, as set in
        // OnEnableShow.
        transform.Find("ChangeMBT").GetComponent<Button>().onClick.AddListener(ChangeBT);
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(TradeBT);
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(TradeBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        // Start runs after the first OnEnable, so these one-time layout and label steps follow the
        // first OnEnableShow; none of them depend on it.
        initSize();
        initShow();
    }

    void OnEnable()
    {
        // Starts 500 units to the right and slides to x = 0 in 0.3 s with an OutBack overshoot;
        // the y of -460 is kept.
        transform.localPosition = new Vector3(500, -460, 0);
        // Validation must come before the redraw so that MemberShow never reads an index whose ID
        // no longer matches.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack);
    }
    void Update()
    {
        // Only the class 2 list is watched each frame. A change in MenKe_Now.Count re-validates
        // the attachment and rebuilds the member slot, but does not redraw the item counts.
        if(MemberClass==2&& MenKeNumLast != Mainload.MenKe_Now.Count)
        {
            OnEnableData();
            MemberShow();
        }
    }
    //初始化任务参数
    void initData()
    {
        MemberClass = 0;
        MemberIndex = 0;
        MemberID = "null";
    }
    //初始化显示内容
    void initShow()
    {
        // Mainload.SetData[4] is the column index into every AllText table in this class, and it
        // also chooses the Prices offset in initSize.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[277][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[278][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[279][Mainload.SetData[4]];
        transform.Find("Prices").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[280][Mainload.SetData[4]];

    }
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            // A zero-duration tween places Prices at once: column 0 uses x = -232, any other
            // column -225.
            transform.Find("Prices").DOLocalMoveX(-232, 0);
        }
        else
        {
            transform.Find("Prices").DOLocalMoveX(-225, 0);
        }
    }

    void OnEnableData()
    {
        // Keeps the attachment only if the list still holds an entry at MemberIndex whose first
        // field equals MemberID. A shorter list or a different ID resets it to "null"; for
        // example, after entry 3 is removed, the entry now at 3 has another ID and is dropped.
        if(MemberID!= "null")
        {
            if(MemberClass==0)
            {
                if(MemberIndex< Mainload.Member_now.Count)
                {
                    if (MemberID !=  Mainload.Member_now[MemberIndex][0])
                    {
                        MemberID = "null";
                    }
                }
                else
                {
                    MemberID = "null";
                }
                
            }
            else if(MemberClass == 1)
            {
                if (MemberIndex < Mainload.Member_qu.Count )
                {
                    if (MemberID != Mainload.Member_qu[MemberIndex][0] )
                    {
                        MemberID = "null";
                    }
                }
                else
                {
                    MemberID = "null";
                }
            }
            else if(MemberClass == 2)
            {
                MenKeNumLast = Mainload.MenKe_Now.Count;
                if (MemberIndex<Mainload.MenKe_Now.Count)
                {
                    if(MemberID!= Mainload.MenKe_Now[MemberIndex][0])
                    {
                        MemberID = "null";
                    }
                }
                else
                {
                    MemberID = "null";
                }
            }
        }
    }
    void OnEnableShow()
    {
       MemberShow();
        //交易物品显示
        for (int i = 0; i < transform.Find("PropShow").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed and this
            // loop removes every old icon.
            Destroy(transform.Find("PropShow").GetChild(i).gameObject);
        }
        // A prefab named after the item id in TradeData_Click[0] must exist under
        // Resources/AllProp.
        GameObject tmpGameOb = (GameObject)Instantiate(Resources.Load("AllProp/" + Mainload.TradeData_Click[0].ToString()));
        tmpGameOb.name = Mainload.TradeData_Click[0].ToString();
        tmpGameOb.transform.GetComponent<PerProp>().ShowId = 29;//图鉴显示
        tmpGameOb.transform.GetComponent<PerProp>().PriceInit = "1";//不显示售价
        tmpGameOb.transform.Find("Num").GetComponent<Text>().text = " ";//不显示数量
        tmpGameOb.transform.SetParent(transform.Find("PropShow"));
        tmpGameOb.transform.localScale = new Vector3(1, 1, 1);
        tmpGameOb.transform.localPosition = new Vector3(0, 0, 0);

        //交易数量显示
        Enough_have = 0;
        // Starts from the full offered quantity; the steps below only reduce its size.
        CanTradeNum = Mainload.TradeData_Click[1];
        if (Mainload.TradeData_Click[1]>0)//售卖
        {
            // Cost of the whole offer is quantity × base price AllPropdata[id][0] × the
            // TradeData_Click[3] percent, rounded; for example, 20 units at 50 and 80% give 20 ×
            // 40 = 800.
            int tmpTotalCoin = Mathf.RoundToInt(Mainload.TradeData_Click[1] * float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0])
                * (Mainload.TradeData_Click[3] / 100f));
            transform.Find("TradeNum").GetComponent<Text>().text = AllText.Text_UIA[281][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("~", FormulaData.NumShow(Mainload.TradeData_Click[1]));
            // With coins between 0 and the total, the count drops to what the coins buy at the
            // unrounded unit cost; for example, 300 coins at 40 each give floor(7.5) = 7.
            if (FormulaData.GetCoinsNum() < tmpTotalCoin && FormulaData.GetCoinsNum()>=0)
            {
                CanTradeNum = Mathf.FloorToInt(FormulaData.GetCoinsNum() / (float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0])
                    * (Mainload.TradeData_Click[3] / 100f)));
                Enough_have = 2;
            }
            else if(FormulaData.GetCoinsNum() < 0)
            {
                // A negative coin count allows nothing.
                CanTradeNum = 0;
                Enough_have = 2;
            }
            // Mainload.FamilyData[5] also caps the count and, when it is lower, overrides the coin
            // reason: with 7 allowed by coins and 5 here, the count becomes 5 and Enough_have
            // becomes 3.
            if (int.Parse(Mainload.FamilyData[5]) < CanTradeNum)
            {
                CanTradeNum = int.Parse(Mainload.FamilyData[5]);
                Enough_have = 3;
            }
            if (CanTradeNum != 0)
            {
                // Cost is recomputed for the reduced count, for example 5 × 40 = 200, and rounded
                // once over the total rather than per unit.
                int tmpTotalCoin2 = Mathf.RoundToInt(CanTradeNum * float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0])
                    * (Mainload.TradeData_Click[3] / 100f));
                transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(tmpTotalCoin2);
                transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[282][Mainload.SetData[4]].Replace("@", CanTradeNum.ToString());
            }
            else
            {
                // With nothing affordable, the button shows the full-offer cost next to a red
                // message.
                transform.Find("BuyBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(tmpTotalCoin);
                transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "<color=#A82727ff>" + AllText.Text_UIA[226][Mainload.SetData[4]] + "</color>";
            }
            transform.Find("BuyBT").gameObject.SetActive(true);
            transform.Find("SellBT").gameObject.SetActive(false);
        }
        else//回购
        {
            int tmpNum = 0;
            // Takes the quantity from the first Prop_have row whose id matches; an item that is
            // not held leaves 0.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == Mainload.TradeData_Click[0].ToString())
                {
                    tmpNum = int.Parse(Mainload.Prop_have[i][1]);
                    break;
                }
            }
            // Example with TradeData_Click[1] = -10: holding 4 caps the count at -4 with
            // Enough_have 1; holding 12 keeps -10; holding none falls to the last branch and gives
            // 0 with Enough_have 1.
            if (tmpNum < -Mainload.TradeData_Click[1] && tmpNum != 0)
            {
                Enough_have = 1;
                CanTradeNum = -tmpNum;
                transform.Find("TradeNum").GetComponent<Text>().text = AllText.Text_UIA[283][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("~", FormulaData.NumShow(-Mainload.TradeData_Click[1])).Replace("^", tmpNum.ToString());
            }
            else if (tmpNum >= -Mainload.TradeData_Click[1])
            {
                transform.Find("TradeNum").GetComponent<Text>().text = AllText.Text_UIA[283][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("~", FormulaData.NumShow(-Mainload.TradeData_Click[1])).Replace("^", tmpNum.ToString());
            }
            else
            {
                Enough_have = 1;
                CanTradeNum = -tmpNum;
                transform.Find("TradeNum").GetComponent<Text>().text = AllText.Text_UIA[283][Mainload.SetData[4]].Replace("$", AllText.Text_AllProp[Mainload.TradeData_Click[0]][Mainload.SetData[4]]).Replace("~", FormulaData.NumShow(-Mainload.TradeData_Click[1])).Replace("^", tmpNum.ToString());
            }
            if (CanTradeNum != 0)
            {
                // The count is negated so the button shows a positive number.
                transform.Find("SellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[284][Mainload.SetData[4]].Replace("@", (-CanTradeNum).ToString());
            }
            else
            {
                transform.Find("SellBT").Find("Text").GetComponent<Text>().text ="<color=#A82727ff>"+ AllText.Text_UIA[285][Mainload.SetData[4]] + "</color>";
            }
            transform.Find("BuyBT").gameObject.SetActive(false);
            transform.Find("SellBT").gameObject.SetActive(true);
        }
        //物品单价显示
        transform.Find("Prices").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Mathf.RoundToInt(float.Parse(Mainload.AllPropdata[Mainload.TradeData_Click[0]][0])*(Mainload.TradeData_Click[3]/100f)));
        //物品提示显示
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[286][Mainload.SetData[4]].Replace("@", Mainload.TradeData_Click[3].ToString());
        // TipE explains which limit applied; a zero count under a given reason switches to that
        // reason's "none" message.
        if (Enough_have == 0)
        {
            transform.Find("TipE").GetComponent<Text>().text = " ";
        }
        else if (Enough_have == 1)
        {
            if (CanTradeNum != 0)
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[287][Mainload.SetData[4]].Replace("@", (-CanTradeNum).ToString());
            }
            else
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[288][Mainload.SetData[4]];
            }
        }
        else if (Enough_have == 2)
        {
            if (CanTradeNum != 0)
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[289][Mainload.SetData[4]].Replace("@", CanTradeNum.ToString());
            }
            else
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[290][Mainload.SetData[4]];
            }
        }
        else if (Enough_have == 3)
        {
            if (CanTradeNum != 0)
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[291][Mainload.SetData[4]].Replace("@", CanTradeNum.ToString());
            }
            else
            {
                transform.Find("TipE").GetComponent<Text>().text = AllText.Text_UIA[292][Mainload.SetData[4]];
            }
        }
    }

    void MemberShow()
    {
        // Both flags start true and are cleared only by the checks below.
        isEnough_Tili = true;
        isCanTrade = true;
        // As in OnEnableShow, the deferred Destroy keeps childCount fixed during the loop.
        for (int i = 0; i < transform.Find("MemberShow").childCount; i++)
        {
            Destroy(transform.Find("MemberShow").GetChild(i).gameObject);
        }
        if(MemberID!="null")
        {
            if(MemberClass==0)
            {
                // The slot is named after MemberIndex and given ShowId 15 for this class; the
                // other classes use 7 and 69.
                GameObject tmpGameOb = Instantiate(PerMemberA);
                tmpGameOb.name = MemberIndex.ToString();
                tmpGameOb.transform.GetComponent<PerMemberBT>().ShowId = 15;
                tmpGameOb.transform.SetParent(transform.Find("MemberShow"));
                tmpGameOb.transform.localScale = new Vector3(1, 1, 1);
                tmpGameOb.transform.localPosition = new Vector3(0, 0, 0);
                // Entry field 30 below Mainload.TiliCost[TiliCostIndex] clears isEnough_Tili, and
                // field 15 other than "0" clears isCanTrade; classes 1 and 2 use fields 20/11 and
                // 19/10.
                if(int.Parse(Mainload.Member_now[MemberIndex][30])< Mainload.TiliCost[Mainload.TiliCostIndex])
                {
                    isEnough_Tili = false;
                }
                if(Mainload.Member_now[MemberIndex][15] != "0")
                {
                    isCanTrade = false;
                }
            }
            else if (MemberClass == 1)
            {
                GameObject tmpGameOb = Instantiate(PerMemberA);
                tmpGameOb.name = MemberIndex.ToString();
                tmpGameOb.transform.GetComponent<PerMemberBT>().ShowId = 7;
                tmpGameOb.transform.SetParent(transform.Find("MemberShow"));
                tmpGameOb.transform.localScale = new Vector3(1, 1, 1);
                tmpGameOb.transform.localPosition = new Vector3(0, 0, 0);
                if(int.Parse(Mainload.Member_qu[MemberIndex][20])< Mainload.TiliCost[Mainload.TiliCostIndex])
                {
                    isEnough_Tili = false;
                }if (Mainload.Member_qu[MemberIndex][11] != "0")
                {
                    isCanTrade = false;
                }
            }
            else if (MemberClass == 2)
            {
                GameObject tmpGameOb = Instantiate(PerMemberA);
                tmpGameOb.name = MemberIndex.ToString();
                tmpGameOb.transform.GetComponent<PerMemberBT>().ShowId = 69;
                tmpGameOb.transform.SetParent(transform.Find("MemberShow"));
                tmpGameOb.transform.localScale = new Vector3(1, 1, 1);
                tmpGameOb.transform.localPosition = new Vector3(0, 0, 0);
                if (int.Parse(Mainload.MenKe_Now[MemberIndex][19]) < Mainload.TiliCost[Mainload.TiliCostIndex])
                {
                    isEnough_Tili = false;
                }if (Mainload.MenKe_Now[MemberIndex][10] != "0")
                {
                    isCanTrade = false;
                }
            }
            // isCanTrade takes priority, so an entry failing both checks shows only the
            // Text_UIA[293] message.
            if (!isCanTrade)
            {
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[293][Mainload.SetData[4]];
                transform.Find("TipD").gameObject.SetActive(true);
            }
            else if (!isEnough_Tili)
            {
                transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[294][Mainload.SetData[4]];
                transform.Find("TipD").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("TipD").gameObject.SetActive(false);
            }
            // The change button's label differs between an attached entry and none.
            transform.Find("ChangeMBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("TipD").gameObject.SetActive(false);
            transform.Find("ChangeMBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[209][Mainload.SetData[4]];
        }
    }
    //换人的按键操作
    void ChangeBT()
    {
        // The ID is set before activation so it is in place when PanelC becomes active.
        transform.parent.Find("PanelC").GetComponent<TradePanelC>().MemberID_now =MemberID;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }
    //交易的按键操作
    void TradeBT()
    {
        // Checks run in order: an attached entry, then both member flags, then a non-zero count. A
        // failure posts a tip as a {"1", text} row in Mainload.Tip_Show instead of trading.
        if (MemberID != "null")
        {
            if (isEnough_Tili && isCanTrade)
            {
                if (CanTradeNum != 0)
                {
                    // PanelB receives class, index and count before it is activated, then this
                    // panel hides itself.
                    transform.parent.Find("PanelB").GetComponent<TradePanelB>().MemberClass_Trade = MemberClass;
                    transform.parent.Find("PanelB").GetComponent<TradePanelB>().MemberIndex_Trade = MemberIndex;
                    transform.parent.Find("PanelB").GetComponent<TradePanelB>().CanTradeNum = CanTradeNum;
                    transform.parent.Find("PanelB").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    if(Enough_have == 1)
                    {
                        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });
                    }
                    else if (Enough_have == 2)
                    {
                        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]] });
                    }
                    else if (Enough_have == 3)
                    {
                        Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[21][Mainload.SetData[4]] });
                    }
                }

            }
            else
            {
                // When a flag fails, isCanTrade decides the message, matching the priority used in
                // MemberShow.
                if(isCanTrade)
                {
                    Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[163][Mainload.SetData[4]] });
                }
                else
                {
                    Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[227][Mainload.SetData[4]] });
                }
            }
        }
        else
        {
            Mainload.Tip_Show.Add(new System.Collections.Generic.List<string> { "1", AllText.Text_TipShow[44][Mainload.SetData[4]] });
        }
        // PanelC is closed whatever the outcome.
        transform.parent.Find("PanelC").gameObject.SetActive(false);
    }
    //关闭的按键操作
    void CloseBT()
    {
        // Clears the same open flag that TradePanel clears on its close key, and closes PanelC.
        Mainload.isTradePanelOpen = false;
        transform.parent.Find("PanelC").gameObject.SetActive(false);
    }

    //更换交易的任务的显示
    public void ChangeMember(int Member_Class,int Member_Index)
    {
        // Member_Index must be inside the chosen list. The entry's first field becomes MemberID so
        // that OnEnableData can later confirm it, and a class outside 0 to 2 keeps the old ID.
        // Only the member slot is redrawn, not the trade counts.
        MemberClass = Member_Class;
        MemberIndex = Member_Index;
        if(Member_Class==0)
        {
            MemberID = Mainload.Member_now[Member_Index][0];
        }
        else if(Member_Class==1)
        {
            MemberID = Mainload.Member_qu[Member_Index][0];
        }
        else if(Member_Class == 2)
        {
            MemberID = Mainload.MenKe_Now[Member_Index][0];
        }
        MemberShow();
    }
}
