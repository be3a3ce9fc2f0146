/*
 * Shows a scrollable grid of candidate family members or retainers for a war event and passes the
 * chosen one to a sibling panel. The caller sets ShowID (0 to 4) before activating the object.
 * OnEnable reads that mode, stores the event's city in ComeToCityID, decides which tabs and which
 * of the two scroll lists (AllMember or AllMemberB) are visible, and builds the first list. Tabs A
 * and B set is_CitySame and Mainload.TiliCostIndex and rebuild through MemberShow (modes 0 to 3)
 * or MemberShowB (mode 4). Tab C lists retainers from MenKe_Now. Each entry is an instance of a
 * Resources prefab with a PerMemberBT component, and the public SelectMember method routes a pick
 * to PanelA or PanelE according to the mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WarEventInfoPanelB : MonoBehaviour
{
	/// <summary>
	/// Loads the entry prefab once. Every list builder instantiates PerMemberA, so Awake must run
	/// before any list is built.
	/// </summary>
	private void Awake()
	{
		this.PerMemberA = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		// The buttons are found by child name, so the prefab hierarchy must contain CloseBT,
		// SelectA, SelectB and SelectC. Unity runs OnEnable before Start on the first activation,
		// so the first list is built before these listeners exist; OnEnable calls SelectA directly
		// rather than waiting for a click.
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectA));
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectB));
		base.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectC));
	}

	private void OnEnable()
	{
		// ComeToCityID and MenkeNumLast must be set before any list is built, because the city
		// filters and the Update change check read them.
		this.OnEnableData();
		// Modes 1, 3 and 4 use tabs and the AllMember list. Modes 0 and 2 hide every tab and use
		// only AllMemberB.
		if (this.ShowID != 0 && this.ShowID != 2)
		{
			// Mode 4 has only two tabs. A and B reuse text entries 1566 and 267, and the list is
			// built by MemberShowB.
			if (this.ShowID == 4)
			{
				base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1566][Mainload.SetData[4]];
				base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
				base.transform.Find("SelectA").gameObject.SetActive(true);
				base.transform.Find("SelectB").gameObject.SetActive(true);
				base.transform.Find("SelectC").gameObject.SetActive(false);
				base.transform.Find("AllMember").gameObject.SetActive(true);
				base.transform.Find("AllMemberB").gameObject.SetActive(false);
				// SelectA opens tab A. It resets is_CitySame and TiliCostIndex, marks A as the
				// active tab and builds its list.
				this.SelectA();
			}
			else
			{
				base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
				base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
				base.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[267][Mainload.SetData[4]];
				base.transform.Find("SelectA").gameObject.SetActive(true);
				base.transform.Find("SelectB").gameObject.SetActive(true);
				base.transform.Find("SelectC").gameObject.SetActive(true);
				base.transform.Find("AllMember").gameObject.SetActive(true);
				base.transform.Find("AllMemberB").gameObject.SetActive(false);
				this.SelectA();
			}
		}
		else
		{
			base.transform.Find("SelectA").gameObject.SetActive(false);
			base.transform.Find("SelectB").gameObject.SetActive(false);
			base.transform.Find("SelectC").gameObject.SetActive(false);
			base.transform.Find("AllMember").gameObject.SetActive(false);
			base.transform.Find("AllMemberB").gameObject.SetActive(true);
			// The tab handlers are skipped in these modes, so the cost index is reset here
			// instead.
			Mainload.TiliCostIndex = 0;
			this.MemberShow(0);
		}
	}

	private void Update()
	{
		// Rebuilds the retainer list, while its tab is shown, whenever the MenKe_Now count changes.
		// A change that keeps the count the same is not picked up. MemberShow does nothing in mode 4.
		if (this.MenkeNumLast != Mainload.MenKe_Now.Count)
		{
			this.MenkeNumLast = Mainload.MenKe_Now.Count;
			// A non-interactable SelectC button is how the code marks tab C as active.
			if (this.ShowID != 0 && this.ShowID != 2 && !base.transform.Find("SelectC").GetComponent<Button>().interactable)
			{
				this.MemberShow(1);
			}
		}
	}

	/// <summary>
	/// Modes 1, 2 and 3 take the city as the first '|' field of column 3 of the clicked war event.
	/// Mode 0 gets "-1". Mode 4 does not assign the city here.
	/// </summary>
	private void OnEnableData()
	{
		this.MenkeNumLast = Mainload.MenKe_Now.Count;
		if (this.ShowID == 1 || this.ShowID == 2 || this.ShowID == 3)
		{
			this.ComeToCityID = Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split(new char[]
			{
				'|'
			})[0];
		}
		else if (this.ShowID == 0)
		{
			this.ComeToCityID = "-1";
		}
	}

	/// <summary>
	/// Builds the mode 4 list and does nothing in other modes. id 0 lists members whose column 4
	/// (or column 2 for Member_qu) has "4" as its seventh '|' field. id 1 lists retainers whose
	/// column 2 meets the same test.
	/// </summary>
	private void MemberShowB(int id)
	{
		if (this.ShowID == 4)
		{
			base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1616][Mainload.SetData[4]];
			// Destroy is deferred to the end of the frame, so childCount stays stable and indexing
			// by i reaches every old entry.
			for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
			{
				UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
			}
			int shownCount = 0;
			if (id == 0)
			{
				for (int j = 0; j < Mainload.Member_now.Count; j++)
				{
					// A Member_now row also needs column 6 to be at least OldFenjie[0]. Member_qu
					// rows below have no such threshold.
					if (Mainload.Member_now[j][4].Split(new char[]
					{
						'|'
					})[6] == "4" && int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[0])
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						// Each button is named after its row index in the list it came from.
						// ShowId records which list and mode produced it: 184 for Member_now, 77
						// for Member_qu and 99 for MenKe_Now.
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 184;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						// Five-column grid with a 95 px column step and a 120 px row step. For
						// example, shownCount 7 gives column 2 and row 1, so the position is (245, -185).
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)shownCount / 5f)), 0f);
						shownCount++;
					}
				}
				// Member_qu entries continue the same shownCount, so they follow the Member_now
				// entries in the one grid.
				for (int k = 0; k < Mainload.Member_qu.Count; k++)
				{
					if (Mainload.Member_qu[k][2].Split(new char[]
					{
						'|'
					})[6] == "4")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = k.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 77;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)shownCount / 5f)), 0f);
						shownCount++;
					}
				}
			}
			else if (id == 1)
			{
				for (int l = 0; l < Mainload.MenKe_Now.Count; l++)
				{
					if (Mainload.MenKe_Now[l][2].Split(new char[]
					{
						'|'
					})[6] == "4")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = l.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 99;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(55 + 95 * (shownCount % 5)), (float)(-65 - 120 * Mathf.FloorToInt((float)shownCount / 5f)), 0f);
						shownCount++;
					}
				}
			}
			// Content height is 65 + 115 × ceil(shownCount / 4). For example, 9 entries give 3 rows and a
			// height of 410.
			base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
		}
	}

	/// <summary>
	/// Builds the list for modes 0 to 3 and does nothing in mode 4. Both scroll contents are
	/// cleared first, so switching tabs never leaves stale entries in the hidden list. id 0 shows
	/// the mode's member list; id 1 shows free retainers.
	/// </summary>
	private void MemberShow(int id)
	{
		if (this.ShowID != 4)
		{
			for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
			{
				UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
			}
			for (int j = 0; j < base.transform.Find("AllMemberB").Find("Viewport").Find("Content").childCount; j++)
			{
				UnityEngine.Object.Destroy(base.transform.Find("AllMemberB").Find("Viewport").Find("Content").GetChild(j).gameObject);
			}
			int shownCount = 0;
			if (id == 0)
			{
				// Mode 0 fills AllMemberB with Member_now rows whose column 12 first '|' segment,
				// split by '@', reads "5" at index 0, at least 4 at index 1 and at least 1 at
				// index 2, and whose column 15 is "16" or "0".
				if (this.ShowID == 0)
				{
					base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[575][Mainload.SetData[4]];
					for (int k = 0; k < Mainload.Member_now.Count; k++)
					{
						if (Mainload.Member_now[k][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && int.Parse(Mainload.Member_now[k][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1]) >= 4 && int.Parse(Mainload.Member_now[k][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2]) >= 1 && (Mainload.Member_now[k][15] == "16" || Mainload.Member_now[k][15] == "0"))
						{
							GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
							memberButton.name = k.ToString();
							memberButton.transform.GetComponent<PerMemberBT>().ShowId = 73;
							memberButton.transform.SetParent(base.transform.Find("AllMemberB").Find("Viewport").Find("Content"));
							memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
							// Four-column grid with a 92 px column step and a 115 px row step. For
							// example, shownCount 5 gives column 1 and row 1, so the position is (144,
							// -180).
							memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
							shownCount++;
						}
					}
					// With no matches, the content height stays at the base 65.
					base.transform.Find("AllMemberB").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
				}
				else if (this.ShowID == 1)
				{
					// Mode 1 fills AllMember and applies the city test under is_CitySame.
					base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
					for (int l = 0; l < Mainload.Member_now.Count; l++)
					{
						// A row passes in one of two ways. Either column 15 is "0" and the city of
						// its Fudi_now entry (indexed by the first field of column 3) is tested
						// against ComeToCityID, or column 15 is "16", the column 12 segment has
						// "5" at index 0 and a non-"0" value at index 2, and its '@' index 3 is
						// tested against ComeToCityID. Tab A requires the cities to be equal and
						// tab B requires them to differ.
						if ((this.is_CitySame && this.ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[l][3].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0] && Mainload.Member_now[l][15] == "0") || (this.is_CitySame && this.ComeToCityID == Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[3] && Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] != "0" && Mainload.Member_now[l][15] == "16") || (!this.is_CitySame && this.ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[l][3].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0] && Mainload.Member_now[l][15] == "0") || (!this.is_CitySame && this.ComeToCityID != Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[3] && Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_now[l][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] != "0" && Mainload.Member_now[l][15] == "16"))
						{
							// Column 6 must also reach OldFenjie[1].
							if (int.Parse(Mainload.Member_now[l][6]) >= Mainload.OldFenjie[1])
							{
								GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
								memberButton.name = l.ToString();
								memberButton.transform.GetComponent<PerMemberBT>().ShowId = 73;
								memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
								memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
								memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
								shownCount++;
							}
						}
					}
					for (int m = 0; m < Mainload.Member_qu.Count; m++)
					{
						// A Member_qu row is placed by the Fudi_now entry named in the first field
						// of column 4, using the same equal-or-different rule, and it is listed
						// only when column 11 is "0".
						if ((this.is_CitySame && this.ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[m][4].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0]) || (!this.is_CitySame && this.ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[m][4].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0]))
						{
							if (Mainload.Member_qu[m][11] == "0")
							{
								GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
								memberButton.name = m.ToString();
								memberButton.transform.GetComponent<PerMemberBT>().ShowId = 77;
								memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
								memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
								memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
								shownCount++;
							}
						}
					}
					base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
				}
				else if (this.ShowID == 2)
				{
					// Mode 2 fills AllMemberB with no city test. A row needs column 6 at or above
					// OldFenjie[1] and column 15 equal to "0", and its column 12 segment must
					// either not start with "5" or pass FormulaData.is_WuGuan.
					base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[380][Mainload.SetData[4]];
					for (int n = 0; n < Mainload.Member_now.Count; n++)
					{
						if (int.Parse(Mainload.Member_now[n][6]) >= Mainload.OldFenjie[1])
						{
							if (Mainload.Member_now[n][12].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[0] != "5" || FormulaData.is_WuGuan(Mainload.Member_now[n][12].Split(new char[]
							{
								'|'
							})[0]))
							{
								if (Mainload.Member_now[n][15] == "0")
								{
									GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
									memberButton.name = n.ToString();
									memberButton.transform.GetComponent<PerMemberBT>().ShowId = 74;
									memberButton.transform.SetParent(base.transform.Find("AllMemberB").Find("Viewport").Find("Content"));
									memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
									memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
									shownCount++;
								}
							}
						}
					}
					base.transform.Find("AllMemberB").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
				}
				else if (this.ShowID == 3)
				{
					// Mode 3 uses the same filters as mode 1 but tags the buttons with ShowId 76
					// for members and 75 for Member_qu rows, where mode 1 uses 73 and 77.
					base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[514][Mainload.SetData[4]];
					for (int num2 = 0; num2 < Mainload.Member_now.Count; num2++)
					{
						if ((this.is_CitySame && this.ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[num2][3].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0] && Mainload.Member_now[num2][15] == "0") || (this.is_CitySame && this.ComeToCityID == Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[3] && Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] != "0" && Mainload.Member_now[num2][15] == "16") || (!this.is_CitySame && this.ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[num2][3].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0] && Mainload.Member_now[num2][15] == "0") || (!this.is_CitySame && this.ComeToCityID != Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[3] && Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_now[num2][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] != "0" && Mainload.Member_now[num2][15] == "16"))
						{
							if (int.Parse(Mainload.Member_now[num2][6]) >= Mainload.OldFenjie[1])
							{
								GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
								memberButton.name = num2.ToString();
								memberButton.transform.GetComponent<PerMemberBT>().ShowId = 76;
								memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
								memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
								memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
								shownCount++;
							}
						}
					}
					for (int num3 = 0; num3 < Mainload.Member_qu.Count; num3++)
					{
						if ((this.is_CitySame && this.ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_qu[num3][4].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0]) || (!this.is_CitySame && this.ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_qu[num3][4].Split(new char[]
						{
							'|'
						})[0])][0].Split(new char[]
						{
							'|'
						})[0]))
						{
							if (Mainload.Member_qu[num3][11] == "0")
							{
								GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
								memberButton.name = num3.ToString();
								memberButton.transform.GetComponent<PerMemberBT>().ShowId = 75;
								memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
								memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
								memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
								shownCount++;
							}
						}
					}
					base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
				}
			}
			else if (id == 1)
			{
				// Tab C lists retainers whose column 9 has "null" in both '|' fields 1 and 2 and
				// whose column 10 is "0". This list is the same in every mode from 0 to 3.
				for (int num4 = 0; num4 < Mainload.MenKe_Now.Count; num4++)
				{
					if (Mainload.MenKe_Now[num4][9].Split(new char[]
					{
						'|'
					})[1] == "null" && Mainload.MenKe_Now[num4][9].Split(new char[]
					{
						'|'
					})[2] == "null" && Mainload.MenKe_Now[num4][10] == "0")
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
						memberButton.name = num4.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 99;
						memberButton.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (shownCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)shownCount / 4f)), 0f);
						shownCount++;
					}
				}
				base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(65 + 115 * Mathf.CeilToInt((float)shownCount / 4f)));
			}
		}
	}

	/// <summary>
	/// Called with the chosen entry. MemberData[0] and MemberData[1] are passed on to the target
	/// panel in every mode.
	/// </summary>
	public void SelectMember(List<int> MemberData)
	{
		// Modes 0 and 1 share the Act_YiHe action on PanelA, then close this panel.
		if (this.ShowID == 0 || this.ShowID == 1)
		{
			base.transform.parent.Find("PanelA").GetComponent<WarEventInfoPanelA>().Act_YiHe(MemberData[1], MemberData[0]);
			base.gameObject.SetActive(false);
		}
		else if (this.ShowID == 2)
		{
			base.transform.parent.Find("PanelA").GetComponent<WarEventInfoPanelA>().Act_CongJun(MemberData[1]);
			base.gameObject.SetActive(false);
			// Turning the object off and on again re-runs OnEnable, which rebuilds the mode 2 list
			// after the action instead of closing the panel.
			base.gameObject.SetActive(true);
		}
		else if (this.ShowID == 3)
		{
			base.transform.parent.Find("PanelA").GetComponent<WarEventInfoPanelA>().Act_NoZhan(MemberData[1], MemberData[0]);
			base.gameObject.SetActive(false);
		}
		else if (this.ShowID == 4)
		{
			// Mode 4 gives PanelE the city and second fields of the clicked war event's column 3,
			// plus the picked entry. Both parse with int.Parse, so a non-numeric field throws.
			base.transform.parent.Find("PanelE").GetComponent<WarEventInfoPanelE>().CityID_War = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split(new char[]
			{
				'|'
			})[0]);
			base.transform.parent.Find("PanelE").GetComponent<WarEventInfoPanelE>().XianID_War = int.Parse(Mainload.WarEvent_Now[Mainload.WarEventIndex_Click][3].Split(new char[]
			{
				'|'
			})[1]);
			base.transform.parent.Find("PanelE").GetComponent<WarEventInfoPanelE>().MemberClass = MemberData[0];
			base.transform.parent.Find("PanelE").GetComponent<WarEventInfoPanelE>().MemberIndex = MemberData[1];
			// PanelE is activated before PanelA and this panel are hidden, which hands the flow
			// over to PanelE.
			base.transform.parent.Find("PanelE").gameObject.SetActive(true);
			base.transform.parent.Find("PanelA").gameObject.SetActive(false);
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Tab A sets is_CitySame to true and TiliCostIndex to 0. It calls both builders because only
	/// the one matching ShowID does any work.
	/// </summary>
	private void SelectA()
	{
		this.is_CitySame = true;
		Mainload.TiliCostIndex = 0;
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		this.MemberShow(0);
		this.MemberShowB(0);
	}

	/// <summary>
	/// Tab B sets is_CitySame to false and TiliCostIndex to 1. In mode 4 it shows retainers
	/// (MemberShowB(1)) rather than members.
	/// </summary>
	private void SelectB()
	{
		this.is_CitySame = false;
		Mainload.TiliCostIndex = 1;
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		this.MemberShow(0);
		this.MemberShowB(1);
	}

	/// <summary>
	/// Tab C does not change is_CitySame. The cost index depends on whether any Fudi_now entry lies
	/// in the event city.
	/// </summary>
	private void SelectC()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = false;
		bool hasFudiInCity = false;
		// For example, with ComeToCityID "3" and one Fudi_now row whose column 0 begins "3|", the
		// loop stops there and TiliCostIndex becomes 0. With "-1" (mode 0) or no match it becomes
		// 1.
		for (int i = 0; i < Mainload.Fudi_now.Count; i++)
		{
			if (Mainload.Fudi_now[i][0].Split(new char[]
			{
				'|'
			})[0] == this.ComeToCityID)
			{
				hasFudiInCity = true;
				break;
			}
		}
		if (hasFudiInCity)
		{
			Mainload.TiliCostIndex = 0;
		}
		else
		{
			Mainload.TiliCostIndex = 1;
		}
		this.MemberShow(1);
	}

	/// <summary>
	/// Only hides the panel; no selection is sent.
	/// </summary>
	private void CloseBT()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mode chosen by the caller before activation. It selects the tabs, filters, target list and
	/// the action in SelectMember.
	/// </summary>
	public int ShowID;

	/// <summary>
	/// True on tab A and false on tab B. Only the mode 1 and 3 filters read it.
	/// </summary>
	private bool is_CitySame;

	/// <summary>
	/// Retainer count seen at the last check, compared each frame in Update to detect additions or
	/// removals.
	/// </summary>
	private int MenkeNumLast;

	/// <summary>
	/// City of the current war event as a string. It is compared with the first '|' field of
	/// Fudi_now entries and with '@' index 3 of a member's column 12 segment.
	/// </summary>
	private string ComeToCityID;

	/// <summary>
	/// Prefab loaded in Awake and cloned for every list entry.
	/// </summary>
	private GameObject PerMemberA;
}
