/*
 * Drives a four-step pairing panel with ShowID as its state: a clan list (0), the chosen clan's
 * eligible members (1), a second clan list (2) and that clan's members (3). ShijiaSelect and
 * MemberSelect are called from outside to advance the state, and they record the first (C) and
 * second (D) choices in fields. CloseBT steps one state back. The second clan list and the second
 * member list filter on the C fields, so those must be set before states 2 and 3 are drawn.
 * Choosing the D member calls FormulaData.MemberMarry_act, changes clan relations, queues a tip
 * and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Act_MemberHD_BCiHun : MonoBehaviour
{
	/// <summary>
	/// Awake runs before OnEnable, so both prefabs are loaded before the first list is built.
	/// </summary>
	private void Awake()
	{
		this.PerShijiaBTA = (GameObject)Resources.Load("PerShijiaBT");
		this.PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
	}

	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
	}

	/// <summary>
	/// Every showing restarts at the first clan list.
	/// </summary>
	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void OnEnableShow()
	{
		this.Shijia_Show(0);
	}

	/// <summary>
	/// ShowID is stored before the rows are built because the row filters read it. In state 2 the
	/// clan chosen for C is left out, so D always comes from a different list than C.
	/// </summary>
	private void Shijia_Show(int ID)
	{
		this.ShowID = ID;
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1727][Mainload.SetData[4]];
		// Object.Destroy only takes effect at the end of the frame, so childCount and the child
		// indexes stay stable while this loop runs.
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		// The own-clan row, named -1 and leading to Member_now, appears in state 0, and in state 2
		// only when C came from another clan.
		bool showOwnClan = this.ShowID == 0 || (this.ShowID == 2 && this.ShijiaIndexC_Select != -1);
		if (showOwnClan)
		{
			GameObject ownClanButton = UnityEngine.Object.Instantiate<GameObject>(this.PerShijiaBTA);
			ownClanButton.name = (-1).ToString();
			ownClanButton.transform.GetComponent<PerShijiaBT>().ShowID = 9;
			ownClanButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
			ownClanButton.transform.localScale = new Vector3(1f, 1f, 1f);
			// Rows stack downward 55 apart: row 0 sits at y -30 and row 2 at -140.
			ownClanButton.transform.localPosition = new Vector3(190f, (float)(-30 - 55 * rowCount), 0f);
			rowCount++;
		}
		for (int j = 0; j < Mainload.ShiJia_Now.Count; j++)
		{
			bool flag2 = Mainload.ShiJia_Now[j][0] == "0";
			if (flag2)
			{
				bool showClan = this.ShowID == 0 || (this.ShowID == 2 && this.ShijiaIndexC_Select != j);
				if (showClan)
				{
					GameObject clanButton = UnityEngine.Object.Instantiate<GameObject>(this.PerShijiaBTA);
					clanButton.name = j.ToString();
					clanButton.transform.GetComponent<PerShijiaBT>().ShowID = 9;
					clanButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
					clanButton.transform.localScale = new Vector3(1f, 1f, 1f);
					clanButton.transform.localPosition = new Vector3(190f, (float)(-30 - 55 * rowCount), 0f);
					rowCount++;
				}
			}
		}
		// Height covers every row plus margin: three rows give 50 + 165 = 215.
		base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(50 + 55 * rowCount));
	}

	/// <summary>
	/// State 1 shows every Member_now record that passes the column 6, 26 and 15 checks. State 3
	/// also requires a column 4 code that differs from SexID_C, and when IsGuan_C is set it
	/// requires a first code in column 12 other than "5".
	/// </summary>
	private void MemberNow_Show()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1726][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int memberCount = 0;
		for (int j = 0; j < Mainload.Member_now.Count; j++)
		{
			bool flag = int.Parse(Mainload.Member_now[j][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[j][26] != "1" && Mainload.Member_now[j][26] != "3";
			if (flag)
			{
				bool flag2 = Mainload.Member_now[j][15] == "0" || Mainload.Member_now[j][15] == "16";
				if (flag2)
				{
					bool flag3 = this.ShowID == 1 || (this.ShowID == 3 && this.SexID_C != Mainload.Member_now[j][4].Split(new char[] { '|' })[4] && ((this.IsGuan_C && Mainload.Member_now[j][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] != "5") || !this.IsGuan_C));
					if (flag3)
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberBTA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 197;
						memberButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						// The grid has four columns 92 apart and rows 115 apart, so the sixth
						// member (memberCount 5) sits at x 144, y -180.
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (memberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)memberCount / 4f)), 0f);
						memberCount++;
					}
				}
			}
		}
		// Partial rows count as whole rows: five members round up to two rows, giving 100 + 230 =
		// 330.
		base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)memberCount / 4f)));
	}

	/// <summary>
	/// Applies the same filters and grid to Member_other[ShijiaIndex], whose records keep the
	/// matching values in columns 3, 21, 16, 2 and 9 instead of 6, 26, 15, 4 and 12.
	/// </summary>
	private void MemberOther_Show(int ShijiaIndex)
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1728][Mainload.SetData[4]];
		for (int i = 0; i < base.transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int memberCount = 0;
		for (int j = 0; j < Mainload.Member_other[ShijiaIndex].Count; j++)
		{
			bool flag = int.Parse(Mainload.Member_other[ShijiaIndex][j][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShijiaIndex][j][21] != "1" && Mainload.Member_other[ShijiaIndex][j][21] != "3";
			if (flag)
			{
				bool flag2 = Mainload.Member_other[ShijiaIndex][j][16] == "0" || Mainload.Member_other[ShijiaIndex][j][16] == "16";
				if (flag2)
				{
					bool flag3 = this.ShowID == 1 || (this.ShowID == 3 && this.SexID_C != Mainload.Member_other[ShijiaIndex][j][2].Split(new char[] { '|' })[4] && ((this.IsGuan_C && Mainload.Member_other[ShijiaIndex][j][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] != "5") || !this.IsGuan_C));
					if (flag3)
					{
						GameObject memberButton = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberBTA);
						memberButton.name = j.ToString();
						memberButton.transform.GetComponent<PerMemberBT>().ShowId = 198;
						memberButton.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;
						memberButton.transform.SetParent(base.transform.Find("AllSelect").Find("Viewport").Find("Content"));
						memberButton.transform.localScale = new Vector3(1f, 1f, 1f);
						memberButton.transform.localPosition = new Vector3((float)(52 + 92 * (memberCount % 4)), (float)(-65 - 115 * Mathf.FloorToInt((float)memberCount / 4f)), 0f);
						memberCount++;
					}
				}
			}
		}
		base.transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>()
			.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(100 + 115 * Mathf.CeilToInt((float)memberCount / 4f)));
	}

	/// <summary>
	/// ShijiaIndex is -1 for Member_now. From state 0 it records C and moves to state 1, and from
	/// state 2 it records D and moves to state 3. ShowID changes before drawing because the member
	/// lists use it to decide whether to filter against C.
	/// </summary>
	public void ShijiaSelect(int ShijiaIndex)
	{
		bool flag = this.ShowID == 0;
		if (flag)
		{
			this.ShijiaIndexC_Select = ShijiaIndex;
			this.ShowID = 1;
		}
		else
		{
			bool flag2 = this.ShowID == 2;
			if (flag2)
			{
				this.ShijiaIndexD_Select = ShijiaIndex;
				this.ShowID = 3;
			}
		}
		bool flag3 = ShijiaIndex == -1;
		if (flag3)
		{
			this.MemberNow_Show();
		}
		else
		{
			this.MemberOther_Show(ShijiaIndex);
		}
	}

	/// <summary>
	/// Only MemberIndex is used; the clan comes from the stored C or D selection.
	/// </summary>
	public void MemberSelect(int Shijiaindex, int MemberIndex)
	{
		bool flag = this.ShowID == 1;
		if (flag)
		{
			this.MemberIndexC_Select = MemberIndex;
			// SexID_C is the fifth '|' part of column 4 (column 2 for Member_other). IsGuan_C is
			// set when column 12 (column 9) starts with "5" before any '|' or '@'.
			this.IsGuan_C = false;
			bool flag2 = this.ShijiaIndexC_Select == -1;
			if (flag2)
			{
				this.SexID_C = Mainload.Member_now[this.MemberIndexC_Select][4].Split(new char[] { '|' })[4];
				bool flag3 = Mainload.Member_now[this.MemberIndexC_Select][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] == "5";
				if (flag3)
				{
					this.IsGuan_C = true;
				}
			}
			else
			{
				this.SexID_C = Mainload.Member_other[this.ShijiaIndexC_Select][this.MemberIndexC_Select][2].Split(new char[] { '|' })[4];
				bool flag4 = Mainload.Member_other[this.ShijiaIndexC_Select][this.MemberIndexC_Select][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] == "5";
				if (flag4)
				{
					this.IsGuan_C = true;
				}
			}
			this.Shijia_Show(2);
		}
		else
		{
			bool flag5 = this.ShowID == 3;
			if (flag5)
			{
				this.MemberIndexD_Select = MemberIndex;
				this.IsGuan_D = false;
				bool flag6 = this.ShijiaIndexD_Select == -1;
				if (flag6)
				{
					this.SexID_D = Mainload.Member_now[this.MemberIndexD_Select][4].Split(new char[] { '|' })[4];
					bool flag7 = Mainload.Member_now[this.MemberIndexD_Select][12].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] == "5";
					if (flag7)
					{
						this.IsGuan_D = true;
					}
				}
				else
				{
					this.SexID_D = Mainload.Member_other[this.ShijiaIndexD_Select][this.MemberIndexD_Select][2].Split(new char[] { '|' })[4];
					bool flag8 = Mainload.Member_other[this.ShijiaIndexD_Select][this.MemberIndexD_Select][9].Split(new char[] { '|' })[0].Split(new char[] { '@' })[0] == "5";
					if (flag8)
					{
						this.IsGuan_D = true;
					}
				}
				// D is passed first to MemberMarry_act when C has SexID "0" and is not flagged, or
				// when D is flagged. Otherwise C goes first; for example, C with SexID "1" and
				// neither flagged puts C first.
				bool secondGoesFirst = (this.SexID_C == "0" && !this.IsGuan_C) || this.IsGuan_D;
				if (secondGoesFirst)
				{
					// If the member passed second comes from Member_now, the first Horse_Have
					// entry whose column 6 equals that member's column 0 is removed.
					bool flag10 = this.ShijiaIndexC_Select == -1;
					if (flag10)
					{
						for (int i = 0; i < Mainload.Horse_Have.Count; i++)
						{
							bool flag11 = Mainload.Horse_Have[i][6] == Mainload.Member_now[this.MemberIndexC_Select][0];
							if (flag11)
							{
								Mainload.Horse_Have.RemoveAt(i);
								break;
							}
						}
					}
					FormulaData.MemberMarry_act(this.ShijiaIndexD_Select, this.MemberIndexD_Select, this.ShijiaIndexC_Select, this.MemberIndexC_Select, 0, "null", 1000000, false);
					// If both members come from other clans, the relation between those two clans
					// changes. If one is from Member_now, RelaxChangeShiJia gets the other clan,
					// plus that clan's member index only when that member was passed first,
					// otherwise -1. Two Member_now members change no relation.
					bool bothFromOtherClans = this.ShijiaIndexC_Select >= 0 && this.ShijiaIndexD_Select >= 0;
					if (bothFromOtherClans)
					{
						FormulaData.RelaxChange_OnLyShiJia(this.ShijiaIndexC_Select, this.ShijiaIndexD_Select, TrueRandom.GetRanom(3) + 1);
					}
					else
					{
						bool flag13 = this.ShijiaIndexC_Select == -1;
						if (flag13)
						{
							FormulaData.RelaxChangeShiJia(this.MemberIndexD_Select, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexD_Select, 0);
						}
						else
						{
							bool flag14 = this.ShijiaIndexD_Select == -1;
							if (flag14)
							{
								FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexC_Select, 0);
							}
						}
					}
				}
				else
				{
					bool flag15 = this.ShijiaIndexD_Select == -1;
					if (flag15)
					{
						for (int j = 0; j < Mainload.Horse_Have.Count; j++)
						{
							bool flag16 = Mainload.Horse_Have[j][6] == Mainload.Member_now[this.MemberIndexD_Select][0];
							if (flag16)
							{
								Mainload.Horse_Have.RemoveAt(j);
								break;
							}
						}
					}
					FormulaData.MemberMarry_act(this.ShijiaIndexC_Select, this.MemberIndexC_Select, this.ShijiaIndexD_Select, this.MemberIndexD_Select, 0, "null", 1000000, false);
					bool bothFromOtherClans = this.ShijiaIndexC_Select >= 0 && this.ShijiaIndexD_Select >= 0;
					if (bothFromOtherClans)
					{
						FormulaData.RelaxChange_OnLyShiJia(this.ShijiaIndexC_Select, this.ShijiaIndexD_Select, TrueRandom.GetRanom(3) + 1);
					}
					else
					{
						bool flag18 = this.ShijiaIndexC_Select == -1;
						if (flag18)
						{
							FormulaData.RelaxChangeShiJia(-1, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexD_Select, 0);
						}
						else
						{
							bool flag19 = this.ShijiaIndexD_Select == -1;
							if (flag19)
							{
								FormulaData.RelaxChangeShiJia(this.MemberIndexC_Select, TrueRandom.GetRanom(3) + 1, this.ShijiaIndexC_Select, 0);
							}
						}
					}
				}
				// Hiding both this panel and its parent ends the flow; the next showing starts
				// over through OnEnable.
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[167][Mainload.SetData[4]]
				});
				base.transform.parent.gameObject.SetActive(false);
				base.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// From state 0 it reopens PanelA and hides itself, from 1 it redraws the first clan list, from
	/// 2 it returns to C's member list, and from 3 it redraws the second clan list.
	/// </summary>
	private void CloseBT()
	{
		bool flag = this.ShowID == 0;
		if (flag)
		{
			base.transform.parent.Find("PanelA").gameObject.SetActive(true);
			base.gameObject.SetActive(false);
		}
		else
		{
			bool flag2 = this.ShowID == 1;
			if (flag2)
			{
				this.Shijia_Show(0);
			}
			else
			{
				bool flag3 = this.ShowID == 2;
				if (flag3)
				{
					// Set here because the member lists filter by ShowID but never change it.
					this.ShowID = 1;
					bool flag4 = this.ShijiaIndexC_Select == -1;
					if (flag4)
					{
						this.MemberNow_Show();
					}
					else
					{
						this.MemberOther_Show(this.ShijiaIndexC_Select);
					}
				}
				else
				{
					bool flag5 = this.ShowID == 3;
					if (flag5)
					{
						this.Shijia_Show(2);
					}
				}
			}
		}
	}

	/// <summary>
	/// States 0 and 2 are the first and second clan lists; 1 and 3 are the first and second member
	/// lists.
	/// </summary>
	private int ShowID;

	private GameObject PerShijiaBTA;

	private GameObject PerMemberBTA;

	/// <summary>
	/// This is an index into Member_other, or -1 for Member_now; ShijiaIndexD_Select follows the
	/// same rule.
	/// </summary>
	private int ShijiaIndexC_Select;

	private int MemberIndexC_Select;

	private string SexID_C;

	private string SexID_D;

	/// <summary>
	/// Set when the member's column 12 (column 9 for Member_other) starts with "5". It narrows the
	/// D candidates and affects the call order.
	/// </summary>
	private bool IsGuan_C;

	private bool IsGuan_D;

	private int ShijiaIndexD_Select;

	private int MemberIndexD_Select;
}
