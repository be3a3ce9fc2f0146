/*
 * Shows the current city's ShangHui members and tasks, which are stored as '|' and '@' delimited
 * strings in Mainload.ShangHui_now[CityID]. OnEnableData loads or creates the member string, ages
 * each contribution by the years since the last visit, sorts members by contribution and drops
 * expired tasks. OnEnableShow then draws from the fields that OnEnableData filled, so the two
 * always run in that order: on enable, through updateShow or UpdateShow, and whenever the count of
 * Mainload.MenKe_Now changes. The two buttons gate the sibling panels PanelB and PanelC.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class CityShangHuiPanelA : MonoBehaviour
{
    /// <summary>
    /// Count of Mainload.MenKe_Now at the last load; Update rebuilds the panel when the live count
    /// differs.
    /// </summary>
    int MenkeLast;
    int LvNeedIntoSH;
    int CityID;
    string[] AllMemberShangHui;
    string NewMemberSHData;
    int YearLastCome;
    /// <summary>
    /// Month of the last task refresh. It starts at 0 for each instance and is never saved, so the
    /// first load runs the monthly branch unless the current month is 0.
    /// </summary>
    int MonthLastCome;
    /// <summary>
    /// True when an entry has field 0 "-1" and field 3 not "-1"; it sets the member button label,
    /// enables task actions and is required by TaskBT.
    /// </summary>
    bool isHaveMemberYour;
    bool isHaveTaskYour;
    /// <summary>
    /// Member entries in ascending order of contribution (field 2), so the last element has the
    /// highest.
    /// </summary>
    List<string> AllMemberSH_Rank;
    string[] TaskData;
    /// <summary>
    /// Contribution of the "-1" entry. If no such entry exists, the value from an earlier load is
    /// kept.
    /// </summary>
    float GX_Your;
    GameObject PerMBShangHuiA;
    GameObject PerTaskSHA;
    /// <summary>
    /// Prefabs are loaded in Awake because OnEnable runs before Start and already instantiates
    /// them.
    /// </summary>
    void Awake()
	{
        PerMBShangHuiA = Resources.Load("PerMBShangHui") as GameObject;
        PerTaskSHA = Resources.Load("PerTaskShangHui") as GameObject;
    }
    void Start() 
	{
        transform.Find("MemberBT").GetComponent<Button>().onClick.AddListener(MemberBT);
        transform.Find("TaskBT").GetComponent<Button>().onClick.AddListener(TaskBT);
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        InitShow();
    }
    void OnEnable()
	{
        // Each time the panel is enabled it starts 500 units to the right and slides to x=0 over
        // 0.3 s with an OutBack overshoot.
        transform.localPosition=new Vector3(500, -460, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
	{
        if (MenkeLast!=Mainload.MenKe_Now.Count) 
		{
            MenkeLast=Mainload.MenKe_Now.Count;
            updateShow();
        }
    }
    public void updateShow()
	{
        OnEnableData();
        OnEnableShow();
    }
    void InitShow()
	{
        transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[180][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text=AllText.Text_UIA[181][Mainload.SetData[4]];
        transform.Find("TaskBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[182][Mainload.SetData[4]];
    }
    void OnEnableData()
	{
        MenkeLast=Mainload.MenKe_Now.Count;
        // The city index is the second '|' part of SceneID.
        CityID=int.Parse(Mainload.SceneID.Split('|')[1]);
        AllMemberShangHui=new string[0];//商会成员
        // "null" means the city has no members yet. The generated list is stamped with the current
        // year, so zero years are applied below.
        if (Mainload.ShangHui_now[CityID][0]=="null") 
		{
            Mainload.ShangHui_now[CityID][0]=FormulaData.InitShangHuiMember(CityID);
            Mainload.ShangHui_now[CityID][2]=Mainload.Time_now[0].ToString();
        }
        AllMemberShangHui=Mainload.ShangHui_now[CityID][0].Split('|');
        YearLastCome=int.Parse(Mainload.ShangHui_now[CityID][2]);//上次刷新商会信息的年份
        LvNeedIntoSH=int.Parse(Mainload.ShangHui_now[CityID][4]);//进入商会所需等级
        isHaveMemberYour=false;
        AllMemberSH_Rank=new List<string>();
        for (int i=0; i<AllMemberShangHui.Length; i++)
		{
            // The entry is aged by Time_now[0]-YearLastCome years. The returned entry must keep at
            // least four '@' fields, because fields 2 and 3 are read below.
            AllMemberShangHui[i]=FormulaData.AutoUpdateSH_GongXian(AllMemberShangHui[i].Split('@'),Mainload.Time_now[0]-YearLastCome,CityID);//自动刷新商会贡献度
            if (i==0) 
			{
                // Only the first three fields are written back to the stored string; field 3 is
                // used only for this load.
                NewMemberSHData=AllMemberShangHui[i].Split('@')[0]+"@"+AllMemberShangHui[i].Split('@')[1]+"@"+AllMemberShangHui[i].Split('@')[2];
                AllMemberSH_Rank.Add(AllMemberShangHui[i]);
            }
            else
			{
                NewMemberSHData=NewMemberSHData+"|"+AllMemberShangHui[i].Split('@')[0]+"@"+AllMemberShangHui[i].Split('@')[1]+"@"+AllMemberShangHui[i].Split('@')[2];
                bool isAdd=false;
                // Insertion sort before the first entry that is greater or equal. Contributions 5,
                // 3, 5 give [5], then [3,5], then the second 5 goes in at index 1: [3,5,5].
                for (int j=0; j<AllMemberSH_Rank.Count; j++)//根据贡献度排序
				{
                    if (float.Parse(AllMemberShangHui[i].Split('@')[2])<=float.Parse(AllMemberSH_Rank[j].Split('@')[2])) 
					{
                        AllMemberSH_Rank.Insert(j,AllMemberShangHui[i]);
                        isAdd=true;
                        break;
                    }
                }
                if (!isAdd) 
				{
                    AllMemberSH_Rank.Add(AllMemberShangHui[i]);
                }
            }
            if (AllMemberShangHui[i].Split('@')[0]=="-1"&&AllMemberShangHui[i].Split('@')[3]!="-1") 
			{
                isHaveMemberYour=true;
                GX_Your=float.Parse(AllMemberShangHui[i].Split('@')[2]);
            }
        }
        Mainload.ShangHui_now[CityID][0]=NewMemberSHData;//成员数据整理录入
        // The year is stamped so that the next load ages contributions only by the years after
        // this one.
        Mainload.ShangHui_now[CityID][2]=Mainload.Time_now[0].ToString();
        string NewTaskData="null";
        if (Mainload.ShangHui_now[CityID][1]!="null") 
		{                                                       //任务有效性检验
            string[] LastTaskData=Mainload.ShangHui_now[CityID][1].Split('|');
            for (int i=0; i<LastTaskData.Length; i++)
			{
                // Field 6 holds the deadline as "year^month". A task is kept only while it is
                // strictly later: at year 3 month 5, a deadline of 3^6 stays and 3^5 is dropped.
                int ZTime=int.Parse(LastTaskData[i].Split('@')[6].Split('^')[0]);
                int YTime=int.Parse(LastTaskData[i].Split('@')[6].Split('^')[1]);
                if (Mainload.Time_now[0]<ZTime||Mainload.Time_now[0]==ZTime&&Mainload.Time_now[1]<YTime) 
				{
                    if (NewTaskData=="null") 
					{
                        NewTaskData=LastTaskData[i];
                    }
                    else
					{
                        NewTaskData=NewTaskData+"|"+LastTaskData[i];
                    }
                }
            }
        }
        if (MonthLastCome!=Mainload.Time_now[1]) 
		{
            MonthLastCome=Mainload.Time_now[1];
            // This requires NewTaskData to be "null", so Split gives one element and the roll is
            // compared with 20. A task is created only when no unexpired task is left.
            if (TrueRandom.GetRanom(100)>NewTaskData.Split('|').Length*20&&NewTaskData=="null") 
			{
                NewTaskData=FormulaData.CreatTaskSH(CityID);
            }
            // The filtered task list is written back only in this monthly branch. Otherwise
            // TaskData below is read from the stored string as it is.
            Mainload.ShangHui_now[CityID][1]=NewTaskData;
            Mainload.ShangHui_now[CityID][2]=Mainload.Time_now[0].ToString();
        }
        TaskData=new string[0];
        if (Mainload.ShangHui_now[CityID][1]!="null") 
		{
            TaskData=Mainload.ShangHui_now[CityID][1].Split('|');
        }
    }
    void OnEnableShow()
	{
        transform.Find("Title").GetComponent<Text>().text=AllText.Text_UIA[185][Mainload.SetData[4]];
        if (isHaveMemberYour) 
		{
            transform.Find("MemberBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[183][Mainload.SetData[4]];
        }
        else
		{
            transform.Find("MemberBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[184][Mainload.SetData[4]];
        }
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every old child is removed.
        for (int i=0; i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // The width counts every ranked entry, including the ones skipped below.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 70+120*AllMemberSH_Rank.Count);
        int UpdateShowIndex=0;
        // The loop walks from the highest contribution, so Rank 1 is the largest. Entries whose
        // field 3 is "-1" are not drawn and take no slot; the third drawn card sits at
        // x=70+120*2=310.
        for (int i=AllMemberSH_Rank.Count-1; i>=0; i--)
		{
            if (AllMemberSH_Rank[i].Split('@')[3]!="-1") 
			{
                GameObject PerMBShangHuiB=Instantiate(PerMBShangHuiA);
                PerMBShangHuiB.transform.GetComponent<PerMBShangHui>().MemberData=AllMemberSH_Rank[i].Split('@');
                PerMBShangHuiB.transform.GetComponent<PerMBShangHui>().Rank=UpdateShowIndex+1;
                PerMBShangHuiB.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerMBShangHuiB.transform.localScale=new Vector3(1,1,1);
                PerMBShangHuiB.transform.localPosition=new Vector3(70+120*UpdateShowIndex, 30, 0);
                UpdateShowIndex++;
            }
        }
        for (int i=0; i<transform.Find("AllTask").Find("Viewport").Find("Content").childCount; i++) 
		{
            Destroy(transform.Find("AllTask").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // 30 units plus 60 per task. Row i sits at y=-10-60*i.
        transform.Find("AllTask").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30+60*TaskData.Length);
        isHaveTaskYour=false;
        for (int i=0; i<TaskData.Length; i++)
		{
            // Field 1 "-1" marks a task held by the "-1" side, and TaskBT then refuses a new one.
            if (TaskData[i].Split('@')[1]=="-1") 
			{
                isHaveTaskYour=true;
            }
            GameObject PerTaskSHB=Instantiate(PerTaskSHA);
            PerTaskSHB.name=i.ToString();
            PerTaskSHB.transform.GetComponent<PerTaskShangHui>().isCanAct=isHaveMemberYour;
            PerTaskSHB.transform.SetParent(transform.Find("AllTask").Find("Viewport").Find("Content"));
            PerTaskSHB.transform.localScale=new Vector3(1,1,1);
            PerTaskSHB.transform.localPosition=new Vector3(10, -10-60*i, 0);
        }
    }
    void MemberBT()
	{
        // The family level FamilyData[2] must reach the entry level read from field 4 of the city
        // record.
        if (int.Parse(Mainload.FamilyData[2])>=LvNeedIntoSH) 
		{
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.Find("PanelC").gameObject.SetActive(false);
            transform.parent.Find("PanelD").gameObject.SetActive(false);
        }
        else
		{
            // The "@" in the tip text is replaced by the required level.
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[25][Mainload.SetData[4]].Replace("@",LvNeedIntoSH.ToString())});
        }
    }
    void TaskBT()
	{
        if (isHaveMemberYour)
		{
            if (!isHaveTaskYour)
			{
                // Both values are set before PanelC is activated. The list is handed over by
                // reference, so PanelC shares this instance rather than a copy.
                transform.parent.Find("PanelC").GetComponent<CityShangHuiPanelC>().GX_Your=GX_Your;
                transform.parent.Find("PanelC").GetComponent<CityShangHuiPanelC>().AllMemberSH_Rank=AllMemberSH_Rank;
                transform.parent.Find("PanelC").gameObject.SetActive(true);
                transform.parent.Find("PanelB").gameObject.SetActive(false);
                transform.parent.Find("PanelD").gameObject.SetActive(false);
            }
            else
			{
                Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[26][Mainload.SetData[4]]});
            }
        }
        else
		{
            Mainload.Tip_Show.Add(new List<string>(){"1",AllText.Text_TipShow[27][Mainload.SetData[4]]});
        }
    }
    /// <summary>
    /// Same steps as updateShow; PanelB calls this one after changing the member string.
    /// </summary>
    public void UpdateShow()
	{
        OnEnableData();
        OnEnableShow(); 
    }
    /// <summary>
    /// Hides the three sibling panels and clears Mainload.isCityShangHuiPanelOpen; this panel's own
    /// active state is not changed here.
    /// </summary>
    void CloseBT()
	{
        transform.parent.Find("PanelB").gameObject.SetActive(false);
        transform.parent.Find("PanelC").gameObject.SetActive(false);
        transform.parent.Find("PanelD").gameObject.SetActive(false);
        Mainload.isCityShangHuiPanelOpen=false;
    }
}
