/*
 * Shows one building's panel for the row at Mainload.BuildIndex_click: its title, its level, the
 * Qu entries and MenKe members assigned to it, the combined AddYi bonus and an upgrade button.
 * Each refresh rebuilds the panel's state from the shared Mainload tables, so the panel keeps only
 * derived copies: the selected lists and the summed values. The sibling panels PanelB and PanelC
 * edit the assignments and then call QuMuUpdateShow or XiZiUpdateShow to redraw the matching half.
 * An upgrade spends coins through FormulaData and raises the level column in BuildInto_m directly.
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

public class H_XiTai_PanelA : MonoBehaviour
{
	/// <summary>
	/// Caches the member card prefab once, because XiZiShow instantiates it for every assigned
	/// member on each refresh.
	/// </summary>
	private void Awake()
	{
		this.perMemberB = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		// Button wiring and the localized static labels are set only once. The content that
		// depends on the building is refreshed in OnEnable instead.
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			this.CloseBT();
		});
		base.transform.Find("Add_Qu_BT").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			this.Add_Qu_BT();
		});
		base.transform.Find("Add_Actor_BT").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			this.Add_Actor_BT();
		});
		base.transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			this.UpBT();
		});
		this.initShow();
	}

	private void OnEnable()
	{
		// The panel starts off to the right at x 500 and slides to x 0 over 0.3 s with an OutBack
		// overshoot, so the entrance plays on every reopening.
		base.transform.localPosition = new Vector3(500f, -460f, 0f);
		this.OnEnableShow();
		base.transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	/// <summary>
	/// Sibling panels call this after their edits to rerun the full refresh. PanelB calls it when
	/// it closes.
	/// </summary>
	public void UpdateData()
	{
		this.OnEnableShow();
	}

	private void initShow()
	{
		base.transform.Find("TipD").GetComponent<Text>().text = AllText.Text_UIA[133][Mainload.SetData[4]];
		base.transform.Find("UpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[130][Mainload.SetData[4]];
		base.transform.Find("Add_Qu_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[72][Mainload.SetData[4]];
		base.transform.Find("Add_Actor_BT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[72][Mainload.SetData[4]];
		base.transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[147][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		// Column 1 of the clicked building row is the building type. Its text entry holds
		// '|'-separated parts, and the title is the first part.
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_AllBuild[int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1])][Mainload.SetData[4]].Split('|')[0];
		// The order matters. QuShow and XiZiShow compute XiQu_Yi and Yi_Menke before AddYiShow
		// uses them, and UpShow's count labels read the lists those two methods build.
		this.QuShow();
		this.XiZiShow();
		this.AddYiShow();
		this.UpShow();
	}

	private void UpShow()
	{
		// Column 2 holds the level as a string. At or above BuildLvMax, the upgrade button and
		// TipC are hidden and TipD is shown in their place.
		if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax)
		{
			base.transform.Find("UpBT").gameObject.SetActive(false);
			base.transform.Find("TipD").gameObject.SetActive(true);
			base.transform.Find("TipC").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("UpBT").gameObject.SetActive(true);
			base.transform.Find("TipD").gameObject.SetActive(false);
			base.transform.Find("TipC").gameObject.SetActive(true);
		}
		base.transform.Find("Lv").GetComponent<Text>().text = AllText.Text_UIA[28][Mainload.SetData[4]].Replace("@", Mainload.BuildInto_m[Mainload.BuildIndex_click][2]);
		// The cost is recomputed from the type and the current level on every refresh, so it
		// updates straight after an upgrade.
		base.transform.Find("UpBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2])));
		this.QuNumShow();
		this.XiZiNumShow();
	}

	private void QuNumShow()
	{
		// '@' is replaced with the assigned count and '$' with element 0 of QANumForXiTai.
		// XiZiNumShow uses element 1 the same way for members.
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[148][Mainload.SetData[4]].Replace("@", this.Qu_Selected.Count.ToString()).Replace("$", FormulaData.QANumForXiTai(Mainload.BuildIndex_click)[0].ToString());
	}

	private void XiZiNumShow()
	{
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[149][Mainload.SetData[4]].Replace("@", this.ActorIndex_Selected.Count.ToString()).Replace("$", FormulaData.QANumForXiTai(Mainload.BuildIndex_click)[1].ToString());
	}

	private void QuShow()
	{
		this.XiQu_Yi = 0f;
		this.Qu_Selected = new List<string>();
		// Each XiQuHave_Now row holds the Qu id in column 0 and, in column 1, the '|'-joined ids
		// of the buildings it is assigned to. A match with this building's id adds that Qu's
		// AllXiQu value to the total. The break stops a repeated id from counting twice.
		for (int i = 0; i < Mainload.XiQuHave_Now.Count; i++)
		{
			string[] buildIds = Mainload.XiQuHave_Now[i][1].Split('|');
			foreach (string buildId in buildIds)
			{
				if (buildId == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
				{
					this.XiQu_Yi += float.Parse(Mainload.AllXiQu[int.Parse(Mainload.XiQuHave_Now[i][0])][0]);
					this.Qu_Selected.Add(Mainload.XiQuHave_Now[i][0]);
					break;
				}
			}
		}
		// Object.Destroy takes effect at the end of the frame, so childCount does not change
		// during the loop and indexing by k reaches every old child.
		for (int k = 0; k < base.transform.Find("AllQu").Find("Viewport").Find("Content").childCount; k++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllQu").Find("Viewport").Find("Content").GetChild(k).gameObject);
		}
		// The width grows by 105 per item from a base of 55. For example, three Qu give a width of
		// 370 and buttons at x 55, 160 and 265.
		base.transform.Find("AllQu").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)(55 + 105 * this.Qu_Selected.Count));
		for (int l = 0; l < this.Qu_Selected.Count; l++)
		{
			GameObject quButton = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("AllQu/BT/" + this.Qu_Selected[l]));
			// ShowId is 1 here, while PanelB sets 2 on its copies of the same prefabs.
			quButton.transform.GetComponent<PerQu>().ShowId = 1;
			quButton.name = this.Qu_Selected[l];
			quButton.transform.SetParent(base.transform.Find("AllQu").Find("Viewport").Find("Content"));
			quButton.transform.localScale = new Vector3(1f, 1f, 1f);
			quButton.transform.localPosition = new Vector3((float)(55 + 105 * l), 0f, 0f);
		}
	}

	private void XiZiShow()
	{
		this.Yi_Menke = 0f;
		this.ActorIndex_Selected = new List<int>();
		for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
		{
			// A member belongs to this building when segment 1 of its '|'-split column 9 equals
			// the building's id. Its column 7 value is added to Yi_Menke.
			if (Mainload.MenKe_Now[i][9].Split('|')[1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
			{
				// Stores the row index into MenKe_Now, and that index also becomes the card's
				// name.
				this.ActorIndex_Selected.Add(i);
				this.Yi_Menke += float.Parse(Mainload.MenKe_Now[i][7]);
			}
		}
		for (int j = 0; j < base.transform.Find("AllActor").Find("Viewport").Find("Content").childCount; j++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllActor").Find("Viewport").Find("Content").GetChild(j).gameObject);
		}
		// Uses the same strip layout with 90 spacing from a base of 50. For example, two members
		// give a width of 230 and cards at x 50 and 140.
		base.transform.Find("AllActor").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)(50 + 90 * this.ActorIndex_Selected.Count));
		for (int k = 0; k < this.ActorIndex_Selected.Count; k++)
		{
			GameObject actorCard = UnityEngine.Object.Instantiate<GameObject>(this.perMemberB);
			actorCard.name = this.ActorIndex_Selected[k].ToString();
			actorCard.transform.GetComponent<PerMemberBT>().ShowId = 53;
			actorCard.transform.SetParent(base.transform.Find("AllActor").Find("Viewport").Find("Content"));
			actorCard.transform.localScale = new Vector3(1f, 1f, 1f);
			actorCard.transform.localPosition = new Vector3((float)(50 + 90 * k), 0f, 0f);
		}
	}

	private void AddYiShow()
	{
		// Combines the member total and the Qu total through FormulaData. A result of zero or less
		// dims DataA to 40% alpha, and a DOFade with 0 duration applies the change at once.
		this.AddYi = FormulaData.GetAddYiForXiTai(this.Yi_Menke, this.XiQu_Yi);
		if (this.AddYi <= 0f)
		{
			base.transform.Find("DataA").GetComponent<Text>().DOFade(0.4f, 0f);
		}
		else
		{
			base.transform.Find("DataA").GetComponent<Text>().DOFade(1f, 0f);
		}
		base.transform.Find("DataA").GetComponent<Text>().text = AllText.Text_UIA[1344][Mainload.SetData[4]].Replace("@", this.AddYi.ToString("f2"));
	}

	/// <summary>
	/// A partial refresh used after PanelB changes Qu assignments. It skips the title, the level
	/// and the member rebuild.
	/// </summary>
	public void QuMuUpdateShow()
	{
		this.QuShow();
		this.AddYiShow();
		this.QuNumShow();
	}

	public void XiZiUpdateShow()
	{
		this.XiZiShow();
		this.AddYiShow();
		this.XiZiNumShow();
	}

	private void UpBT()
	{
		int upCost = FormulaData.UpBuildCost(int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][1]), int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]));
		// The max level is checked first and shows tip 85. Otherwise, coins below the cost show
		// tip 8 and nothing else changes.
		if (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) >= Mainload.BuildLvMax)
		{
			Mainload.Tip_Show.Add(new List<string>
			{
				"1",
				AllText.Text_TipShow[85][Mainload.SetData[4]]
			});
			return;
		}
		if (FormulaData.GetCoinsNum() >= upCost)
		{
			FormulaData.ChangeCoins(-upCost);
			// The level is stored as a string, so it is parsed, incremented and written back.
			// UpShow then refreshes the button, the level text and the next cost.
			Mainload.BuildInto_m[Mainload.BuildIndex_click][2] = (int.Parse(Mainload.BuildInto_m[Mainload.BuildIndex_click][2]) + 1).ToString();
			this.UpShow();
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[8][Mainload.SetData[4]]
		});
	}

	private void Add_Qu_BT()
	{
		// Only one editor panel is active at a time. PanelB and PanelC each subtract the building
		// bonus when enabled and add it back when disabled, so switching between them keeps the
		// scene total balanced.
		base.transform.parent.Find("PanelB").gameObject.SetActive(true);
		base.transform.parent.Find("PanelC").gameObject.SetActive(false);
	}

	private void Add_Actor_BT()
	{
		base.transform.parent.Find("PanelC").gameObject.SetActive(true);
		base.transform.parent.Find("PanelB").gameObject.SetActive(false);
	}

	public void CloseBT()
	{
		// Hiding the editors first lets their OnDisable commit the building bonus before the panel
		// reports that it is closing.
		base.transform.parent.Find("PanelB").gameObject.SetActive(false);
		base.transform.parent.Find("PanelC").gameObject.SetActive(false);
		// Publishes 'buildingId|count', where the count is the number of children in the member
		// strip.
		Mainload.BuildMemberChangeForShow = Mainload.BuildInto_m[Mainload.BuildIndex_click][0] + "|" + base.transform.Find("AllActor").Find("Viewport").Find("Content").childCount.ToString();
		Mainload.isH_XiTai_PanelOpen = false;
	}

	private float AddYi;

	/// <summary>
	/// Holds the sum of AllXiQu column 0 over the Qu assigned to this building.
	/// </summary>
	private float XiQu_Yi;

	/// <summary>
	/// Holds the sum of column 7 over the MenKe rows assigned to this building.
	/// </summary>
	private float Yi_Menke;

	private List<int> ActorIndex_Selected;

	private List<string> Qu_Selected;

	private GameObject perMemberB;
}
