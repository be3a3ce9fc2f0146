/*
 * Shows the detail view for one member, read from the shared record
 * Mainload.HanMenMemberData_Click. Each time the panel is enabled, OnEnableData splits and copies
 * fields from that record, and OnEnableShow fills the labels from localized templates by replacing
 * "@" and "$". OnEnableShow also rebuilds the portrait and the two-column list of trait entries,
 * and sets which action buttons can be pressed. Awake loads the prefabs, and Start wires the
 * buttons and sets font sizes and button captions. Each action button hides sibling panels and
 * reopens PanelA or PanelC with a ShowID that selects the action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerMemberHanMenPanel: MonoBehaviour{//单独弟子面板
	/// <summary>
	/// Mode flag: 0 makes OnEnable slide the panel in, and makes CloseBT only clear
	/// Mainload.isMemberHanMenPanelOpen instead of hiding the parent.
	/// </summary>
	public int ShowID;

	private GameObject PerLiHuiA;//形象
	private GameObject PerCiTiao;


	//数据部分
	private string[] Data_A;//弟子数据
  	/// <summary>
  	/// Record elements 3 to 8 and 22, in that order. [0] is parsed as an int for the ActBT2 check;
  	/// the others are parsed as floats for the trait formula.
  	/// </summary>
  	private string[] Data_B;
	private string ShengYu;
	private string bodyNum;
	private string MeiLiNum;
	private string HunYinState;
	private string HuaiYunNum;
	private string SkillLv;




	/// <summary>
	/// Runs before OnEnable, which on first activation runs before Start, so the prefabs are loaded
	/// by the time OnEnableShow instantiates them.
	/// </summary>
	void Awake()
	{
		PerCiTiao=(GameObject)Resources.Load("PerCiTiao");
		PerLiHuiA=(GameObject)Resources.Load("PerLiHuiBig");
	}

	void Start()
	{
		//按钮相应
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

		transform.Find("ActBT0").GetComponent<Button>().onClick.AddListener(ActBTA);
		transform.Find("ActBT1").GetComponent<Button>().onClick.AddListener(ActBTB);
		transform.Find("ActBT2").GetComponent<Button>().onClick.AddListener(ActBTC);
		transform.Find("ActBT3").GetComponent<Button>().onClick.AddListener(ActBTD);
		transform.Find("ActBT4").GetComponent<Button>().onClick.AddListener(ActBTE);
		transform.Find("ActBT5").GetComponent<Button>().onClick.AddListener(ActBTF);





		initSize();
		initShow();
	}
	/// <summary>
	/// Runs on every activation, so reopening the panel after another member is clicked re-reads
	/// the shared record and redraws everything.
	/// </summary>
	void OnEnable()
	{
		OnEnableData();
		OnEnableShow();

		if(ShowID==0)
		{
			// Starts 500 units to the right and tweens x to 0 over 0.3 seconds; OutBack with
			// overshoot 1 slightly passes 0 before settling.
			transform.localPosition=new Vector3(500,-440,0);
			transform.DOLocalMoveX(0,0.3f).SetEase(Ease.OutBack,1f);
		}

	}

	/// <summary>
	/// SetData[4] is the text-table column used throughout; value 0 gets 16/18 point fonts and any
	/// other value gets 15/16.
	/// </summary>
	private void initSize()//初始大小
	{
		if(Mainload.SetData[4]==0)//中
		{
				transform.Find("Info").Find("Data_SY").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_NL").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_body").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_XF").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_ML").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_XY").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_XH").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_PX").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_TF").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_JN").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_Wen").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_Wu").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_Shang").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_Yi").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("Data_JM").GetComponent<Text>().fontSize=16;
				transform.Find("ActBT0").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("ActBT1").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("ActBT2").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("ActBT3").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("ActBT4").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("ActBT5").Find("Text").GetComponent<Text>().fontSize=18;
				transform.Find("TipA").GetComponent<Text>().fontSize=16;
				transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().fontSize=16;

				
		}else
		{
			transform.Find("Info").Find("Data_SY").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_NL").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_body").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_XF").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_ML").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_XY").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_XH").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_PX").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_TF").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_JN").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_Wen").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_Wu").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_Shang").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_Yi").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("Data_JM").GetComponent<Text>().fontSize=15;
			transform.Find("ActBT0").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("ActBT1").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("ActBT2").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("ActBT3").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("ActBT4").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("ActBT5").Find("Text").GetComponent<Text>().fontSize=16;
			transform.Find("TipA").GetComponent<Text>().fontSize=15;
			transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().fontSize=15;
		}
	}

	private void initShow()
	{
		// Text tables are indexed [entry id][SetData[4]], so captions follow the current language
		// column.
		transform.Find("ActBT0").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1113][Mainload.SetData[4]];
		transform.Find("ActBT1").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1016][Mainload.SetData[4]];
		transform.Find("ActBT2").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1114][Mainload.SetData[4]];
		transform.Find("ActBT3").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1009][Mainload.SetData[4]];
		transform.Find("ActBT4").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1010][Mainload.SetData[4]];
		transform.Find("ActBT5").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1011][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Clears any prop selection left from a previous opening before the sub-panels can be
		// used.
		Mainload.PropSelected=new List<List<int>>();

		Data_A=Mainload.HanMenMemberData_Click[2].Split('|');
		Data_B=new string[]{Mainload.HanMenMemberData_Click[3],Mainload.HanMenMemberData_Click[4],Mainload.HanMenMemberData_Click[5],Mainload.HanMenMemberData_Click[6],Mainload.HanMenMemberData_Click[7],Mainload.HanMenMemberData_Click[8],Mainload.HanMenMemberData_Click[22]};
		// Floors the value before display, e.g. "37.8" becomes "37"; the floored string is also
		// what the trait formula later receives.
		ShengYu=Mathf.FloorToInt(float.Parse(Mainload.HanMenMemberData_Click[17])).ToString();
		MeiLiNum=Mainload.HanMenMemberData_Click[19];
		bodyNum=Mainload.HanMenMemberData_Click[20];
		HunYinState=Mainload.HanMenMemberData_Click[21];
		HuaiYunNum=Mainload.HanMenMemberData_Click[12];
		SkillLv=Mainload.HanMenMemberData_Click[24];
	}

	private void OnEnableShow()
	{
		transform.Find("Name").GetComponent<Text>().text=Data_A[0];

		// The same Data_A[4]=="0" test later picks the extra HY text and which of ActBT0/ActBT1
		// can be enabled.
		if(Data_A[4]=="0")
		{
			transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1115][Mainload.SetData[4]];
		}else
		{
			transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1116][Mainload.SetData[4]];
		}



		//头像
		for(int i=0;i<transform.Find("IconShow").childCount;i++)
		{
			// Destroy is deferred to the end of the frame, so childCount does not shrink during
			// this loop and every old portrait is removed.
			Destroy(transform.Find("IconShow").GetChild(i).gameObject);
		}
		GameObject PerLiHuiA_=Instantiate(PerLiHuiA);
		// The portrait gets the whole clicked record plus ShowID 14, with its info display
		// switched off.
		PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().ShowID=14;
		PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().HanMenData=Mainload.HanMenMemberData_Click;
		PerLiHuiA_.transform.GetComponent<PerLiHuiBig>().isShowInfo=false;
		PerLiHuiA_.transform.SetParent(transform.Find("IconShow"));
		PerLiHuiA_.transform.localScale=new Vector3(1,1,1);
		PerLiHuiA_.transform.localPosition=new Vector3(0,0,0);



		// Each label template holds "@" where the value goes; skill and talent templates also hold
		// "$" for a level or value.
		transform.Find("Info").Find("Data_SY").GetComponent<Text>().text=(AllText.Text_UIA[1061][Mainload.SetData[4]]).Replace("@",ShengYu);

		transform.Find("Info").Find("Data_NL").GetComponent<Text>().text=(AllText.Text_UIA[1063][Mainload.SetData[4]]).Replace("@",Data_B[0]);

		transform.Find("Info").Find("Data_body").GetComponent<Text>().text=(AllText.Text_UIA[1064][Mainload.SetData[4]]).Replace("@",bodyNum);


		transform.Find("Info").Find("Data_XH").GetComponent<Text>().text=AllText.Text_UIA[1065][Mainload.SetData[4]].Replace("@",AllText.Text_AllLike[int.Parse(Data_A[1])][Mainload.SetData[4]]);

		// In column 1, a nonzero skill or talent name is shortened to its first two characters in
		// upper case, e.g. "Archery" becomes "AR"; index 0 and the other columns keep the full
		// name.
		if(Mainload.SetData[4]==1)
		{
			if(Data_A[6]=="0")
			{
				transform.Find("Info").Find("Data_JN").GetComponent<Text>().text=AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@",AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]]).Replace("$",SkillLv);
			}else
			{
				transform.Find("Info").Find("Data_JN").GetComponent<Text>().text=(AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@",AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]].Substring(0,2).ToUpper())).Replace("$",SkillLv);
			}
			
			if(Data_A[2]=="0")
			{
				transform.Find("Info").Find("Data_TF").GetComponent<Text>().text=AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@",AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]]).Replace("$",Data_A[3]);
			}else
			{
				transform.Find("Info").Find("Data_TF").GetComponent<Text>().text=(AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@",AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]].Substring(0,2).ToUpper())).Replace("$",Data_A[3]);
			}
		}else
		{
			transform.Find("Info").Find("Data_JN").GetComponent<Text>().text=AllText.Text_UIA[1066][Mainload.SetData[4]].Replace("@",AllText.Text_AllMemberSkill[int.Parse(Data_A[6])][Mainload.SetData[4]]).Replace("$",SkillLv);
			transform.Find("Info").Find("Data_TF").GetComponent<Text>().text=AllText.Text_UIA[1067][Mainload.SetData[4]].Replace("@",AllText.Text_AllTianFu[int.Parse(Data_A[2])][Mainload.SetData[4]]).Replace("$",Data_A[3]);
		}


		transform.Find("Info").Find("Data_Wen").GetComponent<Text>().text=AllText.Text_UIA[1068][Mainload.SetData[4]].Replace("@",Data_B[1]);
	
		transform.Find("Info").Find("Data_Wu").GetComponent<Text>().text=AllText.Text_UIA[1069][Mainload.SetData[4]].Replace("@",Data_B[2]);
		
		transform.Find("Info").Find("Data_Shang").GetComponent<Text>().text=AllText.Text_UIA[1070][Mainload.SetData[4]].Replace("@",Data_B[3]);

		transform.Find("Info").Find("Data_Yi").GetComponent<Text>().text=AllText.Text_UIA[1071][Mainload.SetData[4]].Replace("@",Data_B[4]);
		
		
		transform.Find("Info").Find("Data_ML").GetComponent<Text>().text=AllText.Text_UIA[1072][Mainload.SetData[4]].Replace("@",MeiLiNum);
		
		transform.Find("Info").Find("Data_XY").GetComponent<Text>().text=AllText.Text_UIA[1073][Mainload.SetData[4]].Replace("@",Data_A[7]);
		
		transform.Find("Info").Find("Data_XF").GetComponent<Text>().text=AllText.Text_UIA[1074][Mainload.SetData[4]].Replace("@",Data_B[5]);
		
		transform.Find("Info").Find("Data_JM").GetComponent<Text>().text=AllText.Text_UIA[1075][Mainload.SetData[4]].Replace("@",Data_B[6]);
		
		transform.Find("Info").Find("Data_PX").GetComponent<Text>().text=AllText.Text_UIA[1076][Mainload.SetData[4]].Replace("@",AllText.Text_PinXing[int.Parse(Data_A[8])][Mainload.SetData[4]]);
		
		// The base text comes from the marriage-state table, indexed by record element 21.
		transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().text=AllText.Text_AllHunYinState[int.Parse(HunYinState)][Mainload.SetData[4]];

		// "-1" adds nothing; "10" appends entry 1327; any other count appends entry 1079 with 10
		// minus the count, e.g. "7" shows 3.
		if(Data_A[4]=="0" && HuaiYunNum!="-1")
		{
			if(HuaiYunNum=="10")
			{
				transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().text=transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().text+"("+AllText.Text_UIA[1327][Mainload.SetData[4]]+")";
			}else
			{
				transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().text=transform.Find("Info").Find("DataB_HY").Find("Text").GetComponent<Text>().text+"("+AllText.Text_UIA[1079][Mainload.SetData[4]].Replace("@",(10-int.Parse(HuaiYunNum)).ToString())+")";
			}
		}


		//按钮状态现实
		if(Data_A[4]=="0")
		{
			// ActBT0 and ActBT1 are never enabled together: Data_A[4] picks the candidate, the
			// other is disabled, and HunYinState "1" or "3" disables the candidate as well.
			if(HunYinState=="1" || HunYinState=="3")
			{
				transform.Find("ActBT0").GetComponent<Button>().interactable=false;
			}else
			{
				transform.Find("ActBT0").GetComponent<Button>().interactable=true;
			}
			
			transform.Find("ActBT1").GetComponent<Button>().interactable=false;

		}else
		{
			if(HunYinState=="1" || HunYinState=="3")
			{
				transform.Find("ActBT1").GetComponent<Button>().interactable=false;
			}else
			{
				transform.Find("ActBT1").GetComponent<Button>().interactable=true;
			}

			transform.Find("ActBT0").GetComponent<Button>().interactable=false;
		}

		// ActBT2 is enabled only when Data_B[0] (record element 3) reaches Mainload.OldFenjie[1].
		if(int.Parse(Data_B[0])>=Mainload.OldFenjie[1])
		{
			transform.Find("ActBT2").GetComponent<Button>().interactable=true;
		}else
		{
			transform.Find("ActBT2").GetComponent<Button>().interactable=false;
		}




		//特性清空
		for(int i=0;i<transform.Find("AllCiTiao").Find("Viewport").Find("Content").childCount;i++)
		{
			// Clears the previous member's entries; as above, the deferred Destroy keeps
			// childCount stable during the loop.
			Destroy(transform.Find("AllCiTiao").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Counts entries across both the buff and formula lists, so the second list continues the
		// same grid and the content height covers both.
		int Num=0;

		//BUFF加成展示
		if(Mainload.HanMenMemberData_Click[29]!="null")
		{
			// The string "null" marks an empty buff list; otherwise entries are '|'-separated and
			// each starts with a buff id before '@'.
			string[] TempA=Mainload.HanMenMemberData_Click[29].Split('|');
			for(int i=0;i<TempA.Length;i++)
			{
				// A buff is shown only when record element 3 is at least the threshold in column 1
				// of that buff's AllBuffData row.
				if(int.Parse(Mainload.HanMenMemberData_Click[3])>=int.Parse(Mainload.AllBuffData[int.Parse((TempA[i].Split('@'))[0])][1]))
				{
					GameObject CiTiao_=Instantiate(PerCiTiao);
					CiTiao_.transform.Find("Text").GetComponent<Text>().text=AllText.Text_AllBuff[int.Parse((TempA[i].Split('@'))[0])][Mainload.SetData[4]];
					CiTiao_.transform.SetParent(transform.Find("AllCiTiao").Find("Viewport").Find("Content"));
					CiTiao_.transform.localScale=new Vector3(1,1,1);
					// Two-column grid: Num 0 goes to (-95,-20), 1 to (95,-20), 2 to (-95,-50), 3
					// to (95,-50); each row is 30 units lower.
					CiTiao_.transform.localPosition=new Vector3(-95+190*(Num%2),-20-30*Mathf.FloorToInt(Num/2f),0);

					Num+=1;
				}
			}
		}

		// Each string returned by the formula becomes one entry after the buffs; the arguments
		// come from Data_B, the floored ShengYu and several Data_A fields.
		List<string> TempB=FormulaData.GetShuXingCiTiao(int.Parse(Data_B[0]),float.Parse(Data_B[1]),float.Parse(Data_B[2]),float.Parse(Data_B[3]),float.Parse(Data_B[4]),float.Parse(Data_B[6]),float.Parse(MeiLiNum),float.Parse(Data_A[7]),float.Parse(ShengYu),float.Parse(Data_A[5]),int.Parse(Data_A[2]),int.Parse(Data_A[3]),0);
		for(int i=0;i<TempB.Count;i++)
		{
			GameObject CiTiao_=Instantiate(PerCiTiao);
			CiTiao_.transform.Find("Text").GetComponent<Text>().text=TempB[i];
			CiTiao_.transform.SetParent(transform.Find("AllCiTiao").Find("Viewport").Find("Content"));
			CiTiao_.transform.localScale=new Vector3(1,1,1);
			// After the loop, the content height is set to 30+30*ceil(Num/2) so the scroll view
			// fits every row, e.g. 5 entries give 3 rows and 120 units.
			CiTiao_.transform.localPosition=new Vector3(-95+190*(Num%2),-20-30*Mathf.FloorToInt(Num/2f),0);
			Num+=1;
		}

		//特性面板自适应
		transform.Find("AllCiTiao").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,30+30*Mathf.CeilToInt(Num/2f));



	}

	/// <summary>
	/// Hides both sub-panels first, so PanelA is deactivated and reactivated even if it was already
	/// open. ShowID is set before reactivation, so it is in place when PanelA's activation
	/// callbacks run.
	/// </summary>
	private void ActBTA()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(false);
		transform.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.Find("PanelA").GetComponent<MemberHanMenPanelA>().ShowID=0;
		transform.parent.Find("PanelA").gameObject.SetActive(true);
	}

	/// <summary>
	/// Same sequence as ActBTA, opening PanelA with ShowID 1.
	/// </summary>
	private void ActBTB()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(false);
		transform.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.Find("PanelA").GetComponent<MemberHanMenPanelA>().ShowID=1;
		transform.parent.Find("PanelA").gameObject.SetActive(true);
	}

	private void ActBTC()
	{
		// Opens PanelC only while Mainload.MenKe_Now has fewer items than
		// FormulaData.MenkeNumMax(). Otherwise it queues tip text 148 of type "1" and leaves the
		// panels unchanged.
		if(Mainload.MenKe_Now.Count<FormulaData.MenkeNumMax())
		{
			transform.parent.Find("PanelA").gameObject.SetActive(false);
			transform.parent.Find("PanelB").gameObject.SetActive(false);
			// Unlike the PanelA actions, PanelC is not deactivated first, so if it is already
			// active, setting it active again does not re-trigger its activation callbacks.
			transform.parent.Find("PanelC").GetComponent<MemberHanMenPanelC>().ShowID=2;
			transform.parent.Find("PanelC").gameObject.SetActive(true);

		}else
		{
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[148][Mainload.SetData[4]]});
		}
		
	}

	/// <summary>
	/// Same sequence as ActBTA, opening PanelA with ShowID 3.
	/// </summary>
	private void ActBTD()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(false);
		transform.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.Find("PanelA").GetComponent<MemberHanMenPanelA>().ShowID=3;
		transform.parent.Find("PanelA").gameObject.SetActive(true);
	}

	/// <summary>
	/// Same sequence as ActBTA, opening PanelA with ShowID 4.
	/// </summary>
	private void ActBTE()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(false);
		transform.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.Find("PanelA").GetComponent<MemberHanMenPanelA>().ShowID=4;
		transform.parent.Find("PanelA").gameObject.SetActive(true);
	}

	/// <summary>
	/// Same sequence as ActBTA, opening PanelA with ShowID 5.
	/// </summary>
	private void ActBTF()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(false);
		transform.parent.Find("PanelB").gameObject.SetActive(false);
		transform.parent.Find("PanelA").GetComponent<MemberHanMenPanelA>().ShowID=5;
		transform.parent.Find("PanelA").gameObject.SetActive(true);
	}

	/// <summary>
	/// With ShowID 0 it only clears the open flag and leaves the GameObjects active; any other
	/// ShowID hides the parent, which also hides this panel.
	/// </summary>
	void CloseBT()
	{
		if(ShowID==0)//回大本营界面则判断
		{
			Mainload.isMemberHanMenPanelOpen=false;
			return;
		}
		transform.parent.gameObject.SetActive(false);
	}
}
