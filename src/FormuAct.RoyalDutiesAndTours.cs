using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class FormuAct : MonoBehaviour
{
    /// <summary>
    /// Runs one turn of the duty held by a king's official. MemberClass 0 reads the row from
    /// Member_King (duty code in column 28); MemberClass 1 reads it from Member_King_qu (duty code
    /// in column 25), and several stat columns differ between the two tables. Duty codes 0 to 5
    /// each take a separate branch, and any other code does nothing.
    /// </summary>
    public static void SheZheng_KingMember(int MemberClass, int MemberIndex_king)
	{
		if (MemberClass == 0)
		{
			string text = Mainload.Member_King[MemberIndex_king][28];
			if (text == "0")
			{
				// Dismissal chance in percent is column 21 divided by 5 and floored. For example,
				// 60 gives 12, so about a 12% chance per turn.
				int num = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex_king][21]) / 5f);
				if (TrueRandom.GetRanom(100) < num)
				{
					int ran = TrueRandom.GetRanom(12);
					int num2 = -1;
					// In 80% of cases a sub-location of the city is targeted. Otherwise num2 stays
					// -1 and one of the city's own seats in row 0 is targeted.
					if (TrueRandom.GetRanom(100) < 80)
					{
						// Row 0 of a city holds the city-level seats, so sub-location rows are
						// read at num2 + 1. That is why the roll range is Count - 1.
						num2 = TrueRandom.GetRanom(Mainload.CityData_now[ran].Count - 1);
					}
					if (num2 == -1)
					{
						int ranom = TrueRandom.GetRanom(4);
						// "-2|null" marks an empty seat, which has no one to dismiss.
						if (Mainload.CityData_now[ran][0][1 + ranom] != "-2|null")
						{
							int num3 = int.Parse(Mainload.CityData_now[ran][0][1 + ranom].Split(new char[]
							{
								'|'
							})[0]);
							// The holder is stored as "clanIndex|id". A negative clan index is
							// skipped because it cannot index Member_other.
							if (num3 >= 0)
							{
								int num4 = FormulaData.Get_Memberindex(num3, 0, Mainload.CityData_now[ran][0][1 + ranom].Split(new char[]
								{
									'|'
								})[1]);
								if (num4 >= 0)
								{
									// Seat 0 of a city row maps to GuanZhi_Null arguments (3, 1).
									// Seats 1 to 3 map to (2, seat). This mapping must match what
									// GuanZhi_Null expects.
									int num5 = 2;
									int num6 = 1;
									if (ranom == 0)
									{
										num5 = 3;
										num6 = 1;
									}
									else
									{
										num6 = ranom;
									}
									FormulaData.GuanZhi_Null(num5, num6, ran, num2, Mainload.Member_other[num3][num4][2].Split(new char[]
									{
										'|'
									})[0], 1, num4);
									// Column 9 is rebuilt from the seat type minus one. The
									// sub-location branch can produce -1, and in that case the
									// fixed default "0@0@0@-1@-1|0" is written instead.
									int num7 = num5 - 1;
									if (num7 >= 0)
									{
										Mainload.Member_other[num3][num4][9] = string.Concat(new string[]
										{
											"5@",
											num7.ToString(),
											"@0@-1@-1|",
											0.ToString()
										});
									}
									else
									{
										Mainload.Member_other[num3][num4][9] = "0@0@0@-1@-1|0";
									}
									List<string> list = Mainload.Member_other[num3][num4];
									int num8 = 8;
									string str = Mainload.Member_other[num3][num4][8];
									// Column 8 always drops by at least 30, plus a random extra
									// amount.
									int chenge_num = -TrueRandom.GetRanom(30) - 30;
									list[num8] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
									FormulaData.MemberDataChangeForState(0, 1, num3, 0, num4);
									// At most one official is dismissed per turn. The early return
									// ends the whole method.
									return;
								}
							}
						}
					}
					else
					{
						// Sub-location rows have three seats, 0 to 2, while city rows use columns
						// 1 to 4.
						int num9 = TrueRandom.GetRanom(3);
						if (Mainload.CityData_now[ran][num2 + 1][num9] != "-2|null")
						{
							int num10 = int.Parse(Mainload.CityData_now[ran][num2 + 1][num9].Split(new char[]
							{
								'|'
							})[0]);
							if (num10 >= 0)
							{
								int num11 = FormulaData.Get_Memberindex(num10, 0, Mainload.CityData_now[ran][num2 + 1][num9].Split(new char[]
								{
									'|'
								})[1]);
								if (num11 >= 0)
								{
									// Here seat 0 maps to (1, 1) and other seats map to (0, seat).
									// As a result, num15 below is either 0 or -1.
									int num13 = 0;
									int num14 = 1;
									if (num9 == 0)
									{
										num13 = 1;
										num14 = 1;
									}
									else
									{
										num14 = num9;
									}
									FormulaData.GuanZhi_Null(num13, num14, ran, num2, Mainload.Member_other[num10][num11][2].Split(new char[]
									{
										'|'
									})[0], 1, num11);
									int num15 = num13 - 1;
									if (num15 >= 0)
									{
										Mainload.Member_other[num10][num11][9] = string.Concat(new string[]
										{
											"5@",
											num15.ToString(),
											"@0@-1@-1|",
											0.ToString()
										});
									}
									else
									{
										Mainload.Member_other[num10][num11][9] = "0@0@0@-1@-1|0";
									}
									List<string> list = Mainload.Member_other[num10][num11];
									int num16 = 8;
									string str = Mainload.Member_other[num10][num11][8];
									int chenge_num = -TrueRandom.GetRanom(30) - 30;
									list[num16] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
									FormulaData.MemberDataChangeForState(0, 1, num10, 0, num11);
									return;
								}
							}
						}
					}
				}
			}
			else if (text == "1")
			{
				// Column 5 is both the chance in percent and the size of the gain. For example, 75
				// gives a 75% chance of adding ceil(75 / 50) = 2.
				float num17 = float.Parse(Mainload.Member_King[MemberIndex_king][5]);
				if (TrueRandom.GetRanom(100) < num17)
				{
					int num18 = Mathf.CeilToInt(num17 / 50f);
					string chenge_num2 = num18.ToString();
					// KingCityData_now[0] is "head|value". Only the value part is changed, and the
					// head part is kept as it is.
					Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[1], chenge_num2, false);
				}
			}
			else if (text == "2")
			{
				// Treasury income is column 6 × 250000, rounded up. For example, 1.5 gives 375000.
				// The result is added to KingCityData_now[13] as a long.
				long num19 = (long)Mathf.CeilToInt(float.Parse(Mainload.Member_King[MemberIndex_king][6]) * 250000f);
				List<string> list2 = Mainload.KingCityData_now;
				int num20 = 13;
				long num21 = long.Parse(Mainload.KingCityData_now[13]);
				list2[num20] = (num21 + num19).ToString();
			}
			else if (text == "3")
			{
				float num22 = float.Parse(Mainload.Member_King[MemberIndex_king][4]);
				int num23 = TrueRandom.GetRanom(12);
				// Only cities whose first part of row 0 column 0 is "-1" are adjusted.
				if (Mainload.CityData_now[num23][0][0].Split(new char[]
				{
					'|'
				})[0] == "-1")
				{
					// The threshold is column 4 × (6 to 8) × 0.1. For example, a stat of 50 gives
					// a threshold between 30 and 40. Values above the threshold drop by 1 and
					// values at or below it rise by 1, so repeated turns pull column 13 toward
					// 60–80% of the stat.
					if ((float)int.Parse(Mainload.CityData_now[num23][0][13]) > num22 * (float)(TrueRandom.GetRanom(3) + 6) * 0.1f)
					{
						List<string> list3 = Mainload.CityData_now[num23][0];
						int num24 = 13;
						int value = int.Parse(Mainload.CityData_now[num23][0][13]);
						list3[num24] = (value - 1).ToString();
					}
					else
					{
						List<string> list3 = Mainload.CityData_now[num23][0];
						int num24 = 13;
						int value = int.Parse(Mainload.CityData_now[num23][0][13]);
						list3[num24] = (value + 1).ToString();
					}
				}
			}
			else if (text == "4")
			{
				// Duty 4 overwrites PerData[8] with the stat directly rather than adding to it.
				Mainload.PerData[8] = float.Parse(Mainload.Member_King[MemberIndex_king][21]);
			}
			else if (text == "5")
			{
				// Number of clan members checked is floor(column 21 / 20) + 2, capped at 5. For
				// example, 45 gives 4, and any value of 60 or more gives 5.
				int num25 = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex_king][21]) / 20f) + 2;
				if (num25 > 5)
				{
					num25 = 5;
				}
				for (int i = 0; i < num25; i++)
				{
					// Each pass picks a random clan. About 60% of the time it checks a
					// Member_other member, and otherwise a Member_Other_qu member.
					int ranom = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					if (TrueRandom.GetRanom(10) < 6)
					{
						if (Mainload.Member_other[ranom].Count > 0)
						{
							int ranom2 = TrueRandom.GetRanom(Mainload.Member_other[ranom].Count);
							// Only members whose column 3 is at or above OldFenjie[1], and whose
							// state column 16 is "0" or "16", can be punished.
							if (int.Parse(Mainload.Member_other[ranom][ranom2][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[ranom][ranom2][16] == "0" || Mainload.Member_other[ranom][ranom2][16] == "16"))
							{
								// Column 13 holds a pending event as "id@...|...". Only the
								// leading id is read, and ids above 17 are left untouched.
								if (Mainload.Member_other[ranom][ranom2][13] != "null")
								{
									int num26 = int.Parse(Mainload.Member_other[ranom][ranom2][13].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[0]);
									if (num26 <= 17)
									{
										// AllMemberEventData[id][1] is "penalty|extra". The
										// penalty indexes Text_AllXingFa and is passed to
										// Member_ChuFa together with the extra value.
										int num27 = int.Parse(Mainload.AllMemberEventData[num26][1].Split(new char[]
										{
											'|'
										})[0]);
										int num28 = int.Parse(Mainload.AllMemberEventData[num26][1].Split(new char[]
										{
											'|'
										})[1]);
										// In the notice text, "@" is replaced with the clan name
										// and "$" with the member's name, which is the first part
										// of column 2.
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[num27][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_other[ranom][ranom2][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										// The pending event is cleared before the punishment is
										// applied, so the same event cannot be punished on a later
										// turn.
										Mainload.Member_other[ranom][ranom2][13] = "null";
										FormulaData.Member_ChuFa(0, ranom, ranom2, num27, num28, false, true);
									}
								}
								else if (TrueRandom.GetRanom(200) < 1)
								{
									int num29 = TrueRandom.GetRanom(11) + 1;
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[num29][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_other[ranom][ranom2][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									FormulaData.Member_ChuFa(0, ranom, ranom2, num29, -1, false, true);
								}
							}
						}
					}
					else if (Mainload.Member_Other_qu[ranom].Count > 0)
					{
						int ranom3 = TrueRandom.GetRanom(Mainload.Member_Other_qu[ranom].Count);
						// For Member_Other_qu rows, column 9 must be "0", and the second part of
						// column 2 must not be "-1" or "-2". The pending event for these rows is
						// in column 14, not 13.
						if (Mainload.Member_Other_qu[ranom][ranom3][9] == "0" && Mainload.Member_Other_qu[ranom][ranom3][2].Split(new char[]
						{
							'|'
						})[1] != "-1" && Mainload.Member_Other_qu[ranom][ranom3][2].Split(new char[]
						{
							'|'
						})[1] != "-2")
						{
							if (Mainload.Member_Other_qu[ranom][ranom3][14] != "null")
							{
								int num30 = int.Parse(Mainload.Member_Other_qu[ranom][ranom3][14].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0]);
								if (num30 <= 17)
								{
									int num31 = int.Parse(Mainload.AllMemberEventData[num30][1].Split(new char[]
									{
										'|'
									})[0]);
									int num32 = int.Parse(Mainload.AllMemberEventData[num30][1].Split(new char[]
									{
										'|'
									})[1]);
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[num31][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_Other_qu[ranom][ranom3][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									Mainload.Member_Other_qu[ranom][ranom3][14] = "null";
									FormulaData.Member_ChuFa(1, ranom, ranom3, num31, -1, false, true);
								}
							}
							else if (TrueRandom.GetRanom(200) < 1)
							{
								int num33 = TrueRandom.GetRanom(11) + 1;
								Mainload.Event_Tip.Add(new List<string>
								{
									"0",
									"null",
									AllText.Text_AllXingFa[num33][Mainload.SetData[4]].Split(new char[]
									{
										'|'
									})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_Other_qu[ranom][ranom3][2].Split(new char[]
									{
										'|'
									})[0]),
									"0"
								});
								FormulaData.Member_ChuFa(1, ranom, ranom3, num33, -1, false, true);
							}
						}
					}
				}
			}
		}
		else if (MemberClass == 1)
		{
			// The Member_King_qu variant reads its stat from column 17 wherever the Member_King
			// variant uses column 21.
			string text2 = Mainload.Member_King_qu[MemberIndex_king][25];
			if (text2 == "0")
			{
				int num34 = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]) / 5f);
				if (TrueRandom.GetRanom(100) < num34)
				{
					int ran = TrueRandom.GetRanom(12);
					int num35 = -1;
					if (TrueRandom.GetRanom(100) < 80)
					{
						num35 = TrueRandom.GetRanom(Mainload.CityData_now[ran].Count - 1);
					}
					if (num35 == -1)
					{
						int ranom = TrueRandom.GetRanom(4);
						if (Mainload.CityData_now[ran][0][1 + ranom] != "-2|null")
						{
							int num36 = int.Parse(Mainload.CityData_now[ran][0][1 + ranom].Split(new char[]
							{
								'|'
							})[0]);
							if (num36 >= 0)
							{
								// The second part of column 2 identifies this official's own clan.
								// Members of that clan are never dismissed or punished by this
								// official.
								if (num36.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
								{
									'|'
								})[1])
								{
									int num37 = FormulaData.Get_Memberindex(num36, 0, Mainload.CityData_now[ran][0][1 + ranom].Split(new char[]
									{
										'|'
									})[1]);
									if (num37 >= 0)
									{
										int num38 = 2;
										int num39 = 1;
										if (ranom == 0)
										{
											num38 = 3;
											num39 = 1;
										}
										else
										{
											num39 = ranom;
										}
										FormulaData.GuanZhi_Null(num38, num39, ran, num35, Mainload.Member_other[num36][num37][2].Split(new char[]
										{
											'|'
										})[0], 1, num37);
										int num40 = num38 - 1;
										if (num40 >= 0)
										{
											Mainload.Member_other[num36][num37][9] = string.Concat(new string[]
											{
												"5@",
												num40.ToString(),
												"@0@-1@-1|",
												0.ToString()
											});
										}
										else
										{
											Mainload.Member_other[num36][num37][9] = "0@0@0@-1@-1|0";
										}
										List<string> list = Mainload.Member_other[num36][num37];
										int num41 = 8;
										string str = Mainload.Member_other[num36][num37][8];
										int chenge_num = -TrueRandom.GetRanom(30) - 30;
										list[num41] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
										FormulaData.MemberDataChangeForState(0, 1, num36, 0, num37);
										return;
									}
								}
							}
						}
					}
					else
					{
						int num42 = TrueRandom.GetRanom(3);
						if (Mainload.CityData_now[ran][num35 + 1][num42] != "-2|null")
						{
							int num43 = int.Parse(Mainload.CityData_now[ran][num35 + 1][num42].Split(new char[]
							{
								'|'
							})[0]);
							if (num43 >= 0)
							{
								if (num43.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
								{
									'|'
								})[1])
								{
									int num44 = FormulaData.Get_Memberindex(num43, 0, Mainload.CityData_now[ran][num35 + 1][num42].Split(new char[]
									{
										'|'
									})[1]);
									if (num44 >= 0)
									{
										int num46 = 0;
										int num47 = 1;
										if (num42 == 0)
										{
											num46 = 1;
											num47 = 1;
										}
										else
										{
											num47 = num42;
										}
										FormulaData.GuanZhi_Null(num46, num47, ran, num35, Mainload.Member_other[num43][num44][2].Split(new char[]
										{
											'|'
										})[0], 1, num44);
										int num48 = num46 - 1;
										if (num48 >= 0)
										{
											Mainload.Member_other[num43][num44][9] = string.Concat(new string[]
											{
												"5@",
												num48.ToString(),
												"@0@-1@-1|",
												0.ToString()
											});
										}
										else
										{
											Mainload.Member_other[num43][num44][9] = "0@0@0@-1@-1|0";
										}
										List<string> list = Mainload.Member_other[num43][num44];
										int num49 = 8;
										string str = Mainload.Member_other[num43][num44][8];
										int chenge_num = -TrueRandom.GetRanom(30) - 30;
										list[num49] = FormulaData.YiBaiNumChange(str, chenge_num.ToString(), false);
										FormulaData.MemberDataChangeForState(0, 1, num43, 0, num44);
										return;
									}
								}
							}
						}
					}
				}
			}
			else if (text2 == "1")
			{
				float num50 = float.Parse(Mainload.Member_King_qu[MemberIndex_king][5]);
				if (TrueRandom.GetRanom(100) < num50)
				{
					int num51 = Mathf.CeilToInt(num50 / 50f);
					string chenge_num2 = num51.ToString();
					Mainload.KingCityData_now[0] = Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[0] + "|" + FormulaData.YiBaiNumChange(Mainload.KingCityData_now[0].Split(new char[]
					{
						'|'
					})[1], chenge_num2, false);
				}
			}
			else if (text2 == "2")
			{
				long num52 = (long)Mathf.CeilToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][6]) * 250000f);
				List<string> list2 = Mainload.KingCityData_now;
				int num53 = 13;
				long num54 = long.Parse(Mainload.KingCityData_now[13]);
				list2[num53] = (num54 + num52).ToString();
			}
			else if (text2 == "3")
			{
				float num55 = float.Parse(Mainload.Member_King_qu[MemberIndex_king][4]);
				int num56 = TrueRandom.GetRanom(12);
				if (Mainload.CityData_now[num56][0][0].Split(new char[]
				{
					'|'
				})[0] == "-1")
				{
					if ((float)int.Parse(Mainload.CityData_now[num56][0][13]) > num55 * (float)(TrueRandom.GetRanom(3) + 6) * 0.1f)
					{
						List<string> list3 = Mainload.CityData_now[num56][0];
						int num57 = 13;
						int value2 = int.Parse(Mainload.CityData_now[num56][0][13]);
						list3[num57] = (value2 - 1).ToString();
					}
					else
					{
						List<string> list3 = Mainload.CityData_now[num56][0];
						int num57 = 13;
						int value2 = int.Parse(Mainload.CityData_now[num56][0][13]);
						list3[num57] = (value2 + 1).ToString();
					}
				}
			}
			else if (text2 == "4")
			{
				Mainload.PerData[8] = float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]);
			}
			else if (text2 == "5")
			{
				int num58 = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex_king][17]) / 20f) + 2;
				if (num58 > 5)
				{
					num58 = 5;
				}
				for (int j = 0; j < num58; j++)
				{
					int ranom = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
					// Skips the pass entirely when the rolled clan is the official's own. The pass
					// still counts toward the limit.
					if (ranom.ToString() != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
					{
						'|'
					})[1])
					{
						if (TrueRandom.GetRanom(10) < 6)
						{
							if (Mainload.Member_other[ranom].Count > 0)
							{
								int ranom4 = TrueRandom.GetRanom(Mainload.Member_other[ranom].Count);
								if (int.Parse(Mainload.Member_other[ranom][ranom4][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[ranom][ranom4][16] == "0" || Mainload.Member_other[ranom][ranom4][16] == "16"))
								{
									if (Mainload.Member_other[ranom][ranom4][13] != "null")
									{
										int num59 = int.Parse(Mainload.Member_other[ranom][ranom4][13].Split(new char[]
										{
											'|'
										})[0].Split(new char[]
										{
											'@'
										})[0]);
										if (num59 <= 17)
										{
											int num60 = int.Parse(Mainload.AllMemberEventData[num59][1].Split(new char[]
											{
												'|'
											})[0]);
											int num61 = int.Parse(Mainload.AllMemberEventData[num59][1].Split(new char[]
											{
												'|'
											})[1]);
											Mainload.Event_Tip.Add(new List<string>
											{
												"0",
												"null",
												AllText.Text_AllXingFa[num60][Mainload.SetData[4]].Split(new char[]
												{
													'|'
												})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_other[ranom][ranom4][2].Split(new char[]
												{
													'|'
												})[0]),
												"0"
											});
											Mainload.Member_other[ranom][ranom4][13] = "null";
											FormulaData.Member_ChuFa(0, ranom, ranom4, num60, num61, false, true);
										}
									}
									else if (TrueRandom.GetRanom(200) < 1)
									{
										int num62 = TrueRandom.GetRanom(11) + 1;
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[num62][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_other[ranom][ranom4][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										FormulaData.Member_ChuFa(0, ranom, ranom4, num62, -1, false, true);
									}
								}
							}
						}
						else if (Mainload.Member_Other_qu[ranom].Count > 0)
						{
							int ranom5 = TrueRandom.GetRanom(Mainload.Member_Other_qu[ranom].Count);
							if (Mainload.Member_Other_qu[ranom][ranom5][9] == "0" && Mainload.Member_Other_qu[ranom][ranom5][2].Split(new char[]
							{
								'|'
							})[1] != "-1" && Mainload.Member_Other_qu[ranom][ranom5][2].Split(new char[]
							{
								'|'
							})[1] != "-2" && Mainload.Member_Other_qu[ranom][ranom5][2].Split(new char[]
							{
								'|'
							})[1] != Mainload.Member_King_qu[MemberIndex_king][2].Split(new char[]
							{
								'|'
							})[1])
							{
								if (Mainload.Member_Other_qu[ranom][ranom5][14] != "null")
								{
									int num63 = int.Parse(Mainload.Member_Other_qu[ranom][ranom5][14].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[0]);
									if (num63 <= 17)
									{
										int num64 = int.Parse(Mainload.AllMemberEventData[num63][1].Split(new char[]
										{
											'|'
										})[0]);
										int num65 = int.Parse(Mainload.AllMemberEventData[num63][1].Split(new char[]
										{
											'|'
										})[1]);
										Mainload.Event_Tip.Add(new List<string>
										{
											"0",
											"null",
											AllText.Text_AllXingFa[num64][Mainload.SetData[4]].Split(new char[]
											{
												'|'
											})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_Other_qu[ranom][ranom5][2].Split(new char[]
											{
												'|'
											})[0]),
											"0"
										});
										Mainload.Member_Other_qu[ranom][ranom5][14] = "null";
										FormulaData.Member_ChuFa(1, ranom, ranom5, num64, -1, false, true);
									}
								}
								else if (TrueRandom.GetRanom(200) < 1)
								{
									int num66 = TrueRandom.GetRanom(11) + 1;
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_AllXingFa[num66][Mainload.SetData[4]].Split(new char[]
										{
											'|'
										})[1].Replace("@", FormulaData.GetShijiaName(ranom, false)).Replace("$", Mainload.Member_Other_qu[ranom][ranom5][2].Split(new char[]
										{
											'|'
										})[0]),
										"0"
									});
									FormulaData.Member_ChuFa(1, ranom, ranom5, num66, -1, false, true);
								}
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Advances the king's tour by one stop. XunXing_King holds [0] the city index, [1] the current
	/// stop (-1 means the city's own row), and [2] the id of the touring member. A city value of
	/// "-1" means no tour is running.
	/// </summary>
	public static void XunXingUpdata_King(string MemberID_King, int MemberIndex_King)
	{
		if (Mainload.XunXing_King[0] != "-1")
		{
			// Only the member who started the tour can advance it. A call made for anyone else
			// ends the tour.
			if (MemberID_King == Mainload.XunXing_King[2])
			{
				// A tour has stops -1 through Count - 2, with stop k stored in row k + 1. Reaching
				// the end ends the tour.
				if (int.Parse(Mainload.XunXing_King[1]) + 1 < Mainload.CityData_now[int.Parse(Mainload.XunXing_King[0])].Count)
				{
					int num = int.Parse(Mainload.XunXing_King[0]);
					int num2 = int.Parse(Mainload.XunXing_King[1]);
					int num3 = 0;
					int num4 = 0;
					string text = "null";
					bool flag = false;
					// If the stop is held by an owner, meaning the owner part is not "-1", it is
					// passed with no effect and the tour moves on.
					if (num2 == -1)
					{
						if (Mainload.CityData_now[num][0][0].Split(new char[]
						{
							'|'
						})[0] != "-1")
						{
							flag = true;
						}
					}
					else if (Mainload.CityData_now[num][num2 + 1][5].Split(new char[]
					{
						'|'
					})[0] != "-1")
					{
						flag = true;
					}
					if (!flag)
					{
						// If Event_KingXunXing returns true, the tour ends, and this stop gives no
						// gains and does not advance.
						if (!Event_KingXunXing(num, num2, MemberIndex_King))
						{
							if (num2 == -1)
							{
								// The third "|" part of the stop's status rises by 20 or more. The
								// other three parts are rewritten unchanged.
								num3 = TrueRandom.GetRanom(30) + 20;
								List<string> list = Mainload.CityData_now[num][0];
								int num5 = 0;
								list[num5] = list[num5].Split(new char[]
								{
									'|'
								})[0] + "|" + Mainload.CityData_now[num][0][0].Split(new char[]
								{
									'|'
								})[1] + "|" + FormulaData.YiBaiNumChange(Mainload.CityData_now[num][0][0].Split(new char[]
								{
									'|'
								})[2], num3.ToString(), false) + "|" + Mainload.CityData_now[num][0][0].Split(new char[]
								{
									'|'
								})[3];
								num4 = TrueRandom.GetRanom(30) + 20;
								// The stop's other value (column 8 for the city row, column 4 for
								// a sub-location) falls by 20 or more, using the clamped Zheng
								// variant.
								Mainload.CityData_now[num][0][8] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[num][0][8], (-num4).ToString(), false);
								text = AllText.Text_City[num][Mainload.SetData[4]].Split(new char[]
								{
									'~'
								})[0];
							}
							else
							{
								num3 = TrueRandom.GetRanom(30) + 20;
								List<string> list2 = Mainload.CityData_now[num][num2 + 1];
								int num6 = 5;
								list2[num6] = list2[num6].Split(new char[]
								{
									'|'
								})[0] + "|" + Mainload.CityData_now[num][num2 + 1][5].Split(new char[]
								{
									'|'
								})[1] + "|" + FormulaData.YiBaiNumChange(Mainload.CityData_now[num][num2 + 1][5].Split(new char[]
								{
									'|'
								})[2], num3.ToString(), false) + "|" + Mainload.CityData_now[num][num2 + 1][5].Split(new char[]
								{
									'|'
								})[3];
								num4 = TrueRandom.GetRanom(30) + 20;
								Mainload.CityData_now[num][num2 + 1][4] = FormulaData.YiBaiNumChange_Zheng(Mainload.CityData_now[num][num2 + 1][4], (-num4).ToString(), false);
								// Sub-location names come from the part after "~" in the city
								// text, split by "|", and indexed by stop.
								text = AllText.Text_City[num][Mainload.SetData[4]].Split(new char[]
								{
									'~'
								})[1].Split(new char[]
								{
									'|'
								})[num2];
							}
							// The notice template uses "@" for the place name, "$" for the gain
							// and "^" for the loss.
							Mainload.Event_Tip.Add(new List<string>
							{
								"0",
								"null",
								AllText.Text_UIA[1742][Mainload.SetData[4]].Replace("@", text).Replace("$", num3.ToString()).Replace("^", num4.ToString()),
								"0"
							});
							List<string> list3 = Mainload.XunXing_King;
							int num7 = 1;
							int value = int.Parse(Mainload.XunXing_King[1]);
							list3[num7] = (value + 1).ToString();
							// The tour is checked again after advancing, so the last stop ends it
							// in the same turn instead of waiting for the next call.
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
						List<string> list4 = Mainload.XunXing_King;
						int num8 = 1;
						int value2 = int.Parse(Mainload.XunXing_King[1]);
						list4[num8] = (value2 + 1).ToString();
						if (int.Parse(Mainload.XunXing_King[1]) + 1 >= Mainload.CityData_now[int.Parse(Mainload.XunXing_King[0])].Count)
						{
							FormuAct.XunXingEnd();
						}
					}
				}
				else
				{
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
