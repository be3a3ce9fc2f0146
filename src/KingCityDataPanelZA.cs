/*
 * Lets the player choose an amount and move it from the store in Mainload.KingCityData_now[13]
 * into a field of one city or of one of its places. PanelZ sets CityID and XianID and then
 * re-enables this panel, whose OnEnable resets the amount and looks up the name for the prompt.
 * The amount changes through held buttons ticked in FixedUpdate or through typed input, and is
 * kept between 0 and the store's value. SureBT moves the amount and refreshes PanelA and PanelZ.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelZA : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseBT));
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SureBT));
		this.InitShow();
	}

	private void OnEnable()
	{
		this.OnEnableData();
		this.OnEnableShow();
		this.CoinsDiaoBoShow();
	}

	private void FixedUpdate()
	{
		this.UpdateAddRemoveBT();
	}

	private void InitShow()
	{
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	/// <summary>
	/// Runs from OnEnable, so CityID and XianID must already hold their new values when the panel
	/// is activated.
	/// </summary>
	private void OnEnableData()
	{
		this.Coins_DiaoBo = 0L;
		// Starting the hold counter at 10000 lets the first held tick act at once, unless
		// ButtonLongDownCD is larger.
		this.CD_Now = 10000;
		if (this.XianID == -1)
		{
			this.CityName = AllText.Text_City[this.CityID][Mainload.SetData[4]].Split(new char[]
			{
				'~'
			})[0];
			return;
		}
		// The localized city text holds the city name before '~' and a '|'-separated list of its
		// places after it; XianID indexes that list.
		this.CityName = AllText.Text_City[this.CityID][Mainload.SetData[4]].Split(new char[]
		{
			'~'
		})[1].Split(new char[]
		{
			'|'
		})[this.XianID];
	}

	private void OnEnableShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1698][Mainload.SetData[4]].Replace("@", this.CityName);
	}

	/// <summary>
	/// While R_BT or A_BT is held, one step fires each time CD_Now climbs to
	/// Mainload.ButtonLongDownCD fixed steps, and the count then restarts at 0. R_BT wins if both
	/// are held. Releasing both resets the counter to 10000, so the next press acts at once.
	/// </summary>
	private void UpdateAddRemoveBT()
	{
		if (base.transform.Find("R_BT").GetComponent<ButtonLongDown>().isDownLong)
		{
			if (this.CD_Now < Mainload.ButtonLongDownCD)
			{
				this.CD_Now++;
				return;
			}
			this.CD_Now = 0;
			this.R_BT();
			return;
		}
		else
		{
			if (base.transform.Find("A_BT").GetComponent<ButtonLongDown>().isDownLong)
			{
				if (this.CD_Now < Mainload.ButtonLongDownCD)
				{
					this.CD_Now++;
					return;
				}
				this.CD_Now = 0;
				this.A_BT();
				return;
			}
			else
			{
				this.CD_Now = 10000;
			}
		}
	}

	/// <summary>
	/// Steps down by PerChangeMoney and clamps at 0: 1,500,000 goes to 500,000 and then to 0. A
	/// press at 0 only queues tip 183.
	/// </summary>
	private void R_BT()
	{
		if (this.Coins_DiaoBo > 0L)
		{
			this.Coins_DiaoBo -= (long)this.PerChangeMoney;
			if (this.Coins_DiaoBo < 0L)
			{
				this.Coins_DiaoBo = 0L;
			}
			this.CoinsDiaoBoShow();
			return;
		}
		List<List<string>> tip_Show = Mainload.Tip_Show;
		List<string> list = new List<string>();
		list.Add("1");
		list.Add(AllText.Text_TipShow[183][Mainload.SetData[4]]);
		tip_Show.Add(list);
	}

	/// <summary>
	/// With a store of 2,300,000 the amount goes 0, 1,000,000, 2,000,000, then jumps to exactly
	/// 2,300,000, and a further press queues tip 185. A negative store gives the tip at once.
	/// </summary>
	private void A_BT()
	{
		if (this.Coins_DiaoBo < long.Parse(Mainload.KingCityData_now[13]) - (long)this.PerChangeMoney)
		{
			this.Coins_DiaoBo += (long)this.PerChangeMoney;
			this.CoinsDiaoBoShow();
			return;
		}
		if (this.Coins_DiaoBo < long.Parse(Mainload.KingCityData_now[13]))
		{
			this.Coins_DiaoBo = long.Parse(Mainload.KingCityData_now[13]);
			this.CoinsDiaoBoShow();
			return;
		}
		List<List<string>> tip_Show = Mainload.Tip_Show;
		List<string> list = new List<string>();
		list.Add("1");
		list.Add(AllText.Text_TipShow[185][Mainload.SetData[4]]);
		tip_Show.Add(list);
	}

	/// <summary>
	/// Empty or negative text gives 0. Text above the store gives the store's value, floored at 0.
	/// Text that is not a whole number makes long.Parse throw before the amount is changed.
	/// </summary>
	public void InputA()
	{
		if (base.transform.Find("Coins").Find("Num").GetComponent<InputField>().text != "")
		{
			if (long.Parse(base.transform.Find("Coins").Find("Num").GetComponent<InputField>().text) >= 0L)
			{
				if (long.Parse(base.transform.Find("Coins").Find("Num").GetComponent<InputField>().text) <= long.Parse(Mainload.KingCityData_now[13]))
				{
					this.Coins_DiaoBo = long.Parse(base.transform.Find("Coins").Find("Num").GetComponent<InputField>().text);
				}
				else
				{
					this.Coins_DiaoBo = long.Parse(Mainload.KingCityData_now[13]);
					if (this.Coins_DiaoBo < 0L)
					{
						this.Coins_DiaoBo = 0L;
					}
				}
			}
			else
			{
				this.Coins_DiaoBo = 0L;
			}
		}
		else
		{
			this.Coins_DiaoBo = 0L;
		}
		this.CoinsDiaoBoShow();
	}

	private void CoinsDiaoBoShow()
	{
		// SetTextWithoutNotify writes the clamped value back without raising the field's change
		// event.
		base.transform.Find("Coins").Find("Num").GetComponent<InputField>().SetTextWithoutNotify(this.Coins_DiaoBo.ToString());
	}

	private void SureBT()
	{
		// The amount is capped so that the target field still fits in an int after the move.
		long num = (this.XianID == -1) ? (long)int.Parse(Mainload.CityData_now[this.CityID][0][9]) : (long)int.Parse(Mainload.CityData_now[this.CityID][this.XianID + 1][7]);
		// For example, a target holding 2,147,000,000 lets at most 483,647 move. A target already
		// at int.MaxValue caps the amount to 0, and the tip below is shown.
		this.Coins_DiaoBo = Math.Min(this.Coins_DiaoBo, (long)int.MaxValue - num);
		if (this.Coins_DiaoBo > 0L)
		{
			Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) - this.Coins_DiaoBo).ToString();
			if (this.XianID == -1)
			{
				Mainload.CityData_now[this.CityID][0][9] = (int.Parse(Mainload.CityData_now[this.CityID][0][9]) + this.Coins_DiaoBo).ToString();
			}
			else
			{
				Mainload.CityData_now[this.CityID][this.XianID + 1][7] = (int.Parse(Mainload.CityData_now[this.CityID][this.XianID + 1][7]) + this.Coins_DiaoBo).ToString();
			}
			// After the move, PanelA is redrawn and PanelZ rebuilds the inner list for the same
			// city before this panel hides.
			base.transform.parent.Find("PanelA").GetComponent<KingCityDataPanelA>().NewShow();
			base.transform.parent.Find("PanelZ").GetComponent<KingCityDataPanelZ>().CityXianShow(this.CityID);
			base.gameObject.SetActive(false);
			return;
		}
		List<List<string>> tip_Show = Mainload.Tip_Show;
		List<string> list = new List<string>();
		list.Add("1");
		list.Add(AllText.Text_TipShow[184][Mainload.SetData[4]]);
		tip_Show.Add(list);
	}

	private void CloseBT()
	{
		base.gameObject.SetActive(false);
	}

	public int CityID;

	public int XianID;

	/// <summary>
	/// Step size for one button press or one held tick.
	/// </summary>
	private int PerChangeMoney = 1000000;

	private int CD_Now;

	private long Coins_DiaoBo;

	private string CityName;
}
