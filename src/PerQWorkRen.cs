/*
 * Runs a wandering character that offers a job. On Start it rolls the job type: 1, or 8 when a
 * roll out of 100 is below 30. It then draws the job's values from ranges in Mainload.AllWorkdata
 * and packs them, with a random instance id, into the WorkData string. Each fixed step it updates
 * the idle/walk state and facing, periodically shows or hides the job tip, may complete the job
 * automatically for coins, and applies the city visibility setting. A click without dragging hands
 * WorkData to Mainload and raises the work-panel flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerQWorkRen : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,IPointerUpHandler,IPointerDownHandler,IDragHandler
{
    public int DirctionX;
    public int DirctionY;
    public int SpeedID;//动态改变 SpeedID=0慢速，1快速，2慢速，3快速


    private int WorkID;

    private string WorkData;
    /// <summary>
    /// Once true, updateWokeShow stops cycling the tip, so it stays hidden.
    /// </summary>
    private bool isfinish;
    /// <summary>
    /// Fixed steps of running play between visibility rolls for the job tip.
    /// </summary>
    [SerializeField]private int WorkOutCD_Max = 600;
    private int WorkOutCD;

    [SerializeField]private int MenkeAutoWorkCD = 120;//门客自动挂机计数
    private int MenkeWorkCD;//门客挂机计数

    /// <summary>
    /// Instance id, "WL" plus a random number, compared with Mainload.FinishworkShiliID.
    /// </summary>
    private string shiliID;

    [SerializeField]private int StateCD_All= 240;

    private int StateID;//动态改变 0呆机,1散步
    private int StateID_Last;//动态改变

    private int ZB_ID;

    int DirctionX_Last;//动态改变 方向向量x每帧变化时保存的值
    int DirctionY_Last;//动态改变 方向向量Y每帧变化时保存的值

    private int StateCD_now;//动态改变 状态叠加值

    private int DirctionCD_now;
    private int DirctionCD_All;
    private Animator MAnimator;//动态绑定动画机
    float speedRand;//动态改变移动速度随机值
    float SpeedMove;//动态改变移动速度 

    [SerializeField]private float SpeedXInit=1f;//X轴速度初始倍数 
    [SerializeField]private float SpeedYInit=0.5f;//Y轴速度初始倍数 

    private Transform _Transform;
    private GameObject _WorkTip;
    private int dragNum;

    private int CityID;
    private int SawStateLast;


    private int Move_CD;
    // Use this for initialization
    void Start () {
        initData();
        initShow();
    }
    private void FixedUpdate()
    {
        UpdateStateZB();//刷新人物状态
        MoveAI();//移动AI
        MenkeAutoWork();
        UpdateSaw();
    }
  

    void initData()
    {

        _Transform = transform;
        // Cached in initData rather than Awake; later steps rely on Unity calling Start before the
        // first FixedUpdate.
        _WorkTip = _Transform.Find("UI").Find("WorkTip").gameObject;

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
        // Zero never equals a ±1 direction, so the first step always sends ZB and sets the mirror
        // scale.
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        // The second field of SceneID selects this city's row in CityData_now.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        MAnimator = transform.GetComponent<Animator>();//get动画机绑定
        speedRand = ((float)TrueRandom.GetRanom(20) + 90) / 100;

        MAnimator.SetInteger("Move", StateID);
        WorkID = 1;
        if (TrueRandom.GetRanom(100) < 30) {
            WorkID = 8;
        }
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
        // Random starting counters keep workers from rolling or switching the tip on the same
        // step.
        MenkeWorkCD = TrueRandom.GetRanom(MenkeAutoWorkCD);
        WorkOutCD = TrueRandom.GetRanom(WorkOutCD_Max);

        shiliID = "WL" + TrueRandom.GetRanom(100000).ToString();
        // Each AllWorkdata entry read here is "min|max" text; the value is min plus a roll over
        // the width, so "10|20" gives 10 plus GetRanom(10).
        int value1 = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[WorkID][0].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[WorkID][0].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[WorkID][0].Split('|')[0]);
        int value2 = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[WorkID][2].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[WorkID][2].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[WorkID][2].Split('|')[0]);
        int value3 = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[WorkID][5].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[WorkID][5].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[WorkID][5].Split('|')[0]);
         
        // value1 sits in pipe field 1 and is read back by MenkeAutoWork as the base payout; table
        // entry 1 is inserted as is before "@".
        WorkData = WorkID + "|" + value1 + "|" + Mainload.AllWorkdata[WorkID][1] + "@" + value2 + "|" + value3 + "|" + shiliID;
        // Icon 0 marks job 1 and icon 1 marks job 8.
        if (WorkID == 1)
        {
            _Transform.Find("UI").Find("WorkTip").Find("0").gameObject.SetActive(true);
            _Transform.Find("UI").Find("WorkTip").Find("1").gameObject.SetActive(false);
        }
        else if(WorkID==8){
            _Transform.Find("UI").Find("WorkTip").Find("0").gameObject.SetActive(false);
            _Transform.Find("UI").Find("WorkTip").Find("1").gameObject.SetActive(true);
        }
    }
    void initShow()
    {
        _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        _Transform.Find("PointCollider").gameObject.SetActive(false);
        _Transform.Find("PointCollider").gameObject.SetActive(true);
    }

    void UpdateSaw()
    {
        // Acts only when CitySawSetData[5] changes. A value of 0 hides the body and UI; any other
        // value shows them and clears both auto-work tips.
        if (SawStateLast != Mainload.CitySawSetData[5])
        {
            SawStateLast = Mainload.CitySawSetData[5];
            if (SawStateLast == 0)
            {
                _Transform.Find("body").gameObject.SetActive(false);
                _Transform.Find("UI").gameObject.SetActive(false);
            }
            else
            {
                _Transform.Find("body").gameObject.SetActive(true);
                _Transform.Find("UI").gameObject.SetActive(true);
                _Transform.Find("UI").Find("AutoWorkGetCoinsTip").gameObject.SetActive(false);
                _Transform.Find("UI").Find("AutoWorkTip").gameObject.SetActive(false);
            }
        }
    }
    void MenkeAutoWork() {
        // Rolls only while the job tip is visible, play is running and no panel is open; hiding
        // the tip ends further rolls.
        if (_WorkTip.activeSelf && Mainload.PlayTimeRun[0] == 1 && !Mainload.isShowPanel)
        {
            if (MenkeWorkCD < MenkeAutoWorkCD)
            {
                MenkeWorkCD++;
            }
            else {
                MenkeWorkCD = 0;
                // The first field of city entry [16] is a threshold out of 200: with 50, a roll of
                // 30 completes the job and a roll of 120 does not.
                if (TrueRandom.GetRanom(200) < float.Parse(Mainload.CityData_now[CityID][0][16].Split('|')[0]))
                {
                    // The payout is value1 times PlayTimeRun[1], for example 15 * 2 = 30.
                    int _value = int.Parse(WorkData.Split('|')[1]) * Mainload.PlayTimeRun[1];
                    FormulaData.Update_GetMoneyMonth(1, _value);
                    FormulaData.ChangeCoins(_value);
                    // Marking the job finished keeps updateWokeShow from showing the tip again.
                    isfinish = true;
                    _Transform.Find("UI").Find("AutoWorkGetCoinsTip").gameObject.SetActive(true);
                    _Transform.Find("UI").Find("AutoWorkTip").gameObject.SetActive(true);
                    _WorkTip.SetActive(false);
                }
            }
        }
    }

    void UpdateStateZB() { //刷新人物状态
        if (DirctionY == -1)
        {
            ZB_ID = 0;
        }
        else
        {
            ZB_ID = 1;
        }
        if (DirctionY_Last != DirctionY)
        {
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
            else
            {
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
            // Tip cycling runs only in this no-panel branch, so it freezes while a panel is open.
            updateWokeShow();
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

    void updateWokeShow()
    {
        if (!isfinish && !Mainload.isShowPanel) {
            if (WorkOutCD < WorkOutCD_Max)
            {
                // The counter advances only while PlayTimeRun[0] is 1, so pausing holds it.
                if (Mainload.PlayTimeRun[0] == 1)
                {
                    WorkOutCD++;
                }
            }
            else
            {
                WorkOutCD = 0;
                // At the end of each period a roll under 20 out of 100 shows the tip and any other
                // roll hides it, so a visible tip can disappear again.
                if (TrueRandom.GetRanom(100) < 20)
                {
                    _Transform.Find("UI").Find("WorkTip").gameObject.SetActive(true);
                }
                else {
                    _Transform.Find("UI").Find("WorkTip").gameObject.SetActive(false);
                }

            }
            // A matching id posted in Mainload finishes this job and hides its tip for good.
            if (Mainload.FinishworkShiliID == shiliID) {
                isfinish = true;
                _Transform.Find("UI").Find("WorkTip").gameObject.SetActive(false);
            }
        }
      
    }

   



    void MoveAI()
    {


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
    public void OnPointerEnter(PointerEventData eventData)//鼠标移入开UI显示
    {
        // Hovering only tints the body and sets the camera flag; unlike the trader, it publishes
        // no hover data.
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        Mainload.isCanMoveCamera = true;
    }

    public void OnPointerExit(PointerEventData eventData)//鼠标离开关
    {
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        Mainload.isCanMoveCamera = false;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        dragNum = 0;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Fewer than 2 drag events since pointer down makes the release a click.
        if (dragNum < 2)
        {

            Mainload.Workdata_Click = WorkData;
            Mainload.isWorkPanelOpen = true;
        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }
}
