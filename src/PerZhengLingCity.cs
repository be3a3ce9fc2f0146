/*
 * Shows one selectable row of a city's list, whose index comes from this object's name. The
 * checked state lives in Mainload.ZhengLing_City_now[CityID] as 1 or 0. SelectThis keeps that
 * state and the CityDataPanelL counter ZL_Num_Now in step, reverting the toggle whenever a check
 * is refused. Pointer enter and exit set the row id and position on the ZhengLingCityInfoPanel
 * that sits under the same ancestor.
 */
using Steamworks;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerZhengLingCity : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	private int CityID;

	private void Start()
	{
		this.initData();
		this.InitShow();
		this.initSize();
	}

	private void initData()
	{
		// City_XianIndex_Click is '|'-separated, and the city id is its first part.
		this.CityID = int.Parse(Mainload.City_XianIndex_Click.Split('|')[0]);
	}

	private void InitShow()
	{
		base.transform.Find("Info").GetComponent<Text>().text = AllText.ZhengLing_City[int.Parse(base.name)][Mainload.SetData[4]];
		// Restores the stored choice without notify, so no onValueChanged listener runs during
		// setup. Any value other than 1 shows the toggle unchecked.
		if (Mainload.ZhengLing_City_now[this.CityID][int.Parse(base.name)] == 1)
		{
			base.transform.Find("SelectBT").GetComponent<Toggle>().SetIsOnWithoutNotify(true);
			return;
		}
		base.transform.Find("SelectBT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
	}

	private void initSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("Info").GetComponent<Text>().fontSize = 18;
			return;
		}
		base.transform.Find("Info").GetComponent<Text>().fontSize = 16;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Hovering sets the row id and position on the info panel. Leaving sets the id back to -1.
		base.transform.parent.parent.parent.parent.Find("ZhengLingCityInfoPanel").GetComponent<ZhengLingCityInfoPanel>().ZhengLingID_City = int.Parse(base.name);
		base.transform.parent.parent.parent.parent.Find("ZhengLingCityInfoPanel").GetComponent<ZhengLingCityInfoPanel>().ShowPosi = base.transform.position;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		base.transform.parent.parent.parent.parent.Find("ZhengLingCityInfoPanel").GetComponent<ZhengLingCityInfoPanel>().ZhengLingID_City = -1;
	}

	public void SelectThis()
	{
		if (base.transform.Find("SelectBT").GetComponent<Toggle>().isOn)
		{
			// A check is refused once ZL_Num_Now has reached ZL_Num_Max. With a max of 3 and 3
			// already checked, the toggle is reset without notify and tip 388 is queued.
			if (base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now < base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Max)
			{
				// Row "5" has an extra condition: the city's field 1, before its first '|', must
				// be "-1". Otherwise the toggle reverts and tip 389 is queued.
				if (base.name == "5")
				{
					if (Mainload.CityData_now[this.CityID][0][1].Split('|')[0] == "-1")
					{
						Mainload.ZhengLing_City_now[this.CityID][int.Parse(base.name)] = 1;
						base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now++;
						base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZLNumShow();
						return;
					}
					base.transform.Find("SelectBT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
					Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[389][Mainload.SetData[4]]
					});
					return;
				}
				else
				{
					Mainload.ZhengLing_City_now[this.CityID][int.Parse(base.name)] = 1;
					base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now++;
					base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZLNumShow();
					return;
				}
			}
			else
			{
				base.transform.Find("SelectBT").GetComponent<Toggle>().SetIsOnWithoutNotify(false);
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[388][Mainload.SetData[4]]
				});
				return;
			}
		}
		else
		{
			Mainload.ZhengLing_City_now[this.CityID][int.Parse(base.name)] = 0;
			// The count is clamped at 0, so an uncheck that was never counted cannot drive it
			// negative.
			base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now--;
			if (base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now < 0)
			{
				base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZL_Num_Now = 0;
			}
			base.transform.parent.parent.parent.parent.GetComponent<CityDataPanelL>().ZLNumShow();
			return;
		}
	}
}
