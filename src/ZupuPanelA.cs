/*
 * Builds a tree of members arranged by generation from Mainload.Member_now and Member_qu, and on a
 * second tab a six-column grid of MenKe_Now entries. Opening the panel resets the shared work
 * lists. Update then calls UpdateData, which moves one root and up to seven descendant levels into
 * a Member_Zu group per frame. When no Member_now index is left, a one-time pass places or merges
 * leftover Member_qu entries and calls UpdateShow, which instantiates nodes, shifts crowded rows
 * with ChangePosi, then draws connectors with CreatLine. Layout state lives in DaiNum_OldMax,
 * PosiXInit and PosiYInit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ZupuPanelA : MonoBehaviour
{
	/// <summary>
	/// Loads the three prefabs and fills the AllClass dropdown, with each label read from the text
	/// column chosen by Mainload.SetData[4]. Awake runs before the first OnEnable, so the prefabs
	/// already exist when SelectA_BT queues the first build.
	/// </summary>
	private void Awake()
	{
		this.PerMemberZuPuA = (Resources.Load("PerMemberZuPu") as GameObject);
		this.PerMemberA = (Resources.Load("PerMemberBT") as GameObject);
		this.lineA = (Resources.Load("ZuPuLine") as GameObject);
		// Zoom starts at full size. OnGUI keeps this value in step with the content scale, and
		// UpdateShow reapplies it after each rebuild.
		this.ShowScale = 1f;
		for (int i = 0; i < 6; i++)
		{
			Dropdown.OptionData optionData = new Dropdown.OptionData();
			// Six options come from text entries 1409 onward and six from 1645 onward. The index
			// the user picks is passed straight to FormulaData.GetMenkeOrder in ClassSelect.
			optionData.text = AllText.Text_UIA[1409 + i][Mainload.SetData[4]];
			this.transform.Find("AllClass").GetComponent<Dropdown>().options.Add(optionData);
		}
		for (int j = 0; j < 6; j++)
		{
			Dropdown.OptionData optionData = new Dropdown.OptionData();
			optionData.text = AllText.Text_UIA[1645 + j][Mainload.SetData[4]];
			this.transform.Find("AllClass").GetComponent<Dropdown>().options.Add(optionData);
		}
		// The dropdown index is remembered across tab switches, and SelectB_BT restores it each
		// time the grid tab opens.
		this.SaiXuanID = 0;
		this.AwakeShow();
	}

	/// <summary>
	/// Start runs after the first OnEnable. The button wiring and the labels from initShow are
	/// therefore set once, while OnEnable redoes the data reset on every opening.
	/// </summary>
	private void Start()
	{
		this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.CloseBT();
		});
		this.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectA_BT));
		this.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectB_BT));
		this.initShow();
	}

	/// <summary>
	/// Each opening parks the panel 500 units to the right, clears the name search and restarts the
	/// tree build on the first tab. It then slides the panel to x = 0 in 0.3 s; Ease.OutBack
	/// overshoots slightly before settling, and y stays at -460.
	/// </summary>
	private void OnEnable()
	{
		this.transform.localPosition = new Vector3(500f, -460f, 0f);
		this.OnEanbleData();
		this.OnEnableShow();
		this.transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	/// <summary>
	/// Mouse-wheel zoom of the tree content, active only while isCanScaleZupu is set. Each reading
	/// changes the scale by 0.03. Shrinking is allowed while x is above 0.3 and growing while it is
	/// below 1, so a limit can be passed by one step, e.g. 0.31 shrinks to 0.28. ShowScale mirrors
	/// the result so a rebuild keeps the zoom.
	/// </summary>
	private void OnGUI()
	{
		if (this.isCanScaleZupu)
		{
			if (Input.GetAxis("Mouse ScrollWheel") < 0f)
			{
				if (this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale.x > 0.3f)
				{
					this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale -= new Vector3(0.03f, 0.03f, 0f);
					this.ShowScale = this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale.x;
				}
			}
			else if (Input.GetAxis("Mouse ScrollWheel") > 0f && this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale.x < 1f)
			{
				this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale += new Vector3(0.03f, 0.03f, 0f);
				this.ShowScale = this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale.x;
			}
		}
	}

	/// <summary>
	/// Grouping work is attempted every frame but does nothing once the Member_now work list is
	/// empty and isFenZuFinish is set. The grid check only rebuilds when the MenKe_Now count
	/// changes.
	/// </summary>
	private void Update()
	{
		this.UpdateData();
		this.UpdateMenkeShow();
	}

	/// <summary>
	/// Opens a given tab: 2 selects the grid, and any other value rebuilds the member tree.
	/// </summary>
	public void NewShow(int MemberClass)
	{
		if (MemberClass == 2)
		{
			this.SelectB_BT();
			return;
		}
		this.SelectA_BT();
	}

	/// <summary>
	/// Detects changes to MenKe_Now by count only. The counter is updated on every change, but the
	/// grid is rebuilt only while the grid tab is active, which is marked by SelectB being
	/// non-interactable.
	/// </summary>
	private void UpdateMenkeShow()
	{
		if (this.MenkeNum_last != Mainload.MenKe_Now.Count)
		{
			this.MenkeNum_last = Mainload.MenKe_Now.Count;
			if (!this.transform.Find("SelectB").GetComponent<Button>().interactable)
			{
				this.ClassSelect();
			}
		}
	}

	/// <summary>
	/// Fixed labels for both tab buttons, TipB and the search placeholder, each read in the text
	/// column given by Mainload.SetData[4].
	/// </summary>
	private void initShow()
	{
		this.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[129][Mainload.SetData[4]];
		this.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
		this.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1390][Mainload.SetData[4]];
		this.transform.Find("NameInPut").Find("Placeholder").GetComponent<Text>().text = AllText.Text_UIA[1578][Mainload.SetData[4]];
	}

	private void AwakeShow()
	{
		this.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1379][Mainload.SetData[4]];
	}

	private void OnEanbleData()
	{
		// The literal string "null" marks that no name search is set. InPutA replaces it only with
		// non-empty input.
		Mainload.MemberName_SouSuo = "null";
	}

	private void OnEnableShow()
	{
		this.SelectA_BT();
	}

	/// <summary>
	/// Rebuilds the grid. Old buttons are destroyed (Destroy takes effect at the end of the frame),
	/// the content height is set from MenKe_Now, and one PerMemberBT button per NewOrder entry is
	/// placed six to a row.
	/// </summary>
	private void MenkeShow()
	{
		for (int i = 0; i < this.transform.Find("AllMenke").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(this.transform.Find("AllMenke").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Height is 60 plus 115 per started row of six; e.g. 13 entries give ceil(13/6) = 3 rows
		// and 405 units.
		this.transform.Find("AllMenke").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)Mainload.MenKe_Now.Count / 6f)));
		for (int j = 0; j < this.NewOrder.Count; j++)
		{
			GameObject menke = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
			// The button is named after the index taken from NewOrder, and ShowId 103 is handed to
			// PerMemberBT unchanged.
			menke.name = this.NewOrder[j].ToString();
			menke.transform.GetComponent<PerMemberBT>().ShowId = 103;
			menke.transform.SetParent(this.transform.Find("AllMenke").Find("Viewport").Find("Content"));
			menke.transform.localScale = new Vector3(1f, 1f, 1f);
			// Column j % 6 steps 90 units right from x = 47, and row j / 6 steps 115 units down
			// from y = -60. Entry 7 lands at (137, -175).
			menke.transform.localPosition = new Vector3((float)(47 + 90 * (j % 6)), (float)(-60 - 115 * Mathf.FloorToInt((float)j / 6f)), 0f);
		}
	}

	/// <summary>
	/// Builds at most one group per call. Each entry is the string "index|kind|parent|generation".
	/// Kind 0 indexes Member_now and kind 1 indexes Member_qu. Parent is the position of the parent
	/// entry in the previous generation list of the same group. Generation is part 1 of the linked
	/// Member_now record's field 4. Deeper descendants stay in MemberIndex_now_Last and become
	/// roots of later groups. Once that list is empty, the one-time finishing pass handles leftover
	/// Member_qu entries and starts the layout.
	/// </summary>
	private void UpdateData()
	{
		if (this.MemberIndex_now_Last.Count > 0)
		{
			// The first remaining index becomes the root. Which member starts a group therefore
			// depends on Member_now order and on what earlier groups already took.
			int rootIndex = this.MemberIndex_now_Last[0];
			List<string> gen0 = new List<string>
			{
				rootIndex + "|0|0|" + Mainload.Member_now[rootIndex][4].Split(new char[]
				{
					'|'
				})[1]
			};
			this.MemberIndex_now_Last.Remove(rootIndex);
			// DaiNum_OldMax keeps the smallest generation number seen among roots, starting from
			// 99999999. UpdateShow treats that generation as the top row.
			if (this.DaiNum_OldMax > int.Parse(Mainload.Member_now[rootIndex][4].Split(new char[]
			{
				'|'
			})[1]))
			{
				this.DaiNum_OldMax = int.Parse(Mainload.Member_now[rootIndex][4].Split(new char[]
				{
					'|'
				})[1]);
			}
			// When field 6 of this member reaches Mainload.OldFenjie[1], every remaining Member_qu
			// entry whose field 2 part 9 equals the member's key (field 0) is placed right after
			// it. Each such entry is removed from the work list, and quIdx steps back so the
			// element that slides into the freed slot is not skipped.
			if (int.Parse(Mainload.Member_now[rootIndex][6]) >= Mainload.OldFenjie[1])
			{
				for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
				{
					if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
					{
						'|'
					})[9] == Mainload.Member_now[rootIndex][0])
					{
						// Attached Member_qu entries carry the linked member's generation, not one
						// of their own.
						gen0.Add(this.MemberIndex_qu_Last[quIdx] + "|1|0|" + Mainload.Member_now[rootIndex][4].Split(new char[]
						{
							'|'
						})[1]);
						this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
						quIdx--;
					}
				}
			}
			List<string> gen1 = new List<string>();
			// Field 2 of a Member_now record lists child keys separated by '|', or holds the
			// literal "null". Each key is searched only among indexes not yet placed, so a child
			// already taken by an earlier group is skipped.
			if (Mainload.Member_now[rootIndex][2] != "null")
			{
				foreach (string childKey in Mainload.Member_now[rootIndex][2].Split(new char[]
				{
					'|'
				}))
				{
					for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
					{
						if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
						{
							// Every child of the root gets parent position 0, which is the root's
							// slot in gen0.
							gen1.Add(this.MemberIndex_now_Last[childIdx] + "|0|0|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
							{
								'|'
							})[1]);
							if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
							{
								for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
								{
									if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
									{
										'|'
									})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
									{
										gen1.Add(this.MemberIndex_qu_Last[quIdx] + "|1|0|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
										{
											'|'
										})[1]);
										this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
										quIdx--;
									}
								}
							}
							// The matched child leaves the work list. Breaking right away stops
							// the loop from reading the shifted list, so each key occurrence takes
							// at most one member.
							this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
							break;
						}
					}
				}
			}
			// gen2 to gen7 repeat the same step one level deeper. Only kind 0 entries of the
			// previous list are expanded, and parentIdx records their position in that list so
			// UpdateShow and CreatLine can find the parent again.
			List<string> gen2 = new List<string>();
			if (gen1.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen1.Count; parentIdx++)
				{
					if (gen1[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen1[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen1[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									// Example: if the parent is the third entry of gen1 (parentIdx
									// 2), its child is stored as "k|0|2|g".
									gen2.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen2.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			// This third descendant level is built from gen2 exactly as gen2 was built from gen1.
			List<string> gen3 = new List<string>();
			if (gen2.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen2.Count; parentIdx++)
				{
					if (gen2[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen2[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen2[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									gen3.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen3.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			List<string> gen4 = new List<string>();
			if (gen3.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen3.Count; parentIdx++)
				{
					if (gen3[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen3[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen3[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									gen4.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen4.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			List<string> gen5 = new List<string>();
			if (gen4.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen4.Count; parentIdx++)
				{
					if (gen4[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen4[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen4[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									gen5.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen5.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			List<string> gen6 = new List<string>();
			if (gen5.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen5.Count; parentIdx++)
				{
					if (gen5[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen5[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen5[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									gen6.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen6.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			// This is the last level kept in a group. Children of gen7 members are not searched
			// here, so they remain in MemberIndex_now_Last.
			List<string> gen7 = new List<string>();
			if (gen6.Count > 0)
			{
				for (int parentIdx = 0; parentIdx < gen6.Count; parentIdx++)
				{
					if (gen6[parentIdx].Split(new char[]
					{
						'|'
					})[1] == "0" && Mainload.Member_now[int.Parse(gen6[parentIdx].Split(new char[]
					{
						'|'
					})[0])][2] != "null")
					{
						foreach (string childKey in Mainload.Member_now[int.Parse(gen6[parentIdx].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						}))
						{
							for (int childIdx = 0; childIdx < this.MemberIndex_now_Last.Count; childIdx++)
							{
								if (Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0] == childKey)
								{
									gen7.Add(this.MemberIndex_now_Last[childIdx] + "|0|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
									{
										'|'
									})[1]);
									if (int.Parse(Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][6]) >= Mainload.OldFenjie[1])
									{
										for (int quIdx = 0; quIdx < this.MemberIndex_qu_Last.Count; quIdx++)
										{
											if (Mainload.Member_qu[this.MemberIndex_qu_Last[quIdx]][2].Split(new char[]
											{
												'|'
											})[9] == Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][0])
											{
												gen7.Add(this.MemberIndex_qu_Last[quIdx] + "|1|" + parentIdx + "|" + Mainload.Member_now[this.MemberIndex_now_Last[childIdx]][4].Split(new char[]
												{
													'|'
												})[1]);
												this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quIdx]);
												quIdx--;
											}
										}
									}
									this.MemberIndex_now_Last.Remove(this.MemberIndex_now_Last[childIdx]);
									break;
								}
							}
						}
					}
				}
			}
			// The group always holds eight generation lists, and the trailing ones may be empty.
			// Returning here limits the work to one group per frame.
			this.Member_Zu.Add(new List<List<string>>
			{
				gen0,
				gen1,
				gen2,
				gen3,
				gen4,
				gen5,
				gen6,
				gen7
			});
			return;
		}
		// Finishing pass, which runs once per rebuild after every Member_now index has been
		// placed.
		if (!this.isFenZuFinish)
		{
			this.isFenZuFinish = true;
			for (int quPos = 0; quPos < this.MemberIndex_qu_Last.Count; quPos++)
			{
				int fallbackDai = this.DaiNum_OldMax;
				int parsedDai;
				// If part 9 of a leftover entry's field 2 parses as a whole number, it is taken as
				// the entry's generation and can lower DaiNum_OldMax.
				if (int.TryParse(Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][2].Split(new char[]
				{
					'|'
				})[9], out parsedDai))
				{
					if (this.DaiNum_OldMax > parsedDai)
					{
						this.DaiNum_OldMax = parsedDai;
					}
					fallbackDai = parsedDai;
				}
				else
				{
					// Otherwise the generation is inferred from the keys in field 3. Each key
					// found in Member_now gives that member's generation minus one (generation 4
					// gives 3), and a later key overwrites an earlier match. With no match, the
					// entry takes fallbackDai, which is DaiNum_OldMax at that moment.
					int guessedDai = -1;
					if (Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][3] != "null")
					{
						string[] childKeys = Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][3].Split(new char[]
						{
							'|'
						});
						for (int keyIdx = 0; keyIdx < childKeys.Length; keyIdx++)
						{
							for (int nowIdx = 0; nowIdx < Mainload.Member_now.Count; nowIdx++)
							{
								if (Mainload.Member_now[nowIdx][0] == childKeys[keyIdx])
								{
									guessedDai = int.Parse(Mainload.Member_now[nowIdx][4].Split(new char[]
									{
										'|'
									})[1]) - 1;
									break;
								}
							}
						}
					}
					if (guessedDai == -1)
					{
						guessedDai = fallbackDai;
					}
					// Field 2 is rebuilt with part 9 replaced by the inferred generation and
					// written back into Mainload.Member_qu, so the shared record itself changes.
					// Part 0 overwrites the starting "null", so that placeholder never reaches the
					// result.
					string[] fields = Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][2].Split(new char[]
					{
						'|'
					});
					string rebuilt = "null";
					for (int fieldIdx = 0; fieldIdx < fields.Length; fieldIdx++)
					{
						if (fieldIdx == 9)
						{
							rebuilt = rebuilt + "|" + guessedDai;
						}
						else if (fieldIdx == 0)
						{
							rebuilt = fields[fieldIdx];
						}
						else
						{
							rebuilt = rebuilt + "|" + fields[fieldIdx];
						}
					}
					Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][2] = rebuilt;
				}
				// Entries with keys in field 3 join groups whose gen0 head is a Member_now entry
				// with one of those keys.
				if (Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][3] != "null")
				{
					string[] linkedKeys = Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][3].Split(new char[]
					{
						'|'
					});
					int targetZu = -1;
					for (int linkIdx = 0; linkIdx < linkedKeys.Length; linkIdx++)
					{
						for (int zuIdx = 0; zuIdx < this.Member_Zu.Count; zuIdx++)
						{
							if (this.Member_Zu[zuIdx][0][0].Split(new char[]
							{
								'|'
							})[1] == "0" && Mainload.Member_now[int.Parse(this.Member_Zu[zuIdx][0][0].Split(new char[]
							{
								'|'
							})[0])][0] == linkedKeys[linkIdx])
							{
								// The first matching group gets a new top generation holding only
								// this entry, which pushes every existing row of that group down
								// by one. Because the new head is kind 1, this group no longer
								// matches the head check for later keys.
								if (targetZu == -1)
								{
									targetZu = zuIdx;
									this.Member_Zu[zuIdx].Insert(0, new List<string>
									{
										this.MemberIndex_qu_Last[quPos] + "|1|0|" + Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][2].Split(new char[]
										{
											'|'
										})[9]
									});
									this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quPos]);
									quPos--;
								}
								else if (targetZu != zuIdx)
								{
									// offsets[d] is the original count of targetZu generation d,
									// or 0 for the head row; moved entries from the old generation
									// d-1 are appended after those. Example: if targetZu
									// generation 1 had 3 entries, an entry from old generation 1
									// with parent 2 now points to 2 + 3 = 5, the slot where old
									// gen0 entry 2 landed.
									List<int> offsets = new List<int>();
									for (int daiIdx = 0; daiIdx < this.Member_Zu[targetZu].Count; daiIdx++)
									{
										if (daiIdx == 0)
										{
											offsets.Add(0);
										}
										else
										{
											offsets.Add(this.Member_Zu[targetZu][daiIdx].Count);
										}
									}
									for (int daiIdx = 0; daiIdx < this.Member_Zu[zuIdx].Count; daiIdx++)
									{
										for (int memberIdx = 0; memberIdx < this.Member_Zu[zuIdx][daiIdx].Count; memberIdx++)
										{
											if (daiIdx + 1 < this.Member_Zu[targetZu].Count)
											{
												this.Member_Zu[zuIdx][daiIdx][memberIdx] = this.Member_Zu[zuIdx][daiIdx][memberIdx].Split(new char[]
												{
													'|'
												})[0] + "|" + this.Member_Zu[zuIdx][daiIdx][memberIdx].Split(new char[]
												{
													'|'
												})[1] + "|" + (int.Parse(this.Member_Zu[zuIdx][daiIdx][memberIdx].Split(new char[]
												{
													'|'
												})[2]) + offsets[daiIdx]) + "|" + this.Member_Zu[zuIdx][daiIdx][memberIdx].Split(new char[]
												{
													'|'
												})[3];
												this.Member_Zu[targetZu][daiIdx + 1].Add(this.Member_Zu[zuIdx][daiIdx][memberIdx]);
											}
											else
											{
												this.Member_Zu[targetZu].Add(this.Member_Zu[zuIdx][daiIdx]);
											}
										}
									}
									// Removing the merged group shifts the indexes after it, so
									// targetZu is adjusted when needed and zuIdx steps back.
									if (zuIdx < targetZu)
									{
										targetZu--;
									}
									this.Member_Zu.RemoveAt(zuIdx);
									zuIdx--;
								}
							}
						}
					}
				}
				else
				{
					// An entry with no keys in field 3 becomes a one-entry group of its own. An
					// entry whose keys match no group head stays in the work list, and UpdateShow
					// draws it separately.
					this.Member_Zu.Add(new List<List<string>>
					{
						new List<string>
						{
							this.MemberIndex_qu_Last[quPos] + "|1|0|" + Mainload.Member_qu[this.MemberIndex_qu_Last[quPos]][2].Split(new char[]
							{
								'|'
							})[9]
						}
					});
					this.MemberIndex_qu_Last.Remove(this.MemberIndex_qu_Last[quPos]);
					quPos--;
				}
			}
			// Layout runs only after all grouping and merging, because the parent positions stored
			// in the entry strings must be final first.
			this.UpdateShow();
		}
	}

	/// <summary>
	/// Lays out the groups left to right. PosiXInit holds the right-most x placed so far, so each
	/// group's head row starts one 91-unit column to the right of everything before it. In lower
	/// rows, the first child of a parent sits directly under it and each later sibling one column
	/// further right, with ChangePosi pushing aside relatives it would overlap. Nodes are named
	/// "kind|index" so they can be found again by Transform.Find.
	/// </summary>
	private void UpdateShow()
	{
		// This shared counter is reset to 0 at every layout.
		Mainload.MemberNumWillDead = 0;
		for (int i = 0; i < this.Member_Zu.Count; i++)
		{
			for (int j = 0; j < this.Member_Zu[i].Count; j++)
			{
				int dai = j;
				// Every row restarts from the current right edge. The head row advances before
				// placing, so with PosiXInit at -35 the first node lands at x = 56.
				float posX = (float)this.PosiXInit;
				string lastParent = "-1";
				for (int k = 0; k < this.Member_Zu[i][j].Count; k++)
				{
					if (j == 0)
					{
						posX += 91f;
						if ((float)this.PosiXInit < posX)
						{
							this.PosiXInit = posX;
						}
					}
					else
					{
						// The parent entry is found by the position stored in part 2. Its node is
						// then looked up under Member by its "kind|index" name, which works
						// because the previous row was instantiated earlier in this same call.
						string[] parentFields = this.Member_Zu[i][j - 1][int.Parse(this.Member_Zu[i][j][k].Split(new char[]
						{
							'|'
						})[2])].Split(new char[]
						{
							'|'
						});
						// lastParent compares only the parent's index. Consecutive entries under
						// the same parent, such as a member followed by its attached Member_qu
						// entries, therefore step right by 91 each.
						if (lastParent != parentFields[0])
						{
							lastParent = parentFields[0];
							posX = this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(parentFields[1] + "|" + parentFields[0]).localPosition.x;
						}
						else
						{
							posX += 91f;
							this.ChangePosi(i, j, k, posX);
						}
						if ((float)this.PosiXInit < posX)
						{
							this.PosiXInit = posX;
						}
					}
					if (this.Member_Zu[i][j][k].Split(new char[]
					{
						'|'
					})[1] == "0")
					{
						// The row is y = -70 - 190 * (generation - DaiNum_OldMax); generation 5
						// with a top generation of 3 gives -450. PosiYInit keeps the lowest y for
						// sizing the content.
						int memberDai;
						if (int.TryParse(Mainload.Member_now[int.Parse(this.Member_Zu[i][j][k].Split(new char[]
						{
							'|'
						})[0])][4].Split(new char[]
						{
							'|'
						})[1], out memberDai))
						{
							GameObject member = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberZuPuA);
							member.name = "0|" + this.Member_Zu[i][j][k].Split(new char[]
							{
								'|'
							})[0];
							member.transform.GetComponent<PerMemberZuPu>().ShowID = 8;
							member.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member"));
							member.transform.localScale = new Vector3(1f, 1f, 1f);
							member.transform.localPosition = new Vector3(posX, (float)(-70 - 190 * (memberDai - this.DaiNum_OldMax)), 0f);
							dai = memberDai;
							if ((float)this.PosiYInit > member.transform.localPosition.y)
							{
								this.PosiYInit = member.transform.localPosition.y;
							}
						}
						else
						{
							// A member whose generation does not parse still gets a node, at scale
							// zero so it is not visible, so its children can find it by name. Its
							// row comes from dai, which is the row index j or the generation of an
							// earlier entry in this row.
							GameObject hiddenMember = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberZuPuA);
							hiddenMember.name = "0|" + this.Member_Zu[i][j][k].Split(new char[]
							{
								'|'
							})[0];
							hiddenMember.transform.GetComponent<PerMemberZuPu>().ShowID = 8;
							hiddenMember.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member"));
							hiddenMember.transform.localScale = new Vector3(0f, 0f, 0f);
							hiddenMember.transform.localPosition = new Vector3(posX, (float)(-70 - 190 * (dai - this.DaiNum_OldMax)), 0f);
						}
					}
					else if (this.Member_Zu[i][j][k].Split(new char[]
					{
						'|'
					})[1] == "1")
					{
						// Member_qu nodes use ShowID 23. Their row comes from part 9 of field 2
						// when it parses, or from the current dai otherwise.
						GameObject quMember = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberZuPuA);
						quMember.name = "1|" + this.Member_Zu[i][j][k].Split(new char[]
						{
							'|'
						})[0];
						quMember.transform.GetComponent<PerMemberZuPu>().ShowID = 23;
						quMember.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member"));
						quMember.transform.localScale = new Vector3(1f, 1f, 1f);
						int quDai;
						if (int.TryParse(Mainload.Member_qu[int.Parse(this.Member_Zu[i][j][k].Split(new char[]
						{
							'|'
						})[0])][2].Split(new char[]
						{
							'|'
						})[9], out quDai))
						{
							dai = quDai;
						}
						quMember.transform.localPosition = new Vector3(posX, (float)(-70 - 190 * (dai - this.DaiNum_OldMax)), 0f);
						if ((float)this.PosiYInit > quMember.transform.localPosition.y)
						{
							this.PosiYInit = quMember.transform.localPosition.y;
						}
					}
				}
			}
		}
		// Leftover Member_qu entries that joined no group are placed one column each to the right
		// of everything. Each goes on the row of its own generation, or on the top row when that
		// generation does not parse.
		for (int l = 0; l < this.MemberIndex_qu_Last.Count; l++)
		{
			GameObject restMember = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberZuPuA);
			restMember.name = "1|" + this.MemberIndex_qu_Last[l];
			restMember.transform.GetComponent<PerMemberZuPu>().ShowID = 23;
			restMember.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member"));
			restMember.transform.localScale = new Vector3(1f, 1f, 1f);
			int daiOffset = 0;
			int parsedDai;
			if (int.TryParse(Mainload.Member_qu[this.MemberIndex_qu_Last[l]][2].Split(new char[]
			{
				'|'
			})[9], out parsedDai))
			{
				daiOffset = parsedDai - this.DaiNum_OldMax;
			}
			restMember.transform.localPosition = new Vector3((float)this.PosiXInit + 91f, (float)(-70 - 190 * daiOffset), 0f);
			if ((float)this.PosiYInit > restMember.transform.localPosition.y)
			{
				this.PosiYInit = restMember.transform.localPosition.y;
			}
			float restX = restMember.transform.localPosition.x;
			if ((float)this.PosiXInit < restX)
			{
				this.PosiXInit = restX;
			}
		}
		// Lines are drawn in a separate pass after every node exists, because ChangePosi may still
		// move nodes while the rows are being placed. Only kind 0 entries get a line to their
		// parent.
		for (int m = 0; m < this.Member_Zu.Count; m++)
		{
			for (int n = 0; n < this.Member_Zu[m].Count; n++)
			{
				for (int memberIdx = 0; memberIdx < this.Member_Zu[m][n].Count; memberIdx++)
				{
					if (this.Member_Zu[m][n][memberIdx].Split(new char[]
					{
						'|'
					})[1] == "0")
					{
						this.CreatLine(m, n, memberIdx);
					}
				}
			}
		}
		// The content is sized to 150 below the lowest y and 80 past the right-most x. The saved
		// zoom is then reapplied, and TipA, shown during the build, is hidden.
		this.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(150 - this.PosiYInit));
		this.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (float)(80 + this.PosiXInit));
		this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale = new Vector3(this.ShowScale, this.ShowScale, 1f);
		this.transform.Find("TipA").gameObject.SetActive(false);
	}

	/// <summary>
	/// Draws the connector from an entry to its parent in the row above; head-row entries get none.
	/// A child directly below its parent gets one 53-unit vertical bar. Otherwise a 30-unit
	/// vertical bar rises from the child and a horizontal bar runs across to the parent's x.
	/// </summary>
	private void CreatLine(int ZuIndex, int DaiIndex, int Memberindex)
	{
		int parentIdx = int.Parse(this.Member_Zu[ZuIndex][DaiIndex][Memberindex].Split(new char[]
		{
			'|'
		})[2]);
		if (DaiIndex > 0)
		{
			Vector3 parentPos = this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][DaiIndex - 1][parentIdx].Split(new char[]
			{
				'|'
			})[1] + "|" + this.Member_Zu[ZuIndex][DaiIndex - 1][parentIdx].Split(new char[]
			{
				'|'
			})[0]).localPosition;
			Vector3 selfPos = this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][DaiIndex][Memberindex].Split(new char[]
			{
				'|'
			})[1] + "|" + this.Member_Zu[ZuIndex][DaiIndex][Memberindex].Split(new char[]
			{
				'|'
			})[0]).localPosition;
			if (parentPos.x == selfPos.x)
			{
				GameObject line = UnityEngine.Object.Instantiate<GameObject>(this.lineA);
				line.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Line"));
				line.transform.localScale = new Vector3(1f, 1f, 1f);
				line.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(5f, 53f);
				line.transform.localPosition = new Vector3(selfPos.x, selfPos.y + 78f);
				return;
			}
			GameObject lineV = UnityEngine.Object.Instantiate<GameObject>(this.lineA);
			lineV.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Line"));
			lineV.transform.localScale = new Vector3(1f, 1f, 1f);
			lineV.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(5f, 30f);
			lineV.transform.localPosition = new Vector3(selfPos.x, selfPos.y + 67f);
			GameObject lineH = UnityEngine.Object.Instantiate<GameObject>(this.lineA);
			lineH.transform.SetParent(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Line"));
			lineH.transform.localScale = new Vector3(1f, 1f, 1f);
			// The horizontal bar is 6 units wider than the gap and centred so it spans from 3 left
			// of the parent to 3 right of the child. Parent 56 and child 238 give width 188 and
			// centre 147, covering 53 to 241.
			lineH.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(selfPos.x - parentPos.x + 6f, 6f);
			lineH.transform.localPosition = new Vector3(selfPos.x - lineH.transform.GetComponent<RectTransform>().sizeDelta.x / 2f + 3f, selfPos.y + 80f);
		}
	}

	/// <summary>
	/// Runs when a sibling is placed one column right of the previous one at PosiX. Walking up from
	/// the parent's row to the head row, it finds in each row the first kind 0 entry after the
	/// ancestor whose x is at or left of PosiX (rounded). That entry and every entry after it in
	/// the row move 91 units right. Example: placing a child at 273 when the parent's next sibling
	/// sits at 273 pushes that sibling to 364, and the rest of the row moves with it.
	/// </summary>
	private void ChangePosi(int ZuIndex, int DaiIndex, int Memberindex, float PosiX)
	{
		int parentIdx = int.Parse(this.Member_Zu[ZuIndex][DaiIndex][Memberindex].Split(new char[]
		{
			'|'
		})[2]);
		for (int i = DaiIndex - 1; i >= 0; i--)
		{
			// Once set, shift stays on for the rest of the row, so the left-to-right order of
			// entries is kept.
			bool shift = false;
			for (int j = parentIdx + 1; j < this.Member_Zu[ZuIndex][i].Count; j++)
			{
				if (this.Member_Zu[ZuIndex][i][j].Split(new char[]
				{
					'|'
				})[1] == "0" && Mathf.RoundToInt(PosiX) >= this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][i][j].Split(new char[]
				{
					'|'
				})[1] + "|" + this.Member_Zu[ZuIndex][i][j].Split(new char[]
				{
					'|'
				})[0]).localPosition.x)
				{
					shift = true;
				}
				if (shift)
				{
					this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[1] + "|" + this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[0]).localPosition = new Vector3(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[1] + "|" + this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[0]).localPosition.x + 91f, this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[1] + "|" + this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[0]).localPosition.y, 0f);
					float posX = this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").Find(this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[1] + "|" + this.Member_Zu[ZuIndex][i][j].Split(new char[]
					{
						'|'
					})[0]).localPosition.x;
					if ((float)this.PosiXInit < posX)
					{
						this.PosiXInit = posX;
					}
				}
			}
			// parentIdx becomes the ancestor's own parent position, ready for the next row up.
			parentIdx = int.Parse(this.Member_Zu[ZuIndex][i][parentIdx].Split(new char[]
			{
				'|'
			})[2]);
		}
	}

	/// <summary>
	/// Opens the detail panel for a chosen entry. It records the index, closes the sibling panels
	/// and hides MemberEventPanel, then shows PerMemberNowPanel for class 0, PerMemberQuPanel for
	/// class 1 or PerMenKePanel for class 2. Each target panel is deactivated before being
	/// activated, so its OnEnable runs again even if it was already open. Any other class value
	/// only closes panels.
	/// </summary>
	public void SelectBT(int MemberClass, int MemberIndex)
	{
		Mainload.MemberIndex_click = MemberIndex;
		this.transform.parent.Find("PanelB").gameObject.SetActive(false);
		this.transform.parent.Find("PanelC").gameObject.SetActive(false);
		this.transform.parent.Find("PanelD").gameObject.SetActive(false);
		this.transform.parent.Find("PanelE").gameObject.SetActive(false);
		this.transform.parent.Find("PanelF").gameObject.SetActive(false);
		this.transform.parent.Find("PanelG").gameObject.SetActive(false);
		this.transform.parent.Find("PanelH").gameObject.SetActive(false);
		this.transform.parent.Find("PanelJ").gameObject.SetActive(false);
		this.transform.parent.Find("PanelL").gameObject.SetActive(false);
		this.transform.parent.Find("PanelK").gameObject.SetActive(false);
		this.transform.parent.Find("PanelM").gameObject.SetActive(false);
		this.transform.parent.Find("PanelN").gameObject.SetActive(false);
		this.transform.parent.Find("PanelP").gameObject.SetActive(false);
		this.transform.parent.Find("PanelQ").gameObject.SetActive(false);
		this.transform.parent.Find("PanelS").gameObject.SetActive(false);
		this.transform.parent.Find("PanelT").gameObject.SetActive(false);
		this.transform.parent.Find("PanelU").gameObject.SetActive(false);
		this.transform.parent.Find("PanelV").gameObject.SetActive(false);
		this.transform.parent.Find("PanelX").gameObject.SetActive(false);
		this.transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().OnEnableShow();
		this.transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
		if (MemberClass == 0)
		{
			this.transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().ShowID = 0;
			this.transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(true);
			return;
		}
		if (MemberClass == 1)
		{
			this.transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().ShowID = 0;
			this.transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(true);
			return;
		}
		if (MemberClass == 2)
		{
			// Grid selections set Mainload.MenkeIndex_Click in addition to MemberIndex_click.
			Mainload.MenkeIndex_Click = MemberIndex;
			this.transform.parent.Find("PerMenKePanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
			this.transform.parent.Find("PerMenKePanel").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Restores PanelA, PropInfoPanel and HorseInfoPanel, hides the overlay and detail panels, and
	/// clears Mainload.isZupuPanelOpen.
	/// </summary>
	private void CloseBT()
	{
		this.transform.parent.Find("PanelA").gameObject.SetActive(true);
		this.transform.parent.Find("PropInfoPanel").gameObject.SetActive(true);
		this.transform.parent.Find("HorseInfoPanel").gameObject.SetActive(true);
		this.transform.parent.Find("PanelB").gameObject.SetActive(false);
		this.transform.parent.Find("PanelC").gameObject.SetActive(false);
		this.transform.parent.Find("PanelD").gameObject.SetActive(false);
		this.transform.parent.Find("PanelE").gameObject.SetActive(false);
		this.transform.parent.Find("PanelF").gameObject.SetActive(false);
		this.transform.parent.Find("MemberEventPanel").GetComponent<MemberEventPanel>().OnEnableShow();
		this.transform.parent.Find("MemberEventPanel").gameObject.SetActive(false);
		this.transform.parent.Find("ActShowPanelA").gameObject.SetActive(false);
		this.transform.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
		this.transform.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
		Mainload.isZupuPanelOpen = false;
	}

	/// <summary>
	/// Starts a rebuild of the tree tab. It destroys old nodes and lines, resets the zoom to 1 for
	/// the build, and queues every index of Member_now and Member_qu for UpdateData.
	/// </summary>
	private void SelectA_BT()
	{
		this.transform.Find("AllClass").gameObject.SetActive(false);
		this.transform.Find("NameInPut").GetComponent<InputField>().text = null;
		this.transform.Find("TipA").gameObject.SetActive(true);
		this.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		this.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		this.transform.Find("AllMenke").gameObject.SetActive(false);
		this.transform.Find("AllMember").gameObject.SetActive(true);
		for (int i = 0; i < this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").childCount; i++)
		{
			UnityEngine.Object.Destroy(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Member").GetChild(i).gameObject);
		}
		for (int j = 0; j < this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Line").childCount; j++)
		{
			UnityEngine.Object.Destroy(this.transform.Find("AllMember").Find("Viewport").Find("Content").Find("Line").GetChild(j).gameObject);
		}
		this.transform.Find("AllMember").Find("Viewport").Find("Content").localScale = new Vector3(1f, 1f, 1f);
		this.Member_Zu = new List<List<List<string>>>();
		this.MemberIndex_now_Last = new List<int>();
		this.MemberIndex_qu_Last = new List<int>();
		for (int k = 0; k < Mainload.Member_now.Count; k++)
		{
			this.MemberIndex_now_Last.Add(k);
		}
		for (int l = 0; l < Mainload.Member_qu.Count; l++)
		{
			this.MemberIndex_qu_Last.Add(l);
		}
		// Clearing isFenZuFinish re-arms the one-time finishing pass. DaiNum_OldMax starts high so
		// the first generation read lowers it, and PosiXInit at -35 puts the first column at 56;
		// PosiYInit is not reset here.
		this.isFenZuFinish = false;
		this.DaiNum_OldMax = 99999999;
		this.PosiXInit = -35;
	}

	/// <summary>
	/// Switches to the grid tab. Emptying both work lists stops UpdateData from building more
	/// groups from them. MenkeNum_last is synced so UpdateMenkeShow does not rebuild the grid a
	/// second time.
	/// </summary>
	private void SelectB_BT()
	{
		this.transform.Find("AllClass").gameObject.SetActive(true);
		// SetValueWithoutNotify avoids firing the dropdown's change callback, and ClassSelect
		// below then reads the restored value.
		this.transform.Find("AllClass").GetComponent<Dropdown>().SetValueWithoutNotify(this.SaiXuanID);
		this.transform.Find("NameInPut").GetComponent<InputField>().text = null;
		this.transform.Find("TipA").gameObject.SetActive(false);
		this.MenkeNum_last = Mainload.MenKe_Now.Count;
		this.MemberIndex_now_Last = new List<int>();
		this.MemberIndex_qu_Last = new List<int>();
		this.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		this.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		this.transform.Find("AllMember").gameObject.SetActive(false);
		this.transform.Find("AllMenke").gameObject.SetActive(true);
		this.ClassSelect();
	}

	/// <summary>
	/// Copies the name field into Mainload.MemberName_SouSuo; empty input keeps the previous value.
	/// </summary>
	public void InPutA()
	{
		if (this.transform.Find("NameInPut").GetComponent<InputField>().text.Length > 0)
		{
			Mainload.MemberName_SouSuo = this.transform.Find("NameInPut").GetComponent<InputField>().text;
		}
	}

	/// <summary>
	/// Reads the dropdown, asks FormulaData.GetMenkeOrder for the index order of that filter, and
	/// redraws the grid in that order.
	/// </summary>
	public void ClassSelect()
	{
		this.NewOrder = new List<int>();
		this.SaiXuanID = this.transform.Find("AllClass").GetComponent<Dropdown>().value;
		this.NewOrder = FormulaData.GetMenkeOrder(this.SaiXuanID);
		this.MenkeShow();
	}

	/// <summary>
	/// Gates the mouse-wheel zoom in OnGUI. This class reads the flag but never assigns it.
	/// </summary>
	public bool isCanScaleZupu;

	/// <summary>
	/// Prefab for the grid buttons.
	/// </summary>
	private GameObject PerMemberA;

	/// <summary>
	/// Prefab for every tree node, visible or hidden.
	/// </summary>
	private GameObject PerMemberZuPuA;

	/// <summary>
	/// Groups, then generation rows, then "index|kind|parent|generation" entries. A row's parent
	/// positions index into the row before it in the same group.
	/// </summary>
	private List<List<List<string>>> Member_Zu;

	/// <summary>
	/// Member_now indexes not yet placed in any group; UpdateData consumes it front first.
	/// </summary>
	private List<int> MemberIndex_now_Last;

	/// <summary>
	/// Member_qu indexes not yet attached. Whatever remains after the finishing pass is drawn at
	/// the far right.
	/// </summary>
	private List<int> MemberIndex_qu_Last;

	/// <summary>
	/// Guards the finishing pass and the layout, so they run once per rebuild.
	/// </summary>
	private bool isFenZuFinish;

	/// <summary>
	/// Smallest generation number found so far, used as the top row by the layout; SelectA_BT
	/// resets it to 99999999.
	/// </summary>
	private int DaiNum_OldMax;

	/// <summary>
	/// Right-most x placed so far. New groups and leftover entries start one 91-unit column past
	/// it, and it sets the content width.
	/// </summary>
	private float PosiXInit;

	/// <summary>
	/// Lowest y placed so far, which sets the content height.
	/// </summary>
	private float PosiYInit;

	/// <summary>
	/// MenKe_Now count at the last grid check.
	/// </summary>
	private int MenkeNum_last;

	/// <summary>
	/// Prefab stretched into the vertical and horizontal connector bars.
	/// </summary>
	private GameObject lineA;

	/// <summary>
	/// Current zoom, kept between 0.27 and 1.03 by the step rules in OnGUI.
	/// </summary>
	private float ShowScale;

	/// <summary>
	/// Last chosen dropdown index, passed to FormulaData.GetMenkeOrder.
	/// </summary>
	private int SaiXuanID;

	/// <summary>
	/// Index order for the grid as returned by FormulaData.GetMenkeOrder; MenkeShow creates one
	/// button per element.
	/// </summary>
	private List<int> NewOrder;
}
