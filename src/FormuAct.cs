/*
 * Static game rules that read and rewrite the shared Mainload tables in place: king members,
 * consorts, other clans, fiefs and city academies, whose fields are strings split on '|' and '@'.
 * Most methods roll TrueRandom against a threshold built from parsed fields and, on success,
 * change those fields and append an event to Mainload.Event_now as the pair "20" and an encoded
 * event string. The methods do not call one another. They lean on FormulaData for index lookups,
 * relation changes and member stories. Mainload.SetData[4] picks the text column and whether a
 * surname is matched at the start or end of a name.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// Returns two strings, a success flag ("1" or "0") and an amount. Each ShowID has its own roll
	/// ceiling and its own intimacy cost. The threshold is intimacy plus schemingGap, and ShowID 1
	/// also adds kingFavor. An unlisted ShowID returns ["0","0"] and changes no data.
	/// </summary>
	public static List<string> Result_QuAskKing(int ShowID, int King_Index, int KingQu_Index)
	{
		List<string> outcome = new List<string>();
		outcome.Add("0");
		outcome.Add("0");
		// Intimacy is the part of consort field 21 before '|'. Each branch rewrites only that part
		// and reattaches the part after '|' unchanged.
		float intimacy = float.Parse(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
		{
			'|'
		})[0]);
		float kingFavor = float.Parse(Mainload.Member_King[King_Index][14]);
		// For example, consort field 17 of 40 and king field 21 of 35 give (40 - 35) * 3 = 15. A
		// lower consort value makes the gap negative and lowers the chance.
		float schemingGap = (float.Parse(Mainload.Member_King_qu[KingQu_Index][17]) - float.Parse(Mainload.Member_King[King_Index][21])) * 3f;
		if (ShowID == 0)
		{
			// With intimacy 30 and a gap of 15, any roll below 45 out of the ceiling of 60
			// succeeds.
			if ((float)TrueRandom.GetRanom(60) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				// Only ShowID 0 returns a non-zero amount, intimacy * (roll + 2) / 100. For example,
				// intimacy 50 with a roll of 3 gives 50 * 5 * 0.01 = 2.5.
				successOutcome.Add((intimacy * (float)(TrueRandom.GetRanom(5) + 2) * 0.01f).ToString());
				outcome = successOutcome;
			}
			// The cost is charged whether the roll succeeded or not. It passes the intimacy part
			// with "-2" to FormulaData.YiBaiNumChange and then joins the result back with the kept
			// second part.
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-2", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 1)
		{
			// This is the only branch that adds kingFavor (king field 14) to the threshold. It is
			// also the one that costs 10.
			if ((float)TrueRandom.GetRanom(100) < intimacy + kingFavor + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-10", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 2)
		{
			// ShowID 2 and ShowID 3 share the same ceiling (80) and the same cost (5).
			if ((float)TrueRandom.GetRanom(80) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-5", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 3)
		{
			if ((float)TrueRandom.GetRanom(80) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-5", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 4)
		{
			// Besides the roll, this branch needs field 5 of the WangGData_now row to exceed 3000.
			// That row is indexed by the second '|' part of king field 10. Because &&
			// short-circuits, the lookup runs only when the roll passes.
			if ((float)TrueRandom.GetRanom(150) < intimacy + schemingGap && int.Parse(Mainload.WangGData_now[int.Parse(Mainload.Member_King[King_Index][10].Split(new char[]
			{
				'|'
			})[1])][5]) > 3000)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-20", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 5)
		{
			// Ceiling 100, cost 15. ShowID 6 below matches ShowID 4's ceiling and cost but has no
			// extra table check.
			if ((float)TrueRandom.GetRanom(100) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-15", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 6)
		{
			if ((float)TrueRandom.GetRanom(150) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-20", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 7)
		{
			if ((float)TrueRandom.GetRanom(100) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-5", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 8)
		{
			// Ceiling 120, cost 15.
			if ((float)TrueRandom.GetRanom(120) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-15", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 9)
		{
			if ((float)TrueRandom.GetRanom(100) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-5", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 10)
		{
			if ((float)TrueRandom.GetRanom(100) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-5", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		else if (ShowID == 11)
		{
			if ((float)TrueRandom.GetRanom(60) < intimacy + schemingGap)
			{
				List<string> successOutcome = new List<string>();
				successOutcome.Add("1");
				successOutcome.Add("0");
				outcome = successOutcome;
			}
			Mainload.Member_King_qu[KingQu_Index][21] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[0], "-2", true) + "|" + Mainload.Member_King_qu[KingQu_Index][21].Split(new char[]
			{
				'|'
			})[1];
		}
		return outcome;
	}

	/// <summary>
	/// Runs only when FamilyData[9] is "0", a roll of GetRanom(10) comes in below 3, and at least
	/// one consort exists. It then picks one random consort. She qualifies only if her field 18
	/// state code (the second '@' part of its first '|' segment) is "8" and the tenth '|' part of
	/// her field 2 equals MemberID_HD.
	/// </summary>
	public static void AutoFengHuangHou(string MemberID_HD, int MemberIndex_HD)
	{
		if (Mainload.FamilyData[9] == "0" && TrueRandom.GetRanom(10) < 3 && Mainload.Member_King_qu.Count > 0)
		{
			int consortIndex = TrueRandom.GetRanom(Mainload.Member_King_qu.Count);
			if (Mainload.Member_King_qu[consortIndex][18].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[1] == "8" && Mainload.Member_King_qu[consortIndex][2].Split(new char[]
			{
				'|'
			})[9] == MemberID_HD)
			{
				// The passed index is checked against the ID. If it does not match, the index is
				// looked up again by ID, and a negative result means no member was found, so
				// nothing further changes.
				if (Mainload.Member_King[MemberIndex_HD][0] != MemberID_HD)
				{
					MemberIndex_HD = FormulaData.Get_Memberindex(-2, 0, MemberID_HD);
				}
				if (MemberIndex_HD >= 0)
				{
					// Transition of king field 20: "0" becomes "1", and "2", "4", "5" or "6"
					// become "3". Any other value is left as it is.
					if (Mainload.Member_King[MemberIndex_HD][20] == "0")
					{
						Mainload.Member_King[MemberIndex_HD][20] = "1";
					}
					else if (Mainload.Member_King[MemberIndex_HD][20] == "2" || Mainload.Member_King[MemberIndex_HD][20] == "4" || Mainload.Member_King[MemberIndex_HD][20] == "5" || Mainload.Member_King[MemberIndex_HD][20] == "6")
					{
						Mainload.Member_King[MemberIndex_HD][20] = "3";
					}
					// Field 18 is rebuilt as "1@5@<old third part>@-1@-1|0". The state code
					// becomes "5", so this consort no longer matches "8" here or in AutoFenghao.
					Mainload.Member_King_qu[consortIndex][18] = string.Concat(new string[]
					{
						"1@5@",
						Mainload.Member_King_qu[consortIndex][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2],
						"@-1@-1|0"
					});
					// Adds 30 plus a roll, floors the result and caps it at 100. For example, 85 +
					// 30 + 10 = 125 is stored as 100.
					Mainload.Member_King_qu[consortIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[consortIndex][8]) + (float)(TrueRandom.GetRanom(50) + 30)).ToString();
					if (float.Parse(Mainload.Member_King_qu[consortIndex][8]) > 100f)
					{
						Mainload.Member_King_qu[consortIndex][8] = 100.ToString();
					}
					// A second '|' part of "-1" on field 2 takes the household path: a relation
					// change through RelaxChangeShiJia and event 83. Any other value is treated as
					// a clan index, and that clan's relation with -2 is changed instead.
					if (Mainload.Member_King_qu[consortIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1")
					{
						// The amount is (roll + 2) / 10, so a roll of 1 gives 0.3.
						FormulaData.RelaxChangeShiJia(MemberIndex_HD, ((float)(TrueRandom.GetRanom(4) + 2) / 10f), -2, 0);
						Mainload.Event_now.Add(new List<string>
						{
							20.ToString(),
							string.Concat(new string[]
							{
								"83|0|-2@1@",
								Mainload.Member_King_qu[consortIndex][0],
								"|1@1@5@",
								Mainload.Member_King_qu[consortIndex][2].Split(new char[]
								{
									'|'
								})[4],
								"@-1@-1|0"
							})
						});
					}
					else
					{
						FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[consortIndex][2].Split(new char[]
						{
							'|'
						})[1]), (float)(TrueRandom.GetRanom(2) + 1));
					}
				}
			}
		}
	}

	/// <summary>
	/// Grants a title only when FamilyData[9] is "0", a GetRanom(20) roll is below 1, and the index
	/// is in range. Field 26 must still be "null", the field 18 state code must be "8", and
	/// intimacy must be at least 60. The range test comes before any list access, so
	/// short-circuiting keeps an out-of-range index from being read.
	/// </summary>
	public static void AutoFenghao(int Memberindex_KingQu)
	{
		if (Mainload.FamilyData[9] == "0" && TrueRandom.GetRanom(20) < 1 && Memberindex_KingQu < Mainload.Member_King_qu.Count && Mainload.Member_King_qu[Memberindex_KingQu][26] == "null" && (Mainload.Member_King_qu[Memberindex_KingQu][18].Split(new char[]
		{
			'|'
		})[0].Split(new char[]
		{
			'@'
		})[1] == "8" && float.Parse(Mainload.Member_King_qu[Memberindex_KingQu][21].Split(new char[]
		{
			'|'
		})[0]) >= 60f))
		{
			// A random title row is chosen, and Mainload.SetData[4] picks its column. The same
			// text goes into field 26, the event and the story.
			string newTitle = AllText.Text_AllTitleKingQu[TrueRandom.GetRanom(AllText.Text_AllTitleKingQu.Count)][Mainload.SetData[4]];
			Mainload.Member_King_qu[Memberindex_KingQu][26] = newTitle;
			// Same raise as in AutoFengHuangHou, 30 plus a roll capped at 100, but rounded up
			// before storing.
			Mainload.Member_King_qu[Memberindex_KingQu][8] = Mathf.CeilToInt(float.Parse(Mainload.Member_King_qu[Memberindex_KingQu][8]) + (float)(TrueRandom.GetRanom(50) + 30)).ToString();
			if (float.Parse(Mainload.Member_King_qu[Memberindex_KingQu][8]) > 100f)
			{
				Mainload.Member_King_qu[Memberindex_KingQu][8] = 100.ToString();
			}
			// The event is posted only for a household consort ("-1"). The story below is recorded
			// in every case.
			if (Mainload.Member_King_qu[Memberindex_KingQu][2].Split(new char[]
			{
				'|'
			})[1] == "-1")
			{
				Mainload.Event_now.Add(new List<string>
				{
					20.ToString(),
					string.Concat(new string[]
					{
						"191|0|-2@1@",
						Mainload.Member_King_qu[Memberindex_KingQu][0],
						"|10@",
						newTitle,
						"@null|0"
					})
				});
			}
			FormulaData.AddMemberStory(5, -2, Memberindex_KingQu, "103", newTitle, "null");
		}
	}

	/// <summary>
	/// Draws at most 50 random members of other clans and returns up to 10 distinct
	/// "clanIndex|memberIndex" strings whose weighted roll passes. The list can be empty.
	/// </summary>
	public static List<string> TuoMei_MemberEvent(int MemberIndex_Now, int ActID, List<List<int>> Prop_Selected)
	{
		List<string> candidates = new List<string>();
		int giftValue = 0;
		for (int i = 0; i < Prop_Selected.Count; i++)
		{
			// Each Prop_Selected entry is [prop index, quantity], and field 0 of the prop row is
			// multiplied by the quantity. For example, two props at 500 and one at 1200 give 2200.
			giftValue += int.Parse(Mainload.AllPropdata[Prop_Selected[i][0]][0]) * Prop_Selected[i][1];
		}
		string[] actorBuffs = Mainload.Member_now[MemberIndex_Now][23].Split(new char[]
		{
			'|'
		});
		for (int j = 0; j < 50; j++)
		{
			// The clan index drawn from ShiJia_Now is also used to index Member_other, so both
			// lists must be aligned by clan.
			int clanIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
			int memberIndex = -1;
			if (Mainload.Member_other[clanIndex].Count > 0)
			{
				memberIndex = TrueRandom.GetRanom(Mainload.Member_other[clanIndex].Count);
			}
			// Candidate filter: field 3 is in [OldFenjie[1], OldFenjie[2]), field 21 is neither
			// "1" nor "3", and the fifth '|' part of field 2 differs from the actor's fifth part
			// of field 4. Field 16 must also be "0" or "16".
			if (memberIndex >= 0 && int.Parse(Mainload.Member_other[clanIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[clanIndex][memberIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[clanIndex][memberIndex][21] != "1" && Mainload.Member_other[clanIndex][memberIndex][21] != "3" && Mainload.Member_other[clanIndex][memberIndex][2].Split(new char[]
			{
				'|'
			})[4] != Mainload.Member_now[MemberIndex_Now][4].Split(new char[]
			{
				'|'
			})[4] && (Mainload.Member_other[clanIndex][memberIndex][16] == "0" || Mainload.Member_other[clanIndex][memberIndex][16] == "16"))
			{
				// True when ActID 0 meets a candidate whose fifth '|' part of field 2 is "0", or
				// when ActID 1 meets one whose part is "1". Only then is the penalty below
				// applied.
				bool sexMatchesAct = false;
				if ((ActID == 0 && Mainload.Member_other[clanIndex][memberIndex][2].Split(new char[]
				{
					'|'
				})[4] == "0") || (ActID == 1 && Mainload.Member_other[clanIndex][memberIndex][2].Split(new char[]
				{
					'|'
				})[4] == "1"))
				{
					sexMatchesAct = true;
				}
				float num3 = float.Parse(Mainload.Member_other[clanIndex][memberIndex][15]);
				// For example, FamilyData[4] of 5 against clan field 7 of 3 gives (5 - 3) * 10 =
				// 20.
				float householdGap = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[clanIndex][7])) * 10f;
				// The gift is scaled by the clan's field 2, floored and capped at 30. A 2200 gift
				// to a clan with field 2 of 2 gives 2200 / 2000 = 1.1, which floors to 1.
				int spendPressure = Mathf.FloorToInt((float)giftValue / (1000f * float.Parse(Mainload.ShiJia_Now[clanIndex][2])));
				if (spendPressure > 30)
				{
					spendPressure = 30;
				}
				// Actor fields 16 and 20 minus candidate fields 17 and 19.
				float num7 = float.Parse(Mainload.Member_now[MemberIndex_Now][16]) + (float)int.Parse(Mainload.Member_now[MemberIndex_Now][20]) - (float.Parse(Mainload.Member_other[clanIndex][memberIndex][17]) + (float)int.Parse(Mainload.Member_other[clanIndex][memberIndex][19]));
				float num8 = float.Parse(Mainload.ShiJia_Now[clanIndex][3]) + num3;
				float buffBonus = 0f;
				// A flat 50 is added, once, if any '|' entry of the actor's field 23 starts with
				// "7" or "9" before its first '@'.
				for (int k = 0; k < actorBuffs.Length; k++)
				{
					if (actorBuffs[k].Split(new char[]
					{
						'@'
					})[0] == "7" || actorBuffs[k].Split(new char[]
					{
						'@'
					})[0] == "9")
					{
						buffBonus = 50f;
						break;
					}
				}
				// A matching candidate loses 50 for each unit of field 10. A field 9 state of "5"
				// or a field 11 other than "0|0" gives -9000000 instead, which keeps the sum far
				// below any roll.
				float eligibilityPenalty = 0f;
				if (sexMatchesAct)
				{
					eligibilityPenalty = -50f * float.Parse(Mainload.Member_other[clanIndex][memberIndex][10]);
					if (Mainload.Member_other[clanIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] == "5" || Mainload.Member_other[clanIndex][memberIndex][11] != "0|0")
					{
						eligibilityPenalty = -9000000f;
					}
				}
				// The Contains check stops a repeated draw of the same member from being added
				// twice.
				if ((float)TrueRandom.GetRanom(100) < householdGap + (float)spendPressure + num7 + num8 + buffBonus + eligibilityPenalty && !candidates.Contains(clanIndex.ToString() + "|" + memberIndex.ToString()))
				{
					candidates.Add(clanIndex.ToString() + "|" + memberIndex.ToString());
				}
			}
			if (candidates.Count >= 10)
			{
				break;
			}
		}
		return candidates;
	}

	/// <summary>
	/// For every clan whose field 0 is "0", this removes the entries keyed "-2" from its relation
	/// list (field 8). If the new king clan holds a relation value other than "0" in that list, it
	/// puts "-2@value" at the front. It then calls RelaxChange_OnLyShiJia for the new king clan
	/// with -2 and 10000.
	/// </summary>
	public static void ShijiaRelax_King_Other(int ShijiaIndex_NewKing)
	{
		for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
		{
			if (Mainload.ShiJia_Now[i][0] == "0")
			{
				string[] clanRelations = Mainload.ShiJia_Now[i][8].Split(new char[]
				{
					'|'
				});
				// The value stays "0" when the index is negative or not found in the list. In that
				// case the old "-2" entry is dropped and nothing replaces it.
				string kingRelation = "0";
				if (ShijiaIndex_NewKing >= 0)
				{
					for (int j = 0; j < clanRelations.Length; j++)
					{
						if (clanRelations[j].Split(new char[]
						{
							'@'
						})[0] == ShijiaIndex_NewKing.ToString())
						{
							kingRelation = clanRelations[j].Split(new char[]
							{
								'@'
							})[1];
							break;
						}
					}
				}
				// "null" stands for an empty list. If every entry is removed, the field is stored
				// as "null".
				string newRelations = "null";
				if (kingRelation != "0")
				{
					// For example, "3@40|-2@10|7@5" with new king clan 3 becomes "-2@40|3@40|7@5".
					newRelations = "-2@" + kingRelation;
				}
				for (int k = 0; k < clanRelations.Length; k++)
				{
					if (clanRelations[k].Split(new char[]
					{
						'@'
					})[0] != "-2")
					{
						if (newRelations == "null")
						{
							newRelations = clanRelations[k];
						}
						else
						{
							newRelations = newRelations + "|" + clanRelations[k];
						}
					}
				}
				Mainload.ShiJia_Now[i][8] = newRelations;
			}
		}
		if (ShijiaIndex_NewKing >= 0)
		{
			FormulaData.RelaxChange_OnLyShiJia(ShijiaIndex_NewKing, -2, 10000f);
		}
	}

	/// <summary>
	/// Acts only when TeacherData is "-1|memberID" and the ID is found in Member_now. The member
	/// either gets a first title with a free fief or moves up one rank.
	/// </summary>
	public static void JueWeiGet_ForTeacher(string TeacherData)
	{
		if (TeacherData.Split(new char[]
		{
			'|'
		})[0] == "-1")
		{
			int teacherIndex = FormulaData.Get_Memberindex(-1, 0, TeacherData.Split(new char[]
			{
				'|'
			})[1]);
			if (teacherIndex >= 0)
			{
				int takenFiefs = 0;
				bool hasFreeFief = false;
				// Fief rows start at 1, and fief i maps to CityData_now[i - 1]. The loop counts
				// taken fiefs ("1") and notes whether any fief marked "0" has a city field 15
				// other than "0".
				for (int i = 1; i < Mainload.Fengdi_now.Count; i++)
				{
					if (Mainload.Fengdi_now[i][0] == "1")
					{
						takenFiefs++;
					}
					else if (Mainload.Fengdi_now[i][0] == "0")
					{
						if (Mainload.CityData_now[i - 1][0][15] != "0")
						{
							hasFreeFief = true;
						}
					}
				}
				bool hasNoTitle = Mainload.Member_now[teacherIndex][14] == "0|0";
				bool underFiefLimit = takenFiefs < 3;
				// A first title is granted only to a member with none ("0|0"), while fewer than 3
				// fiefs are taken, and when a free fief exists. Because hasFreeFief is true here, the
				// next loop always finds a fief, so fiefIndex is never "0".
				if (hasNoTitle && underFiefLimit && hasFreeFief)
				{
					string fiefIndex = "0";
					for (int j = 1; j < Mainload.Fengdi_now.Count; j++)
					{
						if (Mainload.Fengdi_now[j][0] == "0")
						{
							if (Mainload.CityData_now[j - 1][0][15] != "0")
							{
								fiefIndex = j.ToString();
								break;
							}
						}
					}
					// The fief is marked taken, and the member's field 14 becomes "1|<fief>", that
					// is, rank 1 at that fief.
					Mainload.Fengdi_now[int.Parse(fiefIndex)][0] = "1";
					Mainload.Member_now[teacherIndex][14] = "1|" + fiefIndex;
					Mainload.AchDataUpdate.Add(new List<int>
					{
						19,
						1
					});
					// The title text is the rank row of Text_AllJueWei with '@' replaced by the
					// fief's name.
					string titleText = AllText.Text_AllJueWei[int.Parse(Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[1])][Mainload.SetData[4]]);
					Mainload.Event_now.Add(new List<string>
					{
						20.ToString(),
						"186|0|-1@0@" + Mainload.Member_now[teacherIndex][0] + "|10@" + titleText + "@null|0"
					});
					// The return keeps a newly titled member from also being promoted in the same
					// call.
					return;
				}
				// Ranks "1" and "2" rise by one and keep their fief, so "2|4" becomes "3|4" and
				// records achievement 21. Rank 3 and a "0|0" member who missed the grant stay
				// unchanged.
				if (Mainload.Member_now[teacherIndex][14].Split(new char[]
				{
					'|'
				})[0] == "1" || Mainload.Member_now[teacherIndex][14].Split(new char[]
				{
					'|'
				})[0] == "2")
				{
					Mainload.Member_now[teacherIndex][14] = (int.Parse(Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[0]) + 1).ToString() + "|" + Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[1];
					if (Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[0] == "2")
					{
						Mainload.AchDataUpdate.Add(new List<int>
						{
							20,
							1
						});
					}
					else if (Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[0] == "3")
					{
						Mainload.AchDataUpdate.Add(new List<int>
						{
							21,
							1
						});
					}
					string titleText = AllText.Text_AllJueWei[int.Parse(Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(Mainload.Member_now[teacherIndex][14].Split(new char[]
					{
						'|'
					})[1])][Mainload.SetData[4]]);
					Mainload.Event_now.Add(new List<string>
					{
						20.ToString(),
						"185|0|-1@0@" + Mainload.Member_now[teacherIndex][0] + "|10@" + titleText + "@null|0"
					});
				}
			}
		}
	}

	/// <summary>
	/// The chance depends on king field 3. It is 3 up to OldFenjie[1], 2 above that up to 30, and 0
	/// above 30.
	/// </summary>
	public static void KingTeacher_AutoGet(int MemberIndex_King)
	{
		float teacherChance = 3f;
		if (int.Parse(Mainload.Member_King[MemberIndex_King][3]) > Mainload.OldFenjie[1] && int.Parse(Mainload.Member_King[MemberIndex_King][3]) <= 30)
		{
			teacherChance = 2f;
		}
		else if (int.Parse(Mainload.Member_King[MemberIndex_King][3]) > 30)
		{
			teacherChance = 0f;
		}
		if ((float)TrueRandom.GetRanom(100) < teacherChance)
		{
			int officeListIndex = TrueRandom.GetRanom(Mainload.Guan_JingCheng.Count);
			// Adding 1 skips position 0 of each office list. For example, a list of 5 draws from
			// GetRanom(4) + 1.
			int slotIndex = TrueRandom.GetRanom(Mainload.Guan_JingCheng[officeListIndex].Count - 1) + 1;
			if (Mainload.Guan_JingCheng[officeListIndex][slotIndex].Split(new char[]
			{
				'|'
			})[0] == "-1")
			{
				// A member whose field 9 first segment is exactly "6@4@1@-1@-1" gets event 183 and
				// returns early. Others get event 184. Both events carry the office holder ID from
				// the slot's second part.
				if (Mainload.Member_King[MemberIndex_King][9].Split(new char[]
				{
					'|'
				})[0] == "6@4@1@-1@-1")
				{
					Mainload.Event_now.Add(new List<string>
					{
						20.ToString(),
						"183|0|-1@0@" + Mainload.Guan_JingCheng[officeListIndex][slotIndex].Split(new char[]
						{
							'|'
						})[1] + "|12@-2@0@" + Mainload.Member_King[MemberIndex_King][0] + "|0"
					});
					return;
				}
				Mainload.Event_now.Add(new List<string>
				{
					20.ToString(),
					"184|0|-1@0@" + Mainload.Guan_JingCheng[officeListIndex][slotIndex].Split(new char[]
					{
						'|'
					})[1] + "|12@-2@0@" + Mainload.Member_King[MemberIndex_King][0] + "|0"
				});
			}
		}
	}

	/// <summary>
	/// Runs only while city field 9 is positive and academy value 8 is positive. Rounded value 8 is
	/// subtracted from field 9 with no floor at zero. Gains 4 to 7 are each capped at
	/// MaxAddPerM_XueYuan, added to values 0 to 3, and then capped at 100. For example, 98 plus a
	/// gain of 5 with a cap of 3 gives 101, which is stored as 100.
	/// </summary>
	public static void UpdateCityData_ForXueYuan(int CityID)
	{
		if (int.Parse(Mainload.CityData_now[CityID][0][9]) > 0 && Mainload.CityData_XueYuan_now[CityID][8] > 0f)
		{
			Mainload.CityData_now[CityID][0][9] = (int.Parse(Mainload.CityData_now[CityID][0][9]) - Mathf.RoundToInt(Mainload.CityData_XueYuan_now[CityID][8])).ToString();
			float gain0 = Mainload.CityData_XueYuan_now[CityID][4];
			float gain1 = Mainload.CityData_XueYuan_now[CityID][5];
			float gain2 = Mainload.CityData_XueYuan_now[CityID][6];
			float gain3 = Mainload.CityData_XueYuan_now[CityID][7];
			if (gain0 > Mainload.MaxAddPerM_XueYuan)
			{
				gain0 = Mainload.MaxAddPerM_XueYuan;
			}
			if (gain1 > Mainload.MaxAddPerM_XueYuan)
			{
				gain1 = Mainload.MaxAddPerM_XueYuan;
			}
			if (gain2 > Mainload.MaxAddPerM_XueYuan)
			{
				gain2 = Mainload.MaxAddPerM_XueYuan;
			}
			if (gain3 > Mainload.MaxAddPerM_XueYuan)
			{
				gain3 = Mainload.MaxAddPerM_XueYuan;
			}
			Mainload.CityData_XueYuan_now[CityID][0] = Mainload.CityData_XueYuan_now[CityID][0] + gain0;
			Mainload.CityData_XueYuan_now[CityID][1] = Mainload.CityData_XueYuan_now[CityID][1] + gain1;
			Mainload.CityData_XueYuan_now[CityID][2] = Mainload.CityData_XueYuan_now[CityID][2] + gain2;
			Mainload.CityData_XueYuan_now[CityID][3] = Mainload.CityData_XueYuan_now[CityID][3] + gain3;
			if (Mainload.CityData_XueYuan_now[CityID][0] > 100f)
			{
				Mainload.CityData_XueYuan_now[CityID][0] = 100f;
			}
			if (Mainload.CityData_XueYuan_now[CityID][1] > 100f)
			{
				Mainload.CityData_XueYuan_now[CityID][1] = 100f;
			}
			if (Mainload.CityData_XueYuan_now[CityID][2] > 100f)
			{
				Mainload.CityData_XueYuan_now[CityID][2] = 100f;
			}
			if (Mainload.CityData_XueYuan_now[CityID][3] > 100f)
			{
				Mainload.CityData_XueYuan_now[CityID][3] = 100f;
			}
		}
	}

	public static float AddData_CityXueYuan(int Cost)
	{
		// Cost is cast to float before the division, so 250000 gives 0.5 and not 0.
		return (float)Cost / 500000f;
	}

	public static int CostMax_CityXueYuan(int Lv)
	{
		// For example, level 3 gives 30000.
		return Lv * 10000;
	}

	/// <summary>
	/// Returns true when MemberName does not carry the clan's surname (ShiJia_Now field 1). The
	/// surname is checked at the start when SetData[4] is 0 and at the end otherwise. A negative
	/// index returns false. Substring throws if the name is shorter than the surname.
	/// </summary>
	public static bool ShijiaLost_AllQu(int ShijiaIndex_NiangJia, string MemberName)
	{
		bool result = false;
		if (ShijiaIndex_NiangJia >= 0)
		{
			string clanSurname = Mainload.ShiJia_Now[ShijiaIndex_NiangJia][1];
			int length = clanSurname.Length;
			if (Mainload.SetData[4] == 0)
			{
				if (MemberName.Substring(0, length) != clanSurname)
				{
					result = true;
				}
			}
			else if (MemberName.Substring(MemberName.Length - length, length) != clanSurname)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same surname test as ShijiaLost_AllQu. The clan name from GetShijiaName is replaced
	/// by the second '|' part of UI text 1176 when the surname does not match.
	/// </summary>
	public static string ShijiaName_AllQu(int ShijiaIndex_NiangJia, string MemberName)
	{
		string clanName = FormulaData.GetShijiaName(ShijiaIndex_NiangJia, false);
		if (ShijiaIndex_NiangJia >= 0)
		{
			string familySurname = Mainload.ShiJia_Now[ShijiaIndex_NiangJia][1];
			int length = familySurname.Length;
			if (Mainload.SetData[4] == 0)
			{
				if (MemberName.Substring(0, length) != familySurname)
				{
					clanName = AllText.Text_UIA[1176][Mainload.SetData[4]].Split(new char[]
					{
						'|'
					})[1];
				}
			}
			else if (MemberName.Substring(MemberName.Length - length, length) != familySurname)
			{
				clanName = AllText.Text_UIA[1176][Mainload.SetData[4]].Split(new char[]
				{
					'|'
				})[1];
			}
		}
		return clanName;
	}

	public static void NewShijia_InOldShijia(int ShijiaIndex)
	{
		// A GetRanom(150) roll below 2 replaces the clan at ShijiaIndex with a new random one.
		// Field 5 is kept, and all relation entries keyed by this index are removed elsewhere.
		int ranom = TrueRandom.GetRanom(150);
		if (ranom < 2)
		{
			// 5 to 20 map to 1 and 21 to 24 map to 2. Rolls 0 to 4 are kept as drawn.
			int clanClass = TrueRandom.GetRanom(25);
			if (clanClass >= 5 && clanClass <= 20)
			{
				clanClass = 1;
			}
			else if (clanClass >= 21 && clanClass <= 24)
			{
				clanClass = 2;
			}
			int clanLevel = TrueRandom.GetRanom(20) + 10;
			// The relation list (field 8) starts as "null". Field 11 comes from JunNum_Shijia
			// using the new level and class.
			Mainload.ShiJia_Now[ShijiaIndex] = new List<string>
			{
				0.ToString(),
				RandName.GetXingShiOnly(),
				clanLevel.ToString(),
				0.ToString(),
				0.ToString(),
				Mainload.ShiJia_Now[ShijiaIndex][5],
				clanClass.ToString(),
				0.ToString(),
				"null",
				0.ToString(),
				TrueRandom.GetRanom(InitFudiBuild.AllFudidata.Count).ToString(),
				FormulaData.JunNum_Shijia(clanLevel, clanClass.ToString()),
				100.ToString()
			};
			Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[ShijiaIndex][5] + "|" + ShijiaIndex.ToString());
			for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
			{
				// The replaced clan is skipped, since its own list was just reset.
				if (i != ShijiaIndex)
				{
					string[] relationEntries = Mainload.ShiJia_Now[i][8].Split(new char[]
					{
						'|'
					});
					string keptRelations = "null";
					for (int j = 0; j < relationEntries.Length; j++)
					{
						if (relationEntries[j].Split(new char[]
						{
							'@'
						})[0] != ShijiaIndex.ToString())
						{
							if (keptRelations == "null")
							{
								keptRelations = relationEntries[j];
							}
							else
							{
								keptRelations = keptRelations + "|" + relationEntries[j];
							}
						}
					}
					Mainload.ShiJia_Now[i][8] = keptRelations;
				}
			}
			// The king's relation list (ShiJia_king field 5) is filtered the same way. Without
			// this, it would keep a relation with the clan that was replaced.
			string[] kingRelationEntries = Mainload.ShiJia_king[5].Split(new char[]
			{
				'|'
			});
			string keptKingRelations = "null";
			for (int k = 0; k < kingRelationEntries.Length; k++)
			{
				if (kingRelationEntries[k].Split(new char[]
				{
					'@'
				})[0] != ShijiaIndex.ToString())
				{
					if (keptKingRelations == "null")
					{
						keptKingRelations = kingRelationEntries[k];
					}
					else
					{
						keptKingRelations = keptKingRelations + "|" + kingRelationEntries[k];
					}
				}
			}
			Mainload.ShiJia_king[5] = keptKingRelations;
			Mainload.Event_now.Add(new List<string>
			{
				20.ToString(),
				"182|2|null|27@" + ShijiaIndex.ToString() + "|0"
			});
		}
	}
}
