/*
 * Plays a short staged reveal each time the panel is enabled. It first scales the panel in from
 * zero. OnEnableData then reads person A's name and sex from the roster chosen by MemberClassA and
 * finds person B's index in Member_now by ID. Three tip lines appear half a second apart through
 * Invoke, the text from FormuAct.XiangMian_Result appears at 1.5 s, and the confirm button at 2 s.
 * Confirming appends "1" to Event_now[0], shows PanelA, asks it to show its select buttons, and
 * hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;

public class Event_20_PanelVW :MonoBehaviour
{
	/// <summary>
	/// Picks the roster read in OnEnableData: 0 is Member_now, 1 is Member_qu and 2 is MenKe_Now.
	/// Any other value leaves SexA and Membername_A as they were, which is null on the first
	/// enable.
	/// </summary>
	public int MemberClassA;
	public int MemberIndexA;
	public string MemberIDB;


	List<string> AllTipText=new List<string>();

	int TipShowIndex;

	string Membername_A;
	/// <summary>
	/// This is not reset on enable, so if MemberIDB matches no Member_now entry, the index from the
	/// previous enable is kept (0 on the first enable).
	/// </summary>
	int MemberIndeB;
	string SexA;
	// Use this for initialization
	void Start ()
	{
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

		InitShow();
	}

	void OnEnable()
	{
		// Starting from zero scale lets the DOScale call below grow the panel to full size with an
		// OutBack overshoot over 0.3 s.
		transform.localScale=new Vector3(0,0,0);

		OnEnableData();
		OnEnableShow();

		transform.DOScale(1,0.3f).SetEase(Ease.OutBack,1f);
	}

	void InitShow()
	{
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text=AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	void OnEnableData()
	{
		TipShowIndex=0;

		AllTipText=new List<string>{AllText.Text_JiaoHuJinDu[538][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[539][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[540][Mainload.SetData[4]]};

		if(MemberClassA==0)
		{
			// Both values come from the same '|'-separated string: part 0 is the name and part 4
			// is the sex, which also names the ShowIcon child to activate.
			SexA=Mainload.Member_now[MemberIndexA][4].Split('|')[4];
			Membername_A=Mainload.Member_now[MemberIndexA][4].Split('|')[0];
		}
		else if(MemberClassA==1)
		{
			SexA=Mainload.Member_qu[MemberIndexA][2].Split('|')[4];
			Membername_A=Mainload.Member_qu[MemberIndexA][2].Split('|')[0];
		}
		else if(MemberClassA==2)
		{
			SexA=Mainload.MenKe_Now[MemberIndexA][2].Split('|')[4];
			Membername_A=Mainload.MenKe_Now[MemberIndexA][2].Split('|')[0];
		}

		for(int i=0; i<Mainload.Member_now.Count; i++)
		{
			if(MemberIDB==Mainload.Member_now[i][0])
			{
				MemberIndeB=i;
				break;
			}
		}
	}

	void OnEnableShow()
	{
		for(int i=0; i<transform.Find("ShowIcon").childCount; i++)
		{
			transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
		}
		// All icons are hidden first, so only the icon for the current sex stays visible when the
		// panel is enabled again.
		transform.Find("ShowIcon").Find(SexA).gameObject.SetActive(true);

		transform.Find("TipA").gameObject.SetActive(false);
		transform.Find("TipB").gameObject.SetActive(false);
		transform.Find("TipC").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(false);
		transform.Find("SureBT").gameObject.SetActive(false);

		// The three calls share TipShowIndex, which OnEnableData reset to 0, so they fill TipA,
		// TipB and TipC in that order at 0, 0.5 and 1 s.
		Invoke("TipTextShow",0);
		Invoke("TipTextShow",0.5f);
		Invoke("TipTextShow",1f);

		Invoke("ResultShow",1.5f);

		Invoke("ShowBT",2);
	}

	void TipTextShow()
	{
		if(TipShowIndex==0)
		{
			transform.Find("TipA").gameObject.SetActive(true);
			transform.Find("TipA").GetComponent<Text>().text=AllTipText[TipShowIndex].Replace("@",Membername_A);
		}
		else if(TipShowIndex==1)
		{
			transform.Find("TipB").gameObject.SetActive(true);
			transform.Find("TipB").GetComponent<Text>().text=AllTipText[TipShowIndex].Replace("@",Membername_A);
		}
		else if(TipShowIndex==2)
		{
			transform.Find("TipC").gameObject.SetActive(true);
			transform.Find("TipC").GetComponent<Text>().text=AllTipText[TipShowIndex].Replace("@",Membername_A);
		}

		// The index rises past 2 without matching any branch; OnEnableData resets it on the next
		// enable.
		TipShowIndex++;
	}

	void ResultShow()
	{
		transform.Find("TipD").gameObject.SetActive(true);
		transform.Find("TipD").GetComponent<Text>().text=FormuAct.XiangMian_Result(MemberClassA,MemberIndexA,MemberIndeB);
	}

	void ShowBT()
	{
		transform.Find("SureBT").gameObject.SetActive(true);
	}

	void SureBT()
	{
		Mainload.Event_now[0].Add("1");

		// PanelA is activated before ShowSelectBT is called on it.
		transform.parent.Find("PanelA").gameObject.SetActive(true);
		transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();

		gameObject.SetActive(false);
	}
}
