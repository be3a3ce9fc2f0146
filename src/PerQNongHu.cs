/*
 * Drives one wandering figure that has no identity data. Start rolls its facing, a speed jitter
 * and an idle-or-walk state, and each FixedUpdate first settles the animator state in
 * UpdateStateZB and then lets MoveAI step the transform. The state counter advances only while
 * Mainload.PlayTimeRun[0] is nonzero and no panel is shown; otherwise the figure is held idle, and
 * StateID_Last keeps the rolled state for resuming. Hovering publishes a fixed string to Mainload,
 * darkens the sprite and enables camera movement, and leaving the figure undoes all three.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerQNongHu : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler
{
    public int DirctionX = 0;
    public int DirctionY = 0;
    /// <summary>
    /// 0–3 choose SpeedMove; other values leave it 0, so walking moves nothing.
    /// </summary>
    public int SpeedID = 0;
    private int StateID = 0;
    private int StateID_Last = 0;
    private int ZB_ID = 0;
    /// <summary>
    /// Ticks per state period; 240 at first, then rerolled at the end of each period.
    /// </summary>
    private int StateCD_All = 4 * 60;
    private int StateCD_now = 0;
    private int DirctionCD_now = 0;
    private int DirctionCD_All = 0;
    private Animator MAnimator = null;
    private float speedRand = 0;
    private float SpeedMove = 0;
    private float SpeedXInit = 1f;
    private float SpeedYInit = 0.5f;
    private int dragNum = 0;
    /// <summary>
    /// Cycles 0..2 so MoveAI steps on every third tick; its random start varies the phase.
    /// </summary>
    private int move_CD = 0;
    /// <summary>
    /// 0 differs from either facing, so the first ticks always apply the scale and the "ZB"
    /// parameter.
    /// </summary>
    private int DirctionX_Last = 0;
    private int DirctionY_Last = 0;
    private Transform _transform = null;
    // Start is called before the first frame update
    void Start()
    {
        initData();
        initShow();
    }

    void FixedUpdate()
    {
        UpdateStateZB();
        MoveAI();
    }

    //初始化数据
    private void initData()
    {
        _transform = transform;
        // The first period ends at a random point instead of after the full 240 ticks.
        StateCD_now = TrueRandom.GetRanom(StateCD_All);
        StateID = TrueRandom.GetRanom(3);
        if (StateID > 1)
        {
            StateID = 0;
        }
        StateID_Last = StateID;
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        move_CD = TrueRandom.GetRanom(3);
        // A roll of 0 gives +1 and a roll of 1 gives -1.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        MAnimator = transform.GetComponent<Animator>();
        // A roll of 19 gives (19+90)/100 = 1.09.
        speedRand = (TrueRandom.GetRanom(20) + 90f) / 100f;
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

    //初始化显示
    private void initShow()
    {
        transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        // Switching off and then on re-runs the collider object's OnDisable and OnEnable
        // callbacks.
        transform.Find("PointCollider").gameObject.SetActive(false);
        transform.Find("PointCollider").gameObject.SetActive(true);
    }


    //刷新状态和整备
    private void UpdateStateZB()
    {
        // ZB_ID is 0 when facing down (-1) and 1 otherwise; the animator is told only on change.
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
        {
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
                // Back from a forced idle: the remembered state is restored without counting this
                // tick.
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
                        // A roll of 4 gives 240 ticks when idle and (4+5)*60 = 540 when walking.
                        StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;
                        MAnimator.SetInteger("Move", StateID);
                    }
                }
            }
        }
        else
        {
            // A shown panel forces idle whatever the clock says.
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
            if (move_CD < 2)
            {
                move_CD++;
            }
            else
            {
                move_CD = 0;
                // SpeedID 1 at speedRand 1 steps 0.021 in X and 0.0105 in Y.
                _transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3f, SpeedMove * speedRand * SpeedYInit * DirctionY * 3f, 0), Space.World);
            }
        }
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            // Only the root's scale is set, and the UI child flips along with it.
            transform.localScale = new Vector3(DirctionX, 1, 1);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        dragNum = 0;
        // -400 fills the first field, followed by 0, 0 and null in place of an id.
        Mainload.MemberData_Enter = "-400|0|0|null";
        transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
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
        // Counted since the last pointer enter.
        dragNum++;
    }
}
