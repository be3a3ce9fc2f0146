/*
 * Resolves three hostile actions by one of the player's members against a member of another
 * household, which is indexed by ShijiaIndex. Each action returns a result text taken from
 * AllText.Text_JiaoHuJinDu, using Mainload.SetData[4] as the language index. The target's stats
 * come from Member_other or Member_Other_qu. The actor pays a stamina cost and rolls for success
 * against baseChance plus a household bonus and a level bonus. A relation change goes through
 * FormulaData.RelaxChangeShiJia for a matching MemberClass. After a failed roll, a second roll
 * against the target's resistance may file a retaliation event on the actor. All state is read and
 * written in place in the shared Mainload string tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// MemberClass 25 reads the target from Member_other and 26 reads it from Member_Other_qu.
	/// MemberNowClassID 0 takes the actor from Member_now and 1 takes it from Member_qu. Success
	/// files event "67" on the target. Any other MemberClass changes nothing but isTimeGoDay and
	/// returns text 285.
	/// </summary>
	public static string Bai_Ban_Xiu_Ru(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
	{
		// Text 285 is kept, with the relation text appended, when the roll fails without
		// retaliation or when no roll is made.
		string resultText = AllText.Text_JiaoHuJinDu[285][Mainload.SetData[4]];
		int baseChance = 0;
		float householdBonus = 0f;
		float levelBonus = 0f;
		// baseChance is 10 for ActPosi 0 to 4 and stays 0 for any other value.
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
			baseChance = 10;
		}
		else if (ActPosi == 4)
		{
			baseChance = 10;
		}
		List<string> reprisals = new List<string>();
		float targetLevel = 0f;
		float actorLevel = 0f;
		int targetClanLevel = 0;
		// familyLevel is compared with the target household's ShiJia_Now[2] only in the
		// retaliation check.
		int familyLevel = int.Parse(Mainload.FamilyData[2]);
		float num8 = 0f;
		float targetResistance = 0f;
		float num10 = 0f;
		float num11 = 0f;
		// These defaults matter only in the retaliation step. targetKind "0" is one of the kinds
		// that allow a reprisal, and retaliatorKey stays "null" unless a success roll fails.
		string targetKind = "0";
		string actorName = "null";
		string retaliatorKey = "null";
		if (MemberClass == 25)
		{
			targetLevel = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
			targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			num8 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			// targetKind is the ninth '|'-separated part of the target's field 2. A value with
			// fewer parts throws IndexOutOfRangeException.
			targetKind = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num10 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
			targetResistance = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
			// householdBonus is 20 points per step by which FamilyData[4] exceeds the target
			// household's ShiJia_Now[7]. A lower value goes negative: 2 against 3 gives -20.
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			if (MemberNowClassID == 0)
			{
				// Stamina is charged before the roll, so it is spent whether or not the action
				// succeeds. The stored value is not clamped at zero.
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				// The level difference counts 5 points per level: actor 6 against target 4 gives
				// +10. With baseChance 10 and householdBonus 20, the chance is then 40.
				levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					bool pHJiao_ZhengChangJieGuo = false;
					// A single flag, set by a roll below 30, goes to AddMemberEvent and also picks
					// between success texts 286 and 287.
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo = true;
					}
					// The code "67@-1@<actor id>@0@1" is filed on the target in household
					// ShijiaIndex, with the actor's id as the other party. The table argument is 0
					// here and 1 in the Member_Other_qu branch.
					CreateMemberEvent.AddMemberEvent("67@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], pHJiao_ZhengChangJieGuo, true);
					if (!pHJiao_ZhengChangJieGuo)
					{
						resultText = AllText.Text_JiaoHuJinDu[286][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[287][Mainload.SetData[4]];
					}
				}
				else
				{
					// A failed roll stores "household@target id", which the retaliation step
					// parses back. A success leaves it "null", so no retaliation can follow.
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			else if (MemberNowClassID == 1)
			{
				// These are the same steps for a Member_qu actor, whose stamina, level, name and
				// num11 value sit in fields 20, 7, 2 and 12 rather than 30, 8, 4 and 16.
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				levelBonus = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					bool pHJiao_ZhengChangJieGuo2 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo2 = true;
					}
					CreateMemberEvent.AddMemberEvent("67@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], pHJiao_ZhengChangJieGuo2, true);
					if (!pHJiao_ZhengChangJieGuo2)
					{
						resultText = AllText.Text_JiaoHuJinDu[286][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[287][Mainload.SetData[4]];
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			// The relation change runs after the roll whatever the outcome, and also when
			// MemberNowClassID is neither 0 nor 1. The text shows the value RelaxChangeShiJia
			// returns, not the requested loss.
			float relationLoss = -10 - TrueRandom.GetRanom(10);
			float appliedLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 0);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedLoss.ToString());
		}
		else if (MemberClass == 26)
		{
			// For Member_Other_qu targets, num10 and targetResistance come from fields 10 and 12
			// instead of 17 and 15.
			targetLevel = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
			targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			num8 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			targetKind = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num10 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
			targetResistance = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			if (MemberNowClassID == 0)
			{
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					bool pHJiao_ZhengChangJieGuo3 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo3 = true;
					}
					CreateMemberEvent.AddMemberEvent("67@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], pHJiao_ZhengChangJieGuo3, true);
					if (!pHJiao_ZhengChangJieGuo3)
					{
						resultText = AllText.Text_JiaoHuJinDu[286][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[287][Mainload.SetData[4]];
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			else if (MemberNowClassID == 1)
			{
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				levelBonus = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					bool pHJiao_ZhengChangJieGuo4 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo4 = true;
					}
					CreateMemberEvent.AddMemberEvent("67@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], pHJiao_ZhengChangJieGuo4, true);
					if (!pHJiao_ZhengChangJieGuo4)
					{
						resultText = AllText.Text_JiaoHuJinDu[286][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[287][Mainload.SetData[4]];
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			// The loss is -1 minus a random integer, divided by 8, so a random result of 1 gives
			// -0.25. Member_other targets use -10 minus a random integer instead.
			float relationLoss = ((float)(-1 - TrueRandom.GetRanom(2))) / 8f;
			relationLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 1);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationLoss.ToString());
		}
		// Retaliation can only follow a failed roll, because retaliatorKey is set only on failure. It is
		// also skipped when ActPosi is 3, and the target resists when a roll under 150 does not
		// beat targetResistance.
		if (TrueRandom.GetRanom(150) > targetResistance && ActPosi != 3 && retaliatorKey != "null")
		{
			// Reprisal "47" needs every one of these conditions: the actor's level below the
			// target's, familyLevel below the target household's level, num11 below num10, num8
			// under 30, and targetKind 0, 7, 11, 12 or 14.
			if (actorLevel < targetLevel && familyLevel < targetClanLevel && num11 < num10 && num8 < 30f && (targetKind == "0" || targetKind == "7" || targetKind == "11" || targetKind == "12" || targetKind == "14"))
			{
				reprisals.Add("47");
			}
			if (reprisals.Count > 0)
			{
				// The pick is random over reprisals, which here can hold only "47".
				string reprisalKind = reprisals[TrueRandom.GetRanom(reprisals.Count)];
				// The event code is made of the kind, the attacker's household and id from retaliatorKey,
				// and then "0@1". It is filed against the acting member (household -1).
				string eventCode = reprisalKind + "@" + retaliatorKey + "@0@1";
				if (reprisalKind == "47")
				{
					// Text 288 replaces the whole result, including the relation text appended
					// above, with the actor's name in place of "@".
					resultText = AllText.Text_JiaoHuJinDu[288][Mainload.SetData[4]].Replace("@", actorName);
				}
				if (MemberNowClassID == 0)
				{
					// The retaliation is filed on the actor's own table, 0 for Member_now and 1
					// for Member_qu. The household index and the target id are split back out of
					// retaliatorKey.
					CreateMemberEvent.AddMemberEvent(eventCode, -1, 0, MemberNowIndex, int.Parse(retaliatorKey.Split(new char[]
					{
						'@'
					})[0]), retaliatorKey.Split(new char[]
					{
						'@'
					})[1], false, true);
				}
				else if (MemberNowClassID == 1)
				{
					CreateMemberEvent.AddMemberEvent(eventCode, -1, 1, MemberNowIndex, int.Parse(retaliatorKey.Split(new char[]
					{
						'@'
					})[0]), retaliatorKey.Split(new char[]
					{
						'@'
					})[1], false, true);
				}
			}
		}
		// This flag is set on every path, including an unmatched MemberClass.
		Mainload.isTimeGoDay = true;
		return resultText;
	}

	/// <summary>
	/// Follows the same flow as Bai_Ban_Xiu_Ru, for MemberClass 27 (Member_other) and 28
	/// (Member_Other_qu). On success it adds a random amount to Mainload.CGNum[1] and files event
	/// "55" carrying that amount. Texts 292 and 293 report success, 294 a reprisal, and 291 is the
	/// default.
	/// </summary>
	public static string Kong_He_Qu_Cai(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
	{
		string resultText = AllText.Text_JiaoHuJinDu[291][Mainload.SetData[4]];
		int baseChance = 0;
		float householdBonus = 0f;
		float levelBonus = 0f;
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
			baseChance = 10;
		}
		else if (ActPosi == 4)
		{
			baseChance = 10;
		}
		List<string> reprisals = new List<string>();
		float targetLevel = 0f;
		float actorLevel = 0f;
		int targetClanLevel = 0;
		int familyLevel = int.Parse(Mainload.FamilyData[2]);
		float num8 = 0f;
		float targetResistance = 0f;
		float num10 = 0f;
		float num11 = 0f;
		string targetKind = "0";
		string actorName = "null";
		string retaliatorKey = "null";
		if (MemberClass == 27)
		{
			targetLevel = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
			targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			num8 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			targetKind = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num10 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
			targetResistance = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			if (MemberNowClassID == 0)
			{
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					// The amount is one more than a random integer drawn with the target
					// household's ShiJia_Now[2] as the bound, so a roll of 2 gives 3. The same
					// amount goes into CGNum[1], the event code and the text.
					int extortedAmount = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) + 1;
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + extortedAmount).ToString();
					bool pHJiao_ZhengChangJieGuo = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo = true;
					}
					// The table argument is 0 for a Member_other target in both actor branches,
					// and 1 in the MemberClass 28 branch.
					CreateMemberEvent.AddMemberEvent("55@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@" + extortedAmount.ToString() + "@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], pHJiao_ZhengChangJieGuo, true);
					if (!pHJiao_ZhengChangJieGuo)
					{
						resultText = AllText.Text_JiaoHuJinDu[292][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[293][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			else if (MemberNowClassID == 1)
			{
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				levelBonus = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					int extortedAmount = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) + 1;
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + extortedAmount).ToString();
					bool pHJiao_ZhengChangJieGuo2 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo2 = true;
					}
					CreateMemberEvent.AddMemberEvent("55@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + extortedAmount.ToString() + "@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], pHJiao_ZhengChangJieGuo2, true);
					if (!pHJiao_ZhengChangJieGuo2)
					{
						resultText = AllText.Text_JiaoHuJinDu[292][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[293][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			// The loss is divided by 4 here, against 8 for Member_Other_qu targets, so a random
			// result of 1 gives -0.5.
			float relationLoss = ((float)(-1 - TrueRandom.GetRanom(2))) / 4f;
			relationLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 0);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationLoss.ToString());
		}
		else if (MemberClass == 28)
		{
			targetLevel = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
			targetClanLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			num8 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			targetKind = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num10 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
			targetResistance = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			if (MemberNowClassID == 0)
			{
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				// Only this case, a Member_Other_qu target with a Member_now actor, divides the
				// chance by 3: 45 becomes 15.
				if (TrueRandom.GetRanom(100) < ((float)baseChance + householdBonus + levelBonus) / 3f)
				{
					int extortedAmount = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) + 1;
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + extortedAmount).ToString();
					bool pHJiao_ZhengChangJieGuo3 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo3 = true;
					}
					CreateMemberEvent.AddMemberEvent("55@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@" + extortedAmount.ToString() + "@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], pHJiao_ZhengChangJieGuo3, true);
					if (!pHJiao_ZhengChangJieGuo3)
					{
						resultText = AllText.Text_JiaoHuJinDu[292][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[293][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			else if (MemberNowClassID == 1)
			{
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				actorLevel = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				actorName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					'|'
				})[0];
				num11 = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				levelBonus = (float.Parse(Mainload.Member_qu[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 5f;
				if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
				{
					// Only a Member_qu actor against a Member_Other_qu target also lowers the
					// target's field 8, by a quarter of the chance rounded up. A chance of 35
					// gives 8.75, so 9 is taken. The field is not clamped.
					Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][8] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][8]) - Mathf.CeilToInt(((float)baseChance + householdBonus + levelBonus) / 4f)).ToString();
					int extortedAmount = TrueRandom.GetRanom(int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2])) + 1;
					Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + extortedAmount).ToString();
					bool pHJiao_ZhengChangJieGuo4 = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						pHJiao_ZhengChangJieGuo4 = true;
					}
					CreateMemberEvent.AddMemberEvent("55@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@" + extortedAmount.ToString() + "@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], pHJiao_ZhengChangJieGuo4, true);
					if (!pHJiao_ZhengChangJieGuo4)
					{
						resultText = AllText.Text_JiaoHuJinDu[292][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[293][Mainload.SetData[4]].Replace("@", extortedAmount.ToString());
					}
				}
				else
				{
					retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
				}
			}
			float relationLoss = ((float)(-1 - TrueRandom.GetRanom(2))) / 8f;
			relationLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 1);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationLoss.ToString());
		}
		// Unlike the other two actions, the resistance roll here is out of 100, not 150, so a high
		// targetResistance blocks retaliation more often.
		if (TrueRandom.GetRanom(100) > targetResistance && ActPosi != 3 && retaliatorKey != "null")
		{
			if (actorLevel < targetLevel && familyLevel < targetClanLevel && num11 < num10 && num8 < 30f && (targetKind == "0" || targetKind == "7" || targetKind == "11" || targetKind == "12" || targetKind == "14"))
			{
				reprisals.Add("47");
			}
			if (reprisals.Count > 0)
			{
				string reprisalKind = reprisals[TrueRandom.GetRanom(reprisals.Count)];
				string eventCode = reprisalKind + "@" + retaliatorKey + "@0@1";
				if (reprisalKind == "47")
				{
					// Text 294 replaces the whole result, including the appended relation text.
					resultText = AllText.Text_JiaoHuJinDu[294][Mainload.SetData[4]].Replace("@", actorName);
				}
				if (MemberNowClassID == 0)
				{
					CreateMemberEvent.AddMemberEvent(eventCode, -1, 0, MemberNowIndex, int.Parse(retaliatorKey.Split(new char[]
					{
						'@'
					})[0]), retaliatorKey.Split(new char[]
					{
						'@'
					})[1], false, true);
				}
				else if (MemberNowClassID == 1)
				{
					CreateMemberEvent.AddMemberEvent(eventCode, -1, 1, MemberNowIndex, int.Parse(retaliatorKey.Split(new char[]
					{
						'@'
					})[0]), retaliatorKey.Split(new char[]
					{
						'@'
					})[1], false, true);
				}
			}
		}
		Mainload.isTimeGoDay = true;
		return resultText;
	}

	/// <summary>
	/// The actor always comes from Member_now, so there is no MemberNowClassID. MemberClass 34
	/// reads the target from Member_other and 30 from Member_Other_qu. Success calls
	/// FormulaData.MemberMarry_act and shows text 229. A reprisal shows text 230, and 228 is the
	/// default.
	/// </summary>
	public static string Qiang_Xing_Ying_Qu(int MemberClass, int ActPosi, int MemberNowIndex, int MemberOtherIndex, int ShijiaIndex)
	{
		string resultText = AllText.Text_JiaoHuJinDu[228][Mainload.SetData[4]];
		int baseChance = 0;
		float householdBonus = 0f;
		float levelBonus = 0f;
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
			baseChance = 10;
		}
		else if (ActPosi == 4)
		{
			baseChance = 10;
		}
		List<string> reprisals = new List<string>();
		float targetLevel = 0f;
		float actorLevel = 0f;
		float num6 = 0f;
		float targetResistance = 0f;
		float num8 = 0f;
		float num9 = 0f;
		string targetKind = "0";
		string actorName = "null";
		string retaliatorKey = "null";
		TrueRandom.GetRanom(100);
		// Actor values are read and stamina is charged before MemberClass is checked, so an
		// unmatched MemberClass still costs stamina.
		actorLevel = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
		actorName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
		{
			'|'
		})[0];
		num9 = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
		Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
		if (MemberClass == 34)
		{
			targetLevel = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
			num6 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			targetKind = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num8 = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
			targetResistance = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			// Level difference counts 2 points per level here rather than 5, so 6 against 4 gives
			// +4.
			levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5])) * 2f;
			// The relation change is applied before the roll. On success, the text below
			// overwrites it.
			float relationLoss = (float)(-3 - TrueRandom.GetRanom(3));
			float appliedLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 0);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedLoss.ToString());
			float eligibilityPenalty = 0f;
			// The target's field 9 is checked up to its first '|' and then its first '@'. If that
			// part is "5", or field 11 is not "0|0", the chance gets -1,000,000. Otherwise a field
			// 10 other than "0" costs 50 points. Member_Other_qu targets skip this check.
			if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" || Mainload.Member_other[ShijiaIndex][MemberOtherIndex][11] != "0|0")
			{
				eligibilityPenalty = -1E+06f;
			}
			else if (Mainload.Member_other[ShijiaIndex][MemberOtherIndex][10] != "0")
			{
				eligibilityPenalty = -50f;
			}
			if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus + eligibilityPenalty)
			{
				// Text 229 takes the target's name for "@" and the actor's name for "$".
				resultText = AllText.Text_JiaoHuJinDu[229][Mainload.SetData[4]].Replace("@", Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					'|'
				})[0]).Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0]);
				// Passes 0 here and 1 in the Member_Other_qu branch, matching the table the target
				// was read from.
				FormulaData.MemberMarry_act(-1, MemberNowIndex, ShijiaIndex, MemberOtherIndex, 0, "null", 0, true);
			}
			else
			{
				retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 30)
		{
			targetLevel = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
			num6 = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			targetKind = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				'|'
			})[8];
			num8 = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
			targetResistance = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
			householdBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 20f;
			levelBonus = (float.Parse(Mainload.Member_now[MemberNowIndex][8]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5])) * 2f;
			// The loss is -2 minus a random integer, against -3 minus one for Member_other
			// targets.
			float relationLoss = (float)(-2 - TrueRandom.GetRanom(4));
			float appliedLoss = FormulaData.RelaxChangeShiJia(MemberOtherIndex, relationLoss, ShijiaIndex, 1);
			resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", appliedLoss.ToString());
			if (TrueRandom.GetRanom(100) < (float)baseChance + householdBonus + levelBonus)
			{
				resultText = AllText.Text_JiaoHuJinDu[229][Mainload.SetData[4]].Replace("@", Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					'|'
				})[0]).Replace("$", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					'|'
				})[0]);
				FormulaData.MemberMarry_act(-1, MemberNowIndex, ShijiaIndex, MemberOtherIndex, 1, "null", 0, true);
			}
			else
			{
				retaliatorKey = ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
			}
		}
		// The resistance roll is out of 150 here, as in Bai_Ban_Xiu_Ru.
		if (TrueRandom.GetRanom(150) > targetResistance && ActPosi != 3 && retaliatorKey != "null")
		{
			// Unlike the other two actions, this compares FamilyData[4] with ShiJia_Now[7] instead
			// of using familyLevel. A reprisal therefore needs householdBonus to be zero or less.
			if (float.Parse(Mainload.FamilyData[4]) <= float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]) && actorLevel < targetLevel && num9 < num8 && num6 < 30f && (targetKind == "0" || targetKind == "7" || targetKind == "11" || targetKind == "12" || targetKind == "14"))
			{
				reprisals.Add("47");
			}
			if (reprisals.Count > 0)
			{
				string reprisalKind = reprisals[TrueRandom.GetRanom(reprisals.Count)];
				string eventCode = reprisalKind + "@" + retaliatorKey + "@0@1";
				if (reprisalKind == "47")
				{
					resultText = AllText.Text_JiaoHuJinDu[230][Mainload.SetData[4]].Replace("@", actorName);
				}
				// Filed with table 0, since the actor always comes from Member_now.
				CreateMemberEvent.AddMemberEvent(eventCode, -1, 0, MemberNowIndex, int.Parse(retaliatorKey.Split(new char[]
				{
					'@'
				})[0]), retaliatorKey.Split(new char[]
				{
					'@'
				})[1], false, true);
			}
		}
		// This flag is set on every path, including an unmatched MemberClass.
		Mainload.isTimeGoDay = true;
		return resultText;
	}
}
