/*
 * Resolves a flirting action by the current member towards another family's member or towards a
 * household guest, using one random roll against a summed chance. Each method reads the member
 * tables kept in Mainload and writes its results back to them: stamina, favor and relation values,
 * and new member events. It then sets Mainload.isTimeGoDay and returns the localized result text.
 * Every field is stored as a string and is parsed on read. Tiao_Xi_Tiao_Dou can also add event
 * "47" after the roll, and only when the failure branch has stored a target key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class FormuAct : MonoBehaviour
{
	/// <summary>
	/// MemberClass 21 reads the target from Member_other and 22 reads it from Member_Other_qu.
	/// MemberNowClassID 0 reads the actor from Member_now and 1 reads it from Member_qu. With any
	/// other MemberClass no branch runs: no stamina is spent, " " is returned, and the day flag is
	/// still set.
	/// </summary>
	public static string Tiao_Xi_Tiao_Dou(int MemberClass, int ActPosi, int MemberNowIndex, int MemberNowClassID, int MemberOtherIndex, int ShijiaIndex)
	{
		string resultText = " ";
		int actBonus = 0;
		float familyBonus = 0f;
		float favorBonus = 0f;
		float charmDiff = 0f;
		// Each ActPosi from 0 to 4 gives the same 10, and any other value leaves 0. ActPosi 3
		// matters again only in the event-47 check at the end.
		if (ActPosi == 0)
		{
			actBonus = 10;
		}
		else if (ActPosi == 1)
		{
			actBonus = 10;
		}
		else if (ActPosi == 2)
		{
			actBonus = 10;
		}
		else if (ActPosi == 3)
		{
			actBonus = 10;
		}
		else if (ActPosi == 4)
		{
			actBonus = 10;
		}
		float selfTraitBonus = 0f;
		float targetTraitBonus = 0f;
		string[] selfTraits = new string[0];
		string[] targetTraits = new string[0];
		// Trait strings are '|'-separated entries whose id comes before '@'. The column differs by
		// table: 23 for Member_now and 27 for Member_qu.
		if (MemberNowClassID == 0)
		{
			selfTraits = Mainload.Member_now[MemberNowIndex][23].Split(new char[]
			{
				Convert.ToChar("|")
			});
		}
		else if (MemberNowClassID == 1)
		{
			selfTraits = Mainload.Member_qu[MemberNowIndex][27].Split(new char[]
			{
				Convert.ToChar("|")
			});
		}
		// The first entry with id 8 or 9 sets the actor bonus to 80 and stops the scan. More such
		// entries do not stack.
		for (int i = 0; i < selfTraits.Length; i++)
		{
			if (selfTraits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "8" || selfTraits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "9")
			{
				selfTraitBonus = 80f;
				break;
			}
		}
		if (MemberClass == 21)
		{
			targetTraits = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][29].Split(new char[]
			{
				Convert.ToChar("|")
			});
		}
		else if (MemberClass == 22)
		{
			targetTraits = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][24].Split(new char[]
			{
				Convert.ToChar("|")
			});
		}
		List<string> eventList = new List<string>();
		float otherValue = 0f;
		float selfValue = 0f;
		int otherFamilyLevel = 0;
		// Parsed before any branch, so a malformed FamilyData[2] throws even when MemberClass
		// matches neither case.
		int ownFamilyLevel = int.Parse(Mainload.FamilyData[2]);
		float familyRelation = 0f;
		float favorValue = 0f;
		float otherCharm = 0f;
		float selfCharm = 0f;
		// These defaults make the event-47 test at the end fail when no branch has run, because
		// targetKey stays "null".
		string otherStatus = "0";
		string selfName = "null";
		string targetKey = "null";
		if (MemberClass == 21)
		{
			// The family relation is added straight into the chance sum. For event 47 it must also
			// be below 30.
			familyRelation = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			familyBonus = familyRelation;
			otherValue = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][5]);
			otherFamilyLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			otherStatus = Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				Convert.ToChar("|")
			})[8];
			otherCharm = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]);
			favorValue = float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15]);
			favorBonus = favorValue;
			if (MemberNowClassID == 0)
			{
				// Stamina is deducted before the roll, so it is paid on both success and failure.
				// The cost is TiliCost[TiliCostIndex].
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				selfValue = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				selfName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[0];
				selfCharm = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				// Actor charm plus bonus, minus target charm plus bonus, times 4. Example: actor
				// (50 + 5) against target (45 + 2) gives 8 × 4 = 32. A stronger target makes the
				// value negative.
				charmDiff = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][20]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]))) * 4f;
				bool likesSameSex = false;
				// Unlike the actor loop, this loop scans every entry without breaking. Ids 0 and 1
				// set the flag, and ids 2 and 10 set the target bonus to 80.
				for (int j = 0; j < targetTraits.Length; j++)
				{
					if (targetTraits[j].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "0" || targetTraits[j].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "1")
					{
						likesSameSex = true;
					}
					if (targetTraits[j].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "2" || targetTraits[j].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "10")
					{
						targetTraitBonus = 80f;
					}
				}
				// Compares field 4 of each '|'-split identity string. Three of the four
				// flag-and-match cases overwrite the loop's bonus with 80 or -10000. When the flag
				// is false and the fields differ, the 0 or 80 from the loop is kept.
				if (likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = 80f;
				}
				else if (likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] != Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				else if (!likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				// The roll is compared with the plain sum. Example: 10 + relation 20 + favor 30 +
				// charmDiff 32 + 0 + 0 = 92, so the roll must come out under 92. A -10000 term
				// needs more than 10000 from the other terms to pass.
				if ((float)TrueRandom.GetRanom(200) < (float)actBonus + familyBonus + favorBonus + charmDiff + selfTraitBonus + targetTraitBonus)
				{
					// On success the target's favor field 15 rises by GetRanom(3)+1 through
					// YiBaiNumChange with its flag set to true.
					Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15], (TrueRandom.GetRanom(3) + 1).ToString(), true);
					resultText = AllText.Text_JiaoHuJinDu[266][Mainload.SetData[4]];
				}
				else
				{
					bool keepSecret = false;
					// A roll under 30 marks the failure as secret. That flag goes into event
					// "68@-1@<actor id>@0@1" and also chooses which text is shown.
					if (TrueRandom.GetRanom(100) < 30)
					{
						keepSecret = true;
					}
					CreateMemberEvent.AddMemberEvent("68@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], keepSecret, true);
					if (!keepSecret)
					{
						// The key "ShijiaIndex@targetId" is stored only when the failure is not
						// secret. Because of this, a secret failure can never lead to event 47.
						targetKey = (ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[267][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[268][Mainload.SetData[4]];
					}
					// The relation delta is (-r - 1) / 4 for roll r, so r = 1 gives -0.5. The
					// value returned by RelaxChangeShiJia is placed into UIA[108] at its '@'.
					float relationChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-TrueRandom.GetRanom(2) - 1) / 4f, ShijiaIndex, 0);
					resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationChange.ToString());
				}
			}
			else if (MemberNowClassID == 1)
			{
				// Member_qu keeps the same roles in other columns: stamina 20, value 7, identity
				// 2, charm 12 and charm bonus 15, where Member_now uses 30, 8, 4, 16 and 20.
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				selfValue = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				selfName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[0];
				selfCharm = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				charmDiff = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][15]) - (float.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][17]) + (float)int.Parse(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][19]))) * 4f;
				bool likesSameSex = false;
				for (int k = 0; k < targetTraits.Length; k++)
				{
					if (targetTraits[k].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "0" || targetTraits[k].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "1")
					{
						likesSameSex = true;
					}
					if (targetTraits[k].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "2" || targetTraits[k].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "10")
					{
						targetTraitBonus = 80f;
					}
				}
				if (likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = 80f;
				}
				else if (likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] != Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				else if (!likesSameSex && Mainload.Member_other[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				if ((float)TrueRandom.GetRanom(200) < (float)actBonus + familyBonus + favorBonus + charmDiff + selfTraitBonus + targetTraitBonus)
				{
					Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][MemberOtherIndex][15], (TrueRandom.GetRanom(3) + 1).ToString(), true);
					resultText = AllText.Text_JiaoHuJinDu[266][Mainload.SetData[4]];
				}
				else
				{
					bool keepSecret = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						keepSecret = true;
					}
					CreateMemberEvent.AddMemberEvent("68@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 0, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], keepSecret, true);
					if (!keepSecret)
					{
						targetKey = (ShijiaIndex.ToString() + "@" + Mainload.Member_other[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[267][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[268][Mainload.SetData[4]];
					}
					float relationChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-TrueRandom.GetRanom(2) - 1) / 4f, ShijiaIndex, 0);
					resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationChange.ToString());
				}
			}
		}
		else if (MemberClass == 22)
		{
			// Mirrors the 21 branch but reads Member_Other_qu, with charm in column 10 and favor
			// in column 12.
			familyRelation = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
			familyBonus = familyRelation;
			otherValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][5]);
			otherFamilyLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]);
			otherStatus = Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
			{
				Convert.ToChar("|")
			})[8];
			otherCharm = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]);
			favorValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12]);
			// Reads the first '|' part of field 20. The literal string "null" is checked first so
			// that it never reaches float.Parse.
			float stateRaw = (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20] != "null") ? float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20].Split(new char[]
			{
				Convert.ToChar("|")
			})[0]) : 0f;
			// A "null" state field counts as 0, giving the highest factor of 1.5. Above 150 the
			// factor is held at 0, and then no sum can beat the roll.
			float stateFactor = Mathf.Max(0f, (150f - stateRaw) / 100f);
			favorBonus = favorValue;
			float stateValue = 0f;
			if (Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20] != "null")
			{
				stateValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][20].Split(new char[]
				{
					Convert.ToChar("|")
				})[0]);
			}
			// stateValue is parsed the same way as stateRaw. Example: a state of 20 gives a bonus
			// of 20 and a factor of (150 - 20) / 100 = 1.3. A state above 40 makes this bonus
			// negative.
			float stateBonus = 40f - stateValue;
			if (MemberNowClassID == 0)
			{
				Mainload.Member_now[MemberNowIndex][30] = (int.Parse(Mainload.Member_now[MemberNowIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				selfValue = float.Parse(Mainload.Member_now[MemberNowIndex][8]);
				selfName = Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[0];
				selfCharm = float.Parse(Mainload.Member_now[MemberNowIndex][16]);
				charmDiff = (float.Parse(Mainload.Member_now[MemberNowIndex][16]) + (float)int.Parse(Mainload.Member_now[MemberNowIndex][20]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]))) * 4f;
				bool likesSameSex = false;
				for (int l = 0; l < targetTraits.Length; l++)
				{
					if (targetTraits[l].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "0" || targetTraits[l].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "1")
					{
						likesSameSex = true;
					}
					if (targetTraits[l].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "2" || targetTraits[l].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "10")
					{
						targetTraitBonus = 80f;
					}
				}
				if (likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = 80f;
				}
				else if (likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] != Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				else if (!likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_now[MemberNowIndex][4].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				// Here the whole sum, including stateBonus, is scaled by stateFactor. Example: a
				// sum of 100 at a state of 20 becomes 130 before the comparison. A negative sum
				// stays negative whatever the factor.
				if ((float)TrueRandom.GetRanom(200) < ((float)actBonus + familyBonus + favorBonus + charmDiff + stateBonus + selfTraitBonus + targetTraitBonus) * stateFactor)
				{
					// Success raises favor in column 12, the Member_Other_qu favor field, and not
					// in column 15.
					Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12], (TrueRandom.GetRanom(3) + 1).ToString(), true);
					resultText = AllText.Text_JiaoHuJinDu[266][Mainload.SetData[4]];
				}
				else
				{
					bool keepSecret = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						keepSecret = true;
					}
					// The third argument is 1 here, where the Member_other branches pass 0.
					CreateMemberEvent.AddMemberEvent("68@-1@" + Mainload.Member_now[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_now[MemberNowIndex][0], keepSecret, true);
					if (!keepSecret)
					{
						targetKey = (ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[267][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[268][Mainload.SetData[4]];
					}
					// This divides by 8 instead of 4, so roll r = 1 gives -0.25.
					float relationChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-TrueRandom.GetRanom(2) - 1) / 8f, ShijiaIndex, 0);
					resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationChange.ToString());
				}
			}
			else if (MemberNowClassID == 1)
			{
				Mainload.Member_qu[MemberNowIndex][20] = (int.Parse(Mainload.Member_qu[MemberNowIndex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
				selfValue = float.Parse(Mainload.Member_qu[MemberNowIndex][7]);
				selfName = Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[0];
				selfCharm = float.Parse(Mainload.Member_qu[MemberNowIndex][12]);
				charmDiff = (float.Parse(Mainload.Member_qu[MemberNowIndex][12]) + (float)int.Parse(Mainload.Member_qu[MemberNowIndex][15]) - (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][10]) + (float)int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][15]))) * 4f;
				bool likesSameSex = false;
				for (int m = 0; m < targetTraits.Length; m++)
				{
					if (targetTraits[m].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "0" || targetTraits[m].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "1")
					{
						likesSameSex = true;
					}
					if (targetTraits[m].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "2" || targetTraits[m].Split(new char[]
					{
						Convert.ToChar("@")
					})[0] == "10")
					{
						targetTraitBonus = 80f;
					}
				}
				if (likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = 80f;
				}
				else if (likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] != Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				else if (!likesSameSex && Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4] == Mainload.Member_qu[MemberNowIndex][2].Split(new char[]
				{
					Convert.ToChar("|")
				})[4])
				{
					targetTraitBonus = -10000f;
				}
				if ((float)TrueRandom.GetRanom(200) < ((float)actBonus + familyBonus + favorBonus + charmDiff + stateBonus + selfTraitBonus + targetTraitBonus) * stateFactor)
				{
					Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][12], (TrueRandom.GetRanom(3) + 1).ToString(), true);
					resultText = AllText.Text_JiaoHuJinDu[266][Mainload.SetData[4]];
				}
				else
				{
					bool keepSecret = false;
					if (TrueRandom.GetRanom(100) < 30)
					{
						keepSecret = true;
					}
					CreateMemberEvent.AddMemberEvent("68@-1@" + Mainload.Member_qu[MemberNowIndex][0] + "@0@1", ShijiaIndex, 1, MemberOtherIndex, -1, Mainload.Member_qu[MemberNowIndex][0], keepSecret, true);
					if (!keepSecret)
					{
						targetKey = (ShijiaIndex.ToString() + "@" + Mainload.Member_Other_qu[ShijiaIndex][MemberOtherIndex][0]);
						resultText = AllText.Text_JiaoHuJinDu[267][Mainload.SetData[4]];
					}
					else
					{
						resultText = AllText.Text_JiaoHuJinDu[268][Mainload.SetData[4]];
					}
					float relationChange = FormulaData.RelaxChangeShiJia(MemberOtherIndex, (float)(-TrueRandom.GetRanom(2) - 1) / 8f, ShijiaIndex, 0);
					resultText += AllText.Text_UIA[108][Mainload.SetData[4]].Replace("@", relationChange.ToString());
				}
			}
		}
		// Every condition must hold. A favor roll must exceed favorValue, so higher favor makes
		// this rarer. The act must not be ActPosi 3, and a non-secret failure must have stored the
		// key. The actor's value, family level and charm must all be below the target's. The
		// relation must be under 30, and the target's status field 8 must be 0, 7, 11, 12 or 14.
		if (TrueRandom.GetRanom(100) > favorValue && ActPosi != 3 && targetKey != "null" && selfValue < otherValue && ownFamilyLevel < otherFamilyLevel && selfCharm < otherCharm && familyRelation < 30f && (otherStatus == "0" || otherStatus == "7" || otherStatus == "11" || otherStatus == "12" || otherStatus == "14"))
		{
			eventList.Add("47");
		}
		// Only "47" is ever added, so the random pick always returns it.
		if (eventList.Count > 0)
		{
			string eventId = eventList[TrueRandom.GetRanom(eventList.Count)];
			// Built as "47@<ShijiaIndex>@<target id>@0@1", reusing the stored key in the middle.
			string newTriggerStr = eventId + "@" + targetKey + "@0@1";
			if (eventId == "47")
			{
				// This replaces the failure text built earlier, putting the actor's name in at
				// '@'.
				resultText = AllText.Text_JiaoHuJinDu[269][Mainload.SetData[4]].Replace("@", selfName);
			}
			if (MemberNowClassID == 0)
			{
				// The key is split back into the family index and the target id. The event is
				// filed against the actor's own index, with table flag 0.
				CreateMemberEvent.AddMemberEvent(newTriggerStr, -1, 0, MemberNowIndex, int.Parse(targetKey.Split(new char[]
				{
					Convert.ToChar("@")
				})[0]), targetKey.Split(new char[]
				{
					Convert.ToChar("@")
				})[1], false, true);
			}
			else if (MemberNowClassID == 1)
			{
				CreateMemberEvent.AddMemberEvent(newTriggerStr, -1, 1, MemberNowIndex, int.Parse(targetKey.Split(new char[]
				{
					Convert.ToChar("@")
				})[0]), targetKey.Split(new char[]
				{
					Convert.ToChar("@")
				})[1], false, true);
			}
		}
		// Set on every path, including when no branch ran.
		Mainload.isTimeGoDay = true;
		return resultText;
	}

	/// <summary>
	/// A shorter variant for a guest in MenKe_Now. MemberClass 0 reads Member_now and 1 reads
	/// Member_qu. Any other value spends no stamina, leaves the trait list empty and compares
	/// gender "0" with the guest's.
	/// </summary>
	public static string Tiao_Xi_Tiao_Dou_Menke(int MemberClass, int Memberindex, int MenKeIndex)
	{
		// Both outcomes below assign resultText again before it is returned.
		string resultText = AllText.Text_JiaoHuJinDu[267][Mainload.SetData[4]];
		// Base chance of 40, to which the scaled stat difference is added.
		float successChance = 40f;
		float traitBonus = 0f;
		string[] traits = new string[0];
		string selfGender = "0";
		// The guest's field 4 from its '|'-split identity string, compared with the actor's field
		// 4.
		string guestGender = Mainload.MenKe_Now[MenKeIndex][2].Split(new char[]
		{
			Convert.ToChar("|")
		})[4];
		string selfName = "null";
		if (MemberClass == 0)
		{
			Mainload.Member_now[Memberindex][30] = (int.Parse(Mainload.Member_now[Memberindex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			// The actor's value plus charm plus bonus, minus the guest's fields 5, 11 and 13,
			// times 4. Example: 30 + (50 + 5) - (20 + 40 + 10) = 15, and 15 × 4 = 60, so the
			// chance is 100.
			successChance += (float.Parse(Mainload.Member_now[Memberindex][8]) + (float.Parse(Mainload.Member_now[Memberindex][16]) + (float)int.Parse(Mainload.Member_now[Memberindex][20])) - (float.Parse(Mainload.MenKe_Now[MenKeIndex][5]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][11]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][13]))) * 4f;
			traits = Mainload.Member_now[Memberindex][23].Split(new char[]
			{
				Convert.ToChar("|")
			});
			selfGender = Mainload.Member_now[Memberindex][4].Split(new char[]
			{
				Convert.ToChar("|")
			})[4];
			selfName = Mainload.Member_now[Memberindex][4].Split(new char[]
			{
				Convert.ToChar("|")
			})[0];
		}
		else if (MemberClass == 1)
		{
			Mainload.Member_qu[Memberindex][20] = (int.Parse(Mainload.Member_qu[Memberindex][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
			successChance += (float.Parse(Mainload.Member_qu[Memberindex][7]) + (float.Parse(Mainload.Member_qu[Memberindex][12]) + (float)int.Parse(Mainload.Member_qu[Memberindex][15])) - (float.Parse(Mainload.MenKe_Now[MenKeIndex][5]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][11]) + float.Parse(Mainload.MenKe_Now[MenKeIndex][13]))) * 4f;
			traits = Mainload.Member_qu[Memberindex][27].Split(new char[]
			{
				Convert.ToChar("|")
			});
			selfGender = Mainload.Member_qu[Memberindex][2].Split(new char[]
			{
				Convert.ToChar("|")
			})[4];
			selfName = Mainload.Member_qu[Memberindex][2].Split(new char[]
			{
				Convert.ToChar("|")
			})[0];
		}
		bool likesSameSex = false;
		// Applies the same trait rules as the other method, but to the actor's own traits rather
		// than the target's.
		for (int i = 0; i < traits.Length; i++)
		{
			if (traits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "0" || traits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "1")
			{
				likesSameSex = true;
			}
			if (traits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "2" || traits[i].Split(new char[]
			{
				Convert.ToChar("@")
			})[0] == "10")
			{
				traitBonus = 80f;
			}
		}
		// Uses the same three overriding cases. A false flag with different genders keeps the 0 or
		// 80 from the loop.
		if (likesSameSex && selfGender == guestGender)
		{
			traitBonus = 80f;
		}
		else if (likesSameSex && selfGender != guestGender)
		{
			traitBonus = -10000f;
		}
		else if (!likesSameSex && selfGender == guestGender)
		{
			traitBonus = -10000f;
		}
		// Example: a chance of 100 with no trait bonus needs a roll under 100.
		if ((float)TrueRandom.GetRanom(200) < successChance + traitBonus)
		{
			if (MemberClass == 0)
			{
				// Success raises the actor's column 11 (column 10 in Member_qu) by GetRanom(4)+2.
				// Here YiBaiNumChange is called with false.
				Mainload.Member_now[Memberindex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[Memberindex][11], (TrueRandom.GetRanom(4) + 2).ToString(), false);
			}
			else if (MemberClass == 1)
			{
				Mainload.Member_qu[Memberindex][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Memberindex][10], (TrueRandom.GetRanom(4) + 2).ToString(), false);
			}
			resultText = AllText.Text_JiaoHuJinDu[365][Mainload.SetData[4]].Replace("@", selfName);
		}
		else
		{
			// Failure lowers the guest's field 8 by GetRanom(10)+5, so roll 3 subtracts 8.
			Mainload.MenKe_Now[MenKeIndex][8] = FormulaData.YiBaiNumChange(Mainload.MenKe_Now[MenKeIndex][8], (-TrueRandom.GetRanom(10) - 5).ToString(), false);
			resultText = AllText.Text_JiaoHuJinDu[366][Mainload.SetData[4]];
		}
		// Set on both outcomes, as in Tiao_Xi_Tiao_Dou.
		Mainload.isTimeGoDay = true;
		return resultText;
	}
}
