/*
 * Resolves three member actions against shared game state: a marriage attempt, an assassination of
 * a royal target, and a six-stat persuasion roll that shifts relations. Each method picks its
 * actor row by class ID (0 reads Mainload.Member_now, 1 reads Mainload.Member_qu; the
 * assassination also reads the royal tables when ShijiaNowIndex is -2). It derives a chance from
 * fields parsed out of that row, rolls TrueRandom.GetRanom(100) against it, and applies the
 * outcome through FormulaData calls or by rewriting string fields in place. It returns a message
 * from AllText.Text_JiaoHuJinDu in the language picked by Mainload.SetData[4]. Every method sets
 * Mainload.isTimeGoDay to true before it returns, whichever branch ran.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// Marriage attempt, active only for MemberClass 146 with ShijiaIndex -2; any other combination
	/// changes no member data and returns a single space. ActPosi is not read.
	/// </summary>
	public static string Jin_Xian_Nv_Zi(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNowClassID,int MemberOtherIndex,int ShijiaIndex)
	{
		// A single space is the default result, returned unchanged when no branch below assigns a
		// message.
		string text = " ";
		float bonus = 0f;
		// Stays empty when the class ID is neither 0 nor 1, so the trait loop does nothing and the
		// bonus stays 0.
		string[] traits = new string[0];
		if (MemberNowClassID == 0)
		{
			traits = Mainload.Member_now[MemberNowIndex][23].Split(new char[]
			{
				'|'
			});
		}
		else if (MemberNowClassID == 1)
		{
			traits = Mainload.Member_qu[MemberNowIndex][27].Split(new char[]
			{
				'|'
			});
		}
		// Each trait entry is "code@…"; only the code before the first '@' is compared. The loop
		// stops at the first entry whose code is 5, 7 or 9, so list order matters: "7@…|5@…"
		// yields 50, not 100.
		for (int i = 0; i < traits.Length; i++)
		{
			if (traits[i].Split(new char[]
			{
				'@'
			})[0] == "5")
			{
				bonus = 100f;
				break;
			}
			if (traits[i].Split(new char[]
			{
				'@'
			})[0] == "7" || traits[i].Split(new char[]
			{
				'@'
			})[0] == "9")
			{
				bonus = 50f;
				break;
			}
		}
		if (MemberClass == 146)
		{
			if (MemberNowClassID == 0)
			{
				if (ShijiaIndex == -2)
				{
					// Four fields are combined with weights 1, 4, 1 and 5, divided by 10 and
					// floored, then 5 points are removed for each unit field 6 falls below 24. For
					// example, fields 60, 10, 50 and 8 give (60+40+50+40)/10 = 19; field 6 = 20
					// removes (24−20)×5 = 20, so chance = −1. When field 6 exceeds 24 the
					// subtraction turns into a gain.
					int chance = Mathf.FloorToInt((float.Parse(Mainload.Member_now[MemberNowIndex][7]) + float.Parse(Mainload.Member_now[MemberNowIndex][10]) * 4f + float.Parse(Mainload.Member_now[MemberNowIndex][4].Split(new char[]
					{
						'|'
					})[7]) + float.Parse(Mainload.Member_now[MemberNowIndex][20]) * 5f) / 10f) - (24 - int.Parse(Mainload.Member_now[MemberNowIndex][6])) * 5;
					// The trait bonus is added after flooring, so a code-5 trait lifts the −1 from
					// the example to 99.
					if (TrueRandom.GetRanom(100) < chance + bonus)
					{
						string[] info = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
						{
							'|'
						});
						// The spouse record string is built from the fifth '|' part of the actor's
						// field 4. The other arguments pass through unchanged.
						FormulaData.MemberMarry_act(ShijiaIndex, MemberOtherIndex, -1, MemberNowIndex, 0, "1@8@" + info[4] + "@-1@-1|0", 1000000, false);
						// The relation step passed in is (GetRanom(3)+1)×0.1. The returned change
						// is written into the success message in place of "@".
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) * 0.1f, ShijiaIndex, 0);
						text = AllText.Text_JiaoHuJinDu[341][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
					}
					else
					{
						// The stamina-like cost from TiliCost[TiliCostIndex] is charged only when
						// the roll fails, and it goes to field 30 of Member_now.
						Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
						text = AllText.Text_JiaoHuJinDu[342][Mainload.SetData[4]];
					}
				}
			}
			else if (MemberNowClassID == 1 && ShijiaIndex == -2)
			{
				// The formula matches the class-0 version, but it reads Member_qu fields 6, 9,
				// part 7 of field 2, 15 and 5.
				int chance = Mathf.FloorToInt((float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + float.Parse(Mainload.Member_qu[MemberNowIndex][9]) * 4f + float.Parse(Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					'|'
				})[7]) + float.Parse(Mainload.Member_qu[MemberNowIndex][15]) * 5f) / 10f) - (24 - int.Parse(Mainload.Member_qu[MemberNowIndex][5])) * 5;
				// Integer division halves the chance toward zero, so 19 becomes 9 and −1 becomes
				// 0. The trait bonus is added afterwards and is not halved.
				chance /= 2;
				if (TrueRandom.GetRanom(100) < chance + bonus)
				{
					string[] info = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					});
					FormulaData.MemberMarry_act(ShijiaIndex, MemberOtherIndex, -1, MemberNowIndex, 1, "1@8@" + info[4] + "@-1@-1|0", 1000000, false);
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) * 0.1f, ShijiaIndex, 0);
					text = AllText.Text_JiaoHuJinDu[341][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
				}
				else
				{
					// For Member_qu rows the same cost is charged to field 20 instead of field 30.
					Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					text = AllText.Text_JiaoHuJinDu[342][Mainload.SetData[4]];
				}
			}
		}
		// Set on every path, including the early no-op cases.
		Mainload.isTimeGoDay = true;
		return text;
	}

	/// <summary>
	/// Assassination: MemberClass 147 targets a Member_King row and 126 targets a Member_King_qu
	/// row, both at MemberOtherIndex. ShijiaNowIndex −1 draws the actor from Member_now/Member_qu,
	/// and −2 draws it from Member_King/Member_King_qu; class ID 0 or 1 picks between each pair.
	/// </summary>
	public static string Pai_Ren_Ci_Sha(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNow_ClassID,int ShijiaNowIndex,int MemberOtherIndex,int ShijiaOtherIndex)
	{
		string text = " ";
		// Remains 0 when ShijiaNowIndex or the class ID matches no branch. The outcome branches
		// below also act only for −1 and −2.
		int chance = 0;
		if (MemberClass == 147)
		{
			// The target level is the second '@' part of the first '|' part of field 9, so "x@3|…"
			// gives 3.
			int targetLevel = int.Parse(Mainload.Member_King[MemberOtherIndex][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[1]);
			if (ShijiaNowIndex == -1)
			{
				if (MemberNow_ClassID == 0)
				{
					// Two actor fields are added together and scaled by a third field divided by
					// 100, then floored; each target level costs 10 points. For example,
					// (70+30)×(80/100) = 80 and level 3 removes 30, giving chance 50.
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_now[MemberNowIndex][8]) + float.Parse(Mainload.Member_now[MemberNowIndex][4].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_now[MemberNowIndex][21]) / 100f)) - targetLevel * 10;
				}
				else if (MemberNow_ClassID == 1)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_qu[MemberNowIndex][7]) + float.Parse(Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_qu[MemberNowIndex][16]) / 100f)) - targetLevel * 10;
				}
			}
			else if (ShijiaNowIndex == -2)
			{
				if (MemberNow_ClassID == 0)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_King[MemberNowIndex][5]) + float.Parse(Mainload.Member_King[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_King[MemberNowIndex][19]) / 100f)) - targetLevel * 10;
				}
				else if (MemberNow_ClassID == 1)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_King_qu[MemberNowIndex][5]) + float.Parse(Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) / 100f)) - targetLevel * 10;
				}
			}
			// Success kills the target first, then charges the actor; failure kills the actor
			// instead.
			if (TrueRandom.GetRanom(100) < chance)
			{
				// An achievement update {28, 1} is queued only when the level text is exactly "5".
				if (Mainload.Member_King[MemberOtherIndex][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				})[1] == "5")
				{
					Mainload.AchDataUpdate.Add(new List<int>
					{
						28,
						1
					});
				}
				FormulaData.Member_King_Dead(MemberOtherIndex);
				if (ShijiaNowIndex == -1)
				{
					if (MemberNow_ClassID == 0)
					{
						// The actor loses GetRanom(40)+40 from the same field that scaled the
						// chance. This lowers the chance of later attempts and can bring the field
						// to zero or below.
						Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0)
						{
							// When that field reaches zero or less, the actor dies with reason
							// "4". Otherwise a member event is added and message 344 is used.
							FormulaData.Member_now_Dead(MemberNowIndex, "4", 0, "null");
							// The relation penalty is passed with member index −1 and equals
							// −targetLevel×10, so a level-3 target gives −30.
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 10f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							// The event string and flags are passed through unchanged. The −1 and
							// class ID identify which table the actor sits in.
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -1, 0, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
					else if (MemberNow_ClassID == 1)
					{
						Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0)
						{
							FormulaData.Member_qu_Dead(MemberNowIndex, "4", 0, "null");
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 10f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -1, 1, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
				}
				else if (ShijiaNowIndex == -2)
				{
					if (MemberNow_ClassID == 0)
					{
						// Royal actors pay the same cost, taken from field 19 of Member_King.
						Mainload.Member_King[MemberNowIndex][19] = (int.Parse(Mainload.Member_King[MemberNowIndex][19]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_King[MemberNowIndex][19]) <= 0)
						{
							FormulaData.Member_King_Dead(MemberNowIndex);
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 10f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -2, 0, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
					else if (MemberNow_ClassID == 1)
					{
						// Member_King_qu actors pay it from field 16, and death goes through
						// Member_KingQu_Dead.
						Mainload.Member_King_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) <= 0)
						{
							FormulaData.Member_KingQu_Dead(MemberNowIndex);
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 10f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -2, 1, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
				}
			}
			else if (ShijiaNowIndex == -1)
			{
				// On a failed roll the target is left alive and the actor dies with no further
				// roll.
				if (MemberNow_ClassID == 0)
				{
					FormulaData.Member_now_Dead(MemberNowIndex, "4", 0, "null");
					// Here the penalty is tied to MemberOtherIndex and is −targetLevel×5, so level
					// 3 gives −15. The change fills "$" and the actor's name fills "@" in message
					// 345.
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
				else if (MemberNow_ClassID == 1)
				{
					FormulaData.Member_qu_Dead(MemberNowIndex, "4", 0, "null");
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
			}
			else if (ShijiaNowIndex == -2)
			{
				if (MemberNow_ClassID == 0)
				{
					FormulaData.Member_King_Dead(MemberNowIndex);
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
				else if (MemberNow_ClassID == 1)
				{
					FormulaData.Member_KingQu_Dead(MemberNowIndex);
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
			}
		}
		else if (MemberClass == 126)
		{
			// The target level is parsed the same way as for 147, but from field 18 of the
			// Member_King_qu target row.
			int targetLevel = int.Parse(Mainload.Member_King_qu[MemberOtherIndex][18].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[1]);
			// The level is capped at 5, so this variant costs at most 50 chance points and keeps
			// every penalty below bounded.
			if (targetLevel > 5)
			{
				targetLevel = 5;
			}
			if (ShijiaNowIndex == -1)
			{
				if (MemberNow_ClassID == 0)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_now[MemberNowIndex][8]) + float.Parse(Mainload.Member_now[MemberNowIndex][4].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_now[MemberNowIndex][21]) / 100f)) - targetLevel * 10;
				}
				else if (MemberNow_ClassID == 1)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_qu[MemberNowIndex][7]) + float.Parse(Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_qu[MemberNowIndex][16]) / 100f)) - targetLevel * 10;
				}
			}
			else if (ShijiaNowIndex == -2)
			{
				if (MemberNow_ClassID == 0)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_King[MemberNowIndex][5]) + float.Parse(Mainload.Member_King[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_King[MemberNowIndex][19]) / 100f)) - targetLevel * 10;
				}
				else if (MemberNow_ClassID == 1)
				{
					chance = Mathf.FloorToInt((float.Parse(Mainload.Member_King_qu[MemberNowIndex][5]) + float.Parse(Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[7])) * (float.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) / 100f)) - targetLevel * 10;
				}
			}
			// This roll works like the 147 one, but it queues no achievement on success.
			if (TrueRandom.GetRanom(100) < chance)
			{
				// The target is removed through Member_KingQu_Dead rather than Member_King_Dead.
				FormulaData.Member_KingQu_Dead(MemberOtherIndex);
				if (ShijiaNowIndex == -1)
				{
					if (MemberNow_ClassID == 0)
					{
						Mainload.Member_now[MemberNowIndex][21] = (int.Parse(Mainload.Member_now[MemberNowIndex][21]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_now[MemberNowIndex][21]) <= 0)
						{
							FormulaData.Member_now_Dead(MemberNowIndex, "4", 0, "null");
							// The post-success penalty multiplier is 5 here, compared with 10 for
							// MemberClass 147; a capped level 5 gives −25.
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -1, 0, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
					else if (MemberNow_ClassID == 1)
					{
						Mainload.Member_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_qu[MemberNowIndex][16]) <= 0)
						{
							FormulaData.Member_qu_Dead(MemberNowIndex, "4", 0, "null");
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -1, 1, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
				}
				else if (ShijiaNowIndex == -2)
				{
					if (MemberNow_ClassID == 0)
					{
						Mainload.Member_King[MemberNowIndex][19] = (int.Parse(Mainload.Member_King[MemberNowIndex][19]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_King[MemberNowIndex][19]) <= 0)
						{
							FormulaData.Member_King_Dead(MemberNowIndex);
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -2, 0, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
					else if (MemberNow_ClassID == 1)
					{
						Mainload.Member_King_qu[MemberNowIndex][16] = (int.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) - (TrueRandom.GetRanom(40) + 40)).ToString();
						if (int.Parse(Mainload.Member_King_qu[MemberNowIndex][16]) <= 0)
						{
							FormulaData.Member_KingQu_Dead(MemberNowIndex);
							FormulaData.RelaxChangeShiJia(-1, (float)(-(float)targetLevel) * 5f, ShijiaOtherIndex, 0);
							text = AllText.Text_JiaoHuJinDu[343][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
							{
								'|'
							})[0]);
						}
						else
						{
							CreateMemberEvent.AddMemberEvent("0@0@null@0@1", -2, 1, MemberNowIndex, 0, "null", false, true);
							text = AllText.Text_JiaoHuJinDu[344][Mainload.SetData[4]];
						}
					}
				}
			}
			else if (ShijiaNowIndex == -1)
			{
				if (MemberNow_ClassID == 0)
				{
					FormulaData.Member_now_Dead(MemberNowIndex, "4", 0, "null");
					// The failure penalty multiplier is 2 here, compared with 5 for 147, so a
					// capped level 5 gives −10.
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 2f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberNowIndex][4].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
				else if (MemberNow_ClassID == 1)
				{
					FormulaData.Member_qu_Dead(MemberNowIndex, "4", 0, "null");
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 2f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
			}
			else if (ShijiaNowIndex == -2)
			{
				if (MemberNow_ClassID == 0)
				{
					FormulaData.Member_King_Dead(MemberNowIndex);
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 2f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_King[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
				else if (MemberNow_ClassID == 1)
				{
					FormulaData.Member_KingQu_Dead(MemberNowIndex);
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-(float)targetLevel) * 2f, ShijiaOtherIndex, 0);
					text = AllText.Text_JiaoHuJinDu[345][Mainload.SetData[4]].Replace("@", Mainload.Member_King_qu[MemberNowIndex][2].Split(new char[]
					{
						'|'
					})[0]).Replace("$", relaxChange.ToString());
				}
			}
		}
		// As in the other actions, this is set even when nothing else changed.
		Mainload.isTimeGoDay = true;
		return text;
	}

	/// <summary>
	/// Persuasion: MemberClass 149 and 125 both charge the actor's cost and then roll against the
	/// six-field average. They differ only in the relation step and the last RelaxChangeShiJia
	/// argument. ActPosi is not read.
	/// </summary>
	public static string E_Yu_Xian_Mei(int MemberClass,int ActPosi,int MemberNowIndex,int MemberNowClassID,int MemberOtherIndex,int ShijiaIndex)
	{
		string text = " ";
		float bonus = 0f;
		string[] traits = new string[0];
		if (MemberNowClassID == 0)
		{
			traits = Mainload.Member_now[MemberNowIndex][23].Split(new char[]
			{
				'|'
			});
		}
		else if (MemberNowClassID == 1)
		{
			traits = Mainload.Member_qu[MemberNowIndex][27].Split(new char[]
			{
				'|'
			});
		}
		// Only trait code 8 counts, and it adds 20. The first match ends the scan.
		for (int i = 0; i < traits.Length; i++)
		{
			if (traits[i].Split(new char[]
			{
				'@'
			})[0] == "8")
			{
				bonus = 20f;
				break;
			}
		}
		if (MemberClass == 149)
		{
			if (MemberNowClassID == 0)
			{
				// Unlike the marriage action, the cost is charged before the roll, whatever the
				// outcome.
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				// Six actor fields are summed and divided by 5. For example, 50+40+60+30+20+50 =
				// 250 gives chance 50. Averages of high fields can exceed 100.
				float chance = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + float.Parse(Mainload.Member_now[MemberNowIndex][8]) + float.Parse(Mainload.Member_now[MemberNowIndex][9]) + float.Parse(Mainload.Member_now[MemberNowIndex][10]) + float.Parse(Mainload.Member_now[MemberNowIndex][20]) + float.Parse(Mainload.Member_now[MemberNowIndex][27])) / 5f;
				if (TrueRandom.GetRanom(100) < chance)
				{
					// The relation step is (GetRanom(3)+1)/100, passed with final argument 0. The
					// resulting change fills "@" in message 346.
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) / 100f, ShijiaIndex, 0);
					text = AllText.Text_JiaoHuJinDu[346][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
				}
				else
				{
					text = AllText.Text_JiaoHuJinDu[347][Mainload.SetData[4]];
				}
			}
			else if (MemberNowClassID == 1)
			{
				// For Member_qu rows the cost is charged to field 20.
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				float chance = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + float.Parse(Mainload.Member_qu[MemberNowIndex][7]) + float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + float.Parse(Mainload.Member_qu[MemberNowIndex][9]) + float.Parse(Mainload.Member_qu[MemberNowIndex][15]) + float.Parse(Mainload.Member_qu[MemberNowIndex][19])) / 5f;
				// In this branch the trait bonus is added to the chance before comparing.
				if (TrueRandom.GetRanom(100) < chance + bonus)
				{
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) / 100f, ShijiaIndex, 0);
					text = AllText.Text_JiaoHuJinDu[346][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
				}
				else
				{
					text = AllText.Text_JiaoHuJinDu[347][Mainload.SetData[4]];
				}
			}
		}
		else if (MemberClass == 125)
		{
			if (MemberNowClassID == 0)
			{
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				float chance = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) + float.Parse(Mainload.Member_now[MemberNowIndex][8]) + float.Parse(Mainload.Member_now[MemberNowIndex][9]) + float.Parse(Mainload.Member_now[MemberNowIndex][10]) + float.Parse(Mainload.Member_now[MemberNowIndex][20]) + float.Parse(Mainload.Member_now[MemberNowIndex][27])) / 5f;
				if (TrueRandom.GetRanom(100) < chance)
				{
					// The step is halved compared with 149 ((GetRanom(3)+1)/200), and the final
					// argument is 1.
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) / 200f, ShijiaIndex, 1);
					text = AllText.Text_JiaoHuJinDu[346][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
				}
				else
				{
					text = AllText.Text_JiaoHuJinDu[347][Mainload.SetData[4]];
				}
			}
			else if (MemberNowClassID == 1)
			{
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				float chance = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) + float.Parse(Mainload.Member_qu[MemberNowIndex][7]) + float.Parse(Mainload.Member_qu[MemberNowIndex][8]) + float.Parse(Mainload.Member_qu[MemberNowIndex][9]) + float.Parse(Mainload.Member_qu[MemberNowIndex][15]) + float.Parse(Mainload.Member_qu[MemberNowIndex][19])) / 5f;
				// As in the 149 branch, the trait bonus is added only for Member_qu actors.
				if (TrueRandom.GetRanom(100) < chance + bonus)
				{
					float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(3) + 1) / 200f, ShijiaIndex, 1);
					text = AllText.Text_JiaoHuJinDu[346][Mainload.SetData[4]].Replace("@", relaxChange.ToString());
				}
				else
				{
					text = AllText.Text_JiaoHuJinDu[347][Mainload.SetData[4]];
				}
			}
		}
		// Set on every path, including unmatched MemberClass values, which leave the result as a
		// single space.
		Mainload.isTimeGoDay = true;
		return text;
	}
}
