/*
 * Handles office appointments and vacancies for the player's family, other clans and Hanmen
 * members. It also covers retainer teacher bonuses, clamped and unclamped stat arithmetic, and a
 * few counts derived from buildings, all kept as strings in the Mainload tables. GuanZhi_Get
 * writes a holder into a post cell as "clan|id" and adds the post's weight to that clan's total.
 * GuanZhi_Null reads the clan back, resets the cell to "-2|null" and subtracts the same weight, so
 * the two calls must stay paired. GuanChange_Auto picks a holder for a vacant post and hands it to
 * GuanZhi_Get. Most helpers parse strings, add, clamp to a range and format the result back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
	/// <summary>
	/// Appoints a member to post GuanIndex of rank GuanLv. shijiaIndex picks the member table: -1
	/// is the player's Member_now, 0 or more is a clan's Member_other list, and -100 is
	/// Member_Hanmen; any other value skips the member update. The member's post column gets
	/// "5@lv@index@city@county|0", and the post's cell gets "shijiaIndex|memberId", the form
	/// GuanZhi_Null parses later. The tip and the story entry are added only when ShowTip is set.
	/// </summary>
	public static void GuanZhi_Get(int GuanLv, int GuanIndex, int CityID, int XianID, int shijiaIndex, int MemberIndex, bool ShowTip = true)
	{
		string appointTip = "null";
		// holderName and holderId are read from the member row; holderId is what goes after the
		// '|' in the post cell.
		string holderName = "null";
		string holderId = "null";
		if (shijiaIndex == -1)
		{
			// Column 16 changes by GetShengYuNum(GuanLv) and is kept within -100..100 by
			// YiBaiNumChange, so 95 plus 10 is stored as 100.
			Mainload.Member_now[MemberIndex][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][16], FormulaData.GetShengYuNum(GuanLv).ToString(), true);
			// The display name is the part of column 4 before the first '|'.
			holderName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
			holderId = Mainload.Member_now[MemberIndex][0];
			// Column 12 holds the post string; GuanChange_Auto drops the trailing "|0" with
			// Split('|')[0] when it looks for members waiting at a rank.
			Mainload.Member_now[MemberIndex][12] = string.Concat(new string[]
			{
				"5@",
				GuanLv.ToString(),
				"@",
				GuanIndex.ToString(),
				"@",
				CityID.ToString(),
				"@",
				XianID.ToString(),
				"|0"
			});
			// FamilyData[4] grows by the post's weight, AllShenFenData[5][GuanLv][4]; GuanZhi_Null
			// subtracts the same field when the post is vacated.
			Mainload.FamilyData[4] = (float.Parse(Mainload.FamilyData[4]) + float.Parse(Mainload.AllShenFenData[5][GuanLv][4])).ToString();
			// Each appointment adds one to the achievement counter for its rank, 0 to 6. Ranks 0
			// and 1 need a county, rank 2 needs a city, rank 3 needs a non-zero index, and ranks
			// above 6 add nothing.
			if (GuanLv == 0 && CityID != -1 && XianID != -1)
			{
				Mainload.AchDataUpdate.Add(new List<int>
				{
					0,
					1
				});
			}
			else if (GuanLv == 1 && CityID != -1 && XianID != -1)
			{
				Mainload.AchDataUpdate.Add(new List<int>
				{
					1,
					1
				});
			}
			else if (GuanLv == 2 && CityID != -1)
			{
				Mainload.AchDataUpdate.Add(new List<int>
				{
					2,
					1
				});
			}
			else if (GuanLv == 3 && GuanIndex != 0)
			{
				// KingCityData_now[15] is a one-time flag. The first appointment to a capital post
				// (rank 3 with index 3 or more, or ranks 4 to 6) sets it to "1" and shows tip 260;
				// later appointments skip the tip.
				if (GuanIndex >= 3 && Mainload.KingCityData_now[15] == "0")
				{
					Mainload.KingCityData_now[15] = "1";
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[260][Mainload.SetData[4]]
					});
				}
				Mainload.AchDataUpdate.Add(new List<int>
				{
					3,
					1
				});
			}
			else if (GuanLv == 4)
			{
				if (Mainload.KingCityData_now[15] == "0")
				{
					Mainload.KingCityData_now[15] = "1";
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[260][Mainload.SetData[4]]
					});
				}
				Mainload.AchDataUpdate.Add(new List<int>
				{
					4,
					1
				});
			}
			else if (GuanLv == 5)
			{
				if (Mainload.KingCityData_now[15] == "0")
				{
					Mainload.KingCityData_now[15] = "1";
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[260][Mainload.SetData[4]]
					});
				}
				Mainload.AchDataUpdate.Add(new List<int>
				{
					5,
					1
				});
			}
			else if (GuanLv == 6)
			{
				if (Mainload.KingCityData_now[15] == "0")
				{
					Mainload.KingCityData_now[15] = "1";
					Mainload.Tip_Show.Add(new List<string>
					{
						"0",
						AllText.Text_TipShow[260][Mainload.SetData[4]]
					});
				}
				Mainload.AchDataUpdate.Add(new List<int>
				{
					6,
					1
				});
			}
		}
		else if (shijiaIndex >= 0)
		{
			// Clan members keep the rating in column 17, the name in column 2 and the post in
			// column 9, a different layout from Member_now.
			Mainload.Member_other[shijiaIndex][MemberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_other[shijiaIndex][MemberIndex][17], FormulaData.GetShengYuNum(GuanLv).ToString(), true);
			holderName = Mainload.Member_other[shijiaIndex][MemberIndex][2].Split('|')[0];
			holderId = Mainload.Member_other[shijiaIndex][MemberIndex][0];
			Mainload.Member_other[shijiaIndex][MemberIndex][9] = string.Concat(new string[]
			{
				"5@",
				GuanLv.ToString(),
				"@",
				GuanIndex.ToString(),
				"@",
				CityID.ToString(),
				"@",
				XianID.ToString(),
				"|0"
			});
			// The clan total in column 7 gets the same weight the player family gets in
			// FamilyData[4].
			Mainload.ShiJia_Now[shijiaIndex][7] = (float.Parse(Mainload.ShiJia_Now[shijiaIndex][7]) + float.Parse(Mainload.AllShenFenData[5][GuanLv][4])).ToString();
		}
		else if (shijiaIndex == -100)
		{
			// Hanmen members share the clan column layout but have no group total, so no weight is
			// added here and GuanZhi_Null subtracts nothing for holder -100.
			Mainload.Member_Hanmen[MemberIndex][17] = FormulaData.YiBaiNumChange(Mainload.Member_Hanmen[MemberIndex][17], FormulaData.GetShengYuNum(GuanLv).ToString(), true);
			holderName = Mainload.Member_Hanmen[MemberIndex][2].Split('|')[0];
			holderId = Mainload.Member_Hanmen[MemberIndex][0];
			Mainload.Member_Hanmen[MemberIndex][9] = string.Concat(new string[]
			{
				"5@",
				GuanLv.ToString(),
				"@",
				GuanIndex.ToString(),
				"@",
				CityID.ToString(),
				"@",
				XianID.ToString(),
				"|0"
			});
		}
		// Runs for every shijiaIndex, after the member row has been updated.
		FormulaData.MemberDataChangeForState(16, 1, shijiaIndex, 0, MemberIndex);
		// Cell layout by rank: rank 0 uses CityData_now[city][county+1][index] and rank 1 uses
		// that county row's slot 0. Rank 2 uses the city's row 0 at index+1, and rank 3 index 1
		// uses row 0 slot 1. Row 0 holds city posts, so county rows start at 1. For example, rank
		// 0, county 2, index 1 writes CityData_now[city][3][1].
		if (GuanLv == 0 && CityID != -1 && XianID != -1)
		{
			Mainload.CityData_now[CityID][XianID + 1][GuanIndex] = shijiaIndex.ToString() + "|" + holderId;
		}
		else if (GuanLv == 1 && CityID != -1 && XianID != -1)
		{
			Mainload.CityData_now[CityID][XianID + 1][0] = shijiaIndex.ToString() + "|" + holderId;
		}
		else if (GuanLv == 2 && CityID != -1)
		{
			Mainload.CityData_now[CityID][0][GuanIndex + 1] = shijiaIndex.ToString() + "|" + holderId;
		}
		else if (GuanLv == 3)
		{
			if (GuanIndex == 1 && CityID != -1)
			{
				Mainload.CityData_now[CityID][0][1] = shijiaIndex.ToString() + "|" + holderId;
			}
			else if (GuanIndex >= 3 && GuanIndex <= 14)
			{
				// Indices 3..14 map to KingCityData_now[1..12], which stays clear of the flag at
				// index 15.
				Mainload.KingCityData_now[GuanIndex - 2] = shijiaIndex.ToString() + "|" + holderId;
			}
		}
		else if (GuanLv >= 4)
		{
			// Ranks 4 and up index Guan_JingCheng by rank minus 4, so rank 5 index 2 writes
			// Guan_JingCheng[1][2].
			Mainload.Guan_JingCheng[GuanLv - 4][GuanIndex] = shijiaIndex.ToString() + "|" + holderId;
		}
		// Text 378 takes the clan name at '|', the post title at '^' and the holder name at '~'.
		// The title is the GuanIndex-th '|' field of the rank's title list, with '@' filled by a
		// place name.
		if (ShowTip)
		{
			string postTitle = string.Empty;
			if (GuanLv == 0)
			{
				// Ranks 0 and 1 fill '@' with the county name: the part of the city text after
				// '~', split on '|' and taken at XianID.
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[1].Split('|')[XianID])).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[1].Split('|')[XianID]);
			}
			else if (GuanLv == 1)
			{
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[1].Split('|')[XianID])).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[1].Split('|')[XianID]);
			}
			else if (GuanLv == 2)
			{
				// Rank 2 and rank 3 index 1 fill '@' with the city name, the part before '~'.
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[0])).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[0]);
			}
			else if (GuanLv == 3 && GuanIndex == 1)
			{
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[0])).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
				{
					'~'
				})[0]);
			}
			else if (GuanLv == 3 && GuanIndex >= 3 && GuanIndex <= 14)
			{
				// Capital and court posts carry no place name, so the title is used as listed.
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex]).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex];
			}
			else if (GuanLv >= 4)
			{
				appointTip = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|", FormulaData.GetShijiaName(shijiaIndex, false)).Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex]).Replace("~", holderName);
				postTitle = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex];
			}
			// Event_Tip entries have four fields, with the message third.
			Mainload.Event_Tip.Add(new List<string>
			{
				"0",
				"null",
				appointTip,
				"0"
			});
			// Story entry "89" records the new post for player members (kind 0) and clan members
			// (kind 2); Hanmen members get no story.
			if (shijiaIndex == -1)
			{
				FormulaData.AddMemberStory(0, shijiaIndex, MemberIndex, "89", postTitle, "null");
			}
			else if (shijiaIndex >= 0)
			{
				FormulaData.AddMemberStory(2, shijiaIndex, MemberIndex, "89", postTitle, "null");
			}
		}
	}

	/// <summary>
	/// GuanChange_Auto fills a vacant post without asking the player, trying in order: on a 60%
	/// roll the first player member who holds rank GuanLv without a post ("5@lv@0@-1@-1"), one
	/// random active clan's first such member, that player member again, and last a new Hanmen
	/// member. The player member is offered the post as event 70 (or the clan head settles it),
	/// unless that member has refused this post before.
	/// </summary>
	public static void GuanChange_Auto(int CityID, int XianID, int GuanLv, int GuanIndex, bool ShowTip)
	{
		// guanKey is the post string without its "|0" suffix. It also forms the refusal key
		// "memberId|guanKey" and the event payload below.
		string guanKey = "5@" + GuanLv.ToString() + "@" + GuanIndex.ToString() + "@" + CityID.ToString() + "@" + XianID.ToString();
		// waitKey marks a member who holds rank GuanLv with no post: index 0, city -1 and county
		// -1.
		string waitKey = "5@" + GuanLv.ToString() + "@0@-1@-1";
		int memberIndex = -1;
		// Only the first waiting player member found is considered.
		for (int i = 0; i < Mainload.Member_now.Count; i++)
		{
			if (Mainload.Member_now[i][12].Split('|')[0] == waitKey)
			{
				memberIndex = i;
				break;
			}
		}
		// canOffer is false when no player member is waiting, or when that member's refusal of
		// this exact post is stored in RefuseRenMingData.
		bool canOffer = memberIndex >= 0 && !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[memberIndex][0] + "|" + guanKey);
		bool isDone = false;
		// If canOffer is false, a clan is always tried. If it is true, the clan path runs only
		// when the roll is 60 or more, so it gets about 40% of calls.
		if (!(TrueRandom.GetRanom(100) < 60 && canOffer))
		{
			// One clan is drawn at random and must have "0" in column 0; an unsuitable draw is not
			// retried in this call.
			int shijiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
			if (Mainload.ShiJia_Now[shijiaIndex][0] == "0")
			{
				// Starting at 0 or 1 and stepping by 2 scans only even or only odd member slots,
				// so a waiting member in the other half is not seen in this call.
				for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[shijiaIndex].Count; j += 2)
				{
					if (Mainload.Member_other[shijiaIndex][j][9].Split('|')[0] == waitKey)
					{
						// Buff odds: 0.8 × 0.8 = 64% for buff 11, 0.8 × 0.2 = 16% for buff 14, and
						// 20% for no buff.
						if (TrueRandom.GetRanom(100) < 80)
						{
							if (TrueRandom.GetRanom(100) < 80)
							{
								FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, j, 11);
							}
							else
							{
								FormulaData.CreatMemberBuff_HouTian(shijiaIndex, 0, j, 14);
							}
						}
						FormulaData.GuanZhi_Get(GuanLv, GuanIndex, CityID, XianID, shijiaIndex, j, ShowTip);
						// After the appointment, the clan's level is adjusted using field 1 of the
						// rank's AllShenFenData[5] row.
						FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][GuanLv][1]), shijiaIndex);
						isDone = true;
						break;
					}
				}
			}
		}
		if (isDone)
		{
			return;
		}
		// Reached when the clan path did not fill the post; the waiting player member is offered
		// it with the payload "1@" + guanKey.
		if (canOffer)
		{
			// If the clan head's decision list holds event 70's id, the head resolves it at once.
			// Otherwise an event of type "20" is queued with the member id. This branch writes no
			// post cell itself.
			if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
			{
				CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, memberIndex, -1, 0, -1, "1@" + guanKey);
			}
			else
			{
				Mainload.Event_now.Add(new List<string> { "20", "70|-1@0@" + Mainload.Member_now[memberIndex][0] + "|null|1@" + guanKey + "|0" });
			}
			return;
		}
		// New Hanmen ids come from the counter IdIndex[0], which is read and then incremented, so
		// each call uses a new "M" number.
		string memberID = "M" + Mainload.IdIndex[0];
		Mainload.IdIndex[0] += 1;
		// The member is created already holding the post string; the last argument is 45 plus
		// GetRanom(20).
		FormulaData.MemberHanMenAdd(memberID, guanKey + "|0", "6", "1", (45 + TrueRandom.GetRanom(20)).ToString());
		// GuanZhi_Get receives the last Member_Hanmen index, which relies on MemberHanMenAdd
		// having appended the new row there.
		FormulaData.GuanZhi_Get(GuanLv, GuanIndex, CityID, XianID, -100, Mainload.Member_Hanmen.Count - 1, ShowTip);
	}

	/// <summary>
	/// Vacates post GuanIndex of rank GuanLv. It reads the holder's clan from the post cell, resets
	/// the cell to "-2|null", optionally queues a tip and a story, and subtracts the post weight
	/// from the holder's group total. showID chooses the message, MemberName fills '~', and
	/// MemberIndex picks the story's member. A GuanIndex of 0 or less does nothing.
	/// </summary>
	public static void GuanZhi_Null(int GuanLv, int GuanIndex, int CityID, int XianID, string MemberName, int showID, int MemberIndex)
	{
		if (GuanIndex > 0)
		{
			string vacateTip = "null";
			// -2 is the vacant value of a cell's first field. If no cell is cleared, holderClan
			// stays -2 and the totals at the end are untouched.
			int holderClan = -2;
			// Some indices are excluded per level (3 for level 0, 2 for levels 1 and 3, 4 for
			// level 2). For those indices no cell is cleared, holderClan stays -2, and no total changes.
			if (GuanLv == 0 && GuanIndex != 0 && GuanIndex != 3)
			{
				// The clan field before '|' is read before the reset erases it; for example, a
				// cell of "3|id" gives clan 3.
				holderClan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][GuanIndex].Split('|')[0]);
				Mainload.CityData_now[CityID][XianID + 1][GuanIndex] = "-2|null";
				if (showID == 1)
				{
					// Vacancy tip 380 fills '@' with the city name followed by the county name,
					// while the story below uses the county name alone.
					vacateTip = AllText.Text_JiaoHuJinDu[380][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[0] + AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[1].Split('|')[XianID])).Replace("~", MemberName);
					// Hanmen holders (-100) and calls with a negative MemberIndex get no story;
					// kind 0 is the player's family and kind 2 is a clan.
					if (holderClan != -100 && MemberIndex >= 0)
					{
						string eventDes = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[1].Split('|')[XianID]);
						if (holderClan == -1)
						{
							FormulaData.AddMemberStory(0, holderClan, MemberIndex, "96", eventDes, "null");
						}
						else if (holderClan >= 0)
						{
							FormulaData.AddMemberStory(2, holderClan, MemberIndex, "96", eventDes, "null");
						}
					}
				}
			}
			else if (GuanLv == 1 && GuanIndex != 0 && GuanIndex != 2)
			{
				holderClan = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split('|')[0]);
				Mainload.CityData_now[CityID][XianID + 1][0] = "-2|null";
				if (showID == 1)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[380][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[0] + AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[1].Split('|')[XianID])).Replace("~", MemberName);
					if (holderClan != -100 && MemberIndex >= 0)
					{
						string eventDes = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[1].Split('|')[XianID]);
						if (holderClan == -1)
						{
							FormulaData.AddMemberStory(0, holderClan, MemberIndex, "96", eventDes, "null");
						}
						else if (holderClan >= 0)
						{
							FormulaData.AddMemberStory(2, holderClan, MemberIndex, "96", eventDes, "null");
						}
					}
				}
			}
			else if (GuanLv == 2 && GuanIndex != 0 && GuanIndex != 4)
			{
				holderClan = int.Parse(Mainload.CityData_now[CityID][0][GuanIndex + 1].Split('|')[0]);
				Mainload.CityData_now[CityID][0][GuanIndex + 1] = "-2|null";
				if (showID == 1)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[380][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[0])).Replace("~", MemberName);
					if (holderClan != -100 && MemberIndex >= 0)
					{
						string eventDes = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[0]);
						if (holderClan == -1)
						{
							FormulaData.AddMemberStory(0, holderClan, MemberIndex, "96", eventDes, "null");
						}
						else if (holderClan >= 0)
						{
							FormulaData.AddMemberStory(2, holderClan, MemberIndex, "96", eventDes, "null");
						}
					}
				}
			}
			else if (GuanLv == 3 && GuanIndex != 0 && GuanIndex != 2)
			{
				// Rank 3 clears a city cell for index 1 and a KingCityData_now slot for indices
				// 3..14; any other index clears nothing and leaves holderClan at -2.
				if (GuanIndex == 1)
				{
					holderClan = int.Parse(Mainload.CityData_now[CityID][0][1].Split('|')[0]);
					Mainload.CityData_now[CityID][0][1] = "-2|null";
				}
				else if (GuanIndex >= 3 && GuanIndex <= 14)
				{
					holderClan = int.Parse(Mainload.KingCityData_now[GuanIndex - 2].Split('|')[0]);
					Mainload.KingCityData_now[GuanIndex - 2] = "-2|null";
				}
				string cityName = string.Empty;
				// cityName stays empty for posts without a city, so '@' is simply removed from the
				// title.
				if (CityID != -1)
				{
					cityName = AllText.Text_City[CityID][Mainload.SetData[4]].Split(new char[]
					{
						'~'
					})[0];
				}
				if (showID == 1)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[380][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", cityName)).Replace("~", MemberName);
					if (holderClan != -100 && MemberIndex >= 0)
					{
						string eventDes = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex].Replace("@", cityName);
						if (holderClan == -1)
						{
							FormulaData.AddMemberStory(0, holderClan, MemberIndex, "96", eventDes, "null");
						}
						else if (holderClan >= 0)
						{
							FormulaData.AddMemberStory(2, holderClan, MemberIndex, "96", eventDes, "null");
						}
					}
				}
			}
			else if (GuanLv >= 4)
			{
				holderClan = int.Parse(Mainload.Guan_JingCheng[GuanLv - 4][GuanIndex].Split('|')[0]);
				Mainload.Guan_JingCheng[GuanLv - 4][GuanIndex] = "-2|null";
				// Only ranks 4 and up use showID 0 (text 379) and showID 2 (text 381, no name);
				// lower ranks show a tip for showID 1 only.
				if (showID == 0)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[379][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex]).Replace("~", MemberName);
				}
				else if (showID == 1)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[380][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex]).Replace("~", MemberName);
					if (holderClan != -100 && MemberIndex >= 0)
					{
						string eventDes = AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex];
						if (holderClan == -1)
						{
							FormulaData.AddMemberStory(0, holderClan, MemberIndex, "96", eventDes, "null");
						}
						else if (holderClan >= 0)
						{
							FormulaData.AddMemberStory(2, holderClan, MemberIndex, "96", eventDes, "null");
						}
					}
				}
				else if (showID == 2)
				{
					vacateTip = AllText.Text_JiaoHuJinDu[381][Mainload.SetData[4]].Replace("^", AllText.Text_AllShenFen[5][GuanLv][Mainload.SetData[4]].Split('|')[GuanIndex]);
				}
			}
			// "null" means no tip text was chosen.
			if (vacateTip != "null")
			{
				Mainload.Event_Tip.Add(new List<string>
				{
					"0",
					"null",
					vacateTip,
					"0"
				});
			}
			// Reverses the weight added by GuanZhi_Get: FamilyData[4] for the player family (-1),
			// column 7 for a clan (0 or more). For -100 and -2, nothing changes.
			if (holderClan == -1)
			{
				Mainload.FamilyData[4] = (float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.AllShenFenData[5][GuanLv][4])).ToString();
				return;
			}
			if (holderClan >= 0)
			{
				Mainload.ShiJia_Now[holderClan][7] = (float.Parse(Mainload.ShiJia_Now[holderClan][7]) - float.Parse(Mainload.AllShenFenData[5][GuanLv][4])).ToString();
			}
		}
	}

	/// <summary>
	/// Moves a player member's retainer bonus from one teacher to another in column 31, a '|' list
	/// of seven fields. A negative index means no teacher, so going from -1 to 4 only adds and from
	/// 4 to -1 only removes. Removal runs first, and the addition re-splits the updated string.
	/// </summary>
	public static void ChangeTeacher(int MemberIndex, int TeacherIndex_last, int TeacherIndex_New)
	{
		if (TeacherIndex_last >= 0)
		{
			// The bonus is recomputed from MenKe_Now at call time. Field 0 is copied as is, field
			// 2 is an integer changed by the rounded bonus[0], and fields 1 and 3..6 are floats.
			// Example: a teacher whose column 11 is 250 gives 0.5, so on removal a field 1 of 3
			// becomes 2.5.
			List<float> teacherBonus = FormulaData.MenKeAddMemberData(TeacherIndex_last);
			string[] bonusFields = Mainload.Member_now[MemberIndex][31].Split('|');
			Mainload.Member_now[MemberIndex][31] = string.Concat(new string[]
			{
				bonusFields[0],
				"|",
				(float.Parse(bonusFields[1]) - teacherBonus[1]).ToString(),
				"|",
				(int.Parse(bonusFields[2]) - UnityEngine.Mathf.RoundToInt(teacherBonus[0])).ToString(),
				"|",
				(float.Parse(bonusFields[3]) - teacherBonus[2]).ToString(),
				"|",
				(float.Parse(bonusFields[4]) - teacherBonus[3]).ToString(),
				"|",
				(float.Parse(bonusFields[5]) - teacherBonus[4]).ToString(),
				"|",
				(float.Parse(bonusFields[6]) - teacherBonus[5]).ToString()
			});
		}
		if (TeacherIndex_New >= 0)
		{
			List<float> teacherBonus = FormulaData.MenKeAddMemberData(TeacherIndex_New);
			string[] bonusFields = Mainload.Member_now[MemberIndex][31].Split('|');
			Mainload.Member_now[MemberIndex][31] = string.Concat(new string[]
			{
				bonusFields[0],
				"|",
				(float.Parse(bonusFields[1]) + teacherBonus[1]).ToString(),
				"|",
				(int.Parse(bonusFields[2]) + UnityEngine.Mathf.RoundToInt(teacherBonus[0])).ToString(),
				"|",
				(float.Parse(bonusFields[3]) + teacherBonus[2]).ToString(),
				"|",
				(float.Parse(bonusFields[4]) + teacherBonus[3]).ToString(),
				"|",
				(float.Parse(bonusFields[5]) + teacherBonus[4]).ToString(),
				"|",
				(float.Parse(bonusFields[6]) + teacherBonus[5]).ToString()
			});
		}
	}

	/// <summary>
	/// MenKeAddMemberData returns each stat divided by 500. For example, a stat of 250 gives 0.5.
	/// The order is retainerBonus[1]=col 11 and retainerBonus[2..5]=cols 4..7, which matches fields 1 and 3..6 of
	/// column 31.
	/// </summary>
	public static List<float> MenKeAddMemberData(int MemberIndex)
	{
		List<float> retainerBonus = new List<float>
		{
			0f,
			0f,
			0f,
			0f,
			0f,
			0f
		};
		// Slot 0 stays 0, so ChangeTeacher's RoundToInt(bonus[0]) leaves the integer field 2 of
		// column 31 unchanged.
		retainerBonus[0] = 0f;
		retainerBonus[1] = float.Parse(Mainload.MenKe_Now[MemberIndex][11]) / 500f;
		retainerBonus[2] = float.Parse(Mainload.MenKe_Now[MemberIndex][4]) / 500f;
		retainerBonus[3] = float.Parse(Mainload.MenKe_Now[MemberIndex][5]) / 500f;
		retainerBonus[4] = float.Parse(Mainload.MenKe_Now[MemberIndex][6]) / 500f;
		retainerBonus[5] = float.Parse(Mainload.MenKe_Now[MemberIndex][7]) / 500f;
		return retainerBonus;
	}

	/// <summary>
	/// Scales four stats by 1/500, so Wen 400 gives 0.8. Unlike MenKeAddMemberData, there is no
	/// zero slot, and the order is Wen, Wu, Shang, Yi.
	/// </summary>
	public static List<float> KingTeacherAddMemberData(float Wen, float Wu, float Shang, float Yi)
	{
		List<float> kingTeacherBonus = new List<float>
		{
			0f,
			0f,
			0f,
			0f
		};
		kingTeacherBonus[0] = Wen / 500f;
		kingTeacherBonus[1] = Wu / 500f;
		kingTeacherBonus[2] = Shang / 500f;
		kingTeacherBonus[3] = Yi / 500f;
		return kingTeacherBonus;
	}

	/// <summary>
	/// The retainer cap is twice FamilyData[2]; a value of "3" gives 6.
	/// </summary>
	public static int MenkeNumMax()
	{
		return int.Parse(Mainload.FamilyData[2]) * 2;
	}

	/// <summary>
	/// Both branches of each test give minus the absolute gap, so the result is -(2·|XingFa gap| +
	/// |ZeFa gap|), which is zero only when both match. Example: XingFa 5 against best 2 and ZeFa 1
	/// against best 4 give -3·2 + -3 = -9.
	/// </summary>
	public static float ShengYuChange_EventG(int XingFaID_Now, int XingFaID_Best, int ZeFaID_Now, int ZeFaID_Best)
	{
		int penaltyTerm = 0;
		int ruleTerm = 0;
		if (XingFaID_Now > XingFaID_Best)
		{
			penaltyTerm = XingFaID_Best - XingFaID_Now;
		}
		else
		{
			penaltyTerm = XingFaID_Now - XingFaID_Best;
		}
		if (ZeFaID_Now > ZeFaID_Best)
		{
			ruleTerm = ZeFaID_Best - ZeFaID_Now;
		}
		else
		{
			ruleTerm = ZeFaID_Now - ZeFaID_Best;
		}
		return (float)(penaltyTerm * 2 + ruleTerm);
	}

	/// <summary>
	/// Combines the two gaps with ZeFa at half weight and clamps the result to -3..3; for example,
	/// 2 and 4 give 4, which becomes 3. ShowID is passed on as the member class.
	/// </summary>
	public static void RelaxEventG_Shijia(int ShijiaIndex, int memberIndex, int ShowID, int XingFa_Cha, int ZeFa_Cha)
	{
		float clampedChange = (float)XingFa_Cha + (float)ZeFa_Cha * 0.5f;
		if (clampedChange > 3f)
		{
			clampedChange = 3f;
		}
		else if (clampedChange < -3f)
		{
			clampedChange = -3f;
		}
		FormulaData.RelaxChangeShiJia(memberIndex, clampedChange, ShijiaIndex, ShowID);
	}

	/// <summary>
	/// Applies a relation change to one member and, for clans and the king, to the group value.
	/// Clan and king members move by ShijiaRelax_Change × 40 (× 80 for class 1) within -100..100,
	/// and the group value moves by the raw change. The player's members move by the floor of the
	/// raw change. A memberIndex that is negative or past the list skips the member, but the group
	/// value still changes.
	/// </summary>
	public static float RelaxChangeShiJia(int memberIndex, float ShijiaRelax_Change, int ShijiaIndex, int MemberClassID = 0)
	{
		float memberChange = ShijiaRelax_Change * 40f;
		if (ShijiaIndex >= 0)
		{
			if (memberIndex >= 0)
			{
				if (MemberClassID == 0 && memberIndex < Mainload.Member_other[ShijiaIndex].Count)
				{
					Mainload.Member_other[ShijiaIndex][memberIndex][15] = FormulaData.YiBaiNumChange(Mainload.Member_other[ShijiaIndex][memberIndex][15], memberChange.ToString(), true);
					// A value of 30 or more after the change counts once toward task order 34 for
					// this call.
					if (float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]) >= 30f)
					{
						FormulaData.TaskOrder_AddNum(34, 1);
					}
				}
				else if (MemberClassID == 1 && memberIndex < Mainload.Member_Other_qu[ShijiaIndex].Count)
				{
					// Class 1 doubles memberChange before use, so a change of 3 gives 240, which
					// is clamped to 100 in the member and returned as 200.
					memberChange *= 2f;
					Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12], memberChange.ToString(), true);
					if (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]) >= 30f)
					{
						FormulaData.TaskOrder_AddNum(34, 1);
					}
				}
			}
			Mainload.ShiJia_Now[ShijiaIndex][3] = FormulaData.YiBaiNumChange(Mainload.ShiJia_Now[ShijiaIndex][3], ShijiaRelax_Change.ToString(), true);
		}
		else if (ShijiaIndex == -1)
		{
			if (memberIndex >= 0)
			{
				if (MemberClassID == 0 && memberIndex < Mainload.Member_now.Count)
				{
					// FloorToInt rounds toward minus infinity, so -2.5 moves the value by -3 and
					// 2.5 by 2. The integer result is clamped to -100..100 here by hand.
					Mainload.Member_now[memberIndex][11] = (int.Parse(Mainload.Member_now[memberIndex][11]) + UnityEngine.Mathf.FloorToInt(ShijiaRelax_Change)).ToString();
					if (int.Parse(Mainload.Member_now[memberIndex][11]) < -100)
					{
						Mainload.Member_now[memberIndex][11] = "-100";
					}
					else if (int.Parse(Mainload.Member_now[memberIndex][11]) > 100)
					{
						Mainload.Member_now[memberIndex][11] = "100";
					}
				}
				else if (MemberClassID == 1 && memberIndex < Mainload.Member_qu.Count)
				{
					// Doubling here affects only the returned value; the stored change is the
					// floored raw change.
					memberChange *= 2f;
					Mainload.Member_qu[memberIndex][10] = (int.Parse(Mainload.Member_qu[memberIndex][10]) + UnityEngine.Mathf.FloorToInt(ShijiaRelax_Change)).ToString();
					if (int.Parse(Mainload.Member_qu[memberIndex][10]) < -100)
					{
						Mainload.Member_qu[memberIndex][10] = "-100";
					}
					else if (int.Parse(Mainload.Member_qu[memberIndex][10]) > 100)
					{
						Mainload.Member_qu[memberIndex][10] = "100";
					}
				}
			}
		}
		else if (ShijiaIndex == -2)
		{
			if (memberIndex >= 0)
			{
				if (MemberClassID == 0 && memberIndex < Mainload.Member_King.Count)
				{
					Mainload.Member_King[memberIndex][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[memberIndex][14], memberChange.ToString(), true);
				}
				else if (MemberClassID == 1 && memberIndex < Mainload.Member_King_qu.Count)
				{
					memberChange *= 2f;
					Mainload.Member_King_qu[memberIndex][12] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[memberIndex][12], memberChange.ToString(), true);
				}
			}
			// The king's group value is ShiJia_king[2], kept within -100..100 like a clan's column
			// 3.
			Mainload.ShiJia_king[2] = FormulaData.YiBaiNumChange(Mainload.ShiJia_king[2], ShijiaRelax_Change.ToString(), true);
		}
		// The clamp comes after the updates, so it limits only the return value. Any other
		// ShijiaIndex reaches this point with nothing changed.
		if (memberChange < -200f)
		{
			memberChange = -200f;
		}
		else if (memberChange > 200f)
		{
			memberChange = 200f;
		}
		return memberChange;
	}

	/// <summary>
	/// Adds two numeric strings and keeps the result within 0..100, so "95" + "8" gives "100". With
	/// isFloat false, the sum goes through Mathf.RoundToInt, which rounds .5 to the even integer.
	/// </summary>
	public static string YiBaiNumChange_Zheng(string NowNum, string AddNum, bool isFloat = true)
	{
		float clampedZheng = float.Parse(NowNum) + float.Parse(AddNum);
		if (clampedZheng > 100f)
		{
			clampedZheng = 100f;
		}
		else if (clampedZheng < 0f)
		{
			clampedZheng = 0f;
		}
		string result = "0";
		if (isFloat)
		{
			result = clampedZheng.ToString();
		}
		else
		{
			result = UnityEngine.Mathf.RoundToInt(clampedZheng).ToString();
		}
		return result;
	}

	/// <summary>
	/// Works like YiBaiNumChange_Zheng, but the range is -100..100, so "-90" + "-25" gives "-100".
	/// float.Parse and ToString follow the current culture.
	/// </summary>
	public static string YiBaiNumChange(string NowNum, string AddNum, bool isFloat)
	{
		float clampedYiBai = float.Parse(NowNum) + float.Parse(AddNum);
		if (clampedYiBai > 100f)
		{
			clampedYiBai = 100f;
		}
		else if (clampedYiBai < -100f)
		{
			clampedYiBai = -100f;
		}
		string result = "0";
		if (isFloat)
		{
			result = clampedYiBai.ToString();
		}
		else
		{
			result = UnityEngine.Mathf.RoundToInt(clampedYiBai).ToString();
		}
		return result;
	}

	/// <summary>
	/// YiRenrinoNumChange adds with no bound. For example, 5 + -13 gives "-8". Its callers all pass
	/// isFloat true, so the sum is never rounded.
	/// </summary>
	public static string YiRenrinoNumChange(string NowNum, string AddNum, bool isFloat)
	{
		// isFloat is not read; the float sum is formatted as it is.
		return (float.Parse(NowNum) + float.Parse(AddNum)).ToString();
	}

	/// <summary>
	/// The range is -10..10, so "8" + "4.5" gives "10"; with isFloat false, "2.5" + "0" gives "2".
	/// </summary>
	public static string YiShiNumChange(string NowNum, string AddNum, bool isFloat)
	{
		float clampedYiShi = float.Parse(NowNum) + float.Parse(AddNum);
		if (clampedYiShi > 10f)
		{
			clampedYiShi = 10f;
		}
		else if (clampedYiShi < -10f)
		{
			clampedYiShi = -10f;
		}
		string result = "0";
		if (isFloat)
		{
			result = clampedYiShi.ToString();
		}
		else
		{
			result = UnityEngine.Mathf.RoundToInt(clampedYiShi).ToString();
		}
		return result;
	}

	/// <summary>
	/// Builds a four-field look id "a|b|c|d", where each field is a random draw bounded by
	/// AllLookNum[id][0..3]. For id 1, the second field is shifted by 30, so a draw of 5 becomes
	/// 35.
	/// </summary>
	public static string Create_LiHuiID(int id)
	{
		int secondFieldOffset = 0;
		if (id == 1)
		{
			secondFieldOffset = 30;
		}
		return TrueRandom.GetRanom(Mainload.AllLookNum[id][0]).ToString() + "|" + (TrueRandom.GetRanom(Mainload.AllLookNum[id][1]) + secondFieldOffset).ToString() + "|" + TrueRandom.GetRanom(Mainload.AllLookNum[id][2]).ToString() + "|" + TrueRandom.GetRanom(Mainload.AllLookNum[id][3]).ToString();
	}

	/// <summary>
	/// Capacity of a residence: the first '|' field of its type's column 3 times the building level
	/// in BuildInto_m[IndexB][2], with the type taken from column 1. Example: 4 per level at level
	/// 3 gives 12.
	/// </summary>
	public static int PuNumForZhuZhai(int IndexB)
	{
		return int.Parse(Mainload.AllBuilddata[int.Parse(Mainload.BuildInto_m[IndexB][1])][3].Split('|')[0]) * int.Parse(Mainload.BuildInto_m[IndexB][2]);
	}

	/// <summary>
	/// Field 17 of the building type's column 7, times Lv; NongNum_NongRoom uses field 18 the same
	/// way.
	/// </summary>
	public static int PuNum_PuFang(int ClassID, int Lv)
	{
		return int.Parse(Mainload.AllBuilddata[ClassID][7].Split('|')[17]) * Lv;
	}

	public static int NongNum_NongRoom(int ClassID, int Lv)
	{
		return int.Parse(Mainload.AllBuilddata[ClassID][7].Split('|')[18]) * Lv;
	}

	/// <summary>
	/// Returns {ceil(level / 2), that + 1}: level 5 gives {3, 4} and level 4 gives {2, 3}.
	/// </summary>
	public static List<int> QANumForXiTai(int IndexB)
	{
		int halfLevel = UnityEngine.Mathf.CeilToInt(float.Parse(Mainload.BuildInto_m[IndexB][2]) / 2f);
		int item = halfLevel + 1;
		return new List<int>
		{
			halfLevel,
			item
		};
	}

	/// <summary>
	/// Twice the building level; level 3 gives 6.
	/// </summary>
	public static int PaiNumForCiTang(int BIndex)
	{
		return int.Parse(Mainload.BuildInto_m[BIndex][2]) * 2;
	}
}
