/*
 * Drives a panel of action buttons (SelectA0 to SelectA11, with no A6) that sits under a parent
 * carrying Act_MemberHZ, which supplies the target member's index and class. Start wires the
 * buttons and fills the labels that never change. Every OnEnable rebuilds state from Mainload's
 * global tables: OnEnableData fills the private fields first, because OnEnableShow reads
 * isSangOu_KingQu when it sets button states and labels and computes isCanTingZheng. SelectBT then
 * either opens a sibling panel, or checks Tili_BaiFang against the current cost and, if it passes,
 * configures ActShowPanelA under the grandparent; otherwise it queues a tip in Mainload.Tip_Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Act_MemberHZPanelA : MonoBehaviour
{
	/// <summary>
	/// Gate for A11. It is true only when the visitor is in Member_now and the first '|' segment of
	/// field 12 exactly equals a fixed string, so a Member_qu visitor never passes it.
	/// </summary>
	private bool isLiBuShangShu;
	/// <summary>
	/// Gate for A9. It is set from segment 6 of field 4 (Member_now) or of field 2 (Member_qu)
	/// being "1".
	/// </summary>
	private bool ishaveWuShu;
	/// <summary>
	/// Compared with Mainload.TiliCost[Mainload.TiliCostIndex] before every action from A1 to A11.
	/// It stays 0 when MemberClass_BaifangKing is neither 0 nor 1.
	/// </summary>
	private int Tili_BaiFang;
	/// <summary>
	/// Set only for a class-1 target: true when the id in segment 9 of its field 2 matches no
	/// Member_King id. It stays true if Member_King is empty.
	/// </summary>
	private bool isSangOu_KingQu;
	/// <summary>
	/// Reset and set only in the class-1 branch of OnEnableShow, and read only on the class-1 A0
	/// path of SelectBT.
	/// </summary>
	private bool isCanTingZheng;
	/// <summary>
	/// Each child is looked up by exact name, so renaming a child in the hierarchy breaks the
	/// matching Find. Each lambda captures a literal id, which SelectBT dispatches on.
	/// </summary>
	private void Start()
	{
		// Hides the parent, which takes the whole Act_MemberHZ group down with it, not only this
		// panel.
		base.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(closeBT);
		base.transform.Find("SelectA0").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A0");
		});
		base.transform.Find("SelectA1").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A1");
		});
		base.transform.Find("SelectA2").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A2");
		});
		base.transform.Find("SelectA3").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A3");
		});
		base.transform.Find("SelectA4").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A4");
		});
		base.transform.Find("SelectA5").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A5");
		});
		// No SelectA6 button is wired; the ids jump from A5 to A7.
		base.transform.Find("SelectA7").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A7");
		});
		base.transform.Find("SelectA8").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A8");
		});
		base.transform.Find("SelectA9").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A9");
		});
		base.transform.Find("SelectA10").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A10");
		});
		base.transform.Find("SelectA11").GetComponent<Button>().onClick.AddListener(delegate
		{
			SelectBT("A11");
		});
		// Runs once. On the first activation Unity calls OnEnable before Start, but initShow never
		// writes the SelectA0 or SelectA10 labels, so it does not overwrite what OnEnable set.
		initShow();
	}
	/// <summary>
	/// The order matters: OnEnableShow depends on isSangOu_KingQu, which OnEnableData has just
	/// recomputed for the current member.
	/// </summary>
	private void OnEnable()
	{
		OnEnableData();
		OnEnableShow();
	}
	private void initShow()
	{
		// Every text lookup in this class uses Mainload.SetData[4] as the second index into the
		// text tables.
		base.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1006][Mainload.SetData[4]];
		base.transform.Find("SelectA1").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1008][Mainload.SetData[4]];
		base.transform.Find("SelectA2").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1009][Mainload.SetData[4]];
		base.transform.Find("SelectA3").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1010][Mainload.SetData[4]];
		base.transform.Find("SelectA4").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1011][Mainload.SetData[4]];
		base.transform.Find("SelectA5").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[979][Mainload.SetData[4]];
		base.transform.Find("SelectA7").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[981][Mainload.SetData[4]];
		base.transform.Find("SelectA8").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1013][Mainload.SetData[4]];
		base.transform.Find("SelectA9").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1014][Mainload.SetData[4]];
		base.transform.Find("SelectA11").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1700][Mainload.SetData[4]];
	}
	private void OnEnableData()
	{
		isSangOu_KingQu = false;
		// A class-0 target is read from Member_King and any other class from Member_King_qu, both
		// at Act_MemberHZ.MemberIndexA.
		if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
		{
			// Segment 4 of field 2 decides the A10 label: "0" gives text 1015 and anything else
			// gives 1016. OnEnableShow uses the same segment to decide whether A10 is clickable.
			if (Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4] == "0")
			{
				base.transform.Find("SelectA10").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1015][Mainload.SetData[4]];
			}
			else
			{
				base.transform.Find("SelectA10").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1016][Mainload.SetData[4]];
			}
		}
		else
		{
			// Assumed true until the scan below finds a matching Member_King id.
			isSangOu_KingQu = true;
			int memberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
			for (int i = 0; i < Mainload.Member_King.Count; i++)
			{
				// Example: if segment 9 of the target's field 2 is "k7" and some Member_King[i][0]
				// is "k7", the flag becomes false and the scan stops.
				if (Mainload.Member_King_qu[memberIndexA][2].Split('|')[9] == Mainload.Member_King[i][0])
				{
					isSangOu_KingQu = false;
					break;
				}
			}
			// A class-1 target always shows label 1016 on A10, and OnEnableShow always disables
			// A10 for it.
			base.transform.Find("SelectA10").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1016][Mainload.SetData[4]];
		}
		// Reset on every enable, so a previous visitor's values cannot carry over to the next
		// showing.
		Tili_BaiFang = 0;
		isLiBuShangShu = false;
		ishaveWuShu = false;
		// The visiting member is chosen by Mainload.MemberClass_BaifangKing: 0 reads Member_now, 1
		// reads Member_qu, and any other value leaves the defaults above.
		if (Mainload.MemberClass_BaifangKing == 0)
		{
			// int.Parse throws if the field is not an integer string, which would abort the rest
			// of OnEnable.
			Tili_BaiFang = int.Parse(Mainload.Member_now[Mainload.MemberIndex_BaifangKing][30]);
			// An exact string compare on the whole first segment, so any difference in a single
			// part fails it.
			if (Mainload.Member_now[Mainload.MemberIndex_BaifangKing][12].Split('|')[0] == "5@4@4@-1@-1")
			{
				isLiBuShangShu = true;
			}
			if (Mainload.Member_now[Mainload.MemberIndex_BaifangKing][4].Split('|')[6] == "1")
			{
				ishaveWuShu = true;
			}
		}
		else if (Mainload.MemberClass_BaifangKing == 1)
		{
			// The Member_qu branch reads its Tili from field 20, not field 30, and has no
			// isLiBuShangShu check.
			Tili_BaiFang = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_BaifangKing][20]);
			if (Mainload.Member_qu[Mainload.MemberIndex_BaifangKing][2].Split('|')[6] == "1")
			{
				ishaveWuShu = true;
			}
		}
	}
	/// <summary>
	/// Sets which buttons are clickable and the A0 label for the current target. The FamilyData
	/// check at the end overrides both classes.
	/// </summary>
	private void OnEnableShow()
	{
		if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
		{
			base.transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1007][Mainload.SetData[4]];
			// Field 3 is parsed and compared with OldFenjie[1], then with OldFenjie[0]. With
			// OldFenjie = {10, 20}, a value of 25 takes this branch, 15 enables A1 to A11 but
			// leaves A0 and A10 off, and 5 disables every button. If OldFenjie[0] is not below
			// OldFenjie[1], the middle branch is never reached.
			if (int.Parse(Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][3]) >= Mainload.OldFenjie[1])
			{
				// When the second '@' part of field 9's first segment is "6", A0 and A10 are both
				// locked, while A1 to A11 are still enabled below.
				if (Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][9].Split('|')[0].Split('@')[1] == "6")
				{
					((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
					((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
				}
				else
				{
					// A10 is clickable only when segment 4 is "0", the same case that gave it
					// label 1015 in OnEnableData.
					if (Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4] == "0")
					{
						((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = true;
					}
					else
					{
						((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
					}
					// A0 is clickable when field 20 is neither "1" nor "3". If it is one of them,
					// A0 is clickable only when segment 4 of field 2 is "1".
					if (Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][20] != "1" && Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][20] != "3")
					{
						((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = true;
					}
					else if (Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[4] == "1")
					{
						((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = true;
					}
					else
					{
						((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
					}
				}
				((Selectable)base.transform.Find("SelectA1").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA2").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA3").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA4").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA5").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA7").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA8").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA9").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA11").GetComponent<Button>()).interactable = true;
			}
			else if (int.Parse(Mainload.Member_King[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][3]) >= Mainload.OldFenjie[0])
			{
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA1").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA2").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA3").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA4").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA5").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA7").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA8").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA9").GetComponent<Button>()).interactable = true;
				((Selectable)base.transform.Find("SelectA11").GetComponent<Button>()).interactable = true;
			}
			else
			{
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA1").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA2").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA3").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA4").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA5").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA7").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA8").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA9").GetComponent<Button>()).interactable = false;
				((Selectable)base.transform.Find("SelectA11").GetComponent<Button>()).interactable = false;
			}
		}
		else
		{
			// For a class-1 target, A0's final state works out as follows. If segment 1 of field 2
			// is not "-1", A0 follows isSangOu_KingQu with label 1007. If it is "-1", A0 is
			// enabled with label 1786 or 1809 unless isSangOu_KingQu is true and isCanTingZheng is
			// false.
			int kingQuIndex = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
			// This first setting for A0 can be overridden below by the isCanTingZheng and line-260
			// cases.
			if (isSangOu_KingQu && Mainload.Member_King_qu[kingQuIndex][2].Split('|')[1] != "-1")
			{
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = true;
			}
			else
			{
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
			}
			// Reset here because it is only ever set to true, and SelectBT reads it on the next A0
			// click.
			isCanTingZheng = false;
			// The Member_King scan only runs when segment 1 of field 2 is "-1".
			if (Mainload.Member_King_qu[kingQuIndex][2].Split('|')[1] == "-1")
			{
				for (int i = 0; i < Mainload.Member_King.Count; i++)
				{
					// Skips Member_King entries whose field 9 first segment does not exactly equal
					// the fixed string. Only the first entry that matches is examined; every path
					// after this check breaks out of the loop.
					if (Mainload.Member_King[i][9].Split('|')[0] != "6@5@0@-1@-1")
					{
						continue;
					}
					// If that first matching entry's field 3 reaches OldFenjie[1], the search ends
					// with isCanTingZheng still false.
					if (int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1])
					{
						break;
					}
					// Example: if field 23 of the target is "a|b|c" and the matching entry's id is
					// "b", isCanTingZheng becomes true.
					string[] listedIds = Mainload.Member_King_qu[kingQuIndex][23].Split('|');
					foreach (string listedId in listedIds)
					{
						if (listedId == Mainload.Member_King[i][0])
						{
							isCanTingZheng = true;
							break;
						}
					}
					// Ends the loop whether or not the id was listed, so later matching entries
					// are never checked.
					break;
				}
			}
			// Swaps A0's label to text 1786 and forces it on. In SelectBT this state routes A0 to
			// Act_MemberHD_B.
			if (isCanTingZheng)
			{
				base.transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1786][Mainload.SetData[4]];
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = true;
			}
			else
			{
				// Restores the default A0 label, because the same object may have shown 1786 or
				// 1809 on an earlier enable.
				base.transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1007][Mainload.SetData[4]];
			}
			((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
			((Selectable)base.transform.Find("SelectA1").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA2").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA3").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA4").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA5").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA7").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA8").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA9").GetComponent<Button>()).interactable = true;
			((Selectable)base.transform.Find("SelectA11").GetComponent<Button>()).interactable = true;
			if (!isSangOu_KingQu && !isCanTingZheng && Mainload.Member_King_qu[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][2].Split('|')[1] == "-1")
			{
				base.transform.Find("SelectA0").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1809][Mainload.SetData[4]];
				((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = true;
			}
		}
		// Runs last, so it wins over every earlier enable of A0 and A10 for both classes.
		if (Mainload.FamilyData[9] == "1")
		{
			((Selectable)base.transform.Find("SelectA0").GetComponent<Button>()).interactable = false;
			((Selectable)base.transform.Find("SelectA10").GetComponent<Button>()).interactable = false;
		}
	}
	/// <summary>
	/// Dispatches a button id. A0 and A10 skip the Tili check. All other handled ids need
	/// Tili_BaiFang &gt;= TiliCost[TiliCostIndex], and A9 and A11 then also check their own flag.
	/// Ids outside these cases fall through to a return.
	/// </summary>
	private void SelectBT(string id)
	{
		if (id == "A0" || id == "A10")
		{
			// Only a class-1 A0 takes this route. A class-0 A0 and every A10 go to PanelB below.
			if (id == "A0" && base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 1)
			{
				if (isCanTingZheng)
				{
					// Act_MemberHD_B is a sibling of the parent under the grandparent. Hiding the
					// parent hides this panel too, and the return skips the SetActive(false)
					// below.
					base.transform.parent.parent.Find("Act_MemberHD_B").gameObject.SetActive(true);
					base.transform.parent.gameObject.SetActive(false);
					return;
				}
				else if (Mainload.Member_King_qu[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][18].Split('|')[0].Split('@')[1] == "5" || Mainload.Member_King_qu[base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA][18].Split('|')[0].Split('@')[1] == "8")
				{
					// The second '@' part of field 18's first segment picks the sub-panel: "5" or
					// "8" opens PanelH, and anything else opens PanelG.
					base.transform.parent.Find("PanelH").gameObject.SetActive(true);
				}
				else
				{
					base.transform.parent.Find("PanelG").gameObject.SetActive(true);
				}
				// Only this panel is hidden here; the parent stays active so PanelH or PanelG
				// remains visible.
				base.gameObject.SetActive(false);
			}
			else
			{
				// The pressed id is stored on Act_MemberHZ.ActID_Click before PanelB is opened.
				base.transform.parent.GetComponent<Act_MemberHZ>().ActID_Click = id;
				base.transform.parent.Find("PanelB").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
		}
		else if (id == "A1")
		{
			// Example: a Tili_BaiFang of 8 against a current cost of 10 fails, and tip 163 is
			// queued with kind "0".
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				// A1 stores its id on Act_MemberHZ.ActID_Click and opens PanelC instead of going
				// straight to ActShowPanelA.
				base.transform.parent.GetComponent<Act_MemberHZ>().ActID_Click = id;
				base.transform.parent.Find("PanelC").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
			else
			{
				// Each Tip_Show entry is a two-string list: a kind flag ("0" here, "1" for the A9
				// and A11 gate tips) followed by the text.
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A2")
		{
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					// ShowID depends on the target's class: 136 for class 0 and 137 otherwise.
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 136;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 137;
				}
				base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
				// Asks a grandparent component to run CloseMemberPanel through Unity's
				// SendMessage.
				base.transform.parent.parent.SendMessage("CloseMemberPanel");
				// PanelA is re-activated under the parent before the parent is hidden, so PanelA
				// is the active child the next time the parent is shown.
				base.transform.parent.Find("PanelA").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				// The parent is hidden last, once every handoff to ActShowPanelA is done.
				base.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A3")
		{
			// Same flow as A2, using ShowID 140 for class 0 and 141 otherwise.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 140;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 141;
				}
				base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
				base.transform.parent.parent.SendMessage("CloseMemberPanel");
				base.transform.parent.Find("PanelA").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				base.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A4")
		{
			// Same flow as A2, using ShowID 144 for class 0 and 145 otherwise.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 144;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 145;
				}
				base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
				base.transform.parent.parent.SendMessage("CloseMemberPanel");
				base.transform.parent.Find("PanelA").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				base.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A5")
		{
			// Same flow as A2, using ShowID 149 for class 0 and 125 otherwise.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 149;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 125;
				}
				base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
				base.transform.parent.parent.SendMessage("CloseMemberPanel");
				base.transform.parent.Find("PanelA").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				base.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A7")
		{
			// Same flow as A2, using ShowID 147 for class 0 and 126 otherwise.
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 147;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 126;
				}
				base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
				base.transform.parent.parent.SendMessage("CloseMemberPanel");
				base.transform.parent.Find("PanelA").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
				base.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A8")
		{
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
				base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
				if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
				{
					// A8 fills ActShowPanelA's fields, including ShowID 109 or 110, but does not
					// activate it here.
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 109;
				}
				else
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 110;
				}
				// A8 opens PanelE under the parent instead, and leaves the parent and
				// ActShowPanelA's active state unchanged.
				base.transform.parent.Find("PanelE").gameObject.SetActive(true);
				base.gameObject.SetActive(false);
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else if (id == "A9")
		{
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				// The Tili check comes first, so a visitor who is short on Tili gets tip 163 even
				// when ishaveWuShu is false.
				if (ishaveWuShu)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
					if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
					{
						// ShowID is 111 for a class-0 target and 112 otherwise. The handoff then
						// follows the same steps as A2.
						base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 111;
					}
					else
					{
						base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 112;
					}
					base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
					base.transform.parent.parent.SendMessage("CloseMemberPanel");
					base.transform.parent.Find("PanelA").gameObject.SetActive(true);
					base.gameObject.SetActive(false);
					base.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					// Gate failure queues tip 350 with kind "1", and every panel stays open.
					Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[350][Mainload.SetData[4]]
					});
				}
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
		else
		{
			// Any id not handled above ends here without any effect.
			if (!(id == "A11"))
			{
				return;
			}
			if (Tili_BaiFang >= Mainload.TiliCost[Mainload.TiliCostIndex])
			{
				// Passes only for a Member_now visitor whose field 12 matched the fixed string in
				// OnEnableData.
				if (isLiBuShangShu)
				{
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexA = -2;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexA = base.transform.parent.GetComponent<Act_MemberHZ>().MemberIndexA;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShijiaIndexB = -1;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberIndexB = Mainload.MemberIndex_BaifangKing;
					base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().MemberB_ClassID = Mainload.MemberClass_BaifangKing;
					if (base.transform.parent.GetComponent<Act_MemberHZ>().MemberA_ClassID == 0)
					{
						// ShowID is 113 for a class-0 target and 114 otherwise, followed by the
						// same handoff as A2.
						base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 113;
					}
					else
					{
						base.transform.parent.parent.Find("ActShowPanelA").GetComponent<ActShowPanelA>().ShowID = 114;
					}
					base.transform.parent.parent.Find("ActShowPanelA").gameObject.SetActive(true);
					base.transform.parent.parent.SendMessage("CloseMemberPanel");
					base.transform.parent.Find("PanelA").gameObject.SetActive(true);
					base.gameObject.SetActive(false);
					base.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					// Gate failure queues tip 377 with kind "1". Every Member_qu visitor who has
					// enough Tili lands here.
					Mainload.Tip_Show.Add(new List<string>
					{
						"1",
						AllText.Text_TipShow[377][Mainload.SetData[4]]
					});
				}
			}
			else
			{
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[163][Mainload.SetData[4]]
				});
			}
		}
	}
	/// <summary>
	/// Same effect as hiding the whole group: this panel and its sibling sub-panels disappear with
	/// the parent.
	/// </summary>
	private void closeBT()
	{
		base.transform.parent.gameObject.SetActive(false);
	}
}
