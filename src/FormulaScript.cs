/*
 * Three popup panels share the static Mainload state to resolve queued events, with
 * Mainload.Event_now as the shared queue. Event_3_PanelC lists members that have a KeJu result and
 * can switch to a view of the selected members that have none. On confirm with KejuID 3 it tries
 * to pair a result member with someone from Member_King or a random family, and hands a match to
 * Event_3_PanelD through TiQinData. Event_3_PanelD shows both members and applies
 * FormulaData.MemberMarry_act. Event_5_Panel shows the JieDai_now entry for the current event and
 * either pays it or declines. Their closing paths clear isShowPanel, hide "Back" and remove
 * Event_now[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Event_3_PanelC : MonoBehaviour
{
	private void Awake()
	{
		// The prefab is loaded in Awake because the first OnEnable runs before Start and already
		// instantiates it in ResultShow.
		this.PerMemberA = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		this.initShow();
		base.transform.Find("ChangeBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.ChangeBT();
		});
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.SureBT();
		});
	}

	private void OnEnable()
	{
		// The panel pops in from zero scale to full size over 0.3 s with an OutBack ease on every
		// activation; the content is rebuilt between the reset and the tween.
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableShow();
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void initShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[366][Mainload.SetData[4]];
		base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1289][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		// ChangeSelectMemberBT disables this button, so it is re-enabled here and stays usable
		// again each time the panel is shown.
		base.transform.Find("ChangeBT").GetComponent<Button>().interactable = true;
		this.ResultShow();
	}

	/// <summary>
	/// Result mode: one button per AllKeJuReSult entry, SureBT enabled and TipB hidden. ChangeBT
	/// reads TipB's active state to tell which mode is shown, so every mode switch must keep TipB
	/// in step.
	/// </summary>
	private void ResultShow()
	{
		base.transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1290][Mainload.SetData[4]];
		base.transform.Find("SureBT").GetComponent<Button>().interactable = true;
		base.transform.Find("TipB").gameObject.SetActive(false);
		// TipA is used only as an empty-list message here.
		if (this.AllKeJuReSult.Count > 0)
		{
			base.transform.Find("TipA").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("TipA").gameObject.SetActive(true);
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[367][Mainload.SetData[4]];
		}
		// Object.Destroy is deferred to the end of the frame, so childCount does not shrink inside
		// this loop and the index reaches every old child.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// The Content height fits a six-column grid with 115 per row plus 60 padding, e.g. 7
		// entries give CeilToInt(7/6) = 2 rows and a height of 60 + 230 = 290.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)this.AllKeJuReSult.Count / 6f)));
		for (int j = 0; j < this.AllKeJuReSult.Count; j++)
		{
			GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
			memberButton.name = this.AllKeJuReSult[j][0];
			memberButton.transform.GetComponent<PerMemberBT>().ShowId = 15;
			memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
			memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
			// Six buttons per row, 94 apart, rows 115 apart. For j = 7 the column is 7 % 6 = 1, so
			// x = 149, and the row is 1, so y = -175.
			memberButton.transform.localPosition = new Vector3((float)(55 + 94 * (j % 6)), (float)(-60 - 115 * Mathf.FloorToInt((float)((int)((double)j / 6.0)))), 0f);
		}
	}

	/// <summary>
	/// Change mode: lists the selected members that have no entry in AllKeJuReSult, disables SureBT
	/// and shows TipB, which ChangeBT uses as the mode flag.
	/// </summary>
	private void ChangeShow()
	{
		base.transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
		base.transform.Find("SureBT").GetComponent<Button>().interactable = false;
		base.transform.Find("TipB").gameObject.SetActive(true);
		// TipA is hidden only when there are more selected members than result entries; otherwise
		// the message from table entry 1291 is shown.
		if (this.MemberIndex_selected.Count - this.AllKeJuReSult.Count > 0)
		{
			base.transform.Find("TipA").gameObject.SetActive(false);
		}
		else
		{
			base.transform.Find("TipA").gameObject.SetActive(true);
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1291][Mainload.SetData[4]];
		}
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// shownCount counts only the members actually shown, so skipped members leave no gaps in the grid
		// and the height uses shownCount, not the selected count.
		int shownCount = 0;
		// A member is matched by comparing its index as a string with the first field of each
		// result entry, which is the same string form ChangeSelectMemberBT stores.
		for (int j = 0; j < this.MemberIndex_selected.Count; j++)
		{
			bool hasResult = false;
			for (int k = 0; k < this.AllKeJuReSult.Count; k++)
			{
				if (this.MemberIndex_selected[j].ToString() == this.AllKeJuReSult[k][0])
				{
					hasResult = true;
					break;
				}
			}
			if (!hasResult)
			{
				GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
				memberButton.name = this.MemberIndex_selected[j].ToString();
				memberButton.transform.GetComponent<PerMemberBT>().ShowId = 145;
				memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
				memberButton.transform.localPosition = new Vector3((float)(55 + 94 * (shownCount % 6)), (float)(-60 - 115 * Mathf.FloorToInt((float)((int)((double)shownCount / 6.0)))), 0f);
				shownCount++;
			}
		}
		// The height is set after the loop because only shownCount is known then. Three shown
		// members give 60 + 115 × 1 = 175.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)shownCount / 6f)));
	}

	/// <summary>
	/// Asks FormulaData.KeJu_Result for the given member. A returned first entry of "null" adds
	/// nothing; any other value is stored as [member index, first value, second value]. The view
	/// then returns to result mode with ChangeBT locked, so only one change is possible per
	/// activation.
	/// </summary>
	public void ChangeSelectMemberBT(int MemberIndex)
	{
		List<string> keJuResult = FormulaData.KeJu_Result(this.KejuID, MemberIndex, -1, false, true);
		if (keJuResult[0] != "null")
		{
			this.AllKeJuReSult.Add(new List<string>
			{
				MemberIndex.ToString(),
				keJuResult[0],
				keJuResult[1]
			});
		}
		this.ResultShow();
		base.transform.Find("ChangeBT").GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// With KejuID 3 the results are sorted into tiers and a pairing is searched for. Any other
	/// KejuID closes the event at once.
	/// </summary>
	private void SureBT()
	{
		if (KejuID == 3)
		{
			List<int> tier9 = new List<int>();
			List<int> tier8 = new List<int>();
			List<int> tier7 = new List<int>();
			List<int> tier6 = new List<int>();
			for (int i = 0; i < this.AllKeJuReSult.Count; i++)
			{
				// Only the second-field values 9/18, 8/17, 7/16 and 6/15 are bucketed; entries
				// with any other value take no part in matching. The first field is parsed back to
				// a Member_now index.
				if (this.AllKeJuReSult[i][1] == "9" || this.AllKeJuReSult[i][1] == "18")
				{
					tier9.Add(int.Parse(this.AllKeJuReSult[i][0]));
				}
				else if (this.AllKeJuReSult[i][1] == "8" || this.AllKeJuReSult[i][1] == "17")
				{
					tier8.Add(int.Parse(this.AllKeJuReSult[i][0]));
				}
				else if (this.AllKeJuReSult[i][1] == "7" || this.AllKeJuReSult[i][1] == "16")
				{
					tier7.Add(int.Parse(this.AllKeJuReSult[i][0]));
				}
				else if (this.AllKeJuReSult[i][1] == "6" || this.AllKeJuReSult[i][1] == "15")
				{
					tier6.Add(int.Parse(this.AllKeJuReSult[i][0]));
				}
			}
			List<int> matchData = new List<int>();
			// The Member_King search runs only when ShiJia_king[2] parses to a non-negative number
			// and FamilyData[9] is "0".
			if ((float.Parse(Mainload.ShiJia_king[2]) >= 0f && Mainload.FamilyData[9] == "0"))
			{
				for (int k = 0; k < Mainload.Member_King.Count; k++)
				{
					// Member_King rows are filtered on several '|' and '@' subfields and on field
					// 3 lying in [OldFenjie[1], OldFenjie[2]). The loop breaks at the first row
					// that passes, so at most one row is ever tried.
					if (Mainload.Member_King[k][2].Split(new char[]
					{
						'|'
					})[4] == "0" && Mainload.Member_King[k][20] == "0" && Mainload.Member_King[k][15] == "0" && Mainload.Member_King[k][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1] != "5" && Mainload.Member_King[k][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1] != "4" && int.Parse(Mainload.Member_King[k][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_King[k][3]) < Mainload.OldFenjie[2] && Mainload.Member_King[k][10].Split(new char[]
					{
						'|'
					})[0] != "4")
					{
						// Only the first member of each tier is tested, against field 4 subfield 4
						// being "1" and field 6 lying in the same OldFenjie range. Tiers are tried
						// from 9 down to 7, and a lower tier only when no match exists yet.
						if (tier9.Count > 0)
						{
							if (Mainload.Member_now[tier9[0]][4].Split(new char[]
							{
								'|'
							})[4] == "1" && int.Parse(Mainload.Member_now[tier9[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier9[0]][6]) < Mainload.OldFenjie[2])
							{
								matchData = new List<int>
								{
									tier9[0],
									-2,
									k
								};
							}
							// The tier is emptied after its first member is tested, even on
							// failure, so the family search below never retests a tier already
							// used against a Member_King row.
							tier9 = new List<int>();
						}
						if (tier8.Count > 0 && matchData.Count <= 0)
						{
							if (Mainload.Member_now[tier8[0]][4].Split(new char[]
							{
								'|'
							})[4] == "1" && int.Parse(Mainload.Member_now[tier8[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier8[0]][6]) < Mainload.OldFenjie[2])
							{
								matchData = new List<int>
								{
									tier8[0],
									-2,
									k
								};
							}
							tier8 = new List<int>();
						}
						// Stop when no tier-7 candidate is left or a match exists; both exits
						// leave the Member_King loop after this one row.
						if (tier7.Count <= 0 || matchData.Count > 0)
						{
							break;
						}
						if (Mainload.Member_now[tier7[0]][4].Split(new char[]
						{
							'|'
						})[4] == "1" && int.Parse(Mainload.Member_now[tier7[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier7[0]][6]) < Mainload.OldFenjie[2])
						{
							matchData = new List<int>
							{
								tier7[0],
								-2,
								k
							};
						}
						tier7 = new List<int>();
						break;
					}
				}
			}
			// Fallback: one random family index into ShiJia_Now, used only if field 3 of that
			// family is non-negative. Its Member_other list is searched with the same tier logic
			// as above. Other families are not tried.
			if (matchData.Count <= 0)
			{
				// The same familyIndex indexes both ShiJia_Now and Member_other, so the family record and
				// its member list stay paired.
				int familyIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
				if (float.Parse(Mainload.ShiJia_Now[familyIndex][3]) >= 0f)
				{
					for (int l = 0; l < Mainload.Member_other[familyIndex].Count; l++)
					{
						if (Mainload.Member_other[familyIndex][l][2].Split(new char[]
						{
							'|'
						})[4] == "0" && Mainload.Member_other[familyIndex][l][16] == "0" && Mainload.Member_other[familyIndex][l][21] == "0" && int.Parse(Mainload.Member_other[familyIndex][l][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[familyIndex][l][3]) < Mainload.OldFenjie[2])
						{
							if (tier9.Count > 0)
							{
								if (Mainload.Member_now[tier9[0]][4].Split(new char[]
								{
									'|'
								})[4] == "1" && int.Parse(Mainload.Member_now[tier9[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier9[0]][6]) < Mainload.OldFenjie[2])
								{
									// Here the second slot holds the family index, whereas the
									// Member_King path stores -2. Event_3_PanelD uses that to
									// choose Member_King or Member_other.
									matchData = new List<int>
									{
										tier9[0],
										familyIndex,
										l
									};
								}
								tier9 = new List<int>();
							}
							if (tier8.Count > 0 && matchData.Count <= 0)
							{
								if (Mainload.Member_now[tier8[0]][4].Split(new char[]
								{
									'|'
								})[4] == "1" && int.Parse(Mainload.Member_now[tier8[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier8[0]][6]) < Mainload.OldFenjie[2])
								{
									matchData = new List<int>
									{
										tier8[0],
										familyIndex,
										l
									};
								}
								tier8 = new List<int>();
							}
							if (tier7.Count <= 0 || matchData.Count > 0)
							{
								break;
							}
							if (Mainload.Member_now[tier7[0]][4].Split(new char[]
							{
								'|'
							})[4] == "1" && int.Parse(Mainload.Member_now[tier7[0]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier7[0]][6]) < Mainload.OldFenjie[2])
							{
								matchData = new List<int>
								{
									tier7[0],
									familyIndex,
									l
								};
							}
							tier7 = new List<int>();
							break;
						}
					}
				}
			}
			// Tier 6 is a last resort. Its candidate is picked at random instead of taken first,
			// and it is paired only with the first qualifying member of one random family, never
			// with Member_King.
			if (tier6.Count > 0 && matchData.Count <= 0)
			{
				int pickIndex = TrueRandom.GetRanom(tier6.Count);
				if (Mainload.Member_now[tier6[pickIndex]][4].Split(new char[]
				{
					'|'
				})[4] == "1" && int.Parse(Mainload.Member_now[tier6[pickIndex]][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[tier6[pickIndex]][6]) < Mainload.OldFenjie[2])
				{
					int familyIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					if (float.Parse(Mainload.ShiJia_Now[familyIndex][3]) >= 0f)
					{
						for (int m = 0; m < Mainload.Member_other[familyIndex].Count; m++)
						{
							if (Mainload.Member_other[familyIndex][m][2].Split(new char[]
							{
								'|'
							})[4] == "0" && Mainload.Member_other[familyIndex][m][16] == "0" && Mainload.Member_other[familyIndex][m][21] == "0" && int.Parse(Mainload.Member_other[familyIndex][m][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[familyIndex][m][3]) < Mainload.OldFenjie[2])
							{
								matchData = new List<int>
								{
									tier6[pickIndex],
									familyIndex,
									m
								};
								break;
							}
						}
					}
				}
			}
			// TiQinData is set before PanelD is activated because PanelD's OnEnable, which runs
			// inside SetActive(true), reads it at once. The event stays queued for PanelD to
			// close.
			if (matchData.Count > 0)
			{
				base.transform.parent.Find("PanelD").GetComponent<Event_3_PanelD>().TiQinData = matchData;
				base.transform.parent.Find("PanelD").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				return;
			}
			// No pairing was found, so the event is closed. "Back" sits two levels up because this
			// panel is nested one level below Event_5_Panel.
			Mainload.isShowPanel = false;
			base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
			Mainload.Event_now.RemoveAt(0);
			base.transform.parent.gameObject.SetActive(false);
			base.gameObject.SetActive(false);
			return;
		}
		else
		{
			Mainload.isShowPanel = false;
			base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
			Mainload.Event_now.RemoveAt(0);
			base.transform.parent.gameObject.SetActive(false);
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Toggles modes. From change mode (TipB active) it goes back to result mode. Otherwise change
	/// mode opens only when subfield 0 of Guan_JingCheng[0][4] is "-1"; if not, a tip of type "1"
	/// is queued instead.
	/// </summary>
	private void ChangeBT()
	{
		if (base.transform.Find("TipB").gameObject.activeSelf)
		{
			this.ResultShow();
			return;
		}
		if (Mainload.Guan_JingCheng[0][4].Split(new char[]
		{
			'|'
		})[0] == "-1")
		{
			this.ChangeShow();
			return;
		}
		Mainload.Tip_Show.Add(new List<string>
		{
			"1",
			AllText.Text_TipShow[252][Mainload.SetData[4]]
		});
	}

	/// <summary>
	/// Member indexes into Mainload.Member_now, set from outside before the panel is shown.
	/// </summary>
	public List<int> MemberIndex_selected;

	/// <summary>
	/// Each entry is [Member_now index as string, result value, second result value]; SureBT sorts
	/// by the second field and parses the first.
	/// </summary>
	public List<List<string>> AllKeJuReSult;

	/// <summary>
	/// Only the value 3 starts the pairing search in SureBT.
	/// </summary>
	public int KejuID;

	private GameObject PerMemberA;
}

/// <summary>
/// Confirmation panel for one pairing from Event_3_PanelC. TiQinData is [Member_now index, family
/// index or -2, member index within Member_other[family] or Member_King], and it must be set before
/// activation.
/// </summary>
public class Event_3_PanelD : MonoBehaviour
{
	private void Awake()
	{
		this.PerMemberA = (GameObject)Resources.Load("PerMemberBT");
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
		this.initShow();
	}

	private void OnEnable()
	{
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		this.OnEnableShow();
		base.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
	}

	private void initShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1196][Mainload.SetData[4]];
		base.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[405][Mainload.SetData[4]];
	}

	/// <summary>
	/// Old buttons are destroyed (deferred until the end of the frame) and two new ones are placed
	/// at the origins of MemberA and MemberB.
	/// </summary>
	private void OnEnableShow()
	{
		for (int i = 0; i < base.transform.Find("MemberA").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("MemberA").GetChild(i).gameObject);
		}
		for (int j = 0; j < base.transform.Find("MemberB").childCount; j++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("MemberB").GetChild(j).gameObject);
		}
		GameObject memberButtonA = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
		memberButtonA.name = this.TiQinData[0].ToString();
		memberButtonA.transform.GetComponent<PerMemberBT>().ShowId = 15;
		memberButtonA.transform.SetParent(base.transform.Find("MemberA"));
		memberButtonA.transform.localScale = new Vector3(1f, 1f, 1f);
		memberButtonA.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject memberButtonB = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
		memberButtonB.name = this.TiQinData[2].ToString();
		// The family slot is passed through, and the -2 case gets its own ShowId, so the button
		// can tell a Member_King member from a Member_other one.
		memberButtonB.transform.GetComponent<PerMemberBT>().ShijiaIndex = this.TiQinData[1];
		if (this.TiQinData[1] == -2)
		{
			memberButtonB.transform.GetComponent<PerMemberBT>().ShowId = 58;
		}
		else
		{
			memberButtonB.transform.GetComponent<PerMemberBT>().ShowId = 14;
		}
		memberButtonB.transform.SetParent(base.transform.Find("MemberB"));
		memberButtonB.transform.localScale = new Vector3(1f, 1f, 1f);
		memberButtonB.transform.localPosition = new Vector3(0f, 0f, 0f);
		// The tip text fills "@" with the family name, "$" with the first '|' subfield of the
		// Member_now member's field 4, and "^" with the partner's name, taken from Member_King or
		// Member_other according to the -2 marker.
		if (this.TiQinData[1] == -2)
		{
			base.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1197][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(this.TiQinData[1], false)).Replace("$", Mainload.Member_now[this.TiQinData[0]][4].Split(new char[]
			{
				'|'
			})[0]).Replace("^", Mainload.Member_King[this.TiQinData[2]][2].Split(new char[]
			{
				'|'
			})[0]);
		}
		else
		{
			base.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1197][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(this.TiQinData[1], false)).Replace("$", Mainload.Member_now[this.TiQinData[0]][4].Split(new char[]
			{
				'|'
			})[0]).Replace("^", Mainload.Member_other[this.TiQinData[1]][this.TiQinData[2]][2].Split(new char[]
			{
				'|'
			})[0]);
		}
		// The button label follows the same field-26 test ("1" or "3") that SureBT uses, so the
		// label matches the branch that runs.
		if (Mainload.Member_now[this.TiQinData[0]][26] == "1" || Mainload.Member_now[this.TiQinData[0]][26] == "3")
		{
			base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1198][Mainload.SetData[4]];
			return;
		}
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[406][Mainload.SetData[4]];
	}

	/// <summary>
	/// Declining only closes the event and leaves the members unchanged.
	/// </summary>
	private void CancelBT()
	{
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	private void SureBT()
	{
		// For field 26 "1" or "3", the first Member_qu entry is sought whose field 2 subfield 9
		// equals this member's field 0 and whose field 29 is "0". FormuAct.Member_BeiXiu is called
		// on that entry alone.
		if (Mainload.Member_now[this.TiQinData[0]][26] == "1" || Mainload.Member_now[this.TiQinData[0]][26] == "3")
		{
			int i;
			for (i = 0; i < Mainload.Member_qu.Count; i++)
			{
				if (Mainload.Member_qu[i][2].Split(new char[]
				{
					'|'
				})[9] == Mainload.Member_now[this.TiQinData[0]][0] && Mainload.Member_qu[i][29] == "0")
				{
					FormuAct.Member_BeiXiu(-1, i, true, true);
					break;
				}
			}
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[225][Mainload.SetData[4]].Replace("@", Mainload.Member_now[this.TiQinData[0]][4].Split(new char[]
				{
					'|'
				})[0])
			});
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[167][Mainload.SetData[4]]
			});
		}
		FormulaData.MemberMarry_act(-1, this.TiQinData[0], this.TiQinData[1], this.TiQinData[2], 0, "null", 0, false);
		// This reads field 31 of the last Member_qu entry only after MemberMarry_act has run, so
		// moving the two calls changes which data the value comes from.
		FormulaData.RelaxChangeShiJia(this.TiQinData[2], FormulaData.ShijiaRelaxAdd_ForRelaxFuqi((float)float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split(new char[]
		{
			'|'
		})[0])), this.TiQinData[1], 0);
		// Both button paths end by closing the event and removing it from the head of Event_now.
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	public List<int> TiQinData;

	private GameObject PerMemberA;
}

public class Event_5_Panel : MonoBehaviour
{
	private void Start()
	{
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.SelectA();
		});
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.SelectB();
		});
		this.initSize();
		this.initShow();
	}

	private void OnEnable()
	{
		// Each activation starts the panel at x = 500, y = -460, then slides it to x = 0 over 0.3
		// s.
		base.transform.localPosition = new Vector3(500f, -460f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOLocalMoveX(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	private void initShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[371][Mainload.SetData[4]];
		base.transform.Find("Coins_JieDai").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[372][Mainload.SetData[4]];
		base.transform.Find("Coins_Lixi").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[373][Mainload.SetData[4]];
		base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[374][Mainload.SetData[4]];
		base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[375][Mainload.SetData[4]];
	}

	/// <summary>
	/// SetData[4], the same value that picks the text column in AllText, selects one of two x
	/// layouts. A zero-length DOLocalMoveX places the labels without a visible move.
	/// </summary>
	private void initSize()
	{
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("ShijiaName").DOLocalMoveX(-312f, 0f, false);
			base.transform.Find("Coins_JieDai").DOLocalMoveX(-220f, 0f, false);
			base.transform.Find("Coins_Lixi").DOLocalMoveX(-255f, 0f, false);
			return;
		}
		base.transform.Find("ShijiaName").DOLocalMoveX(-332f, 0f, false);
		base.transform.Find("Coins_JieDai").DOLocalMoveX(-205f, 0f, false);
		base.transform.Find("Coins_Lixi").DOLocalMoveX(-235f, 0f, false);
	}

	private void OnEnableData()
	{
		// Finds the JieDai_now entry whose field 0 equals field 1 of the event at the head of
		// Event_now. The display and both buttons rely on JieDaiIndex and ShijiaIndex set here.
		for (int i = 0; i < Mainload.JieDai_now.Count; i++)
		{
			if (Mainload.Event_now[0][1] == Mainload.JieDai_now[i][0])
			{
				this.ShijiaIndex = int.Parse(Mainload.JieDai_now[i][1]);
				this.ShijiaName = FormulaData.GetShijiaName(this.ShijiaIndex, false);
				this.JieDaiIndex = i;
				break;
			}
		}
	}

	private void OnEnableShow()
	{
		base.transform.Find("ShijiaName").GetComponent<Text>().text = AllText.Text_UIA[213][Mainload.SetData[4]].Replace("@", this.ShijiaName);
		// Field 2 and field 3 of the entry are the two amounts shown. Both buttons work with their
		// sum.
		base.transform.Find("Coins_JieDai").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.JieDai_now[this.JieDaiIndex][2]));
		base.transform.Find("Coins_Lixi").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(Mainload.JieDai_now[this.JieDaiIndex][3]));
	}

	private void SelectA()
	{
		// Payment needs the sum of fields 2 and 3. With 1000 and 150 the need is 1150: holding
		// 1200 passes and ChangeCoins gets -1150, while holding 1100 only queues a tip.
		if (FormulaData.GetCoinsNum() >= int.Parse(Mainload.JieDai_now[this.JieDaiIndex][2]) + int.Parse(Mainload.JieDai_now[this.JieDaiIndex][3]))
		{
			FormulaData.ChangeCoins(-(int.Parse(Mainload.JieDai_now[this.JieDaiIndex][2]) + int.Parse(Mainload.JieDai_now[this.JieDaiIndex][3])));
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[58][Mainload.SetData[4]]
			});
			// The entry is removed only after a successful payment. On failure it stays in
			// JieDai_now, but the event is still closed below.
			Mainload.JieDai_now.RemoveAt(this.JieDaiIndex);
		}
		else
		{
			Mainload.Tip_Show.Add(new List<string>
			{
				"1",
				AllText.Text_TipShow[8][Mainload.SetData[4]]
			});
		}
		Mainload.isShowPanel = false;
		base.transform.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.gameObject.SetActive(false);
	}

	private void SelectB()
	{
		// Declining keeps the entry but sets its field 5 to "1", then passes the full sum and the
		// family index to FormulaData.NoHuanDaiForRelax.
		Mainload.JieDai_now[this.JieDaiIndex][5] = "1";
		FormulaData.NoHuanDaiForRelax(int.Parse(Mainload.JieDai_now[this.JieDaiIndex][2]) + int.Parse(Mainload.JieDai_now[this.JieDaiIndex][3]), this.ShijiaIndex);
		Mainload.isShowPanel = false;
		base.transform.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Read from field 1 of the matched JieDai_now entry and used for the family name and
	/// NoHuanDaiForRelax.
	/// </summary>
	private int ShijiaIndex;

	private string ShijiaName;

	/// <summary>
	/// Position of the matched entry in JieDai_now. It is valid only until SelectA removes that
	/// entry.
	/// </summary>
	private int JieDaiIndex;
}
