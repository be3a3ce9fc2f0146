/*
 * Drives one wandering person figure whose identity comes from the '|'-separated MemberData, with
 * ShowID choosing how it is registered, shown and clicked. Start wires two buttons, parses
 * MemberData and, for ShowID 3 or a qualifying ShowID 2, adds an entry to a shared Mainload list
 * that OnDestroy removes. Each FixedUpdate settles idle or walk (which also runs the task timer),
 * steps, polls the remove and change lists to destroy or replace itself, updates the ShowID 1
 * label and syncs visibility. Click and hover find the figure by Member_Data[0] in lists chosen by
 * fields 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerQMember : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IDragHandler
{
    /// <summary>
    /// 0 lets ChangeBodyAI replace the figure, 1 shows the Xing label, and 2 and 3 follow
    /// CitySawSetData[2] and [3]; 3 also takes its identity from TempMemberData instead of
    /// Member_Data.
    /// </summary>
    public int ShowID = 0;
    /// <summary>
    /// Read in initData, so it must be set before Start. Field 0 is the id, field 1 is -1, an index
    /// of 0 or more into Member_other, or -2 to -8, field 2 is "0" or "1", and fields 3 and 5 build
    /// the replacement prefab path.
    /// </summary>
    public string MemberData = "";


    public int DirctionX = 0;
    public int DirctionY = 0;
    /// <summary>
    /// 0–4 choose SpeedMove; other values leave it 0, so a walking figure never moves.
    /// </summary>
    public int SpeedID = 0;
    private int StateID = 0;
    private int StateID_Last = 0;
    private int ZB_ID = 0;
    private int StateCD_All = 4 * 60;
    private int DirctionX_Last = 0;
    private int DirctionY_Last = 0;
    private int StateCD_now = 0;
    private int DirctionCD_now = 0;
    private int DirctionCD_All = 0;
    private Animator MAnimator = null;
    private float speedRand = 0;
    private float SpeedMove = 0;

    //控件
    private string[] Member_Data;

    /// <summary>
    /// Last seen counts of QMemberID_Remove and QMemberID_Change; each list is rescanned only when
    /// its count differs.
    /// </summary>
    private int RemoveMember_NumLast = 0;
    private int ChangeMember_NumLast = 0;
    /// <summary>
    /// Drag events since the last pointer enter; ClickBT ignores the press once this reaches 2.
    /// </summary>
    private int dragNum = 0;

    /// <summary>
    /// Ticks between task checks; the running counter starts at a random point, and TaskBT can push
    /// it far below 0.
    /// </summary>
    private int CreatTaskCD = 600;
    private int CreatTaskCD_now = 0;
    //可领取任务ID
    private int TaskIDCan = -1;
    //私塾是否影响
    private int SawStateLast = 0;

    /// <summary>
    /// Used only for ShowID 3: the entry made by FormulaData, added to HanMen_City, with its id in
    /// element 0.
    /// </summary>
    private List<string> TempMemberData = null;

    private int Move_CD = 0;


    private float SpeedXInit = 1f;
    private float SpeedYInit = 0.5f;

    private Transform _Transform=null;

    private void Start()
    {
        transform.Find("UI").Find("ClickBT").GetComponent<Button>().onClick.AddListener(ClickBT);
        transform.Find("UI").Find("TaskBT").GetComponent<Button>().onClick.AddListener(TaskBT);
        initData();
        initShow();
    }

    private void OnDestroy()
    {
        // Takes out of the shared list the same entry or key that initData added.
        if (ShowID==3)
        {
            Mainload.HanMen_City.Remove(TempMemberData);
        }
        else if (Member_Data[2] == "0" && Member_Data[1] != "-1")
        {
            // Key in the form "[1]|0|[0]", built the same way as in initData.
            Mainload.ClanMember_City.Remove(Member_Data[1] + "|0|" + Member_Data[0]);
        }
    }

    private void FixedUpdate()
    {
        // UpdateStateZB also runs UpdateTaskJiShi. Destroy in RemoveAI or ChangeBodyAI takes
        // effect after the frame, so the later calls still run on this tick.
        UpdateStateZB();
        MoveAI();
        RemoveAI();
        ChangeBodyAI();
        ShowXingShi();
        UpdateSaw();
    }

    //初始化数据
    private void initData()
    {
        _Transform = transform;
        // Results above 1 fold to 0, leaving only idle (0) or walk (1).
        StateID = TrueRandom.GetRanom(3);
        if (StateID > 1)
        {
            StateID = 0;

        }
        StateID_Last = StateID;
        Move_CD = TrueRandom.GetRanom(3);
        SawStateLast = -1;
        _Transform.Find("UI").GetComponent<Canvas>().sortingLayerName = "2";
        TaskIDCan = -1;
        // The task counter starts at a random point, but StateCD_now stays 0, so the first state
        // reroll waits the full 240 counted ticks.
        CreatTaskCD_now = TrueRandom.GetRanom(CreatTaskCD);
        // A roll of 0 gives +1 and a roll of 1 gives -1.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionX_Last = 0;
        DirctionY_Last = 0;
        MAnimator = _Transform.GetComponent<Animator>();
        // A roll of 12 gives (12+90)/100 = 1.02.
        speedRand = (TrueRandom.GetRanom(20) + 90f) / 100f;
        // Parsed only here, so later changes to MemberData are not seen.
        Member_Data = MemberData.Split('|');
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
        else if (SpeedID ==3)
        {
            SpeedMove = 0.01f;
        }
        else if (SpeedID == 4)
        {
            SpeedMove = 0.004f;
        }
        if (ShowID == 3)
        {
            // Built from the first two MemberData fields; OnDestroy removes this same list from
            // HanMen_City.
            TempMemberData = FormulaData.CreatHanMenMemberData(MemberData.Split('|')[0], MemberData.Split('|')[1], 0);
            Mainload.HanMen_City.Add(TempMemberData);
        }
        else if (ShowID == 2 && Member_Data[2] == "0" && Member_Data[1] != "-1")
        {
            Mainload.ClanMember_City.Add(Member_Data[1] + "|0|" + Member_Data[0]);
        }
    }

    //初始化显示
    private void initShow()
    {
        // Switching off and then on re-runs the collider object's OnDisable and OnEnable
        // callbacks.
        _Transform.Find("PointCollider").gameObject.SetActive(false);
        _Transform.Find("PointCollider").gameObject.SetActive(true);
    }

    //刷新私塾流民游荡
    private void UpdateSaw()
    {
        // SawStateLast starts at -1, so each branch applies visibility on the first tick; 0 hides
        // body and UI, and any other value shows them.
        if (ShowID == 2)
        {
            if (SawStateLast != Mainload.CitySawSetData[2])
            {
                SawStateLast = Mainload.CitySawSetData[2];
                if (SawStateLast == 0)
                {
                    _Transform.Find("body").gameObject.SetActive(false);
                    _Transform.Find("UI").gameObject.SetActive(false);
                }
                else
                {
                    _Transform.Find("body").gameObject.SetActive(true);
                    _Transform.Find("UI").gameObject.SetActive(true);
                }
            }
        }
        else if (ShowID == 3)
        {
            if (SawStateLast != Mainload.CitySawSetData[3])
            {
                SawStateLast = Mainload.CitySawSetData[3];
                if (SawStateLast == 0)
                {
                    _Transform.Find("body").gameObject.SetActive(false);
                    _Transform.Find("UI").gameObject.SetActive(false);
                }
                else
                {
                    _Transform.Find("body").gameObject.SetActive(true);
                    _Transform.Find("UI").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Other ShowIDs ignore the setting and are made visible once.
            if (SawStateLast != 1)
            {
                SawStateLast = 1;
                _Transform.Find("body").gameObject.SetActive(true);
                _Transform.Find("UI").gameObject.SetActive(true);
            }
        }
    }

    //刷新状态和整备
    private void UpdateStateZB()
    {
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
            // The clock is stopped, so idle is forced while StateID_Last keeps the rolled state
            // for resuming.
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
                // Restores the remembered state after a forced idle without advancing the counter
                // on this tick.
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
                        // A roll of 3 gives (3+5)*60 = 480 ticks when walking and 180 when idle.
                        StateCD_All = (TrueRandom.GetRanom(5) + 5 * StateID) * 60;
                        MAnimator.SetInteger("Move", StateID);
                    }
                }
            }
            //刷新任务计时
            UpdateTaskJiShi();
        }
        else
        {
            if (StateID != 0)
            {
                StateID = 0;
                MAnimator.SetInteger("Move", StateID);
            }
        }
    }

    //刷新行势状态
    private void ShowXingShi()
    {
        // Only ShowID 1 uses the Xing label; it stays hidden while the task button is visible.
        if (ShowID == 1)
        {
            if (_Transform.Find("UI").Find("TaskBT").gameObject.activeSelf)
            {
                if (_Transform.Find("UI").Find("ClickBT").Find("Xing").gameObject.activeSelf)
                {
                    _Transform.Find("UI").Find("ClickBT").Find("Xing").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!_Transform.Find("UI").Find("ClickBT").Find("Xing").gameObject.activeSelf)
                {
                    // Member_Data[1] indexes ShiJia_Now; the text is written only when the label
                    // turns on.
                    int ss = int.Parse(Member_Data[1]);
                    _Transform.Find("UI").Find("ClickBT").Find("Xing").Find("Text").GetComponent<Text>().text = Mainload.ShiJia_Now[ss][1];
                    _Transform.Find("UI").Find("ClickBT").Find("Xing").gameObject.SetActive(true);
                }
                // The root's x scale is DirctionX too, so the two signs multiply out and the text
                // is not shown mirrored; y and z are kept.
                if (_Transform.Find("UI").Find("ClickBT").Find("Xing").localScale.x!=0.01f*DirctionX)
                {
                    _Transform.Find("UI").Find("ClickBT").Find("Xing").localScale = new Vector3(0.01f * DirctionX, _Transform.Find("UI").Find("ClickBT").Find("Xing").localScale.y, _Transform.Find("UI").Find("ClickBT").Find("Xing").localScale.z);
                }
            }
        }
    }

    //移动逻辑
    private void MoveAI()
    {
        // Steps on every third tick; SpeedID 4 at speedRand 1 moves 0.012 in X and 0.006 in Y.
        if (StateID == 1)
        {
            if (Move_CD < 2)
            {
                Move_CD++;
            }
            else
            {
                Move_CD = 0;
                _Transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 3f, SpeedMove * speedRand * SpeedYInit * DirctionY * 3f, 0), Space.World);
            }
        }
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            // Only the root is mirrored here; ShowXingShi adjusts the label to match.
            _Transform.localScale = new Vector3(DirctionX, 1, 1);
        }
    }

    //移除AI
    private void RemoveAI()
    {
        // A figure that removes its own id also changes Count, so every figure rechecks on the
        // next tick.
        if (RemoveMember_NumLast != Mainload.QMemberID_Remove.Count)
        {
            RemoveMember_NumLast = Mainload.QMemberID_Remove.Count;
            if (ShowID == 3)
            {
                // ShowID 3 matches by the generated id in TempMemberData[0], and the others by
                // Member_Data[0].
                if (Mainload.QMemberID_Remove.Contains(TempMemberData[0]))
                {
                    // The id is removed before destroying, so one request removes one figure and
                    // raises PLNQCanShowNow by one.
                    Mainload.QMemberID_Remove.Remove(TempMemberData[0]);
                    Mainload.PLNQCanShowNow++;
                    Destroy(gameObject);
                }
            }
            else
            {
                if (Mainload.QMemberID_Remove.Contains(Member_Data[0]))
                {
                    Mainload.QMemberID_Remove.Remove(Member_Data[0]);
                    Mainload.PLNQCanShowNow++;
                    Destroy(gameObject);
                }
            }
        }
    }

    //身体变化AI
    private void ChangeBodyAI()
    {
        if (ChangeMember_NumLast != Mainload.QMemberID_Change.Count)
        {
            ChangeMember_NumLast = Mainload.QMemberID_Change.Count;
            // Only ShowID 0 figures respond to change requests.
            if (ShowID == 0)
            {
                if (Mainload.QMemberID_Change.Contains(Member_Data[0]))
                {
                    Mainload.QMemberID_Change.Remove(Member_Data[0]);
                    // Prefab path is "MemQ/Shijia/" + field 3 + "_1/" + field 5.
                    GameObject ss = Instantiate((GameObject)Resources.Load("MemQ/Shijia/" + Member_Data[3] + "_1/" + Member_Data[5]));
                    // Set right after Instantiate and before the new object's Start, so its
                    // initData reads them. The replacement gets field 1 "-1", field 2 "0", field 4
                    // "1" and field 6 "-1", plus a fresh random facing and state.
                    ss.transform.GetComponent<PerQMember>().ShowID = 0;
                    ss.transform.GetComponent<PerQMember>().MemberData = Member_Data[0] + "|-1|0|" + Member_Data[3] + "|1|" + Member_Data[5] + "|-1";
                    // Keeps the parent and world position of the figure it replaces.
                    ss.transform.SetParent(transform.parent);
                    ss.transform.position = transform.position;
                    Destroy(gameObject);
                }
            }
        }
    }

    //刷新任务计时
    private void UpdateTaskJiShi()
    {
        // PlayTimeRun[0] must be exactly 1 here, whereas UpdateStateZB treats any nonzero value as
        // running.
        if (ShowID != 3 && Mainload.PlayTimeRun[0] == 1 && !Mainload.isShowPanel)
        {
            int ss = int.Parse(Member_Data[1]);
            string AI_ID = Member_Data[0];
            // Only figures that index into Member_other with field 2 "0" create tasks.
            if (ss >= 0 && Member_Data[2] == "0")
            {
                if (CreatTaskCD_now < CreatTaskCD)
                {
                    CreatTaskCD_now++;
                }
                else
                {
                    CreatTaskCD_now = 0;
                    // Falls back to index 0 when the id is not in Member_other[ss].
                    int index = 0;
                    for (int i = 0; i < Mainload.Member_other[ss].Count; i++)
                    {
                        if (AI_ID == Mainload.Member_other[ss][i][0])
                        {
                            index = i;
                            break;
                        }
                    }
                    // Called with -1 as the last argument. In the returned '|' string, field 0
                    // split on '@' holds the task id at position 3, and a field 2 of "1" shows
                    // TaskBT.
                    string ssETask = CreateMemberEvent.CreateTaskJiShi(int.Parse(Member_Data[1]), int.Parse(Member_Data[2]), index, -1);
                    TaskIDCan = int.Parse(ssETask.Split('|')[0].Split('@')[3]);
                    if (ssETask.Split('|')[2] == "1")
                    {
                        _Transform.Find("UI").Find("TaskBT").gameObject.SetActive(true);
                    }
                    else
                    {
                        _Transform.Find("UI").Find("TaskBT").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        dragNum = 0;
        if (ShowID ==3)
        {
            // -100 fills the first field, the third holds the first '|' part of TempMemberData[2],
            // and the id is null.
            Mainload.MemberData_Enter = "-100|0|" + TempMemberData[2].Split('|')[0] + "|null";
        }
        else
        {
            // Form "[1]|[2]|index|[0]", where getMemberInde supplies the index and defaults to
            // "0".
            Mainload.MemberData_Enter = Member_Data[1] + "|" + Member_Data[2] + "|" + getMemberInde() + "|" + Member_Data[0];
        }
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        // True only between pointer enter and exit.
        Mainload.isCanMoveCamera = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.MemberData_Enter = "null";
        _Transform.Find("body").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        Mainload.isCanMoveCamera = false;
    }
    public void OnDrag(PointerEventData eventData)
    {
        dragNum++;
    }

    //弹出人物详情
    private void ClickBT()
    {
        // A press with 0 or 1 drag events since hover counts as a click; longer drags are ignored.
        if (dragNum < 2)
        {
            if (ShowID==3)
            {
                Mainload.HanMenMemberData_Click = TempMemberData;
                Mainload.isMemberHanMenPanelOpen = true;
            }
            else
            {
                // Field 1 "-1" searches Member_now (field 2 "0", class 0) or Member_qu (field 2
                // "1", class 1); nothing opens if the id is missing.
                if (Member_Data[1] == "-1")
                {
                    if (Member_Data[2] == "0")
                    {
                        for (int i = 0; i < Mainload.Member_now.Count; i++)
                        {
                            if (Member_Data[0] == Mainload.Member_now[i][0])
                            {
                                Mainload.MemberClassID_Click = 0;
                                Mainload.MemberIndex_click = i;
                                Mainload.isQMemberNowQuPanelOpen = true;
                                break;
                            }
                        }
                    }
                    else if (Member_Data[2] == "1")
                    {
                        for (int i = 0; i < Mainload.Member_qu.Count; i++)
                        {
                            if (Member_Data[0] == Mainload.Member_qu[i][0])
                            {
                                Mainload.MemberClassID_Click = 1;
                                Mainload.MemberIndex_click = i;
                                Mainload.isQMemberNowQuPanelOpen = true;
                                break;
                            }
                        }
                    }
                }
                else
                {

                    // A non-negative field 1 is an index into Member_other; the click is stored as
                    // "[1]|i".
                    if (int.Parse(Member_Data[1]) >= 0)
                    {
                        for (int i = 0; i < Mainload.Member_other[int.Parse(Member_Data[1])].Count; i++)
                        {
                            if (Member_Data[0] == Mainload.Member_other[int.Parse(Member_Data[1])][i][0])
                            {
                                Mainload.MemberOtherData_click = Member_Data[1] + "|" + i;
                                Mainload.isMemberMeetPanelOpen = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // -2 opens the king panel, -3 through -8 all open the HuRen panel, and any
                        // other negative value does nothing.
                        if (Member_Data[1]=="-2") {
                            Mainload.isQMemberKingPanelOpen = true;
                        }else if (Member_Data[1] == "-3") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                        else if (Member_Data[1] == "-4") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                        else if (Member_Data[1] == "-5") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                        else if (Member_Data[1] == "-6") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                        else if (Member_Data[1] == "-7") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                        else if (Member_Data[1] == "-8") {
                            Mainload.isQMemberHuRenPanelOpen = true;
                        }
                    }
                }
            }
        }
    }

    //点击任务标志
    private void TaskBT()
    {
        // Unlike ClickBT, this is not gated by dragNum; field 1 must parse as an integer.
        int ss = int.Parse(Member_Data[1]);
        if (ss>=0 && Member_Data[2]=="0")
        {
            string AI_ID = Member_Data[0];
            // Starts at -1, so a missing id opens no panel.
            int index = -1;
            for (int i = 0; i < Mainload.Member_other[ss].Count; i++)
            {
                if (AI_ID == Mainload.Member_other[ss][i][0])
                {
                    index = i;
                    break;
                }
            }
            if (index>=0)
            {
                // Passes the TaskIDCan saved by UpdateTaskJiShi; only fields 0 and 1 of the result
                // go into TaskJiShi_Click.
                string[] TaskJiShi = CreateMemberEvent.CreateTaskJiShi(int.Parse(Member_Data[1]), int.Parse(Member_Data[2]), index, TaskIDCan).Split('|');
                Mainload.TaskJiShi_Click = TaskJiShi[0] + "|" + TaskJiShi[1];
                // After the panel opens, the task counter drops to -18000, so it needs 18600
                // increments to reach CreatTaskCD (600) again.
                Mainload.isTaskJiShiPanelOpen = true;
                //防止获取任务后马上再来任务
                CreatTaskCD_now = -18000;
            }
            // The button is hidden whether or not the id was found.
            _Transform.Find("UI").Find("TaskBT").gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Returns, as text, the position of Member_Data[0] in the list chosen by fields 1 and 2. The
    /// result is "0" when the id is not found or field 1 is -3 or lower. For example, field 1 "-1",
    /// field 2 "1" and the id at Member_qu[3] give "3".
    /// </summary>
    private string getMemberInde()
    {
        string ss = "0";
        if (Member_Data[1] == "-1")
        {
            if (Member_Data[2] == "0")
            {
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Member_Data[0] == Mainload.Member_now[i][0])
                    {
                        ss = i.ToString();
                        break;
                    }
                }
            }
            else if (Member_Data[2] == "1")
            {
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if (Member_Data[0] == Mainload.Member_qu[i][0])
                    {
                        ss = i.ToString();
                        break;
                    }
                }
            }
        }
        else
        {

            if (int.Parse(Member_Data[1]) >= 0)
            {
                for (int i = 0; i < Mainload.Member_other[int.Parse(Member_Data[1])].Count; i++)
                {
                    if (Member_Data[0] == Mainload.Member_other[int.Parse(Member_Data[1])][i][0])
                    {
                        ss = i.ToString();
                        break;
                    }
                }
            }else if (Member_Data[1]=="-2") {
                // -2 searches Member_King when field 2 is "0" and Member_King_qu when it is "1".
                if (Member_Data[2] == "0") {
                    for (int i = 0; i < Mainload.Member_King.Count; i++) {
                        if (Member_Data[0]==Mainload.Member_King[i][0]) {
                            ss = i.ToString();
                            break;
                        }
                    }
                }else if (Member_Data[2] == "1") {
                    for (int i = 0; i < Mainload.Member_King_qu.Count; i++) {
                        if (Member_Data[0] == Mainload.Member_King_qu[i][0]) {
                            ss = i.ToString();
                            break;
                        }
                    }
                }
            }
        }
        return ss;
    }
}
