/*
 * Drives one row of a shop list built from Mainload.HuaiZhang_Shop_Temp. Start wires the two
 * buttons. initData then reads the row's coin amount, ShijiaIndex and member key from the entry
 * whose position is this object's name, and initShow fills the labels from them, so initData must
 * run first. MianBT and ZhuiBT both pass the amount to FormulaData.HuaiZhangActForShop and move it
 * out of or into two stored totals together. Each then removes the row's entry and asks the
 * ShopPanelL four parents up to refresh.
 */
using Steamworks;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerZhang : MonoBehaviour
{
	private int SceneIndex;

	private int ShijiaIndex;

	private int MemberIndex;

	private int Num_Coins;

	private string MemberName;

	private string ShiJiaName;

	private void Start()
	{
		base.transform.Find("MianBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.MianBT();
		});
		base.transform.Find("ZhuiBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ZhuiBT();
		});
		this.initData();
		this.initShow();
	}

	private void initData()
	{
		// SceneID holds '|'-separated parts, and the part after the first '|' is the scene index;
		// "x|3" gives 3.
		this.SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
		this.Num_Coins = int.Parse(Mainload.HuaiZhang_Shop_Temp[this.SceneIndex][Mainload.BuildIndex_click][int.Parse(base.name)][0]);
		this.ShijiaIndex = int.Parse(Mainload.HuaiZhang_Shop_Temp[this.SceneIndex][Mainload.BuildIndex_click][int.Parse(base.name)][1]);
		this.ShiJiaName = FormulaData.GetShijiaName(this.ShijiaIndex, false);
		// Looks for the member whose field 0 equals the entry's field 2 and stops at the first
		// match. If no member matches, MemberIndex stays 0 and MemberName stays null.
		for (int i = 0; i < Mainload.Member_other[this.ShijiaIndex].Count; i++)
		{
			if (Mainload.HuaiZhang_Shop_Temp[this.SceneIndex][Mainload.BuildIndex_click][int.Parse(base.name)][2] == Mainload.Member_other[this.ShijiaIndex][i][0])
			{
				this.MemberIndex = i;
				// Only the text before the first '|' of the member's field 2 is used as the shown
				// name.
				this.MemberName = Mainload.Member_other[this.ShijiaIndex][i][2].Split('|')[0];
				return;
			}
		}
	}

	private void initShow()
	{
		base.transform.Find("MianBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[801][Mainload.SetData[4]];
		base.transform.Find("ZhuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[802][Mainload.SetData[4]];
		base.transform.Find("MemberName").GetComponent<Text>().text = AllText.Text_UIA[803][Mainload.SetData[4]].Replace("@", this.MemberName).Replace("$", this.ShiJiaName);
		base.transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[804][Mainload.SetData[4]];
		base.transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(this.Num_Coins);
	}

	private void MianBT()
	{
		// Refuses with tip 245 when field 9 holds less than Num_Coins. An equal amount is allowed
		// and leaves field 9 at 0.
		if (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) >= this.Num_Coins)
		{
			FormulaData.HuaiZhangActForShop(0, this.Num_Coins, this.ShijiaIndex, this.MemberIndex);
			// Field 9 and city field 19 are kept in step. With field 9 at "500" and Num_Coins 120,
			// both drop by 120, and field 9 becomes "380".
			Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) - this.Num_Coins).ToString();
			Mainload.CityData_now[this.SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[this.SceneIndex][0][19]) - this.Num_Coins).ToString();
			// RemoveAt shifts later entries of this list down one place, and the panel refresh
			// follows the removal.
			Mainload.HuaiZhang_Shop_Temp[this.SceneIndex][Mainload.BuildIndex_click].RemoveAt(int.Parse(base.name));
			base.transform.parent.parent.parent.parent.GetComponent<ShopPanelL>().updateShowZhang();
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[245][Mainload.SetData[4]]
		});
	}

	private void ZhuiBT()
	{
		// Unlike MianBT there is no balance check. The amount is always added to both totals, and
		// the row's entry is removed.
		FormulaData.HuaiZhangActForShop(1, this.Num_Coins, this.ShijiaIndex, this.MemberIndex);
		Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + this.Num_Coins).ToString();
		Mainload.CityData_now[this.SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[this.SceneIndex][0][19]) + this.Num_Coins).ToString();
		Mainload.HuaiZhang_Shop_Temp[this.SceneIndex][Mainload.BuildIndex_click].RemoveAt(int.Parse(base.name));
		base.transform.parent.parent.parent.parent.GetComponent<ShopPanelL>().updateShowZhang();
	}
}
