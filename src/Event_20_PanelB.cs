/*
 * Shows a scrollable grid of people for an event, filtered by ShiajiaEventID and by which of two
 * tabs the player picks. Each time the panel is enabled it relabels the two tab buttons and runs
 * SelectA, so it always opens on the first tab. SelectA and SelectB set is_CitySame and
 * Mainload.TiliCostIndex, then rebuild the grid through MemberShow, followed by MemberShowB or
 * MenkeShowB. Buttons come from Mainload's string tables, and each is named by its row index in
 * its source list. SelectBT hands the picked class and index to a sibling panel chosen by event
 * ID, then hides this panel and PanelA.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Event_20_PanelB : MonoBehaviour
{
	/// <summary>
	/// Awake runs before the first OnEnable, so the prefab is in PerMemberA before OnEnable's
	/// SelectA instantiates it; loading it in Start instead would leave PerMemberA null on the
	/// first opening.
	/// </summary>
	private void Awake()
	{
		this.PerMemberA = (GameObject)Resources.Load("PerMemberBT");
	}

	/// <summary>
	/// Start runs once, after the first OnEnable, so each listener is added a single time however
	/// often the panel is shown and hidden; registering them in OnEnable would stack duplicate
	/// listeners.
	/// </summary>
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectA));
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectB));
	}

	/// <summary>
	/// ShiajiaEventID must already be set when the panel is activated, because both calls read it.
	/// Relabelling comes first, then SelectA resets the tab state and rebuilds the grid, whichever
	/// tab was left selected last time.
	/// </summary>
	private void OnEnable()
	{
		this.OnEnableShow();
		this.SelectA();
	}

	private void OnEnableShow()
	{
		// Events 104 and 112 get their own pair of tab labels, and every other ID shares labels
		// 265 and 266. Each text is taken from the column of Text_UIA chosen by
		// Mainload.SetData[4].
		if (this.ShiajiaEventID == 104 || this.ShiajiaEventID == 112)
		{
			base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
			base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
		}
		else
		{
			base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
			base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
		}
	}

	/// <summary>
	/// Rebuilds the grid for event IDs 10, 11, 12, 14, 15, 16, 18 and 45; for any other ID it only
	/// clears the old buttons and sets Content to its minimum height of 70. Each branch first
	/// stores a reference city in MemberOtherCityID, then keeps a person whose residence city
	/// matches it when is_CitySame is true, or differs from it when false.
	/// </summary>
	private void MemberShow()
	{
		// Destroy is deferred until the end of the frame, so childCount and the child indices stay
		// fixed during this loop and every old button is visited. The old buttons still exist for
		// the rest of this frame alongside the new ones added below.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// Counts placed buttons; it picks each button's grid slot and the final Content height,
		// and is shared by both source lists so Member_qu buttons continue the grid after the
		// Member_now ones.
		int shownCount = 0;
		if (this.ShiajiaEventID == 10 || this.ShiajiaEventID == 11)
		{
			// The reference city is the first '|' part of column 5 of a ShiJia_Now row, whose
			// index is the first '@' part of the second '|' field of Event_now[0][1]; a second
			// field of "7@..." selects ShiJia_Now[7]. A non-numeric part makes int.Parse throw.
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[399][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				// A member's city is reached through their residence: the first '|' part of column
				// 3 is a Fudi_now index, and the first '|' part of that row's column 0 is compared
				// with MemberOtherCityID. Both alternatives also require column 15 to equal "0";
				// only the equality test flips with is_CitySame.
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					// Column 6 is parsed as a number and must reach Mainload.OldFenjie[1];
					// MemberShowB compares the same column with OldFenjie[0] instead.
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						// The name holds the row index j in Member_now, and ShowId 125 marks that
						// list; Member_qu buttons use 126 and MenKe_Now buttons 180, so a name is
						// only meaningful together with its ShowId.
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						// SetParent keeps the world transform by default, so the local scale and
						// position set next replace what it leaves and put the button at unit
						// scale in its grid slot.
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						// Grid of five per row: columns 95 apart from x 55, rows 120 apart from y
						// -65. For example shownCount 6 gives column 1, row 1, which is (150, -185). This
						// must stay in step with the Content height set after the loops.
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 12)
		{
			// Event 12 uses the same reference city, Member_now filter and tip text as 10 and 11,
			// and also lists people from Member_qu.
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[399][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
			// Member_qu rows hold the residence index in column 4 rather than 3, and their filter
			// checks column 11 instead of column 15 and has no column-6 threshold.
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[j][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 14)
		{
			// Events 14 and 15 run identical code, both showing tip 524; event 16 differs only in
			// using tip 525, and 12 in using 399.
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[524][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[j][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 15)
		{
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[524][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[j][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 16)
		{
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[525][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[j][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 18)
		{
			// Event 18 lists Member_now people only, with a stricter filter than the other
			// branches.
			this.MemberOtherCityID = Mainload.ShiJia_Now[int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[0])][5].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[523][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					// Besides the shared threshold, event 18 needs the fifth '|' part (index 4) of
					// column 4 to be "1" and column 26 to be neither "1" nor "3"; a column 4 with
					// fewer than five parts throws IndexOutOfRangeException.
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[j][4].Split(new char[]
					{
						'|'
					})[4] == "1" && Mainload.Member_now[j][26] != "1" && Mainload.Member_now[j][26] != "3")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ShiajiaEventID == 45)
		{
			// Event 45 takes its reference city from one person's residence rather than from
			// ShiJia_Now. The second '|' field of Event_now[0][1] is split on '@': part 1 is a
			// flag, and part 2 goes with the parsed flag to FormulaData.Get_Memberindex to find
			// that person's row.
			int fudiIndex = 0;
			int personIndex = FormulaData.Get_Memberindex(-1, int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[1]), Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[2]);
			// Any other flag leaves fudiIndex at 0, so the city of Fudi_now[0] is used.
			if (Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[1] == "0")
			{
				// With flag "0", personIndex is used as a Member_now row, whose residence index
				// sits in column 3.
				fudiIndex = int.Parse(Mainload.Member_now[personIndex][3].Split(new char[]
				{
					'|'
				})[0]);
			}
			else if (Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[1] == "1")
			{
				// With flag "1", personIndex is used as a Member_qu row, whose residence index
				// sits in column 4.
				fudiIndex = int.Parse(Mainload.Member_qu[personIndex][4].Split(new char[]
				{
					'|'
				})[0]);
			}
			// The city is taken the same way as in the filters below: the first '|' part of column
			// 0 of the chosen Fudi_now row.
			this.MemberOtherCityID = Mainload.Fudi_now[fudiIndex][0].Split(new char[]
			{
				'|'
			})[0];
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[j][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[j][15] == "0"))
				{
					if (int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[j][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
						shownCount++;
					}
				}
			}
		}
		// Height is a margin of 70 plus 120 for each row, with the row count being shownCount
		// divided by 5 and rounded up. For example, 6 buttons need 2 rows, giving 70 + 240 = 310,
		// while 0 buttons give 70. Dividing by 5f matters, since integer division would drop a
		// partly filled last row.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt(shownCount / 5f)));
	}

	/// <summary>
	/// Called only from SelectA, after MemberShow, which leaves the grid empty for events 104 and
	/// 112; this method fills it for those two IDs and overwrites the height MemberShow set. For
	/// any other ID it adds nothing.
	/// </summary>
	private void MemberShowB()
	{
		// Event 104 keeps rows whose seventh '|' part (index 6) of the checked column is "4";
		// event 112 tests for "3" in the same place.
		if (this.ShiajiaEventID == 104)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1616][Mainload.SetData[4]];
			// Each branch declares its own count because each sets the Content height itself,
			// starting from zero after MemberShow's empty pass.
			int shownCount = 0;
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				// Member_now keeps this value in column 4 and also needs column 6 to reach
				// OldFenjie[0]; Member_qu keeps it in column 2 and has no threshold.
				if (Mainload.Member_now[i][4].Split(new char[]
				{
					'|'
				})[6] == "4" && int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0])
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = i.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			for (int i = 0; i < Mainload.Member_qu.Count; i++)
			{
				if (Mainload.Member_qu[i][2].Split(new char[]
				{
					'|'
				})[6] == "4")
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = i.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			// Same height formula as in MemberShow, applied to this method's own count.
			base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt(shownCount / 5f)));
		}
		else if (this.ShiajiaEventID == 112)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1600][Mainload.SetData[4]];
			int shownCount = 0;
			for (int j = 0; j < Mainload.Member_now.Count; j++)
			{
				if (Mainload.Member_now[j][4].Split(new char[]
				{
					'|'
				})[6] == "3" && int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[0])
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = j.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 125;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if (Mainload.Member_qu[j][2].Split(new char[]
				{
					'|'
				})[6] == "3")
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = j.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 126;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt(shownCount / 5f)));
		}
	}

	/// <summary>
	/// Second-tab counterpart of MemberShowB, called only from SelectB. For 104 and 112 it lists
	/// MenKe_Now rows, using the same "4" or "3" test on the seventh '|' part of column 2, with no
	/// threshold and ShowId 180.
	/// </summary>
	private void MenkeShowB()
	{
		if (this.ShiajiaEventID == 104)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1616][Mainload.SetData[4]];
			int shownCount = 0;
			for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
			{
				if (Mainload.MenKe_Now[i][2].Split(new char[]
				{
					'|'
				})[6] == "4")
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = i.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 180;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt(shownCount / 5f)));
		}
		else if (this.ShiajiaEventID == 112)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1600][Mainload.SetData[4]];
			int shownCount = 0;
			for (int j = 0; j < Mainload.MenKe_Now.Count; j++)
			{
				if (Mainload.MenKe_Now[j][2].Split(new char[]
				{
					'|'
				})[6] == "3")
				{
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					memberButton.name = j.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 180;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)(shownCount / 5))), 0f);
					shownCount++;
				}
			}
			base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(70 + 120 * Mathf.CeilToInt(shownCount / 5f)));
		}
	}

	/// <summary>
	/// First tab. Disabling the pressed tab button stops it being pressed again and re-enables the
	/// other. is_CitySame must be set before MemberShow, which reads it in every filter.
	/// </summary>
	private void SelectA()
	{
		this.is_CitySame = true;
		// TiliCostIndex is global state set to 0 here and 1 in SelectB, so it always matches the
		// tab chosen last.
		Mainload.TiliCostIndex = 0;
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		this.MemberShow();
		this.MemberShowB();
	}

	/// <summary>
	/// Second tab: MemberShow reruns with the city test inverted, and for 104 and 112 the grid
	/// comes from MenKe_Now instead of Member_now and Member_qu.
	/// </summary>
	private void SelectB()
	{
		this.is_CitySame = false;
		Mainload.TiliCostIndex = 1;
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		this.MemberShow();
		this.MenkeShowB();
	}

	/// <summary>
	/// Receives the picked person's list class and row index, and sends them to PanelWX for event
	/// 104, PanelVW for 112, or PanelF for any other ID.
	/// </summary>
	public void SelectBT(int MemberClass, int MemberIndex)
	{
		// For 104, PanelWX also gets two numbers from the fourth '|' field (index 3) of
		// Event_now[0][1], its '@' parts 1 and 2. All fields are written before SetActive(true),
		// so they are in place before that panel's enable callbacks run.
		if (this.ShiajiaEventID == 104)
		{
			base.transform.parent.Find("PanelWX").GetComponent<Event_20_PanelWX>().CityID_War = int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[3].Split(new char[]
			{
				'@'
			})[1]);
			base.transform.parent.Find("PanelWX").GetComponent<Event_20_PanelWX>().XianID_War = int.Parse(Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[3].Split(new char[]
			{
				'@'
			})[2]);
			base.transform.parent.Find("PanelWX").GetComponent<Event_20_PanelWX>().MemberClass = MemberClass;
			base.transform.parent.Find("PanelWX").GetComponent<Event_20_PanelWX>().MemberIndex = MemberIndex;
			base.transform.parent.Find("PanelWX").gameObject.SetActive(true);
		}
		else if (this.ShiajiaEventID == 112)
		{
			// For 112, the picked person goes in as A, and MemberIDB is the third '@' part of the
			// second '|' field, the same part event 45 passes to Get_Memberindex.
			base.transform.parent.Find("PanelVW").GetComponent<Event_20_PanelVW>().MemberClassA = MemberClass;
			base.transform.parent.Find("PanelVW").GetComponent<Event_20_PanelVW>().MemberIndexA = MemberIndex;
			base.transform.parent.Find("PanelVW").GetComponent<Event_20_PanelVW>().MemberIDB = Mainload.Event_now[0][1].Split(new char[]
			{
				'|'
			})[1].Split(new char[]
			{
				'@'
			})[2];
			base.transform.parent.Find("PanelVW").gameObject.SetActive(true);
		}
		else
		{
			// Every other event goes to PanelF together with this panel's event ID and EventIndex,
			// with ShijiaIndex fixed at -1.
			base.transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShiajiaEventID = this.ShiajiaEventID;
			base.transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().ShijiaIndex = -1;
			base.transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().MemberClass = MemberClass;
			base.transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().memberIndex = MemberIndex;
			base.transform.parent.Find("PanelF").GetComponent<Event_20_PanelF>().EventIndex = this.EventIndex;
			base.transform.parent.Find("PanelF").gameObject.SetActive(true);
		}
		// This panel and PanelA are hidden whichever target panel was opened.
		base.transform.parent.Find("PanelA").gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike SelectBT, closing leaves PanelA's active state as it is; it calls PanelA's
	/// ShowSelectBT, then hides this panel.
	/// </summary>
	private void CloseBT()
	{
		base.transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Must be set before the panel is enabled, because OnEnable reads it. It picks the tab labels,
	/// tip text, filters and the panel that SelectBT opens.
	/// </summary>
	public int ShiajiaEventID;

	/// <summary>
	/// Used here only to pass on to PanelF in SelectBT.
	/// </summary>
	public int EventIndex;

	/// <summary>
	/// True on the first tab, which keeps people in the same city as MemberOtherCityID, and false
	/// on the second, which keeps people elsewhere.
	/// </summary>
	private bool is_CitySame;

	/// <summary>
	/// City key compared as a string with the first '|' part of a Fudi_now row's column 0. Every
	/// MemberShow branch that filters by city sets it first, so a value left from an earlier run is
	/// never compared.
	/// </summary>
	private string MemberOtherCityID;

	/// <summary>
	/// Button prefab loaded in Awake; each grid entry is a fresh Instantiate of it.
	/// </summary>
	private GameObject PerMemberA;
}
