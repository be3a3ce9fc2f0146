/*
 * Resolves two hostile actions one member takes against a member of another household. Both read
 * and rewrite the shared string rows in Mainload, and both return a message built from AllText.
 * Chi_Shou_Shang_Zhi compares a stat between a Member_now or Member_qu actor and the target. A win
 * files event 47 on the target, and a loss costs the actor health and can kill them. Tou_Du_An_Hai
 * rolls against a position-based rate plus a skill gap: a hit applies the summed prop effect to
 * the target's health, a miss lowers relations or penalises the actor, and it may file a counter
 * event 47 on the actor. Numbers are stored as strings, so each change parses, adjusts and writes
 * the cell back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// MemberClass picks the target table: 38 for Member_other, 39 for Member_Other_qu, each
	/// indexed by ShijiaIndex. MemberNowClassID picks the actor table: 0 for Member_now, 1 for
	/// Member_qu. Any other value of either changes no member data and returns the single-space
	/// default, though isTimeGoDay is still set.
	/// </summary>
	public static string Chi_Shou_Shang_Zhi(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
	{
		string resultText = " ";
		float statGap = 0f;
		if (MemberClass == 38)
		{
			if (MemberNowClassID == 0)
			{
				List<string> staminaRow = Mainload.Member_now[MemberNowIndex];
				int staminaIndex = 30;
				// Column 30 of a Member_now row is charged TiliCost[TiliCostIndex] before the
				// outcome is known, so a lost contest still spends it.
				staminaRow[staminaIndex] = (int.Parse(staminaRow[staminaIndex]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				// The relation change is the negation of five plus a TrueRandom draw.
				// RelaxChangeShiJia applies it before the contest, so relations with the target
				// household move on every outcome. Its return value is what the refused-event
				// message reports.
				float relationChange = (float)(-(float)(5 + TrueRandom.GetRanom(6)));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaIndex, 0);
				// The gap is the actor's column 8 minus the target's column 5, scaled by ten; for
				// 3.2 against 4.0 it is -8.
				statGap = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 10f;
				// A positive gap wins outright, and an exact tie wins on a 50-in-100 draw. A tie
				// that loses the draw falls into the loss branch with a zero gap, so health does
				// not change.
				if (statGap > 0f || (statGap == 0f && TrueRandom.GetRanom(100) < 50))
				{
					bool isEnemy = false;
					// A 40-in-100 draw sets isEnemy, which is passed to the event and also picks
					// the alternate message.
					if (TrueRandom.GetRanom(100) < 40)
					{
						isEnemy = true;
					}
					// Event 47 is filed on the target and carries the actor's id. If
					// AddMemberEvent accepts it, texts 305/306 show the rolled relation change. If
					// it is refused, texts 445/446 show the value RelaxChangeShiJia returned.
					if (CreateMemberEvent.AddMemberEvent("47@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isEnemy, true))
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[305][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[306][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", relationChange.ToString());
					}
					else
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[445][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[446][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
					}
				}
				else
				{
					List<string> healthRow = Mainload.Member_now[MemberNowIndex];
					int healthIndex = 21;
					// The gap is zero or negative here, so health in column 21 falls by the
					// ceiling of three times the gap. A gap of -8 takes 24; a gap of -2.5 gives
					// -7.5, which CeilToInt rounds toward zero, to -7.
					healthRow[healthIndex] = (int.Parse(healthRow[healthIndex]) + Mathf.CeilToInt(statGap * 3f)).ToString();
					// At zero health or below the actor is removed through Member_now_Dead, which
					// also receives the target's id. The message names the actor by the first '|'
					// segment of column 4.
					if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0)
					{
						FormulaData.Member_now_Dead(MemberNowIndex, "2", ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[307][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
						{
							'|'
						})[0]);
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[308][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
						{
							'|'
						})[0]);
					}
				}
			}
			else if (MemberNowClassID == 1)
			{
				// Member_qu rows keep the same values in other columns: 20 for stamina, 7 for the
				// compared stat, 16 for health and 2 for the name.
				List<string> staminaRow = Mainload.Member_qu[MemberNowIndex];
				int staminaIndex = 20;
				staminaRow[staminaIndex] = (int.Parse(staminaRow[staminaIndex]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				statGap = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 10f;
				// Here the relation roll follows the gap calculation, the reverse of the
				// Member_now branch, so the TrueRandom draws happen in a different order.
				float relationChange = (float)(-(float)(5 + TrueRandom.GetRanom(6)));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaIndex, 0);
				if (statGap > 0f || (statGap == 0f && TrueRandom.GetRanom(100) < 50))
				{
					bool isEnemy = false;
					if (TrueRandom.GetRanom(100) < 40)
					{
						isEnemy = true;
					}
					if (CreateMemberEvent.AddMemberEvent("47@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isEnemy, true))
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[305][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[306][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", relationChange.ToString());
					}
					else
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[445][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[446][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
					}
				}
				else
				{
					List<string> healthRow = Mainload.Member_qu[MemberNowIndex];
					int healthIndex = 16;
					healthRow[healthIndex] = (int.Parse(healthRow[healthIndex]) + Mathf.CeilToInt(statGap * 3f)).ToString();
					if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0)
					{
						FormulaData.Member_qu_Dead(MemberNowIndex, "2", ShijiaIndex, Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[307][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
						{
							'|'
						})[0]);
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[308][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
						{
							'|'
						})[0]);
					}
				}
			}
		}
		else if (MemberClass == 39)
		{
			// The 39 branch repeats 38, but reads the target from Member_Other_qu and passes 1 as
			// the table selector to RelaxChangeShiJia and AddMemberEvent.
			if (MemberNowClassID == 0)
			{
				List<string> staminaRow = Mainload.Member_now[MemberNowIndex];
				int staminaIndex = 30;
				staminaRow[staminaIndex] = (int.Parse(staminaRow[staminaIndex]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				float relationChange = (float)(-(float)(5 + TrueRandom.GetRanom(6)));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaIndex, 1);
				statGap = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 10f;
				if (statGap > 0f || (statGap == 0f && TrueRandom.GetRanom(100) < 50))
				{
					bool isEnemy = false;
					if (TrueRandom.GetRanom(100) < 40)
					{
						isEnemy = true;
					}
					if (CreateMemberEvent.AddMemberEvent("47@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], isEnemy, true))
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[305][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[306][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", relationChange.ToString());
					}
					else
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[445][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[446][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
					}
				}
				else
				{
					List<string> healthRow = Mainload.Member_now[MemberNowIndex];
					int healthIndex = 21;
					healthRow[healthIndex] = (int.Parse(healthRow[healthIndex]) + Mathf.CeilToInt(statGap * 3f)).ToString();
					if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0)
					{
						FormulaData.Member_now_Dead(MemberNowIndex, "2", ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[307][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
						{
							'|'
						})[0]);
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[308][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
						{
							'|'
						})[0]);
					}
				}
			}
			else if (MemberNowClassID == 1)
			{
				List<string> staminaRow = Mainload.Member_qu[MemberNowIndex];
				int staminaIndex = 20;
				staminaRow[staminaIndex] = (int.Parse(staminaRow[staminaIndex]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				statGap = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 10f;
				float relationChange = (float)(-(float)(5 + TrueRandom.GetRanom(6)));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaIndex, 1);
				if (statGap > 0f || (statGap == 0f && TrueRandom.GetRanom(100) < 50))
				{
					bool isEnemy = false;
					if (TrueRandom.GetRanom(100) < 40)
					{
						isEnemy = true;
					}
					if (CreateMemberEvent.AddMemberEvent("47@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], isEnemy, true))
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[305][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[306][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[51][Mainload.SetData[4]].Replace("@", relationChange.ToString());
					}
					else
					{
						if (!isEnemy)
						{
							resultText = AllText.Text_JiaoHuJinDu[445][Mainload.SetData[4]];
						}
						else
						{
							resultText = AllText.Text_JiaoHuJinDu[446][Mainload.SetData[4]];
						}
						resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
					}
				}
				else
				{
					List<string> healthRow = Mainload.Member_qu[MemberNowIndex];
					int healthIndex = 16;
					healthRow[healthIndex] = (int.Parse(healthRow[healthIndex]) + Mathf.CeilToInt(statGap * 3f)).ToString();
					if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0)
					{
						FormulaData.Member_qu_Dead(MemberNowIndex, "2", ShijiaIndex, Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[307][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
						{
							'|'
						})[0]);
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[308][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
						{
							'|'
						})[0]);
					}
				}
			}
		}
		// This is reached on every path, including when no branch matched.
		Mainload.isTimeGoDay = true;
		return resultText;
	}

	/// <summary>
	/// ShiajiaNowIndex -1 takes the actor from Member_now or Member_qu, and 0 or more takes it from
	/// that household's Member_other or Member_Other_qu; MemberNowClass chooses between each pair.
	/// MemberClass 40, 41, 109 and 110 take the target from Member_other, Member_Other_qu,
	/// Member_King and Member_King_qu. ShijiaOtherIndex indexes tables only for 40 and 41.
	/// </summary>
	public static string Tou_Du_An_Hai(int MemberClass, int ActPosi, int memberNowIndex, int MemberNowClass, int ShiajiaNowIndex, int MemberOtherIndex, int ShijiaOtherIndex, List<List<int>> PropSelected)
	{
		string resultText = " ";
		int propEffect = 0;
		// Each PropSelected entry is [prop id, count]. The fifth '|' field of the prop's column 2
		// is multiplied by the count and the products are summed: a field of -20 with count 2 plus
		// a field of -5 with count 1 gives -45. The sum is later added to the target's health.
		for (int i = 0; i < PropSelected.Count; i++)
		{
			propEffect += int.Parse(Mainload.AllPropdata[PropSelected[i][0]][2].Split(new char[]
			{
				'|'
			})[4]) * PropSelected[i][1];
		}
		int baseChance = 0;
		float chanceBonus = 0f;
		// The base hit chance out of 100 is 50 for ActPosi 3, 10 for positions 0, 1, 2 and 4, and
		// 0 for any other position.
		if (ActPosi == 0)
		{
			baseChance = 10;
		}
		else if (ActPosi == 1)
		{
			baseChance = 10;
		}
		else if (ActPosi == 2)
		{
			baseChance = 10;
		}
		else if (ActPosi == 3)
		{
			baseChance = 50;
		}
		else if (ActPosi == 4)
		{
			baseChance = 10;
		}
		// Holds candidate ids for a counter event against the actor; 47 is the only id ever added.
		List<string> counterEvents = new List<string>();
		float targetStat = 0f;
		float actorStat = 0f;
		int targetRank = 0;
		// This household rank is compared with the target household's rank in the counter check.
		int familyRank = int.Parse(Mainload.FamilyData[2]);
		float targetPower = 0f;
		float targetLevel = 0f;
		float actorLevel = 0f;
		float actorSkill = 0f;
		// These defaults remain when ShiajiaNowIndex is below -1 or MemberNowClass is neither 0
		// nor 1. The actor's numbers then stay zero, and its id and name stay the text null.
		string actorId = "null";
		string targetTrait = "0";
		string actorName = "null";
		string targetKey = "null";
		if (ShiajiaNowIndex == -1)
		{
			if (MemberNowClass == 0)
			{
				// Member_now actors read level and skill from columns 16 and 27; Member_qu actors
				// read them from 12 and 19.
				actorStat = float.Parse(Mainload.Member_now[memberNowIndex][8]);
				actorName = Mainload.Member_now[memberNowIndex][4].Split(new char[]
				{
					'|'
				})[0];
				actorLevel = float.Parse(Mainload.Member_now[memberNowIndex][16]);
				actorSkill = float.Parse(Mainload.Member_now[memberNowIndex][27]);
				actorId = Mainload.Member_now[memberNowIndex][0];
			}
			else if (MemberNowClass == 1)
			{
				actorStat = float.Parse(Mainload.Member_qu[memberNowIndex][7]);
				actorName = Mainload.Member_qu[memberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				actorLevel = float.Parse(Mainload.Member_qu[memberNowIndex][12]);
				actorSkill = float.Parse(Mainload.Member_qu[memberNowIndex][19]);
				actorId = Mainload.Member_qu[memberNowIndex][0];
			}
		}
		else if (ShiajiaNowIndex >= 0)
		{
			// Actors from another household keep the stat in column 5 and the name in column 2.
			// Level and skill are in 17 and 22 for Member_other, and in 10 and 17 for
			// Member_Other_qu.
			if (MemberNowClass == 0)
			{
				actorStat = float.Parse(Mainload.Member_other[ShiajiaNowIndex][memberNowIndex][5]);
				actorName = Mainload.Member_other[ShiajiaNowIndex][memberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				actorLevel = float.Parse(Mainload.Member_other[ShiajiaNowIndex][memberNowIndex][17]);
				actorSkill = float.Parse(Mainload.Member_other[ShiajiaNowIndex][memberNowIndex][22]);
				actorId = Mainload.Member_other[ShiajiaNowIndex][memberNowIndex][0];
			}
			else if (MemberNowClass == 1)
			{
				actorStat = float.Parse(Mainload.Member_Other_qu[ShiajiaNowIndex][memberNowIndex][5]);
				actorName = Mainload.Member_Other_qu[ShiajiaNowIndex][memberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				actorLevel = float.Parse(Mainload.Member_Other_qu[ShiajiaNowIndex][memberNowIndex][10]);
				actorSkill = float.Parse(Mainload.Member_Other_qu[ShiajiaNowIndex][memberNowIndex][17]);
				actorId = Mainload.Member_Other_qu[ShiajiaNowIndex][memberNowIndex][0];
			}
		}
		if (MemberClass == 40)
		{
			targetStat = float.Parse(Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][5]);
			// The target household's rank and power come from ShiJia_Now, and the trait is the
			// ninth '|' field of the target's column 2.
			targetRank = int.Parse(Mainload.ShiJia_Now[ShijiaOtherIndex][2]);
			targetPower = float.Parse(Mainload.ShiJia_Now[ShijiaOtherIndex][3]);
			targetTrait = Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			targetLevel = float.Parse(Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][17]);
			float.Parse(Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][15]);
			// The bonus is five points per unit of skill lead over the target's column 22. Actor
			// skill 4 against 2 at ActPosi 0 gives 10 + 10, so a draw below 20 hits. A skill
			// deficit can push the threshold to zero or below.
			chanceBonus = (actorSkill - float.Parse(Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][22])) * 5f;
			if (TrueRandom.GetRanom(100) < (float)baseChance + chanceBonus)
			{
				// Event 48 names the actor's household and id and is filed on the target before
				// health changes, so it is recorded even if the target dies.
				CreateMemberEvent.AddMemberEvent("48@" + ShiajiaNowIndex.ToString() + "@" + actorId + "@0@1", ShijiaOtherIndex, 0, MemberOtherIndex, ShiajiaNowIndex, actorId, false, true);
				bool isDead = false;
				List<string> targetRow = Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex];
				int healthIndex = 20;
				// The summed prop effect is added to health column 20. If the total reaches zero
				// or below, Member_Other_Dead removes the target and text 309 replaces 310.
				targetRow[healthIndex] = (int.Parse(targetRow[healthIndex]) + propEffect).ToString();
				if (int.Parse(Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][20]) <= 0)
				{
					FormulaData.Member_Other_Dead(ShijiaOtherIndex, MemberOtherIndex);
					isDead = true;
				}
				if (isDead)
				{
					resultText = AllText.Text_JiaoHuJinDu[309][Mainload.SetData[4]];
				}
				else
				{
					resultText = AllText.Text_JiaoHuJinDu[310][Mainload.SetData[4]];
				}
			}
			else
			{
				// On a miss, relations with the target household drop by the rolled amount and
				// text 312 names the actor. targetKey becomes the household index and target id
				// joined by '@', and that is what lets the counter check below run.
				float relationChange = -(float)(5 + TrueRandom.GetRanom(6));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaOtherIndex, 0);
				resultText = AllText.Text_JiaoHuJinDu[312][Mainload.SetData[4]].Replace("@", actorName);
				resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
				targetKey = ShijiaOtherIndex + "@" + Mainload.Member_other[ShijiaOtherIndex][MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 41)
		{
			// Follows the same flow as 40 on Member_Other_qu, with level in column 10, skill in 17
			// and health in 16.
			targetStat = float.Parse(Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][5]);
			targetRank = int.Parse(Mainload.ShiJia_Now[ShijiaOtherIndex][2]);
			targetPower = float.Parse(Mainload.ShiJia_Now[ShijiaOtherIndex][3]);
			targetTrait = Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			targetLevel = float.Parse(Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][10]);
			float.Parse(Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][12]);
			chanceBonus = (actorSkill - float.Parse(Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][17])) * 5f;
			if (TrueRandom.GetRanom(100) < (float)baseChance + chanceBonus)
			{
				CreateMemberEvent.AddMemberEvent(string.Concat(new object[]
				{
					"48@",
					ShiajiaNowIndex,
					"@",
					actorId,
					"@0@1"
				}), ShijiaOtherIndex, 1, MemberOtherIndex, ShiajiaNowIndex, actorId, false, true);
				bool isDead = false;
				List<string> targetRow = Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex];
				int healthIndex = 16;
				targetRow[healthIndex] = (int.Parse(targetRow[healthIndex]) + propEffect).ToString();
				if (int.Parse(Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][16]) <= 0)
				{
					FormulaData.Member_OtherQu_Dead(ShijiaOtherIndex, MemberOtherIndex);
					isDead = true;
				}
				if (isDead)
				{
					resultText = AllText.Text_JiaoHuJinDu[309][Mainload.SetData[4]];
				}
				else
				{
					resultText = AllText.Text_JiaoHuJinDu[310][Mainload.SetData[4]];
				}
			}
			else
			{
				float relationChange = -(float)(5 + TrueRandom.GetRanom(6));
				float appliedChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, ShijiaOtherIndex, 1);
				resultText = AllText.Text_JiaoHuJinDu[312][Mainload.SetData[4]].Replace("@", actorName);
				resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedChange.ToString());
				targetKey = ShijiaOtherIndex + "@" + Mainload.Member_Other_qu[ShijiaOtherIndex][MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 109)
		{
			targetStat = float.Parse(Mainload.Member_King[MemberOtherIndex][5]);
			// Member_King targets use a fixed rank of 30 and the power stored in ShiJia_king[2].
			// The event string and RelaxChangeShiJia take -2 where a household index would go.
			targetRank = 30;
			targetPower = float.Parse(Mainload.ShiJia_king[2]);
			targetTrait = Mainload.Member_King[MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			targetLevel = float.Parse(Mainload.Member_King[MemberOtherIndex][16]);
			float.Parse(Mainload.Member_King[MemberOtherIndex][14]);
			// For Member_King rows, skill is column 21 and health is column 19.
			chanceBonus = (actorSkill - float.Parse(Mainload.Member_King[MemberOtherIndex][21])) * 5f;
			if (TrueRandom.GetRanom(100) < (float)baseChance + chanceBonus)
			{
				CreateMemberEvent.AddMemberEvent("48@-2@" + actorId + "@0@1", ShijiaOtherIndex, 0, MemberOtherIndex, ShiajiaNowIndex, actorId, false, true);
				bool isDead = false;
				List<string> targetRow = Mainload.Member_King[MemberOtherIndex];
				int healthIndex = 19;
				targetRow[healthIndex] = (int.Parse(targetRow[healthIndex]) + propEffect).ToString();
				if (int.Parse(Mainload.Member_King[MemberOtherIndex][19]) <= 0)
				{
					FormulaData.Member_King_Dead(MemberOtherIndex);
					isDead = true;
				}
				if (isDead)
				{
					resultText = AllText.Text_JiaoHuJinDu[309][Mainload.SetData[4]];
				}
				else
				{
					resultText = AllText.Text_JiaoHuJinDu[310][Mainload.SetData[4]];
				}
			}
			else
			{
				// A miss here changes relations under -2, then calls Member_ChuFa on the actor
				// with the two '|' fields of AllMemberEventData[48][2]. Text 311 takes the actor's
				// name for @ and Member_ChuFa's result for $. targetKey stays null, so no counter
				// follows.
				float relationChange = -(float)(5 + TrueRandom.GetRanom(6));
				FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, -2, 0);
				string penaltyText = FormulaData.Member_ChuFa(MemberNowClass, ShiajiaNowIndex, memberNowIndex, int.Parse(Mainload.AllMemberEventData[48][2].Split(new char[]
				{
					'|'
				})[0]), int.Parse(Mainload.AllMemberEventData[48][2].Split(new char[]
				{
					'|'
				})[1]), false, true);
				resultText = AllText.Text_JiaoHuJinDu[311][Mainload.SetData[4]].Replace("@", actorName).Replace("$", penaltyText);
			}
		}
		else if (MemberClass == 110)
		{
			// Member_King_qu uses level 10, skill 17 and health 16, and passes 1 as the table
			// selector.
			targetStat = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][5]);
			targetRank = 30;
			targetPower = float.Parse(Mainload.ShiJia_king[2]);
			targetTrait = Mainload.Member_King_qu[MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			targetLevel = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10]);
			float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]);
			chanceBonus = (actorSkill - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][17])) * 5f;
			if (TrueRandom.GetRanom(100) < (float)baseChance + chanceBonus)
			{
				CreateMemberEvent.AddMemberEvent("48@-2@" + actorId + "@0@1", ShijiaOtherIndex, 1, MemberOtherIndex, ShiajiaNowIndex, actorId, false, true);
				bool isDead = false;
				List<string> targetRow = Mainload.Member_King_qu[MemberOtherIndex];
				int healthIndex = 16;
				targetRow[healthIndex] = (int.Parse(targetRow[healthIndex]) + propEffect).ToString();
				if (int.Parse(Mainload.Member_King_qu[MemberOtherIndex][16]) <= 0)
				{
					FormulaData.Member_KingQu_Dead(MemberOtherIndex);
					isDead = true;
				}
				if (isDead)
				{
					resultText = AllText.Text_JiaoHuJinDu[309][Mainload.SetData[4]];
				}
				else
				{
					resultText = AllText.Text_JiaoHuJinDu[310][Mainload.SetData[4]];
				}
			}
			else
			{
				float relationChange = -(float)(5 + TrueRandom.GetRanom(6));
				FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationChange, -2, 1);
				string penaltyText = FormulaData.Member_ChuFa(MemberNowClass, ShiajiaNowIndex, memberNowIndex, int.Parse(Mainload.AllMemberEventData[48][2].Split(new char[]
				{
					'|'
				})[0]), int.Parse(Mainload.AllMemberEventData[48][2].Split(new char[]
				{
					'|'
				})[1]), false, true);
				resultText = AllText.Text_JiaoHuJinDu[311][Mainload.SetData[4]].Replace("@", actorName).Replace("$", penaltyText);
			}
		}
		// The counter check runs only after a miss on 40 or 41 (targetKey set), never at ActPosi
		// 3, and only when a GetRanom(150) draw exceeds the target household's power.
		if (TrueRandom.GetRanom(150) > targetPower && ActPosi != 3 && targetKey != "null")
		{
			// Event 47 is queued only when the actor trails the target in stat, household rank and
			// level, the target household's power is below 30, and the target's trait is 0, 7, 11,
			// 12 or 14.
			if (actorStat < targetStat && familyRank < targetRank && actorLevel < targetLevel && targetPower < 30f && (targetTrait == "0" || targetTrait == "7" || targetTrait == "11" || targetTrait == "12" || targetTrait == "14"))
			{
				counterEvents.Add("47");
			}
			if (counterEvents.Count > 0)
			{
				// With 47 the only candidate, the pick is always 47. Text 364 then replaces the
				// whole miss message, including the relation note.
				string eventId = counterEvents[TrueRandom.GetRanom(counterEvents.Count)];
				string eventData = eventId + "@" + targetKey + "@0@1";
				if (eventId == "47")
				{
					resultText = AllText.Text_JiaoHuJinDu[364][Mainload.SetData[4]].Replace("@", actorName);
				}
				// The event is filed on the actor, with the target's household index and id split
				// back out of targetKey as the other party.
				CreateMemberEvent.AddMemberEvent(eventData, ShiajiaNowIndex, MemberNowClass, memberNowIndex, int.Parse(targetKey.Split(new char[]
				{
					'@'
				})[0]), targetKey.Split(new char[]
				{
					'@'
				})[1], false, true);
			}
		}
		// This is reached on every path, including when MemberClass matched none of the four
		// targets.
		Mainload.isTimeGoDay = true;
		return resultText;
	}
}
