/*
 * Lets the player confirm a new ruler and rebuilds the Mainload royal lists around that choice.
 * Each time the panel is enabled it slides in and fills a five-column grid of cards from
 * Mainload.Member_King and Mainload.Member_King_qu; in the Shijia_NewKing == -2 case it also
 * records which of those rows will be dropped. The confirm button runs SureBT, which branches on
 * Shijia_NewKing. For -2 it re-ranks a member already in Member_King. For -1 and for values of 0
 * or more it empties both royal lists and refills them from Member_now/Member_qu or
 * Member_other/Member_Other_qu, copying the chosen member, that member's descendants and their
 * spouses and deleting each source row. Every copy or re-rank adds or subtracts a level value
 * through FormulaData.FamilyLvSW or FormulaData.ShijiaOtherLvSW, so callers must set
 * Shijia_NewKing and MemberIndex_NewKing before enabling the object.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour for the panel object. It expects these children: SureBT with a Text child, Title,
/// and AllMember/Viewport/Content. It also expects a grandparent with a child named Back, and a
/// Resources prefab named PerOldKingMemberAct that carries a PerOldKingMemberAct component.
/// </summary>
public class Event_20_PanelM : MonoBehaviour
{
	/// <summary>
	/// Selects the SureBT branch. -2 means a member already in Mainload.Member_King. -1 means a row
	/// of Mainload.Member_now. 0 or more is an index into Mainload.ShiJia_Now, Member_other and
	/// Member_Other_qu. Any other negative value enters the else branch of SureBT but matches
	/// neither inner case, so the royal lists are only cleared and the tip is shown.
	/// </summary>
	public int Shijia_NewKing;

	/// <summary>
	/// Row of the chosen member. It indexes Member_King when Shijia_NewKing is -2, Member_now when
	/// it is -1, and Member_other[Shijia_NewKing] otherwise. In the -2 case SureBT may overwrite it
	/// with a fresh lookup by ID.
	/// </summary>
	public int MemberIndex_NewKing;

	/// <summary>
	/// Card prefab, loaded once in Awake and instantiated for every card that OnEnableShow places.
	/// </summary>
	private GameObject PerOldKingMemberActA;

	/// <summary>
	/// IDs of Member_King rows listed in the -2 case; SureBT removes these rows after re-ranking.
	/// OnEnableData resets it to empty, so in the other cases it stays empty.
	/// </summary>
	private List<string> MemberID_RemoveMemberKing;

	/// <summary>
	/// Same role as MemberID_RemoveMemberKing, but for Member_King_qu rows. SureBT subtracts their
	/// level contributions before removing them.
	/// </summary>
	private List<string> MemberID_RemoveMemberKingQu;

	/// <summary>
	/// ID of the chosen Member_King row, captured in OnEnable for the -2 case so SureBT can find
	/// the member again if the row index has shifted. Nothing sets it in the other cases.
	/// </summary>
	private string MemberID_NewKing;

	private void Awake()
	{
		// Resources.Load returns null when no asset has this name, so every later Instantiate of
		// PerOldKingMemberActA depends on the prefab being present.
		this.PerOldKingMemberActA = (GameObject)Resources.Load("PerOldKingMemberAct");
	}

	private void Start()
	{
		// Unity calls Start once, after the first OnEnable, so the click listener is registered a
		// single time however often the panel is re-enabled afterwards.
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SureBT));
		this.InitShow();
	}

	private void OnEnable()
	{
		// Captures the ID from the row the caller pointed at. OnEnableShow uses it to leave this
		// member out of the removal list, and SureBT uses it to re-find the row.
		if (this.Shijia_NewKing == -2)
		{
			this.MemberID_NewKing = Mainload.Member_King[this.MemberIndex_NewKing][0];
		}
		// Starts 500 units above its rest position; the tween at the end brings it to y = 0 in 0.3
		// seconds with an OutBack overshoot. Data and grid are rebuilt in between, so the panel
		// slides in already filled.
		base.transform.localPosition = new Vector3(0f, 500f, 0f);
		this.OnEnableData();
		this.OnEnableShow();
		base.transform.DOLocalMoveY(0f, 0.3f, false).SetEase(Ease.OutBack, 1f);
	}

	private void InitShow()
	{
		// Both labels take the column of AllText.Text_UIA selected by Mainload.SetData[4], the
		// same selector SureBT uses for the tip text.
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[884][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[885][Mainload.SetData[4]];
	}

	/// <summary>
	/// Clears the removal lists so that a re-enable or an UpdateMember call never carries IDs from
	/// an earlier listing into SureBT.
	/// </summary>
	private void OnEnableData()
	{
		this.MemberID_RemoveMemberKing = new List<string>();
		this.MemberID_RemoveMemberKingQu = new List<string>();
	}

	/// <summary>
	/// Rebuilds the card grid from the current royal lists. In the -2 case it fills the removal
	/// lists in the same pass, so the grid shows exactly the rows SureBT will drop.
	/// </summary>
	private void OnEnableShow()
	{
		// Destroy is deferred to the end of the frame, so childCount does not fall inside this
		// loop and each old card is visited once. Until then the old cards sit beside the new
		// ones.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Running count of placed cards, shared by both loops of a branch, so spouse cards
		// continue the grid after the member cards.
		int placedCount = 0;
		// In the -2 case only rows that SureBT will drop get cards, each paired with a removal
		// entry. Otherwise every row of both royal lists is shown and nothing is marked.
		if (this.Shijia_NewKing == -2)
		{
			for (int j = 0; j < Mainload.Member_King.Count; j++)
			{
				// Picks rows other than the new ruler whose rank code is 5, 3 or 4, the codes
				// SureBT gives the ruler and the ruler's children. The rank code is the second '@'
				// field of the first '|' part of column 9. Example: "6@3@0@-1@-1|0" yields "3", so
				// that row is listed. A first part with no '@' throws IndexOutOfRangeException.
				if (this.MemberID_NewKing != Mainload.Member_King[j][0] && (Mainload.Member_King[j][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "5" || Mainload.Member_King[j][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "3" || Mainload.Member_King[j][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "4"))
				{
					// Each listed row gets both a removal entry and a card, so the two stay in
					// step.
					this.MemberID_RemoveMemberKing.Add(Mainload.Member_King[j][0]);
					GameObject oldRoyalCard = UnityEngine.Object.Instantiate<GameObject>(this.PerOldKingMemberActA);
					// Member_Class is 0 for Member_King rows and 1 for Member_King_qu rows, and
					// MemberIndex is the row index within that list. ShowID is 0 for every card
					// this panel creates.
					oldRoyalCard.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
					oldRoyalCard.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 0;
					oldRoyalCard.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = j;
					// SetParent keeps the world transform by default, so scale and local position
					// are reset afterwards to place the card in Content's own space.
					oldRoyalCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					oldRoyalCard.transform.localScale = new Vector3(1f, 1f, 1f);
					// Five cards per row, 110 apart horizontally and 190 apart vertically.
					// Example: placedCount = 7 gives column 2 and row 1, so the position is (290, -260).
					oldRoyalCard.transform.localPosition = new Vector3((float)(70 + 110 * (placedCount % 5)), (float)(-70 - 190 * Mathf.FloorToInt((float)placedCount / 5f)), 0f);
					placedCount++;
				}
			}
			for (int k = 0; k < Mainload.Member_King_qu.Count; k++)
			{
				// Picks spouse rows whose linked ID is not the new ruler and whose column 18 rank
				// code is 5 or 8, the two codes SureBT gives the ruler's spouses. The linked ID is
				// field 9 of column 2.
				if (this.MemberID_NewKing != Mainload.Member_King_qu[k][2].Split(new char[]
				{
					'|'
				})[9] && (Mainload.Member_King_qu[k][18].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "5" || Mainload.Member_King_qu[k][18].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "8"))
				{
					// The removal entry uses the row's own ID from column 0, while the match above
					// used the linked ID from column 2.
					this.MemberID_RemoveMemberKingQu.Add(Mainload.Member_King_qu[k][0]);
					GameObject oldSpouseCard = UnityEngine.Object.Instantiate<GameObject>(this.PerOldKingMemberActA);
					oldSpouseCard.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
					oldSpouseCard.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 1;
					oldSpouseCard.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = k;
					oldSpouseCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					oldSpouseCard.transform.localScale = new Vector3(1f, 1f, 1f);
					oldSpouseCard.transform.localPosition = new Vector3((float)(70 + 110 * (placedCount % 5)), (float)(-70 - 190 * Mathf.FloorToInt((float)placedCount / 5f)), 0f);
					placedCount++;
				}
			}
		}
		else
		{
			// Outside the -2 case every row gets a card. SureBT then replaces both lists
			// wholesale, so no removal list is needed.
			for (int l = 0; l < Mainload.Member_King.Count; l++)
			{
				GameObject royalCard = UnityEngine.Object.Instantiate<GameObject>(this.PerOldKingMemberActA);
				royalCard.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
				royalCard.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 0;
				royalCard.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = l;
				royalCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				royalCard.transform.localScale = new Vector3(1f, 1f, 1f);
				royalCard.transform.localPosition = new Vector3((float)(70 + 110 * (placedCount % 5)), (float)(-70 - 190 * Mathf.FloorToInt((float)placedCount / 5f)), 0f);
				placedCount++;
			}
			for (int m = 0; m < Mainload.Member_King_qu.Count; m++)
			{
				GameObject spouseCard = UnityEngine.Object.Instantiate<GameObject>(this.PerOldKingMemberActA);
				spouseCard.transform.GetComponent<PerOldKingMemberAct>().ShowID = 0;
				spouseCard.transform.GetComponent<PerOldKingMemberAct>().Member_Class = 1;
				spouseCard.transform.GetComponent<PerOldKingMemberAct>().MemberIndex = m;
				spouseCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				spouseCard.transform.localScale = new Vector3(1f, 1f, 1f);
				spouseCard.transform.localPosition = new Vector3((float)(70 + 110 * (placedCount % 5)), (float)(-70 - 190 * Mathf.FloorToInt((float)placedCount / 5f)), 0f);
				placedCount++;
			}
		}
		// Height fits the rows used: 80 plus 190 for each started row of five. Example: 7 cards
		// give ceil(1.4) = 2 rows and a height of 460; no cards give 80.
		base.transform.Find("AllMember").Find("Viewport").Find("Content")
			.GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(80 + 190 * Mathf.CeilToInt((float)placedCount / 5f)));
	}

	/// <summary>
	/// Public refresh for callers that change the royal lists while the panel is open. It rebuilds
	/// the lists and the grid without moving the panel or replaying the slide-in, and keeps the
	/// MemberID_NewKing captured by the last OnEnable.
	/// </summary>
	public void UpdateMember()
	{
		this.OnEnableData();
		this.OnEnableShow();
	}

	/// <summary>
	/// Confirm handler. Every branch ends with the same close-down, which hides the panel and
	/// removes the front entry of Mainload.Event_now.
	/// </summary>
	private void SureBT()
	{
		// Promotion inside Member_King: the chosen row and its relatives are re-ranked in place,
		// then the rows collected by OnEnableShow are dropped.
		if (this.Shijia_NewKing == -2)
		{
			// Looks the row up again by ID when the stored index is out of range or now names
			// another member, so the steps below act on the member captured in OnEnable even if
			// Member_King shifted meanwhile.
			if (this.MemberIndex_NewKing < Mainload.Member_King.Count)
			{
				if (Mainload.Member_King[this.MemberIndex_NewKing][0] != this.MemberID_NewKing)
				{
					this.MemberIndex_NewKing = FormulaData.Get_Memberindex(-2, 0, this.MemberID_NewKing);
				}
			}
			else
			{
				this.MemberIndex_NewKing = FormulaData.Get_Memberindex(-2, 0, this.MemberID_NewKing);
			}
			// Every update that addresses MemberIndex_NewKing or a loop index comes before the
			// removals at the end of this branch, because RemoveAt shifts later rows and would
			// make those indices stale.
			FormulaData.FanWang_Rem(this.MemberIndex_NewKing);
			// Rank code 5 for the ruler. MemberNowToMemberKing and MemberOthertToMemberKing write
			// the same literal when they copy a ruler in.
			Mainload.Member_King[this.MemberIndex_NewKing][9] = "6@5@0@-1@-1|0";
			Mainload.Member_King[this.MemberIndex_NewKing][28] = "6";
			FormuAct.XunXingEnd();
			// Column 29 of the ruler row is passed to FormuAct.JueWeiGet_ForTeacher. Rows built by
			// this panel's copy helpers hold "-2|null" there.
			FormuAct.JueWeiGet_ForTeacher(Mainload.Member_King[this.MemberIndex_NewKing][29]);
			// Column 14 is recomputed by FormulaData.YiBaiNumChange from its current value and the
			// first '|' part of AllShiJiaEvent_Auto[2][1], the same value MemberNowToMemberKing
			// stores in a new ruler's column 14.
			Mainload.Member_King[this.MemberIndex_NewKing][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[this.MemberIndex_NewKing][14], Mainload.AllShiJiaEvent_Auto[2][1].Split(new char[]
			{
				'|'
			})[0], true);
			FormulaData.AddMemberStory(4, -2, this.MemberIndex_NewKing, "94", "null", "null");
			FormulaData.MemberDataChangeForState(0, 1, -2, 0, this.MemberIndex_NewKing);
			// Collects the IDs of the ruler's children found in this pass, so the third loop can
			// find their spouses through the same linked ID.
			List<string> rulerChildIds = new List<string>();
			for (int i = 0; i < Mainload.Member_King.Count; i++)
			{
				// Field 9 of column 2 holds the parent ID, the slot where MemberNowToMemberKingA
				// and B write FuMuID. A row matches when that slot equals the ruler's column 0.
				if (Mainload.Member_King[i][2].Split(new char[]
				{
					'|'
				})[9] == Mainload.Member_King[this.MemberIndex_NewKing][0])
				{
					rulerChildIds.Add(Mainload.Member_King[i][0]);
					// Field 4 of column 2 picks the child's rank: "0" gives code 3 and anything
					// else gives code 4, the same pairing MemberNowToMemberKingA uses for "0" and
					// "1".
					if (Mainload.Member_King[i][2].Split(new char[]
					{
						'|'
					})[4] == "0")
					{
						Mainload.Member_King[i][9] = "6@3@0@-1@-1|0";
					}
					else
					{
						Mainload.Member_King[i][9] = "6@4@0@-1@-1|0";
					}
					FormulaData.MemberDataChangeForState(0, 1, -2, 0, i);
				}
			}
			for (int j = 0; j < Mainload.Member_King_qu.Count; j++)
			{
				// Spouse rows are linked to their partner through field 9 of column 2, so this
				// finds the ruler's own spouses.
				if (Mainload.Member_King_qu[j][2].Split(new char[]
				{
					'|'
				})[9] == Mainload.Member_King[this.MemberIndex_NewKing][0])
				{
					// The third '@' field of the current rank picks the new code: "0" gives 5 and
					// anything else gives 8. The new rank's third field is then taken from field 4
					// of column 2, not from the old rank.
					if (Mainload.Member_King_qu[j][18].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] == "0")
					{
						Mainload.Member_King_qu[j][18] = "1@5@" + Mainload.Member_King_qu[j][2].Split(new char[]
						{
							'|'
						})[4] + "@-1@-1|0";
						// When field 1 of column 2 is "-1", an Event_now entry headed "20" is
						// queued. Its payload carries the spouse ID and ends with "1@" followed by
						// the full new rank string.
						if (Mainload.Member_King_qu[j][2].Split(new char[]
						{
							'|'
						})[1] == "-1")
						{
							Mainload.Event_now.Add(new List<string>
							{
								"20",
								"83|0|-2@1@" + Mainload.Member_King_qu[j][0] + "|1@1@5@" + Mainload.Member_King_qu[j][2].Split(new char[]
								{
									'|'
								})[4] + "@-1@-1|0"
							});
						}
					}
					else
					{
						Mainload.Member_King_qu[j][18] = "1@8@" + Mainload.Member_King_qu[j][2].Split(new char[]
						{
							'|'
						})[4] + "@-1@-1|0";
						if (Mainload.Member_King_qu[j][2].Split(new char[]
						{
							'|'
						})[1] == "-1")
						{
							Mainload.Event_now.Add(new List<string>
							{
								"20",
								"83|0|-2@1@" + Mainload.Member_King_qu[j][0] + "|1@1@8@" + Mainload.Member_King_qu[j][2].Split(new char[]
								{
									'|'
								})[4] + "@-1@-1|0"
							});
						}
					}
					// Credits the level value of the new rank, read from column 1 of
					// AllShenFenData[1] at the rank's second '@' field. Field 1 of column 2 routes
					// it: "-1" goes to FamilyLvSW, 0 or above goes to ShijiaOtherLvSW with that
					// index, and other negatives credit nothing. Example: rank "1@8@0@-1@-1|0"
					// reads AllShenFenData[1][8][1].
					if (Mainload.Member_King_qu[j][2].Split(new char[]
					{
						'|'
					})[1] == "-1")
					{
						FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[j][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]));
					}
					else if (int.Parse(Mainload.Member_King_qu[j][2].Split(new char[]
					{
						'|'
					})[1]) >= 0)
					{
						FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[j][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]), int.Parse(Mainload.Member_King_qu[j][2].Split(new char[]
						{
							'|'
						})[1]));
					}
					FormulaData.MemberDataChangeForState(0, 1, -2, 1, j);
				}
			}
			// Spouses of the ruler's children: field 4 of column 2 equal to "0" gives code 4 and
			// anything else gives code 3, the reverse of the children's own mapping. The third
			// rank field is kept from the old rank, and the level value is routed as above.
			for (int k = 0; k < Mainload.Member_King_qu.Count; k++)
			{
				if (rulerChildIds.Contains(Mainload.Member_King_qu[k][2].Split(new char[]
				{
					'|'
				})[9]))
				{
					if (Mainload.Member_King_qu[k][2].Split(new char[]
					{
						'|'
					})[4] == "0")
					{
						Mainload.Member_King_qu[k][18] = "1@4@" + Mainload.Member_King_qu[k][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] + "@-1@-1|0";
					}
					else
					{
						Mainload.Member_King_qu[k][18] = "1@3@" + Mainload.Member_King_qu[k][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] + "@-1@-1|0";
					}
					if (Mainload.Member_King_qu[k][2].Split(new char[]
					{
						'|'
					})[1] == "-1")
					{
						FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[k][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]));
					}
					else if (int.Parse(Mainload.Member_King_qu[k][2].Split(new char[]
					{
						'|'
					})[1]) >= 0)
					{
						FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[k][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]), int.Parse(Mainload.Member_King_qu[k][2].Split(new char[]
						{
							'|'
						})[1]));
					}
					FormulaData.MemberDataChangeForState(0, 1, -2, 1, k);
				}
			}
			// Runs after every re-rank, so the earlier loop indices were still valid when used.
			// Stepping l back after RemoveAt keeps the scan on the row that moved into slot l. The
			// ruler's ID never entered this list.
			for (int l = 0; l < Mainload.Member_King.Count; l++)
			{
				if (this.MemberID_RemoveMemberKing.Contains(Mainload.Member_King[l][0]))
				{
					Mainload.Member_King.RemoveAt(l);
					l--;
				}
			}
			// Before each spouse row is dropped, the level value of its current column 18 rank is
			// subtracted with the same -1 / 0-or-above routing that credited it.
			for (int m = 0; m < Mainload.Member_King_qu.Count; m++)
			{
				if (this.MemberID_RemoveMemberKingQu.Contains(Mainload.Member_King_qu[m][0]))
				{
					if (Mainload.Member_King_qu[m][2].Split(new char[]
					{
						'|'
					})[1] == "-1")
					{
						FormulaData.FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[m][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]));
					}
					else if (int.Parse(Mainload.Member_King_qu[m][2].Split(new char[]
					{
						'|'
					})[1]) >= 0)
					{
						FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[m][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]), int.Parse(Mainload.Member_King_qu[m][2].Split(new char[]
						{
							'|'
						})[1]));
					}
					// m steps back so the row shifted into slot m is checked on the next pass.
					Mainload.Member_King_qu.RemoveAt(m);
					m--;
				}
			}
		}
		else
		{
			// Before both royal lists are replaced, every current spouse's level contribution is
			// subtracted with the same routing as the -2 path. Member_King rows get no subtraction
			// here.
			for (int n = 0; n < Mainload.Member_King_qu.Count; n++)
			{
				if (Mainload.Member_King_qu[n][2].Split(new char[]
				{
					'|'
				})[1] == "-1")
				{
					FormulaData.FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[n][18].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1])][1]));
				}
				else if (int.Parse(Mainload.Member_King_qu[n][2].Split(new char[]
				{
					'|'
				})[1]) >= 0)
				{
					FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[n][18].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1])][1]), int.Parse(Mainload.Member_King_qu[n][2].Split(new char[]
					{
						'|'
					})[1]));
				}
			}
			// The copy helpers below start from these empty lists, so the newly chosen ruler
			// becomes row 0 of Member_King and its spouses are appended to Member_King_qu.
			Mainload.Member_King = new List<List<string>>();
			Mainload.Member_King_qu = new List<List<string>>();
			// The ruler comes from the player's own rows in Member_now and Member_qu.
			if (this.Shijia_NewKing == -1)
			{
				// New ShiJia_king entry, in order: FamilyData[1]; FormulaData.KingTongZhiForJun of
				// the first '|' field of KingCityData_now[0]; "100"; TrueRandom.GetRanom(5) + 5;
				// and two "null" entries.
				Mainload.ShiJia_king = new List<string>
				{
					Mainload.FamilyData[1],
					FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0])).ToString(),
					"100",
					(TrueRandom.GetRanom(5) + 5).ToString(),
					"null",
					"null"
				};
				FormuAct.ShijiaRelax_King_Other(-1);
				// Sets column 9 of every ShiJia_Now row to "0", since no row is chosen in this
				// case. Each row is recorded in NewCreateShijia as "<column 5>|<index>"; example:
				// row 2 with column 5 "abc" adds "abc|2".
				for (int familyIndex = 0; familyIndex < Mainload.ShiJia_Now.Count; familyIndex++)
				{
					Mainload.ShiJia_Now[familyIndex][9] = "0";
					Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[familyIndex][5] + "|" + familyIndex.ToString());
				}
				// FamilyData[9] becomes "1" here and "0" in the branch for Shijia_NewKing of 0 or
				// more.
				Mainload.FamilyData[9] = "1";
				// If AllShiJiaEvent_Auto[84][5] is among ZuZhangJueCeID_now, CreateMemberEvent
				// resolves event 84 at once. Otherwise an Event_now entry for it is queued behind
				// the current one.
				if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[84][5]))
				{
					CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(84, -1, 0, -1, -1, 0, -1, "null");
				}
				else
				{
					Mainload.Event_now.Add(new List<string>
					{
						"20",
						"84|0|null|null|0"
					});
				}
				// Must run before the loops below, because it reads the ruler's row and that row
				// is deleted only at the end of this branch.
				this.MemberNowToMemberKing();
				// nowChildIds holds the ruler's children from column 2. nowDescendantIds fills with their children
				// while the scan below runs.
				List<string> nowChildIds = new List<string>();
				List<string> nowDescendantIds = new List<string>();
				// Column 2 of Member_now holds the '|'-separated child IDs, or "null" when there
				// are none.
				if (Mainload.Member_now[this.MemberIndex_NewKing][2] != "null")
				{
					string[] rulerChildren = Mainload.Member_now[this.MemberIndex_NewKing][2].Split(new char[]
					{
						'|'
					});
					for (int num2 = 0; num2 < rulerChildren.Length; num2++)
					{
						nowChildIds.Add(rulerChildren[num2]);
					}
				}
				// The scan starts at the ruler and only moves forward. A child is found only if it
				// sits after the ruler, and a grandchild only if it sits after its parent, since
				// nowDescendantIds grows as parents are reached.
				for (int copyRow = this.MemberIndex_NewKing; copyRow < Mainload.Member_now.Count; copyRow++)
				{
					if (nowChildIds.Contains(Mainload.Member_now[copyRow][0]) || nowDescendantIds.Contains(Mainload.Member_now[copyRow][0]))
					{
						// Each matched row adds its own children to nowDescendantIds, so the scan
						// reaches deeper generations as long as each one sits after its parent.
						if (Mainload.Member_now[copyRow][2] != "null")
						{
							string[] memberChildren = Mainload.Member_now[copyRow][2].Split(new char[]
							{
								'|'
							});
							for (int num4 = 0; num4 < memberChildren.Length; num4++)
							{
								nowDescendantIds.Add(memberChildren[num4]);
							}
						}
						// Direct children are copied by MemberNowToMemberKingA with the ruler's ID
						// as parent. Deeper generations go through MemberNowToMemberKingB with a
						// parent found by the search below.
						if (nowChildIds.Contains(Mainload.Member_now[copyRow][0]))
						{
							this.MemberNowToMemberKingA(copyRow, Mainload.Member_now[this.MemberIndex_NewKing][0]);
						}
						else
						{
							// Finds the row whose column 2 lists this member as a child. Setting
							// parentRow to 1000000 ends the outer loop on the first match. If no row
							// matches, the parent ID stays "null".
							string fuMuID = "null";
							for (int parentRow = 0; parentRow < Mainload.Member_now.Count; parentRow++)
							{
								if (Mainload.Member_now[parentRow][2] != "null")
								{
									string[] parentChildren = Mainload.Member_now[parentRow][2].Split(new char[]
									{
										'|'
									});
									for (int num6 = 0; num6 < parentChildren.Length; num6++)
									{
										string childId = parentChildren[num6];
										if (childId == Mainload.Member_now[copyRow][0])
										{
											fuMuID = Mainload.Member_now[parentRow][0];
											parentRow = 1000000;
											break;
										}
									}
								}
							}
							this.MemberNowToMemberKingB(copyRow, fuMuID);
						}
						// Column 19 is split on '~'. If the second '@' field of the first part is
						// below 100 and a second part exists, BackBook_MemberNow receives the last
						// '|' entry of the second part, the first '|' field of column 3, the first
						// part's third '@' field, copyRow and false. Example: "a@40@b~x|y" gives
						// "y" and "b". This happens before the deletes, while copyRow still names
						// this member.
						string[] bookParts = Mainload.Member_now[copyRow][19].Split(new char[]
						{
							'~'
						});
						if (int.Parse(bookParts[0].Split(new char[]
						{
							'@'
						})[1]) < 100 && bookParts.Length > 1)
						{
							FormulaData.BackBook_MemberNow(bookParts[1].Split(new char[]
							{
								'|'
							})[bookParts[1].Split(new char[]
							{
								'|'
							}).Length - 1], int.Parse(Mainload.Member_now[copyRow][3].Split(new char[]
							{
								'|'
							})[0]), bookParts[0].Split(new char[]
							{
								'@'
							})[2], copyRow, false);
						}
					}
				}
				// Deletion is a separate pass so every parent row stays in Member_now while the
				// parent search above runs. Rows before the ruler are never examined, so the
				// ruler's index stays valid for the spouse loop and the final delete. deleteRow
				// steps back because each delete shifts the next row into its slot.
				for (int deleteRow = this.MemberIndex_NewKing; deleteRow < Mainload.Member_now.Count; deleteRow++)
				{
					if (nowChildIds.Contains(Mainload.Member_now[deleteRow][0]) || nowDescendantIds.Contains(Mainload.Member_now[deleteRow][0]))
					{
						FormulaData.Member_now_Delete(deleteRow, true);
						deleteRow--;
					}
				}
				// The ruler's own spouses are checked first, then children's spouses, then
				// grandchildren's. Each matched row is copied before it is deleted, and spouseRow steps
				// back to stay on the shifted row.
				for (int spouseRow = 0; spouseRow < Mainload.Member_qu.Count; spouseRow++)
				{
					if (Mainload.Member_now[this.MemberIndex_NewKing][0] == Mainload.Member_qu[spouseRow][2].Split(new char[]
					{
						'|'
					})[9])
					{
						this.MemberQuToMemberKingQuHF(spouseRow);
						FormulaData.Member_qu_Delete(spouseRow);
						spouseRow--;
					}
					else if (nowChildIds.Contains(Mainload.Member_qu[spouseRow][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						this.MemberQuToMemberKingQuA(spouseRow);
						FormulaData.Member_qu_Delete(spouseRow);
						spouseRow--;
					}
					else if (nowDescendantIds.Contains(Mainload.Member_qu[spouseRow][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						this.MemberQuToMemberKingQuB(spouseRow);
						FormulaData.Member_qu_Delete(spouseRow);
						spouseRow--;
					}
				}
				// The ruler's own row is deleted last, after every lookup that reads
				// Member_now[MemberIndex_NewKing].
				FormulaData.Member_now_Delete(this.MemberIndex_NewKing, true);
			}
			else if (this.Shijia_NewKing >= 0)
			{
				// Column 8 of the chosen ShiJia_Now row is rebuilt: entries whose first '@' field
				// is "-2" are dropped and "<Shijia_NewKing>@100" is appended. Example:
				// "3@50|-2@20" with Shijia_NewKing 1 gives "3@50|1@100". A column holding "null"
				// keeps "null" through the loop and so becomes "1@100".
				string[] sourceEntries = Mainload.ShiJia_Now[this.Shijia_NewKing][8].Split(new char[]
				{
					'|'
				});
				string keptEntries = "null";
				for (int num9 = 0; num9 < sourceEntries.Length; num9++)
				{
					if (sourceEntries[num9].Split(new char[]
					{
						'@'
					})[0] != "-2")
					{
						if (keptEntries == "null")
						{
							keptEntries = sourceEntries[num9];
						}
						else
						{
							keptEntries = keptEntries + "|" + sourceEntries[num9];
						}
					}
				}
				// "null" here means no entry was kept, so the new entry stands alone without a
				// leading '|'.
				if (keptEntries == "null")
				{
					keptEntries = this.Shijia_NewKing.ToString() + "@100";
				}
				else
				{
					keptEntries = keptEntries + "|" + this.Shijia_NewKing.ToString() + "@100";
				}
				// Same shape as the -1 case, but columns 1 and 3 of the chosen ShiJia_Now row
				// replace FamilyData[1] and "100", and the rebuilt entry list is last.
				Mainload.ShiJia_king = new List<string>
				{
					Mainload.ShiJia_Now[this.Shijia_NewKing][1],
					FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0])).ToString(),
					Mainload.ShiJia_Now[this.Shijia_NewKing][3],
					(TrueRandom.GetRanom(5) + 5).ToString(),
					"null",
					keptEntries
				};
				FormuAct.ShijiaRelax_King_Other(this.Shijia_NewKing);
				// Only the chosen row gets "1" in column 9. Every row, the chosen one included, is
				// added to NewCreateShijia.
				for (int shijiaIndex = 0; shijiaIndex < Mainload.ShiJia_Now.Count; shijiaIndex++)
				{
					if (shijiaIndex == this.Shijia_NewKing)
					{
						Mainload.ShiJia_Now[shijiaIndex][9] = "1";
					}
					else
					{
						Mainload.ShiJia_Now[shijiaIndex][9] = "0";
					}
					Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[shijiaIndex][5] + "|" + shijiaIndex.ToString());
				}
				Mainload.FamilyData[9] = "0";
				// Copies the ruler into Member_King first; as in the -1 path, it reads the ruler's
				// row before that row is deleted at the end of the branch.
				this.MemberOthertToMemberKing();
				List<string> otherChildIds = new List<string>();
				List<string> otherDescendantIds = new List<string>();
				// Member_other rows keep child IDs in column 14, not column 2.
				if (Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][14] != "null")
				{
					string[] otherRulerChildren = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][14].Split(new char[]
					{
						'|'
					});
					for (int num11 = 0; num11 < otherRulerChildren.Length; num11++)
					{
						otherChildIds.Add(otherRulerChildren[num11]);
					}
				}
				// Unlike the player path, each row is deleted inside this same loop. Stepping
				// otherRow back keeps the scan in place. Rows before the ruler are never touched, so
				// the ruler's index holds.
				for (int otherRow = this.MemberIndex_NewKing; otherRow < Mainload.Member_other[this.Shijia_NewKing].Count; otherRow++)
				{
					if (otherChildIds.Contains(Mainload.Member_other[this.Shijia_NewKing][otherRow][0]) || otherDescendantIds.Contains(Mainload.Member_other[this.Shijia_NewKing][otherRow][0]))
					{
						if (Mainload.Member_other[this.Shijia_NewKing][otherRow][14] != "null")
						{
							string[] otherMemberChildren = Mainload.Member_other[this.Shijia_NewKing][otherRow][14].Split(new char[]
							{
								'|'
							});
							for (int num13 = 0; num13 < otherMemberChildren.Length; num13++)
							{
								otherDescendantIds.Add(otherMemberChildren[num13]);
							}
						}
						// Direct children are ranked by MemberOtherToMemberKingA and later
						// generations by MemberOtherToMemberKingB. Neither needs a parent ID,
						// because column 2 is copied whole, so deleting inside the scan loses
						// nothing.
						if (otherChildIds.Contains(Mainload.Member_other[this.Shijia_NewKing][otherRow][0]))
						{
							this.MemberOtherToMemberKingA(otherRow);
						}
						else
						{
							this.MemberOtherToMemberKingB(otherRow);
						}
						FormulaData.Member_Other_Delete(this.Shijia_NewKing, otherRow);
						otherRow--;
					}
				}
				// Spouses are matched through field 9 of column 2 against the ruler, then the
				// ruler's children, then later generations, as in the -1 path.
				for (int otherSpouseRow = 0; otherSpouseRow < Mainload.Member_Other_qu[this.Shijia_NewKing].Count; otherSpouseRow++)
				{
					if (Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][0] == Mainload.Member_Other_qu[this.Shijia_NewKing][otherSpouseRow][2].Split(new char[]
					{
						'|'
					})[9])
					{
						this.MemberOtherQuToMemberKingQuHF(otherSpouseRow);
						FormulaData.Member_OtherQu_Delete(this.Shijia_NewKing, otherSpouseRow);
						otherSpouseRow--;
					}
					else if (otherChildIds.Contains(Mainload.Member_Other_qu[this.Shijia_NewKing][otherSpouseRow][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						this.MemberOtherQuToMemberKingQuA(otherSpouseRow);
						FormulaData.Member_OtherQu_Delete(this.Shijia_NewKing, otherSpouseRow);
						otherSpouseRow--;
					}
					else if (otherDescendantIds.Contains(Mainload.Member_Other_qu[this.Shijia_NewKing][otherSpouseRow][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						this.MemberOtherQuToMemberKingQuB(otherSpouseRow);
						FormulaData.Member_OtherQu_Delete(this.Shijia_NewKing, otherSpouseRow);
						otherSpouseRow--;
					}
				}
				// Deleted last, after the spouse loop has read the ruler's ID from this row.
				FormulaData.Member_Other_Delete(this.Shijia_NewKing, this.MemberIndex_NewKing);
			}
			// Tip text comes from AllText.Text_TipShow[102], with each "@" replaced by the name
			// GetShijiaName returns for Shijia_NewKing. The -2 path shows no tip.
			Mainload.Tip_Show.Add(new List<string>
			{
				"0",
				AllText.Text_TipShow[102][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(this.Shijia_NewKing, false))
			});
		}
		// Shared close-down for all branches: it clears the panel flag and hides the Back object,
		// the parent and this panel.
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		// Removes the front entry of Event_now. Entries queued earlier in this handler were
		// appended at the end, so they stay queued.
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Copies the chosen Member_now row into a new 31-entry Member_King row with the ruler rank,
	/// then credits that rank's level value through FamilyLvSW.
	/// </summary>
	private void MemberNowToMemberKing()
	{
		// Clears column 0 of every WangGData_now row before the new ruler is recorded.
		for (int i = 0; i < Mainload.WangGData_now.Count; i++)
		{
			Mainload.WangGData_now[i][0] = "null";
		}
		// Called before any field is read, so the copy takes the row as
		// FormulaData.MemberDataChangeForState leaves it.
		FormulaData.MemberDataChangeForState(0, 1, -1, 0, this.MemberIndex_NewKing);
		string kingId = "null";
		string text2 = "null";
		string kingPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string kingChildIds = "null";
		string text11 = "null";
		string text12 = Mainload.AllShiJiaEvent_Auto[2][1].Split(new char[]
		{
			'|'
		})[0];
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		kingId = Mainload.Member_now[this.MemberIndex_NewKing][0];
		text2 = Mainload.Member_now[this.MemberIndex_NewKing][1];
		// The person record from column 4 is rebuilt in a new order: fields 0, 9, 2, 3, 4, 5, 6
		// and 7, then Member_now column 5, then the parent slot, which is "null" for the ruler.
		// Field 1 is dropped, and field 8 moves to column 27 of the new row.
		string[] sourcePersonParts = Mainload.Member_now[this.MemberIndex_NewKing][4].Split(new char[]
		{
			'|'
		});
		kingPersonRecord = string.Concat(new string[]
		{
			sourcePersonParts[0],
			"|",
			sourcePersonParts[9],
			"|",
			sourcePersonParts[2],
			"|",
			sourcePersonParts[3],
			"|",
			sourcePersonParts[4],
			"|",
			sourcePersonParts[5],
			"|",
			sourcePersonParts[6],
			"|",
			sourcePersonParts[7],
			"|",
			Mainload.Member_now[this.MemberIndex_NewKing][5],
			"|null"
		});
		text4 = Mainload.Member_now[this.MemberIndex_NewKing][6];
		text5 = Mainload.Member_now[this.MemberIndex_NewKing][7];
		text6 = Mainload.Member_now[this.MemberIndex_NewKing][8];
		text7 = Mainload.Member_now[this.MemberIndex_NewKing][9];
		text8 = Mainload.Member_now[this.MemberIndex_NewKing][10];
		text9 = Mainload.Member_now[this.MemberIndex_NewKing][25];
		kingChildIds = Mainload.Member_now[this.MemberIndex_NewKing][2];
		text13 = Mainload.Member_now[this.MemberIndex_NewKing][16];
		text14 = Mainload.Member_now[this.MemberIndex_NewKing][20];
		text15 = Mainload.Member_now[this.MemberIndex_NewKing][21];
		text16 = Mainload.Member_now[this.MemberIndex_NewKing][26];
		text17 = Mainload.Member_now[this.MemberIndex_NewKing][27];
		text18 = Mainload.Member_now[this.MemberIndex_NewKing][31];
		text19 = Mainload.Member_now[this.MemberIndex_NewKing][33];
		text20 = Mainload.Member_now[this.MemberIndex_NewKing][36];
		text11 = Mainload.Member_now[this.MemberIndex_NewKing][23];
		// Columns are mapped from Member_now as follows: 6–10 to 3–7, 25 to 11, 2 to 13, 16 stays,
		// 20, 21, 26 and 27 to 18–21, 31 to 22, 33 to 23, 36 to 25 and 23 to 26. Column 8 is
		// TrueRandom.GetRanom(40) + 60, column 9 is the ruler rank, column 14 is the
		// AllShiJiaEvent_Auto[2][1] value, and columns 28 to 30 are literals.
		Mainload.Member_King.Add(new List<string>
		{
			kingId,
			text2,
			kingPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			"6@5@0@-1@-1|0",
			"0|0",
			text9,
			"null",
			kingChildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text11,
			sourcePersonParts[8],
			"6",
			"-2|null",
			"0|0|0|0"
		});
		FormuAct.XunXingEnd();
		// AddMemberStory targets Member_King.Count - 1, the row just added. FamilyLvSW then adds
		// AllShenFenData[6][5][1], the table-6 value for rank code 5 written above.
		FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
		FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]));
	}

	/// <summary>
	/// Counterpart of MemberNowToMemberKing for a Member_other row of Shijia_NewKing. Column 2 is
	/// copied unchanged, and the level value goes to ShijiaOtherLvSW for that index.
	/// </summary>
	private void MemberOthertToMemberKing()
	{
		for (int i = 0; i < Mainload.WangGData_now.Count; i++)
		{
			Mainload.WangGData_now[i][0] = "null";
		}
		// Called before the fields are read, as in MemberNowToMemberKing.
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 0, this.MemberIndex_NewKing);
		string otherKingId = "null";
		string text2 = "null";
		string otherKingPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "null";
		string otherKingChildIds = "null";
		string text12 = "0";
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string text22 = "100";
		// Columns are mapped from Member_other as follows: 0–7 stay, 12 to 11, 14 to 13, 15 to 14,
		// 17 to 16, 19–22 to 18–21, 24 and 25 to 22 and 23, 27 to 25, 29 to 26 and 31 to 27.
		// Column 12 of the new row stays "null".
		otherKingId = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][0];
		text2 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][1];
		otherKingPersonRecord = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][2];
		text4 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][3];
		text5 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][4];
		text6 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][5];
		text7 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][6];
		text8 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][7];
		text9 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][12];
		otherKingChildIds = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][14];
		text12 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][15];
		text13 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][17];
		text14 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][19];
		text15 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][20];
		text16 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][21];
		text17 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][22];
		text18 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][24];
		text19 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][25];
		text20 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][27];
		text21 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][29];
		text22 = Mainload.Member_other[this.Shijia_NewKing][this.MemberIndex_NewKing][31];
		Mainload.Member_King.Add(new List<string>
		{
			otherKingId,
			text2,
			otherKingPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			"6@5@0@-1@-1|0",
			"0|0",
			text9,
			text10,
			otherKingChildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text21,
			text22,
			"6",
			"-2|null",
			"0|0|0|0"
		});
		FormuAct.XunXingEnd();
		FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
		FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]), this.Shijia_NewKing);
	}

	/// <summary>
	/// Copies a direct child of the ruler from Member_now into Member_King, with FuMuID in the
	/// parent slot of the rebuilt record. Field 4 of the source record picks the rank: "0" gives
	/// 6@3 and "1" gives 6@4, each crediting AllShenFenData[6][3 or 4][1] through FamilyLvSW. Any
	/// other value leaves column 9 as "null" and credits nothing.
	/// </summary>
	private void MemberNowToMemberKingA(int MemberIndex, string FuMuID)
	{
		FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
		string royalChildId = "null";
		string text2 = "null";
		string childPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string grandchildIds = "null";
		string text11 = "null";
		string text12 = "0";
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		string childRank = "null";
		string text22 = "null";
		royalChildId = Mainload.Member_now[MemberIndex][0];
		text2 = Mainload.Member_now[MemberIndex][1];
		string[] childPersonParts = Mainload.Member_now[MemberIndex][4].Split(new char[]
		{
			'|'
		});
		childPersonRecord = string.Concat(new string[]
		{
			childPersonParts[0],
			"|",
			childPersonParts[9],
			"|",
			childPersonParts[2],
			"|",
			childPersonParts[3],
			"|",
			childPersonParts[4],
			"|",
			childPersonParts[5],
			"|",
			childPersonParts[6],
			"|",
			childPersonParts[7],
			"|",
			Mainload.Member_now[MemberIndex][5],
			"|",
			FuMuID
		});
		text4 = Mainload.Member_now[MemberIndex][6];
		text5 = Mainload.Member_now[MemberIndex][7];
		text6 = Mainload.Member_now[MemberIndex][8];
		text7 = Mainload.Member_now[MemberIndex][9];
		text8 = Mainload.Member_now[MemberIndex][10];
		text9 = Mainload.Member_now[MemberIndex][25];
		grandchildIds = Mainload.Member_now[MemberIndex][2];
		// Unlike the ruler's row, column 14 is fixed at "100" here. The other columns follow the
		// same map as MemberNowToMemberKing.
		text12 = "100";
		text13 = Mainload.Member_now[MemberIndex][16];
		text14 = Mainload.Member_now[MemberIndex][20];
		text15 = Mainload.Member_now[MemberIndex][21];
		text16 = Mainload.Member_now[MemberIndex][26];
		text17 = Mainload.Member_now[MemberIndex][27];
		text18 = Mainload.Member_now[MemberIndex][31];
		text19 = Mainload.Member_now[MemberIndex][33];
		text20 = Mainload.Member_now[MemberIndex][36];
		text22 = Mainload.Member_now[MemberIndex][23];
		if (childPersonParts[4] == "0")
		{
			childRank = "6@3@0@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]));
		}
		else if (childPersonParts[4] == "1")
		{
			childRank = "6@4@0@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]));
		}
		Mainload.Member_King.Add(new List<string>
		{
			royalChildId,
			text2,
			childPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			childRank,
			"0|0",
			text9,
			text11,
			grandchildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text22,
			childPersonParts[8],
			"6",
			"-2|null",
			"0|0|0|0"
		});
	}

	/// <summary>
	/// Same copy as MemberNowToMemberKingA, for grandchildren and later generations. Field 4 "0"
	/// gives code 0 and "1" gives code 1, with values read from AllShenFenData[6][0] and [6][1].
	/// FuMuID is "null" when the parent search found no row.
	/// </summary>
	private void MemberNowToMemberKingB(int MemberIndex, string FuMuID)
	{
		FormulaData.MemberDataChangeForState(0, 1, -1, 0, MemberIndex);
		string grandchildId = "null";
		string text2 = "null";
		string grandchildPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string greatGrandchildIds = "null";
		string text11 = "null";
		string text12 = "0";
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		string grandchildRank = "null";
		string text22 = "null";
		grandchildId = Mainload.Member_now[MemberIndex][0];
		text2 = Mainload.Member_now[MemberIndex][1];
		string[] grandchildPersonParts = Mainload.Member_now[MemberIndex][4].Split(new char[]
		{
			'|'
		});
		grandchildPersonRecord = string.Concat(new string[]
		{
			grandchildPersonParts[0],
			"|",
			grandchildPersonParts[9],
			"|",
			grandchildPersonParts[2],
			"|",
			grandchildPersonParts[3],
			"|",
			grandchildPersonParts[4],
			"|",
			grandchildPersonParts[5],
			"|",
			grandchildPersonParts[6],
			"|",
			grandchildPersonParts[7],
			"|",
			Mainload.Member_now[MemberIndex][5],
			"|",
			FuMuID
		});
		text4 = Mainload.Member_now[MemberIndex][6];
		text5 = Mainload.Member_now[MemberIndex][7];
		text6 = Mainload.Member_now[MemberIndex][8];
		text7 = Mainload.Member_now[MemberIndex][9];
		text8 = Mainload.Member_now[MemberIndex][10];
		text9 = Mainload.Member_now[MemberIndex][25];
		greatGrandchildIds = Mainload.Member_now[MemberIndex][2];
		text12 = "100";
		text13 = Mainload.Member_now[MemberIndex][16];
		text14 = Mainload.Member_now[MemberIndex][20];
		text15 = Mainload.Member_now[MemberIndex][21];
		text16 = Mainload.Member_now[MemberIndex][26];
		text17 = Mainload.Member_now[MemberIndex][27];
		text18 = Mainload.Member_now[MemberIndex][31];
		text19 = Mainload.Member_now[MemberIndex][33];
		text20 = Mainload.Member_now[MemberIndex][36];
		text22 = Mainload.Member_now[MemberIndex][23];
		if (grandchildPersonParts[4] == "0")
		{
			grandchildRank = "6@0@0@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]));
		}
		else if (grandchildPersonParts[4] == "1")
		{
			grandchildRank = "6@1@0@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]));
		}
		Mainload.Member_King.Add(new List<string>
		{
			grandchildId,
			text2,
			grandchildPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			grandchildRank,
			"0|0",
			text9,
			text11,
			greatGrandchildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text22,
			grandchildPersonParts[8],
			"6",
			"-2|null",
			"0|0|0|0"
		});
	}

	/// <summary>
	/// Copies the ruler's spouse from Member_qu into a 27-entry Member_King_qu row. Source column
	/// 29 picks the rank: "0" gives code 5 and anything else gives code 8, with field 4 of column 2
	/// as the third rank field. The matching AllShenFenData[1] value is credited through
	/// FamilyLvSW.
	/// </summary>
	private void MemberQuToMemberKingQuHF(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
		string rulerSpouseId = "null";
		string text2 = "null";
		string rulerSpouseRecord = "null";
		string text4 = "null";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "100";
		string text13 = "0";
		string text14 = "null";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string rulerSpouseRank = "null";
		string text19 = "null";
		string text20 = "0";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		// Columns are mapped from Member_qu as follows: 0–2 stay, 5–10 to 3–8, 12 to 10, 18 to 13,
		// 15 and 16 stay, 19 to 17, 21 to 19, 23 to 20, 31 to 21, 26 to 22, 3 to 23 and 27 to 24.
		// Column 12 becomes "100" and column 18 holds the new rank, which SureBT later reads.
		rulerSpouseId = Mainload.Member_qu[MemberIndex][0];
		text2 = Mainload.Member_qu[MemberIndex][1];
		rulerSpouseRecord = Mainload.Member_qu[MemberIndex][2];
		text4 = Mainload.Member_qu[MemberIndex][3];
		text5 = Mainload.Member_qu[MemberIndex][5];
		text6 = Mainload.Member_qu[MemberIndex][6];
		text7 = Mainload.Member_qu[MemberIndex][7];
		text8 = Mainload.Member_qu[MemberIndex][8];
		text9 = Mainload.Member_qu[MemberIndex][9];
		text10 = Mainload.Member_qu[MemberIndex][10];
		text11 = Mainload.Member_qu[MemberIndex][12];
		text13 = Mainload.Member_qu[MemberIndex][18];
		text15 = Mainload.Member_qu[MemberIndex][15];
		text16 = Mainload.Member_qu[MemberIndex][16];
		text17 = Mainload.Member_qu[MemberIndex][19];
		text19 = Mainload.Member_qu[MemberIndex][21];
		text20 = Mainload.Member_qu[MemberIndex][23];
		text21 = Mainload.Member_qu[MemberIndex][26];
		text22 = Mainload.Member_qu[MemberIndex][27];
		text23 = Mainload.Member_qu[MemberIndex][31];
		if (Mainload.Member_qu[MemberIndex][29] == "0")
		{
			rulerSpouseRank = "1@5@" + Mainload.Member_qu[MemberIndex][2].Split(new char[]
			{
				'|'
			})[4] + "@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]));
		}
		else
		{
			rulerSpouseRank = "1@8@" + Mainload.Member_qu[MemberIndex][2].Split(new char[]
			{
				'|'
			})[4] + "@-1@-1|0";
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]));
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			rulerSpouseId,
			text2,
			rulerSpouseRecord,
			text5,
			text6,
			text7,
			text8,
			text9,
			text10,
			"0",
			text11,
			"1",
			text12,
			text13,
			text14,
			text15,
			text16,
			text17,
			rulerSpouseRank,
			text19,
			text20,
			text23,
			text21,
			text4,
			text22,
			"6",
			"null"
		});
	}

	/// <summary>
	/// Copies a spouse of one of the ruler's children, with the same column map as
	/// MemberQuToMemberKingQuHF. Field 4 of column 2 equal to "1" gives code 3 and anything else
	/// gives code 4. Source column 29 equal to "0" sets the third rank field to 0, otherwise 1.
	/// </summary>
	private void MemberQuToMemberKingQuA(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
		string childSpouseId = "null";
		string text2 = "null";
		string childSpouseRecord = "null";
		string text4 = "null";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "100";
		string text13 = "0";
		string text14 = "null";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string childSpouseRank = "null";
		string text19 = "null";
		string text20 = "0";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		childSpouseId = Mainload.Member_qu[MemberIndex][0];
		text2 = Mainload.Member_qu[MemberIndex][1];
		childSpouseRecord = Mainload.Member_qu[MemberIndex][2];
		text4 = Mainload.Member_qu[MemberIndex][3];
		text5 = Mainload.Member_qu[MemberIndex][5];
		text6 = Mainload.Member_qu[MemberIndex][6];
		text7 = Mainload.Member_qu[MemberIndex][7];
		text8 = Mainload.Member_qu[MemberIndex][8];
		text9 = Mainload.Member_qu[MemberIndex][9];
		text10 = Mainload.Member_qu[MemberIndex][10];
		text11 = Mainload.Member_qu[MemberIndex][12];
		text13 = Mainload.Member_qu[MemberIndex][18];
		text15 = Mainload.Member_qu[MemberIndex][15];
		text16 = Mainload.Member_qu[MemberIndex][16];
		text17 = Mainload.Member_qu[MemberIndex][19];
		text19 = Mainload.Member_qu[MemberIndex][21];
		text20 = Mainload.Member_qu[MemberIndex][23];
		text21 = Mainload.Member_qu[MemberIndex][26];
		text22 = Mainload.Member_qu[MemberIndex][27];
		text23 = Mainload.Member_qu[MemberIndex][31];
		if (childSpouseRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			if (Mainload.Member_qu[MemberIndex][29] == "0")
			{
				childSpouseRank = "1@3@0@-1@-1|0";
			}
			else
			{
				childSpouseRank = "1@3@1@-1@-1|0";
			}
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]));
		}
		else
		{
			if (Mainload.Member_qu[MemberIndex][29] == "0")
			{
				childSpouseRank = "1@4@0@-1@-1|0";
			}
			else
			{
				childSpouseRank = "1@4@1@-1@-1|0";
			}
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]));
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			childSpouseId,
			text2,
			childSpouseRecord,
			text5,
			text6,
			text7,
			text8,
			text9,
			text10,
			"0",
			text11,
			"1",
			text12,
			text13,
			text14,
			text15,
			text16,
			text17,
			childSpouseRank,
			text19,
			text20,
			text23,
			text21,
			text4,
			text22,
			"6",
			"null"
		});
	}

	/// <summary>
	/// Same copy for spouses of later generations: field 4 "1" gives code 0 and anything else gives
	/// code 1, with values from AllShenFenData[1][0] and [1][1].
	/// </summary>
	private void MemberQuToMemberKingQuB(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, -1, 1, MemberIndex);
		string grandchildSpouseId = "null";
		string text2 = "null";
		string grandchildSpouseRecord = "null";
		string text4 = "null";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "100";
		string text13 = "0";
		string text14 = "null";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string grandchildSpouseRank = "null";
		string text19 = "null";
		string text20 = "0";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		grandchildSpouseId = Mainload.Member_qu[MemberIndex][0];
		text2 = Mainload.Member_qu[MemberIndex][1];
		grandchildSpouseRecord = Mainload.Member_qu[MemberIndex][2];
		text4 = Mainload.Member_qu[MemberIndex][3];
		text5 = Mainload.Member_qu[MemberIndex][5];
		text6 = Mainload.Member_qu[MemberIndex][6];
		text7 = Mainload.Member_qu[MemberIndex][7];
		text8 = Mainload.Member_qu[MemberIndex][8];
		text9 = Mainload.Member_qu[MemberIndex][9];
		text10 = Mainload.Member_qu[MemberIndex][10];
		text11 = Mainload.Member_qu[MemberIndex][12];
		text13 = Mainload.Member_qu[MemberIndex][18];
		text15 = Mainload.Member_qu[MemberIndex][15];
		text16 = Mainload.Member_qu[MemberIndex][16];
		text17 = Mainload.Member_qu[MemberIndex][19];
		text19 = Mainload.Member_qu[MemberIndex][21];
		text20 = Mainload.Member_qu[MemberIndex][23];
		text21 = Mainload.Member_qu[MemberIndex][26];
		text22 = Mainload.Member_qu[MemberIndex][27];
		text23 = Mainload.Member_qu[MemberIndex][31];
		if (grandchildSpouseRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			if (Mainload.Member_qu[MemberIndex][29] == "0")
			{
				grandchildSpouseRank = "1@0@0@-1@-1|0";
			}
			else
			{
				grandchildSpouseRank = "1@0@1@-1@-1|0";
			}
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]));
		}
		else
		{
			if (Mainload.Member_qu[MemberIndex][29] == "0")
			{
				grandchildSpouseRank = "1@1@0@-1@-1|0";
			}
			else
			{
				grandchildSpouseRank = "1@1@1@-1@-1|0";
			}
			FormulaData.FamilyLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]));
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			grandchildSpouseId,
			text2,
			grandchildSpouseRecord,
			text5,
			text6,
			text7,
			text8,
			text9,
			text10,
			"0",
			text11,
			"1",
			text12,
			text13,
			text14,
			text15,
			text16,
			text17,
			grandchildSpouseRank,
			text19,
			text20,
			text23,
			text21,
			text4,
			text22,
			"6",
			"null"
		});
	}

	/// <summary>
	/// Counterpart of MemberNowToMemberKingA for a Member_other row. Column 2 is copied whole, so
	/// the parent slot keeps whatever that record already holds. Levels go to ShijiaOtherLvSW for
	/// Shijia_NewKing, and column 14 comes from source column 15 rather than a fixed "100".
	/// </summary>
	private void MemberOtherToMemberKingA(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 0, MemberIndex);
		string otherRoyalChildId = "null";
		string text2 = "null";
		string otherChildPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "null";
		string otherGrandchildIds = "null";
		string text12 = "0";
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string otherChildRank = "null";
		string text23 = "100";
		otherRoyalChildId = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][0];
		text2 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][1];
		otherChildPersonRecord = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][2];
		text4 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][3];
		text5 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][4];
		text6 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][5];
		text7 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][6];
		text8 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][7];
		text9 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][12];
		otherGrandchildIds = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][14];
		text12 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][15];
		text13 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][17];
		text14 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][19];
		text15 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][20];
		text16 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][21];
		text17 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][22];
		text18 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][24];
		text19 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][25];
		text20 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][27];
		text21 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][29];
		text23 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][31];
		if (otherChildPersonRecord.Split(new char[]
		{
			'|'
		})[4] == "0")
		{
			otherChildRank = "6@3@0@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]), this.Shijia_NewKing);
		}
		else if (otherChildPersonRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			otherChildRank = "6@4@0@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]), this.Shijia_NewKing);
		}
		Mainload.Member_King.Add(new List<string>
		{
			otherRoyalChildId,
			text2,
			otherChildPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			otherChildRank,
			"0|0",
			text9,
			text10,
			otherGrandchildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text21,
			text23,
			"6",
			"-2|null",
			"0|0|0|0"
		});
	}

	/// <summary>
	/// Copies later generations from Member_other, using codes 0 and 1 as MemberNowToMemberKingB
	/// does and crediting ShijiaOtherLvSW for Shijia_NewKing.
	/// </summary>
	private void MemberOtherToMemberKingB(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 0, MemberIndex);
		string otherGrandchildId = "null";
		string text2 = "null";
		string otherGrandchildPersonRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "null";
		string otherGreatGrandchildIds = "null";
		string text12 = "0";
		string text13 = "0";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string text17 = "0";
		string text18 = "0";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string otherGrandchildRank = "null";
		string text23 = "100";
		otherGrandchildId = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][0];
		text2 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][1];
		otherGrandchildPersonRecord = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][2];
		text4 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][3];
		text5 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][4];
		text6 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][5];
		text7 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][6];
		text8 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][7];
		text9 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][12];
		otherGreatGrandchildIds = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][14];
		text12 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][15];
		text13 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][17];
		text14 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][19];
		text15 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][20];
		text16 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][21];
		text17 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][22];
		text18 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][24];
		text19 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][25];
		text20 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][27];
		text21 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][29];
		text23 = Mainload.Member_other[this.Shijia_NewKing][MemberIndex][31];
		if (otherGrandchildPersonRecord.Split(new char[]
		{
			'|'
		})[4] == "0")
		{
			otherGrandchildRank = "6@0@0@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]), this.Shijia_NewKing);
		}
		else if (otherGrandchildPersonRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			otherGrandchildRank = "6@1@0@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]), this.Shijia_NewKing);
		}
		Mainload.Member_King.Add(new List<string>
		{
			otherGrandchildId,
			text2,
			otherGrandchildPersonRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			(TrueRandom.GetRanom(40) + 60).ToString(),
			otherGrandchildRank,
			"0|0",
			text9,
			text10,
			otherGreatGrandchildIds,
			text12,
			"0",
			text13,
			"1",
			text14,
			text15,
			text16,
			text17,
			text18,
			text19,
			"null",
			text20,
			text21,
			text23,
			"6",
			"-2|null",
			"0|0|0|0"
		});
	}

	/// <summary>
	/// Copies the ruler's spouse from Member_Other_qu. Source column 22 picks code 5 ("0") or 8,
	/// and the new row may queue an Event_now entry afterwards.
	/// </summary>
	private void MemberOtherQuToMemberKingQuHF(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 1, MemberIndex);
		string otherRulerSpouseId = "null";
		string text2 = "null";
		string otherRulerSpouseRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "0";
		string text13 = "null";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string otherRulerSpouseRank = "null";
		string text18 = "null";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		// Columns are mapped from Member_Other_qu as follows: 0–8, 10, 12, 13, 15–17, 23 and 24
		// stay; 18–21 move to 19, 20, 21 and 22. Columns 9, 11, 14, 25 and 26 are literals, and
		// column 18 holds the rank.
		otherRulerSpouseId = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][0];
		text2 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][1];
		otherRulerSpouseRecord = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][2];
		text4 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][3];
		text5 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][4];
		text6 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][5];
		text7 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][6];
		text8 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][7];
		text9 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][8];
		text10 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][10];
		text11 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][12];
		text12 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][13];
		text14 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][15];
		text15 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][16];
		text16 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][17];
		text18 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][18];
		text19 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][19];
		text20 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][21];
		text21 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][23];
		text22 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][24];
		text23 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][20];
		if (Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][22] == "0")
		{
			otherRulerSpouseRank = "1@5@" + Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][2].Split(new char[]
			{
				'|'
			})[4] + "@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]), this.Shijia_NewKing);
		}
		else
		{
			otherRulerSpouseRank = "1@8@" + Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][2].Split(new char[]
			{
				'|'
			})[4] + "@-1@-1|0";
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]), this.Shijia_NewKing);
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			otherRulerSpouseId,
			text2,
			otherRulerSpouseRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			text9,
			"0",
			text10,
			"1",
			text11,
			text12,
			text13,
			text14,
			text15,
			text16,
			otherRulerSpouseRank,
			text18,
			text19,
			text23,
			text20,
			text21,
			text22,
			"6",
			"null"
		});
		// Reads back the row just added. When field 1 of its column 2 is "-1", an Event_now entry
		// headed "20" is queued whose payload ends with "1@" and the new rank, matching what the
		// -2 path queues for re-ranked spouses.
		int addedSpouseRow = Mainload.Member_King_qu.Count - 1;
		// The rank's second '@' field is 5 or 8 by construction above, so exactly one of the two
		// tests can apply.
		if (otherRulerSpouseRank.Split(new char[]
		{
			'|'
		})[0].Split(new char[]
		{
			'@'
		})[1] == "5")
		{
			if (Mainload.Member_King_qu[addedSpouseRow][2].Split(new char[]
			{
				'|'
			})[1] == "-1")
			{
				Mainload.Event_now.Add(new List<string>
				{
					"20",
					"83|0|-2@1@" + Mainload.Member_King_qu[addedSpouseRow][0] + "|1@1@5@" + Mainload.Member_King_qu[addedSpouseRow][2].Split(new char[]
					{
						'|'
					})[4] + "@-1@-1|0"
				});
				// The return only skips the rank-8 test below, which cannot match once the code is
				// 5.
				return;
			}
		}
		else if (otherRulerSpouseRank.Split(new char[]
		{
			'|'
		})[0].Split(new char[]
		{
			'@'
		})[1] == "8" && Mainload.Member_King_qu[addedSpouseRow][2].Split(new char[]
		{
			'|'
		})[1] == "-1")
		{
			Mainload.Event_now.Add(new List<string>
			{
				"20",
				"83|0|-2@1@" + Mainload.Member_King_qu[addedSpouseRow][0] + "|1@1@8@" + Mainload.Member_King_qu[addedSpouseRow][2].Split(new char[]
				{
					'|'
				})[4] + "@-1@-1|0"
			});
		}
	}

	/// <summary>
	/// Copies a spouse of one of the ruler's children from Member_Other_qu. Field 4 of column 2
	/// picks code 3 ("1") or 4, column 22 picks the third field, and the level value goes to
	/// ShijiaOtherLvSW.
	/// </summary>
	private void MemberOtherQuToMemberKingQuA(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 1, MemberIndex);
		string otherChildSpouseId = "null";
		string text2 = "null";
		string otherChildSpouseRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "0";
		string text13 = "null";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string otherChildSpouseRank = "null";
		string text18 = "null";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		otherChildSpouseId = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][0];
		text2 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][1];
		otherChildSpouseRecord = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][2];
		text4 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][3];
		text5 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][4];
		text6 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][5];
		text7 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][6];
		text8 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][7];
		text9 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][8];
		text10 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][10];
		text11 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][12];
		text12 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][13];
		text14 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][15];
		text15 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][16];
		text16 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][17];
		text18 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][18];
		text19 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][19];
		text20 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][21];
		text21 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][23];
		text22 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][24];
		text23 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][20];
		if (otherChildSpouseRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			if (Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][22] == "0")
			{
				otherChildSpouseRank = "1@3@0@-1@-1|0";
			}
			else
			{
				otherChildSpouseRank = "1@3@1@-1@-1|0";
			}
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]), this.Shijia_NewKing);
		}
		else
		{
			if (Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][22] == "0")
			{
				otherChildSpouseRank = "1@4@0@-1@-1|0";
			}
			else
			{
				otherChildSpouseRank = "1@4@1@-1@-1|0";
			}
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]), this.Shijia_NewKing);
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			otherChildSpouseId,
			text2,
			otherChildSpouseRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			text9,
			"0",
			text10,
			"1",
			text11,
			text12,
			text13,
			text14,
			text15,
			text16,
			otherChildSpouseRank,
			text18,
			text19,
			text23,
			text20,
			text21,
			text22,
			"6",
			"null"
		});
	}

	/// <summary>
	/// Copies a later-generation spouse from Member_Other_qu: field 4 "1" gives code 0 and anything
	/// else gives code 1, and column 22 sets the third field as in MemberOtherQuToMemberKingQuA.
	/// </summary>
	private void MemberOtherQuToMemberKingQuB(int MemberIndex)
	{
		FormulaData.MemberDataChangeForState(0, 1, this.Shijia_NewKing, 1, MemberIndex);
		string otherGrandchildSpouseId = "null";
		string text2 = "null";
		string otherGrandchildSpouseRecord = "null";
		string text4 = "0";
		string text5 = "0";
		string text6 = "0";
		string text7 = "0";
		string text8 = "0";
		string text9 = "0";
		string text10 = "0";
		string text11 = "0";
		string text12 = "0";
		string text13 = "null";
		string text14 = "0";
		string text15 = "0";
		string text16 = "0";
		string otherGrandchildSpouseRank = "null";
		string text18 = "null";
		string text19 = "0";
		string text20 = "null";
		string text21 = "null";
		string text22 = "null";
		string text23 = "0|0";
		otherGrandchildSpouseId = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][0];
		text2 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][1];
		otherGrandchildSpouseRecord = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][2];
		text4 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][3];
		text5 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][4];
		text6 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][5];
		text7 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][6];
		text8 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][7];
		text9 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][8];
		text10 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][10];
		text11 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][12];
		text12 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][13];
		text14 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][15];
		text15 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][16];
		text16 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][17];
		text18 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][18];
		text19 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][19];
		text20 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][21];
		text21 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][23];
		text22 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][24];
		text23 = Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][20];
		if (otherGrandchildSpouseRecord.Split(new char[]
		{
			'|'
		})[4] == "1")
		{
			if (Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][22] == "0")
			{
				otherGrandchildSpouseRank = "1@0@0@-1@-1|0";
			}
			else
			{
				otherGrandchildSpouseRank = "1@0@1@-1@-1|0";
			}
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]), this.Shijia_NewKing);
		}
		else
		{
			if (Mainload.Member_Other_qu[this.Shijia_NewKing][MemberIndex][22] == "0")
			{
				otherGrandchildSpouseRank = "1@1@0@-1@-1|0";
			}
			else
			{
				otherGrandchildSpouseRank = "1@1@1@-1@-1|0";
			}
			FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]), this.Shijia_NewKing);
		}
		Mainload.Member_King_qu.Add(new List<string>
		{
			otherGrandchildSpouseId,
			text2,
			otherGrandchildSpouseRecord,
			text4,
			text5,
			text6,
			text7,
			text8,
			text9,
			"0",
			text10,
			"1",
			text11,
			text12,
			text13,
			text14,
			text15,
			text16,
			otherGrandchildSpouseRank,
			text18,
			text19,
			text23,
			text20,
			text21,
			text22,
			"6",
			"null"
		});
	}
}
