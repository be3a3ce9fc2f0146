/*
 * Builds a member-picking sub-panel and reacts to the pick. On each enable it copies the other
 * member, action code and display mode from the parent Act_MemberOtherOrQu, sets the toggle
 * captions, then fills a scrolling four-column grid with PerMemberBT buttons for the entries in
 * Mainload's member lists that pass the filter tied to that action. SelectA and SelectB switch
 * between a same-place and a different-place filter and rebuild the grid. SelectBT takes the pick
 * and writes it either onto the parent or onto the sibling ActShowPanelA, then moves to the next
 * panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Sits on a child of the object holding Act_MemberOtherOrQu. Every other object it touches is
/// found by name at the moment of use: its own SelectA, SelectB, CloseBT, TipA, AllMember and
/// AllMemberB; the parent's PanelA, PanelE, PanelF and PanelG; and the grandparent's ActShowPanelA,
/// PanelA and PerMemberShijiaPanelB. Transform.Find returns null on a miss, so renaming any of them
/// in the scene throws a NullReferenceException at that line.
/// </summary>
public class Act_MemberOtherOrQuB : MonoBehaviour
{
	/// <summary>
	/// Awake runs before the first OnEnable, and OnEnable can already call MemberShow. The button
	/// prefab therefore has to be loaded here rather than in Start.
	/// </summary>
	private void Awake()
	{
		// The prefab is loaded once per component. If no asset of that name is in a Resources
		// folder, the cast yields null, and every later Instantiate in MemberShow fails.
		this.perMemberBTA = (GameObject)Resources.Load("PerMemberBT");
	}

	/// <summary>
	/// Start runs only once in the component's life, after the first OnEnable. The listeners are
	/// therefore attached a single time, even though the panel is shown and hidden repeatedly.
	/// Moving these calls into OnEnable would stack a duplicate handler on every opening.
	/// </summary>
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectA));
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectB));
	}

	/// <summary>
	/// Runs on every activation. OnEnableData must come first, because OnEnableShow, MemberShow and
	/// SelectA all branch on the fields it fills. A22 lists directly in same-place mode, because
	/// OnEnableShow hides its toggles. Every other action goes through SelectA, which sets the same
	/// flag, resets TiliCostIndex, sets both toggle states and lists.
	/// </summary>
	private void OnEnable()
	{
		this.OnEnableData();
		this.OnEnableShow();
		if (this.ActID_Click == "A22")
		{
			this.is_CitySame = true;
			// Mainload.TiliCostIndex is shared global state. Zero here matches what SelectA
			// writes, so both entry paths leave it at 0 until SelectB is pressed.
			Mainload.TiliCostIndex = 0;
			this.MemberShow();
		}
		else
		{
			this.SelectA();
		}
	}

	/// <summary>
	/// Copies the parent's selection into local fields on each enable, so nothing from an earlier
	/// opening carries over. It then derives MemberOtherCityID and SexID_Other from global data.
	/// Show_ID picks the source of the id: 0 and 1 read ShiJia_Now at ShijiaIndex_A, 2 reads
	/// SceneID, and 3 reads a Fudi_now row chosen by SceneID. Any other Show_ID leaves
	/// MemberOtherCityID at its previous value.
	/// </summary>
	private void OnEnableData()
	{
		// Four GetComponent calls read the same parent component in turn. They must run before
		// anything below, because the branches that follow index global lists with these values.
		this.Show_ID = base.transform.parent.GetComponent<Act_MemberOtherOrQu>().Show_ID;
		this.ShijiaIndex_A = base.transform.parent.GetComponent<Act_MemberOtherOrQu>().ShijiaIndexA;
		this.MemberIndex_A = base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndexA;
		this.ActID_Click = base.transform.parent.GetComponent<Act_MemberOtherOrQu>().ActID_Click;
		// Reset here as well as in OnEnable. Within this class, only SelectB ever sets it to 1.
		Mainload.TiliCostIndex = 0;
		if (this.Show_ID == 0 || this.Show_ID == 1)
		{
			// Field 5 of the ShiJia_Now row is a '|'-joined string, and only its first piece is
			// kept. Example: "12|x" yields "12".
			this.MemberOtherCityID = Mainload.ShiJia_Now[this.ShijiaIndex_A][5].Split(new char[]
			{
				'|'
			})[0];
		}
		else if (this.Show_ID == 2)
		{
			// Uses the second '|' piece of SceneID as is. A SceneID without a '|' makes the [1]
			// index throw IndexOutOfRangeException.
			this.MemberOtherCityID = Mainload.SceneID.Split(new char[]
			{
				'|'
			})[1];
		}
		else if (this.Show_ID == 3)
		{
			// Parses the second SceneID piece as a Fudi_now row index and takes the first '|'
			// piece of that row's field 0. MemberShow uses the same lookup to place Member_now and
			// Member_qu entries, so both sides of the comparison come from Fudi_now. A non-numeric
			// piece throws FormatException.
			this.MemberOtherCityID = Mainload.Fudi_now[int.Parse(Mainload.SceneID.Split(new char[]
			{
				'|'
			})[1])][0].Split(new char[]
			{
				'|'
			})[0];
		}
		// SexID_Other is piece 4 of field 2 of the A member's record. MemberIndex_A must be in
		// range for the list the Show_ID selects, or the indexer throws.
		if (this.Show_ID == 0)
		{
			this.SexID_Other = Mainload.Member_other[this.ShijiaIndex_A][this.MemberIndex_A][2].Split(new char[]
			{
				'|'
			})[4];
		}
		else if (this.Show_ID == 1)
		{
			// With Show_ID 1, the A member comes from Member_Other_qu rather than Member_other.
			// MemberShow relies on this when it excludes that entry in the A22 branch.
			this.SexID_Other = Mainload.Member_Other_qu[this.ShijiaIndex_A][this.MemberIndex_A][2].Split(new char[]
			{
				'|'
			})[4];
		}
		else
		{
			// Show_ID 2, 3 and any other value share the Member_other source with Show_ID 0.
			this.SexID_Other = Mainload.Member_other[this.ShijiaIndex_A][this.MemberIndex_A][2].Split(new char[]
			{
				'|'
			})[4];
		}
	}

	/// <summary>
	/// Sets the captions of the two toggles and chooses which scroll view is visible. The view
	/// choice must agree with where MemberShow parents the buttons for the same action, or the
	/// visible grid stays empty.
	/// </summary>
	private void OnEnableShow()
	{
		// A0 with "0" and A3 with "1" each get their own caption pair. Every other combination
		// falls to the default pair at the else.
		if (this.ActID_Click == "A0" && this.SexID_Other == "0")
		{
			// Each AllText.Text_UIA row is indexed by Mainload.SetData[4], the same column used
			// for every caption in this class.
			base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[624][Mainload.SetData[4]];
			base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[625][Mainload.SetData[4]];
		}
		else if (this.ActID_Click == "A3" && this.SexID_Other == "1")
		{
			base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[622][Mainload.SetData[4]];
			base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[623][Mainload.SetData[4]];
		}
		else
		{
			// This default pair also covers A22 and the other cases whose toggles are hidden just
			// below. Their captions are set but not seen.
			base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
			base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
		}
		// A22, A0 with "1" and A3 with "0" are exactly the cases MemberShow fills under
		// AllMemberB. For them, both toggles and the AllMember grid are hidden.
		if (this.ActID_Click == "A22" || (this.ActID_Click == "A0" && this.SexID_Other == "1") || (this.ActID_Click == "A3" && this.SexID_Other == "0"))
		{
			// With the toggles hidden, SelectA and SelectB cannot be clicked, so is_CitySame stays
			// wherever OnEnable left it.
			base.transform.Find("SelectA").gameObject.SetActive(false);
			base.transform.Find("SelectB").gameObject.SetActive(false);
			base.transform.Find("AllMember").gameObject.SetActive(false);
			base.transform.Find("AllMemberB").gameObject.SetActive(true);
		}
		else
		{
			// All remaining actions use the toggles and the AllMember grid. Which toggle is
			// interactable is set afterwards by SelectA or SelectB.
			base.transform.Find("SelectA").gameObject.SetActive(true);
			base.transform.Find("SelectB").gameObject.SetActive(true);
			base.transform.Find("AllMember").gameObject.SetActive(true);
			base.transform.Find("AllMemberB").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears both grids, then scans Mainload lists for the branch chosen by ActID_Click and
	/// SexID_Other, creating one button per passing entry. shownCount runs across every loop of a
	/// branch, so Member_now and Member_qu buttons form one continuous grid. Each button is named
	/// with its index in the source list; ShowId is 16 for Member_now, 17 for Member_qu and 35 for
	/// Member_Other_qu. Action codes named in no branch produce an empty grid and leave TipA
	/// unchanged.
	/// </summary>
	private void MemberShow()
	{
		// Counts the buttons placed so far. It feeds both the grid position of each new button and
		// the final content height.
		int shownCount = 0;
		// Object.Destroy is deferred to the end of the frame. childCount and GetChild(i) therefore
		// stay stable while this loop runs, and every old child is reached. The old buttons still
		// exist until then, but the new ones are placed by explicit localPosition, so they do not
		// interfere.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		// AllMemberB is cleared on every call, whichever view is visible. A different action on
		// the next opening therefore finds no stale buttons in the hidden grid.
		for (int j = 0; j < base.transform.Find("AllMemberB").Find("Viewport").Find("Content").childCount; j++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMemberB").Find("Viewport").Find("Content").GetChild(j).gameObject);
		}
		// Branch for A3 with "1" and A0 with "0". Buttons go under AllMember, the view
		// OnEnableShow shows for these cases.
		if ((this.ActID_Click == "A3" && this.SexID_Other == "1") || (this.ActID_Click == "A0" && this.SexID_Other == "0"))
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[886][Mainload.SetData[4]];
			// An entry needs piece 4 of field 4 to differ from SexID_Other, field 6 as an integer
			// of at least OldFenjie[1], and field 15 of "0" or "16". Same-place mode also needs
			// field 26 in {0,2,4,5,6}. The other mode needs field 26 in {1,3} and
			// FormulaData.isCanNaQie(-1, k) true; short-circuiting means that call is made only in
			// that mode.
			for (int k = 0; k < Mainload.Member_now.Count; k++)
			{
				if ((this.is_CitySame && !(this.SexID_Other == Mainload.Member_now[k][4].Split(new char[]
				{
					'|'
				})[4]) && int.Parse(Mainload.Member_now[k][6]) >= Mainload.OldFenjie[1] && (Mainload.Member_now[k][26] == "0" || Mainload.Member_now[k][26] == "2" || Mainload.Member_now[k][26] == "4" || Mainload.Member_now[k][26] == "5" || Mainload.Member_now[k][26] == "6") && (Mainload.Member_now[k][15] == "0" || Mainload.Member_now[k][15] == "16")) || (!this.is_CitySame && !(this.SexID_Other == Mainload.Member_now[k][4].Split(new char[]
				{
					'|'
				})[4]) && FormulaData.isCanNaQie(-1, k) && int.Parse(Mainload.Member_now[k][6]) >= Mainload.OldFenjie[1] && (Mainload.Member_now[k][26] == "1" || Mainload.Member_now[k][26] == "3") && (Mainload.Member_now[k][15] == "0" || Mainload.Member_now[k][15] == "16")))
				{
					// The button is created without a parent and reparented afterwards. SetParent
					// keeps world transforms by default, which is why localScale and localPosition
					// are written right after it.
					GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
					// The name holds k, the Member_now index, as text.
					memberButton.name = k.ToString();
					memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
					memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
					// Column = shownCount % 4, 92 units apart from x 52. Row = floor(shownCount /
					// 4), 115 units down from y -65. Example: shownCount 5 gives column 1, row 1,
					// so the button sits at (144, -180).
					memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
					shownCount++;
				}
			}
		}
		else if ((this.ActID_Click == "A3" && this.SexID_Other == "0") || (this.ActID_Click == "A0" && this.SexID_Other == "1"))
		{
			// Branch for A3 with "0" and A0 with "1". It ignores is_CitySame, since its toggles
			// are hidden, and parents its buttons under AllMemberB.
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1046][Mainload.SetData[4]];
			for (int l = 0; l < Mainload.Member_now.Count; l++)
			{
				// Entries need field 6 of at least OldFenjie[1], piece 4 of field 4 different from
				// SexID_Other, and field 26 in {0,2,4,5,6}.
				if (int.Parse(Mainload.Member_now[l][6]) >= Mainload.OldFenjie[1] && !(this.SexID_Other == Mainload.Member_now[l][4].Split(new char[]
				{
					'|'
				})[4]) && (Mainload.Member_now[l][26] == "0" || Mainload.Member_now[l][26] == "2" || Mainload.Member_now[l][26] == "4" || Mainload.Member_now[l][26] == "5" || Mainload.Member_now[l][26] == "6"))
				{
					// Field 15 must be exactly "0", and field 12 is split twice: first on '|',
					// then that first piece on '@'. Part 0 must not be "5". Example: "5@a@b@c|..."
					// gives part 0 "5", which excludes the entry.
					if (Mainload.Member_now[l][15] == "0" && Mainload.Member_now[l][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = l.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
						// AllMemberB is the grid OnEnableShow made visible for this branch.
						// Buttons placed in AllMember here would be hidden.
						memberButton.transform.SetParent(base.transform.Find("AllMemberB").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ActID_Click == "A1" || this.ActID_Click == "A2" || this.ActID_Click == "A4" || this.ActID_Click == "A5" || this.ActID_Click == "A6" || this.ActID_Click == "A7" || this.ActID_Click == "A8" || this.ActID_Click == "A10" || this.ActID_Click == "A14" || this.ActID_Click == "A15" || this.ActID_Click == "A21" || this.ActID_Click == "A24" || this.ActID_Click == "A25" || this.ActID_Click == "A26")
		{
			// Branch shared by fourteen action codes. A Member_now entry passes the place test in
			// one of two ways. Either field 15 is "0" and the id reached through Fudi_now, at the
			// row given by field 3's first piece, matches MemberOtherCityID; or field 15 is "16",
			// field 12's '@' part 0 is "5", part 2 is not "0" and part 3 matches. In the other
			// mode each "matches" becomes "differs".
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
			for (int m = 0; m < Mainload.Member_now.Count; m++)
			{
				// The Fudi_now lookup comes first in the first alternative, and again in the
				// third, for the other mode. It therefore runs for every entry, whatever field 15
				// holds. Field 3's first piece must parse as a valid Fudi_now row, or int.Parse or
				// the indexer throws.
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[m][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[m][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[m][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[m][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[m][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[m][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[m][15] == "16"))
				{
					// Place-qualified entries also need field 6 of at least OldFenjie[0]. The
					// A11/A12 branch applies the same place test with OldFenjie[1] instead.
					if (int.Parse(Mainload.Member_now[m][6]) >= Mainload.OldFenjie[0])
					{
						// Same creation steps as above, with ShowId 16 and the name holding m.
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = m.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
			// Member_qu is scanned after Member_now with the same shownCount, so its buttons
			// continue the grid. Its place test is only the Fudi_now row from field 4's first
			// piece, with no field 12 alternative and no threshold.
			for (int n = 0; n < Mainload.Member_qu.Count; n++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[n][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[n][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					// Only Member_qu entries whose field 11 is "0" get a button.
					if (Mainload.Member_qu[n][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						// The name holds the Member_qu index n. The same number can also name a
						// Member_now button in this grid; ShowId 17 is what tells them apart.
						memberButton.name = n.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 17;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ActID_Click == "A22")
		{
			// A22 lists entries of Member_Other_qu at ShijiaIndex_A whose field 2 piece 1 is "-1"
			// and whose field 9 is "0". Neither is_CitySame nor MemberOtherCityID is consulted.
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1047][Mainload.SetData[4]];
			for (int otherQuIndex = 0; otherQuIndex < Mainload.Member_Other_qu[this.ShijiaIndex_A].Count; otherQuIndex++)
			{
				if (Mainload.Member_Other_qu[this.ShijiaIndex_A][otherQuIndex][2].Split(new char[]
				{
					'|'
				})[1] == "-1" && Mainload.Member_Other_qu[this.ShijiaIndex_A][otherQuIndex][9] == "0")
				{
					bool isShown = true;
					// With Show_ID 1, OnEnableData read the A member from this same list at
					// MemberIndex_A. That index is skipped here so the member is not offered as
					// its own partner.
					if (this.Show_ID == 1 && otherQuIndex == this.MemberIndex_A)
					{
						isShown = false;
					}
					if (isShown)
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = otherQuIndex.ToString();
						// Beyond the name, the button gets ShowId 35 and the outer ShijiaIndex.
						// Together these identify a Member_Other_qu entry.
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 35;
						memberButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = this.ShijiaIndex_A;
						// Parented under AllMemberB, the view OnEnableShow shows for A22.
						memberButton.transform.SetParent(base.transform.Find("AllMemberB").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ActID_Click == "A11" || this.ActID_Click == "A12")
		{
			// A11 and A12 reuse the caption and place tests of the fourteen-code branch. Only the
			// Member_now threshold differs.
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
			for (int nowIndex = 0; nowIndex < Mainload.Member_now.Count; nowIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16"))
				{
					// The threshold here is OldFenjie[1] rather than OldFenjie[0].
					if (int.Parse(Mainload.Member_now[nowIndex][6]) >= Mainload.OldFenjie[1])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = nowIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
			// This Member_qu pass is identical to the one in the fourteen-code branch: Fudi_now
			// place test, field 11 "0", ShowId 17.
			for (int quIndex = 0; quIndex < Mainload.Member_qu.Count; quIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[quIndex][11] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = quIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 17;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ActID_Click == "A20")
		{
			// A20 applies the fourteen-code branch's place test and OldFenjie[0] threshold. It
			// then keeps only entries that appear in Horse_Have.
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1048][Mainload.SetData[4]];
			for (int nowIndex = 0; nowIndex < Mainload.Member_now.Count; nowIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16"))
				{
					if (int.Parse(Mainload.Member_now[nowIndex][6]) >= Mainload.OldFenjie[0])
					{
						// Linear scan: an entry qualifies if any Horse_Have row has field 6 equal
						// to the member's field 0, and the first hit stops the scan. Cost grows
						// with the member count times the Horse_Have count.
						bool hasHorse = false;
						for (int horseIndex = 0; horseIndex < Mainload.Horse_Have.Count; horseIndex++)
						{
							if (Mainload.Horse_Have[horseIndex][6] == Mainload.Member_now[nowIndex][0])
							{
								hasHorse = true;
								break;
							}
						}
						if (hasHorse)
						{
							GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
							memberButton.name = nowIndex.ToString();
							memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
							memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
							memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
							memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
							shownCount++;
						}
					}
				}
			}
			for (int quIndex = 0; quIndex < Mainload.Member_qu.Count; quIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					if (Mainload.Member_qu[quIndex][11] == "0")
					{
						// The same ownership scan for Member_qu, matching Horse_Have field 6
						// against Member_qu field 0.
						bool hasHorse = false;
						for (int horseIndex = 0; horseIndex < Mainload.Horse_Have.Count; horseIndex++)
						{
							if (Mainload.Horse_Have[horseIndex][6] == Mainload.Member_qu[quIndex][0])
							{
								hasHorse = true;
								break;
							}
						}
						if (hasHorse)
						{
							GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
							memberButton.name = quIndex.ToString();
							memberButton.transform.GetComponent<PerMemberBT>().ShowId = 17;
							memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
							memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
							memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
							shownCount++;
						}
					}
				}
			}
		}
		else if (this.ActID_Click == "A9")
		{
			// A9 adds to the fourteen-code branch's tests one extra condition: piece 6 of the '|'
			// record must equal "5".
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1604][Mainload.SetData[4]];
			for (int nowIndex = 0; nowIndex < Mainload.Member_now.Count; nowIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16"))
				{
					// For Member_now, the record with piece 6 is field 4, the same field whose
					// piece 4 is compared against SexID_Other above.
					if (int.Parse(Mainload.Member_now[nowIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[nowIndex][4].Split(new char[]
					{
						'|'
					})[6] == "5")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = nowIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
			for (int quIndex = 0; quIndex < Mainload.Member_qu.Count; quIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					// Member_qu keeps that '|' record in field 2, where Member_now keeps it in
					// field 4. The index differs between the two lists.
					if (Mainload.Member_qu[quIndex][11] == "0" && Mainload.Member_qu[quIndex][2].Split(new char[]
					{
						'|'
					})[6] == "5")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = quIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 17;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		else if (this.ActID_Click == "A23")
		{
			// A23 mirrors A9, with a different caption and with the piece 6 value "1" in place of
			// "5".
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1019][Mainload.SetData[4]];
			for (int nowIndex = 0; nowIndex < Mainload.Member_now.Count; nowIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (this.is_CitySame && this.MemberOtherCityID == Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[nowIndex][3].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0] && Mainload.Member_now[nowIndex][15] == "0") || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[3] && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[0] == "5" && Mainload.Member_now[nowIndex][12].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[2] != "0" && Mainload.Member_now[nowIndex][15] == "16"))
				{
					// Same split of field 4 as in A9, compared against "1".
					if (int.Parse(Mainload.Member_now[nowIndex][6]) >= Mainload.OldFenjie[0] && Mainload.Member_now[nowIndex][4].Split(new char[]
					{
						'|'
					})[6] == "1")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = nowIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 16;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
			for (int quIndex = 0; quIndex < Mainload.Member_qu.Count; quIndex++)
			{
				if ((this.is_CitySame && this.MemberOtherCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]) || (!this.is_CitySame && this.MemberOtherCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[quIndex][4].Split(new char[]
				{
					'|'
				})[0])][0].Split(new char[]
				{
					'|'
				})[0]))
				{
					// Member_qu again uses field 2 for the piece 6 test, with field 11 required to
					// be "0".
					if (Mainload.Member_qu[quIndex][11] == "0" && Mainload.Member_qu[quIndex][2].Split(new char[]
					{
						'|'
					})[6] == "1")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.perMemberBTA);
						memberButton.name = quIndex.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 17;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
			}
		}
		// Sizes AllMember's Content to 100 plus 115 for each started row of four, so every row can
		// be scrolled into view. Example: 5 buttons give ceil(5/4) = 2 rows, for a height of 330;
		// no buttons give 100.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
	}

	/// <summary>
	/// Switches to same-place mode and rebuilds the grid.
	/// </summary>
	private void SelectA()
	{
		this.is_CitySame = true;
		// TiliCostIndex goes back to 0 whenever same-place mode is chosen, undoing any 1 set by
		// SelectB.
		Mainload.TiliCostIndex = 0;
		// Disabling the pressed toggle and enabling the other leaves only the opposite mode
		// selectable. Repeated clicks therefore cannot rebuild the same list.
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		this.MemberShow();
	}

	/// <summary>
	/// Switches to the different-place mode and rebuilds the grid.
	/// </summary>
	private void SelectB()
	{
		this.is_CitySame = false;
		// TiliCostIndex becomes 0 for A3 (either SexID_Other) and for A0 with "0", and 1 for every
		// other action. Example: A7 through SelectB leaves it at 1 until SelectA or the next
		// enable resets it.
		if (this.ActID_Click == "A3" || (this.ActID_Click == "A0" && this.SexID_Other == "0"))
		{
			Mainload.TiliCostIndex = 0;
		}
		else
		{
			Mainload.TiliCostIndex = 1;
		}
		// Mirrors SelectA's toggle states, so the pressed button is the one disabled.
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		this.MemberShow();
	}

	/// <summary>
	/// Routes the chosen index and class id by ActID_Click. A0 and A3 may refuse the pick with a
	/// tip. A0, A3 and A5 store it on the parent and open PanelE or PanelF. A22 fills ActShowPanelA
	/// and opens PanelG. The remaining coded actions fill ActShowPanelA, set its ShowID, activate
	/// it and close the member panels. An ActID_Click with no branch does nothing.
	/// </summary>
	public void SelectBT(int MemberIndexB, int MemberClassID)
	{
		if (this.ActID_Click == "A0")
		{
			// A0 accepts at once if piece 4 of field 4 of the Member_now entry at MemberIndexB is
			// "0". Otherwise FormulaData.isHaveHouseMemberNow(MemberIndexB) must return true.
			if (Mainload.Member_now[MemberIndexB][4].Split(new char[]
			{
				'|'
			})[4] == "0")
			{
				// The pick is stored on the parent before PanelE is activated, so the values are
				// in place when PanelE becomes active.
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B = MemberIndexB;
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID = MemberClassID;
				base.transform.parent.Find("PanelE").gameObject.SetActive(true);
				// Only this picker is hidden; the parent stays active with PanelE showing.
				base.gameObject.SetActive(false);
			}
			else if (FormulaData.isHaveHouseMemberNow(MemberIndexB))
			{
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B = MemberIndexB;
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID = MemberClassID;
				base.transform.parent.Find("PanelE").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
			else
			{
				// A refusal only queues a tip: Tip_Show gets a two-item list of "1" and the text
				// from Text_TipShow[7]. The picker stays open, so another entry can be chosen.
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[7][Mainload.SetData[4]]
				});
			}
		}
		else if (this.ActID_Click == "A3")
		{
			// A3 mirrors A0, except that it accepts at once on "1" instead of "0".
			if (Mainload.Member_now[MemberIndexB][4].Split(new char[]
			{
				'|'
			})[4] == "1")
			{
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B = MemberIndexB;
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID = MemberClassID;
				base.transform.parent.Find("PanelE").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
			else if (FormulaData.isHaveHouseMemberNow(MemberIndexB))
			{
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B = MemberIndexB;
				base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID = MemberClassID;
				base.transform.parent.Find("PanelE").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"1",
					AllText.Text_TipShow[7][Mainload.SetData[4]]
				});
			}
		}
		else if (this.ActID_Click == "A1")
		{
			// This hand-off sequence is shared by most actions. ShijiaIndexB is -1 for every
			// action except A22, which passes ShijiaIndex_A.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			// ShowID comes from a fixed pair per action: the first value for Show_ID 0, 2 or 3,
			// the second for 1. For A1 that is 1 or 2. Any other Show_ID leaves ShowID as it was.
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 1;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 2;
			}
			// All fields are assigned before activation, so an OnEnable on ActShowPanelA already
			// sees them.
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			// SendMessage calls CloseMemberPanel on every component of the grandparent object.
			// With the default options, Unity logs an error if no component has that method.
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			// Show_ID 0 and 1 hide the grandparent's PanelA; 2 and 3 hide PerMemberShijiaPanelB.
			// Any other value hides neither.
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			// The parent's PanelA is switched back on before the parent is deactivated. The next
			// time the parent opens, it therefore starts on PanelA rather than on this picker.
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			// Deactivating the parent after this object is safe, because no further calls in this
			// method touch either object.
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A2")
		{
			// Same hand-off as A1, with ShowID 3 or 4.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 3;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 4;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A4")
		{
			// Same hand-off as A1, with ShowID 7 or 8.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 7;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 8;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A5")
		{
			// A5 keeps the choice on the parent and opens PanelF. ActShowPanelA, the grandparent's
			// panels and the parent's active state are left untouched.
			base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberIndex_B = MemberIndexB;
			base.transform.parent.GetComponent<Act_MemberOtherOrQu>().MemberB_ClassID = MemberClassID;
			base.transform.parent.Find("PanelF").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A6")
		{
			// Same hand-off as A1, with ShowID 11 or 12.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 11;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 12;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A7")
		{
			// Same hand-off as A1, with ShowID 13 or 14.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 13;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 14;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A8")
		{
			// Same hand-off as A1, with ShowID 15 or 16.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 15;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 16;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A9")
		{
			// Same hand-off as A1, with ShowID 17 or 18.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 17;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 18;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A10")
		{
			// Same hand-off as A1, with ShowID 19 or 20.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 19;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 20;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A11")
		{
			// Same hand-off as A1, with ShowID 21 or 22.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 21;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 22;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A12")
		{
			// Same hand-off as A1, with ShowID 23 or 24.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 23;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 24;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A14")
		{
			// Same hand-off as A1, with ShowID 25 or 26.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 25;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 26;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A15")
		{
			// Same hand-off as A1, with ShowID 27 or 28.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 27;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 28;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A20")
		{
			// Same hand-off as A1, with ShowID 36 or 37.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 36;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 37;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A21")
		{
			// Same hand-off as A1, with ShowID 38 or 39.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 38;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 39;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A22")
		{
			// A22 fills ActShowPanelA but sets no ShowID and does not activate it. It opens the
			// parent's PanelG instead and leaves the parent and grandparent panels as they are.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			// ShijiaIndexB is set to ShijiaIndex_A because the A22 list is built from
			// Member_Other_qu at that same outer index.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			base.transform.parent.Find("PanelG").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A23")
		{
			// Same hand-off as A1, with ShowID 42 or 43.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 42;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 43;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A24")
		{
			// Same hand-off as A1, with ShowID 134 or 135.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 134;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 135;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A25")
		{
			// Same hand-off as A1, with ShowID 138 or 139.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 138;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 139;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
		else if (this.ActID_Click == "A26")
		{
			// Same hand-off as A1, with ShowID 142 or 143.
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = this.ShijiaIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = this.MemberIndex_A;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = MemberIndexB;
			base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = MemberClassID;
			if (this.Show_ID == 0 || this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 142;
			}
			else if (this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 143;
			}
			base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
			base.transform.parent.parent.SendMessage("CloseMemberPanel");
			if (this.Show_ID == 0 || this.Show_ID == 1)
			{
				base.transform.parent.parent.Find("PanelA").gameObject.SetActive(false);
			}
			else if (this.Show_ID == 2 || this.Show_ID == 3)
			{
				base.transform.parent.parent.Find("PerMemberShijiaPanelB").gameObject.SetActive(false);
			}
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
			base.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns to the parent's PanelA without writing anything to the parent, so no pick is
	/// recorded. TiliCostIndex keeps whatever SelectA or SelectB last set.
	/// </summary>
	private void CloseBT()
	{
		base.transform.parent.Find("PanelA").gameObject.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Piece 4 of field 2 of the A member's record. It is compared as "0" or "1" in the A0 and A3
	/// branches, and against piece 4 of field 4 of each Member_now entry.
	/// </summary>
	private string SexID_Other;

	/// <summary>
	/// Copied from the parent on enable. Values 0 to 3 choose the source of MemberOtherCityID, the
	/// record list for SexID_Other, the ShowID pair in SelectBT and which grandparent panel is
	/// hidden.
	/// </summary>
	private int Show_ID;

	/// <summary>
	/// Outer index into ShiJia_Now, Member_other and Member_Other_qu. It is also passed through to
	/// ActShowPanelA.
	/// </summary>
	private int ShijiaIndex_A;

	/// <summary>
	/// Index of the A member inside Member_other or Member_Other_qu at ShijiaIndex_A, chosen by
	/// Show_ID.
	/// </summary>
	private int MemberIndex_A;

	/// <summary>
	/// Action code copied from the parent. It selects the filter branch in MemberShow, the captions
	/// and the hand-off in SelectBT.
	/// </summary>
	private string ActID_Click;

	/// <summary>
	/// True selects the equality version of every place test in MemberShow, false the inequality
	/// version. It is set by SelectA, SelectB or the A22 path in OnEnable.
	/// </summary>
	private bool is_CitySame;

	/// <summary>
	/// Prefab loaded in Awake and cloned once for every entry that passes a filter.
	/// </summary>
	private GameObject perMemberBTA;

	/// <summary>
	/// Place id the member lists are compared against. It is rebuilt only for Show_ID 0 to 3.
	/// </summary>
	private string MemberOtherCityID;
}
