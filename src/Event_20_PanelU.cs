/*
 * Lists candidates for the post described by GuanData_RenMing in three tabs and passes the chosen
 * member to FormulaData. Each tab clears the scroll Content and refills it with PerMemberBT cards
 * in a five-column grid, with AddNum as the shared running count that places the cards and sizes
 * the Content. Tab A reads Mainload.Member_now, tab C reads Mainload.Member_Hanmen, and tab B runs
 * the ShowOtherClan coroutine over Mainload.Member_other one clan per frame. SelectMemberNow and
 * SelectMemberOther may call CreatMemberBuff_HouTian, call GuanZhi_Null for an entry whose third
 * field is not "0", then call GuanZhi_Get and TaskOrder_AddNum(65, 1). After that, EndEvent closes
 * the panel, while CloseBT returns to PanelA with the event still queued.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Event_20_PanelU : MonoBehaviour
{
	/// <summary>
	/// The card prefab is loaded once per instance and cloned for every card in all three tabs.
	/// </summary>
	private void Awake()
	{
		this.PerMemberA = (Resources.Load("PerMemberBT") as GameObject);
	}

	/// <summary>
	/// Unity runs Awake, then OnEnable, then Start, so on the first activation tab A is already
	/// built before these listeners are attached and before InitShow sets the tab labels.
	/// </summary>
	private void Start()
	{
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(this.CloseBT));
		base.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectABT));
		base.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectBBT));
		base.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(new UnityAction(this.SelectCBT));
		this.InitShow();
	}

	/// <summary>
	/// GuanData_RenMing must be set before the panel is enabled, because SelectABT parses its '@'
	/// fields straight away.
	/// </summary>
	private void OnEnable()
	{
		this.OnEnableShow();
	}

	private void InitShow()
	{
		base.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[191][Mainload.SetData[4]];
		base.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1005][Mainload.SetData[4]];
		base.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[192][Mainload.SetData[4]];
	}

	private void OnEnableShow()
	{
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1351][Mainload.SetData[4]];
		// Every activation opens on tab A, whatever tab was showing when the panel was last
		// hidden.
		this.SelectABT();
	}

	private void SelectABT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		// The coroutine is started by its string name in SelectBBT, and Unity can stop a
		// string-started coroutine only by that same name. This keeps a half-finished tab B run
		// from adding cards to this list.
		base.StopCoroutine("ShowOtherClan");
		this.AddNum = 0;
		// Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
		// and every old card is removed.
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for (int j = 0; j < Mainload.Member_now.Count; j++)
		{
			// Only the first '|' segment of field 12 is read, split on '@'. A member qualifies
			// when part 0 is "5" and part 1 matches the target's part 1. It also qualifies when
			// part 1 is numerically higher and part 2 is "0", or one lower and part 2 is not "0".
			// In every case field 15 must not be "10".
			if (Mainload.Member_now[j][12].Split('|')[0].Split('@')[0] == "5" && (Mainload.Member_now[j][12].Split('|')[0].Split('@')[1] == this.GuanData_RenMing.Split('@')[1] || (int.Parse(Mainload.Member_now[j][12].Split('|')[0].Split('@')[1]) > int.Parse(this.GuanData_RenMing.Split('@')[1]) && Mainload.Member_now[j][12].Split('|')[0].Split('@')[2] == "0") || (int.Parse(Mainload.Member_now[j][12].Split('|')[0].Split('@')[1]) == int.Parse(this.GuanData_RenMing.Split('@')[1]) - 1 && Mainload.Member_now[j][12].Split('|')[0].Split('@')[2] != "0")) && Mainload.Member_now[j][15] != "10")
			{
				GameObject memberCard = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
				// The card's name carries the list index j, so a card can be mapped back to its
				// Member_now row.
				memberCard.name = j.ToString();
				memberCard.transform.GetComponent<PerMemberBT>().ShowId = 135;
				memberCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
				// Five cards per row, 95 apart across and 115 apart down. For example, AddNum 7 is
				// column 2 and row 1, so it sits at (245, -175).
				memberCard.transform.localPosition = new Vector3((float)(55 + 95 * (this.AddNum % 5)), (float)(-60 - 115 * Mathf.FloorToInt((float)this.AddNum / 5f)), 0f);
				this.AddNum++;
			}
		}
		// The height covers every started row. For example, 7 cards make ceil(1.4) = 2 rows, so 60
		// + 230 = 290; with no cards the height is 60.
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)this.AddNum / 5f)));
	}

	private void SelectBBT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = false;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = true;
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		this.AddNum = 0;
		// AddNum is reset before the coroutine starts, since the coroutine keeps counting from it
		// across frames.
		base.StartCoroutine("ShowOtherClan");
	}

	private void SelectCBT()
	{
		base.transform.Find("SelectA").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectB").GetComponent<Button>().interactable = true;
		base.transform.Find("SelectC").GetComponent<Button>().interactable = false;
		base.StopCoroutine("ShowOtherClan");
		this.AddNum = 0;
		for (int i = 0; i < base.transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		for (int j = 0; j < Mainload.Member_Hanmen.Count; j++)
		{
			// The rule is narrower than tab A's: there is no "higher rank with part 2 "0"" case.
			// It reads field 9 for the post and field 16 for the "10" check.
			if (Mainload.Member_Hanmen[j][9].Split('|')[0].Split('@')[0] == "5" && (Mainload.Member_Hanmen[j][9].Split('|')[0].Split('@')[1] == this.GuanData_RenMing.Split('@')[1] || (int.Parse(Mainload.Member_Hanmen[j][9].Split('|')[0].Split('@')[1]) == int.Parse(this.GuanData_RenMing.Split('@')[1]) - 1 && Mainload.Member_Hanmen[j][9].Split('|')[0].Split('@')[2] != "0")) && Mainload.Member_Hanmen[j][16] != "10")
			{
				GameObject memberCard = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
				memberCard.name = j.ToString();
				memberCard.transform.GetComponent<PerMemberBT>().ShowId = 137;
				memberCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
				memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
				memberCard.transform.localPosition = new Vector3((float)(55 + 95 * (this.AddNum % 5)), (float)(-60 - 115 * Mathf.FloorToInt((float)this.AddNum / 5f)), 0f);
				this.AddNum++;
			}
		}
		base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)this.AddNum / 5f)));
	}

	/// <summary>
	/// One clan's members are added per frame, so a long clan list spreads its card creation over
	/// several frames. Member_other[j] must exist for every index of ShiJia_Now.
	/// </summary>
	private IEnumerator ShowOtherClan()
	{
		for (int j = 0; j < Mainload.ShiJia_Now.Count; j++)
		{
			for (int i = 0; i < Mainload.Member_other[j].Count; i++)
			{
				if (Mainload.Member_other[j][i][9].Split('|')[0].Split('@')[0] == "5" && (Mainload.Member_other[j][i][9].Split('|')[0].Split('@')[1] == this.GuanData_RenMing.Split('@')[1] || (int.Parse(Mainload.Member_other[j][i][9].Split('|')[0].Split('@')[1]) == int.Parse(this.GuanData_RenMing.Split('@')[1]) - 1 && Mainload.Member_other[j][i][9].Split('|')[0].Split('@')[2] != "0")) && Mainload.Member_other[j][i][16] != "10")
				{
					GameObject memberCard = UnityEngine.Object.Instantiate<GameObject>(this.PerMemberA);
					// The name holds only the member index within the clan, and ShijiaIndex holds
					// the clan index; together they identify the member.
					memberCard.name = i.ToString();
					memberCard.transform.GetComponent<PerMemberBT>().ShowId = 136;
					memberCard.transform.GetComponent<PerMemberBT>().ShijiaIndex = j;
					memberCard.transform.SetParent(base.transform.Find("AllMember").Find("Viewport").Find("Content"));
					memberCard.transform.localScale = new Vector3(1f, 1f, 1f);
					memberCard.transform.localPosition = new Vector3((float)(55 + 95 * (this.AddNum % 5)), (float)(-60 - 115 * Mathf.FloorToInt((float)this.AddNum / 5f)), 0f);
					this.AddNum++;
				}
			}
			// The Content height is set only after the last clan. If ShiJia_Now is empty, the loop
			// never runs and the height is left as it was.
			if (j >= Mainload.ShiJia_Now.Count - 1)
			{
				base.StopCoroutine("ShowOtherClan");
				base.transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float)(60 + 115 * Mathf.CeilToInt((float)this.AddNum / 5f)));
			}
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// index is a row of Mainload.Member_now.
	/// </summary>
	public void SelectMemberNow(int index)
	{
		// The member's current part 1 is compared with the target's part 1. If GetRanom(100)
		// yields 0–99 evenly, two draws give CreatMemberBuff_HouTian code 11 at 64%, code 14 at
		// 16%, and no call at 20%.
		if (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) < int.Parse(this.GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_now[index][12].Split('|')[0].Split('@')[1]) <= int.Parse(this.GuanData_RenMing.Split('@')[1]) && Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] == "0"))
		{
			if (TrueRandom.GetRanom(100) < 80)
			{
				if (TrueRandom.GetRanom(100) < 80)
				{
					FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 11);
				}
				else
				{
					FormulaData.CreatMemberBuff_HouTian(-1, 0, index, 14);
				}
			}
		}
		// The current entry is split and passed to GuanZhi_Null before GuanZhi_Get runs, so the
		// old entry is read before the new post is assigned. The member's name comes from field 4
		// here, not field 2.
		if (Mainload.Member_now[index][12].Split('|')[0].Split('@')[2] != "0")
		{
			string[] heldPost = Mainload.Member_now[index][12].Split('|')[0].Split('@');
			FormulaData.GuanZhi_Null(int.Parse(heldPost[1]), int.Parse(heldPost[2]), int.Parse(heldPost[3]), int.Parse(heldPost[4]), Mainload.Member_now[index][4].Split('|')[0], 2, index);
		}
		FormulaData.TaskOrder_AddNum(65, 1);
		// -1 as the clan argument marks Member_now; SelectMemberOther passes a clan index or -100.
		FormulaData.GuanZhi_Get(int.Parse(this.GuanData_RenMing.Split('@')[1]), int.Parse(this.GuanData_RenMing.Split('@')[2]), int.Parse(this.GuanData_RenMing.Split('@')[3]), int.Parse(this.GuanData_RenMing.Split('@')[4]), -1, index, true);
		this.EndEvent();
	}

	/// <summary>
	/// shijiaIndex 0 or above selects Member_other[shijiaIndex], and -100 selects Member_Hanmen.
	/// Any other negative value skips both blocks and goes straight to GuanZhi_Get.
	/// </summary>
	public void SelectMemberOther(int shijiaIndex, int Memberindex)
	{
		if (shijiaIndex >= 0)
		{
			if (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) < int.Parse(this.GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[1]) <= int.Parse(this.GuanData_RenMing.Split('@')[1]) && Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
			{
				if (TrueRandom.GetRanom(100) < 80)
				{
					if (TrueRandom.GetRanom(100) < 80)
					{
						FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
					}
					else
					{
						FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
					}
				}
				// If GetRanom(40) yields 0–39, the factor passed to RelaxChangeShiJia runs from
				// 0.80 to 1.19. The value it returns is shown in the tip with two decimals.
				float relationGain = FormulaData.RelaxChangeShiJia(Memberindex, (float)(TrueRandom.GetRanom(40) + 80) / 100f, shijiaIndex, 0);
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0]).Replace("$", relationGain.ToString("f2"))
				});
			}
			if (Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@')[2] != "0")
			{
				string[] heldPost = Mainload.Member_other[shijiaIndex][Memberindex][9].Split('|')[0].Split('@');
				FormulaData.GuanZhi_Null(int.Parse(heldPost[1]), int.Parse(heldPost[2]), int.Parse(heldPost[3]), int.Parse(heldPost[4]), Mainload.Member_other[shijiaIndex][Memberindex][2].Split('|')[0], 2, Memberindex);
			}
		}
		else if (shijiaIndex == -100)
		{
			// Same rank test as for own members, but it reads Member_Hanmen field 9. The -100
			// index is also passed on to CreatMemberBuff_HouTian.
			if (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) < int.Parse(this.GuanData_RenMing.Split('@')[1]) || (int.Parse(Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[1]) <= int.Parse(this.GuanData_RenMing.Split('@')[1]) && Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] == "0"))
			{
				if (TrueRandom.GetRanom(100) < 80)
				{
					if (TrueRandom.GetRanom(100) < 80)
					{
						FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 11);
					}
					else
					{
						FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, Memberindex, 14);
					}
				}
				// The gain is a flat 20 plus GetRanom(10). YiBaiNumChange applies it to field 15,
				// which is stored as a string.
				float relationGain = (float)(TrueRandom.GetRanom(10) + 20);
				Mainload.Member_Hanmen[Memberindex][15] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[Memberindex][15], relationGain.ToString(), true);
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[103][Mainload.SetData[4]].Replace("@", Mainload.Member_Hanmen[Memberindex][2].Split('|')[0]).Replace("$", relationGain.ToString("f2"))
				});
			}
			if (Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@')[2] != "0")
			{
				string[] heldPost = Mainload.Member_Hanmen[Memberindex][9].Split('|')[0].Split('@');
				FormulaData.GuanZhi_Null(int.Parse(heldPost[1]), int.Parse(heldPost[2]), int.Parse(heldPost[3]), int.Parse(heldPost[4]), Mainload.Member_Hanmen[Memberindex][2].Split('|')[0], 2, Memberindex);
			}
		}
		// Unlike SelectMemberNow, the post is assigned before the task counter is incremented.
		FormulaData.GuanZhi_Get(int.Parse(this.GuanData_RenMing.Split('@')[1]), int.Parse(this.GuanData_RenMing.Split('@')[2]), int.Parse(this.GuanData_RenMing.Split('@')[3]), int.Parse(this.GuanData_RenMing.Split('@')[4]), shijiaIndex, Memberindex, true);
		FormulaData.TaskOrder_AddNum(65, 1);
		this.EndEvent();
	}

	/// <summary>
	/// Mainload.Event_now must hold the current event at index 0. The Back overlay is a sibling of
	/// the parent, so it is found through the grandparent.
	/// </summary>
	private void EndEvent()
	{
		Mainload.isShowPanel = false;
		base.transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		base.transform.parent.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only this panel is hidden; the parent stays active and no event is removed.
	/// </summary>
	private void CloseBT()
	{
		base.transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// An '@'-separated target post. Parts 1 to 4 are parsed as ints, and part 1 is compared with
	/// each candidate's part 1.
	/// </summary>
	public string GuanData_RenMing;

	/// <summary>
	/// Counts cards placed by the current tab. It sets each card's grid slot and the final Content
	/// height.
	/// </summary>
	private int AddNum;

	private GameObject PerMemberA;
}
