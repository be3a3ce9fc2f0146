/*
 * Drives one wandering scene character. Each fixed step, UpdateStateZB chooses between idle (0)
 * and walking (1) and sends that state and the facing to the Animator, then MoveAI moves the
 * transform only while walking. The shared Mainload flags force idle whenever play is paused or a
 * panel is open, and StateID_Last restores the chosen state afterwards. Pointer handlers tint the
 * body sprite and publish hover data into Mainload. Start must run initData before the first
 * FixedUpdate, because both steps use the Animator and speed values it sets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerQPu : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler,IDragHandler{
    public int DirctionX;
    public int DirctionY;
    public int SpeedID;//动态改变 SpeedID=0慢速，1快速，2慢速，3快速
    /// <summary>
    /// Sets the end point of the first state only; every later state change overwrites it with a
    /// fresh random length.
    /// </summary>
    [SerializeField]private int StateCD_All= 240;

    private int StateID;//动态改变 0将军(狗),1散步(狗)
    private int StateID_Last;//动态改变

    private int ZB_ID;

    private int StateCD_now;//动态改变 状态叠加值

    private int DirctionCD_now;
    private int DirctionCD_All;

    private Animator MAnimator;//动态绑定动画机
    float speedRand;//动态改变移动速度随机值
    float SpeedMove;//动态改变移动速度 
    [SerializeField]private float SpeedXInit=1f;//X轴速度初始倍数
    [SerializeField]private float SpeedYInit=0.5f;//Y轴速度初始倍数


    private int dragNum;

    private int move_CD;//移动指令计数 

    int DirctionX_Last;//动态改变 方向向量x每帧变化时保存的值
    int DirctionY_Last;//动态改变 方向向量Y每帧变化时保存的值

    Transform _transform;

 // Use this for initialization
	void Start () {
        initData();
        initShow();
    }
    private void FixedUpdate()
    {
        UpdateStateZB();
        MoveAI();
 
    }
    void initData()
    {
        _transform = this.transform;
        // A random starting point means characters spawned together switch state at different
        // steps.
        StateCD_now = TrueRandom.GetRanom(StateCD_All);//持续状态帧计数
        StateID = TrueRandom.GetRanom(3);//随机出来人物的初始状态          0将军，1散步，2下班
        // Any roll above 1 becomes 0, so only the idle and walking states can occur.
        if (StateID > 1)
        {
            StateID = 0;
        }
        StateID_Last = StateID;//上一个状态的值
        // Zero never equals a direction of +1 or -1, so the first FixedUpdate always sends ZB to
        // the Animator and sets the mirror scale.
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        // Random phase for the move-every-third-step counter.
        move_CD = TrueRandom.GetRanom(3);
        // Turns a roll of 0 or 1 into +1 or -1: 1 - 0 = 1 and 1 - 2 = -1.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        MAnimator = transform.GetComponent<Animator>();//get动画机绑定
        // Per-character speed jitter: a roll of 0 gives 0.9 and a roll of 19 gives 1.09.
        speedRand = ((float)TrueRandom.GetRanom(20) + 90) / 100;
        MAnimator.SetInteger("Move", StateID);
        // Any SpeedID outside 0–3 leaves SpeedMove at 0, so the walk animation plays without
        // moving.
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

    void initShow()
    {
        transform.Find("UI").GetComponent<Canvas>().sortingLayerName ="2";
        transform.Find("PointCollider").gameObject.SetActive(false);
        transform.Find("PointCollider").gameObject.SetActive(true);
    }

    void UpdateStateZB()
    { //动画方向
        // ZB is 0 when moving down (DirctionY -1) and 1 otherwise; it is sent only when DirctionY
        // changes.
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
            // Pausing forces idle but leaves StateID_Last alone, so the branch below restores the
            // earlier state on resume.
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
                // A mismatch arises only when a pause or an open panel has forced idle; restoring
                // uses up this step, and the countdown resumes on the next one.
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
                    // Walking lasts longer than idle: a roll of 2 gives (2+0)*60 = 120 steps of
                    // idle, or (2+5)*60 = 420 steps of walking.
                    StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;//基础持续时长
                    MAnimator.SetInteger("Move", StateID);
                }
            }
        }
        else//当面板开时取消下班状态，改为呆机状态
        {
            // StateCD_now does not advance here, so the countdown is frozen while a panel is open.
            if (StateID != 0)
            {
                StateID = 0;
                MAnimator.SetInteger("Move", StateID);
            }
        }
    }
    void MoveAI()
    {


        if (StateID == 1)
        {
            // Move_CD counts 0, 1, 2, and the move happens on the reset, so the character moves
            // every third call; the step is multiplied by 3 to make up for this.
            if (move_CD < 2)
            {
                move_CD++;
            }
            else
            {
                move_CD = 0;
                // With SpeedID 1 and speedRand 1, the step is 0.007*3 = 0.021 on X and half of
                // that, 0.0105, on Y.
                _transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3, SpeedMove * speedRand * SpeedYInit * DirctionY * 3, 0), Space.World);
            }
        }

        if (DirctionX_Last != DirctionX)
        {//一帧方向变化时修改方向
            DirctionX_Last = DirctionX;
            // A negative X scale mirrors the character and all its children so it faces left.
            transform.localScale = new Vector3(DirctionX, 1, 1);
        }

    }
    public void OnPointerEnter(PointerEventData eventData)//鼠标移入开UI显示
    {
        dragNum = 0;
        // Hover data is four pipe-separated fields; OnPointerExit sets it back to "null".
        Mainload.MemberData_Enter = "-500" + "|" + 0 + "|" + 0 + "|" + "null";
        // A half-brightness tint marks the hovered character, and exit restores white.
        transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        Mainload.isCanMoveCamera = true;
    }

    public void OnPointerExit(PointerEventData eventData)//鼠标离开关
    {
        Mainload.MemberData_Enter = "null";
        transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        Mainload.isCanMoveCamera = false;
    }
    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }
}
