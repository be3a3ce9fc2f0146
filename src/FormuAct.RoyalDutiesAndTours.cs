/*
 * Applies the effect of a court member's assigned duty and runs one step of a tour through a city.
 * Both methods work directly on the shared string tables in Mainload. SheZheng_KingMember takes
 * the member's row from Member_King or Member_King_qu and reads a duty code from it. It then
 * applies one of six effects: removing a random official from a city seat, raising a value in
 * KingCityData_now, adding to the treasury, nudging a city figure, copying a stat into PerData, or
 * checking random clan members for pending offenses and punishing them. XunXingUpdata_King reads
 * the tour state in XunXing_King, applies the current stop's gain and loss or hands the stop to
 * Event_KingXunXing, then advances, calling XunXingEnd when the city's rows run out or the member
 * does not match. Most values are delimited strings, so most updates parse a field, change it and
 * write the whole string back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// MemberClass 0 uses Member_King and MemberClass 1 uses Member_King_qu; any other MemberClass,
    /// or a duty code other than "0" to "5", leaves all data unchanged.
    /// </summary>
    public static void SheZheng_KingMember(int MemberClass, int MemberIndex_king)
	{
		if (MemberClass == 0)
		{
			// For class 0 the duty code sits in column 28, and the effects read columns 21, 5, 6
			// and 4 of the same row.
			string dutyCode = Mainload.Member_King[MemberIndex_king][28];
			if (dutyCode == "0")
			{
				// The chance in percent is column 21 divided by 5, rounded down: a value of 74
				// gives 14, so only rolls below 14 go on to the removal; values under 5 give 0.
				int dismissChance = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex_king][21]) / 5f);
				if (TrueRandom.GetRanom(100) < dismissChance)
				{
					// At most one official is removed per call. An empty seat, a negative clan or
					// an unknown member ends the attempt with no reroll.
					int cityIndex = TrueRandom.GetRanom(12);
					int subLocation = -1;
					// In 80% of cases a sub-location of the city is targeted. Otherwise subLocation stays
					// -1 and one of the city's own seats in row 0 is targeted.
					if (TrueRandom.GetRanom(100) < 80)
					{
						// Row 0 of a city holds the city-level seats, so sub-location rows are
						// read at subLocation + 1. That is why the roll range is Count - 1.
						subLocation = TrueRandom.GetRanom(Mainload.CityData_now[cityIndex].Count - 1);
					}
					if (subLocation == -1)
					{
						// City-level seats are columns 1 to 4 of row 0. A "-2|null" cell is
						// skipped; any other cell is read as a clan index before the '|' and a
						// member ID after it.
						int seatIndex = TrueRandom.GetRanom(4);
						if (Mainload.CityData_now[cityIndex][0][1 + seatIndex] != "-2|null")
						{
							int holderClan = int.Parse(Mainload.CityData_now[cityIndex][0][1 + seatIndex].Split(new char[]
							{
								'|'
							})[0]);
							// The clan value indexes Member_other, so only values of 0 or more are
							// used.
							if (holderClan >= 0)
							{
								// The seat's member ID is resolved to a position in
								// Member_other[holderClan]; only a result of 0 or more continues.
								int holderIndex = FormulaData.Get_Memberindex(holderClan, 0, Mainload.CityData_now[cityIndex][0][1 + seatIndex].Split(new char[]
								{
									'|'
								})[1]);
								if (holderIndex >= 0)
								{
									// Seat 0 maps to office rank 3 with index 1, while seats 1 to
									// 3 map to rank 2 with the seat number as index. For example,
									// seat 2 is vacated as rank 2, index 2.
									int officeRank = 2;
									int officeIndex = 1;
									if (seatIndex == 0)
									{
										officeRank = 3;
										officeIndex = 1;
									}
									else
									{
										officeIndex = seatIndex;
									}
									// GuanZhi_Null gets the office, the city and subLocation (-1
									// here), the holder's name from the first '|' field of column
									// 2, and the holder's index.
									FormulaData.GuanZhi_Null(officeRank, officeIndex, cityIndex, subLocation, Mainload.Member_other[holderClan][holderIndex][2].Split(new char[]
									{
										'|'
									})[0], 1, holderIndex);
									// The holder's column 9 is rebuilt from the vacated rank: rank
									// 3 gives "5@2@0@-1@-1|0" and rank 2 gives "5@1@0@-1@-1|0".
									int num7 = officeRank - 1;
									if (num7 >= 0)
									{
										Mainload.Member_other[holderClan][holderIndex][9] = string.Concat(new string[]
										{
											"5@",
											num7.ToString(),
											"@0@-1@-1|",
											0.ToString()
										});
									}
									else
									{
										Mainload.Member_other[holderClan][holderIndex][9] = "0@0@0@-1@-1|0";
									}
									List<string> holderRow = Mainload.Member_other[holderClan][holderIndex];
									int num8 = 8;
									string str = Mainload.Member_other[holderClan][holderIndex][8];
									// Column 8 is lowered by 30 plus GetRanom(30); a roll of 12
									// passes "-42" to YiBaiNumChange.
									int chenge_num = -TrueRandom.GetRanom(30) - 30;
									holderRow[num8] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
									// Columns 8 and 9 of the holder changed, so
									// MemberDataChangeForState is called with the holder's clan
									// and index before returning.
									FormulaData.MemberDataChangeForState(0, 1, holderClan, 0, holderIndex);
									return;
								}
							}
						}
					}
					else
					{
						// Sub-location seats are columns 0 to 2 of the chosen row, in the same
						// "clan|memberID" form as city seats.
						int seatIndex = TrueRandom.GetRanom(3);
						if (Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex] != "-2|null")
						{
							int holderClan = int.Parse(Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex].Split(new char[]
							{
								'|'
							})[0]);
							if (holderClan >= 0)
							{
								int holderIndex = FormulaData.Get_Memberindex(holderClan, 0, Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex].Split(new char[]
								{
									'|'
								})[1]);
								if (holderIndex >= 0)
								{
									// Sub-location seats rank lower: seat 0 is rank 1 with index
									// 1, and seats 1 and 2 are rank 0 with the seat number as
									// index.
									int officeRank = 0;
									int officeIndex = 1;
									if (seatIndex == 0)
									{
										officeRank = 1;
										officeIndex = 1;
									}
									else
									{
										officeIndex = seatIndex;
									}
									FormulaData.GuanZhi_Null(officeRank, officeIndex, cityIndex, subLocation, Mainload.Member_other[holderClan][holderIndex][2].Split(new char[]
									{
										'|'
									})[0], 1, holderIndex);
									// Rank 0 gives -1 here, so column 9 gets the fixed
									// "0@0@0@-1@-1|0"; rank 1 gives "5@0@0@-1@-1|0".
									int num15 = officeRank - 1;
									if (num15 >= 0)
									{
										Mainload.Member_other[holderClan][holderIndex][9] = string.Concat(new string[]
										{
											"5@",
											num15.ToString(),
											"@0@-1@-1|",
											0.ToString()
										});
									}
									else
									{
										Mainload.Member_other[holderClan][holderIndex][9] = "0@0@0@-1@-1|0";
									}
									List<string> holderRow = Mainload.Member_other[holderClan][holderIndex];
									int num16 = 8;
									string str = Mainload.Member_other[holderClan][holderIndex][8];
									int chenge_num = -TrueRandom.GetRanom(30) - 30;
									holderRow[num16] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
									FormulaData.MemberDataChangeForState(0, 1, holderClan, 0, holderIndex);
									return;
								}
							}
						}
					}
				}
			}
			else if (dutyCode == "1")
			{
				// Column 5 is both the percent chance and the base of the gain. A value of 40
				// succeeds on rolls under 40 and adds ceil(40/50) = 1, while a value of 120 adds
				// ceil(2.4) = 3.
				float gainChance = float.Parse(Mainload.Member_King[MemberIndex_king][5]);
				if (TrueRandom.GetRanom(100) < gainChance)
				{
					int gainAmount = Mathf.CeilToInt(gainChance / 50f);
					string chenge_num2 = gainAmount.ToString();
					// KingCityData_now[0] is read as "prefix|value"; only the value after the
					// first '|' is changed and the prefix is written back as it was.
					Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[1], chenge_num2, false);
				}
			}
			else if (dutyCode == "2")
			{
				// Income is column 6 times 250000, rounded up; for example, 1.3 gives 325000,
				// which is added to the treasury total held as a long in KingCityData_now[13].
				long treasuryIncome = (long)Mathf.CeilToInt(float.Parse(Mainload.Member_King[MemberIndex_king][6]) * 250000f);
				List<string> kingCityData = Mainload.KingCityData_now;
				int num20 = 13;
				long treasury = long.Parse(Mainload.KingCityData_now[13]);
				kingCityData[num20] = (treasury + treasuryIncome).ToString();
			}
			else if (dutyCode == "3")
			{
				// Column 4 sets the level that the rolled city's column 13 is moved toward.
				float num22 = float.Parse(Mainload.Member_King[MemberIndex_king][4]);
				int cityIndex = TrueRandom.GetRanom(12);
				// Only a city whose first '|' field in row 0 column 0 is "-1" is changed; any
				// other rolled city is left alone with no reroll.
				if (Mainload.CityData_now[cityIndex][0][0].Split(new char[]
				{
					'|'
				})[0] == "-1")
				{
					// The target is column 4 times (GetRanom(3) + 6) tenths. With column 4 at 50
					// and a roll of 1 the target is 35, so a city value of 40 drops to 39 and a
					// value of 35 rises to 36. Each call moves the value by exactly one.
					if ((float)int.Parse(Mainload.CityData_now[cityIndex][0][13]) > num22 * (float)(TrueRandom.GetRanom(3) + 6) * 0.1f)
					{
						List<string> cityRow = Mainload.CityData_now[cityIndex][0];
						int num24 = 13;
						int value = int.Parse(Mainload.CityData_now[cityIndex][0][13]);
						cityRow[num24] = (value - 1).ToString();
					}
					else
					{
						List<string> cityRow = Mainload.CityData_now[cityIndex][0];
						int num24 = 13;
						int value = int.Parse(Mainload.CityData_now[cityIndex][0][13]);
						cityRow[num24] = (value + 1).ToString();
					}
				}
			}
			else if (dutyCode == "4")
			{
				// PerData[8] is overwritten, not added to, so whichever member with this duty runs
				// last sets it.
				Mainload.PerData[8] = float.Parse(Mainload.Member_King[MemberIndex_king][21]);
			}
			else if (dutyCode == "5")
			{
				// The number of checks is column 21 divided by 20, rounded down, plus 2, capped at
				// 5: 0 gives 2 checks, 45 gives 4, and 60 or more gives 5.
				int checkCount = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex_king][21]) / 20f) + 2;
				if (checkCount > 5)
				{
					checkCount = 5;
				}
				for (int i = 0; i < checkCount; i++)
				{
					// Each check rolls its clan independently, so one clan or one member can be
					// examined more than once in a call.
					int rolledClan = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					// A roll under 6 of 10 examines a clan member from Member_other; otherwise a
					// row from Member_Other_qu of the same clan is examined.
					if (TrueRandom.GetRanom(10) < 6)
					{
						if (Mainload.Member_other[rolledClan].Count > 0)
						{
							int memberIndex = TrueRandom.GetRanom(Mainload.Member_other[rolledClan].Count);
							// A member qualifies only if column 3 is at least OldFenjie[1] and
							// column 16 is "0" or "16".
							if (int.Parse(Mainload.Member_other[rolledClan][memberIndex][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[rolledClan][memberIndex][16] == "0" || Mainload.Member_other[rolledClan][memberIndex][16] == "16"))
							{
								// A column 13 other than "null" holds a pending event; its id is
								// the text before the first '@' in the first '|' field.
								if (Mainload.Member_other[rolledClan][memberIndex][13] != "null")
								{
									int pendingEventId = int.Parse(Mainload.Member_other[rolledClan][memberIndex][13].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[0]);
									// Ids up to 17 are punished; a larger id stays in column 13
									// unchanged.
									if (pendingEventId <= 17)
									{
										// AllMemberEventData[id][1] is "penaltyId|extra", and both
										// parts go to Member_ChuFa.
										int penaltyId = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
										{
											'|'
										})[0]);
										int penaltyExtra = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
										{
											'|'
										})[1]);
										// The tip text is the second '|' field of the penalty's
										// Text_AllXingFa entry in column SetData[4], with '@'
										// replaced by the clan name and '$' by the member's name.
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_other[rolledClan][memberIndex][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										// Column 13 is cleared before the penalty, so a later
										// check cannot punish the same event again.
										Mainload.Member_other[rolledClan][memberIndex][13] = "null";
										FormulaData.Member_ChuFa(0, rolledClan, memberIndex, penaltyId, penaltyExtra, false, true);
									}
								}
								else if (TrueRandom.GetRanom(200) < 1)
								{
									// This is reached on a 1 in 200 roll when no event is pending;
									// the penalty id is 1 plus GetRanom(11) and the extra value is
									// -1.
									int penaltyId = TrueRandom.GetRanom(11) + 1;
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_other[rolledClan][memberIndex][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									FormulaData.Member_ChuFa(0, rolledClan, memberIndex, penaltyId, -1, false, true);
								}
							}
						}
					}
					else if (Mainload.Member_Other_qu[rolledClan].Count > 0)
					{
						int spouseIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[rolledClan].Count);
						// Rows in Member_Other_qu qualify when column 9 is "0" and the second '|'
						// field of column 2 is neither "-1" nor "-2"; their pending event is kept
						// in column 14 instead of 13.
						if (Mainload.Member_Other_qu[rolledClan][spouseIndex][9] == "0" && Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
						{
							'|'
						})[1] != "-1" && Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
						{
							'|'
						})[1] != "-2")
						{
							if (Mainload.Member_Other_qu[rolledClan][spouseIndex][14] != "null")
							{
								int pendingEventId = int.Parse(Mainload.Member_Other_qu[rolledClan][spouseIndex][14].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0]);
								if (pendingEventId <= 17)
								{
									int penaltyId = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
									{
										'|'
									})[0]);
									int penaltyExtra = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
									{
										'|'
									})[1]);
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									Mainload.Member_Other_qu[rolledClan][spouseIndex][14] = "null";
									// The first argument is 1 here, matching a Member_Other_qu
									// row, where the Member_other cases pass 0.
									FormulaData.Member_ChuFa(1, rolledClan, spouseIndex, penaltyId, -1, false, true);
								}
							}
							else if (TrueRandom.GetRanom(200) < 1)
							{
								int penaltyId = TrueRandom.GetRanom(11) + 1;
								Mainload.Event_Tip.Add(new List<string>
								{
									"0",
									"null",
									AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
									{
										'|'
									})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
									{
										'|'
									})[0]),
									"0"
								});
								FormulaData.Member_ChuFa(1, rolledClan, spouseIndex, penaltyId, -1, false, true);
							}
						}
					}
				}
			}
		}
		else if (MemberClass == 1)
		{
			// For class 1 the duty code is column 25, and column 17 is read wherever class 0 reads
			// column 21. Targets from the clan named after '|' in column 2 of this member's row
			// are excluded.
			string dutyCode = Mainload.Member_King_qu[MemberIndex_king][25];
			if (dutyCode == "0")
			{
				int dismissChance = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]) / 5f);
				if (TrueRandom.GetRanom(100) < dismissChance)
				{
					int cityIndex = TrueRandom.GetRanom(12);
					int subLocation = -1;
					if (TrueRandom.GetRanom(100) < 80)
					{
						subLocation = TrueRandom.GetRanom(Mainload.CityData_now[cityIndex].Count - 1);
					}
					if (subLocation == -1)
					{
						int seatIndex = TrueRandom.GetRanom(4);
						if (Mainload.CityData_now[cityIndex][0][1 + seatIndex] != "-2|null")
						{
							int holderClan = int.Parse(Mainload.CityData_now[cityIndex][0][1 + seatIndex].Split(new char[]
							{
								'|'
							})[0]);
							if (holderClan >= 0)
							{
								// A seat held by the member's own clan ends the attempt without a
								// removal.
								if (holderClan.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
								{
									'|'
								})[1])
								{
									int holderIndex = FormulaData.Get_Memberindex(holderClan, 0, Mainload.CityData_now[cityIndex][0][1 + seatIndex].Split(new char[]
									{
										'|'
									})[1]);
									if (holderIndex >= 0)
									{
										int officeRank = 2;
										int officeIndex = 1;
										if (seatIndex == 0)
										{
											officeRank = 3;
											officeIndex = 1;
										}
										else
										{
											officeIndex = seatIndex;
										}
										FormulaData.GuanZhi_Null(officeRank, officeIndex, cityIndex, subLocation, Mainload.Member_other[holderClan][holderIndex][2].Split(new char[]
										{
											'|'
										})[0], 1, holderIndex);
										int num40 = officeRank - 1;
										if (num40 >= 0)
										{
											Mainload.Member_other[holderClan][holderIndex][9] = string.Concat(new string[]
											{
												"5@",
												num40.ToString(),
												"@0@-1@-1|",
												0.ToString()
											});
										}
										else
										{
											Mainload.Member_other[holderClan][holderIndex][9] = "0@0@0@-1@-1|0";
										}
										List<string> holderRow = Mainload.Member_other[holderClan][holderIndex];
										int num41 = 8;
										string str = Mainload.Member_other[holderClan][holderIndex][8];
										int chenge_num = -TrueRandom.GetRanom(30) - 30;
										holderRow[num41] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
										FormulaData.MemberDataChangeForState(0, 1, holderClan, 0, holderIndex);
										return;
									}
								}
							}
						}
					}
					else
					{
						int seatIndex = TrueRandom.GetRanom(3);
						if (Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex] != "-2|null")
						{
							int holderClan = int.Parse(Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex].Split(new char[]
							{
								'|'
							})[0]);
							if (holderClan >= 0)
							{
								// The same own-clan exclusion applies to sub-location seats.
								if (holderClan.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
								{
									'|'
								})[1])
								{
									int holderIndex = FormulaData.Get_Memberindex(holderClan, 0, Mainload.CityData_now[cityIndex][subLocation + 1][seatIndex].Split(new char[]
									{
										'|'
									})[1]);
									if (holderIndex >= 0)
									{
										int officeRank = 0;
										int officeIndex = 1;
										if (seatIndex == 0)
										{
											officeRank = 1;
											officeIndex = 1;
										}
										else
										{
											officeIndex = seatIndex;
										}
										FormulaData.GuanZhi_Null(officeRank, officeIndex, cityIndex, subLocation, Mainload.Member_other[holderClan][holderIndex][2].Split(new char[]
										{
											'|'
										})[0], 1, holderIndex);
										int num48 = officeRank - 1;
										if (num48 >= 0)
										{
											Mainload.Member_other[holderClan][holderIndex][9] = string.Concat(new string[]
											{
												"5@",
												num48.ToString(),
												"@0@-1@-1|",
												0.ToString()
											});
										}
										else
										{
											Mainload.Member_other[holderClan][holderIndex][9] = "0@0@0@-1@-1|0";
										}
										List<string> holderRow = Mainload.Member_other[holderClan][holderIndex];
										int num49 = 8;
										string str = Mainload.Member_other[holderClan][holderIndex][8];
										int chenge_num = -TrueRandom.GetRanom(30) - 30;
										holderRow[num49] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
										FormulaData.MemberDataChangeForState(0, 1, holderClan, 0, holderIndex);
										return;
									}
								}
							}
						}
					}
				}
			}
			else if (dutyCode == "1")
			{
				float gainChance = float.Parse(Mainload.Member_King_qu[MemberIndex_king][5]);
				if (TrueRandom.GetRanom(100) < gainChance)
				{
					int gainAmount = Mathf.CeilToInt(gainChance / 50f);
					string chenge_num2 = gainAmount.ToString();
					Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[1], chenge_num2, false);
				}
			}
			else if (dutyCode == "2")
			{
				long treasuryIncome = (long)Mathf.CeilToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][6]) * 250000f);
				List<string> kingCityData = Mainload.KingCityData_now;
				int num53 = 13;
				long treasury = long.Parse(Mainload.KingCityData_now[13]);
				kingCityData[num53] = (treasury + treasuryIncome).ToString();
			}
			else if (dutyCode == "3")
			{
				float num55 = float.Parse(Mainload.Member_King_qu[MemberIndex_king][4]);
				int cityIndex = TrueRandom.GetRanom(12);
				if (Mainload.CityData_now[cityIndex][0][0].Split(new char[]
				{
					'|'
				})[0] == "-1")
				{
					if ((float)int.Parse(Mainload.CityData_now[cityIndex][0][13]) > num55 * (float)(TrueRandom.GetRanom(3) + 6) * 0.1f)
					{
						List<string> cityRow = Mainload.CityData_now[cityIndex][0];
						int num57 = 13;
						int value2 = int.Parse(Mainload.CityData_now[cityIndex][0][13]);
						cityRow[num57] = (value2 - 1).ToString();
					}
					else
					{
						List<string> cityRow = Mainload.CityData_now[cityIndex][0];
						int num57 = 13;
						int value2 = int.Parse(Mainload.CityData_now[cityIndex][0][13]);
						cityRow[num57] = (value2 + 1).ToString();
					}
				}
			}
			else if (dutyCode == "4")
			{
				Mainload.PerData[8] = float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]);
			}
			else if (dutyCode == "5")
			{
				// The same count formula applied to column 17 gives, for example, 100 / 20 + 2 =
				// 7, capped to 5 checks.
				int checkCount = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]) / 20f) + 2;
				if (checkCount > 5)
				{
					checkCount = 5;
				}
				for (int j = 0; j < checkCount; j++)
				{
					int rolledClan = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					// A rolled clan equal to the member's own clan uses up the check with no
					// effect, so fewer members than checkCount may be examined.
					if (rolledClan.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
					{
						'|'
					})[1])
					{
						if (TrueRandom.GetRanom(10) < 6)
						{
							if (Mainload.Member_other[rolledClan].Count > 0)
							{
								int memberIndex = TrueRandom.GetRanom(Mainload.Member_other[rolledClan].Count);
								if (int.Parse(Mainload.Member_other[rolledClan][memberIndex][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[rolledClan][memberIndex][16] == "0" || Mainload.Member_other[rolledClan][memberIndex][16] == "16"))
								{
									if (Mainload.Member_other[rolledClan][memberIndex][13] != "null")
									{
										int pendingEventId = int.Parse(Mainload.Member_other[rolledClan][memberIndex][13].Split(new char[]
										{
											'|'
										})[0].Split(new char[]
										{
											'@'
										})[0]);
										if (pendingEventId <= 17)
										{
											int penaltyId = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
											{
												'|'
											})[0]);
											int penaltyExtra = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
											{
												'|'
											})[1]);
											Mainload.Event_Tip.Add(new List<string>
											{
												"0",
												"null",
												AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
												{
													'|'
												})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_other[rolledClan][memberIndex][2].Split(new char[]
												{
													'|'
												})[0]),
												"0"
											});
											Mainload.Member_other[rolledClan][memberIndex][13] = "null";
											FormulaData.Member_ChuFa(0, rolledClan, memberIndex, penaltyId, penaltyExtra, false, true);
										}
									}
									else if (TrueRandom.GetRanom(200) < 1)
									{
										int penaltyId = TrueRandom.GetRanom(11) + 1;
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_other[rolledClan][memberIndex][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										FormulaData.Member_ChuFa(0, rolledClan, memberIndex, penaltyId, -1, false, true);
									}
								}
							}
						}
						else if (Mainload.Member_Other_qu[rolledClan].Count > 0)
						{
							int spouseIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[rolledClan].Count);
							// Besides the class-0 tests, a row whose column-2 clan field equals
							// the member's own clan is excluded.
							if (Mainload.Member_Other_qu[rolledClan][spouseIndex][9] == "0" && Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
							{
								'|'
							})[1] != "-1" && Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
							{
								'|'
							})[1] != "-2" && Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
							{
								'|'
							})[1] != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
							{
								'|'
							})[1])
							{
								if (Mainload.Member_Other_qu[rolledClan][spouseIndex][14] != "null")
								{
									int pendingEventId = int.Parse(Mainload.Member_Other_qu[rolledClan][spouseIndex][14].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[0]);
									if (pendingEventId <= 17)
									{
										int penaltyId = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
										{
											'|'
										})[0]);
										int penaltyExtra = int.Parse(Mainload.AllMemberEventData[pendingEventId][1].Split(new char[]
										{
											'|'
										})[1]);
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										Mainload.Member_Other_qu[rolledClan][spouseIndex][14] = "null";
										FormulaData.Member_ChuFa(1, rolledClan, spouseIndex, penaltyId, -1, false, true);
									}
								}
								else if (TrueRandom.GetRanom(200) < 1)
								{
									int penaltyId = TrueRandom.GetRanom(11) + 1;
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[penaltyId][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(rolledClan, false)).Replace("$", Mainload.Member_Other_qu[rolledClan][spouseIndex][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									FormulaData.Member_ChuFa(1, rolledClan, spouseIndex, penaltyId, -1, false, true);
								}
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// XunXing_King holds three fields. Field 0 is the tour's city index ("-1" when no tour is
	/// set). Field 1 is the current stop: -1 for the city itself, or n for the sub-location in row
	/// n + 1. Field 2 is the touring member's ID. Each call handles one stop and then advances.
	/// </summary>
	public static void XunXingUpdata_King(string MemberID_King, int MemberIndex_King)
	{
		// With field 0 at "-1" the call changes nothing.
		if (Mainload.XunXing_King[0] != "-1")
		{
			// A call for a member whose ID does not match ends the tour instead of being ignored.
			if (MemberID_King == Mainload.XunXing_King[2])
			{
				// A stop is valid while stop + 1 is below the city's row count. For a city with 4
				// rows the stops are -1, 0, 1 and 2; after stop 2 the index becomes 3, 3 + 1
				// reaches 4, and the tour ends.
				if (int.Parse(Mainload.XunXing_King[1]) + 1 < Mainload.CityData_now[int.Parse(Mainload.XunXing_King[0])].Count)
				{
					int tourCity = int.Parse(Mainload.XunXing_King[0]);
					int tourStop = int.Parse(Mainload.XunXing_King[1]);
					int statusGain = 0;
					int valueLoss = 0;
					string placeName = "null";
					bool stopHasOwner = false;
					// A stop counts as owned when the first '|' field of its status cell is not
					// "-1". That cell is row 0 column 0 for the city and column 5 for a
					// sub-location row.
					if (tourStop == -1)
					{
						if (Mainload.CityData_now[tourCity][0][0].Split(new char[]
						{
							'|'
						})[0] != "-1")
						{
							stopHasOwner = true;
						}
					}
					else if (Mainload.CityData_now[tourCity][tourStop + 1][5].Split(new char[]
					{
						'|'
					})[0] != "-1")
					{
						stopHasOwner = true;
					}
					if (!stopHasOwner)
					{
						// Event_KingXunXing is given the stop first; a true result ends the tour
						// at once, skipping the gain, the loss and the advance.
						if (!Event_KingXunXing(tourCity, tourStop, MemberIndex_King))
						{
							if (tourStop == -1)
							{
								// The status cell has four '|' fields. Only the third is raised,
								// by 20 plus GetRanom(30), and the other three are written back
								// unchanged.
								statusGain = TrueRandom.GetRanom(30) + 20;
								List<string> stopRow = Mainload.CityData_now[tourCity][0];
								int num5 = 0;
								stopRow[num5] = stopRow[num5].Split(new char[]
								{
									'|'
								})[0] + "|" + Mainload.CityData_now[tourCity][0][0].Split(new char[]
								{
									'|'
								})[1] + "|" + FormulaData.YiBaiNumChange(Mainload.CityData_now[tourCity][0][0].Split(new char[]
								{
									'|'
								})[2], statusGain.ToString(), false) + "|" + Mainload.CityData_now[tourCity][0][0].Split(new char[]
								{
									'|'
								})[3];
								valueLoss = TrueRandom.GetRanom(30) + 20;
								// The city's column 8 is lowered by 20 plus a separate roll,
								// through YiBaiNumChange_Zheng rather than YiBaiNumChange.
								Mainload.CityData_now[tourCity][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[tourCity][0][8], (-valueLoss).ToString(), false);
								// The city's name is the text before '~' in its Text_City entry
								// for column SetData[4].
								placeName = AllText.Text_City[tourCity][Mainload.SetData[4]].Split(new char[]
								{
									'~'
								})[0];
							}
							else
							{
								statusGain = TrueRandom.GetRanom(30) + 20;
								List<string> stopRow = Mainload.CityData_now[tourCity][tourStop + 1];
								int num6 = 5;
								stopRow[num6] = stopRow[num6].Split(new char[]
								{
									'|'
								})[0] + "|" + Mainload.CityData_now[tourCity][tourStop + 1][5].Split(new char[]
								{
									'|'
								})[1] + "|" + FormulaData.YiBaiNumChange(Mainload.CityData_now[tourCity][tourStop + 1][5].Split(new char[]
								{
									'|'
								})[2], statusGain.ToString(), false) + "|" + Mainload.CityData_now[tourCity][tourStop + 1][5].Split(new char[]
								{
									'|'
								})[3];
								valueLoss = TrueRandom.GetRanom(30) + 20;
								// For a sub-location, the lowered value is column 4 of its own
								// row.
								Mainload.CityData_now[tourCity][tourStop + 1][4] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[tourCity][tourStop + 1][4], (-valueLoss).ToString(), false);
								// Sub-location names follow the '~' as a '|' list indexed by
								// tourStop, so stop 0 takes the first name.
								placeName = AllText.Text_City[tourCity][Mainload.SetData[4]].Split(new char[]
								{
									'~'
								})[1].Split(new char[]
								{
									'|'
								})[tourStop];
							}
							// The tip fills '@' with the place name, '$' with the gain and '^'
							// with the loss.
							Mainload.Event_Tip.Add(new List<string>
							{
								"0",
								"null",
								AllText.Text_UIA[1742][Mainload.SetData[4]].Replace("@", placeName).Replace("$", statusGain.ToString()).Replace("^", valueLoss.ToString()),
								"0"
							});
							// The stop advances only after its effects are applied; when the new
							// index reaches the row count, the tour ends in this same call.
							List<string> tourData = Mainload.XunXing_King;
							int num7 = 1;
							int value = int.Parse(Mainload.XunXing_King[1]);
							tourData[num7] = (value + 1).ToString();
							if (int.Parse(Mainload.XunXing_King[1]) + 1 >= Mainload.CityData_now[int.Parse(Mainload.XunXing_King[0])].Count)
							{
								FormuAct.XunXingEnd();
								return;
							}
						}
						else
						{
							FormuAct.XunXingEnd();
						}
					}
					else
					{
						// An owned stop advances the same way, with no tip and no change to city
						// data.
						List<string> tourData = Mainload.XunXing_King;
						int num8 = 1;
						int value2 = int.Parse(Mainload.XunXing_King[1]);
						tourData[num8] = (value2 + 1).ToString();
						if (int.Parse(Mainload.XunXing_King[1]) + 1 >= Mainload.CityData_now[int.Parse(Mainload.XunXing_King[0])].Count)
						{
							FormuAct.XunXingEnd();
						}
					}
				}
				else
				{
					// A stop index already past the last row ends the tour without touching city
					// data.
					FormuAct.XunXingEnd();
				}
			}
			else
			{
				FormuAct.XunXingEnd();
			}
		}
	}
}
