/*
 * Lets the player move troops in steps of 1000 between a shared pool held by a parent panel and
 * one location: a county, a city or the capital. initData reads the location's current count from
 * Mainload. Add_BT and Reduce_BT shift amounts between the pool and JunNum_Back, keeping their sum
 * unchanged, and FixedUpdate repeats a step while its button is held. ChangeJunNum writes the
 * count plus JunNum_Back back into the field it was read from. ShowID 0 uses an Event_10_PanelJ
 * pool and ShowID 1 a WarEventInfoPanelC pool, both four parents up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerJunBack : MonoBehaviour
{
	private void Start()
	{
		this.initData();
		this.initShow();
	}

	private void FixedUpdate()
	{
		this.AddRemoveBT();
	}

	private void initData()
	{
		this.JunNum_Back = 0;
		// Branch order fixes the location: a XianID other than -1 means county XianID of city
		// CityID, stored in row XianID + 1; otherwise a non-negative CityID means the city itself
		// in row 0, and -2 means the capital. Any other pair leaves PosiName null and the count at
		// 0.
		if (this.XianID != -1)
		{
			// The city text holds the city name before '~' and its county names, separated by '|',
			// after it.
			this.PosiName = AllText.Text_UIA[1161][Mainload.SetData[4]].Replace("@", AllText.Text_City[this.CityID][Mainload.SetData[4]].Split(new char[]
			{
				'~'
			})[1].Split(new char[]
			{
				'|'
			})[this.XianID]);
			this.JunNum_Last = int.Parse(Mainload.CityData_now[this.CityID][this.XianID + 1][5].Split(new char[]
			{
				'|'
			})[1]);
			return;
		}
		if (this.CityID >= 0)
		{
			this.PosiName = AllText.Text_UIA[1161][Mainload.SetData[4]].Replace("@", AllText.Text_City[this.CityID][Mainload.SetData[4]].Split(new char[]
			{
				'~'
			})[0]);
			this.JunNum_Last = int.Parse(Mainload.CityData_now[this.CityID][0][0].Split(new char[]
			{
				'|'
			})[1]);
			return;
		}
		if (this.CityID == -2)
		{
			this.PosiName = AllText.Text_UIA[68][Mainload.SetData[4]];
			this.JunNum_Last = int.Parse(Mainload.KingCityData_now[0].Split(new char[]
			{
				'|'
			})[0]);
		}
	}

	private void initShow()
	{
		base.transform.Find("PosiName").GetComponent<Text>().text = this.PosiName;
		this.JunShow();
	}

	private void AddRemoveBT()
	{
		if (base.transform.Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
		{
			// CD_Now counts FixedUpdate ticks; a step fires when it reaches ButtonLongDownCD and
			// the count restarts from 0, so a held button repeats every ButtonLongDownCD + 1
			// ticks. Reduce wins when both buttons are held.
			if (this.CD_Now >= Mainload.ButtonLongDownCD)
			{
				this.CD_Now = 0;
				this.Reduce_BT();
				return;
			}
			this.CD_Now++;
			return;
		}
		else if (base.transform.Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if (this.CD_Now >= Mainload.ButtonLongDownCD)
			{
				this.CD_Now = 0;
				this.Add_BT();
				return;
			}
			this.CD_Now++;
			return;
		}
		else
		{
			// Setting 10000 while nothing is held makes the first tick of the next hold fire at
			// once, as long as ButtonLongDownCD is at most 10000.
			this.CD_Now = 10000;
		}
	}

	private void Reduce_BT()
	{
		// Returns up to one step to the pool: with 2500 assigned, one press leaves 1500 and adds
		// 1000 to the pool; with 400 assigned, all 400 go back and the assignment becomes 0.
		if (this.JunNum_Back > 0)
		{
			if (this.ShowID == 0)
			{
				if (this.JunNum_Back >= this.JunNum_PerAdd)
				{
					this.JunNum_Back -= this.JunNum_PerAdd;
					base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last = base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last + this.JunNum_PerAdd;
				}
				else
				{
					base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last = base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last + this.JunNum_Back;
					this.JunNum_Back = 0;
				}
			}
			else if (this.ShowID == 1)
			{
				if (this.JunNum_Back >= this.JunNum_PerAdd)
				{
					this.JunNum_Back -= this.JunNum_PerAdd;
					base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back = base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back + this.JunNum_PerAdd;
				}
				else
				{
					base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back = base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back + this.JunNum_Back;
					this.JunNum_Back = 0;
				}
			}
			this.JunShow();
			return;
		}
		// With nothing assigned, a tip of type "1" using text 137 is queued on Mainload.Tip_Show
		// instead.
		List<List<string>> tipShow = Mainload.Tip_Show;
		List<string> tip = new List<string>();
		tip.Add("1");
		tip.Add(AllText.Text_TipShow[137][Mainload.SetData[4]]);
		tipShow.Add(tip);
	}

	private void Add_BT()
	{
		if (this.ShowID == 0)
		{
			// Draws up to one step from the pool; a pool of 300 gives all 300 and drops to 0, and
			// an empty pool queues tip 138 instead.
			if (base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last > 0)
			{
				if (base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last >= this.JunNum_PerAdd)
				{
					base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last = base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last - this.JunNum_PerAdd;
					this.JunNum_Back += this.JunNum_PerAdd;
				}
				else
				{
					this.JunNum_Back += base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last;
					base.transform.parent.parent.parent.parent.GetComponent<Event_10_PanelJ>().AllJunNum_Last = 0;
				}
				this.JunShow();
				return;
			}
			List<List<string>> tipShow = Mainload.Tip_Show;
			List<string> tip = new List<string>();
			tip.Add("1");
			tip.Add(AllText.Text_TipShow[138][Mainload.SetData[4]]);
			tipShow.Add(tip);
			return;
		}
		else if (this.ShowID == 1)
		{
			if (base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back > 0)
			{
				if (base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back >= this.JunNum_PerAdd)
				{
					base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back = base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back - this.JunNum_PerAdd;
					this.JunNum_Back += this.JunNum_PerAdd;
				}
				else
				{
					this.JunNum_Back += base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back;
					base.transform.parent.parent.parent.parent.GetComponent<WarEventInfoPanelC>().AllJunNum_Back = 0;
				}
				this.JunShow();
				return;
			}
			List<List<string>> warTipShow = Mainload.Tip_Show;
			List<string> warTip = new List<string>();
			warTip.Add("1");
			warTip.Add(AllText.Text_TipShow[138][Mainload.SetData[4]]);
			warTipShow.Add(warTip);
			return;
		}
		else
		{
			return;
		}
	}

	private void JunShow()
	{
		// "@" shows the location's current count and "$" the amount being added, both formatted by
		// FormulaData.NumShow.
		base.transform.Find("JunNum").GetComponent<Text>().text = AllText.Text_UIA[1162][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(this.JunNum_Last)).Replace("$", FormulaData.NumShow(this.JunNum_Back));
	}

	public void ChangeJunNum()
	{
		// Follows the same branch order and fields as initData, so the total lands where the count
		// was read; the '|' fields 0, 2 and 3 are copied back as they were.
		if (this.XianID != -1)
		{
			Mainload.CityData_now[this.CityID][this.XianID + 1][5] = string.Concat(new string[]
			{
				Mainload.CityData_now[this.CityID][this.XianID + 1][5].Split(new char[]
				{
					'|'
				})[0],
				"|",
				(this.JunNum_Last + this.JunNum_Back).ToString(),
				"|",
				Mainload.CityData_now[this.CityID][this.XianID + 1][5].Split(new char[]
				{
					'|'
				})[2],
				"|",
				Mainload.CityData_now[this.CityID][this.XianID + 1][5].Split(new char[]
				{
					'|'
				})[3]
			});
			return;
		}
		if (this.CityID >= 0)
		{
			Mainload.CityData_now[this.CityID][0][0] = string.Concat(new string[]
			{
				Mainload.CityData_now[this.CityID][0][0].Split(new char[]
				{
					'|'
				})[0],
				"|",
				(this.JunNum_Last + this.JunNum_Back).ToString(),
				"|",
				Mainload.CityData_now[this.CityID][0][0].Split(new char[]
				{
					'|'
				})[2],
				"|",
				Mainload.CityData_now[this.CityID][0][0].Split(new char[]
				{
					'|'
				})[3]
			});
			return;
		}
		if (this.CityID == -2)
		{
			// For the capital the count is field 0, and field 1 is kept.
			Mainload.KingCityData_now[0] = (this.JunNum_Last + this.JunNum_Back).ToString() + "|" + Mainload.KingCityData_now[0].Split(new char[]
			{
				'|'
			})[1];
		}
	}

	public int ShowID;

	public int CityID;

	public int XianID;

	private string PosiName;

	/// <summary>
	/// Amount moved per press or per repeat of a held button.
	/// </summary>
	private int JunNum_PerAdd = 1000;

	private int JunNum_Last;

	/// <summary>
	/// Troops taken from the pool for this location; it starts at 0 and never goes below it.
	/// </summary>
	private int JunNum_Back;

	private int CD_Now;
}
