/*
 * Periodically offers a random job on a building's button and lets an idle retainer take it on its
 * own. Each FixedUpdate first runs UpdateShow, which at the end of each OutShowCD cycle may roll a
 * new offer from AllWorkID into WorkDataClick and show the matching child under BT. It then runs
 * MenkeAutoWork, which may cash in a pending offer and clear it. Clicking hands the offer to
 * Mainload.Workdata_Click and opens the work panel. Both timers pause while a panel, build mode or
 * build edit is active, and build mode hides the button until it ends.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 建筑的工作按钮展示
/// </summary>
public class BuildWorkBT : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// 地点工作数据
    /// </summary>
    public string WorkIDData;
    /// <summary>
    /// 工作按钮展示方式，0=总是可出现，1=自家建筑不出现
    /// </summary>
    public int ShowID;
    /// <summary>
    /// OutShowCD counts fixed frames up to OutShowCD_Max and the roll happens on the tick after it
    /// reaches the max, so one cycle from zero is 601 ticks.
    /// </summary>
    private int OutShowCD, OutShowCD_Max = 600;
    private string[] AllWorkID;
    private string WorkDataClick;
    /// <summary>
    /// A per-instance tag appended to every offer this button produces.
    /// </summary>
    private string shiliID;
    private bool isYours;
    /// <summary>
    /// 门客自动打工计时器
    /// </summary>
    private int MenkeWorkCD,MenkeAutoWorkCD=120;
    /// <summary>
    /// 城市ID
    /// </summary>
    private int CityID;
    /// <summary>
    /// Set by pointer enter and exit; while it is true, UpdateShow skips rolling so the offer under
    /// the cursor is not replaced.
    /// </summary>
    private bool isEnterMouse;
    /// <summary>
    /// Records that build mode or edit was seen, so the button is hidden once on entering and
    /// restored once on leaving.
    /// </summary>
    private bool isBuildOrEdit;

    private Transform _Transform;
    /// <summary>
    /// 抬头图
    /// </summary>
    private GameObject _BT;
    void Awake()
    {
        _Transform = transform;
        _BT = _Transform.Find("BT").gameObject;
    }
    void Start()
    {
        _Transform.Find("BT").GetComponent<Button>().onClick.AddListener(ClickBT);
        InitData();
    }
    void FixedUpdate()
    {
        UpdateShow();
        MenkeAutoWork();
    }
    void InitData()
    {
        isBuildOrEdit = false;
        isEnterMouse = false;
        // SceneID must hold the city index in its second '|'-separated field; a SceneID without
        // '|' throws here.
        CityID = int.Parse(Mainload.SceneID.Split('|')[1]);
        // Random starting counts stagger the timers so separate buildings do not act on the same
        // tick.
        MenkeWorkCD = TrueRandom.GetRanom(MenkeAutoWorkCD);
        OutShowCD = TrueRandom.GetRanom(OutShowCD_Max);
        isYours = false;
        // Each '|'-separated entry must parse as an int index into Mainload.AllWorkdata.
        AllWorkID = WorkIDData.Split('|');
        WorkDataClick = "null";
        shiliID = "WB" + TrueRandom.GetRanom(100000);

    }
    /// <summary>
    /// 门客自动打工
    /// </summary>
    void MenkeAutoWork()
    {
        if (!Mainload.isShowPanel && !Mainload.isBuildMode && !Mainload.isBuildEdit)
        {
            if (WorkDataClick != "null" && Mainload.PlayTimeRun[0] == 1)
            {
                // Counts only while an offer is pending and time runs, giving one roll every
                // MenkeAutoWorkCD + 1 ticks.
                if (MenkeWorkCD < MenkeAutoWorkCD)
                    MenkeWorkCD++;
                else
                {
                    // The success threshold is the first field of CityData_now[CityID][0][16],
                    // compared against GetRanom(200).
                    MenkeWorkCD = 0;
                    //工作概率获取
                    if (TrueRandom.GetRanom(200) < float.Parse(Mainload.CityData_now[CityID][0][16].Split('|')[0]))
                    {
                        //给铜钱统计
                        int num = int.Parse(WorkDataClick.Split('|')[1]) * Mainload.PlayTimeRun[1];
                        // Payout is the offer's coin field times PlayTimeRun[1]; for example, 30
                        // coins with a multiplier of 2 gives 60, which is recorded in monthly
                        // income and added to coins.
                        FormulaData.Update_GetMoneyMonth(1, num);
                        FormulaData.ChangeCoins(num);
                        //偷偷打工UI提示和地图上的该地点无人判定
                        _Transform.Find("AutoWorkGetCoinsTip").gameObject.SetActive(true);
                        _Transform.Find("AutoWorkTip").gameObject.SetActive(true);
                        // Clearing the offer and hiding BT keeps the player from clicking a job
                        // that was already taken.
                        WorkDataClick = "null";
                        _BT.SetActive(false);
                    }
                }
            }
        }
    }
    void UpdateShow()
    {
        //动态工作按钮展示
        if (!Mainload.isShowPanel && !Mainload.isBuildMode && !Mainload.isBuildEdit && Mainload.PlayTimeRun[0] == 1)
        {
            if (OutShowCD < OutShowCD_Max)
                OutShowCD++;
            else
            {
                OutShowCD = 0;
                // While the work panel is open or the cursor hovers, the cycle resets without
                // rerolling, so the current offer stays.
                if (!Mainload.isWorkPanelOpen && !isEnterMouse)
                {
                    if (ShowID == 0)
                        isYours = false;
                    else if (ShowID == 1)
                    {
                        // With ShowID 1, the building counts as the player's own when field 6 of
                        // its BuildInto_s entry (indexed by the great-grandparent's sibling
                        // position) is "-1", and own buildings get no offer.
                        if (Mainload.BuildInto_s[_Transform.parent.parent.parent.GetSiblingIndex()][6] == "-1")
                            isYours = true;
                        else
                            isYours = false;
                    }
                    int _OutShowChange = 0;
                    // The chance uses the id of the offer still held from the last cycle. For id 6
                    // it is half of CityData_now[CityID][0][8], rounded up (15 gives 8). Otherwise
                    // it is 20 minus twice FamilyData[2], floored at 10 (3 gives 14, 6 gives 10).
                    if (WorkDataClick.Split('|')[0] == "6")
                        _OutShowChange = Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID][0][8]) / 2);
                    else
                    {
                        _OutShowChange = 20 - int.Parse(Mainload.FamilyData[2]) * 2;
                        if (_OutShowChange < 10)
                            _OutShowChange = 10;
                    }
                    //获取工作
                    if (TrueRandom.GetRanom(100) < _OutShowChange && !isYours)
                    {
                        //给id和随机值报酬和体力获取
                        int num_AllWorkID = int.Parse(AllWorkID[TrueRandom.GetRanom(AllWorkID.Length)]);
                        // Each value lies within the "min|max" pair of its AllWorkdata field and
                        // is computed as min + GetRanom(max - min); for "10|30" that is 10 +
                        // GetRanom(20).
                        int num_coins = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[num_AllWorkID][0].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[num_AllWorkID][0].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[num_AllWorkID][0].Split('|')[0]);
                        int num_Integrity = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[num_AllWorkID][2].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[num_AllWorkID][2].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[num_AllWorkID][2].Split('|')[0]);
                        int num_Bodyforce = TrueRandom.GetRanom(int.Parse(Mainload.AllWorkdata[num_AllWorkID][5].Split('|')[1]) - int.Parse(Mainload.AllWorkdata[num_AllWorkID][5].Split('|')[0])) + int.Parse(Mainload.AllWorkdata[num_AllWorkID][5].Split('|')[0]);
                        WorkDataClick = num_AllWorkID.ToString() + "|" + num_coins.ToString() + "|" + Mainload.AllWorkdata[num_AllWorkID][1] + "@" + num_Integrity.ToString() + "|" + num_Bodyforce.ToString() + "|" + shiliID;
                    }
                    else
                        WorkDataClick = "null";
                    //获得按钮UI
                    if (WorkDataClick != "null")
                    {
                        // Only the BT child named after the job id is shown, and its siblings are
                        // hidden first; the loop is skipped if that child is already active.
                        if (!_Transform.Find("BT").Find(WorkDataClick.Split('|')[0]).gameObject.activeSelf)
                        {
                            for (int i = 0; i < _Transform.Find("BT").childCount; i++)
                                _Transform.Find("BT").GetChild(i).gameObject.SetActive(false);
                            _Transform.Find("BT").Find(WorkDataClick.Split('|')[0]).gameObject.SetActive(true);
                        }
                        if (!_Transform.Find("BT").gameObject.activeSelf)
                            _BT.SetActive(true);
                    }
                    else
                    {
                        if (_Transform.Find("BT").gameObject.activeSelf)
                            _BT.SetActive(false);
                    }


                }
            }
        }
        //开关建造模式，开启结束抬头，结束开启
        if (Mainload.isBuildEdit || Mainload.isBuildMode)
        {
            // On leaving build mode, the same display logic rebuilds the button from
            // WorkDataClick.
            if (!isBuildOrEdit)
            {
                isBuildOrEdit = true;
                _BT.SetActive(false);
            }
        }
        else
        {
            if (isBuildOrEdit)
            {
                isBuildOrEdit = false;
                //获得按钮UI
                if (WorkDataClick != "null")
                {
                    if (!_Transform.Find("BT").Find(WorkDataClick.Split('|')[0]).gameObject.activeSelf)
                    {
                        for (int i = 0; i < _Transform.Find("BT").childCount; i++)
                            _Transform.Find("BT").GetChild(i).gameObject.SetActive(false);
                        _Transform.Find("BT").Find(WorkDataClick.Split('|')[0]).gameObject.SetActive(true);
                    }
                    if (!_Transform.Find("BT").gameObject.activeSelf)
                        _BT.SetActive(true);
                }
                else
                {
                    if (_Transform.Find("BT").gameObject.activeSelf)
                        _BT.SetActive(false);
                }
            }
        }

    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        isEnterMouse=true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        isEnterMouse = false;
    }
    void ClickBT()
    {
        // The offer passes to the work panel through Mainload and is cleared here. Setting
        // isBuildOrEdit makes the next frame outside build mode hide BT, because the offer is now
        // "null".
        Mainload.Workdata_Click = WorkDataClick;
        WorkDataClick = "null";
        isBuildOrEdit = true;
        // While isWorkPanelOpen stays true, UpdateShow rolls no new offers.
        Mainload.isWorkPanelOpen = true;

    }
    



}
