/*
 * Announces who inherits the throne after a succession event and shows that member's portrait.
 * When the panel is enabled, OnEnableData either keeps the member held in MemberIndex_Select or
 * picks an heir from the public candidate lists, and then passes the result to
 * FormulaData.NewMemberKingChangeShenfen. OnEnableShow then fills the tip texts, adjusts field 14
 * of the heir's Member_King row by the FamilyData[4] amount, and builds the portrait from the
 * prefab that Awake loaded. SureBT closes the panel and removes the first queued entry in
 * Mainload.Event_now.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Event_9_PanelC : MonoBehaviour
{
	/// <summary>
	/// Unity runs Awake before the first OnEnable, so the prefab is loaded before OnEnableShow
	/// instantiates it.
	/// </summary>
	private void Awake()
	{
		this.MemberIconShow = Resources.Load("PerLiHuiBig") as GameObject;
	}

	private void Start()
	{
		base.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate()
		{
			this.SureBT();
		});
		this.initSize();
		this.initShow();
	}

	private void OnEnable()
	{
		this.OnEnableData();
		this.OnEnableShow();
	}

	/// <summary>
	/// SetData[4] selects the language column of the text table.
	/// </summary>
	private void initShow()
	{
		base.transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[500][Mainload.SetData[4]];
		base.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[303][Mainload.SetData[4]];
	}

	private void initSize()
	{
		// Language 0 gets the larger tip font (18 versus 16).
		if (Mainload.SetData[4] == 0)
		{
			base.transform.Find("TipA").GetComponent<Text>().fontSize = 18;
			base.transform.Find("TipB").GetComponent<Text>().fontSize = 18;
			return;
		}
		base.transform.Find("TipA").GetComponent<Text>().fontSize = 16;
		base.transform.Find("TipB").GetComponent<Text>().fontSize = 16;
	}

	private void OnEnableData()
	{
		// An election runs when FamilyData[9] is not "1", or when it is "1" but no member is
		// selected. Otherwise the selected member inherits directly.
		if (Mainload.FamilyData[9] != "1" || (Mainload.FamilyData[9] == "1" && this.MemberIndex_Select == -1))
		{
			this.MemberIndexCanJiWei = new List<List<float>>();
			this.MemberIndex_JiWeiRandMax = new List<int>();
			// Candidate groups are tried in a fixed order: HuangZi, then QinWang, then Shizi, then
			// GongZhu, then JunZhu. A later group is scored only when every earlier group is
			// empty.
			if (this.MemberIndex_HuangZi.Count > 0)
			{
				for (int i = 0; i < this.MemberIndex_HuangZi.Count; i++)
				{
					float bonus = 0f;
					// The selected member gets FamilyData[4] added to its strength before scaling,
					// which can lift it above the others.
					if (this.MemberIndex_Select == this.MemberIndex_HuangZi[i])
					{
						bonus = float.Parse(Mainload.FamilyData[4]);
					}
					List<List<float>> candidates = this.MemberIndexCanJiWei;
					List<float> entry = new List<float>();
					entry.Add((float)this.MemberIndex_HuangZi[i]);
					// Each entry holds the member index and a score. The score is (strength +
					// bonus) × 1000 plus the integer after the first '|' in field 9. For example,
					// strength 3, bonus 2 and field value 40 give 5040, so strength outweighs the
					// field-9 value unless that value reaches 1000.
					entry.Add((this.GetShiliNum(this.MemberIndex_HuangZi[i]) + bonus) * 1000f + (float)int.Parse(Mainload.Member_King[this.MemberIndex_HuangZi[i]][9].Split(new char[]
					{
						'|'
					})[1]));
					candidates.Add(entry);
				}
			}
			if (this.MemberIndex_HuangZi.Count <= 0)
			{
				for (int j = 0; j < this.MemberIndex_QinWang.Count; j++)
				{
					float bonus2 = 0f;
					if (this.MemberIndex_Select == this.MemberIndex_QinWang[j])
					{
						bonus2 = float.Parse(Mainload.FamilyData[4]);
					}
					List<List<float>> candidates2 = this.MemberIndexCanJiWei;
					List<float> entry2 = new List<float>();
					entry2.Add((float)this.MemberIndex_QinWang[j]);
					entry2.Add((this.GetShiliNum(this.MemberIndex_QinWang[j]) + bonus2) * 1000f + (float)int.Parse(Mainload.Member_King[this.MemberIndex_QinWang[j]][9].Split(new char[]
					{
						'|'
					})[1]));
					candidates2.Add(entry2);
				}
			}
			if (this.MemberIndex_HuangZi.Count + this.MemberIndex_QinWang.Count <= 0)
			{
				for (int k = 0; k < this.MemberIndex_Shizi.Count; k++)
				{
					float bonus3 = 0f;
					if (this.MemberIndex_Select == this.MemberIndex_Shizi[k])
					{
						bonus3 = float.Parse(Mainload.FamilyData[4]);
					}
					List<List<float>> candidates3 = this.MemberIndexCanJiWei;
					List<float> entry3 = new List<float>();
					entry3.Add((float)this.MemberIndex_Shizi[k]);
					entry3.Add((this.GetShiliNum(this.MemberIndex_Shizi[k]) + bonus3) * 1000f + (float)int.Parse(Mainload.Member_King[this.MemberIndex_Shizi[k]][9].Split(new char[]
					{
						'|'
					})[1]));
					candidates3.Add(entry3);
				}
			}
			if (this.MemberIndex_HuangZi.Count + this.MemberIndex_QinWang.Count + this.MemberIndex_Shizi.Count <= 0)
			{
				for (int l = 0; l < this.MemberIndexGongZhu.Count; l++)
				{
					float bonus4 = 0f;
					if (this.MemberIndex_Select == this.MemberIndexGongZhu[l])
					{
						bonus4 = float.Parse(Mainload.FamilyData[4]);
					}
					List<List<float>> candidates4 = this.MemberIndexCanJiWei;
					List<float> entry4 = new List<float>();
					entry4.Add((float)this.MemberIndexGongZhu[l]);
					entry4.Add((this.GetShiliNum(this.MemberIndexGongZhu[l]) + bonus4) * 1000f + (float)int.Parse(Mainload.Member_King[this.MemberIndexGongZhu[l]][9].Split(new char[]
					{
						'|'
					})[1]));
					candidates4.Add(entry4);
				}
			}
			if (this.MemberIndex_HuangZi.Count + this.MemberIndex_QinWang.Count + this.MemberIndex_Shizi.Count + this.MemberIndexGongZhu.Count <= 0)
			{
				for (int m = 0; m < this.MemberIndexJunZhu.Count; m++)
				{
					float bonus5 = 0f;
					if (this.MemberIndex_Select == this.MemberIndexJunZhu[m])
					{
						bonus5 = float.Parse(Mainload.FamilyData[4]);
					}
					List<List<float>> candidates5 = this.MemberIndexCanJiWei;
					List<float> entry5 = new List<float>();
					entry5.Add((float)this.MemberIndexJunZhu[m]);
					entry5.Add((this.GetShiliNum(this.MemberIndexJunZhu[m]) + bonus5) * 1000f + (float)int.Parse(Mainload.Member_King[this.MemberIndexJunZhu[m]][9].Split(new char[]
					{
						'|'
					})[1]));
					candidates5.Add(entry5);
				}
			}
			// Drops each entry scoring below the highest score in the list; equal scores stay, so
			// several candidates can reach the draw.
			float maxScore = 0f;
			for (int n = 0; n < this.MemberIndexCanJiWei.Count; n++)
			{
				maxScore = Mathf.Max(maxScore, this.MemberIndexCanJiWei[n][1]);
			}
			for (int n = 0; n < this.MemberIndexCanJiWei.Count; n++)
			{
				if (maxScore > this.MemberIndexCanJiWei[n][1])
				{
					this.MemberIndexCanJiWei.RemoveAt(n);
					n--;
				}
				else
				{
					maxScore = this.MemberIndexCanJiWei[n][1];
				}
			}
			// Each draw overwrites MemberIndex_JiWei, so the heir is the candidate picked on the
			// fifth draw from the tied top scorers.
			for (int draw = 0; draw < 5; draw++)
			{
				this.MemberIndex_JiWei = Mathf.RoundToInt(this.MemberIndexCanJiWei[TrueRandom.GetRanom(this.MemberIndexCanJiWei.Count)][0]);
			}
		}
		else
		{
			this.MemberIndex_JiWei = this.MemberIndex_Select;
		}
		// This runs on both branches, so the chosen heir always gets its status change.
		FormulaData.NewMemberKingChangeShenfen(this.MemberIndex_JiWei);
	}

	private void OnEnableShow()
	{
		// The '@' placeholder is replaced with the text before the first '|' in the heir's field
		// 2.
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1384][Mainload.SetData[4]].Replace("@", Mainload.Member_King[this.MemberIndex_JiWei][2].Split(new char[]
		{
			'|'
		})[0]);
		// If the selected member became heir, field 14 rises by FamilyData[4] and text 501 is
		// shown. If another member won over a selection, the same amount is passed negated with
		// text 502. With no selection (index below 0), field 14 is left alone and text 30 is
		// shown.
		if (this.MemberIndex_Select == this.MemberIndex_JiWei && this.MemberIndex_Select >= 0)
		{
			Mainload.Member_King[this.MemberIndex_JiWei][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[this.MemberIndex_JiWei][14], float.Parse(Mainload.FamilyData[4]).ToString(), true);
			base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[501][Mainload.SetData[4]];
		}
		else if (this.MemberIndex_Select >= 0)
		{
			Mainload.Member_King[this.MemberIndex_JiWei][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[this.MemberIndex_JiWei][14], (-float.Parse(Mainload.FamilyData[4])).ToString(), true);
			base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[502][Mainload.SetData[4]];
		}
		else
		{
			base.transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[30][Mainload.SetData[4]];
		}
		// Destroy is deferred to the end of the frame, so childCount stays constant while this
		// loop clears the previous portrait.
		for (int i = 0; i < base.transform.Find("LiHuiShow").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("LiHuiShow").GetChild(i).gameObject);
		}
		GameObject icon = UnityEngine.Object.Instantiate<GameObject>(this.MemberIconShow);
		// The portrait object's name carries the heir's member index.
		icon.name = this.MemberIndex_JiWei.ToString();
		icon.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
		icon.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
		icon.transform.SetParent(base.transform.Find("LiHuiShow"));
		icon.transform.localScale = new Vector3(1f, 1f, 1f);
		icon.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Gives a member's clan strength: column 7 of the ShiJia_Now row whose index is stored in the
	/// linked Member_King_qu entry. It returns 0 when no entry matches or the stored index is
	/// negative.
	/// </summary>
	private float GetShiliNum(int MemberIndex)
	{
		float result = 0f;
		for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
		{
			// An entry matches when field 9 of its '|'-separated column 2 equals the member's
			// field 0. Field 1 of that column is the ShiJia_Now index. The loop does not stop on a
			// match, so the last match wins.
			if (Mainload.Member_King[MemberIndex][0] == Mainload.Member_King_qu[i][2].Split(new char[]
			{
				'|'
			})[9] && int.Parse(Mainload.Member_King_qu[i][2].Split(new char[]
			{
				'|'
			})[1]) >= 0)
			{
				result = float.Parse(Mainload.ShiJia_Now[int.Parse(Mainload.Member_King_qu[i][2].Split(new char[]
				{
					'|'
				})[1])][7]);
			}
		}
		return result;
	}

	private void SureBT()
	{
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		// Removing the head of the queue marks this event as handled.
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// A value of -1 means no member is selected; OnEnableData and OnEnableShow both branch on
	/// this.
	/// </summary>
	public int MemberIndex_Select;

	public List<int> MemberIndexJunZhu;

	public List<int> MemberIndexGongZhu;

	public List<int> MemberIndex_HuangZi;

	public List<int> MemberIndex_QinWang;

	public List<int> MemberIndex_Shizi;

	/// <summary>
	/// Candidate pairs of [member index, score], rebuilt on each election.
	/// </summary>
	private List<List<float>> MemberIndexCanJiWei;

	private List<int> MemberIndex_JiWeiRandMax;

	/// <summary>
	/// Heir index, used to build the texts and the portrait.
	/// </summary>
	private int MemberIndex_JiWei;

	private GameObject MemberIconShow;
}
