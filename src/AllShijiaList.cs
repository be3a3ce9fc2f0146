/*
 * Builds and drives a Dropdown that lists the entries of Mainload.ShiJia_Now from the highest to
 * the lowest column-7 value, rebuilding the list each time the object is enabled. OnEnableData
 * fills ShijiaIndex_Order and the options, and OnEnableShow resets the visible selection.
 * ChangeShijia maps the chosen option back through ShijiaIndex_Order to a ShiJia_Now index.
 * Pointer enter and exit toggle the shared Mainload.isOpenClanList flag, which is also cleared on
 * enable and after a pick.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AllShijiaList : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	/// <summary>
	/// Pairs of [column-7 value, ShiJia_Now index] stored as strings, kept in descending value
	/// order; dropdown option k shows pair k-1.
	/// </summary>
	private List<List<string>> ShijiaIndex_Order;

	private void Start()
	{
		InitSize();
	}

	private void OnEnable()
	{
		OnEnableData();
		OnEnableShow();
	}

	private void InitSize()
	{
		// Only the width depends on SetData[4]; the current height is kept.
		if (Mainload.SetData[4] == 0)
		{
			base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(340f, base.transform.GetComponent<RectTransform>().sizeDelta.y);
		}
		else
		{
			base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(470f, base.transform.GetComponent<RectTransform>().sizeDelta.y);
		}
	}

	private void OnEnableData()
	{
		ShijiaIndex_Order = new List<List<string>>();
		for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
		{
			if (ShijiaIndex_Order.Count <= 0)
			{
				ShijiaIndex_Order.Add(new List<string>
				{
					Mainload.ShiJia_Now[i][7].ToString(),
					i.ToString()
				});
				continue;
			}
			// Insertion sort: a new entry goes before the first stored value strictly smaller than
			// its own, or at the end if there is none. For column-7 values 3, 5, 5 at indices 0,
			// 1, 2 the order becomes 5(1), 5(2), 3(0), so equal values keep their ShiJia_Now
			// order.
			bool isInserted = false;
			for (int j = 0; j < ShijiaIndex_Order.Count; j++)
			{
				if (float.Parse(ShijiaIndex_Order[j][0]) < float.Parse(Mainload.ShiJia_Now[i][7]))
				{
					isInserted = true;
					ShijiaIndex_Order.Insert(j, new List<string>
					{
						Mainload.ShiJia_Now[i][7].ToString(),
						i.ToString()
					});
					break;
				}
			}
			if (!isInserted)
			{
				ShijiaIndex_Order.Add(new List<string>
				{
					Mainload.ShiJia_Now[i][7].ToString(),
					i.ToString()
				});
			}
		}
		Mainload.isOpenClanList = false;
		base.transform.GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
		Dropdown.OptionData item = new Dropdown.OptionData();
		// Option 0 is a header with no entry behind it, which is why ChangeShijia subtracts one
		// from the selected value.
		item.text = AllText.Text_UIA[1417][Mainload.SetData[4]];
		base.transform.GetComponent<Dropdown>().options.Add(item);
		for (int k = 0; k < ShijiaIndex_Order.Count; k++)
		{
			Dropdown.OptionData optionData = new Dropdown.OptionData();
			int clanIndex = int.Parse(ShijiaIndex_Order[k][1]);
			if (Mainload.ShiJia_Now[clanIndex][0] == "0")
			{
				// A column-3 value of exactly "0" is shown as is; any other value is parsed and
				// shown with two decimals.
				if (Mainload.ShiJia_Now[clanIndex][3] == "0")
				{
					optionData.text = AllText.Text_UIA[1416][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(clanIndex, false)).Replace("$", Mainload.ShiJia_Now[clanIndex][3])
						.Replace("^", float.Parse(ShijiaIndex_Order[k][0]).ToString("f1"));
				}
				else
				{
					optionData.text = AllText.Text_UIA[1416][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(clanIndex, false)).Replace("$", float.Parse(Mainload.ShiJia_Now[clanIndex][3]).ToString("f2"))
						.Replace("^", float.Parse(ShijiaIndex_Order[k][0]).ToString("f1"));
				}
			}
			else if (Mainload.ShiJia_Now[clanIndex][3] == "0")
			{
				optionData.text = "<color=#ffffff88>" + AllText.Text_UIA[1416][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(clanIndex, false)).Replace("$", Mainload.ShiJia_Now[clanIndex][3]).Replace("^", float.Parse(ShijiaIndex_Order[k][0]).ToString("f1")) + "</color>";
			}
			else
			{
				optionData.text = "<color=#ffffff88>" + AllText.Text_UIA[1416][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(clanIndex, false)).Replace("$", float.Parse(Mainload.ShiJia_Now[clanIndex][3]).ToString("f2")).Replace("^", float.Parse(ShijiaIndex_Order[k][0]).ToString("f1")) + "</color>";
			}
			base.transform.GetComponent<Dropdown>().options.Add(optionData);
		}
	}

	private void OnEnableShow()
	{
		// Setting 1 first makes the following set to 0 take effect and redraw the caption, because
		// Dropdown skips a set to the value it already holds.
		base.transform.GetComponent<Dropdown>().SetValueWithoutNotify(1);
		base.transform.GetComponent<Dropdown>().SetValueWithoutNotify(0);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		Mainload.isOpenClanList = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		Mainload.isOpenClanList = false;
	}

	public void ChangeShijia()
	{
		if (base.transform.GetComponent<Dropdown>().value > 0)
		{
			int pickedClan = int.Parse(ShijiaIndex_Order[base.transform.GetComponent<Dropdown>().value - 1][1]);
			// Only entries whose column 0 is "0" open the panel; the others can be picked but
			// change nothing.
			if (Mainload.ShiJia_Now[pickedClan][0] == "0")
			{
				Mainload.ShijiaIndex_click = pickedClan;
				Mainload.isShijiaPanelOpen = true;
			}
			// The selection returns to the header without firing onValueChanged.
			base.transform.GetComponent<Dropdown>().SetValueWithoutNotify(0);
		}
		Mainload.isOpenClanList = false;
	}
}
