/*
 * Plays a timed reveal each time the panel is enabled. The panel scales in from zero, and the code
 * reads one person's name and sex from the roster chosen by MemberClass. Three tip lines then
 * appear 0.5 s apart, FormuAct.ZhanBu_War's text for CityID_War, XianID_War and that person
 * appears at 1.5 s, and the confirm button at 2 s. Confirming only reactivates PanelA and hides
 * this panel; nothing is recorded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;

public class Event_20_PanelWX :MonoBehaviour
{
	public int CityID_War;
	public int XianID_War;
	/// <summary>
	/// 0 reads Member_now field 4, 1 reads Member_qu field 2, and 2 reads MenKe_Now field 2. Any
	/// other value keeps the previous name and sex.
	/// </summary>
	public int MemberClass;
	public int MemberIndex;

	List<string> AllTipText=new List<string>();
	/// <summary>
	/// Shared by the three delayed TipTextShow calls and reset in OnEnableData, so each opening
	/// starts at TipA.
	/// </summary>
	int TipShowIndex;

	string SexA;
	string Membername_A;

	void Start ()
	{
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

		InitShow();
	}

	void OnEnable()
	{
		// Starting from zero lets DOScale grow the panel to full size with an OutBack overshoot
		// over 0.3 s.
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

		AllTipText=new List<string>{AllText.Text_JiaoHuJinDu[555][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[556][Mainload.SetData[4]],AllText.Text_JiaoHuJinDu[557][Mainload.SetData[4]]};

		if(MemberClass==0)
		{
			SexA=Mainload.Member_now[MemberIndex][4].Split('|')[4];
			Membername_A=Mainload.Member_now[MemberIndex][4].Split('|')[0];
		}
		else if(MemberClass==1)
		{
			SexA=Mainload.Member_qu[MemberIndex][2].Split('|')[4];
			Membername_A=Mainload.Member_qu[MemberIndex][2].Split('|')[0];
		}
		else if(MemberClass==2)
		{
			SexA=Mainload.MenKe_Now[MemberIndex][2].Split('|')[4];
			Membername_A=Mainload.MenKe_Now[MemberIndex][2].Split('|')[0];
		}
	}

	void OnEnableShow()
	{
		for(int i=0; i<transform.Find("ShowIcon").childCount; i++)
		{
			transform.Find("ShowIcon").GetChild(i).gameObject.SetActive(false);
		}
		// SexA, part 4 of the person's data, is used as a child name under ShowIcon after all the
		// icons are hidden.
		transform.Find("ShowIcon").Find(SexA).gameObject.SetActive(true);

		transform.Find("TipA").gameObject.SetActive(false);
		transform.Find("TipB").gameObject.SetActive(false);
		transform.Find("TipC").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(false);
		transform.Find("SureBT").gameObject.SetActive(false);

		// Each of these calls reads TipShowIndex when it fires, so they fill TipA, TipB and TipC
		// in order.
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
			// The '@' in each tip text is replaced by the person's name.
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

		// Above 2 no branch matches, so extra calls have no effect until OnEnableData resets the
		// index.
		TipShowIndex++;
	}

	void ResultShow()
	{
		transform.Find("TipD").gameObject.SetActive(true);
		transform.Find("TipD").GetComponent<Text>().text=FormuAct.ZhanBu_War(CityID_War,XianID_War,MemberClass,MemberIndex);
	}

	void ShowBT()
	{
		transform.Find("SureBT").gameObject.SetActive(true);
	}

	void SureBT()
	{
		transform.parent.Find("PanelA").gameObject.SetActive(true);

		gameObject.SetActive(false);
	}
}
