/*
 * Runs one production building in a farm scene. It sits under a PerBuildScene, and its row in
 * Mainload.BuildInto_z is found by the parent's sibling index. AnPaiNongHuAuto assigns or frees
 * farmers from the shared pool Mainload.LastNonghuNum_Open[1]. UpdateShow, run once per game
 * month, turns whole 12-month periods since the last collection time into stored output. GetPropBT
 * moves stored output into Mainload.Prop_have, capped by Mainload.FamilyData[5], and adds the
 * amount to a record in the farm data, while Prop_Out mirrors the stored count and drives the
 * collect button in UpdateShowB.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YuTangShow : MonoBehaviour
{
	//obj
	private GameObject _NoManTip, _GetPropBT;

	//int
    private float NeedNonghuNum;//需要的农户数量
	/// <summary>
	/// Parsed from field 1 of Mainload.SceneID; with NongZindex it selects this farm's row in
	/// Mainload.NongZ_now.
	/// </summary>
	private int SceneIndex;//场景id
    private int NongZindex;//农site
    private int BuildClassID;//建筑id

    /// <summary>
    /// Month last handled; -1 forces UpdateShow on the next fixed step.
    /// </summary>
    private int MonthLast;//检测时间

    /// <summary>
    /// [0] is the output prop id and [1] the stored count as a string, kept in step with column 7
    /// of this building's row.
    /// </summary>
    private List<string> Prop_Out;
	/// <summary>
	/// Fixed steps before the farmer check starts running; the starting value comes from
	/// TrueRandom.
	/// </summary>
	private int UpdateCD_now, UpdateCD_Max=60;
	/// <summary>
	/// Months per output period; only whole periods produce output.
	/// </summary>
	private int GetPropTimeCD=12;//12个月

	private void Awake()
	{
		//obj
		_NoManTip=transform.Find("UIBT").Find("NoManTip").gameObject;
		_GetPropBT=transform.Find("UIBT").Find("GetPropBT").gameObject;

	}
		
	private void Start()
	{
		transform.Find("UIBT").Find("GetPropBT").GetComponent<Button>().onClick.AddListener(GetPropBT);
		
		InitData();
		InitShow();
		InitSize();
	}

	private void FixedUpdate()
    {
    	UpdateData();

    	if (MonthLast!=Mainload.Time_now[1])
    	{
    		MonthLast=Mainload.Time_now[1];
    		UpdateShow();
    	}
    }

    private void InitData()
    {
    	UpdateCD_now=TrueRandom.GetRanom(UpdateCD_Max);
    	
    	MonthLast=-1;

        SceneIndex=int.Parse(Mainload.SceneID.Split('|')[1]);
        NongZindex=int.Parse(Mainload.SceneID.Split('|')[2]);

        // Row columns used here: 1 build class, 2 an input to the output formula, 7 stored output,
        // 8 last collection time as 'year|month', 9 farmer flag '0' or '1'.
        BuildClassID=int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][1]);

        // Field 3 of the class row is '|'-separated; its part 3 holds the farmer need after '@'.
        NeedNonghuNum=float.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[3].Split('@')[1]);

        // Part 2 holds the output entry before '@' as '~'-separated fields: the prop id, then a
        // value passed to NongZAniamalOut.
        Prop_Out=new List<string>{Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[0],Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]};
        
        if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9]=="0")
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu=false;
        }
        else
        {
            transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu=true;
        }
        // Mode 0 re-takes farmers for a building saved as assigned, or switches it off when the
        // pool is short.
        AnPaiNongHuAuto(0);
    }

    private void InitShow()
    {
    	transform.Find("UIBT").Find("NoManTip").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1219][Mainload.SetData[4]];
    }

	private void InitSize()
    {
    	if (Mainload.SetData[4]==0)
    	{
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta=new Vector2(1.2f,0.4f);
    	}
    	else
    	{
            transform.Find("UIBT").Find("NoManTip").GetComponent<RectTransform>().sizeDelta=new Vector2(1.5f,0.4f);
    	}
    }

    private void UpdateData()
    {
    	// The counter never resets, so once it reaches UpdateCD_Max the mode 1 check runs on every
    	// fixed step; the random start only spreads out when each building begins.
    	if (UpdateCD_now<UpdateCD_Max){UpdateCD_now++;}
    	else
    	{
            AnPaiNongHuAuto(1);
    	}
    }

    private void UpdateShowB()
    {
        // In build, edit or fertilize mode both overlays are hidden; the auto-collect block below
        // still runs in every mode.
        if (Mainload.isBuildEdit||Mainload.isBuildMode||Mainload.isShiFeiMode)
        {
            if (_NoManTip.activeSelf){_NoManTip.SetActive(false);}
            if (_GetPropBT.activeSelf){_GetPropBT.SetActive(false);}
        }
        else
        {
             // Writes only when the tip differs from the wanted state, which is shown exactly when
             // no farmers are assigned.
             if (_NoManTip.activeSelf==transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                _NoManTip.SetActive(!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu);
            }  

            if (int.Parse(Prop_Out[1])>0)
            {
                if (!_GetPropBT.activeSelf){_GetPropBT.SetActive(true);}
            }
            else
            {
                if (_GetPropBT.activeSelf){_GetPropBT.SetActive(false);}
            }
        }

        // With auto-collect on for this farm, any stored output is set to zero without being added
        // to props, and the collection time becomes month 12 of the year in the farm's column 25.
        if (Mainload.isAutoJiaoZuThisNongZ)
        {
            if (Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]!="0")
            {    
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]="0";
                Prop_Out[1]=Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.NongZ_now[SceneIndex][NongZindex][25]+"|12";
                _GetPropBT.SetActive(false);
            }
        }
    }

    private void AnPaiNongHuAuto(int id)
    {
        // Mode 0 runs once from InitData. An assigned building takes its farmers from the pool or,
        // if the pool is short, becomes unassigned, and any unassigned building gets its
        // collection time set to now, so months without farmers never count toward output.
        if (id==0)//人口控制
        {
            if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[1]>=NeedNonghuNum)
                {
                  Mainload.LastNonghuNum_Open[1]=Mainload.LastNonghuNum_Open[1]-NeedNonghuNum;   
                }   
                else
                {
                    transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu=false;
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9]="0";
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.Time_now[0].ToString()+"|"+Mainload.Time_now[1].ToString();
                }
            }
            else
            {
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.Time_now[0].ToString()+"|"+Mainload.Time_now[1].ToString();
            }
        }
        else if (id==1)
        {
            // Mode 1: an unassigned building takes farmers as soon as the pool has enough, e.g.
            // pool 5 with need 2 leaves 3; while it cannot, its collection time keeps moving to
            // now.
            if (!transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            {
                if (Mainload.LastNonghuNum_Open[1]>=NeedNonghuNum)
                {
                  Mainload.LastNonghuNum_Open[1]=Mainload.LastNonghuNum_Open[1]-NeedNonghuNum;   

                  transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu=true;
                  Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9]="1";
                  Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.Time_now[0].ToString()+"|"+Mainload.Time_now[1].ToString();
                }
                else
                {
                    Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.Time_now[0].ToString()+"|"+Mainload.Time_now[1].ToString();
                }
            }
            else
            {
                // An assigned building gives its farmers back only when the pool has gone
                // negative, e.g. pool -1 with need 2 becomes 1 and the building is unassigned.
                if (Mainload.LastNonghuNum_Open[1]<0)
                {
                  Mainload.LastNonghuNum_Open[1]=Mainload.LastNonghuNum_Open[1]+NeedNonghuNum;   

                  transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu=false;
                  Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][9]="0";
                  Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.Time_now[0].ToString()+"|"+Mainload.Time_now[1].ToString();
                }

            }
        }
        UpdateShowB();
    }

	private void UpdateShow()
    {
        string[] ReciTime=Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8].Split('|');//回收时间

        int Part_time=0;//相对值
        List<string> Now_time=new List<string>{ReciTime[0],ReciTime[1]};//既定时间

        // Column 25 of the farm data is a year; a collection time in or before that year is
        // replaced by month 12 of that year.
        if (int.Parse(ReciTime[0])>int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))
        {            
            // Elapsed months, e.g. from 5|3 to 7|5 gives 2*12+2=26.
            Part_time=(Mainload.Time_now[0]-int.Parse(ReciTime[0]))*12+(Mainload.Time_now[1]-int.Parse(ReciTime[1]));
        }
        else//建造时间之前~
        {
            Now_time=new List<string>{Mainload.NongZ_now[SceneIndex][NongZindex][25],"12"};
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=Mainload.NongZ_now[SceneIndex][NongZindex][25]+"|12";//设置开始时间为农主时间;
            Part_time=(Mainload.Time_now[0]-int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))*12+(Mainload.Time_now[1]-12);
        }

        if (Part_time>=GetPropTimeCD)
        {
            // Part_time is an int, so this is integer division: 26 months give Num 2 with 2 months
            // left over.
            int Num=Mathf.FloorToInt(Part_time/GetPropTimeCD);

            // Adds Num periods of NongZAniamalOut output, computed from the output entry's second
            // '~' field, the farm's column 3 and the row's column 2.
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]=(int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])+Num*FormulaData.NongZAniamalOut(int.Parse(Mainload.AllBuilddata[BuildClassID][3].Split('|')[2].Split('@')[0].Split('~')[1]),int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][3]),int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][2]))).ToString();
        
            //修改回收时间
            int A=Mathf.FloorToInt((int.Parse(Now_time[1])+Num*GetPropTimeCD-1)/12f);
            // With A from the line above, the time moves forward by exactly Num*12 months so
            // leftover months carry over: from 5|3 with Num 2, A=floor(26/12)=2 and B=27%12=3,
            // giving 7|3; from 5|12 with Num 1, B=0 becomes 12, giving 6|12.
            int B=(int.Parse(Now_time[1])+Num*GetPropTimeCD)%12;
            if (B==0){B=12;}
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][8]=(int.Parse(Now_time[0])+A).ToString()+"|"+B.ToString();
            Prop_Out[1]=Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];//数量变化
        }
        else
        {
            // ReciTime still holds the value read before any rewrite, so a time in or before the
            // farm's year clears the stored output.
            if (int.Parse(ReciTime[0])<=int.Parse(Mainload.NongZ_now[SceneIndex][NongZindex][25]))//上一次清空
            {Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]="0";}

            Prop_Out[1]=Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];//数量变化
        }
    }   

    private void GetPropBT()
    {
        int Num_have=0;
        // FamilyData[5] is the amount that can still be taken; all stored output fits when it is
        // not larger, e.g. 8 stored with 10 allowed takes 8 and leaves 2.
        if (int.Parse(Prop_Out[1])<=int.Parse(Mainload.FamilyData[5]))
        {
            bool isSame=false;
            for (var i=0;i<Mainload.Prop_have.Count;i++)
            {
                if (Mainload.Prop_have[i][0]==Prop_Out[0])
                {
                    isSame=true;
                    Mainload.Prop_have[i][1]=(int.Parse(Mainload.Prop_have[i][1])+int.Parse(Prop_Out[1])).ToString();
                    break;
                }
            }
            // Merges into an existing Prop_have entry for this prop id, otherwise adds a new one.
            if (!isSame){Mainload.Prop_have.Add(new List<string>{Prop_Out[0],Prop_Out[1]});}
            Num_have=int.Parse(Prop_Out[1]);
            Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]="0";
            Mainload.FamilyData[5]=(int.Parse(Mainload.FamilyData[5])-int.Parse(Prop_Out[1])).ToString();
            Mainload.Tip_Show.Add(new List<string>{"0","@ +$".Replace("@",AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]]).Replace("$",Prop_Out[1])});
        }
        else
        {
            // Otherwise only the allowed amount is taken, e.g. 8 stored with 3 allowed takes 3 and
            // leaves 5 stored; the type 1 tip is added even when nothing is taken.
            if (int.Parse(Mainload.FamilyData[5])>0)
            {
                bool isSame=false;
                for (var i=0;i<Mainload.Prop_have.Count;i++)
                {
                    if (Mainload.Prop_have[i][0]==Prop_Out[0])
                    {
                        isSame=true;
                        Mainload.Prop_have[i][1]=(int.Parse(Mainload.Prop_have[i][1])+int.Parse(Mainload.FamilyData[5])).ToString();
                        break;
                    }
                }
                if (!isSame){Mainload.Prop_have.Add(new List<string>{Prop_Out[0],Mainload.FamilyData[5]});}
                Num_have=int.Parse(Mainload.FamilyData[5]);
                Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7]=(int.Parse(Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7])-int.Parse(Mainload.FamilyData[5])).ToString();
                Mainload.Tip_Show.Add(new List<string>{"0","@ +$".Replace("@",AllText.Text_AllProp[int.Parse(Prop_Out[0])][Mainload.SetData[4]]).Replace("$",Mainload.FamilyData[5])});
                Mainload.FamilyData[5]="0";
            }
            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[21][Mainload.SetData[4]]});
        }
        Prop_Out[1]=Mainload.BuildInto_z[transform.parent.GetSiblingIndex()][7];//数量变化

        // Forces UpdateShow on the next fixed step so the row is re-evaluated.
        MonthLast=-1;
        if (Num_have>0)
        {
            // Column 14 is a '|'-separated list of '@' records. The record whose field 0 is this
            // prop id gets Num_have added to field 5, the rest are copied as they are, and "null"
            // marks that nothing has been appended yet.
            string[] data=Mainload.NongZ_now[SceneIndex][NongZindex][14].Split('|');
            string NewData="null";
            for (var i=0;i<data.Length;i++)
            {
                if (data[i].Split('@')[0]==Prop_Out[0])
                {
                    data[i]=data[i].Split('@')[0]+"@"+data[i].Split('@')[1]+"@"+data[i].Split('@')[2]+"@"+data[i].Split('@')[3]+"@"+data[i].Split('@')[4]+"@"+(int.Parse(data[i].Split('@')[5])+Num_have).ToString();
                     if (NewData=="null"){NewData=data[i];}
                    else{NewData=NewData+"|"+data[i];}
                }
                else
                {
                    if (NewData=="null"){NewData=data[i];}
                    else{NewData=NewData+"|"+data[i];}
                }
            }
            Mainload.NongZ_now[SceneIndex][NongZindex][14]=NewData;
        }
    }

  	private void BackNongHu()//返还已占用农户
    {
        if (transform.parent.GetComponent<PerBuildScene>().isAnPaiNonghu)
            Mainload.LastNonghuNum_Open[1]=Mainload.LastNonghuNum_Open[1]+NeedNonghuNum; 
    }
}
