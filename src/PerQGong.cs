/*
 * Uses the same wander logic as PerQAnimal and adds pointer handling. Hovering tints the body
 * sprite grey, writes a fixed entry to Mainload.MemberData_Enter and sets
 * Mainload.isCanMoveCamera, and leaving undoes all three. FixedUpdate runs UpdateStateZB and then
 * MoveAI: state 1 moves every third tick, state 0 stands, and an open panel or stopped play time
 * forces standing until the stored state comes back. initData randomizes direction, speed factor
 * and timer phase once, and it must run before the first FixedUpdate.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class PerQGong : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler
{
    //人物动画类型
    //0走 1站 2跳
    private int StateID;
    private int StateID_Last;
    //转身类型
    private int ZB_ID;
    //状态持续时间
    private int StateCD_now;
    private int StateCD_All=240;
    //行走方向
    public int DirctionX;
    public int DirctionY;
    public int SpeedID; 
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

    /// <summary>
    /// Reset when the pointer enters and incremented for each drag event.
    /// </summary>
    private int dragNum;
    private int move_CD;

    //方向控制
    private int DirctionX_Last;
    private int DirctionY_Last;

    private Transform _Transform;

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
        // A random start within the first 240-tick period staggers state changes across sprites.
        StateCD_now = TrueRandom.GetRanom(StateCD_All);
        StateID = TrueRandom.GetRanom(3);
        if(StateID > 1) { StateID = 0; }
        StateID_Last = StateID;
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        move_CD = TrueRandom.GetRanom(3);
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        // 1 - r*2 turns a 0 or 1 into 1 or -1, overwriting any value set before Start.
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;

        MAnimator = _Transform.GetComponent<Animator>();

        // Speed jitter. For example, a roll of 12 gives (12+90)/100 = 1.02.
        speedRand = ((TrueRandom.GetRanom(20) + 90f) / 100);

        MAnimator.SetInteger("Move", StateID);


        // Only SpeedID 0 to 3 are mapped here. Any other value, including 4, leaves SpeedMove at
        // 0, and the sprite never translates.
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
    }
    void initShow()
    {
        // Puts the child UI canvas on the sorting layer named "2".
        _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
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
        // DirctionY_Last starts at 0, so the first tick always sends ZB. ZB is 0 when DirctionY is
        // -1 and 1 otherwise.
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
                // StateID_Last is left untouched while standing is forced, so this branch restores
                // the earlier state on the first running tick.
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
                        // Ticks until the next change. A roll of 3 gives 180 when standing and
                        // (3+5)*60 = 480 when moving.
                        StateCD_All = (TrueRandom.GetRanom(5) + 5*StateID) * 60;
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
            if (move_CD < 2)
            {
                move_CD += 1;
            }
            else
            {
                move_CD = 0;
                // With SpeedID 1, speedRand 1 and directions (-1,1), one step is (-0.021, 0.0105).
                _Transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3, SpeedMove * speedRand * SpeedYInit * DirctionY * 3, 0), Space.Self);
            }
        }

        //方向控制
        //判断朝向问题
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            // Setting x scale to DirctionX mirrors the sprite, and y and z are forced to 1.
            _Transform.localScale = new Vector3(DirctionX, 1f, 1f);
        }
    }


    //鼠标进入
    public void OnPointerEnter(PointerEventData eventData)
    {
        dragNum = 0;
        // Hover writes a constant entry instead of data taken from this object. OnPointerExit sets
        // it back to the string "null".
        Mainload.MemberData_Enter = "-600|0|0|null";
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        // Camera movement is allowed only while the pointer is over this object.
        Mainload.isCanMoveCamera = true;
    }
    //鼠标退出
    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.MemberData_Enter = "null";
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        Mainload.isCanMoveCamera = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Called for each drag event that starts on this object.
        dragNum++;
    }
}
