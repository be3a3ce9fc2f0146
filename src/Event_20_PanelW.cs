/*
 * Lists the people who pass FormulaData.is_WuGuan so the player can pick one as commander, then
 * hands the choice to PanelX. On enable, the panel clears the grid and adds qualifying members of
 * Member_now. FixedUpdate then adds qualifying members of one ShiJia_Now entry per step from
 * Member_other. All buttons share one five-column grid through the AddNum counter. SelectMemberBT
 * records the pick and looks up JunMax, and SureBT or OtherBT passes CityID, XianID, the pick and
 * JunMax to PanelX.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;

public class Event_20_PanelW :MonoBehaviour
{
	public int CityID;
	public int XianID;

	/// <summary>
	/// The prefab is loaded in Awake, which runs before OnEnable, so it exists when the first list
	/// is built.
	/// </summary>
	GameObject PerMemberA;

	/// <summary>
	/// Counts the buttons placed by both passes, so the other-family buttons continue the same
	/// grid; it sets each button's position and the content height.
	/// </summary>
	int AddNum;

	/// <summary>
	/// The next Member_other group that updateShow will scan; resetting it on enable restarts the
	/// step-by-step fill.
	/// </summary>
	int ShiJiaIndex;

	int JunMax;
	/// <summary>
	/// Holds "null" when nothing is picked, otherwise "index|ID" with -1 as the index for
	/// Member_now entries; SureBT only proceeds when it is not "null".
	/// </summary>
	string MemberZhuShuai;
	// Use this for initialization
	void Awake()
	{
		PerMemberA=(GameObject)Resources.Load("PerMemberBT");
	}

	void Start ()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
		transform.Find("OtherBT").GetComponent<Button>().onClick.AddListener(OtherBT);
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

		InitSize();
		initShow();
	}

	void OnEnable()
	{
		OnEanbleData();
		OnEanbleShow();
	}
	void FixedUpdate ()
	{
		updateShow();
	}

	void InitSize()
	{
		// SetData[4] also selects the column of every text table; the font size is 18 when it is 0
		// and 16 otherwise.
		if(Mainload.SetData[4]==0)
		{
			transform.Find("TipA").GetComponent<Text>().fontSize=18;
		}
		else
		{
			transform.Find("TipA").GetComponent<Text>().fontSize=16;
		}
	}
	void initShow()
	{
		transform.Find("OtherBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[1388][Mainload.SetData[4]];
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[209][Mainload.SetData[4]];
	}

	void MaxNumShow()
	{
		transform.Find("TipA").GetComponent<Text>().text=AllText.Text_UIA[1293][Mainload.SetData[4]].Replace("@",FormulaData.NumShow(JunMax));
	}

	void OnEanbleData()
	{
		AddNum=0;
		ShiJiaIndex=0;

		JunMax=0;
		// Cleared on every enable so a pick from an earlier opening cannot carry over.
		Mainload.MemberID_Select="null";
		MemberZhuShuai="null";
	}

	void OnEanbleShow()
	{
		MaxNumShow();

		for(int i=0; i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount stays steady while this
			// loop runs and every old child is removed.
			Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}

		for(int i=0; i<Mainload.Member_now.Count; i++)
		{
			// Part 0 of field 12 is tested here. SelectMemberBT later splits the same part on '@'
			// to get the index into JunMax_ForWuGuan.
			if(isCanZhuShuai(Mainload.Member_now[i][12].Split('|')[0]))
			{
				GameObject a=Instantiate(PerMemberA);
				// The button is named by its roster index. ShowId 146 marks Member_now entries,
				// and 147 marks Member_other entries.
				a.name=i.ToString();
				a.transform.GetComponent<PerMemberBT>().ShowId=146;

				a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
				a.transform.localScale=new Vector3(1,1,1);
				// Buttons are laid out five per row, 90 apart across and 115 down. For example,
				// AddNum 7 gives x = 50 + 90*2 = 230 and y = -60 - 115*1 = -175.
				a.transform.localPosition=new Vector3(50+90*(AddNum%5),-60-115*Mathf.FloorToInt(AddNum/5f),0);

				AddNum++;
			}
		}
	}

	void updateShow()
	{
		// One group is handled per FixedUpdate until ShiJiaIndex reaches ShiJia_Now.Count, so the
		// full list builds up over several physics steps.
		if(ShiJiaIndex<Mainload.ShiJia_Now.Count)
		{
			// Member_other is indexed in step with ShiJia_Now, and its entries keep the same data
			// in field 9 instead of field 12.
			for(int i=0; i<Mainload.Member_other[ShiJiaIndex].Count; i++)
			{
				if(isCanZhuShuai(Mainload.Member_other[ShiJiaIndex][i][9].Split('|')[0]))
				{
					GameObject a=Instantiate(PerMemberA);
					a.name=i.ToString();
					a.transform.GetComponent<PerMemberBT>().ShowId=147;
					a.transform.GetComponent<PerMemberBT>().ShijiaIndex=ShiJiaIndex;

					a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
					a.transform.localScale=new Vector3(1,1,1);
					a.transform.localPosition=new Vector3(50+90*(AddNum%5),-60-115*Mathf.FloorToInt(AddNum/5f),0);

					AddNum++;
				}
			}

			// The height is recomputed after each group. For example, AddNum 7 gives
			// CeilToInt(1.4) = 2 rows, so the height is 70 + 115*2 = 300.
			transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,70+115*Mathf.CeilToInt(AddNum/5f));
			ShiJiaIndex++;
		}
	}

	public void SelectMemberBT(int ShijiaIndex,int MemberIndex)
	{
		int JunMaxClass=0;
		if(ShijiaIndex==-1)
		{
			// The number after '@' in part 0 becomes the index into JunMax_ForWuGuan used below.
			JunMaxClass=int.Parse(Mainload.Member_now[MemberIndex][12].Split('|')[0].Split('@')[1]);
			Mainload.MemberID_Select=Mainload.Member_now[MemberIndex][0];

			MemberZhuShuai="-1|"+Mainload.Member_now[MemberIndex][0];
		}
		else if(ShijiaIndex>=0)
		{
			JunMaxClass=int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][9].Split('|')[0].Split('@')[1]);
			Mainload.MemberID_Select=Mainload.Member_other[ShijiaIndex][MemberIndex][0];
			MemberZhuShuai=ShijiaIndex+"|"+Mainload.Member_other[ShijiaIndex][MemberIndex][0];
		}

		// MaxNumShow is called again so TipA reflects the newly picked person's JunMax.
		JunMax=Mainload.JunMax_ForWuGuan[JunMaxClass];
		
		MaxNumShow();
	}

	bool isCanZhuShuai(string ShenFenData)
	{
		bool CanShow=false;

		if(FormulaData.is_WuGuan(ShenFenData))
		{
			CanShow=true;
		}

		return CanShow;
	}

	void OtherBT()
	{
		Mainload.MemberID_Select="null";

		transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().CityID=CityID;
		transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().XianID=XianID;
		transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().ZhuShuaiData="null";
		// With no commander picked, PanelX gets "null" and the last entry of JunMax_ForWuGuan.
		transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().JunMax=Mainload.JunMax_ForWuGuan[Mainload.JunMax_ForWuGuan.Count-1];

		transform.parent.Find("PanelX").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	void SureBT()
	{
		if(MemberZhuShuai!="null")
		{
			Mainload.MemberID_Select="null";

			transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().CityID=CityID;
			transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().XianID=XianID;
			transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().ZhuShuaiData=MemberZhuShuai;
			transform.parent.Find("PanelX").GetComponent<Event_20_PanelX>().JunMax=JunMax;

			transform.parent.Find("PanelX").gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			// Without a pick, a tip is queued in Tip_Show and the panel stays open.
			Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[254][Mainload.SetData[4]]});
		}
	}

	void CloseBT()
	{
		// PanelA is not reactivated here; it is only asked to show its select buttons.
		transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();

		Mainload.MemberID_Select="null";
		gameObject.SetActive(false);
	}
}
