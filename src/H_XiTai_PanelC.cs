/*
 * Lets the player assign MenKe members to the clicked building, or release them, up to the second
 * cap from QANumForXiTai. A dropdown chooses the order in which members are listed. ClassSelect
 * splits the ordered indices into members already at this building and idle members, and shows
 * only the idle ones in a four-column grid. Like PanelB, the panel subtracts the building bonus
 * from column 9 of the scene's Fudi_now row on enable and adds the recomputed bonus on disable.
 * Update repeats that pair whenever the member count changes, and each add or remove redraws
 * PanelA's member half.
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

public class H_XiTai_PanelC : MonoBehaviour
{
	private void Awake()
	{
		// Twelve options are appended to the dropdown: six texts starting at 1409 and six starting
		// at 1645. SaiXuanID starts at index 0.
		this.perActorC = (GameObject)Resources.Load("PerMemberBT");
		for (int i = 0; i < 6; i++)
		{
			Dropdown.OptionData optionData = new Dropdown.OptionData();
			optionData.text = AllText.Text_UIA[1409 + i][Mainload.SetData[4]];
			base.transform.Find("AllClass").GetComponent<Dropdown>().options.Add(optionData);
		}
		for (int j = 0; j < 6; j++)
		{
			Dropdown.OptionData optionData2 = new Dropdown.OptionData();
			optionData2.text = AllText.Text_UIA[1645 + j][Mainload.SetData[4]];
			base.transform.Find("AllClass").GetComponent<Dropdown>().options.Add(optionData2);
		}
		this.SaiXuanID = 0;
	}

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

	private void Update()
	{
		// When the member count changes while the panel is open, the bonus is committed with +1
		// and OnEnableData then subtracts the fresh value, which keeps the enable/disable pairing
		// balanced before the lists are rebuilt.
		if (this.XiZiNumLast != Mainload.MenKe_Now.Count)
		{
			this.XiZiNumLast = Mainload.MenKe_Now.Count;
			this.ChangeFudiData(1);
			this.OnEnableData();
			this.OnEnableShow();
		}
	}

	private void initShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[715][Mainload.SetData[4]];
	}

	private void OnEnableData()
	{
		// Restores the last filter without firing the dropdown's change event.
		base.transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(this.SaiXuanID);
		this.XiZiNumLast = Mainload.MenKe_Now.Count;
		this.SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
		this.ChangeFudiData(-1);
	}

	private void OnEnableShow()
	{
		this.ClassSelect();
	}

	private void ActorrShow()
	{
		for (int i = 0; i < base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Members sit four per row, and the height is 65 + 115 × rows. For example, 5 members take
		// 2 rows and a height of 295, and index 5 lands in column 1, row 1, at (144, -180).
		base.transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)this.Can_select.Count / 4f)));
		for (int j = 0; j < this.Can_select.Count; j++)
		{
			GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perActorC);
			memberButton.name = this.Can_select[j].ToString();
			memberButton.transform.GetComponent<PerMemberBT>().ShowId = 52;
			memberButton.transform.SetParent(base.transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
			memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
			memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (j % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)j / 4f)), 0f);
		}
	}

	/// <summary>
	/// Works like PanelB's version but without building the lists. The totals come from the Qu and
	/// members assigned to this building, each member's column 20 is rewritten, and id (-1 or 1)
	/// decides whether the bonus is subtracted from or added to Fudi_now column 9.
	/// </summary>
	private void ChangeFudiData(int id)
	{
		float memberTotal = 0f;
		float playTotal = 0f;
		for (int i = 0; i < Mainload.XiQuHave_Now.Count; i++)
		{
			string[] buildingIds = Mainload.XiQuHave_Now[i][1].Split('|');
			for (int j = 0; j < buildingIds.Length; j++)
			{
				if (buildingIds[j] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
				{
					playTotal += float.Parse(Mainload.AllXiQu[int.Parse(Mainload.XiQuHave_Now[i][0])][0]);
					break;
				}
			}
		}
		for (int k = 0; k < Mainload.MenKe_Now.Count; k++)
		{
			if (Mainload.MenKe_Now[k][9].Split('|')[1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
			{
				memberTotal += float.Parse(Mainload.MenKe_Now[k][7]);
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

	public void AddBT(int actorIndex)
	{
		// The cap is checked against Selected, which ClassSelect rebuilds after each change.
		// Column 9 becomes 'scene|building|segment 2', keeping the old segment 2, and columns 10
		// and 12 are set to '22' and '1'. Over the cap, only tip 96 is shown.
		if (this.Selected.Count < FormulaData.QANumForXiTai(Mainload.BuildIndex_click)[1])
		{
			Mainload.MenKe_Now[actorIndex][9] = this.SceneIndex.ToString() + "|" + Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + Mainload.MenKe_Now[actorIndex][9].Split('|')[2];
			Mainload.MenKe_Now[actorIndex][10] = "22";
			Mainload.MenKe_Now[actorIndex][12] = "1";
			this.ClassSelect();
			base.transform.parent.Find("PanelA").GetComponent<H_XiTai_PanelA>().XiZiUpdateShow();
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[96][Mainload.SetData[4]]
		});
	}

	public void RemoveBT(int actorIndex)
	{
		// Resets column 9 to scene 0 and building 'null' and sets column 10 to '0', keeping
		// segment 2. If that segment is 'null', the member passes ClassSelect's idle test again.
		Mainload.MenKe_Now[actorIndex][9] = "0|null|" + Mainload.MenKe_Now[actorIndex][9].Split('|')[2];
		Mainload.MenKe_Now[actorIndex][10] = "0";
		this.ClassSelect();
		base.transform.parent.Find("PanelA").GetComponent<H_XiTai_PanelA>().XiZiUpdateShow();
	}

	private void CloseBT()
	{
		// Only hides the panel. OnDisable commits the bonus, and PanelA was already refreshed on
		// each add and remove.
		base.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		this.ChangeFudiData(1);
	}

	public void ClassSelect()
	{
		this.Can_select = new List<int>();
		this.Selected = new List<int>();
		this.NewOrder = new List<int>();
		// The dropdown is read on every call, so the order follows the current choice and is
		// remembered for the next opening.
		this.SaiXuanID = base.transform.Find("AllClass").GetComponent<Dropdown>().value;
		this.NewOrder = FormulaData.GetMenkeOrder(this.SaiXuanID);
		this.NewOrder.ForEach(delegate (int c)
		{
			// Members at this building go to Selected, which is used for the cap. Idle members,
			// whose segments 1 and 2 are 'null' and whose column 10 is '0', become pickable, and
			// all other members are left out.
			if (Mainload.MenKe_Now[c][9].Split('|')[1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
			{
				this.Selected.Add(c);
				return;
			}
			if (Mainload.MenKe_Now[c][9].Split('|')[1] == "null" && Mainload.MenKe_Now[c][9].Split('|')[2] == "null" && Mainload.MenKe_Now[c][10] == "0")
			{
				this.Can_select.Add(c);
			}
		});
		this.ActorrShow();
	}

	private List<int> Can_select;

	private List<int> Selected;

	private int SceneIndex;

	/// <summary>
	/// Holds the MenKe_Now count seen at the last rebuild, which Update compares against every
	/// frame.
	/// </summary>
	private int XiZiNumLast;

	private int SaiXuanID;

	private List<int> NewOrder;

	private GameObject perActorC;
}
