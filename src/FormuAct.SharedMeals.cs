/*
 * Resolves one interaction between a player-side member and a member of another house, then
 * returns the text to show. MemberNowClassID picks the player table: 0 for Member_now, 1 for
 * Member_qu. MemberClass 134 to 137 picks the other table: Member_other, Member_Other_qu,
 * Member_King or Member_King_qu. A chance built from a base, a rank bonus, the other side's
 * bonuses and the stat gap is rolled. On success the cost is charged, the stat gap is narrowed, a
 * buff may be added and the relationship is changed. On failure the other member's key is kept so
 * that event 67 or 68 can be queued.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// MemberOtherIndex indexes the other member's table. ShijiaIndex indexes ShiJia_Now and the
	/// Member_other / Member_Other_qu families. For the two king classes ShijiaIndex only goes into
	/// the failure key. The method writes straight into the shared Mainload tables. It returns a
	/// text from AllText.Text_JiaoHuJinDu, taken from the column chosen by Mainload.SetData[4].
	/// </summary>
	public static string Yin_Shi_Zuo_Fu(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
	{
		// Text 331 is the fallback result. It is returned when the roll fails and no event is
		// queued, when MemberClass is outside 134 to 137, or when the roll succeeds but
		// MemberNowClassID is neither 0 nor 1.
		string result = AllText.Text_JiaoHuJinDu[331][Mainload.SetData[4]];
		// Base success chance in percent. It stays 0 for any ActPosi outside 0 to 4.
		int baseChance = 0;
		float rankBonus = 0f;
		float otherBonus = 0f;
		float statDiff = 0f;
		List<string> eventList = new List<string>();
		string otherFlag = "0";
		string nowFlag = "0";
		// Upper bound that familyLevel must stay below for either follow-up event. It comes from
		// the family row, or is fixed at 30 for the two king classes.
		int otherRankLimit = 0;
		// Parsed once up front, so a non-integer FamilyData[2] throws before any table is touched.
		int familyLevel = int.Parse(Mainload.FamilyData[2]);
		float otherValue = 0f;
		float nowValue = 0f;
		float familyBonus = 0f;
		float otherMemberBonus = 0f;
		int otherScore = 0;
		int nowScore = 0;
		string otherTag = "0";
		string nowTag = "0";
		string nowName = "null";
		// The literal string "null" marks "no failed interaction". Only the failure branches
		// replace it, with "ShijiaIndex@memberId", and the event gate tests for it.
		string otherKey = "null";
		// Every listed position gives the same base of 10. Position 3 differs only later, where it
		// blocks follow-up events.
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
		// The name and the player member's flag, value, score and tag are read before any branch
		// so the follow-up texts and checks can use them whatever the meal's outcome. Any other
		// MemberNowClassID leaves them at their defaults.
		if (MemberNowClassID == 0)
		{
			// Column 4 of a Member_now row is '|'-separated. Field 0 is used as the name and field
			// 4 as the tag.
			nowName = Mainload.Member_now[MemberNowIndex][4].Split('|')[0];
			nowFlag = Mainload.Member_now[MemberNowIndex][5];
			nowValue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
			nowScore = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
			nowTag = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
		}
		else if (MemberNowClassID == 1)
		{
			// A Member_qu row packs name, flag and tag into column 2 (fields 0, 8 and 4). Its
			// value and score sit in columns 12 and 15, not 16 and 20 as in Member_now.
			nowName = Mainload.Member_qu[MemberNowIndex][2].Split('|')[0];
			nowFlag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
			nowValue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
			nowScore = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
			nowTag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
		}
		// Branch for a member of Member_other. The four MemberClass branches have the same shape
		// and differ only in the table, column numbers and buff / relation target codes.
		if (MemberClass == 134)
		{
			// Rank difference times ten, floored at -10 but not capped above. For example,
			// FamilyData[4] = 2 and ShiJia_Now[7] = 4 give (2 - 4) * 10 = -20, clamped to -10.
			// Values of 5 and 3 give +20.
			rankBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10f;
			if (rankBonus < -10f)
			{
				rankBonus = -10f;
			}
			// These fields of the other member and its family only feed the follow-up event checks
			// after the roll.
			otherFlag = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
			// ShiJia_Now column 2 serves as the rank limit and column 3 as the family-wide bonus,
			// which also gates the events.
			otherRankLimit = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			otherValue = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
			familyBonus = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			otherScore = int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]);
			otherTag = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
			otherMemberBonus = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
			// The family bonus plus the member's own column-15 bonus both add straight into the
			// success chance.
			otherBonus = familyBonus + otherMemberBonus;
			if (MemberNowClassID == 0)
			{
				// A positive gap means the player member's column 7 is higher than the other's
				// column 4, which raises the chance. A negative gap lowers it.
				statDiff = float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]);
			}
			else
			{
				statDiff = float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]);
			}
			// Worked chance: base 10, rank -10, otherBonus 5 + 3 = 8, statDiff 60 - 50 = 10, for a
			// threshold of 18. The interaction succeeds when the roll is below 18. A threshold of
			// 0 or less can never be beaten by a non-negative roll.
			if ((float)TrueRandom.GetRanom(100) < (float)baseChance + rankBonus + otherBonus + statDiff)
			{
				if (MemberNowClassID == 0)
				{
					// The cost TiliCost[TiliCostIndex] is subtracted from column 30 and stored
					// back as a string. It is charged only on success.
					Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					// These fields are re-read from the row after the cost is written, so the
					// event checks below use the current values.
					nowFlag = Mainload.Member_now[MemberNowIndex][5];
					nowValue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
					nowScore = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
					nowTag = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
					// Compares the two stats and takes one of three outcomes. If the player member
					// is lower, they gain. If the other member is lower, they gain and the
					// relationship moves. On a tie, both gain a small fixed amount.
					if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
					{
						// The buff chance equals the stat gap in points. A gap of 20 means the
						// buff is added when the roll is below 20.
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7]))
						{
							// Target -1 with type 0 addresses the player side's Member_now row at
							// MemberNowIndex. The last argument is 15 in every branch.
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 15);
						}
						// The change is the gap divided by 200 and is always positive here. For
						// example, other 70 and player 50 give 20 / 200 = 0.10. It is applied to
						// the lower side through YiBaiNumChange.
						float change = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7])) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						// Text 332 gets the player member's name for "$" and the change to two
						// decimals for "@". For example, "0.10".
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
					{
						// This is the mirror case: the other member is lower, so the buff chance
						// is the player's stat minus the other's.
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
						{
							// Target ShijiaIndex addresses the other family's member. Type 0 is
							// used here and in the Member_qu path for this table.
							FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4])) / 200f;
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						// The relation amount is (roll + 5) / 100. A roll of 3 gives 0.08. The
						// value returned by RelaxChangeShiJia is what text 333 shows, to one
						// decimal.
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						// A tie gives both sides the same small gain. A roll of 0 gives 1 / 200 =
						// 0.005, and a roll of 1 gives 0.01.
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4] = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) + change).ToString();
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);
						// Text 334 reports only the relation change, not the stat gain.
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
				else if (MemberNowClassID == 1)
				{
					// A Member_qu row keeps the cost value in column 20 and the compared stat in
					// column 6, unlike Member_now's 30 and 7.
					Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
					nowValue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
					nowScore = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
					nowTag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
					if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6]))
						{
							// Type 1 makes the buff land on the Member_qu row rather than a
							// Member_now row.
							FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6])) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						// Same text as the Member_now case. Only the source of the "$" name
						// differs.
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) > float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4]))
						{
							FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 0, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4])) / 200f;
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						// Last argument 0 selects Member_other as the relation target, matching
						// this MemberClass.
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 0);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
			}
			else
			{
				// On a failed roll nothing is charged or changed. Only the key "ShijiaIndex@id" is
				// built from column 0, for the event step below.
				otherKey = ShijiaIndex + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 135)
		{
			// Member_Other_qu path. The rank bonus uses the same formula and floor as the 134
			// branch.
			rankBonus = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7])) * 10f;
			if (rankBonus < -10f)
			{
				rankBonus = -10f;
			}
			otherFlag = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[8];
			otherRankLimit = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			// In Member_Other_qu the value sits in column 10, the score in 15 and the own bonus in
			// 12. The compared stat is still column 4.
			otherValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
			familyBonus = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			otherScore = int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]);
			otherTag = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split('|')[4];
			otherMemberBonus = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
			otherBonus = otherMemberBonus + familyBonus;
			if (MemberNowClassID == 0)
			{
				statDiff = float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]);
			}
			else
			{
				statDiff = float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]);
			}
			// The threshold adds up the same four terms as the 134 branch, with this table's
			// columns.
			if ((float)TrueRandom.GetRanom(100) < (float)baseChance + rankBonus + otherBonus + statDiff)
			{
				if (MemberNowClassID == 0)
				{
					Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_now[MemberNowIndex][5];
					nowValue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
					nowScore = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
					nowTag = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
					if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7])) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
						{
							// Type 1 with target ShijiaIndex sends the buff to the Member_Other_qu
							// row. This differs from the 0 used for Member_other.
							FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4])) / 200f;
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						// Last argument 1 makes RelaxChangeShiJia act on the Member_Other_qu side
						// for this family.
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						// In this branch both sides' ties go through YiBaiNumChange with the same
						// change.
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
				else if (MemberNowClassID == 1)
				{
					Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
					nowValue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
					nowScore = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
					nowTag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
					if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6])) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) > float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4]))
						{
							FormulaData.CreatMemberBuff_HouTian(ShijiaIndex, 1, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4])) / 200f;
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 100f, ShijiaIndex, 1);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
			}
			else
			{
				// The failure key has the same "ShijiaIndex@id" shape, read from the
				// Member_Other_qu row.
				otherKey = ShijiaIndex + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 136)
		{
			// For the king classes the rank bonus is FamilyData[4] itself, with no difference and
			// no -10 floor. A value of 3 adds 3 points, not 30.
			rankBonus = float.Parse(Mainload.FamilyData[4]);
			otherFlag = Mainload.Member_King[MemberOtherIndex][2].Split('|')[8];
			// The rank limit is fixed at 30, so event checks need familyLevel below 30.
			otherRankLimit = 30;
			otherValue = float.Parse(Mainload.Member_King[MemberOtherIndex][16]);
			// The family-wide bonus comes from ShiJia_king[2] instead of a ShiJia_Now row.
			familyBonus = float.Parse(Mainload.ShiJia_king[2]);
			otherScore = int.Parse(Mainload.Member_King[MemberOtherIndex][18]);
			otherTag = Mainload.Member_King[MemberOtherIndex][2].Split('|')[4];
			otherMemberBonus = float.Parse(Mainload.Member_King[MemberOtherIndex][14]);
			otherBonus = otherMemberBonus + familyBonus;
			if (MemberNowClassID == 0)
			{
				// Member_King keeps the compared stat in column 4. Its value, score and own bonus
				// sit in columns 16, 18 and 14.
				statDiff = float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4]);
			}
			else
			{
				statDiff = float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4]);
			}
			if ((float)TrueRandom.GetRanom(100) < (float)baseChance + rankBonus + otherBonus + statDiff)
			{
				if (MemberNowClassID == 0)
				{
					Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_now[MemberNowIndex][5];
					nowValue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
					nowScore = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
					nowTag = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
					if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) < float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_King[MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7])) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) > float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
						{
							// Target -2 addresses the Member_King table. Type 0 picks that table
							// over Member_King_qu.
							FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4])) / 200f;
						Mainload.Member_King[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][4], change.ToString(), true);
						// The king relation amount is (roll + 5) / 400, a quarter of the family
						// rate. A roll of 3 gives 0.02. Target -2 with type 0 selects the king
						// side.
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						Mainload.Member_King[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
				else if (MemberNowClassID == 1)
				{
					Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
					nowValue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
					nowScore = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
					nowTag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
					if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) < float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King[MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_King[MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6])) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) > float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4]))
						{
							FormulaData.CreatMemberBuff_HouTian(-2, 0, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King[MemberOtherIndex][4])) / 200f;
						Mainload.Member_King[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						Mainload.Member_King[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 0);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
			}
			else
			{
				// The key still starts with ShijiaIndex even though the king tables are not
				// indexed by it. AddMemberEvent later receives that number as parsed.
				otherKey = ShijiaIndex + "@" + Mainload.Member_King[MemberOtherIndex][0];
			}
		}
		else if (MemberClass == 137)
		{
			// Member_King_qu path. Like 136 it uses the raw FamilyData[4], the fixed limit 30 and
			// ShiJia_king[2].
			rankBonus = float.Parse(Mainload.FamilyData[4]);
			otherFlag = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[8];
			otherRankLimit = 30;
			// Member_King_qu uses columns 10, 15 and 12 for value, score and own bonus, as
			// Member_Other_qu does.
			otherValue = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][10]);
			familyBonus = float.Parse(Mainload.ShiJia_king[2]);
			otherScore = int.Parse(Mainload.Member_King_qu[MemberOtherIndex][15]);
			otherTag = Mainload.Member_King_qu[MemberOtherIndex][2].Split('|')[4];
			otherMemberBonus = float.Parse(Mainload.Member_King_qu[MemberOtherIndex][12]);
			otherBonus = otherMemberBonus + familyBonus;
			if (MemberNowClassID == 0)
			{
				statDiff = float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]);
			}
			else
			{
				statDiff = float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]);
			}
			if ((float)TrueRandom.GetRanom(100) < (float)baseChance + rankBonus + otherBonus + statDiff)
			{
				if (MemberNowClassID == 0)
				{
					Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_now[MemberNowIndex][5];
					nowValue = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
					nowScore = int.Parse(Mainload.Member_now[MemberNowIndex][20]);
					nowTag = Mainload.Member_now[MemberNowIndex][4].Split('|')[4];
					if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 0, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]) - float.Parse(Mainload.Member_now[MemberNowIndex][7])) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_now[MemberNowIndex][4].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_now[MemberNowIndex][7]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
						{
							// Type 1 with target -2 sends the buff to the Member_King_qu row.
							FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_now[MemberNowIndex][7]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4])) / 200f;
						Mainload.Member_King_qu[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][4], change.ToString(), true);
						// Last argument 1 with target -2 aims the relation change at the
						// Member_King_qu side, at the quarter rate.
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_now[MemberNowIndex][7] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberNowIndex][7], change.ToString(), true);
						Mainload.Member_King_qu[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
				else if (MemberNowClassID == 1)
				{
					Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
					nowFlag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[8];
					nowValue = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
					nowScore = int.Parse(Mainload.Member_qu[MemberNowIndex][15]);
					nowTag = Mainload.Member_qu[MemberNowIndex][2].Split('|')[4];
					if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6]))
						{
							FormulaData.CreatMemberBuff_HouTian(-1, 1, MemberNowIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]) - float.Parse(Mainload.Member_qu[MemberNowIndex][6])) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						result = AllText.Text_JiaoHuJinDu[332][Mainload.SetData[4]].Replace("$", Mainload.Member_qu[MemberNowIndex][2].Split('|')[0]).Replace("@", change.ToString("f2"));
					}
					else if (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) > float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
					{
						if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4]))
						{
							FormulaData.CreatMemberBuff_HouTian(-2, 1, MemberOtherIndex, 15);
						}
						float change = (float.Parse(Mainload.Member_qu[MemberNowIndex][6]) - float.Parse(Mainload.Member_King_qu[MemberOtherIndex][4])) / 200f;
						Mainload.Member_King_qu[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);
						result = AllText.Text_JiaoHuJinDu[333][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
					else
					{
						float change = (float)(TrueRandom.GetRanom(2) + 1) / 200f;
						Mainload.Member_qu[MemberNowIndex][6] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberNowIndex][6], change.ToString(), true);
						Mainload.Member_King_qu[MemberOtherIndex][4] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberOtherIndex][4], change.ToString(), true);
						float relaxChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(TrueRandom.GetRanom(6) + 5) / 400f, -2, 1);
						result = AllText.Text_JiaoHuJinDu[334][Mainload.SetData[4]].Replace("@", relaxChange.ToString("f1"));
					}
				}
			}
			else
			{
				// Key for a failed king-side interaction, read from column 0 of the Member_King_qu
				// row.
				otherKey = ShijiaIndex + "@" + Mainload.Member_King_qu[MemberOtherIndex][0];
			}
		}
		// Follow-up events need four things: a 30-in-100 roll, ActPosi other than 3, an individual
		// bonus under 20, and a failed meal, since otherKey stays "null" on success.
		if ((float)TrueRandom.GetRanom(100) < 30f && ActPosi != 3 && otherMemberBonus < 20f && otherKey != "null")
		{
			// Event 67 needs several conditions. familyLevel must be below the limit, the player's
			// value below the other's, and the family bonus under 20. The other flag must be "0",
			// "1", "7" or "11", and the player's flag must not be "11".
			if (familyLevel < otherRankLimit && nowValue < otherValue && familyBonus < 20f && ((otherFlag == "0" || otherFlag == "1" || otherFlag == "0" || otherFlag == "7" || otherFlag == "11") && nowFlag != "11"))
			{
				eventList.Add("67");
			}
			// Event 68 needs a player score above 80 that beats the other's score, differing tags,
			// and the same level, value and family-bonus limits as event 67.
			if (nowScore > 80 && nowScore > otherScore && nowTag != otherTag && familyLevel < otherRankLimit && nowValue < otherValue && familyBonus < 20f)
			{
				eventList.Add("68");
			}
			// When both events qualify, one is picked by a roll on the list count. When neither
			// qualifies, the result stays at the fallback text.
			if (eventList.Count > 0)
			{
				string eventId = eventList[TrueRandom.GetRanom(eventList.Count)];
				// Example: event "67" with otherKey "3@abc" gives "67@3@abc@0@1".
				string eventInfo = eventId + "@" + otherKey + "@0@1";
				if (MemberNowClassID == 0)
				{
					// The key is split back on '@' into the family number and the member id, which
					// are passed along with the player side (-1, table 0) and MemberNowIndex.
					CreateMemberEvent.AddMemberEvent(eventInfo, -1, 0, MemberNowIndex, int.Parse(otherKey.Split('@')[0]), otherKey.Split('@')[1], false, true);
				}
				else if (MemberNowClassID == 1)
				{
					// Same call with table type 1, so the event is attached to the Member_qu
					// member.
					CreateMemberEvent.AddMemberEvent(eventInfo, -1, 1, MemberNowIndex, int.Parse(otherKey.Split('@')[0]), otherKey.Split('@')[1], false, true);
				}
				// Queuing an event replaces the fallback text with 335 or 336, naming the player
				// member read at the start.
				if (eventId == "67")
				{
					result = AllText.Text_JiaoHuJinDu[335][Mainload.SetData[4]].Replace("@", nowName);
				}
				else if (eventId == "68")
				{
					result = AllText.Text_JiaoHuJinDu[336][Mainload.SetData[4]].Replace("@", nowName);
				}
			}
		}
		// This flag is set on every path: success, failure, and MemberClass outside 134 to 137.
		Mainload.isTimeGoDay = true;
		return result;
	}
}
