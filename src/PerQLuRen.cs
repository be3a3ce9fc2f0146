/*
 * Drives one wandering background figure. On start it rolls a facing, a speed jitter and an
 * idle-or-walk state. Each FixedUpdate, UpdateStateZB settles the animator state, MoveAI steps the
 * transform while walking, and UpdateSaw shows or hides the body and UI from a shared city
 * setting. Walking and idling alternate on a tick counter that advances only while
 * Mainload.PlayTimeRun[0] is nonzero and no panel is shown; either condition forces idle, and
 * StateID_Last keeps the rolled state so it resumes afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerQLuRen : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IDragHandler
{
    /// <summary>
    /// Facing signs; initData overwrites them with 1 minus twice a roll, so a roll of 0 gives +1
    /// and a roll of 1 gives -1.
    /// </summary>
    public int DirctionX = 0;
    public int DirctionY = 0;
    /// <summary>
    /// Chooses SpeedMove in initData; values outside 0–3 leave SpeedMove at 0, so the walk
    /// animation plays without moving.
    /// </summary>
    public int SpeedID = 0;
    /// <summary>
    /// 0 idles and 1 walks; the same value is written to the animator's "Move" integer, and MoveAI
    /// steps only on 1.
    /// </summary>
    private int StateID = 0;
    private int StateID_Last = 0;
    private int ZB_ID = 0;
    /// <summary>
    /// Ticks per state period; 240 at first, then rerolled at the end of each period.
    /// </summary>
    private int StateCD_All = 4*60;
    /// <summary>
    /// Last facings applied to scale and animator; 0 never equals ±1, so the first ticks always
    /// apply both.
    /// </summary>
    private int DirctionX_Last = 0;
    private int DirctionY_Last = 0;
    private int StateCD_now = 0;
    private int DirctionCD_now = 0;
    private int DirctionCD_All = 0;
    private Animator MAnimator = null;
    private float speedRand = 0;
    private float SpeedMove = 0;
    private int dragNum = 0;
    /// <summary>
    /// Last seen CitySawSetData[6]; initData sets -1, so the first UpdateSaw always applies
    /// visibility.
    /// </summary>
    private int SawStateLast = 0;
    /// <summary>
    /// Cycles 0..2 so MoveAI steps on every third tick.
    /// </summary>
    private int Move_CD = 0;
    private float SpeedXInit = 1f;
    private float SpeedYInit = 0.5f;
    private Transform _transform = null;

    // Start is called before the first frame update
    void Start()
    {
        initData();
        initShow();
    }

    void FixedUpdate()
    {
        // The state is settled before MoveAI, so a tick that is forced to idle does not step.
        UpdateStateZB();
        MoveAI();
        UpdateSaw();
    }

    //初始化数据
    private void initData()
    {
        _transform = transform;
        // The first period ends at a random point instead of after the full 240 ticks.
        StateCD_now = TrueRandom.GetRanom(StateCD_All);
        // Results above 1 fold to 0, leaving only idle (0) or walk (1).
        StateID = TrueRandom.GetRanom(3);
        if (StateID>1) {
            StateID = 0;
        }
        StateID_Last = StateID;
        Move_CD = TrueRandom.GetRanom(3);
        SawStateLast = -1;
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        DirctionX = 1-TrueRandom.GetRanom(2)*2;
        DirctionY = 1-TrueRandom.GetRanom(2)*2;
        MAnimator = transform.GetComponent<Animator>();
        // Speed jitter, for example a roll of 5 gives (5+90)/100 = 0.95.
        speedRand = (TrueRandom.GetRanom(20)+90f)/100f;
        MAnimator.SetInteger("Move", StateID);
        if (SpeedID==0) {
            SpeedMove = 0.005f;
        }else if (SpeedID==1) {
            SpeedMove = 0.007f;
        }else if (SpeedID==2) {
            SpeedMove = 0.003f;
        } else if (SpeedID == 3)
        {
            SpeedMove = 0.01f;
        }
        
    }

    //初始化显示
    private void initShow()
    {
        // Switching PointCollider off and then on re-runs its OnDisable and OnEnable callbacks.
        transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        transform.Find("PointCollider").gameObject.SetActive(false);
        transform.Find("PointCollider").gameObject.SetActive(true);
    }

    //刷新城隍庙影响功能
    private void UpdateSaw()
    {
        // Acts only when the shared value changes; 0 hides body and UI, and any other value shows
        // them.
        if (SawStateLast!= Mainload.CitySawSetData[6])
        {
            SawStateLast = Mainload.CitySawSetData[6];
            if (SawStateLast==0)
            {
                transform.Find("body").gameObject.SetActive(false);
                transform.Find("UI").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("body").gameObject.SetActive(true);
                transform.Find("UI").gameObject.SetActive(true);
            }
        }
    }

    //刷新状态和整备
    private void UpdateStateZB()
    {
        // ZB_ID is 0 when facing down (-1) and 1 otherwise; it reaches the animator only when
        // DirctionY changes.
        if (DirctionY == -1)
        {
            ZB_ID = 0;
        }
        else
        {
            ZB_ID = 1;
        }
        if (DirctionY_Last!=DirctionY) {
            DirctionY_Last = DirctionY;
            MAnimator.SetInteger("ZB", ZB_ID);
        }
        if (!Mainload.isShowPanel)
        {
            // The clock is stopped, so idle is forced while StateID_Last keeps the rolled state
            // for later.
            if (Mainload.PlayTimeRun[0] == 0)
            {
                if (StateID != 0)
                {
                    StateID = 0;
                    MAnimator.SetInteger("Move", StateID);
                }
            }
            else
            {
                // Back from a forced idle: the remembered state is restored and the counter does
                // not advance on this tick.
                if (StateID_Last != StateID)
                {
                    StateID = StateID_Last;
                    MAnimator.SetInteger("Move", StateID);
                }
                else
                {
                    if (StateCD_now < StateCD_All)
                    {
                        StateCD_now++;
                    }
                    else
                    {
                        StateCD_now = 0;
                        StateID = TrueRandom.GetRanom(3);
                        if (StateID > 1)
                        {
                            StateID = 0;
                        }
                        StateID_Last = StateID;
                        // Walking periods run 300 ticks longer, for example a roll of 2 gives
                        // (2+5)*60 = 420 when walking and 120 when idle.
                        StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;
                        MAnimator.SetInteger("Move", StateID);
                    }
                }
            }
        }
        else
        {
            // An open panel forces idle whatever the clock says; StateID_Last is left untouched.
            if (StateID != 0)
            {
                StateID = 0;
                MAnimator.SetInteger("Move", StateID);
            }
        }
    }

    //移动逻辑
    private void MoveAI()
    {
        if (StateID == 1)
        {
            if (Move_CD < 2)
            {
                Move_CD++;
            }
            else
            {
                Move_CD = 0;
                // World-space step in which Y moves half as far as X; SpeedID 0 with speedRand 1
                // gives 0.015 in X and 0.0075 in Y.
                _transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3f, SpeedMove * speedRand * SpeedYInit * DirctionY * 3f, 0), Space.World);
            }
        }
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            // The UI child gets the same sign as the root, so the two signs multiply out and the
            // UI is not shown mirrored.
            transform.localScale = new Vector3(DirctionX, 1, 1);
            transform.Find("UI").localScale = new Vector3(DirctionX, 1, 1);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        dragNum = 0;
        // Fixed four-field hover string with -300 in the first field, 0 and 0, and null in place
        // of an id.
        Mainload.MemberData_Enter = "-300|0|0|null";
        transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        // True only between pointer enter and exit.
        Mainload.isCanMoveCamera = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.MemberData_Enter = "null";
        transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        Mainload.isCanMoveCamera = false;
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Counts drag events since the last pointer enter.
        dragNum++;
    }
}
