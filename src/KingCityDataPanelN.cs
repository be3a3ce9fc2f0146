/*
 * Lists every row of Mainload.Member_now as a PerMemberBT entry with ShowId 175, named by its
 * index, and rebuilds the list on each activation after a zero-scale pop-in. SelectMember passes
 * the chosen index to PanelO as MemberIndex_NewKing, shows PanelO and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class KingCityDataPanelN : MonoBehaviour  //攻打结果
{
	private GameObject PerMemberA;

	void Awake()
	{
		PerMemberA=(GameObject)Resources.Load("PerMemberBT");
	}

	void Start()
	{
		initShow();
	}

	void OnEnable()
	{
		transform.localScale=new Vector3(0,0,0);
		OnEnableShow();
		transform.DOScale(1f,0.3f).SetEase(Ease.OutBack,1f);
	}

	void initShow()
	{
		transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1568][Mainload.SetData[4]];
	}

	void OnEnableShow()
	{
		// Destroy is deferred, so the loop still reaches every old child.
		for(int i=0;i<transform.Find("AllMember").Find("Viewport").Find("Content").childCount;i++)
		{
			Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}

		int Index=0;

		for(int x=0;x<Mainload.Member_now.Count;x++)
		{
			GameObject a=Instantiate(PerMemberA);
			a.name=x.ToString();
			a.transform.GetComponent<PerMemberBT>().ShowId=175;
			a.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
			a.transform.localScale=new Vector3(1f,1f,1f);
			// The grid has five columns, with 115 between columns and between rows; for example,
			// Index 7 gives column 2 and row 1, so the entry goes at (290, -175).
			a.transform.localPosition=new Vector3(60+115*(Index%5), -60-115*Mathf.FloorToInt(Index/5f), 0f);
			Index++;
		}

		transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60+115*Mathf.CeilToInt(Index/5f));
	}

	public void SelectMember(int MemberIndex)
	{
		// The index is set before PanelO is activated, so it is already in place when PanelO
		// becomes active.
		transform.parent.Find("PanelO").GetComponent<KingCityDataPanelO>().MemberIndex_NewKing=MemberIndex;
		transform.parent.Find("PanelO").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
