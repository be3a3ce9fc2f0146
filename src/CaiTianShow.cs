/*
 * Runs one picking-farm building in a farm scene. It keeps the building's record in
 * Mainload.BuildInto_z, indexed by the parent's sibling index, in step with game time, a shared
 * pool of farm workers and the player's inventory, and it shows crop growth through eighteen child
 * objects. Start reads the record and adds yield for the years that have passed; Update re-checks
 * worker assignment and, on each month change, redraws the crop stage and may add one year's
 * yield. Clicking the pick button moves the stored yield into Mainload.Prop_have, limited by
 * Mainload.FamilyData[5], and logs it in field 14 of the farm record. In the building record,
 * field 7 holds the stored amount, field 8 the last yield date as year|month, and field 9 the
 * assignment flag.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static FormulaData;

/// <summary>
/// 采摘大师农作物显示
/// </summary>
public class CaiTianShow : MonoBehaviour
{    
    //----------
    //非真随机更新冷却，减少计算成本
    private int UpdateCD_Max = 60;
    /// <summary>
    /// Counts frames toward UpdateCD_Max; initData seeds it from TrueRandom.GetRanom(UpdateCD_Max)
    /// rather than from zero.
    /// </summary>
    private int UpdateCD_now;

    //所需农户数量
    private float NeedNonghuNum;
    //场景index
    private int SceneIndex;
    //农宅index
    private int NongZindex;
    //建筑类别ID
    private int BuildClassID;
    //不同阶段时间段
    private List<int> CropTimeData;
    //月份记录，判断月度
    private int MonthLast;

    //记录已操作服务的时间
    private string[] PlantTime;
    //记录农作物的收益情况
    /*[0]道具id
     * [1]道具数量
     * */
    private List<string> Prop_Out;
    //----------

    //----------
    //暂无人员提示
    private GameObject _NoManTip;
    //采摘按钮
    private GameObject _GetPropBT;

    //不同阶段的农作物
    private GameObject _CropA;
    private GameObject _CropB;
    private GameObject _CropC;
    private GameObject _CropD;
    private GameObject _CropE;
    private GameObject _CropF;
    private GameObject _CropG;
    private GameObject _CropH;
    private GameObject _CropI;
    private GameObject _CropJ;
    private GameObject _CropK;
    private GameObject _CropL;
    private GameObject _CropM;
    private GameObject _CropN;
    private GameObject _CropO;
    private GameObject _CropP;
    private GameObject _CropQ;
    private GameObject _CropR;
    //----------

    void Awake()
    {
        // Child paths are looked up once here; Transform.Find returns null for a missing path, so
        // reading .gameObject throws if the prefab lacks any of these children.
        _NoManTip = transform.Find("UIBT/NoManTip").gameObject;
        _GetPropBT = transform.Find("UIBT/GetPropBT").gameObject;

        _CropA = transform.Find("Build/0|1|0").gameObject;
        _CropB = transform.Find("Build/1|0|1").gameObject;
        _CropC = transform.Find("Build/1|1|2").gameObject;
        _CropD = transform.Find("Build/0.1|1|3").gameObject;
        _CropE = transform.Find("Build/1.1|0|4").gameObject;
        _CropF = transform.Find("Build/1.1|1|5").gameObject;
        _CropG = transform.Find("Build/0.1|1|6").gameObject;
        _CropH = transform.Find("Build/1.1|0|7").gameObject;
        _CropI = transform.Find("Build/1.1|1|8").gameObject;
        _CropJ = transform.Find("Build/0.1|1|9").gameObject;
        _CropK = transform.Find("Build/1.1|0|10").gameObject;
        _CropL = transform.Find("Build/1.1|1|11").gameObject;
        _CropM = transform.Find("Build/0.1|1|12").gameObject;
        _CropN = transform.Find("Build/1.1|0|13").gameObject;
        _CropO = transform.Find("Build/1.1|1|14").gameObject;
        _CropP = transform.Find("Build/0.1|1|15").gameObject;
        _CropQ = transform.Find("Build/1.1|0|16").gameObject;
        _CropR = transform.Find("Build/1.1|1|17").gameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        //采摘按钮响应
        transform.Find("UIBT/GetPropBT").GetComponent<Button>().onClick.AddListener(GetPropBT);

        //数据初始化
        initData();
        //初始表现
        InitShow();
        //初始化大小    
        InitSize();
    }

    // Update is called once per frame
    void Update()
    {
        //数据更新
        UpdateData();

        //显示刷新，按月刷新
        if(MonthLast != Mainload.Time_now[1]) {
            // MonthLast starts at -1 and GetPropBT sets it back to -1, so UpdateShow also runs on
            // the first frame and right after a pick, not only when Time_now[1] changes.
            MonthLast = Mainload.Time_now[1];
            UpdateShow();
        }
    }

    /// <summary>
    /// Order matters: the indices and fields must be read before AnPaiNongHuAuto(0), which may
    /// rewrite fields 8 and 9, and that call must run before field 8 is read into tempTime for the
    /// yield catch-up.
    /// </summary>
    void initData()
    {
        //Update()中使用的数据
        UpdateCD_now = TrueRandom.GetRanom(UpdateCD_Max);

        //Start()中使用的数据
        MonthLast = -1;
        // SceneID is split on '|' and its second and third parts index Mainload.NongZ_now; a value
        // with fewer parts throws here.
        SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZindex = int.Parse(Mainload.SceneID.Split('|')[2]);
        //建筑类别ID
        BuildClassID = int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][1]);
        //所需农户数量
        NeedNonghuNum = float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[3].Split('@')[1]);
        //获取时间初始化
        PlantTime = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][6].Split('|');
        // Month thresholds used by UpdateShow: month 1 starts the first stage, month 4 the second
        // and month 6 the yield stage.
        CropTimeData = new List<int>() { 1, 4, 6};
        //获取道具初始化：
        Prop_Out = new List<string>() { 
            Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[0],
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]
        };

        //先判定安排的农户
        if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] == "0")
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
        }
        else
        {
            // Any field 9 value other than "0" counts as assigned.
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
        }
        //农户安排
        AnPaiNongHuAuto(0);

        //根据时间判断资源的产量
        string[] tempTime = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|');
        // Because AnPaiNongHuAuto(0) has already run, any path that reset field 8 to the current
        // date makes TimeAdd come out at most 0 below.
        int TimeAdd = 0;
        // lastTime is the base date from which field 8 is moved forward after yield is added.
        List<string> lastTime = new List<string> { tempTime[0], tempTime[1] }; ;

        // When the year in field 8 is later than field 25 of the farm record, whole years are
        // counted from field 8 itself. The months are combined by integer division before
        // FloorToInt: field 8 "5|12" with the date at year 7 month 3 gives (24 - 9) / 12 = 1.
        if (int.Parse(tempTime[0]) > int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
        {
            //处理跨年的情况
            TimeAdd = Mathf.FloorToInt(
                    ((Mainload.Time_now[0] - int.Parse(tempTime[0])) * 12 + (Mainload.Time_now[1] - int.Parse(tempTime[1])))
                    * 1 / 12);
        }
        else
        {
            // Otherwise the count starts from December of field 25's year, and field 8 is
            // rewritten to that date before the comparison in the TimeAdd branch below.
            lastTime = new List<string> { Mainload.NongZ_now[SceneIndex][NongZindex][25], "12" };
            TimeAdd = Mathf.FloorToInt(
                    ((Mainload.Time_now[0] - int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25])) * 12 + (Mainload.Time_now[1] - 12))
                    * 1 / 12);
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|12";
        }

        //资源增加
        if (TimeAdd > 0)
        {
            // The catch-up is skipped when field 8 already equals the current date. Field 7 is
            // replaced, not added to, by TimeAdd * 4 times the NongZZhongZhiOut result, which
            // takes the building data's '~' value, field 5 and field 3 of the farm record.
            if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8] != Mainload.Time_now[0] + "|" + Mainload.Time_now[1])
            {
                //收获标准化量
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]
                    = (TimeAdd * 4 *
                        NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]),
                        float.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][5]),
                        int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3])
                        )).ToString();

                // Prop_Out[1] mirrors field 7 and is refreshed after each write to it, so the
                // button and stage checks see the new amount.
                Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];

                // Field 8 moves forward by the counted years from lastTime; for example, lastTime
                // 5|12 with TimeAdd 1 becomes "6|12".
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                    = (int.Parse(lastTime[0]) + TimeAdd) + "|" + lastTime[1];
            }
        }
        else
        {
            // When no full year has passed, the stored amount is cleared only if the year in field
            // 8 is not later than field 25; otherwise the saved amount is kept.
            if(int.Parse(tempTime[0]) <= int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
            }
            Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
        }

    }

    void InitShow()
    {
        // SetData[4] selects the column of the AllText tables, here and in the tips queued by
        // GetPropBT.
        transform.Find("UIBT/NoManTip/Text").GetComponent<Text>().text = 
            AllText.Text_UIA[1219][Mainload.SetData[4]];
    }

    void InitSize()
    {
        // Width is 1.2 when SetData[4] is 0 and 1.5 for any other value; the height stays 0.4.
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("UIBT/NoManTip").GetComponent<RectTransform>().sizeDelta
            = new Vector2(1.2f, 0.4f);
        }
        else
        {
            transform.Find("UIBT/NoManTip").GetComponent<RectTransform>().sizeDelta
            = new Vector2(1.5f, 0.4f);
        }
    }

    /// <summary>
    /// 数据更新
    /// </summary>
    void UpdateData()
    {
        //间断更新
        if (UpdateCD_now < UpdateCD_Max)
        {
            // Adds one per call while below the maximum; this method never resets the counter, so
            // once it reaches UpdateCD_Max each later frame takes the other branch.
            UpdateCD_now += 1;
        }
        else
        {
            // Re-checks worker assignment, which also refreshes the tip and the pick button
            // through updateShowB.
            AnPaiNongHuAuto(1);
        }
    }

    //显示更新
    void updateShowB()
    {
        //是否有农户服务
        if (Mainload.isBuildEdit || Mainload.isBuildMode || Mainload.isShiFeiMode)
        {
            // In edit, build or ShiFei mode, both the tip and the pick button are hidden;
            // SetActive is called only when the state actually differs.
            if (_NoManTip.activeSelf)
            {
                _NoManTip.SetActive(false);
            }
            if (_GetPropBT.activeSelf)
            {
                _GetPropBT.SetActive(false);
            }
        }else{//这里是非编辑模式的情况，可以做正式的刷新
            //提示显示
            if(_NoManTip.activeSelf == transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                // The test passes only when the tip's visibility equals the assignment flag, which
                // is the wrong state, and then flips it so the tip shows exactly when no workers
                // are assigned.
                _NoManTip.SetActive(!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
            }
            //采摘按键显示
            if (
                int.Parse(Prop_Out[1]) > 0)
            {
                // The button shows whenever Prop_Out[1] parses above zero; a non-numeric value
                // throws here.
                if (!_GetPropBT.activeSelf)
                {
                    _GetPropBT.SetActive(true);
                }
            }
            else
            {
                if (_GetPropBT.activeSelf)
                {
                    _GetPropBT.SetActive(false);
                }
            }
        }

        //自动收获种子等
        if (Mainload.isAutoJiaoZuThisNongZ)
        {
            // With auto collection on, a nonzero stored amount is set to "0" without being added
            // to Prop_have here. Field 8 moves to December of field 25's year, the crops fall back
            // to A–C and the button is hidden.
            if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] != "0")
            {                
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";
                Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];

                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                    = Mainload.NongZ_now[SceneIndex][NongZindex][25] + "|12";
                _CropA.SetActive(true);
                _CropB.SetActive(true);
                _CropC.SetActive(true);
                _CropD.SetActive(false);
                _CropE.SetActive(false);
                _CropF.SetActive(false);
                _CropG.SetActive(false);
                _CropH.SetActive(false);
                _CropI.SetActive(false);
                _CropJ.SetActive(false);
                _CropK.SetActive(false);
                _CropL.SetActive(false);
                _CropM.SetActive(false);
                _CropN.SetActive(false);
                _CropO.SetActive(false);
                _CropP.SetActive(false);
                _CropQ.SetActive(false);
                _CropR.SetActive(false);

                _GetPropBT.SetActive(false);
            }
        }



    }

    //农户安排
    void AnPaiNongHuAuto(int id)
    {
        // Mode 0 runs once from initData and charges the pool for a building that is already
        // assigned; mode 1 runs from UpdateData and assigns or releases workers. Every call ends
        // in updateShowB.
        if (id == 0)
        {
            if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                // Needs at least NeedNonghuNum left in LastNonghuNum_Open[0]; otherwise the
                // building is unassigned and field 8 is set to the current date, so no yield time
                // builds up.
                if (Mainload.LastNonghuNum_Open[0] >= NeedNonghuNum)
                {
                    Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] - NeedNonghuNum;
                }
                else
                {
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";

                    //重置收获时间
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                    = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                }
            }else{//重置收获时间
                // An unassigned building keeps field 8 at the current date, which gives initData's
                // catch-up a TimeAdd of at most 0.
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                    = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
            }
        }
        else
            if (id == 1)
        {
            // Mode 1 on an unassigned building: workers are taken only if the pool can cover
            // NeedNonghuNum; otherwise field 8 just follows the current date.
            if (!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu) {
                //安排农户服务
                if (Mainload.LastNonghuNum_Open[0] >= NeedNonghuNum)
                {
                    // Takes workers from the pool, sets field 9 to "1", restarts field 8 and
                    // redraws the crops at once instead of waiting for a month change.
                    Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] - NeedNonghuNum;
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = true;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "1";

                    //重置收获时间
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                        = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];

                    UpdateShow();
                }
                else
                {
                    //重置收获时间
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                        = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                }
            }
            else
            {
                //解雇农户服务
                if(Mainload.LastNonghuNum_Open[0] < 0)
                {
                    // An assigned building gives its workers back only when the shared pool has
                    // dropped below zero; it then adds NeedNonghuNum back to the pool and clears
                    // the flag, field 9 and field 8.
                    Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] + NeedNonghuNum;
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu = false;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9] = "0";

                    //重置收获时间
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                        = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];
                }
            }

        }

        //显示刷新
        updateShowB();
    }

    /// <summary>
    /// 数据显示
    /// </summary>
    void UpdateShow()
    {       
        //安排农户服务
        if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
        {
            //获取距离操作的时间的变化time_add
            int time_add = (Mainload.Time_now[0] - int.Parse(PlantTime[0])) * 12 + (Mainload.Time_now[1] - int.Parse(PlantTime[1]));

            //获取阶段显示
            if (Mainload.Time_now[1] >= CropTimeData[0] && Mainload.Time_now[1] < CropTimeData[1])
            {
                // time_add counts months since PlantTime (field 6, as year|month). Months 1–3 show
                // the first stage whatever its value, but only while workers are assigned;
                // otherwise UpdateShow changes nothing.
                _CropA.SetActive(true);
                _CropB.SetActive(true);
                _CropC.SetActive(true);
                _CropD.SetActive(true);
                _CropE.SetActive(true);
                _CropF.SetActive(true);
                _CropG.SetActive(false);
                _CropH.SetActive(false);
                _CropI.SetActive(false);
                _CropJ.SetActive(false);
                _CropK.SetActive(false);
                _CropL.SetActive(false);
                _CropM.SetActive(false);
                _CropN.SetActive(false);
                _CropO.SetActive(false);
                _CropP.SetActive(false);
                _CropQ.SetActive(false);
                _CropR.SetActive(false);
            }
            else
            if (Mainload.Time_now[1] >= CropTimeData[1] && Mainload.Time_now[1] < CropTimeData[2]
                && (time_add > Mainload.Time_now[1] - CropTimeData[1])
                )
            {
                // Months 4–5 show the second stage only if time_add exceeds the months since month
                // 4; for example, planted 7|5 and now 7|5 gives 0 > 1, which is false, so the
                // A–C-only branch is used.
                _CropA.SetActive(true);
                _CropB.SetActive(true);
                _CropC.SetActive(true);
                _CropD.SetActive(false);
                _CropE.SetActive(false);
                _CropF.SetActive(false);
                _CropG.SetActive(true);
                _CropH.SetActive(true);
                _CropI.SetActive(true);
                _CropJ.SetActive(false);
                _CropK.SetActive(false);
                _CropL.SetActive(false);
                _CropM.SetActive(false);
                _CropN.SetActive(false);
                _CropO.SetActive(false);
                _CropP.SetActive(false);
                _CropQ.SetActive(false);
                _CropR.SetActive(false);
            }
            else            
            if (Mainload.Time_now[1] >= CropTimeData[2]
                && (time_add > Mainload.Time_now[1] - CropTimeData[1])
                )
            {
                //时间控制，只给准确的时间播种
                if (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|')[1]) < CropTimeData[2]
                    || int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|')[0]) != Mainload.Time_now[0])
                {
                    //计算所获资源,8种不同农作物的价格病虫害来做平均值
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]
                        =(int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])
                        + NongZZhongZhiOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]),
                                float.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][5]),
                                   int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3])
                        )).ToString();

                    //记录日期变化
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]
                    = Mainload.Time_now[0] + "|" + Mainload.Time_now[1];

                    //资源更新
                    Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
                }

                //阶段显示
                if (int.Parse(Prop_Out[1]) > 0
                    && int.Parse(Prop_Out[1]) <= 80)
                {
                    // From month 6, with enough time_add, one NongZZhongZhiOut amount is added to
                    // field 7 unless field 8 already shows month 6 or later of this year, so at
                    // most one addition happens per year. Field 8 "7|3" in 7|6 adds and becomes
                    // "7|6"; then 7|7 adds nothing. Amounts 1–80 show J–L.
                    _CropA.SetActive(true);
                    _CropB.SetActive(true);
                    _CropC.SetActive(true);
                    _CropD.SetActive(false);
                    _CropE.SetActive(false);
                    _CropF.SetActive(false);
                    _CropG.SetActive(false);
                    _CropH.SetActive(false);
                    _CropI.SetActive(false);
                    _CropJ.SetActive(true);
                    _CropK.SetActive(true);
                    _CropL.SetActive(true);
                    _CropM.SetActive(false);
                    _CropN.SetActive(false);
                    _CropO.SetActive(false);
                    _CropP.SetActive(false);
                    _CropQ.SetActive(false);
                    _CropR.SetActive(false);
                }
                else
                   if (int.Parse(Prop_Out[1]) > 80
                    && int.Parse(Prop_Out[1]) <= 160)
                {
                    // Amounts from 81 to 160 show M–O.
                    _CropA.SetActive(true);
                    _CropB.SetActive(true);
                    _CropC.SetActive(true);
                    _CropD.SetActive(false);
                    _CropE.SetActive(false);
                    _CropF.SetActive(false);
                    _CropG.SetActive(false);
                    _CropH.SetActive(false);
                    _CropI.SetActive(false);
                    _CropJ.SetActive(false);
                    _CropK.SetActive(false);
                    _CropL.SetActive(false);
                    _CropM.SetActive(true);
                    _CropN.SetActive(true);
                    _CropO.SetActive(true);
                    _CropP.SetActive(false);
                    _CropQ.SetActive(false);
                    _CropR.SetActive(false);
                }
                else
                    if (int.Parse(Prop_Out[1]) > 160)
                {
                    // Amounts above 160 show P–R.
                    _CropA.SetActive(true);
                    _CropB.SetActive(true);
                    _CropC.SetActive(true);
                    _CropD.SetActive(false);
                    _CropE.SetActive(false);
                    _CropF.SetActive(false);
                    _CropG.SetActive(false);
                    _CropH.SetActive(false);
                    _CropI.SetActive(false);
                    _CropJ.SetActive(false);
                    _CropK.SetActive(false);
                    _CropL.SetActive(false);
                    _CropM.SetActive(false);
                    _CropN.SetActive(false);
                    _CropO.SetActive(false);
                    _CropP.SetActive(true);
                    _CropQ.SetActive(true);
                    _CropR.SetActive(true);
                }
                else
                {
                    // A stored amount of zero or below shows only A–C.
                    _CropA.SetActive(true);
                    _CropB.SetActive(true);
                    _CropC.SetActive(true);
                    _CropD.SetActive(false);
                    _CropE.SetActive(false);
                    _CropF.SetActive(false);
                    _CropG.SetActive(false);
                    _CropH.SetActive(false);
                    _CropI.SetActive(false);
                    _CropJ.SetActive(false);
                    _CropK.SetActive(false);
                    _CropL.SetActive(false);
                    _CropM.SetActive(false);
                    _CropN.SetActive(false);
                    _CropO.SetActive(false);
                    _CropP.SetActive(false);
                    _CropQ.SetActive(false);
                    _CropR.SetActive(false);
                }                             
            }
            else
            {
                // Any other case, such as month 6 or later with too little time_add, shows only
                // A–C.
                _CropA.SetActive(true);
                _CropB.SetActive(true);
                _CropC.SetActive(true);
                _CropD.SetActive(false);
                _CropE.SetActive(false);
                _CropF.SetActive(false);
                _CropG.SetActive(false);
                _CropH.SetActive(false);
                _CropI.SetActive(false);
                _CropJ.SetActive(false);
                _CropK.SetActive(false);
                _CropL.SetActive(false);
                _CropM.SetActive(false);
                _CropN.SetActive(false);
                _CropO.SetActive(false);
                _CropP.SetActive(false);
                _CropQ.SetActive(false);
                _CropR.SetActive(false);
            }
        }
    }

    /// <summary>
    /// FamilyData[5] caps how much is taken: the whole stored amount if it fits, otherwise exactly
    /// FamilyData[5], leaving the rest in field 7.
    /// </summary>
    void GetPropBT()
    {
        //已得到的数量
        int FinalAdd = 0;

        //判断剩余农户数量与更新储存量的关系
        if (int.Parse(Prop_Out[1]) <= int.Parse(Mainload.FamilyData[5]))
        {
            //存储确定关系
            bool PropOnly = false;
            // Prop_have entries are [id, count] string pairs matched on the ID string; the first
            // match is increased, otherwise a new pair is appended.
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == Prop_Out[0])
                {
                    PropOnly = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) + int.Parse(Prop_Out[1])).ToString();
                    break;
                }
            }
            if (PropOnly == false)
            {
                Mainload.Prop_have.Add(new List<string> { Prop_Out[0], Prop_Out[1] });
            }

            // FinalAdd keeps the amount moved for the field 14 log below; TaskOrder_AddNum(26, 1)
            // is called only in this full-pick branch.
            FinalAdd = int.Parse(Prop_Out[1]);
            //任务前置：储存数量更新检测
            FormulaData.TaskOrder_AddNum(26, 1);

            //建筑被采摘，农作物变0
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = "0";

            //减少库存农户数量
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5])
                - int.Parse(Prop_Out[1])).ToString();

            //显示收到
            Mainload.Tip_Show.Add(new List<string> { "0", "@ +$"
                        .Replace("@", AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]])
                        .Replace("$", Prop_Out[1])
                });
        }
        else
        {//如果剩余农户数量不足而无法储存全部农作物，全部储存完
         //存储确定关系
            bool PropOnly = false;
            // Partial pick: for example, stored 100 with FamilyData[5] at 30 adds 30, leaves 70 in
            // field 7, queues two tips and sets FamilyData[5] to "0".
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {
                if (Mainload.Prop_have[i][0] == Prop_Out[0])
                {
                    PropOnly = true;
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1])
                        + int.Parse(Mainload.FamilyData[5])).ToString();
                    break;
                }
            }
            if (PropOnly == false)
            {
                Mainload.Prop_have.Add(new List<string> { Prop_Out[0], Mainload.FamilyData[5] });
            }

            // Tips use "@ +$", with @ replaced by the prop's name and $ by the amount, giving the
            // name followed by " +30".
            FinalAdd = int.Parse(Mainload.FamilyData[5]);

            //建筑被采摘，减少部分农作物
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7] = (int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])
                - int.Parse(Mainload.FamilyData[5])).ToString();

            //显示收到
            Mainload.Tip_Show.Add(new List<string> { "0", "@ +$"
                        .Replace("@", AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]])
                        .Replace("$", Mainload.FamilyData[5])
                });

            //显示收到
            Mainload.Tip_Show.Add(new List<string> 
            {
                "1",
                AllText.Text_TipShow[21][Mainload.SetData[4]]
            });

            //减少库存农户数量
            Mainload.FamilyData[5] = "0";
        }

        //资源捕捉
        Prop_Out[1] = Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];

        //强制更新一次
        MonthLast = -1;

        //记录产出过程
        if (FinalAdd > 0)
        {
            // Field 14 is a '|' list of '@' records. Each record whose first part equals the prop
            // ID has its sixth part (index 5) increased by FinalAdd, with the other parts copied,
            // and the list is rejoined in the same order.
            string[] NongZhuChanBV = Mainload.NongZ_now[SceneIndex][NongZindex][14].Split('|');
            // The "null" text marks that no record has been appended yet, so the first record goes
            // in without a leading '|'.
            string NongZhuChanStory = "null";
            for (int asd = 0; asd < NongZhuChanBV.Length; asd++)
            {
                //是否是当前服务达成的
                if (NongZhuChanBV[asd].Split('@')[0] == Prop_Out[0])
                {
                    //详细归纳源头，@shouhuo农作物收获量@shouyi农作物价格（不含病虫害系数）
                    /*[0]获取道具ID
                         * [1]综合贡献度
                         * [2]达成天数
                         * [3]收获量
                         * [4]收益量
                         * */
                    NongZhuChanBV[asd] =
                        NongZhuChanBV[asd].Split('@')[0] + "@"
                        + NongZhuChanBV[asd].Split('@')[1] + "@"
                        + NongZhuChanBV[asd].Split('@')[2] + "@"
                        + NongZhuChanBV[asd].Split('@')[3] + "@"
                        + NongZhuChanBV[asd].Split('@')[4] + "@"
                         + (int.Parse(NongZhuChanBV[asd].Split('@')[5]) + FinalAdd).ToString()
                        ;

                    if (NongZhuChanStory == "null")
                    {
                        NongZhuChanStory = NongZhuChanBV[asd];
                    }
                    else
                    {
                        NongZhuChanStory = NongZhuChanStory + "|" + NongZhuChanBV[asd];
                    }
                }
                else//直接记录
                {
                    if (NongZhuChanStory == "null")
                    {
                        NongZhuChanStory = NongZhuChanBV[asd];
                    }
                    else
                    {
                        NongZhuChanStory = NongZhuChanStory + "|" + NongZhuChanBV[asd];
                    }
                }

            }

            // Field 14 is written back only when FinalAdd is above zero, so a pick with no storage
            // left leaves it untouched.
            Mainload.NongZ_now[SceneIndex][NongZindex][14] = NongZhuChanStory;
        }
    }

    //解雇时归还农户服务资源
    void BackNongHu()
    {
        // Returns NeedNonghuNum to the pool only while the building is assigned; the flag and
        // fields 8 and 9 are left unchanged.
        if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
        {
            Mainload.LastNonghuNum_Open[0] = Mainload.LastNonghuNum_Open[0] + NeedNonghuNum;
        }
    }

}
