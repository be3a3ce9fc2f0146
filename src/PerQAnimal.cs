/*
 * Drives a wandering sprite from FixedUpdate. UpdateStateZB first sets the animator state and
 * facing, then MoveAI moves the transform and mirrors it. State 1 moves and state 0 stands, and a
 * random timer switches between them. An open panel (Mainload.isShowPanel) or stopped play time
 * (PlayTimeRun[0] == 0) forces state 0 until the remembered state can be restored. initData
 * randomizes direction, speed factor and timer phase once, and it must run before the first
 * FixedUpdate because both steps use the Animator it fetches.
 */
using UnityEngine;

public class PerQAnimal : MonoBehaviour
{
    //人物动画类型
    //0走 1站 2跳
    private int StateID;
    private int StateID_Last;
    //转身类型
    private int ZB_ID;
    //状态持续时间
    private int StateCD_now;
    /// <summary>
    /// Length of the first state in FixedUpdate ticks. Each state change replaces it.
    /// </summary>
    private int StateCD_All = 240;

    //行走方向
    public int DirctionX;
    public int DirctionY;
    public int SpeedID;

    private int DirctionX_Last;
    private int DirctionY_Last;
    //转身间隔时间
    private int DirctionCD_now;
    private int DirctionCD_All;

    private Animator MAnimator;
    private float speedRand;
    private float SpeedMove;
    //移动速度要除以2捏

    //移动初始化速度
    private float SpeedXInit = 1;
    private float SpeedYInit = 0.5f;
    //移动间隔
    private int MoveCD = 0;
    private UnityEngine.Transform _Transform;

    void Start()
    {
        initData();
        initShow();
    }

    void FixedUpdate()
    {
        UpdateStateZB();//检测方向 变化转身
        MoveAI();
    }

    void initData()
    {
        _Transform = transform;
        // Starting at a random point in the first period keeps sprites from switching state on the
        // same tick.
        StateCD_now = TrueRandom.GetRanom(StateCD_All);
        StateID = TrueRandom.GetRanom(3);
        // Results above 1 are folded into 0, so only states 0 and 1 are ever used.
        if (StateID > 1) { StateID = 0; }
        StateID_Last = StateID;
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        MoveCD = TrueRandom.GetRanom(3);
        // Maps a random 0 or 1 to 1 or -1. This overwrites any direction set before Start.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;

        MAnimator = _Transform.GetComponent<Animator>();

        // Per-sprite speed factor. For example, a roll of 5 gives (5+90)/100 = 0.95.
        speedRand = ((TrueRandom.GetRanom(20) + 90f) / 100);

        MAnimator.SetInteger("Move", StateID);


        // SpeedID is read only here. Values other than 0 to 4 leave SpeedMove at 0, so the sprite
        // enters state 1 without moving.
        if(SpeedID == 0)
        {
            SpeedMove = 0.005f;
        }
        else if(SpeedID == 1)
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
        else if (SpeedID == 4)
        {
            SpeedMove = 0.02f;
        }
        
    }
    void initShow()
    {
        // Turning the child off and back on makes Unity run OnDisable and OnEnable on its
        // components.
        _Transform.Find("PointCollider").gameObject.SetActive(false);
        _Transform.Find("PointCollider").gameObject.SetActive(true);
    }

    void UpdateStateZB()
    {
        //0面对 1背对
        if (DirctionY == -1)
        {
            ZB_ID = 0;
        }
        else
        {
            ZB_ID = 1;
        }
        // DirctionY_Last starts at 0, so the first tick always sends ZB. After that, ZB is sent
        // only when DirctionY flips.
        if (DirctionY_Last != DirctionY)
        {
            DirctionY_Last = DirctionY;
            MAnimator.SetInteger("ZB", ZB_ID);
        }

        if (Mainload.isShowPanel == false)
        {
            if (Mainload.PlayTimeRun[0] == 0)
            {
                //时间停止 强制站立
                if (StateID != 0)
                {
                    StateID = 0;
                    MAnimator.SetInteger("Move", StateID);
                }
            }
            else
            {
                // While standing is forced, StateID_Last keeps the earlier state. The first
                // running tick restores it without advancing the timer.
                if (StateID_Last != StateID)
                {
                    //停止界面移动恢复动作
                    StateID = StateID_Last;
                    MAnimator.SetInteger("Move", StateID);
                }
                else
                {
                    //状态产生变化
                    if (StateCD_now < StateCD_All)
                    {
                        StateCD_now++;
                    }
                    else
                    {
                        StateCD_now = 0;
                        //生成随机状态
                        StateID = TrueRandom.GetRanom(3);
                        if (StateID > 1) { StateID = 0; }
                        StateID_Last = StateID;
                        // Ticks until the next change. A roll of 2 gives 120 in state 0 and
                        // (2+5)*60 = 420 in state 1.
                        StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;
                        MAnimator.SetInteger("Move", StateID);
                    }
                }
            }
        }
        else
        {
            //显示界面了 强制站立
            if (StateID != 0)
            {
                StateID = 0;
                MAnimator.SetInteger("Move", StateID);
            }
        }
    }
    /// <summary>
    /// AI: 移动和转身控制
    /// </summary>
    void MoveAI()
    {
        //移动状态
        if (StateID == 1)
        {
            //是否可以移动
            if (MoveCD < 2)
            {
                // In state 1 the counter goes 0, 1, 2, and on the third tick the sprite translates
                // and the counter resets. Movement therefore happens every third tick.
                MoveCD += 1;
            }
            else
            {
                MoveCD = 0;
                // The vertical step is half the horizontal one. SpeedID 0, speedRand 1 and
                // directions (1,-1) give (0.015, -0.0075) in local space.
                _Transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3, SpeedMove * speedRand * SpeedYInit * DirctionY * 3, 0), Space.Self);
            }
        }


        //方向控制
        //判断朝向问题
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            // Setting x scale to DirctionX mirrors the sprite, and y and z are reset to 1. Because
            // DirctionX_Last starts at 0, this runs on the first tick.
            _Transform.localScale = new Vector3(DirctionX, 1f, 1f);
        }
    }
}
