/*
 * Lets the player assign Qu entries from Mainload.XiQuHave_Now to the clicked building, or remove
 * them, up to the first cap from QANumForXiTai. While enabled, the panel splits every owned Qu
 * into an assigned list and a pickable list, and rebuilds a three-column grid of the pickable
 * ones. ChangeFudiData brackets each session: on enable it subtracts the building's current bonus
 * from column 9 of the scene's Fudi_now row, and on disable it adds the recomputed bonus. As a
 * result, the edits made in between change the total by the difference. Each edit also asks PanelA
 * to redraw its Qu half.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using LitJson;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public class H_XiTai_PanelB : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			this.CloseBT();
		});
		this.initShow();
	}

	private void OnEnable()
	{
		this.OnEnableData();
		this.OnEnableShow();
	}

	private void initShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[714][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// The scene row index is segment 1 of SceneID. It stays fixed for the session, so enable
		// and disable adjust the same Fudi_now row.
		this.SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
		this.QuNum_max = FormulaData.QANumForXiTai(Mainload.BuildIndex_click)[0];
		// Both lists are cleared before ChangeFudiData runs, because that method appends to them
		// while it scans.
		this.Qu_CanSelect = new List<string>();
		this.Qu_Selected = new List<string>();
		this.ChangeFudiData(-1);
	}

	/// <summary>
	/// id acts as a sign: -1 removes the building's bonus and 1 adds it. For example, column 9 at
	/// 10 with a bonus of 3.5 on open drops to 6.5, and if the bonus is 5 on close it ends at 11.5.
	/// </summary>
	private void ChangeFudiData(int id)
	{
		float memberTotal = 0f;
		float playTotal = 0f;
		for (int i = 0; i < Mainload.XiQuHave_Now.Count; i++)
		{
			bool isAtThisBuilding = false;
			string[] buildingIds = Mainload.XiQuHave_Now[i][1].Split('|');
			for (int j = 0; j < buildingIds.Length; j++)
			{
				if (buildingIds[j] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
				{
					isAtThisBuilding = true;
					playTotal += float.Parse(Mainload.AllXiQu[int.Parse(Mainload.XiQuHave_Now[i][0])][0]);
					this.Qu_Selected.Add(Mainload.XiQuHave_Now[i][0]);
					break;
				}
			}
			if (!isAtThisBuilding)
			{
				this.Qu_CanSelect.Add(Mainload.XiQuHave_Now[i][0]);
			}
		}
		for (int k = 0; k < Mainload.MenKe_Now.Count; k++)
		{
			if (Mainload.MenKe_Now[k][9].Split('|')[1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
			{
				memberTotal += float.Parse(Mainload.MenKe_Now[k][7]);
				// Each assigned member's column 20 gets its own bonus, computed from its column 7
				// value and the full Qu total. Idle members, whose segments 1 and 2 are 'null' and
				// whose column 10 is '0', are reset to '0'.
				Mainload.MenKe_Now[k][20] = FormulaData.GetAddYiForXiTai(float.Parse(Mainload.MenKe_Now[k][7]), playTotal).ToString();
			}
			else if (Mainload.MenKe_Now[k][9].Split('|')[1] == "null" && Mainload.MenKe_Now[k][9].Split('|')[2] == "null" && Mainload.MenKe_Now[k][10] == "0")
			{
				Mainload.MenKe_Now[k][20] = "0";
			}
		}
		float buildingBonus = FormulaData.GetAddYiForXiTai(memberTotal, playTotal);
		Mainload.Fudi_now[this.SceneIndex][9] = (float.Parse(Mainload.Fudi_now[this.SceneIndex][9]) + (float)id * buildingBonus).ToString();
	}

	private void OnEnableShow()
	{
		this.updateQuShow();
	}

	private void updateQuShow()
	{
		for (int i = 0; i < base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Items sit three per row, 120 apart, and the height is 70 + 120 × rows. For example, 4
		// items take 2 rows and a height of 310, and item 4 sits in column 1, row 1, at (190,
		// -185).
		base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt((float)this.Qu_CanSelect.Count / 3f)));
		for (int j = 0; j < this.Qu_CanSelect.Count; j++)
		{
			GameObject playButton = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("AllQu/BT/" + this.Qu_CanSelect[j]));
			playButton.name = this.Qu_CanSelect[j];
			playButton.transform.GetComponent<PerQu>().ShowId = 2;
			playButton.transform.SetParent(base.transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
			playButton.transform.localScale = new Vector3(1f, 1f, 1f);
			playButton.transform.localPosition = new Vector3((float)(70 + 120 * (j % 3)), (float)(-65 - 120 * Mathf.FloorToInt((float)j / 3f)), 0f);
		}
	}

	public void AddQuBT(string QuID)
	{
		// Over the cap, only tip 95 is shown. Otherwise the id moves from pickable to assigned,
		// and the building id is added to the Qu's column 1, where 'null' means no building:
		// 'null' becomes '7', and '3' becomes '3|7'.
		if (this.Qu_Selected.Count < this.QuNum_max)
		{
			for (int i = 0; i < this.Qu_CanSelect.Count; i++)
			{
				if (this.Qu_CanSelect[i] == QuID)
				{
					for (int j = 0; j < Mainload.XiQuHave_Now.Count; j++)
					{
						if (Mainload.XiQuHave_Now[j][0] == QuID)
						{
							if (Mainload.XiQuHave_Now[j][1] == "null")
							{
								Mainload.XiQuHave_Now[j][1] = Mainload.BuildInto_m[Mainload.BuildIndex_click][0];
								break;
							}
							Mainload.XiQuHave_Now[j][1] = Mainload.XiQuHave_Now[j][1] + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0];
							break;
						}
					}
					this.Qu_Selected.Add(this.Qu_CanSelect[i]);
					this.Qu_CanSelect.RemoveAt(i);
					break;
				}
			}
			// These refreshes run even when QuID was not in the pickable list.
			base.transform.parent.Find("PanelA").GetComponent<H_XiTai_PanelA>().QuMuUpdateShow();
			this.updateQuShow();
			Mainload.XiQuID_Enter = -1;
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[95][Mainload.SetData[4]]
		});
	}

	public void RemoveQuBT(string QuID)
	{
		for (int i = 0; i < this.Qu_Selected.Count; i++)
		{
			if (this.Qu_Selected[i].ToString() == QuID)
			{
				for (int j = 0; j < Mainload.XiQuHave_Now.Count; j++)
				{
					if (Mainload.XiQuHave_Now[j][0] == QuID)
					{
						// Rebuilds column 1 without this building and falls back to 'null' when
						// nothing remains. For example, '3|7' minus 7 gives '3', and '7' alone
						// gives 'null'.
						string keptIds = "null";
						string[] oldIds = Mainload.XiQuHave_Now[j][1].Split('|');
						for (int k = 0; k < oldIds.Length; k++)
						{
							if (oldIds[k] != Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
							{
								if (keptIds == "null")
								{
									keptIds = oldIds[k];
								}
								else
								{
									keptIds = keptIds + "|" + oldIds[k];
								}
							}
						}
						Mainload.XiQuHave_Now[j][1] = keptIds;
						break;
					}
				}
				this.Qu_CanSelect.Add(this.Qu_Selected[i]);
				this.Qu_Selected.RemoveAt(i);
				break;
			}
		}
		base.transform.parent.Find("PanelA").GetComponent<H_XiTai_PanelA>().QuMuUpdateShow();
		this.updateQuShow();
		Mainload.XiQuID_Enter = -1;
	}

	private void CloseBT()
	{
		// PanelA is refreshed before deactivation, and OnDisable then adds the recomputed bonus.
		base.transform.parent.Find("PanelA").GetComponent<H_XiTai_PanelA>().UpdateData();
		base.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		// This runs on every disable, including when PanelA hides this panel or when PanelC is
		// opened.
		this.ChangeFudiData(1);
	}

	private int SceneIndex;

	private int QuNum_max;

	private List<string> Qu_CanSelect;

	private List<string> Qu_Selected;
}
