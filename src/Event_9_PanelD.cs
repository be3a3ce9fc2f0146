/*
 * Lists the clans that respond to the throne event and hands that list to PanelE. Each time the
 * panel is enabled, OnEnableShow rebuilds the scroll rows, drawing each clan's chance from column
 * 7 of its ShiJia_Now row. The confirm and cancel buttons both pass the same list object to
 * PanelE, activate PanelE and hide this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_9_PanelD : MonoBehaviour
{
	private void Awake()
	{
		this.PerShijiaGetKingA = (Resources.Load("PerShijia_GetKing") as GameObject);
	}

	private void Start()
	{
		base.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.CancelBT();
		});
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.SureBT();
		});
		this.InitShow();
	}

	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void InitShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[503][Mainload.SetData[4]];
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[504][Mainload.SetData[4]];
		base.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[505][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[506][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
		{
			FormuAct.Member_BeiXiu(-2, i, false, false);
		}
	}

	private void OnEnableShow()
	{
		for (int i = 0; i < base.transform.Find("AllShiJia").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllShiJia").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		this.ShijiaIndex_GetKing = new List<int>();
		for (int j = 0; j < Mainload.ShiJia_Now.Count; j++)
		{
			// A clan qualifies only if it has at least one Member_other entry and a random draw
			// from GetRanom(50) falls below ten times its column 7 value. For example, a value of
			// 2.5 gives a threshold of 25.
			if ((float)TrueRandom.GetRanom(50) < float.Parse(Mainload.ShiJia_Now[j][7]) * 10f && Mainload.Member_other[j].Count > 0)
			{
				this.ShijiaIndex_GetKing.Add(j);
				GameObject row = UnityEngine.Object.Instantiate<GameObject>(this.PerShijiaGetKingA);
				row.name = j.ToString();
				row.transform.SetParent(base.transform.Find("AllShiJia").Find("Viewport").Find("Content"));
				row.transform.localScale = new Vector3(1f, 1f, 1f);
				// Rows are stacked 40 units apart from y = -30. For example, three rows sit at
				// -30, -70 and -110.
				row.transform.localPosition = new Vector3(0f, (float)(-30 - 40 * rowCount), 0f);
				rowCount++;
			}
		}
		// The content height is 30 + 40 per row, so three rows give 150 and the scroll area fits
		// every row.
		base.transform.Find("AllShiJia").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(30 + 40 * rowCount));
	}

	private void SureBT()
	{
		// Confirm appends -1 to the list before handing it over; cancel passes it without that
		// marker.
		this.ShijiaIndex_GetKing.Add(-1);
		base.transform.parent.Find("PanelE").GetComponent<Event_9_PanelE>().ShijiaIndex_GetKing = this.ShijiaIndex_GetKing;
		base.transform.parent.Find("PanelE").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private void CancelBT()
	{
		base.transform.parent.Find("PanelE").GetComponent<Event_9_PanelE>().ShijiaIndex_GetKing = this.ShijiaIndex_GetKing;
		base.transform.parent.Find("PanelE").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private GameObject PerShijiaGetKingA;

	private List<int> ShijiaIndex_GetKing;
}
