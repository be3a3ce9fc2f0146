/*
 * Shows one school row from Mainload.AllSchooldata, indexed by this object's name, and handles a
 * click on it for the member at Mainload.MemberIndex_click. Start sets font sizes, reads the row's
 * XuePaiID, and fills the labels. The click runs four checks in order, each queuing its own tip on
 * failure. On success it updates the member's fields, applies the state change, deducts the cost,
 * and hides two ancestor panels.
 */
using Steamworks;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Perschool : MonoBehaviour
{
	private int XuePaiID;

	private void Start()
	{
		base.transform.GetComponent<Button>().onClick.AddListener(new UnityAction(this.ClickBT));
		this.initSize();
		this.InitData();
		this.InitShow();
	}

	private void initSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("DataA").GetComponent<Text>().fontSize = 18;
			base.transform.Find("DataB").GetComponent<Text>().fontSize = 18;
			base.transform.Find("DataD").GetComponent<Text>().fontSize = 18;
			base.transform.Find("Name").GetComponent<Text>().fontSize = 18;
			base.transform.Find("DataC").Find("TipA").GetComponent<Text>().fontSize = 18;
			base.transform.Find("DataC").Find("Num").GetComponent<Text>().fontSize = 18;
			return;
		}
		base.transform.Find("DataA").GetComponent<Text>().fontSize = 16;
		base.transform.Find("DataB").GetComponent<Text>().fontSize = 16;
		base.transform.Find("DataD").GetComponent<Text>().fontSize = 16;
		base.transform.Find("Name").GetComponent<Text>().fontSize = 16;
		base.transform.Find("DataC").Find("TipA").GetComponent<Text>().fontSize = 16;
		base.transform.Find("DataC").Find("Num").GetComponent<Text>().fontSize = 16;
	}

	private void InitData()
	{
		// Field 4 of the school entry is shown through XuePaiID in DataA. ClickBT also compares it
		// with member field 40.
		this.XuePaiID = int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][4]);
	}

	private void InitShow()
	{
		base.transform.Find("Name").GetComponent<Text>().text = AllText.Text_AllSchool[int.Parse(base.name)][Mainload.SetData[4]];
		base.transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[744][Mainload.SetData[4]].Replace("@", AllText.AllXuePaiText[this.XuePaiID][Mainload.SetData[4]]);
		// Field 0 values "0" to "3" pick labels 153 to 156, with field 2 substituted for '@'. Any
		// other value leaves DataB's text unchanged.
		if (Mainload.AllSchooldata[int.Parse(base.name)][0] == "0")
		{
			base.transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[153][Mainload.SetData[4]].Replace("@", Mainload.AllSchooldata[int.Parse(base.name)][2]);
		}
		else if (Mainload.AllSchooldata[int.Parse(base.name)][0] == "1")
		{
			base.transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[154][Mainload.SetData[4]].Replace("@", Mainload.AllSchooldata[int.Parse(base.name)][2]);
		}
		else if (Mainload.AllSchooldata[int.Parse(base.name)][0] == "2")
		{
			base.transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[155][Mainload.SetData[4]].Replace("@", Mainload.AllSchooldata[int.Parse(base.name)][2]);
		}
		else if (Mainload.AllSchooldata[int.Parse(base.name)][0] == "3")
		{
			base.transform.Find("DataB").GetComponent<Text>().text = AllText.Text_UIA[156][Mainload.SetData[4]].Replace("@", Mainload.AllSchooldata[int.Parse(base.name)][2]);
		}
		base.transform.Find("DataC").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[745][Mainload.SetData[4]];
		// Field 1 holds two '|'-separated numbers. For "300|30", DataC shows 300 and DataD shows
		// 30 / 12 = 2, because integer division drops the remainder.
		base.transform.Find("DataC").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][1].Split('|')[0]));
		base.transform.Find("DataD").GetComponent<Text>().text = AllText.Text_UIA[746][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][1].Split('|')[1]) / 12).ToString());
	}

	private void ClickBT()
	{
		// The checks run in this order. First, member field 42 must start with "0" (tip 276).
		// Next, field 40 must equal the school's field 4 or be "0" (tip 242). Then field 12's
		// first part must not be "5" (tip 320). Last, coins must cover the first part of field 1
		// (tip 8).
		if (Mainload.Member_now[Mainload.MemberIndex_click][42].Split('|')[0] == "0")
		{
			if (Mainload.Member_now[Mainload.MemberIndex_click][40] == Mainload.AllSchooldata[int.Parse(base.name)][4] || Mainload.Member_now[Mainload.MemberIndex_click][40] == "0")
			{
				// Field 12 is split at '|' and then at '@'. "5@2|x" yields "5" and is refused.
				if (Mainload.Member_now[Mainload.MemberIndex_click][12].Split('|')[0].Split('@')[0] != "5")
				{
					// The same first part of field 1 that DataC shows is the price compared here
					// and deducted below.
					if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][1].Split('|')[0]))
					{
						// Only the first part of field 42 changes, so "0|7" becomes "1|7".
						Mainload.Member_now[Mainload.MemberIndex_click][42] = "1|" + Mainload.Member_now[Mainload.MemberIndex_click][42].Split('|')[1];
						// Field 17 records the school row index taken from this object's name.
						Mainload.Member_now[Mainload.MemberIndex_click][17] = int.Parse(base.name).ToString();
						// The second part of field 1 goes to MemberDataChangeForState with mode 2.
						// The coin deduction follows it.
						FormulaData.MemberDataChangeForState(2, int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][1].Split('|')[1]), -1, 0, Mainload.MemberIndex_click);
						FormulaData.ChangeCoins(-int.Parse(Mainload.AllSchooldata[int.Parse(base.name)][1].Split('|')[0]));
						// On success, the PerMemberNowPanel under the sixth ancestor and the fifth
						// ancestor itself are both hidden.
						base.transform.parent.parent.parent.parent.parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
						base.transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
						return;
					}
					Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[8][Mainload.SetData[4]]
					});
					return;
				}
				else
				{
					Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[320][Mainload.SetData[4]]
					});
				}
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[242][Mainload.SetData[4]]
				});
				return;
			}
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>
			{
				"1",
				AllText.Text_TipShow[276][Mainload.SetData[4]]
			});
		}
	}
}
