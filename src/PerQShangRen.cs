/*
 * Runs a wandering trader character that carries a trade offer. Each fixed step it updates the
 * idle/walk state and facing, moves while walking, applies trade results posted in
 * Mainload.TradeData_now, shows the offer tip, may complete the offer automatically, and applies
 * the city visibility setting. The offer is the int list TradeData. Entry 0 is -1 when no offer is
 * open. The sign of entry 1 picks the tip icon, and entry 2 identifies the offer in posted
 * results. A click without dragging copies the offer into Mainload and raises the trade-panel
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerQShangRen : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,IPointerUpHandler,IPointerDownHandler,IDragHandler
{

    public int DirctionX;
    public int DirctionY;
    public int SpeedID;//动态改变 SpeedID=0慢速，1快速，2慢速，3快速
    /// <summary>
    /// Sets the end point of the first idle/walk state; each later state change replaces it with a
    /// random length.
    /// </summary>
    [SerializeField]private int StateCD_All= 240;

    /// <summary>
    /// Fixed steps between attempts to replace a closed offer; each attempt succeeds half the time.
    /// </summary>
    [SerializeField]private int UpdateTradeCD_Max= 300;//交易刷新帧值

    private int StateID;//动态改变 0呆机,1散步
    private int StateID_Last;//动态改变

    private int ZB_ID;

    int DirctionX_Last;//动态改变 方向向量x每帧变化时保存的值
    int DirctionY_Last;//动态改变 方向向量Y每帧变化时保存的值

    private int StateCD_now;//动态改变 状态叠加值

    private int CityID;

    /// <summary>
    /// Fixed steps between automatic completion rolls while the offer tip is visible.
    /// </summary>
    [SerializeField]private int MenkeAutoWorkCD= 240;//门客自动挂机计数
    private int MenkeWorkCD;//门客挂机计数
    private int UpdateTradeCD;//交易刷新计数

    private int DirctionCD_now;
    private int DirctionCD_All;
    private Animator MAnimator;//动态绑定动画机
    float speedRand;//动态改变移动速度随机值
    float SpeedMove;//动态改变移动速度 
    [SerializeField]private float SpeedXInit=1f;//X轴速度初始倍数 
    [SerializeField]private float SpeedYInit=0.5f;//Y轴速度初始倍数 

    private List<int> TradeData;//动态改变交易数据表{}
    private Transform _Transform;
    private GameObject _TradeTip;

    private int dragNum;
    private string FamilyLv_Last;
    /// <summary>
    /// Starts at -1 so the first UpdateSaw always applies the current setting.
    /// </summary>
    private int SawStateLast;

    private int Move_CD;
    private void Awake()
    {
        _Transform = transform;
        // Cached once so every fixed step can test its activeSelf without a lookup.
        _TradeTip = transform.Find("UI").Find("TradeTip").gameObject;
    }
    // Use this for initialization
    void Start () {
        initSize();
        initData();
        initShow();
    }
    /// <summary>
    /// UpdateData runs before UpdateShow, so an offer reopened by UpdateData gets its tip shown in
    /// the same step.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateStateZB();//刷新人物状态
        MoveAI();//移动AI
        UpdateData();//刷新交易
        UpdateShow();
        MenkeAutoWork();//门客自动挂机
        UpdateSaw();
    }
  

    void initData()
    {
        StateCD_now = TrueRandom.GetRanom(StateCD_All);//持续状态帧计数
        StateID = TrueRandom.GetRanom(3);//随机出来人物的初始状态          0将军，1散步，2下班
        // Any roll above 1 becomes 0, leaving only idle and walking.
        if (StateID > 1)
        {
            StateID = 0;
        }
        StateID_Last = StateID;//上一个状态的值
        Move_CD = TrueRandom.GetRanom(3);
        SawStateLast = -1;
        // Turns a roll of 0 or 1 into +1 or -1.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        // Zero never equals a ±1 direction, so the first step always sends ZB and sets the mirror
        // scale.
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        // Kept so UpdateData can notice a change of FamilyData[2] and refresh the offer.
        FamilyLv_Last = Mainload.FamilyData[2];
        // SceneID is pipe-separated; its second field selects this city's row in CityData_now,
        // which supplies the auto-completion threshold.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

        MAnimator = transform.GetComponent<Animator>();//get动画机绑定
        speedRand = ((float)TrueRandom.GetRanom(20) + 90) / 100;

        // A random start for the auto-completion counter keeps traders from rolling on the same
        // step.
        MenkeWorkCD = TrueRandom.GetRanom(MenkeAutoWorkCD);
        TradeData = FormulaData.CreatTradeShangRen();
        MAnimator.SetInteger("Move", StateID);
        if (SpeedID == 0)
        {
            SpeedMove = 0.005f;

        }
        else if (SpeedID == 1)
        {
            SpeedMove = 0.007f;
        }
        else if (SpeedID == 2)
        {
            SpeedMove = 0.003f;
        }
        else if (SpeedID == 3)
        {
            SpeedMove = 0.01f;
        }

    }

    void initSize() {
        // A SetData[4] of 0 gives a 60-wide tip and any other value gives 80; the height stays 50.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("UI").Find("TradeTip").GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 50f);
        }
        else {
            transform.Find("UI").Find("TradeTip").GetComponent<RectTransform>().sizeDelta = new Vector2(80f,50f);
        }
    }
    void initShow()
    {
        transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        transform.Find("PointCollider").gameObject.SetActive(false);
        transform.Find("PointCollider").gameObject.SetActive(true);
    }

    void UpdateSaw() {
        // Acts only when CitySawSetData[4] changes. A value of 0 hides the body and UI; any other
        // value shows them and clears both auto-work tips left from an earlier completion.
        if (SawStateLast != Mainload.CitySawSetData[4])
        {
            SawStateLast = Mainload.CitySawSetData[4];
            if (SawStateLast == 0)
            {
                _Transform.Find("body").gameObject.SetActive(false);
                _Transform.Find("UI").gameObject.SetActive(false);
            }
            else {
                _Transform.Find("body").gameObject.SetActive(true);
                _Transform.Find("UI").gameObject.SetActive(true);
                _Transform.Find("UI").Find("AutoWorkGetCoinsTip").gameObject.SetActive(false);
                _Transform.Find("UI").Find("AutoWorkTip").gameObject.SetActive(false);
            }
        }
    }
    void MenkeAutoWork()
    {
        // Counts only while the offer tip is visible, play is running (PlayTimeRun[0] is 1) and no
        // panel is open; hiding the tip below stops further rolls until a new offer appears.
        if (_TradeTip.activeSelf && Mainload.PlayTimeRun[0] == 1 && !Mainload.isShowPanel)
        {
            if (MenkeWorkCD < MenkeAutoWorkCD)
            {
                MenkeWorkCD++;
            }
            else
            {
                MenkeWorkCD = 0;
                // The second field of the city entry is a threshold out of 200: with a threshold
                // of 50, a roll of 30 completes the offer and a roll of 120 does not.
                if (TrueRandom.GetRanom(200) < float.Parse(Mainload.CityData_now[CityID][0][16].Split('|')[1]))
                {
                    // Coins are paid only for offers with a negative amount; the payout scales
                    // with PlayTimeRun[1], for example 12 * 2 = 24.
                    if (TradeData[1] < 0)
                    {
                        int _value = FormulaData.GetCoinsAutoTradeQMem() * Mainload.PlayTimeRun[1];
                        FormulaData.Update_GetMoneyMonth(1, _value);
                        FormulaData.ChangeCoins(_value);
                        _Transform.Find("UI").Find("AutoWorkGetCoinsTip").gameObject.SetActive(true);
                    }
                    // Closing the offer lets UpdateData start counting toward a replacement.
                    TradeData[0] = -1;
                    _Transform.Find("UI").Find("AutoWorkTip").gameObject.SetActive(true);
                    _Transform.Find("UI").Find("TradeTip").gameObject.SetActive(false);
                }

            }
        }
    }
    void UpdateStateZB() { //刷新人物状态
        if (DirctionY == -1)
        {
            ZB_ID = 0;
        }
        else {
            ZB_ID = 1;
        }
        if (DirctionY_Last != DirctionY) {
            DirctionY_Last = DirctionY;
            MAnimator.SetInteger("ZB", ZB_ID);
        }


        if (!Mainload.isShowPanel)
        {//当面板不开和处在播放时
            if (Mainload.PlayTimeRun[0] == 0)
            {//当暂停时
                if (StateID != 0)
                {
                    StateID = 0;
                    MAnimator.SetInteger("Move", StateID);
                }
            }
            else {
                // A mismatch arises only after a pause or an open panel forced idle; the earlier
                // choice is restored here.
                if (StateID_Last != StateID)//当出现状态时也播放原先选择状态
                {
                    StateID = StateID_Last;
                    MAnimator.SetInteger("Move", StateID);
                }
                else if (StateCD_now < StateCD_All)
                {//当持续时长小于基础持续时长时持续 状态
                    StateCD_now++;
                }
                else
                {//否则随机人物状态
                    StateCD_now = 0;
                    StateID = TrueRandom.GetRanom(3);
                    if (StateID > 1)
                    {
                        StateID = 0;
                    }
                    StateID_Last = StateID;
                    // A roll of 2 gives 120 steps of idle or (2+5)*60 = 420 steps of walking.
                    StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;//基础持续时长
                    MAnimator.SetInteger("Move", StateID);
                }
            }
        }
        else//当面板开时取消下班状态，改为呆机状态
        {
            if (StateID != 0)
            {
                StateID = 0;
                MAnimator.SetInteger("Move", StateID);
            }
        }
       

    }
    void UpdateShow()
    {
        // Shows the tip once when an open offer has no visible tip, choosing icon 0 for a positive
        // amount and icon 1 otherwise.
        if (TradeData[0] >= 0 && !_TradeTip.activeSelf)
        {
            _TradeTip.SetActive(true);
            if (TradeData[1] > 0)
            {
                _Transform.Find("UI").Find("TradeTip").Find("0").gameObject.SetActive(true);
                _Transform.Find("UI").Find("TradeTip").Find("1").gameObject.SetActive(false);
            }
            else
            {
                _Transform.Find("UI").Find("TradeTip").Find("0").gameObject.SetActive(false);
                _Transform.Find("UI").Find("TradeTip").Find("1").gameObject.SetActive(true);
            }
        }
    }
    void MoveAI() {//移动AI


        if (StateID == 1)
        {
            // The character moves only every third call, so the step below is multiplied by 3.
            if (Move_CD < 2)
            {
                Move_CD++;
            }
            else
            {
                Move_CD = 0;
                _Transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3, SpeedMove * speedRand * SpeedYInit * DirctionY * 3, 0), Space.World);
            }
        }

        if (DirctionX_Last != DirctionX)
        {//一帧方向变化时修改方向
            DirctionX_Last = DirctionX;
            _Transform.localScale = new Vector3(DirctionX, 1, 1);
            // The parent's -1 and the UI's -1 multiply to +1, so the UI keeps its normal
            // orientation while the body is mirrored.
            _Transform.Find("UI").localScale = new Vector3(DirctionX, 1, 1);
        }

    }
    void UpdateData()
    {
        // TradeData_now has the form "id|amount"; a result whose id matches entry 2 is applied
        // here and then set to "null" so it counts only once.
        if (Mainload.TradeData_now.Split('|')[0] == TradeData[2].ToString()) {
            // An equal amount closes the offer; any other amount is subtracted, for example 10
            // open and 4 traded leaves 6.
            if (int.Parse(Mainload.TradeData_now.Split('|')[1]) == TradeData[1])
            {
                UpdateTradeCD = 0;
                TradeData[0] = -1;
                _Transform.Find("UI").Find("TradeTip").gameObject.SetActive(false);
            }
            else {
                TradeData[1] = TradeData[1] - int.Parse(Mainload.TradeData_now.Split('|')[1]);
            }
            Mainload.TradeData_now = "null";
        }
        // A closed offer or a changed FamilyData[2] starts the refresh countdown.
        if (TradeData[0] == -1 || FamilyLv_Last!=Mainload.FamilyData[2])
        {
            if (UpdateTradeCD < UpdateTradeCD_Max)
            {
                UpdateTradeCD++;
            }
            else {
                UpdateTradeCD = 0;
                // After a failed half-chance roll the counter starts again from 0, so the next
                // attempt waits another full UpdateTradeCD_Max steps; FamilyLv_Last is updated
                // only on success, so a family change keeps retrying.
                if (TrueRandom.GetRanom(100) < 50)
                {
                    FamilyLv_Last = Mainload.FamilyData[2];
                    TradeData = FormulaData.CreatTradeShangRen();
                    // The icons are set here in case the tip is already visible; if the tip is
                    // hidden, UpdateShow shows it.
                    if (TradeData[1] > 0)
                    {
                        _Transform.Find("UI").Find("TradeTip").Find("0").gameObject.SetActive(true);
                        _Transform.Find("UI").Find("TradeTip").Find("1").gameObject.SetActive(false);
                    }
                    else {
                        _Transform.Find("UI").Find("TradeTip").Find("0").gameObject.SetActive(false);
                        _Transform.Find("UI").Find("TradeTip").Find("1").gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    public void OnPointerEnter(PointerEventData eventData)//鼠标移入开UI显示
    {
        dragNum = 0;
        // The hover string carries entries 0 and 1 of the offer.
        Mainload.MemberData_Enter = "-200" + "|" + TradeData[0] + "|" + TradeData[1] + "|" + "null";
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        Mainload.isCanMoveCamera = true;
    }

    public void OnPointerExit(PointerEventData eventData)//鼠标离开关
    {
        Mainload.MemberData_Enter = "null";
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        Mainload.isCanMoveCamera = false;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        dragNum = 0;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // A release counts as a click only when an offer is open and fewer than 2 drag events came
        // after pointer down.
        if (TradeData[0] >= 0) {
            if (dragNum < 2)
            {
                // A new list of the first four entries is handed over, so later changes to
                // TradeData here do not reach Mainload.TradeData_Click.
                List<int> _a = new List<int>();
                _a.Add(TradeData[0]);
                _a.Add(TradeData[1]);
                _a.Add(TradeData[2]);
                _a.Add(TradeData[3]);
                Mainload.TradeData_Click = _a;
                Mainload.isTradePanelOpen = true;
            }
        }
  
    }
    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }
}
