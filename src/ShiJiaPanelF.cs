/*
 * Rolls and shows one of two reward views inside a parent panel, and ShowID picks which one: 0
 * draws prop stacks from the CanGetPropData table, and 1 picks members of the entry at
 * Mainload.ShijiaIndex_click. Each enable rerolls the data, rebuilds the grid under
 * AllShow/Viewport/Content, and scales the panel in. The buttons and the public Click_Left,
 * Click_Right and RemoveMember then edit the rolled lists, which persist between redraws until the
 * next enable. GetAll, SellAll and SureBT close the view: they call PanelD's BackSiBing with
 * SiBing_Last, show the sibling GoInPanel and hide this object.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShiJiaPanelF : MonoBehaviour
{
	/// <summary>
	/// Loads the member card prefab once. Awake runs before the first OnEnable, so MemberShow can
	/// already instantiate it.
	/// </summary>
	private void Awake()
	{
		this.PerMemberHuoPinA = (GameObject)Resources.Load("PerMemberHuoPin");
	}

	/// <summary>
	/// Unity calls Start after the first OnEnable, so the first roll and draw happen before these
	/// listeners and the localized labels exist.
	/// </summary>
	private void Start()
	{
		this.transform.Find("SelectNumBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SelectNumBT));
		this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SureBT));
		this.transform.Find("GetAll").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.GetAll));
		this.transform.Find("SellAll").GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.SellAll));
		this.InitShow();
	}

	/// <summary>
	/// Starts at zero scale and tweens to 1 over 0.3 s with OutBack. Data is rolled before showing
	/// because both show methods read the freshly built lists. ShowID must be set before the object
	/// is enabled.
	/// </summary>
	private void OnEnable()
	{
		this.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	/// <summary>
	/// Redraws the current lists without rerolling them, unlike OnEnable.
	/// </summary>
	public void UpdateShow()
	{
		this.OnEnableShow();
	}

	private void InitShow()
	{
		this.transform.Find("SelectNumBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1201][Mainload.SetData[4]];
		this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[411][Mainload.SetData[4]];
		this.transform.Find("GetAll").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1423][Mainload.SetData[4]];
		this.transform.Find("SellAll").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1422][Mainload.SetData[4]];
		this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1561][Mainload.SetData[4]];
	}

	/// <summary>
	/// Only ShowID 0 and 1 are handled. Any other value leaves both lists as they were.
	/// </summary>
	private void OnEnableData()
	{
		if (this.ShowID == 0)
		{
			this.GetPropData = new List<List<int>>();
			for (int i = 0; i < this.CanGetPropData.Count; i++)
			{
				// Row [1] is scaled by field 12 of the clicked entry read as a percent. With a row
				// chance of 60 and field 12 at "50", the threshold is 30, which the
				// TrueRandom.GetRanom(100) draw must be below. The count is GetRanom(max − min) +
				// min, using row [3] and row [2].
				if ((float)TrueRandom.GetRanom(100) < (float)this.CanGetPropData[i][1] * ((float.Parse(Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][12]) / 100f)))
				{
					this.GetPropData.Add(new List<int>
					{
						this.CanGetPropData[i][0],
						TrueRandom.GetRanom(this.CanGetPropData[i][3] - this.CanGetPropData[i][2]) + this.CanGetPropData[i][2]
					});
				}
			}
			// Stores the result of YiBaiNumChange_Zheng applied to field 12 with "-20". This
			// happens on every prop roll, even when nothing was drawn.
			Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][12] = FormulaData.YiBaiNumChange_Zheng(Mainload.ShiJia_Now[Mainload.ShijiaIndex_click][12], "-20", false);
			return;
		}
		if (this.ShowID == 1)
		{
			this.MemberData = new List<string>();
			// The pick threshold is shared by both loops and drops by 20 on each pick: 80, then
			// 60, 40, 20. After four picks it is 0, so later candidates face a zero threshold.
			int pickChance = 80;
			for (int j = 0; j < Mainload.Member_other[Mainload.ShijiaIndex_click].Count; j++)
			{
				if (TrueRandom.GetRanom(100) < pickChance && Mainload.Member_other[Mainload.ShijiaIndex_click][j][16] == "0")
				{
					// Entries are "class|id|state": class "0" comes from Member_other and needs
					// field 16 to be "0", class "1" comes from Member_Other_qu and needs field 9
					// to be "0". The state is a GetRanom(2) draw.
					this.MemberData.Add(string.Concat(new string[]
					{
						"0|",
						Mainload.Member_other[Mainload.ShijiaIndex_click][j][0],
						"|",
						TrueRandom.GetRanom(2).ToString()
					}));
					pickChance -= 20;
				}
			}
			for (int k = 0; k < Mainload.Member_Other_qu[Mainload.ShijiaIndex_click].Count; k++)
			{
				if (TrueRandom.GetRanom(100) < pickChance && Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][k][9] == "0")
				{
					this.MemberData.Add(string.Concat(new string[]
					{
						"1|",
						Mainload.Member_Other_qu[Mainload.ShijiaIndex_click][k][0],
						"|",
						TrueRandom.GetRanom(2).ToString()
					}));
					pickChance -= 20;
				}
			}
		}
	}

	/// <summary>
	/// Toggles the controls that belong to each view and sets the localized title, then rebuilds
	/// the grid.
	/// </summary>
	private void OnEnableShow()
	{
		if (this.ShowID == 0)
		{
			this.transform.Find("GetAll").gameObject.SetActive(true);
			this.transform.Find("SellAll").gameObject.SetActive(true);
			this.transform.Find("SureBT").gameObject.SetActive(false);
			this.transform.Find("TipA").gameObject.SetActive(true);
			this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1562][Mainload.SetData[4]];
			this.PropShow();
			return;
		}
		if (this.ShowID == 1)
		{
			this.transform.Find("GetAll").gameObject.SetActive(false);
			this.transform.Find("SellAll").gameObject.SetActive(false);
			this.transform.Find("SureBT").gameObject.SetActive(true);
			this.transform.Find("TipA").gameObject.SetActive(false);
			this.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1563][Mainload.SetData[4]];
			this.MemberShow();
		}
	}

	private void PropShow()
	{
		this.transform.Find("SelectNumBT").gameObject.SetActive(true);
		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// runs and every old child is removed.
		for (int i = 0; i < this.transform.Find("AllShow").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(this.transform.Find("AllShow").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for (int j = 0; j < this.GetPropData.Count; j++)
		{
			// The prop prefab is loaded by its id from row [0], and the card shows the stack
			// count.
			GameObject propIcon = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("AllProp/" + this.GetPropData[j][0].ToString()));
			propIcon.name = this.GetPropData[j][0].ToString();
			propIcon.transform.GetComponent<PerProp>().ShowId = 54;
			propIcon.transform.GetComponent<PerProp>().PriceInit = "1";
			propIcon.transform.Find("Num").GetComponent<Text>().text = this.GetPropData[j][1].ToString();
			propIcon.transform.SetParent(this.transform.Find("AllShow").Find("Viewport").Find("Content"));
			propIcon.transform.localScale = new Vector3(1f, 1f, 1f);
			// Eight per row, 70 units apart. With j = 9, integer division gives row 1, so the card
			// sits at (115, −110).
			propIcon.transform.localPosition = new Vector3((float)(45 + 70 * (j % 8)), (float)(-40 - 70 * Mathf.FloorToInt((float)(j / 8))), 0f);
		}
		// Content height is 50 + 70 per started row, so 9 stacks make 2 rows and a height of 190.
		this.transform.Find("AllShow").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 70 * Mathf.CeilToInt((float)this.GetPropData.Count / 8f)));
	}

	private void MemberShow()
	{
		this.transform.Find("SelectNumBT").gameObject.SetActive(false);
		for (int i = 0; i < this.transform.Find("AllShow").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(this.transform.Find("AllShow").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for (int j = 0; j < this.MemberData.Count; j++)
		{
			GameObject memberCard = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberHuoPinA);
			memberCard.transform.GetComponent<PerMemberHuoPin>().ShijiaIndex = Mainload.ShijiaIndex_click;
			// The fields of the "class|id|state" entry go to the card, and the id is turned into
			// an index through Get_Memberindex using the class.
			memberCard.transform.GetComponent<PerMemberHuoPin>().MemberClass = int.Parse(this.MemberData[j].Split(new char[]
			{
				'|'
			})[0]);
			memberCard.transform.GetComponent<PerMemberHuoPin>().MemberIndex = FormulaData.Get_Memberindex(Mainload.ShijiaIndex_click, int.Parse(this.MemberData[j].Split(new char[]
			{
				'|'
			})[0]), this.MemberData[j].Split(new char[]
			{
				'|'
			})[1]);
			memberCard.transform.GetComponent<PerMemberHuoPin>().StateID = int.Parse(this.MemberData[j].Split(new char[]
			{
				'|'
			})[2]);
			memberCard.transform.SetParent(this.transform.Find("AllShow").Find("Viewport").Find("Content"));
			memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
			// Five per row, 115 apart horizontally and 190 vertically. j = 6 lands at (175, −260).
			// The content height below is 80 + 190 per started row.
			memberCard.transform.localPosition = new Vector3((float)(60 + 115 * (j % 5)), (float)(-70 - 190 * Mathf.FloorToInt((float)(j / 5))), 0f);
		}
		this.transform.Find("AllShow").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(80 + 190 * Mathf.CeilToInt((float)this.MemberData.Count / 5f)));
	}

	/// <summary>
	/// Sells Mainload.SelectNumPerAct[3] units from the first stack with this prop id, paying
	/// AllPropdata[PropID][0] coins per unit. The stack stays in the list while its count is above
	/// zero.
	/// </summary>
	public void Click_Left(int PropID)
	{
		this.transform.parent.Find("PanelG").gameObject.SetActive(false);
		int sellCount = Mainload.SelectNumPerAct[3];
		for (int i = 0; i < this.GetPropData.Count; i++)
		{
			if (PropID == this.GetPropData[i][0])
			{
				this.GetPropData[i][1] = this.GetPropData[i][1] - sellCount;
				if (this.GetPropData[i][1] <= 0)
				{
					// Caps the sale at what was left. A stack of 3 with a chosen 5 ends at -2, so
					// sellCount becomes 3 and the stack is dropped.
					sellCount += this.GetPropData[i][1];
					this.GetPropData.RemoveAt(i);
				}
				break;
			}
		}
		FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * sellCount);
		Mainload.Tip_Show.Add(new List<string>
		{
			"0",
			AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", (int.Parse(Mainload.AllPropdata[PropID][0]) * sellCount).ToString())
		});
		this.PropShow();
	}

	/// <summary>
	/// Sells the whole first stack with this prop id and removes it. If no stack matches, nothing
	/// is paid and the grid is only redrawn.
	/// </summary>
	public void Click_Right(int PropID)
	{
		this.transform.parent.Find("PanelG").gameObject.SetActive(false);
		for (int i = 0; i < this.GetPropData.Count; i++)
		{
			if (PropID == this.GetPropData[i][0])
			{
				FormulaData.ChangeCoins(int.Parse(Mainload.AllPropdata[PropID][0]) * this.GetPropData[i][1]);
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(int.Parse(Mainload.AllPropdata[PropID][0]) * this.GetPropData[i][1]))
				});
				this.GetPropData.RemoveAt(i);
				break;
			}
		}
		this.PropShow();
	}

	private void SelectNumBT()
	{
		this.transform.parent.Find("PanelG").gameObject.SetActive(true);
	}

	/// <summary>
	/// Takes all stacks only if their total fits within FamilyData[5]. Otherwise it shows the type
	/// "1" tip and keeps the panel open.
	/// </summary>
	private void GetAll()
	{
		this.transform.parent.Find("PanelG").gameObject.SetActive(false);
		int totalCount = 0;
		for (int i = 0; i < this.GetPropData.Count; i++)
		{
			totalCount += this.GetPropData[i][1];
		}
		if (totalCount <= int.Parse(Mainload.FamilyData[5]))
		{
			for (int j = 0; j < this.GetPropData.Count; j++)
			{
				if (this.GetPropData[j][1] > 0)
				{
					bool isHeld = false;
					// Prop_have holds [id, count] string pairs. An existing entry gets the count
					// added, and an unseen id is appended as a new pair.
					for (int k = 0; k < Mainload.Prop_have.Count; k++)
					{
						if (this.GetPropData[j][0].ToString() == Mainload.Prop_have[k][0])
						{
							isHeld = true;
							Mainload.Prop_have[k][1] = (int.Parse(Mainload.Prop_have[k][1]) + this.GetPropData[j][1]).ToString();
							break;
						}
					}
					if (!isHeld)
					{
						Mainload.Prop_have.Add(new List<string>
						{
							this.GetPropData[j][0].ToString(),
							this.GetPropData[j][1].ToString()
						});
					}
				}
			}
			// The taken total is subtracted from FamilyData[5], and the success tip appears only
			// if something was taken.
			Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) - totalCount).ToString();
			if (totalCount > 0)
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[53][Mainload.SetData[4]]
				});
			}
			this.transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().BackSiBing(this.SiBing_Last);
			this.transform.parent.Find("GoInPanel").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[21][Mainload.SetData[4]]
		});
	}

	/// <summary>
	/// Pays AllPropdata[id][0] × count for every stack and closes the panel, even when the list is
	/// empty. The tip appears only for a positive sum.
	/// </summary>
	private void SellAll()
	{
		this.transform.parent.Find("PanelG").gameObject.SetActive(false);
		int totalCoins = 0;
		for (int i = 0; i < this.GetPropData.Count; i++)
		{
			totalCoins += int.Parse(Mainload.AllPropdata[this.GetPropData[i][0]][0]) * this.GetPropData[i][1];
		}
		FormulaData.ChangeCoins(totalCoins);
		if (totalCoins > 0)
		{
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[13][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(totalCoins))
			});
		}
		this.transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().BackSiBing(this.SiBing_Last);
		this.transform.parent.Find("GoInPanel").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every picked member whose state field is "0" is passed to the removal call for its class,
	/// Member_Other_Dead for class "0" and Member_OtherQu_Dead otherwise. Members in other states
	/// are left alone. PanelJ is hidden as well as this panel.
	/// </summary>
	private void SureBT()
	{
		for (int i = 0; i < this.MemberData.Count; i++)
		{
			if (this.MemberData[i].Split(new char[]
			{
				'|'
			})[2] == "0")
			{
				if (this.MemberData[i].Split(new char[]
				{
					'|'
				})[0] == "0")
				{
					FormulaData.Member_Other_Dead(Mainload.ShijiaIndex_click, FormulaData.Get_Memberindex(Mainload.ShijiaIndex_click, int.Parse(this.MemberData[i].Split(new char[]
					{
						'|'
					})[0]), this.MemberData[i].Split(new char[]
					{
						'|'
					})[1]));
				}
				else
				{
					FormulaData.Member_OtherQu_Dead(Mainload.ShijiaIndex_click, FormulaData.Get_Memberindex(Mainload.ShijiaIndex_click, int.Parse(this.MemberData[i].Split(new char[]
					{
						'|'
					})[0]), this.MemberData[i].Split(new char[]
					{
						'|'
					})[1]));
				}
			}
		}
		this.transform.parent.Find("PanelD").GetComponent<ShiJiaPanelD>().BackSiBing(this.SiBing_Last);
		this.transform.parent.Find("GoInPanel").gameObject.SetActive(true);
		this.transform.parent.Find("PanelJ").gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Drops only the first entry whose id field matches. It does not redraw, so a caller needs
	/// UpdateShow to refresh the grid.
	/// </summary>
	public void RemoveMember(string MemberID)
	{
		for (int i = 0; i < this.MemberData.Count; i++)
		{
			if (this.MemberData[i].Split(new char[]
			{
				'|'
			})[1] == MemberID)
			{
				this.MemberData.RemoveAt(i);
				return;
			}
		}
	}

	/// <summary>
	/// Chooses the view, 0 for props and 1 for members. It is read on each enable.
	/// </summary>
	public int ShowID = 0;

	/// <summary>
	/// Passed to PanelD's BackSiBing by every closing action.
	/// </summary>
	public int SiBing_Last = 0;

	/// <summary>
	/// Each rolled stack is [prop id, count]. It is rebuilt on each ShowID 0 enable and shrunk by
	/// selling.
	/// </summary>
	private List<List<int>> GetPropData;

	/// <summary>
	/// Picked members as "class|id|state" strings.
	/// </summary>
	private List<string> MemberData;

	/// <summary>
	/// Rows are [prop id, percent chance, min count, max count], as read by OnEnableData. Rows are
	/// tried independently, so any number can be drawn.
	/// </summary>
	private List<List<int>> CanGetPropData = new List<List<int>>
	{
		new List<int>
		{
			2,
			60,
			500,
			2000
		},
		new List<int>
		{
			3,
			50,
			200,
			1000
		},
		new List<int>
		{
			4,
			40,
			100,
			500
		},
		new List<int>
		{
			20,
			20,
			10,
			100
		},
		new List<int>
		{
			21,
			20,
			10,
			10
		},
		new List<int>
		{
			22,
			20,
			8,
			80
		},
		new List<int>
		{
			23,
			20,
			8,
			80
		},
		new List<int>
		{
			24,
			20,
			6,
			60
		},
		new List<int>
		{
			25,
			20,
			6,
			60
		},
		new List<int>
		{
			26,
			20,
			4,
			40
		},
		new List<int>
		{
			27,
			20,
			4,
			40
		},
		new List<int>
		{
			28,
			20,
			2,
			20
		},
		new List<int>
		{
			51,
			20,
			2,
			10
		},
		new List<int>
		{
			52,
			20,
			2,
			10
		},
		new List<int>
		{
			53,
			20,
			2,
			10
		},
		new List<int>
		{
			54,
			20,
			2,
			10
		},
		new List<int>
		{
			55,
			20,
			2,
			10
		},
		new List<int>
		{
			56,
			20,
			2,
			10
		},
		new List<int>
		{
			57,
			20,
			2,
			10
		},
		new List<int>
		{
			58,
			20,
			2,
			10
		},
		new List<int>
		{
			59,
			20,
			2,
			10
		},
		new List<int>
		{
			60,
			20,
			2,
			10
		},
		new List<int>
		{
			61,
			20,
			2,
			10
		},
		new List<int>
		{
			62,
			20,
			2,
			10
		},
		new List<int>
		{
			63,
			20,
			2,
			10
		},
		new List<int>
		{
			64,
			20,
			2,
			10
		},
		new List<int>
		{
			65,
			20,
			2,
			10
		},
		new List<int>
		{
			68,
			20,
			1,
			2
		},
		new List<int>
		{
			69,
			20,
			1,
			2
		},
		new List<int>
		{
			70,
			20,
			1,
			2
		},
		new List<int>
		{
			71,
			20,
			1,
			2
		},
		new List<int>
		{
			285,
			20,
			1,
			2
		},
		new List<int>
		{
			72,
			20,
			1,
			2
		},
		new List<int>
		{
			75,
			20,
			1,
			2
		},
		new List<int>
		{
			168,
			20,
			1,
			2
		},
		new List<int>
		{
			282,
			20,
			1,
			2
		},
		new List<int>
		{
			283,
			20,
			1,
			2
		},
		new List<int>
		{
			157,
			25,
			1,
			2
		},
		new List<int>
		{
			158,
			20,
			1,
			2
		},
		new List<int>
		{
			159,
			15,
			1,
			2
		},
		new List<int>
		{
			160,
			15,
			1,
			2
		},
		new List<int>
		{
			161,
			10,
			1,
			2
		},
		new List<int>
		{
			162,
			10,
			1,
			2
		}
	};

	/// <summary>
	/// Member card prefab loaded in Awake.
	/// </summary>
	private GameObject PerMemberHuoPinA;
}
