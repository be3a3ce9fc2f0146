/*
 * Main city-management menu. On enable it reads the city index from the second '|' part of
 * Mainload.SceneID, shows the city's name and slides in from x = 500 to 0. Its buttons open the
 * sibling PanelB list. Three other buttons hide PanelB and this menu and open UpShopPanel,
 * FastZhaoRenPanel or FixBuildPanel. The all-fix button either opens its panel or queues a tip
 * message, depending on three global values. Close only clears Mainload.isCityManagePanelOpen and
 * leaves the panel active. Button labels and font sizes are set once in Start, which Unity runs
 * after the first OnEnable.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CityManagePanelA : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		base.transform.Find("SawSetBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SawSetBT));
		base.transform.Find("AllUpBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.AllUpBT));
		base.transform.Find("ZhaoRenBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.ZhaoRenBT));
		base.transform.Find("AllFixBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.AllFixBT));
		this.initShow();
		this.initSize();
	}

	private void OnEnable()
	{
		// The panel starts at x = 500 so that the DOLocalMoveX tween can slide it to x = 0 over
		// 0.3 seconds.
		base.transform.localPosition = new Vector3(500f, -460f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	private void OnEnableData()
	{
		this.CityID = int.Parse(Mainload.SceneID.Split(new char[]{'|'})[1]);
	}

	private void OnEnableShow()
	{
		this.UpdateNameShow();
	}

	public void UpdateNameShow()
	{
		// The city's text entry may hold several parts separated by '~'. Only the first part is
		// used as the title.
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_City[this.CityID][Mainload.SetData[4]].Split(new char[]{'~'})[0];
	}

	private void initShow()
	{
		base.transform.Find("SawSetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1257][Mainload.SetData[4]];
		base.transform.Find("AllUpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1799][Mainload.SetData[4]];
		base.transform.Find("ZhaoRenBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1800][Mainload.SetData[4]];
		base.transform.Find("AllFixBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1801][Mainload.SetData[4]];
	}

	private void initSize()
	{
		// Setting 0 gets 20-point labels and every other value gets 18-point labels.
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("SawSetBT").Find("Text").GetComponent<Text>().fontSize = 20;
			base.transform.Find("AllUpBT").Find("Text").GetComponent<Text>().fontSize = 20;
			base.transform.Find("ZhaoRenBT").Find("Text").GetComponent<Text>().fontSize = 20;
			base.transform.Find("AllFixBT").Find("Text").GetComponent<Text>().fontSize = 20;
			return;
		}
		base.transform.Find("SawSetBT").Find("Text").GetComponent<Text>().fontSize = 18;
		base.transform.Find("AllUpBT").Find("Text").GetComponent<Text>().fontSize = 18;
		base.transform.Find("ZhaoRenBT").Find("Text").GetComponent<Text>().fontSize = 18;
		base.transform.Find("AllFixBT").Find("Text").GetComponent<Text>().fontSize = 18;
	}

	private void SawSetBT()
	{
		// Opens the list in PanelB but leaves this menu visible, unlike the other buttons.
		base.transform.parent.Find("PanelB").gameObject.SetActive(true);
	}

	private void AllUpBT()
	{
		base.transform.parent.Find("PanelB").gameObject.SetActive(false);
		base.transform.parent.Find("UpShopPanel").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private void ZhaoRenBT()
	{
		base.transform.parent.Find("PanelB").gameObject.SetActive(false);
		base.transform.parent.Find("FastZhaoRenPanel").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private void AllFixBT()
	{
		// The fix panel opens if any one of three things holds. These are the first '|' field of
		// the city's CityData_now[0][1] being "-1", the first '|' field of Guan_JingCheng[0][5]
		// being "-1", or FamilyData[9] being "1".
		if (Mainload.CityData_now[this.CityID][0][1].Split(new char[]{'|'})[0] == "-1" || Mainload.Guan_JingCheng[0][5].Split(new char[]{'|'})[0] == "-1" || Mainload.FamilyData[9] == "1")
		{
			base.transform.parent.Find("PanelB").gameObject.SetActive(false);
			base.transform.parent.Find("FixBuildPanel").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		// If none of them holds, a tip is queued in Mainload.Tip_Show as a pair of "1" and the
		// localized text 389.
		List<List<string>> tip_Show = Mainload.Tip_Show;
		List<string> list = new List<string>();
		list.Add("1");
		list.Add(AllText.Text_TipShow[389][Mainload.SetData[4]]);
		tip_Show.Add(list);
	}

	private void CloseBT()
	{
		// Only the global flag changes here. Hiding the panel is left to code that reads the flag.
		Mainload.isCityManagePanelOpen = false;
	}

	private int CityID;
}
