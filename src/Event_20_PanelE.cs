/*
 * Builds a scrolling list with one row for each place the player owns, plus an extra row when
 * Mainload.NuLiNum is above zero, and uses it to commit troops to a war for family event 22 or 77.
 * Owned places are collected from Mainload.CityData_now on each enable, and the list is rebuilt
 * from the prefab loaded in Awake. ChangeJunNum adjusts the running total AllJunNumYuanZhu by a
 * signed amount and redisplays it. On confirm, a total above the gap in the event string makes
 * every row dispatch. It also adds troops and morale to the matching war, applies the relax bonus
 * and closes the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelE : MonoBehaviour
{
    public int ShijiaEventID;                                      //大时间的ID
    /// <summary>
    /// Reset to 0 on each enable and changed only through ChangeJunNum. SureBT compares it with the
    /// gap and adds it to the war.
    /// </summary>
    private int AllJunNumYuanZhu;                                  //已选中援助的士兵数量
    /// <summary>
    /// Each entry has the form "district|place": -1 for the city in slot 0, otherwise the slot
    /// minus one. These strings become the row names.
    /// </summary>
    private List<string> AllCityYours;                             //所有的城池属性
    private GameObject PerJunTaskYuanZhuA;                         //人物框

    private void Awake()
    {
        // Loaded once in Awake, so each enable can instantiate rows without reloading the prefab.
        PerJunTaskYuanZhuA = Resources.Load("PerJunTaskYuanZhu") as GameObject;                 //预制体指定
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);                                 //点击关闭
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);                                   //点击确定
        InitShow();                                                                                                    //初始化显示
    }

    void OnEnable()
    {
        OnEnableData();                                                      //启动的时候初始化数据
        OnEnableShow();                                                      //启动的时候初始化显示
    }

    private void InitShow()
    {          //初始化显示
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];                   //按钮是确定
    }

    /// <summary>
    /// A place counts as the player's when the first '|' part of its owner field is "-1". The owner
    /// field is column 1 for the city in slot 0 and column 0 for the other slots. Example: district
    /// 3 with an owned city and an owned slot 2 gives "3|-1" and "3|1".
    /// </summary>
    private void OnEnableData()
    {             //启动的时候初始化数据
        AllJunNumYuanZhu = 0;                               //初始化援助0
        AllCityYours = new List<string>();                          //准备遍历的文字列表
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {   //遍历城池大区域
            for (int j = 0; j < Mainload.CityData_now[i].Count; j++)
            {   //遍历城池小区域
                if (j == 0)
                {              //是城池
                    if (Mainload.CityData_now[i][j][1].Split('|')[0] == "-1")
                    {   //是玩家自己的
                        AllCityYours.Add(i.ToString() + "|" + (-1).ToString());                                      //添加
                    }
                }
                else
                {                                               //是小城
                    if (Mainload.CityData_now[i][j][0].Split('|')[0] == "-1")
                    {   //是玩家自己的
                        AllCityYours.Add(i.ToString() + "|" + (j - 1).ToString());                                   //添加
                    }
                }
            }
        }
    }

    private void OnEnableShow()
    {              //启动的时候初始化显示
        // Destroy only takes effect after the current frame, so childCount stays stable during
        // this loop and each old row is reached once.
        for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
        {  //遍历所有子类
            Destroy(transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).gameObject);    //删除
        }
        // Height is 50 plus 75 per row, the extra row included when present.
        int RowStart = Mainload.NuLiNum > 0 ? 1 : 0;                                          //额外行
        // Example: 3 owned places plus the extra row gives 50 + 75 × 4 = 350.
        transform.Find("AllCheng").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50f + 75f * (AllCityYours.Count + RowStart));     //重设大小
        if (Mainload.NuLiNum > 0)
        {              //有存在武将的
            GameObject NewYuanZhu = GameObject.Instantiate(PerJunTaskYuanZhuA);                 //实例化人物
            // The extra row gets the fixed name "-1|-1" and sits at -45, the slot that the city
            // rows skip when RowStart is 1.
            NewYuanZhu.name = "-1|-1";                                                          //特殊名字
            NewYuanZhu.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));  //放置
            NewYuanZhu.transform.localScale = new Vector3(1, 1, 1);                             //大小
            NewYuanZhu.transform.localPosition = new Vector3(0f, -45f - 0f * 75f, 0f);     //位置
        }
        // Each row is named by its AllCityYours entry. With the extra row present, the first city
        // row sits at -45 - 75 + 1 = -119.
        for (int i = 0; i < AllCityYours.Count; i++)
        {   //遍历这些属性
            GameObject NewYuanZhu = GameObject.Instantiate(PerJunTaskYuanZhuA);                 //实例化人物
            NewYuanZhu.name = AllCityYours[i];                                                  //命名
            NewYuanZhu.transform.SetParent(transform.Find("AllCheng").Find("Viewport").Find("Content"));  //放置
            NewYuanZhu.transform.localScale = new Vector3(1, 1, 1);                             //大小
            // Rows step down by 75 from -44, starting below the extra row when present.
            NewYuanZhu.transform.localPosition = new Vector3(0f, -45f - (i + RowStart) * 75f + 1f, 0f);       //位置
        }
    }

    /// <summary>
    /// Adds a signed change to the total, so negative values lower it. It then rewrites TipA from
    /// template 530 with "@" replaced by the new total.
    /// </summary>
    public void ChangeJunNum(int ChangeNum)
    {   //武将数量修正
        AllJunNumYuanZhu += ChangeNum;                                          //援助数量修正
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[530][Mainload.SetData[4]].Replace("@", AllJunNumYuanZhu.ToString());    //进攻数量重新显示
    }

    /// <summary>
    /// Any ShijiaEventID other than 22 or 77 makes the button do nothing.
    /// </summary>
    private void SureBT()
    {                //点击展示
        if (ShijiaEventID == 22)
        {          //状态是夺城时家支持攻城的
            // The gap is part 3 of the '@'-split field 3 of Mainload.Event_now[0][1], and the
            // total must exceed it strictly: with a gap of 5, at least 6 are needed.
            if (AllJunNumYuanZhu > int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[3]))
            {     //武将数量得大于缺口数量
                // SureChuZheng is called on every row in the list, including the "-1|-1" row.
                for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
                {  //遍历武将
                    transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunTaskYuanZhu>().SureChuZheng();  //确认出征
                }
                #region 一些数据
                int ydistrictid = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]);                //区域ID
                int ycityid = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[1]);                    //城池ID
                int ymemberindex = FormulaData.Get_Memberindex(ydistrictid, ycityid, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);   //成员Index
                #endregion
                #region 增加战事军队
                // Only the first war in WarEvent_Now whose column 3 "a|b" equals parts 1 and 2 of
                // the event's field 3 is reinforced. Troops go into column 4, and
                // FormulaData.AddJunShiQIForYuanZhu of the total goes into column 5. If no war
                // matches, nothing changes.
                for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
                {  //遍历支持
                    if (Mainload.WarEvent_Now[i][3].Split('|')[0] == Mainload.Event_now[0][1].Split('|')[3].Split('@')[1] && Mainload.WarEvent_Now[i][3].Split('|')[1] == Mainload.Event_now[0][1].Split('|')[3].Split('@')[2])
                    {
                        Mainload.WarEvent_Now[i][4] = (int.Parse(Mainload.WarEvent_Now[i][4]) + AllJunNumYuanZhu).ToString();    //增加参战军队
                        Mainload.WarEvent_Now[i][5] = (int.Parse(Mainload.WarEvent_Now[i][5]) + FormulaData.AddJunShiQIForYuanZhu(AllJunNumYuanZhu)).ToString();    //增加军势
                        break;
                    }
                }
                #endregion
                FormulaData.AddRelaxForJunShijiaEvent(ydistrictid, ycityid, ymemberindex, AllJunNumYuanZhu);                 //增加家族放松老家的放松度
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));                //家族势威
                // Closing clears the shared panel flag and the backdrop and drops the event from
                // the front of Event_now, then hides the popup and this panel.
                Mainload.isShowPanel = false;                                                                                                          //没有展示面板
                transform.parent.parent.Find("Back").gameObject.SetActive(false);                                                                      //关闭底部面板
                Mainload.Event_now.RemoveAt(0);                                                                                                        //去掉当前时间
                transform.parent.gameObject.SetActive(false);                                                                                          //关闭弹窗板
                gameObject.SetActive(false);                                                                                                           //关闭显示
            }
            else
            {                                                                                          //武将数量小于缺口数量
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[220][Mainload.SetData[4]] });   //武将数量不足
            }
        }
        else if (ShijiaEventID == 77)
        {          //状态是夺城时军支持攻城的
            // Event 77 uses the same gap check and war update as event 22, but takes its relax
            // target from the king list instead of the event string.
            if (AllJunNumYuanZhu > int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[3]))
            {     //武将数量得大于缺口数量
                for (int i = 0; i < transform.Find("AllCheng").Find("Viewport").Find("Content").childCount; i++)
                {  //遍历武将
                    transform.Find("AllCheng").Find("Viewport").Find("Content").GetChild(i).GetComponent<PerJunTaskYuanZhu>().SureChuZheng();  //确认出征
                }
                #region 一些数据
                int ydistrictid = -2;                  //区域ID-2是因为--1是自己家族
                int ycityid = 0;                       //这个不重要
                int ymemberindex = -1;                 //成员Index
                // The member index is the first Member_King entry whose column 9, first '|' part,
                // has "5" after its '@'. It stays -1 if no entry matches.
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {            //遍历国王列表
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
                    {       //成员开启
                        ymemberindex = i;                      //当前Index
                        break;                                 //结束遍历
                    }
                }
                #endregion
                #region 增加战事军队
                for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
                {  //遍历支持
                    if (Mainload.WarEvent_Now[i][3].Split('|')[0] == Mainload.Event_now[0][1].Split('|')[3].Split('@')[1] && Mainload.WarEvent_Now[i][3].Split('|')[1] == Mainload.Event_now[0][1].Split('|')[3].Split('@')[2])
                    {
                        Mainload.WarEvent_Now[i][4] = (int.Parse(Mainload.WarEvent_Now[i][4]) + AllJunNumYuanZhu).ToString();    //增加参战军队
                        Mainload.WarEvent_Now[i][5] = (int.Parse(Mainload.WarEvent_Now[i][5]) + FormulaData.AddJunShiQIForYuanZhu(AllJunNumYuanZhu)).ToString();    //增加军势
                        break;
                    }
                }
                #endregion
                FormulaData.AddRelaxForJunShijiaEvent(ydistrictid, ycityid, ymemberindex, AllJunNumYuanZhu);                 //增加家族放松老家的放松度
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));                //家族势威
                Mainload.isShowPanel = false;                                                                                                          //没有展示面板
                transform.parent.parent.Find("Back").gameObject.SetActive(false);                                                                      //关闭底部面板
                Mainload.Event_now.RemoveAt(0);                                                                                                        //去掉当前时间
                transform.parent.gameObject.SetActive(false);                                                                                          //关闭弹窗板
                gameObject.SetActive(false);                                                                                                           //关闭显示
            }
            else
            {                                                                                          //武将数量小于缺口数量
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[220][Mainload.SetData[4]] });   //武将数量不足
            }
        }
    }

    /// <summary>
    /// Leaves the total and the event as they are and shows PanelA's choice buttons again.
    /// </summary>
    private void CloseBT()
    {                //点击关闭按钮
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();                //展示按钮
        gameObject.SetActive(false);                       //关闭显示
    }
}
