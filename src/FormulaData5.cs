/*
 * Settles an attack by clan A, whose army is stored in column 11 of Mainload.ShiJia_Now as
 * "count|power", either on another clan or, when the target index is -2, on the capital garrison
 * kept in Mainload.KingCityData_now[0]. A's strength is JunNumA times A's power plus
 * ZhanLiAll_Your, and it is compared with the defender's count times power. The losing side has
 * its count cut and members killed through the shared death routines, and the method returns the
 * localized outcome text. A win at the capital rebuilds the king tables: row 0 of A's members,
 * that member's descendants and their spouses are copied into Mainload.Member_King and
 * Member_King_qu and then deleted from A's lists. Every step reads and writes the shared static
 * Mainload state, so the order of writes inside each branch matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
	/// <summary>
	/// Any ShijiaIndexB other than 0 or above, or -2, matches neither branch, so nothing changes
	/// and the empty string is returned. Both numbers in column 11 are parsed as floats for the
	/// strength checks, but the count is parsed with int.Parse when it is written back, so it must
	/// hold whole-number text.
	/// </summary>
	public static string HuoPin_Other(int ShijiaIndexA, int JunNumA, int ShijiaIndexB, int ZhanLiAll_Your)
	{
		string result = "";
		// Clan against clan: B's defence is its own stored count times its power, with no outside
		// help added.
		if (ShijiaIndexB >= 0)
		{
			// The win needs a strictly greater total, so a tie goes to the losing branch. Example:
			// 1000 troops at power 2 plus 500 gives 2500; against 1200 at power 2, which is 2400,
			// A wins.
			if ((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
			{
				'|'
			})[1]) + (float)ZhanLiAll_Your > float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
			{
				'|'
			})[0]) * float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
			{
				'|'
			})[1]))
			{
				// Text 515 is filled with the defeated clan B's name.
				result = AllText.Text_JiaoHuJinDu[515][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndexB, false));
				// A's loss is B's defence less the extra strength, in A's troops. B's whole army
				// is wiped out only after this loss is taken from A.
				int attackerLoss = Mathf.CeilToInt((float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
				{
					'|'
				})[0]) * float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
				{
					'|'
				})[1]) - (float)ZhanLiAll_Your) / float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1]));
				// The numerator goes negative when ZhanLiAll_Your alone is larger than B's
				// defence. Example: defence 2400 and ZhanLiAll_Your 3000 give ceil(-600 / 2) =
				// -300, which becomes 0, so A loses nothing.
				if (attackerLoss < 0)
				{
					attackerLoss = 0;
				}
				// Continuing the 2500-versus-2400 example: ceil((2400 - 500) / 2) = 950, so A's
				// stored count drops by 950. The text after the '|' is copied unchanged, so A's
				// power is kept.
				Mainload.ShiJia_Now[ShijiaIndexA][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[0]) - attackerLoss).ToString() + "|" + Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1];
				// B keeps no army at all; both the count and the power become zero.
				Mainload.ShiJia_Now[ShijiaIndexB][11] = "0|0";
				// One chance value is shared by both loops and drops by 20 after each death, from
				// 80 to 60, 40, 20. Two deaths among members leave only 40 for the spouse loop.
				int deathChance = 80;
				for (int memberIndex = 0; memberIndex < Mainload.Member_other[ShijiaIndexB].Count; memberIndex++)
				{
					// Only members whose column 16 is "0" can be picked, and each one gets a
					// single roll.
					if (TrueRandom.GetRanom(100) < deathChance && Mainload.Member_other[ShijiaIndexB][memberIndex][16] == "0")
					{
						FormulaData.Member_Other_Dead(ShijiaIndexB, memberIndex);
						deathChance -= 20;
						// The index steps back so the next pass looks at this same index again.
						// The loop bound reads Count afresh on every pass.
						memberIndex--;
					}
				}
				// For spouses the same eligibility test uses column 9 instead of column 16.
				for (int spouseIndex = 0; spouseIndex < Mainload.Member_Other_qu[ShijiaIndexB].Count; spouseIndex++)
				{
					if (TrueRandom.GetRanom(100) < deathChance && Mainload.Member_Other_qu[ShijiaIndexB][spouseIndex][9] == "0")
					{
						FormulaData.Member_OtherQu_Dead(ShijiaIndexB, spouseIndex);
						deathChance -= 20;
						spouseIndex--;
					}
				}
			}
			else
			{
				// On a failed attack, A loses every troop it sent, JunNumA, from its stored count.
				Mainload.ShiJia_Now[ShijiaIndexA][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[0]) - JunNumA).ToString() + "|" + Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1];
				// A's power is read again after the write above, but that write only changed the
				// count part. Example: 1000 at power 2 plus 500 is 2500; against power 1, B loses
				// ceil(2500 / 1) = 2500.
				int defenderLoss = Mathf.CeilToInt(((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1]) + (float)ZhanLiAll_Your) / float.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
				{
					'|'
				})[1]));
				// Zero stays the floor, in the same way as the attacker-loss clamp in the winning
				// branch.
				if (defenderLoss < 0)
				{
					defenderLoss = 0;
				}
				// Only B's count changes; the power after the '|' is written back unchanged.
				Mainload.ShiJia_Now[ShijiaIndexB][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
				{
					'|'
				})[0]) - defenderLoss).ToString() + "|" + Mainload.ShiJia_Now[ShijiaIndexB][11].Split(new char[]
				{
					'|'
				})[1];
				// Text 516 is filled with the attacker A's name.
				result = AllText.Text_JiaoHuJinDu[516][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndexA, false));
			}
		}
		else if (ShijiaIndexB == -2)
		{
			// Helpers for the capital are computed from the rounded attack total. The returned
			// string holds a power before the first '|' and a text fragment after it.
			string helpResult = FormulaData.HelpKing_FanW(-1, Mathf.CeilToInt((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
			{
				'|'
			})[1]) + (float)ZhanLiAll_Your));
			// The helper power is added to the garrison's defence below and taken off the attack
			// if the attack fails.
			int helpPower = int.Parse(helpResult.Split(new char[]
			{
				'|'
			})[0]);
			string helpText = "";
			// The helper text is read only when the power is positive; otherwise it stays empty
			// and adds nothing to the result.
			if (helpPower > 0)
			{
				helpText = helpResult.Split(new char[]
				{
					'|'
				})[1];
			}
			// The defence is the garrison count times its power plus helpPower, and again only a
			// strictly greater attack wins.
			if ((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
			{
				'|'
			})[1]) + (float)ZhanLiAll_Your > float.Parse(Mainload.KingCityData_now[0].Split(new char[]
			{
				'|'
			})[0]) * float.Parse(Mainload.KingCityData_now[0].Split(new char[]
			{
				'|'
			})[1]) + (float)helpPower)
			{
				// The helper text, if any, is put in front of text 520, which names A.
				result = helpText + AllText.Text_JiaoHuJinDu[520][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndexA, false));
				// A's loss is the troops sent less those its surplus over the beaten garrison and
				// helpers keeps, clamped at zero.
				int attackerLoss = JunNumA - Mathf.CeilToInt(((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1]) + (float)ZhanLiAll_Your - (float.Parse(Mainload.KingCityData_now[0].Split(new char[]
				{
					'|'
				})[0]) * float.Parse(Mainload.KingCityData_now[0].Split(new char[]
				{
					'|'
				})[1]) + (float)helpPower)) / float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1]));
				// Example: 1000 sent at power 2 with ZhanLiAll_Your 0 is 2000; against garrison
				// 1500 and no help, the surplus is 500 and 500 / 2 = 250 troops survive, so the
				// loss is 1000 - 250 = 750. A surplus larger than JunNumA would make the loss
				// negative, so it is clamped to zero.
				if (attackerLoss < 0)
				{
					attackerLoss = 0;
				}
				// The loss comes off A's stored count, and the power after the '|' is kept.
				Mainload.ShiJia_Now[ShijiaIndexA][11] = (int.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[0]) - attackerLoss).ToString() + "|" + Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1];
				// The fallen capital then gets a fresh garrison of (GetRanom(10) + 10) thousand
				// troops at power 100.
				Mainload.KingCityData_now[0] = ((TrueRandom.GetRanom(10) + 10) * 1000).ToString() + "|100";
				// The event is added only when the call gives back something other than "null".
				// Type "20" carries code 116 and A's index.
				string autoEvent = FormulaData.MemberZhuDongAutoEvent();
				if (autoEvent != "null")
				{
					Mainload.Event_now.Add(new List<string>
					{
						"20",
						"116|" + autoEvent + "|" + ShijiaIndexA.ToString() + "@0@null|null|0"
					});
				}
				// This walk must run before Member_King_qu is replaced further down, because it
				// reads the consorts that are being removed. The second '|' part of column 2 picks
				// whose standing drops, and the second '@' part of column 18 picks the row of
				// AllShenFenData[1] whose column 1 gives the amount.
				for (int courtIndex = 0; courtIndex < Mainload.Member_King_qu.Count; courtIndex++)
				{
					if (Mainload.Member_King_qu[courtIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1")
					{
						// "-1" sends the loss to FamilyLvSW.
						FormulaData.FamilyLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[courtIndex][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]));
					}
					else if (int.Parse(Mainload.Member_King_qu[courtIndex][2].Split(new char[]
					{
						'|'
					})[1]) >= 0)
					{
						// A non-negative value is a clan index, and that clan's standing drops
						// through ShijiaOtherLvSW. Any other negative value changes nothing.
						FormulaData.ShijiaOtherLvSW(-int.Parse(Mainload.AllShenFenData[1][int.Parse(Mainload.Member_King_qu[courtIndex][18].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1])][1]), int.Parse(Mainload.Member_King_qu[courtIndex][2].Split(new char[]
						{
							'|'
						})[1]));
					}
				}
				// Column 0 of every row in WangGData_now is set to "null".
				for (int palaceIndex = 0; palaceIndex < Mainload.WangGData_now.Count; palaceIndex++)
				{
					Mainload.WangGData_now[palaceIndex][0] = "null";
				}
				// Both king lists start empty, so afterwards they hold only the rows copied from A
				// below.
				Mainload.Member_King = new List<List<string>>();
				Mainload.Member_King_qu = new List<List<string>>();
				// Row 0 of A's members is the one promoted. It stays at index 0 while later rows
				// are deleted, which is why it is still read through this index until it is
				// deleted at the end.
				int heirIndex = 0;
				// Column 8 of A holds '|'-separated "index@value" entries.
				string[] allianceEntries = Mainload.ShiJia_Now[ShijiaIndexA][8].Split(new char[]
				{
					'|'
				});
				string alliances = "null";
				for (int allianceIndex = 0; allianceIndex < allianceEntries.Length; allianceIndex++)
				{
					// Entries whose index part is "-2" are dropped, and the rest keep their order.
					if (allianceEntries[allianceIndex].Split(new char[]
					{
						'@'
					})[0] != "-2")
					{
						if (alliances == "null")
						{
							alliances = allianceEntries[allianceIndex];
						}
						else
						{
							alliances = alliances + "|" + allianceEntries[allianceIndex];
						}
					}
				}
				// A is then added with value 100. Example: "3@50|-2@20" becomes "3@50|" followed
				// by A's index and "@100", and an input with only -2 entries gives A's entry
				// alone.
				if (alliances == "null")
				{
					alliances = ShijiaIndexA.ToString() + "@100";
				}
				else
				{
					alliances = alliances + "|" + ShijiaIndexA.ToString() + "@100";
				}
				// Example: ZhanLiAll_Your 10000 gives "2", which is added to A's column 3 through
				// YiBaiNumChange.
				string prestigeGain = ((float)ZhanLiAll_Your / 5000f).ToString();
				// The count given to KingTongZhiForJun is the new garrison written above, not the
				// one A defeated, so that write has to come first.
				Mainload.ShiJia_king = new List<string>
				{
					Mainload.ShiJia_Now[ShijiaIndexA][1],
					FormulaData.KingTongZhiForJun(int.Parse(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0])).ToString(),
					FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndexA][3], prestigeGain, true),
					(TrueRandom.GetRanom(5) + 5).ToString(),
					"null",
					alliances
				};
				FormuAct.ShijiaRelax_King_Other(ShijiaIndexA);
				Mainload.FamilyData[9] = "0";
				// Column 9 becomes "1" for A and "0" for every other clan. Each clan also adds its
				// column 5 and its index to NewCreateShijia.
				for (int clanIndex = 0; clanIndex < Mainload.ShiJia_Now.Count; clanIndex++)
				{
					if (clanIndex == ShijiaIndexA)
					{
						Mainload.ShiJia_Now[clanIndex][9] = "1";
					}
					else
					{
						Mainload.ShiJia_Now[clanIndex][9] = "0";
					}
					Mainload.NewCreateShijia.Add(Mainload.ShiJia_Now[clanIndex][5] + "|" + clanIndex.ToString());
				}
				// The state change runs while the row is still in A's list, before its columns are
				// copied.
				FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 0, heirIndex);
				// These defaults are all overwritten by the copies below. They only show which
				// source columns are carried over.
				string heirCol0 = "null";
				string heirCol1 = "null";
				string heirCol2 = "null";
				string heirCol3 = "0";
				string heirCol4 = "0";
				string heirCol5 = "0";
				string heirCol6 = "0";
				string heirCol7 = "0";
				string heirCol12 = "0";
				string heirEmpty = "null";
				string heirCol14 = "null";
				string heirCol15 = "0";
				string heirCol17 = "0";
				string heirCol19 = "0";
				string heirCol20 = "0";
				string heirCol21 = "0";
				string heirCol22 = "0";
				string heirCol24 = "0";
				string heirCol25 = "0";
				string heirCol27 = "null";
				string heirCol29 = "null";
				string heirCol31 = "null";
				heirCol0 = Mainload.Member_other[ShijiaIndexA][heirIndex][0];
				heirCol1 = Mainload.Member_other[ShijiaIndexA][heirIndex][1];
				heirCol2 = Mainload.Member_other[ShijiaIndexA][heirIndex][2];
				heirCol3 = Mainload.Member_other[ShijiaIndexA][heirIndex][3];
				heirCol4 = Mainload.Member_other[ShijiaIndexA][heirIndex][4];
				heirCol5 = Mainload.Member_other[ShijiaIndexA][heirIndex][5];
				heirCol6 = Mainload.Member_other[ShijiaIndexA][heirIndex][6];
				heirCol7 = Mainload.Member_other[ShijiaIndexA][heirIndex][7];
				heirCol12 = Mainload.Member_other[ShijiaIndexA][heirIndex][12];
				heirCol14 = Mainload.Member_other[ShijiaIndexA][heirIndex][14];
				// Column 15 is the one source column that is changed while being copied: it is
				// raised by 50 plus a random amount through YiBaiNumChange.
				heirCol15 = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndexA][heirIndex][15], (TrueRandom.GetRanom(50) + 50).ToString(), true);
				heirCol17 = Mainload.Member_other[ShijiaIndexA][heirIndex][17];
				heirCol19 = Mainload.Member_other[ShijiaIndexA][heirIndex][19];
				heirCol20 = Mainload.Member_other[ShijiaIndexA][heirIndex][20];
				heirCol21 = Mainload.Member_other[ShijiaIndexA][heirIndex][21];
				heirCol22 = Mainload.Member_other[ShijiaIndexA][heirIndex][22];
				heirCol24 = Mainload.Member_other[ShijiaIndexA][heirIndex][24];
				heirCol25 = Mainload.Member_other[ShijiaIndexA][heirIndex][25];
				heirCol27 = Mainload.Member_other[ShijiaIndexA][heirIndex][27];
				heirCol29 = Mainload.Member_other[ShijiaIndexA][heirIndex][29];
				heirCol31 = Mainload.Member_other[ShijiaIndexA][heirIndex][31];
				// The king row has 31 entries and a different layout from the source. Indices 0 to
				// 7 match, 8 is a new random value, 9 is the rank "6@5...", 11 is source 12, 13 to
				// 14 are source 14 to 15, 16 is source 17, 18 to 21 are source 19 to 22, 22 to 23
				// are source 24 to 25, and 25 to 27 are source 27, 29 and 31.
				Mainload.Member_King.Add(new List<string>
				{
					heirCol0,
					heirCol1,
					heirCol2,
					heirCol3,
					heirCol4,
					heirCol5,
					heirCol6,
					heirCol7,
					(TrueRandom.GetRanom(40) + 60).ToString(),
					"6@5@0@-1@-1|0",
					"0|0",
					heirCol12,
					heirEmpty,
					heirCol14,
					heirCol15,
					"0",
					heirCol17,
					"1",
					heirCol19,
					heirCol20,
					heirCol21,
					heirCol22,
					heirCol24,
					heirCol25,
					"null",
					heirCol27,
					heirCol29,
					heirCol31,
					"6",
					"-2|null",
					"0|0|0|0"
				});
				FormuAct.XunXingEnd();
				// The story is tied to the last row of Member_King, which at this point is the row
				// just added.
				FormulaData.AddMemberStory(4, -2, Mainload.Member_King.Count - 1, "94", "null", "null");
				// A gains the standing listed for row 5 of AllShenFenData[6], the same tier as the
				// "6@5" rank just given.
				FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][5][1]), ShijiaIndexA);
				// The promoted member's column 14 holds '|'-separated ids, which seed childIds;
				// "null" leaves both sets empty.
				List<string> childIds = new List<string>();
				List<string> grandchildIds = new List<string>();
				if (Mainload.Member_other[ShijiaIndexA][heirIndex][14] != "null")
				{
					string[] childIdArray = Mainload.Member_other[ShijiaIndexA][heirIndex][14].Split(new char[]
					{
						'|'
					});
					for (int childIdIndex = 0; childIdIndex < childIdArray.Length; childIdIndex++)
					{
						childIds.Add(childIdArray[childIdIndex]);
					}
				}
				// The walk goes forward only, so a descendant is collected only if its row comes
				// after the row that listed it. Row 0 itself is never matched unless its own id
				// appears in its column 14.
				for (int otherIndex = heirIndex; otherIndex < Mainload.Member_other[ShijiaIndexA].Count; otherIndex++)
				{
					if (childIds.Contains(Mainload.Member_other[ShijiaIndexA][otherIndex][0]) || grandchildIds.Contains(Mainload.Member_other[ShijiaIndexA][otherIndex][0]))
					{
						if (Mainload.Member_other[ShijiaIndexA][otherIndex][14] != "null")
						{
							// The ids of any collected row go into grandchildIds, so rows further
							// down the line are also caught and handled as grandchildren.
							string[] grandchildIdArray = Mainload.Member_other[ShijiaIndexA][otherIndex][14].Split(new char[]
							{
								'|'
							});
							for (int grandchildIdIndex = 0; grandchildIdIndex < grandchildIdArray.Length; grandchildIdIndex++)
							{
								grandchildIds.Add(grandchildIdArray[grandchildIdIndex]);
							}
						}
						// Rows whose id is in childIds get the child ranks; every other collected
						// row takes the grandchild branch.
						if (childIds.Contains(Mainload.Member_other[ShijiaIndexA][otherIndex][0]))
						{
							FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 0, otherIndex);
							string childCol0 = "null";
							string childCol1 = "null";
							string childCol2 = "null";
							string childCol3 = "0";
							string childCol4 = "0";
							string childCol5 = "0";
							string childCol6 = "0";
							string childCol7 = "0";
							string childCol12 = "0";
							string childEmpty = "null";
							string childCol14 = "null";
							string childCol15 = "0";
							string childCol17 = "0";
							string childCol19 = "0";
							string childCol20 = "0";
							string childCol21 = "0";
							string childCol22 = "0";
							string childCol24 = "0";
							string childCol25 = "0";
							string childCol27 = "null";
							string childRank = "null";
							string childCol29 = "null";
							string childCol31 = "100";
							childCol0 = Mainload.Member_other[ShijiaIndexA][otherIndex][0];
							childCol1 = Mainload.Member_other[ShijiaIndexA][otherIndex][1];
							childCol2 = Mainload.Member_other[ShijiaIndexA][otherIndex][2];
							childCol3 = Mainload.Member_other[ShijiaIndexA][otherIndex][3];
							childCol4 = Mainload.Member_other[ShijiaIndexA][otherIndex][4];
							childCol5 = Mainload.Member_other[ShijiaIndexA][otherIndex][5];
							childCol6 = Mainload.Member_other[ShijiaIndexA][otherIndex][6];
							childCol7 = Mainload.Member_other[ShijiaIndexA][otherIndex][7];
							childCol12 = Mainload.Member_other[ShijiaIndexA][otherIndex][12];
							childCol14 = Mainload.Member_other[ShijiaIndexA][otherIndex][14];
							childCol15 = Mainload.Member_other[ShijiaIndexA][otherIndex][15];
							childCol17 = Mainload.Member_other[ShijiaIndexA][otherIndex][17];
							childCol19 = Mainload.Member_other[ShijiaIndexA][otherIndex][19];
							childCol20 = Mainload.Member_other[ShijiaIndexA][otherIndex][20];
							childCol21 = Mainload.Member_other[ShijiaIndexA][otherIndex][21];
							childCol22 = Mainload.Member_other[ShijiaIndexA][otherIndex][22];
							childCol24 = Mainload.Member_other[ShijiaIndexA][otherIndex][24];
							childCol25 = Mainload.Member_other[ShijiaIndexA][otherIndex][25];
							childCol27 = Mainload.Member_other[ShijiaIndexA][otherIndex][27];
							childCol29 = Mainload.Member_other[ShijiaIndexA][otherIndex][29];
							childCol31 = Mainload.Member_other[ShijiaIndexA][otherIndex][31];
							// The fifth '|' part of column 2 picks tier 3 for "0" or tier 4 for
							// "1". Any other value leaves the rank "null" and adds no standing.
							if (childCol2.Split(new char[]
							{
								'|'
							})[4] == "0")
							{
								childRank = "6@3@0@-1@-1|0";
								FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][3][1]), ShijiaIndexA);
							}
							else if (childCol2.Split(new char[]
							{
								'|'
							})[4] == "1")
							{
								childRank = "6@4@0@-1@-1|0";
								FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][4][1]), ShijiaIndexA);
							}
							Mainload.Member_King.Add(new List<string>
							{
								childCol0,
								childCol1,
								childCol2,
								childCol3,
								childCol4,
								childCol5,
								childCol6,
								childCol7,
								(TrueRandom.GetRanom(40) + 60).ToString(),
								childRank,
								"0|0",
								childCol12,
								childEmpty,
								childCol14,
								childCol15,
								"0",
								childCol17,
								"1",
								childCol19,
								childCol20,
								childCol21,
								childCol22,
								childCol24,
								childCol25,
								"null",
								childCol27,
								childCol29,
								childCol31,
								"6",
								"-2|null",
								"0|0|0|0"
							});
						}
						else
						{
							// Grandchildren follow the same copy and layout as children, but with
							// tiers 0 and 1 of AllShenFenData[6].
							FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 0, otherIndex);
							string grandCol0 = "null";
							string grandCol1 = "null";
							string grandCol2 = "null";
							string grandCol3 = "0";
							string grandCol4 = "0";
							string grandCol5 = "0";
							string grandCol6 = "0";
							string grandCol7 = "0";
							string grandCol12 = "0";
							string grandEmpty = "null";
							string grandCol14 = "null";
							string grandCol15 = "0";
							string grandCol17 = "0";
							string grandCol19 = "0";
							string grandCol20 = "0";
							string grandCol21 = "0";
							string grandCol22 = "0";
							string grandCol24 = "0";
							string grandCol25 = "0";
							string grandCol27 = "null";
							string grandRank = "null";
							string grandCol29 = "null";
							string grandCol31 = "100";
							grandCol0 = Mainload.Member_other[ShijiaIndexA][otherIndex][0];
							grandCol1 = Mainload.Member_other[ShijiaIndexA][otherIndex][1];
							grandCol2 = Mainload.Member_other[ShijiaIndexA][otherIndex][2];
							grandCol3 = Mainload.Member_other[ShijiaIndexA][otherIndex][3];
							grandCol4 = Mainload.Member_other[ShijiaIndexA][otherIndex][4];
							grandCol5 = Mainload.Member_other[ShijiaIndexA][otherIndex][5];
							grandCol6 = Mainload.Member_other[ShijiaIndexA][otherIndex][6];
							grandCol7 = Mainload.Member_other[ShijiaIndexA][otherIndex][7];
							grandCol12 = Mainload.Member_other[ShijiaIndexA][otherIndex][12];
							grandCol14 = Mainload.Member_other[ShijiaIndexA][otherIndex][14];
							grandCol15 = Mainload.Member_other[ShijiaIndexA][otherIndex][15];
							grandCol17 = Mainload.Member_other[ShijiaIndexA][otherIndex][17];
							grandCol19 = Mainload.Member_other[ShijiaIndexA][otherIndex][19];
							grandCol20 = Mainload.Member_other[ShijiaIndexA][otherIndex][20];
							grandCol21 = Mainload.Member_other[ShijiaIndexA][otherIndex][21];
							grandCol22 = Mainload.Member_other[ShijiaIndexA][otherIndex][22];
							grandCol24 = Mainload.Member_other[ShijiaIndexA][otherIndex][24];
							grandCol25 = Mainload.Member_other[ShijiaIndexA][otherIndex][25];
							grandCol27 = Mainload.Member_other[ShijiaIndexA][otherIndex][27];
							grandCol29 = Mainload.Member_other[ShijiaIndexA][otherIndex][29];
							grandCol31 = Mainload.Member_other[ShijiaIndexA][otherIndex][31];
							if (grandCol2.Split(new char[]
							{
								'|'
							})[4] == "0")
							{
								grandRank = "6@0@0@-1@-1|0";
								FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][0][1]), ShijiaIndexA);
							}
							else if (grandCol2.Split(new char[]
							{
								'|'
							})[4] == "1")
							{
								grandRank = "6@1@0@-1@-1|0";
								FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[6][1][1]), ShijiaIndexA);
							}
							Mainload.Member_King.Add(new List<string>
							{
								grandCol0,
								grandCol1,
								grandCol2,
								grandCol3,
								grandCol4,
								grandCol5,
								grandCol6,
								grandCol7,
								(TrueRandom.GetRanom(40) + 60).ToString(),
								grandRank,
								"0|0",
								grandCol12,
								grandEmpty,
								grandCol14,
								grandCol15,
								"0",
								grandCol17,
								"1",
								grandCol19,
								grandCol20,
								grandCol21,
								grandCol22,
								grandCol24,
								grandCol25,
								"null",
								grandCol27,
								grandCol29,
								grandCol31,
								"6",
								"-2|null",
								"0|0|0|0"
							});
						}
						// Deleting shifts the later rows up, so the index steps back to check the
						// row that moved into this slot.
						FormulaData.Member_Other_Delete(ShijiaIndexA, otherIndex);
						otherIndex--;
					}
				}
				// The spouse walk comes after the member walk, so childIds and grandchildIds are
				// complete here. Each spouse's partner id is the tenth '|' part of column 2.
				for (int spouseIndex = 0; spouseIndex < Mainload.Member_Other_qu[ShijiaIndexA].Count; spouseIndex++)
				{
					if (Mainload.Member_other[ShijiaIndexA][heirIndex][0] == Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2].Split(new char[]
					{
						'|'
					})[9])
					{
						FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 1, spouseIndex);
						string consortCol0 = "null";
						string consortCol1 = "null";
						string consortCol2 = "null";
						string consortCol3 = "0";
						string consortCol4 = "0";
						string consortCol5 = "0";
						string consortCol6 = "0";
						string consortCol7 = "0";
						string consortCol8 = "0";
						string consortCol10 = "0";
						string consortCol12 = "0";
						string consortCol13 = "0";
						string consortEmpty = "null";
						string consortCol15 = "0";
						string consortCol16 = "0";
						string consortCol17 = "0";
						string consortRank = "null";
						string consortCol18 = "null";
						string consortCol19 = "0";
						string consortCol21 = "null";
						string consortCol23 = "null";
						string consortCol24 = "null";
						string consortCol20 = "0|0";
						consortCol0 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][0];
						consortCol1 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][1];
						consortCol2 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2];
						consortCol3 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][3];
						consortCol4 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][4];
						consortCol5 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][5];
						consortCol6 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][6];
						consortCol7 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][7];
						consortCol8 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][8];
						consortCol10 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][10];
						consortCol12 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][12];
						consortCol13 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][13];
						consortCol15 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][15];
						consortCol16 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][16];
						consortCol17 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][17];
						consortCol18 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][18];
						consortCol19 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][19];
						consortCol21 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][21];
						consortCol23 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][23];
						consortCol24 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][24];
						consortCol20 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][20];
						// A column 22 of "0" gives consort tier 5, and any other value gives tier
						// 8. The spouse's fifth column-2 part goes into the rank text.
						if (Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][22] == "0")
						{
							consortRank = "1@5@" + Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2].Split(new char[]
							{
								'|'
							})[4] + "@-1@-1|0";
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][5][1]), ShijiaIndexA);
						}
						else
						{
							consortRank = "1@8@" + Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2].Split(new char[]
							{
								'|'
							})[4] + "@-1@-1|0";
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][8][1]), ShijiaIndexA);
						}
						// The consort row has 27 entries: source columns 0 to 8, then "0", source
						// 10, "1", source 12 and 13, "null", source 15 to 17, the rank at index
						// 18, then source 18 to 21, 23 and 24. This index 18 is where the
						// consort-removal walk above reads the rank.
						Mainload.Member_King_qu.Add(new List<string>
						{
							consortCol0,
							consortCol1,
							consortCol2,
							consortCol3,
							consortCol4,
							consortCol5,
							consortCol6,
							consortCol7,
							consortCol8,
							"0",
							consortCol10,
							"1",
							consortCol12,
							consortCol13,
							consortEmpty,
							consortCol15,
							consortCol16,
							consortCol17,
							consortRank,
							consortCol18,
							consortCol19,
							consortCol20,
							consortCol21,
							consortCol23,
							consortCol24,
							"6",
							"null"
						});
						// The event is added only when the new row's family field, the second '|'
						// part of column 2, is "-1". It repeats the tier, 5 or 8, in its payload.
						int consortIndex = Mainload.Member_King_qu.Count - 1;
						if (consortRank.Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1] == "5")
						{
							if (Mainload.Member_King_qu[consortIndex][2].Split(new char[]
							{
								'|'
							})[1] == "-1")
							{
								Mainload.Event_now.Add(new List<string>
								{
									"20",
									"83|0|-2@1@" + Mainload.Member_King_qu[consortIndex][0] + "|1@1@5@" + Mainload.Member_King_qu[consortIndex][2].Split(new char[]
									{
										'|'
									})[4] + "@-1@-1|0"
								});
							}
						}
						else
						{
							if (consortRank.Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[1] == "8" && Mainload.Member_King_qu[consortIndex][2].Split(new char[]
							{
								'|'
							})[1] == "-1")
							{
								Mainload.Event_now.Add(new List<string>
								{
									"20",
									"83|0|-2@1@" + Mainload.Member_King_qu[consortIndex][0] + "|1@1@8@" + Mainload.Member_King_qu[consortIndex][2].Split(new char[]
									{
										'|'
									})[4] + "@-1@-1|0"
								});
							}
						}
						// The spouse is deleted from A's list after being copied, and the index
						// steps back for the row that moves into this slot.
						FormulaData.Member_OtherQu_Delete(ShijiaIndexA, spouseIndex);
						spouseIndex--;
					}
					else if (childIds.Contains(Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 1, spouseIndex);
						string childSpouseCol0 = "null";
						string childSpouseCol1 = "null";
						string childSpouseCol2 = "null";
						string childSpouseCol3 = "0";
						string childSpouseCol4 = "0";
						string childSpouseCol5 = "0";
						string childSpouseCol6 = "0";
						string childSpouseCol7 = "0";
						string childSpouseCol8 = "0";
						string childSpouseCol10 = "0";
						string childSpouseCol12 = "0";
						string childSpouseCol13 = "0";
						string childSpouseEmpty = "null";
						string childSpouseCol15 = "0";
						string childSpouseCol16 = "0";
						string childSpouseCol17 = "0";
						string childSpouseRank = "null";
						string childSpouseCol18 = "null";
						string childSpouseCol19 = "0";
						string childSpouseCol21 = "null";
						string childSpouseCol23 = "null";
						string childSpouseCol24 = "null";
						string childSpouseCol20 = "0|0";
						childSpouseCol0 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][0];
						childSpouseCol1 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][1];
						childSpouseCol2 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2];
						childSpouseCol3 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][3];
						childSpouseCol4 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][4];
						childSpouseCol5 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][5];
						childSpouseCol6 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][6];
						childSpouseCol7 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][7];
						childSpouseCol8 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][8];
						childSpouseCol10 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][10];
						childSpouseCol12 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][12];
						childSpouseCol13 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][13];
						childSpouseCol15 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][15];
						childSpouseCol16 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][16];
						childSpouseCol17 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][17];
						childSpouseCol18 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][18];
						childSpouseCol19 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][19];
						childSpouseCol21 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][21];
						childSpouseCol23 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][23];
						childSpouseCol24 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][24];
						childSpouseCol20 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][20];
						if (childSpouseCol2.Split(new char[]
						{
							'|'
						})[4] == "1")
						{
							// Spouses of children get tier 3 when the fifth column-2 part is "1"
							// and tier 4 otherwise. Column 22 only sets the third '@' part of the
							// rank to 0 or 1, and the standing comes from AllShenFenData[1].
							childSpouseRank = ((Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][22] == "0") ? "1@3@0@-1@-1|0" : "1@3@1@-1@-1|0");
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][3][1]), ShijiaIndexA);
						}
						else
						{
							childSpouseRank = ((Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][22] == "0") ? "1@4@0@-1@-1|0" : "1@4@1@-1@-1|0");
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][4][1]), ShijiaIndexA);
						}
						Mainload.Member_King_qu.Add(new List<string>
						{
							childSpouseCol0,
							childSpouseCol1,
							childSpouseCol2,
							childSpouseCol3,
							childSpouseCol4,
							childSpouseCol5,
							childSpouseCol6,
							childSpouseCol7,
							childSpouseCol8,
							"0",
							childSpouseCol10,
							"1",
							childSpouseCol12,
							childSpouseCol13,
							childSpouseEmpty,
							childSpouseCol15,
							childSpouseCol16,
							childSpouseCol17,
							childSpouseRank,
							childSpouseCol18,
							childSpouseCol19,
							childSpouseCol20,
							childSpouseCol21,
							childSpouseCol23,
							childSpouseCol24,
							"6",
							"null"
						});
						FormulaData.Member_OtherQu_Delete(ShijiaIndexA, spouseIndex);
						spouseIndex--;
					}
					else if (grandchildIds.Contains(Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2].Split(new char[]
					{
						'|'
					})[9]))
					{
						FormulaData.MemberDataChangeForState(0, 1, ShijiaIndexA, 1, spouseIndex);
						string grandSpouseCol0 = "null";
						string grandSpouseCol1 = "null";
						string grandSpouseCol2 = "null";
						string grandSpouseCol3 = "0";
						string grandSpouseCol4 = "0";
						string grandSpouseCol5 = "0";
						string grandSpouseCol6 = "0";
						string grandSpouseCol7 = "0";
						string grandSpouseCol8 = "0";
						string grandSpouseCol10 = "0";
						string grandSpouseCol12 = "0";
						string grandSpouseCol13 = "0";
						string grandSpouseEmpty = "null";
						string grandSpouseCol15 = "0";
						string grandSpouseCol16 = "0";
						string grandSpouseCol17 = "0";
						string grandSpouseRank = "null";
						string grandSpouseCol18 = "null";
						string grandSpouseCol19 = "0";
						string grandSpouseCol21 = "null";
						string grandSpouseCol23 = "null";
						string grandSpouseCol24 = "null";
						string grandSpouseCol20 = "0|0";
						grandSpouseCol0 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][0];
						grandSpouseCol1 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][1];
						grandSpouseCol2 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][2];
						grandSpouseCol3 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][3];
						grandSpouseCol4 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][4];
						grandSpouseCol5 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][5];
						grandSpouseCol6 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][6];
						grandSpouseCol7 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][7];
						grandSpouseCol8 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][8];
						grandSpouseCol10 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][10];
						grandSpouseCol12 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][12];
						grandSpouseCol13 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][13];
						grandSpouseCol15 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][15];
						grandSpouseCol16 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][16];
						grandSpouseCol17 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][17];
						grandSpouseCol18 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][18];
						grandSpouseCol19 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][19];
						grandSpouseCol21 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][21];
						grandSpouseCol23 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][23];
						grandSpouseCol24 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][24];
						grandSpouseCol20 = Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][20];
						if (grandSpouseCol2.Split(new char[]
						{
							'|'
						})[4] == "1")
						{
							// Spouses of grandchildren get tiers 0 and 1 by the same rule.
							grandSpouseRank = ((Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][22] == "0") ? "1@0@0@-1@-1|0" : "1@0@1@-1@-1|0");
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][0][1]), ShijiaIndexA);
						}
						else
						{
							grandSpouseRank = ((Mainload.Member_Other_qu[ShijiaIndexA][spouseIndex][22] == "0") ? "1@1@0@-1@-1|0" : "1@1@1@-1@-1|0");
							FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[1][1][1]), ShijiaIndexA);
						}
						Mainload.Member_King_qu.Add(new List<string>
						{
							grandSpouseCol0,
							grandSpouseCol1,
							grandSpouseCol2,
							grandSpouseCol3,
							grandSpouseCol4,
							grandSpouseCol5,
							grandSpouseCol6,
							grandSpouseCol7,
							grandSpouseCol8,
							"0",
							grandSpouseCol10,
							"1",
							grandSpouseCol12,
							grandSpouseCol13,
							grandSpouseEmpty,
							grandSpouseCol15,
							grandSpouseCol16,
							grandSpouseCol17,
							grandSpouseRank,
							grandSpouseCol18,
							grandSpouseCol19,
							grandSpouseCol20,
							grandSpouseCol21,
							grandSpouseCol23,
							grandSpouseCol24,
							"6",
							"null"
						});
						FormulaData.Member_OtherQu_Delete(ShijiaIndexA, spouseIndex);
						spouseIndex--;
					}
				}
				// The promoted row is deleted last, because the spouse walk compares against its
				// id at index 0.
				FormulaData.Member_Other_Delete(ShijiaIndexA, heirIndex);
				// A tip naming A is queued with type "0".
				Mainload.Tip_Show.Add(new List<string>
				{
					"0",
					AllText.Text_TipShow[102][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndexA, false))
				});
			}
			else
			{
				// On a failed attack on the capital, the helper text again comes before text 531.
				result = helpText + AllText.Text_JiaoHuJinDu[531][Mainload.SetData[4]].Replace("@", FormulaData.GetShijiaName(ShijiaIndexA, false));
				// The helpers take their power off the attack before the garrison counts its loss.
				// Example: 2000 attack and 500 help at garrison power 100 give ceil(1500 / 100) =
				// 15 troops lost.
				int garrisonLoss = Mathf.CeilToInt(((float)JunNumA * float.Parse(Mainload.ShiJia_Now[ShijiaIndexA][11].Split(new char[]
				{
					'|'
				})[1]) + (float)ZhanLiAll_Your - (float)helpPower) / float.Parse(Mainload.KingCityData_now[0].Split(new char[]
				{
					'|'
				})[1]));
				if (garrisonLoss < 0)
				{
					garrisonLoss = 0;
				}
				// Only the garrison count changes, and its power is kept.
				Mainload.KingCityData_now[0] = (int.Parse(Mainload.KingCityData_now[0].Split(new char[]
				{
					'|'
				})[0]) - garrisonLoss).ToString() + "|" + Mainload.KingCityData_now[0].Split(new char[]
				{
					'|'
				})[1];
				// Index 0 is used on every pass, so this loop ends only once A's member list is
				// empty. The spouse loop below works the same way.
				for (int deadMemberIndex = 0; deadMemberIndex < Mainload.Member_other[ShijiaIndexA].Count; deadMemberIndex++)
				{
					FormulaData.Member_Other_Dead(ShijiaIndexA, deadMemberIndex);
					deadMemberIndex--;
				}
				for (int deadSpouseIndex = 0; deadSpouseIndex < Mainload.Member_Other_qu[ShijiaIndexA].Count; deadSpouseIndex++)
				{
					FormulaData.Member_OtherQu_Dead(ShijiaIndexA, deadSpouseIndex);
					deadSpouseIndex--;
				}
				// A is marked with "1" in column 0, and its army becomes "0|0".
				Mainload.ShiJia_Now[ShijiaIndexA][0] = "1";
				Mainload.ShiJia_Now[ShijiaIndexA][11] = "0|0";
				// The 118 event is considered only when ZhanLiAll_Your was zero, and it is added
				// only when the call gives back something other than "null".
				if (ZhanLiAll_Your == 0)
				{
					string autoEvent = FormulaData.MemberZhuDongAutoEvent();
					if (autoEvent != "null")
					{
						Mainload.Event_now.Add(new List<string>
						{
							"20",
							"118|" + autoEvent + "|" + ShijiaIndexA.ToString() + "@0@null|null|0"
						});
					}
				}
			}
		}
		// The result stays empty when ShijiaIndexB is negative but not -2.
		return result;
	}
}
