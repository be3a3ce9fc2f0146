/*
 * Builds a scrolling column with one prefab row for each WangGData_now entry whose first column is
 * not "null" and gives a non-negative result from FormulaData.Get_Memberindex(-2, 0, ...). The
 * list is rebuilt on every enable. Start sets the title once and wires CloseBT, which hands back
 * to PanelH.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Act_MemberHD_BJ : MonoBehaviour
{
	private void Awake()
	{
		this.PerFanW_HDWarA = (GameObject)Resources.Load("PerFanW_HDWar");
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		this.InitShow();
	}

	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void InitShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1653][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		// Destroy is deferred to the end of the frame, so indexing children while destroying them
		// stays valid.
		for (int i = 0; i < base.transform.Find("AllFanW").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllFanW").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		for (int j = 0; j < Mainload.WangGData_now.Count; j++)
		{
			bool isHeld = Mainload.WangGData_now[j][0] != "null" && FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[j][0]) >= 0;
			if (isHeld)
			{
				GameObject fanWRow = UnityEngine.Object.Instantiate<GameObject>(this.PerFanW_HDWarA);
				fanWRow.name = j.ToString();
				fanWRow.transform.SetParent(base.transform.Find("AllFanW").Find("Viewport").Find("Content"));
				fanWRow.transform.localScale = new Vector3(1f, 1f, 1f);
				// Rows are 50 apart starting at y -30, and the height is 50 plus 50 per row, so
				// four rows give 250.
				fanWRow.transform.localPosition = new Vector3(0f, (float)(-30 - 50 * rowCount), 0f);
				rowCount++;
			}
		}
		base.transform.Find("AllFanW").Find("Viewport").Find("Content").GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 50 * rowCount));
	}

	private void CloseBT()
	{
		base.transform.parent.Find("PanelH").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	private GameObject PerFanW_HDWarA;
}
