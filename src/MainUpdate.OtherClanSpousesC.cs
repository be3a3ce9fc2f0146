/*
 * Advances every member of one clan's list in Mainload.Member_Other_qu by one update, handling one
 * member per frame as a coroutine. Each row is a list of strings, and several cells pack
 * '|'-separated parts. When Time_now[0] exceeds 1 and Time_now[1] equals 1, each member is first
 * checked against an age limit and then aged by one, with yearly stat changes. Every survivor then
 * has its buffs summed and counted down, gains stat growth, and has mood, health, state and
 * pregnancy-like counters updated. Some outcomes push entries onto Mainload.Event_now.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
	private IEnumerator MemberOtherQu_UpdateC(int ShijiaIndex)
	{
		// An index past the end of the outer list ends the coroutine without touching anything.
		if (ShijiaIndex >= Mainload.Member_Other_qu.Count)
		{
			yield break;
		}
		for (int i = 0; i < Mainload.Member_Other_qu[ShijiaIndex].Count; i++)
		{
			bool IsDead = false;
			// The yearly block runs only on the pass where Time_now[0] is above 1 and Time_now[1]
			// is 1. The comparison is against part 5 of field 2, so a member aged 60 with a limit
			// of 60 is removed.
			if (Mainload.Time_now[0] > 1 && Mainload.Time_now[1] == 1)
			{
				if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) >= int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[5]))
				{
					IsDead = true;
					FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
					// Stepping i back by one makes the loop's i++ come back to the same index,
					// which keeps the next member from being skipped if the row at i was taken
					// out.
					int value = i;
					i = value - 1;
				}
				else
				{
					List<string> charmRow = Mainload.Member_Other_qu[ShijiaIndex][i];
					int charmIndex = 15;
					string charm = charmRow[charmIndex];
					int value = FormulaData.MeiLiChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]));
					charmRow[charmIndex] = FormulaData.YiBaiNumChange_Zheng(charm, value.ToString(), true);
					// Field 5 gets the yearly change only while it is above zero, so a zero value
					// stays untouched here.
					if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][5]) > 0f)
					{
						Mainload.Member_Other_qu[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange_Zheng(Mainload.Member_Other_qu[ShijiaIndex][i][5], FormulaData.WuliChangeYear(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])).ToString(), true);
					}
					List<string> schemeRow = Mainload.Member_Other_qu[ShijiaIndex][i];
					int schemeIndex = 17;
					string scheme = schemeRow[schemeIndex];
					value = FormulaData.JiMouChangeYear(Mainload.Member_Other_qu[ShijiaIndex][i][24].Split(new char[]
					{
						'|'
					}));
					schemeRow[schemeIndex] = FormulaData.YiBaiNumChange_Zheng(scheme, value.ToString(), false);
					List<string> ageRow = Mainload.Member_Other_qu[ShijiaIndex][i];
					int ageIndex = 3;
					// The age goes up after the charm and field 5 changes, so those changes use
					// the age from before the increment.
					value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3]) + 1;
					ageRow[ageIndex] = value.ToString();
				}
			}
			if (!IsDead)
			{
				float growthBuff1 = 0f;
				float growthBuff2 = 0f;
				float growthBuff3 = 0f;
				float growthBuff4 = 0f;
				int moodBuff = 0;
				int healthBuff = 0;
				float pointBuff = 0f;
				// Growth is scaled by growthFactor, which buff id 19 drops from 1 to 0.05, so that
				// buff cuts all four growths to 5%.
				float growthFactor = 1f;
				int value;
				// Field 24 holds buffs as "id@remaining" items joined by '|', or the literal
				// "null" when there are none.
				if (Mainload.Member_Other_qu[ShijiaIndex][i][24] != "null")
				{
					string[] buffs = Mainload.Member_Other_qu[ShijiaIndex][i][24].Split(new char[]
					{
						'|'
					});
					string remainingBuffs = "null";
					for (int j = 0; j < buffs.Length; j++)
					{
						string[] buffParts = buffs[j].Split(new char[]
						{
							'@'
						});
						if (buffParts[0] == "19")
						{
							growthFactor = 0.05f;
						}
						// Every listed buff adds its table columns 2 to 8, including one that
						// expires on this pass, because summing happens before the countdown
						// check.
						growthBuff1 += float.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][2]);
						growthBuff2 += float.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][3]);
						growthBuff3 += float.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][4]);
						growthBuff4 += float.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][5]);
						moodBuff += int.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][6]);
						healthBuff += int.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][7]);
						pointBuff += float.Parse(Mainload.AllBuffData[int.Parse(buffParts[0])][8]);
						// A remaining count of -1 means the buff never expires, and the original
						// item is copied through unchanged. Timed items with 1 or less left are
						// dropped. Example: "3@-1|19@1|7@5" becomes "3@-1|7@4".
						if (buffParts[1] != "-1")
						{
							if (int.Parse(buffParts[1]) > 1)
							{
								// buffParts[1] is lowered here and written as is, so
								// a timed buff loses 1 month per update (5 becomes 4).
								buffParts[1] = (int.Parse(buffParts[1]) - 1).ToString();
								if (remainingBuffs == "null")
								{
									remainingBuffs = buffParts[0] + "@" + buffParts[1];
								}
								else
								{
									remainingBuffs = string.Concat(new string[]
									{
										remainingBuffs,
										"|",
										buffParts[0],
										"@",
										buffParts[1]
									});
								}
							}
						}
						else if (remainingBuffs == "null")
						{
							remainingBuffs = buffs[j];
						}
						else
						{
							remainingBuffs = remainingBuffs + "|" + buffs[j];
						}
					}
					// If every buff expired, remainingBuffs is still "null", so the cell goes back
					// to the empty marker.
					Mainload.Member_Other_qu[ShijiaIndex][i][24] = remainingBuffs;
				}
				string talentType = Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[2];
				float talentLevel = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[3]);
				// Each of the four stats gets its own random multiplier. For example, a roll of 20
				// gives (20 + 50) / 100 = 0.7.
				List<float> growthRandom = new List<float>
				{
					((float)TrueRandom.GetRanom(50) + 50f) / 100f,
					((float)TrueRandom.GetRanom(50) + 50f) / 100f,
					((float)TrueRandom.GetRanom(50) + 50f) / 100f,
					((float)TrueRandom.GetRanom(50) + 50f) / 100f
				};
				// Parts 3 to 6 of field 18 are the base growth for the stats stored in fields 4 to
				// 7, in that order.
				List<float> baseGrowth = new List<float>
				{
					float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
					{
						'|'
					})[3]),
					float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
					{
						'|'
					})[4]),
					float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
					{
						'|'
					})[5]),
					float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
					{
						'|'
					})[6])
				};
				// A talent type from "1" to "4" replaces that one stat's random roll with 1 +
				// level/80 and its base with 0.15. For example, level 40 gives a multiplier of
				// 1.5.
				if (talentType == "1")
				{
					growthRandom[0] = 1f + talentLevel / 80f;
					baseGrowth[0] = 0.15f;
				}
				else if (talentType == "2")
				{
					growthRandom[1] = 1f + talentLevel / 80f;
					baseGrowth[1] = 0.15f;
				}
				else if (talentType == "3")
				{
					growthRandom[2] = 1f + talentLevel / 80f;
					baseGrowth[2] = 0.15f;
				}
				else if (talentType == "4")
				{
					growthRandom[3] = 1f + talentLevel / 80f;
					baseGrowth[3] = 0.15f;
				}
				// Members under 40 grow in proportion to how young they are: age 10 gives 1.0 and
				// age 25 gives 0.5. At 40 or older the factor clamps to 0, so stats stop growing.
				float ageFactor = (40f - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][3])) / 30f;
				if (ageFactor < 0f)
				{
					ageFactor = 0f;
				}
				// Worked example: base 0.15, buff 0.05, talent multiplier 1.5, age factor 0.5 and
				// growthFactor 1 give (0.15 + 0.05) × 1.5 × 0.5 × 1 = 0.15.
				List<float> growth = new List<float>
				{
					(baseGrowth[0] + growthBuff1) * growthRandom[0] * ageFactor * growthFactor,
					(baseGrowth[1] + growthBuff2) * growthRandom[1] * ageFactor * growthFactor,
					(baseGrowth[2] + growthBuff3) * growthRandom[2] * ageFactor * growthFactor,
					(baseGrowth[3] + growthBuff4) * growthRandom[3] * ageFactor * growthFactor
				};
				Mainload.Member_Other_qu[ShijiaIndex][i][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][4], growth[0].ToString(), true);
				Mainload.Member_Other_qu[ShijiaIndex][i][5] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][5], growth[1].ToString(), true);
				Mainload.Member_Other_qu[ShijiaIndex][i][6] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][6], growth[2].ToString(), true);
				Mainload.Member_Other_qu[ShijiaIndex][i][7] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][7], growth[3].ToString(), true);
				float totalGrowth = growth[0] + growth[1] + growth[2] + growth[3];
				// Field 10 receives AutoAddShengYu of the summed growth plus the buff point bonus.
				// Part 1 of field 18 is added to it again a few lines below.
				Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][10], (FormulaData.AutoAddShengYu(totalGrowth) + pointBuff).ToString(), true);
				// The random mood shift is centred on zero before moodBuff is added to it.
				int moodChange = TrueRandom.GetRanom(11) - 5;
				List<string> moodRow = Mainload.Member_Other_qu[ShijiaIndex][i];
				int moodIndex = 8;
				string mood = moodRow[moodIndex];
				value = moodChange + moodBuff;
				moodRow[moodIndex] = FormulaData.YiBaiNumChange(mood, value.ToString(), false);
				List<string> healthRow = Mainload.Member_Other_qu[ShijiaIndex][i];
				int healthIndex = 16;
				string health = healthRow[healthIndex];
				value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
				{
					'|'
				})[0]) + healthBuff;
				healthRow[healthIndex] = FormulaData.YiBaiNumChange(health, value.ToString(), false);
				Mainload.Member_Other_qu[ShijiaIndex][i][10] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][i][10], float.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
				{
					'|'
				})[1]).ToString(), true);
				List<string> monthlyMoodRow = Mainload.Member_Other_qu[ShijiaIndex][i];
				int monthlyMoodIndex = 8;
				string monthlyMood = monthlyMoodRow[monthlyMoodIndex];
				value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][18].Split(new char[]
				{
					'|'
				})[2]);
				monthlyMoodRow[monthlyMoodIndex] = FormulaData.YiBaiNumChange(monthlyMood, value.ToString(), false);
				Mainload.Member_Other_qu[ShijiaIndex][i][20] = FormulaData.RelaxFuqi_OtherKing(Mainload.Member_Other_qu[ShijiaIndex][i][20]);
				// Field 8 is overwritten by MoodForFuqiRelax after the two additive mood changes
				// above, so those changes only carry forward if that call reads the current cell.
				Mainload.Member_Other_qu[ShijiaIndex][i][8] = FormulaData.MoodForFuqiRelax(ShijiaIndex, i);
				// A member whose field 16 is zero or less after the health change skips all of
				// this and is removed in the else branch.
				if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
				{
					CreateMemberEvent.AutoUpdateMemberEvent(ShijiaIndex, 1, i);
					// While field 11 is positive, it counts down by column 3 of the AllMemberState
					// row chosen by field 9. For example, 6 with a rate of 2 becomes 4. Once it is
					// no longer positive and field 9 is not "0", MemberDataChangeForState is
					// called instead.
					if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) > 0)
					{
						List<string> stateRow = Mainload.Member_Other_qu[ShijiaIndex][i];
						int stateIndex = 11;
						value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][11]) - int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][9])][3]);
						stateRow[stateIndex] = value.ToString();
					}
					else if (Mainload.Member_Other_qu[ShijiaIndex][i][9] != "0")
					{
						FormulaData.MemberDataChangeForState(0, 1, ShijiaIndex, 1, i);
					}
					// Field 13 is "-1" when idle, counts down while positive and resolves at 0.
					// Starting requires part 4 of field 2 to be "0", field 9 to be "0" or "16",
					// and a roll under Rand_HuaiYun.
					if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
					{
						'|'
					})[4] == "0" && (Mainload.Member_Other_qu[ShijiaIndex][i][9] == "0" || Mainload.Member_Other_qu[ShijiaIndex][i][9] == "16") && TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(ShijiaIndex, 1, i, true))
					{
						Mainload.Member_Other_qu[ShijiaIndex][i][13] = "10";
						// Event_now entries are added only when part 1 of field 2 is "-1". This
						// holds for every event in this method.
						if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
						{
							'|'
						})[1] == "-1")
						{
							Mainload.Event_now.Add(new List<string>
							{
								"20",
								"170|2|" + ShijiaIndex.ToString() + "@1@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0"
							});
						}
					}
					// Setting the counter to 10 just above falls straight into this block on the
					// same pass, so it leaves this pass at 9 or "-1".
					if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) > 0)
					{
						// The chance to reset to "-1" is 40 minus field 16. A value of 30 gives a
						// 10% chance, and 40 or more never triggers it.
						if (TrueRandom.GetRanom(100) < 40 - int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]))
						{
							Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
							if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
							{
								'|'
							})[1] == "-1")
							{
								Mainload.Event_now.Add(new List<string>
								{
									"20",
									"168|2|" + ShijiaIndex.ToString() + "@1@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0"
								});
							}
						}
						else
						{
							List<string> pregnancyRow = Mainload.Member_Other_qu[ShijiaIndex][i];
							int pregnancyIndex = 13;
							value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][13]) - 1;
							pregnancyRow[pregnancyIndex] = value.ToString();
						}
					}
					if (Mainload.Member_Other_qu[ShijiaIndex][i][13] == "0")
					{
						// The roll is drawn with field 16 as its bound, so a low value makes this
						// branch far more likely than a high one.
						if (TrueRandom.GetRanom(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16])) < 10)
						{
							if (TrueRandom.GetRanom(100) < 50)
							{
								FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
								{
									'|'
								})[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);
								// Setting field 16 to "0" here means the check at the end of this
								// block removes the member on this same pass. That is also why
								// event 169 requires field 16 to still be above zero.
								Mainload.Member_Other_qu[ShijiaIndex][i][16] = "0";
							}
							else
							{
								List<string> healthLossRow = Mainload.Member_Other_qu[ShijiaIndex][i];
								int healthLossIndex = 16;
								// This path instead cuts field 16 by 40 plus a roll of
								// GetRanom(20), which can still bring it to zero or below.
								value = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) - (TrueRandom.GetRanom(20) + 40);
								healthLossRow[healthLossIndex] = value.ToString();
							}
							Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
							if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
							{
								'|'
							})[1] == "-1" && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) > 0)
							{
								Mainload.Event_now.Add(new List<string>
								{
									"20",
									"169|2|" + ShijiaIndex.ToString() + "@1@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0"
								});
							}
						}
						else
						{
							Mainload.Member_Other_qu[ShijiaIndex][i][13] = "-1";
							FormulaData.New_MemberOther(ShijiaIndex, 1, Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
							{
								'|'
							})[9], Mainload.Member_Other_qu[ShijiaIndex][i][0], "0", false);
							if (Mainload.Member_Other_qu[ShijiaIndex][i][2].Split(new char[]
							{
								'|'
							})[1] == "-1")
							{
								Mainload.Event_now.Add(new List<string>
								{
									"20",
									"157|2|" + ShijiaIndex.ToString() + "@1@" + Mainload.Member_Other_qu[ShijiaIndex][i][0] + "|null|0"
								});
							}
						}
					}
					// This check runs after the pregnancy steps because those steps can lower
					// field 16.
					if (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][i][16]) <= 0)
					{
						FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
						value = i;
						i = value - 1;
					}
				}
				else
				{
					FormulaData.Member_OtherQu_Dead(ShijiaIndex, i);
					value = i;
					i = value - 1;
				}
			}
			// When i reaches the last index of the list, the coroutine is stopped by name.
			if (i >= Mainload.Member_Other_qu[ShijiaIndex].Count - 1)
			{
				base.StopCoroutine("MemberOtherQu_UpdateC");
			}
			// Yielding once per member spreads the work across frames, one row per frame.
			yield return null;
		}
		yield break;
	}
}
