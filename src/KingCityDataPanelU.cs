/*
 * Plays a short timed result sequence each time the panel is enabled. It scales in from zero and
 * looks up an official whose name fills the first tip. It then hides every tip and icon and
 * schedules three tip reveals, a result line and the confirm button with Invoke. ShowID picks the
 * branch: 0 runs the recommendation routine, while 1 and 2 run routines on ShijiaIndex_BingBu,
 * which KingCityDataPanelW sets before activating this panel. The confirm button only deactivates
 * the panel, so the next activation restarts the whole sequence.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Token: 0x02000019 RID: 25
public class KingCityDataPanelU : MonoBehaviour
{
	// Token: 0x04000060 RID: 96
	public int ShowID;

	// Token: 0x04000061 RID: 97
	public int ShijiaIndex_BingBu;

	// Token: 0x04000062 RID: 98
	public int GuanLv_TuiJian;

	// Token: 0x04000063 RID: 99
	public int ShijiaIndex_TuiJian;

	// Token: 0x04000064 RID: 100
	public int MemberIndex_TuiJian;

	// Token: 0x0400006C RID: 108
	private List<List<string>> ShowTip;

	// Token: 0x0400006A RID: 106
	private int TipShowIndex;

	// Token: 0x04000067 RID: 103
	private string Name_LiBuShangShu;

	// Token: 0x04000068 RID: 104
	private string SexID_LiBuShangShu;

	// Token: 0x06000112 RID: 274 RVA: 0x00015BF8 File Offset: 0x00013DF8
	private void Start()
	{
		transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			SureBT();
		});
		// On the first activation OnEnable runs before Start, so ShowTip is not built until here;
		// the tips only appear 0.5s or more later, so they still find it filled.
		initSize();
		initData();
		initShow();
	}

	// Token: 0x06000113 RID: 275 RVA: 0x00015C38 File Offset: 0x00013E38
	private void OnEnable()
	{
		// Starting from zero scale lets the 0.3s OutBack tween grow the panel with a small
		// overshoot.
		transform.localScale = new Vector3(0f, 0f, 0f);
		OnEnableData();
		OnEnableShow();
		transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	// Token: 0x06000114 RID: 276 RVA: 0x00015C90 File Offset: 0x00013E90
	private void initSize()
	{
		// SetData[4] is the column index used for every AllText lookup, and it also picks the font
		// size: 18 when it is 0, 16 otherwise.
		if (Mainload.SetData[4] == 0)
		{
			transform.Find("TipA").GetComponent<Text>().fontSize = 18;
			transform.Find("TipB").GetComponent<Text>().fontSize = 18;
			transform.Find("TipC").GetComponent<Text>().fontSize = 18;
			transform.Find("TipD").GetComponent<Text>().fontSize = 18;
			return;
		}
		transform.Find("TipA").GetComponent<Text>().fontSize = 16;
		transform.Find("TipB").GetComponent<Text>().fontSize = 16;
		transform.Find("TipC").GetComponent<Text>().fontSize = 16;
		transform.Find("TipD").GetComponent<Text>().fontSize = 16;
	}

	// Token: 0x06000115 RID: 277 RVA: 0x00015D88 File Offset: 0x00013F88
	private void initData()
	{
		// ShowTip is indexed first by ShowID, then by tip number, so ShowID 1 and 2 share the same
		// three texts.
		List<List<string>> tipLines = new List<List<string>>();
		List<string> linesA = new List<string>();
		linesA.Add(AllText.Text_JiaoHuJinDu[579][Mainload.SetData[4]]);
		linesA.Add(AllText.Text_JiaoHuJinDu[580][Mainload.SetData[4]]);
		linesA.Add(AllText.Text_JiaoHuJinDu[581][Mainload.SetData[4]]);
		tipLines.Add(linesA);
		List<string> linesB = new List<string>();
		linesB.Add(AllText.Text_JiaoHuJinDu[584][Mainload.SetData[4]]);
		linesB.Add(AllText.Text_JiaoHuJinDu[585][Mainload.SetData[4]]);
		linesB.Add(AllText.Text_JiaoHuJinDu[586][Mainload.SetData[4]]);
		tipLines.Add(linesB);
		List<string> linesC = new List<string>();
		linesC.Add(AllText.Text_JiaoHuJinDu[584][Mainload.SetData[4]]);
		linesC.Add(AllText.Text_JiaoHuJinDu[585][Mainload.SetData[4]]);
		linesC.Add(AllText.Text_JiaoHuJinDu[586][Mainload.SetData[4]]);
		tipLines.Add(linesC);
		ShowTip = tipLines;
	}

	// Token: 0x06000116 RID: 278 RVA: 0x00015E41 File Offset: 0x00014041
	private void initShow()
	{
		transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	// Token: 0x06000117 RID: 279 RVA: 0x00015E78 File Offset: 0x00014078
	private void OnEnableData()
	{
		TipShowIndex = 0;
		// This stays -1 when ShowID is none of 0, 1 or 2, or when the lookup finds no member; the
		// name then keeps its earlier value.
		int shangShuIndex = -1;
		if (ShowID == 0)
		{
			// The second '|' field of Guan_JingCheng[0][2] (ShowID 0) or [0][6] (ShowID 1 and 2)
			// is passed to Get_Memberindex.
			shangShuIndex = FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][2].Split(new char[]
			{
				'|'
			})[1]);
		}
		else if (ShowID == 1 || ShowID == 2)
		{
			shangShuIndex = FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][6].Split(new char[]
			{
				'|'
			})[1]);
		}
		// The default "1" makes ShowID 0 show the icon "0_1" when no member is found.
		SexID_LiBuShangShu = "1";
		if (shangShuIndex >= 0)
		{
			// Field 4 of the member record is split on '|': part 0 becomes the name and part 4
			// becomes the suffix of the icon name.
			Name_LiBuShangShu = Mainload.Member_now[shangShuIndex][4].Split(new char[]
			{
				'|'
			})[0];
			SexID_LiBuShangShu = Mainload.Member_now[shangShuIndex][4].Split(new char[]
			{
				'|'
			})[4];
		}
	}

	// Token: 0x06000118 RID: 280 RVA: 0x00015F80 File Offset: 0x00014180
	private void OnEnableShow()
	{
		transform.Find("TipA").gameObject.SetActive(false);
		transform.Find("TipB").gameObject.SetActive(false);
		transform.Find("TipC").gameObject.SetActive(false);
		transform.Find("TipD").gameObject.SetActive(false);
		transform.Find("SureBT").gameObject.SetActive(false);
		// Every icon is hidden first, so only one is visible: "0_<sex>" for ShowID 0, or the bare
		// ShowID number for the other values.
		for (int i = 0; i < transform.Find("IconShow").childCount; i++)
		{
			transform.Find("IconShow").GetChild(i).gameObject.SetActive(false);
		}
		if (ShowID == 0)
		{
			transform.Find("IconShow").Find(ShowID + "_" + SexID_LiBuShangShu).gameObject.SetActive(true);
		}
		else
		{
			transform.Find("IconShow").Find(ShowID.ToString()).gameObject.SetActive(true);
		}
		// Each TipShow call advances TipShowIndex, so the three calls reveal TipA, TipB and TipC
		// at 0.5, 1 and 1.5 seconds.
		Invoke("TipShow", 0.5f);
		Invoke("TipShow", 1f);
		Invoke("TipShow", 1.5f);
		Invoke("ResultShow", 2f);
		Invoke("ShowBT", 2.5f);
	}

	// Token: 0x06000119 RID: 281 RVA: 0x000160E0 File Offset: 0x000142E0
	private void TipShow()
	{
		// Only the first tip has "@" replaced by the looked-up name.
		if (TipShowIndex == 0)
		{
			transform.Find("TipA").gameObject.SetActive(true);
			transform.Find("TipA").GetComponent<Text>().text = ShowTip[ShowID][TipShowIndex].Replace("@", Name_LiBuShangShu);
		}
		else if (TipShowIndex == 1)
		{
			transform.Find("TipB").gameObject.SetActive(true);
			transform.Find("TipB").GetComponent<Text>().text = ShowTip[ShowID][TipShowIndex];
		}
		else if (TipShowIndex == 2)
		{
			transform.Find("TipC").gameObject.SetActive(true);
			transform.Find("TipC").GetComponent<Text>().text = ShowTip[ShowID][TipShowIndex];
		}
		TipShowIndex++;
	}

	// Token: 0x0600011A RID: 282 RVA: 0x000161E0 File Offset: 0x000143E0
	private void ResultShow()
	{
		transform.Find("TipD").gameObject.SetActive(true);
		if (ShowID == 0)
		{
			// The result is split on '|': part 1 is shown, and part 0 equal to "1" marks success,
			// which updates PanelE.
			string[] resultParts = FormuAct.JingGuan_JuJian(GuanLv_TuiJian, ShijiaIndex_TuiJian, MemberIndex_TuiJian).Split(new char[]
			{
				'|'
			});
			transform.Find("TipD").GetComponent<Text>().text = resultParts[1];
			if (resultParts[0] == "1")
			{
				transform.parent.Find("PanelE").GetComponent<KingCityDataPanelE>().Sucess_Tuijian(ShijiaIndex_TuiJian, MemberIndex_TuiJian);
			}
		}
		else if (ShowID == 1)
		{
			// Both ShowID 1 and ShowID 2 refresh PanelA after the routine runs, so its display
			// reflects the change.
			transform.Find("TipD").GetComponent<Text>().text = FormuAct.GetJunXiang_ShiJia(ShijiaIndex_BingBu);
			transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
		}
		else if (ShowID == 2)
		{
			transform.Find("TipD").GetComponent<Text>().text = FormuAct.ZhaoJun_ShiJia(ShijiaIndex_BingBu);
			transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
		}
	}

	// Token: 0x0600011B RID: 283 RVA: 0x00016306 File Offset: 0x00014506
	private void ShowBT()
	{
		transform.Find("SureBT").gameObject.SetActive(true);
	}

	// Token: 0x0600011C RID: 284 RVA: 0x0001631E File Offset: 0x0001451E
	private void SureBT()
	{
		 gameObject.SetActive(false);
	}
}
