/*
 * Applies member state changes and answers a group of clan, city-income and housing questions, all
 * by reading and rewriting the '|'-separated string fields of the shared Mainload tables.
 * MemberDataChangeForState picks a member row from the ShijiaIndex and MemberClass codes. It then
 * subtracts the outgoing state's AllMemberState stats and adds the incoming one's. For Member_now
 * and Member_qu rows it also runs side effects such as coin costs, life-story entries, display and
 * removal queues, and random rewards. The income helpers scale city values by random divisors and
 * then credit coins through ChangeCoins and Update_GetMoneyMonth. The housing checks scan
 * Member_now and Member_qu for other rows that share a house id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormulaData : MonoBehaviour
{
	/// <summary>
	/// Any ShijiaIndex other than -2, -1 or a non-negative index does nothing, and so does any
	/// MemberClass other than 0 or 1. The member's stored state id must be a valid row of
	/// Mainload.AllMemberState, because its stats are subtracted before the new row's are added.
	/// Each table keeps the state id, stat string and state time at different field positions, and
	/// each branch uses its own.
	/// </summary>
	public static void MemberDataChangeForState(int StateID_New, int StateTime_new, int ShijiaIndex, int MemberClass, int MemberIndex)
	{
		// A negative MemberIndex makes the whole call a no-op, with no exception and no state
		// written.
		if (MemberIndex >= 0)
		{
			if (ShijiaIndex == -2)
			{
				if (MemberClass == 0)
				{
					// The old state id is read from field 15 before field 15 is overwritten below.
					// The new state's stats must be computed against that outgoing id, so the
					// overwrite has to come last.
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King[MemberIndex][15])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King[MemberIndex][15])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King[MemberIndex][15])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					// Each state row adds fixed amounts to this stat string. The old state's
					// values are taken off and the new state's are added, so repeated changes
					// never stack. The lists hold row columns in the order 0, 2, 1, so oldStateValues[1]
					// carries column 2 and oldStateValues[2] carries column 1. Fields 3 to 6 are copied
					// unchanged.
					Mainload.Member_King[MemberIndex][22] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_King[MemberIndex][22].Split(new char[]
						{
							'|'
						})[6]
					});
					// In Member_King the state id lives in field 15 and its time in field 17. This
					// differs from Member_now, which keeps the time in field 18.
					Mainload.Member_King[MemberIndex][15] = StateID_New.ToString();
					Mainload.Member_King[MemberIndex][17] = StateTime_new.ToString();
					return;
				}
				// Member_King_qu rows keep the state id in field 9, the stat string in field 19
				// and the time in field 11.
				if (MemberClass == 1)
				{
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King_qu[MemberIndex][9])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King_qu[MemberIndex][9])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_King_qu[MemberIndex][9])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					// Same subtract-old, add-new rebalancing as the Member_King branch: only parts
					// 0 to 2 change, and part 1 is handled as a float.
					Mainload.Member_King_qu[MemberIndex][19] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
						{
							'|'
						})[6]
					});
					Mainload.Member_King_qu[MemberIndex][9] = StateID_New.ToString();
					Mainload.Member_King_qu[MemberIndex][11] = StateTime_new.ToString();
					return;
				}
			}
			else if (ShijiaIndex == -1)
			{
				if (MemberClass == 0)
				{
					// Member_now rows keep the state id in field 15, the stat string in field 31
					// and the time in field 18. Unlike the Member_King rows, they also get side
					// effects that depend on the target state.
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_now[MemberIndex][15])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_now[MemberIndex][15])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_now[MemberIndex][15])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					Mainload.Member_now[MemberIndex][31] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_now[MemberIndex][31].Split(new char[]
						{
							'|'
						})[6]
					});
					// Every check in this block reads field 15, which still holds the outgoing
					// state because the new id is only written after the branch.
					if (StateID_New == 0)
					{
						// Leaving state 2 or state 11 zeroes parts 2 to 5 of field 32. Those are
						// the four bonus slots that the StateID_New == 2 and == 11 branches fill,
						// so the bonus ends with the state.
						if (Mainload.Member_now[MemberIndex][15] == "2" || Mainload.Member_now[MemberIndex][15] == "11")
						{
							Mainload.Member_now[MemberIndex][32] = Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[0] + "|" + Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[1] + "|0|0|0|0";
						}
						// The roll from GetRanom(200) is compared with the sum of fields 7 to 10.
						// For example, if those fields sum to 80, a roll below 80 copies the
						// school's column 4 into field 40.
						if (Mainload.Member_now[MemberIndex][15] == "2" && (float)TrueRandom.GetRanom(200) < (float.Parse(Mainload.Member_now[MemberIndex][7]) + float.Parse(Mainload.Member_now[MemberIndex][8]) + float.Parse(Mainload.Member_now[MemberIndex][9]) + float.Parse(Mainload.Member_now[MemberIndex][10])))
						{
							// The school row is chosen by field 17, the same index the state 2
							// branch used to charge coins and add bonuses.
							Mainload.Member_now[MemberIndex][40] = Mainload.AllSchooldata[int.Parse(Mainload.Member_now[MemberIndex][17])][4];
						}
						// Only members leaving state 11 get this chance, and only when a
						// GetRanom(100) roll falls below 15.
						if (Mainload.Member_now[MemberIndex][15] == "11" && TrueRandom.GetRanom(100) < 15)
						{
							int skillIndex = TrueRandom.GetRanom(Mainload.AllMemberSkilldata.Count);
							// A drawn index of 0 grants nothing, so row 0 of AllMemberSkilldata is
							// never assigned here.
							if (skillIndex > 0)
							{
								string[] infoParts = Mainload.Member_now[MemberIndex][4].Split(new char[]
								{
									'|'
								});
								// A skill is written only when part 6 of field 4 is "0". A member
								// who already has a non-zero value there keeps it, and this draw
								// is discarded without a tip.
								if (infoParts[6] == "0")
								{
									// Field 4 is rebuilt with ten parts and only part 6 replaced,
									// so the string must already have at least ten '|'-separated
									// parts.
									Mainload.Member_now[MemberIndex][4] = string.Concat(new string[]
									{
										infoParts[0],
										"|",
										infoParts[1],
										"|",
										infoParts[2],
										"|",
										infoParts[3],
										"|",
										infoParts[4],
										"|",
										infoParts[5],
										"|",
										skillIndex.ToString(),
										"|",
										infoParts[7],
										"|",
										infoParts[8],
										"|",
										infoParts[9]
									});
									// Field 33 starts at GetRanom(3) + 1. On a further roll below
									// 20 it gains GetRanom(7) + 1 more, so a start of 2 plus a
									// bonus draw of 5 gives 7.
									Mainload.Member_now[MemberIndex][33] = (TrueRandom.GetRanom(3) + 1).ToString();
									if (TrueRandom.GetRanom(100) < 20)
									{
										Mainload.Member_now[MemberIndex][33] = (int.Parse(Mainload.Member_now[MemberIndex][33]) + (TrueRandom.GetRanom(7) + 1)).ToString();
									}
									// The text column is chosen by Mainload.SetData[4], as with
									// every AllText lookup in this method.
									string skillName = AllText.Text_AllMemberSkill[skillIndex][Mainload.SetData[4]];
									// The tip template has "@" replaced by part 0 of field 4 and
									// "$" replaced by the skill name. It is read after field 4 was
									// rewritten, but part 0 is unchanged by that rewrite.
									Mainload.Event_Tip.Add(new List<string>
									{
										"0",
										"null",
										AllText.Text_JiaoHuJinDu[367][Mainload.SetData[4]].Replace("@", Mainload.Member_now[MemberIndex][4].Split(new char[]
										{
											'|'
										})[0]).Replace("$", skillName),
										"0"
									});
								}
							}
						}
						// A member is queued for display only when its previous state was not
						// already 0, no build edit or build mode is active, and the scene id's
						// first part is "M".
						if (Mainload.Member_now[MemberIndex][15] != "0" && !Mainload.isBuildEdit && !Mainload.isBuildMode && Mainload.SceneID.Split(new char[]
						{
							'|'
						})[0] == "M")
						{
							// adultMark becomes "1" once field 6 reaches Mainload.OldFenjie[1],
							// the same threshold that isHaveHouseMemberNow checks.
							string adultMark = "0";
							if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1])
							{
								adultMark = "1";
							}
							string guanFuShowID_MemberQ = FormulaData.GetGuanFuShowID_MemberQ(Mainload.Member_now[MemberIndex][12].Split(new char[]
							{
								'|'
							})[0]);
							// The entry is built as id|-1|0|part 4 of field 4|adultMark|part 1 of
							// field 1|GuanFu id. The Member_qu branch builds the same layout with
							// class "1", a fixed mark "1" and "-1" as the last part.
							Mainload.MemQShiJiaCanShow_Now.Add(string.Concat(new string[]
							{
								Mainload.Member_now[MemberIndex][0],
								"|-1|0|",
								Mainload.Member_now[MemberIndex][4].Split(new char[]
								{
									'|'
								})[4],
								"|",
								adultMark,
								"|",
								Mainload.Member_now[MemberIndex][1].Split(new char[]
								{
									'|'
								})[1],
								"|",
								guanFuShowID_MemberQ
							}));
							// The counter rises once per queued entry but is clamped to
							// MemberQShowNum[0]. So with a cap of 5, a sixth entry still leaves
							// the counter at 5.
							Mainload.PLNQCanShowNow++;
							if (Mainload.PLNQCanShowNow > Mainload.MemberQShowNum[0])
							{
								Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[0];
							}
						}
					}
					else if (StateID_New == 2)
					{
						// SchoolDataAdd for the school in field 17 supplies the four bonus values.
						// Parts 0 and 1 of field 32 are preserved and parts 2 to 5 are replaced.
						List<float> schoolBonuses = FormulaData.SchoolDataAdd(int.Parse(Mainload.Member_now[MemberIndex][17]), "1");
						Mainload.Member_now[MemberIndex][32] = string.Concat(new string[]
						{
							Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[0],
							"|",
							Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[1],
							"|",
							schoolBonuses[0].ToString(),
							"|",
							schoolBonuses[1].ToString(),
							"|",
							schoolBonuses[2].ToString(),
							"|",
							schoolBonuses[3].ToString()
						});
						// The cost is part 0 of column 1 of the same school row, passed negated so
						// ChangeCoins subtracts it.
						FormulaData.ChangeCoins(-int.Parse(Mainload.AllSchooldata[int.Parse(Mainload.Member_now[MemberIndex][17])][1].Split(new char[]
						{
							'|'
						})[0]));
						FormulaData.AddMemberStory(0, -1, MemberIndex, "88", AllText.Text_AllSchool[int.Parse(Mainload.Member_now[MemberIndex][17])][Mainload.SetData[4]], "null");
						// Entering any non-zero state queues the member id in QMemberID_Remove.
						// Only the StateID_New == 0 path skips this.
						Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex][0]);
					}
					else if (StateID_New == 11)
					{
						// The city in field 28 gives both the cost, from column 3 of All_City, and
						// the story text, taken from Text_City up to its first '~'.
						FormulaData.ChangeCoins(-int.Parse(Mainload.All_City[int.Parse(Mainload.Member_now[MemberIndex][28])][3]));
						FormulaData.AddMemberStory(0, -1, MemberIndex, "87", AllText.Text_City[int.Parse(Mainload.Member_now[MemberIndex][28])][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[0], "null");
						// The four travel bonuses for that city fill parts 2 to 5 of field 32, in
						// the same slots the school bonus uses.
						List<float> travelBonuses = Mainload.AllCityAdd_YouLi[int.Parse(Mainload.Member_now[MemberIndex][28])];
						Mainload.Member_now[MemberIndex][32] = string.Concat(new string[]
						{
							Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[0],
							"|",
							Mainload.Member_now[MemberIndex][32].Split(new char[]
							{
								'|'
							})[1],
							"|",
							travelBonuses[0].ToString(),
							"|",
							travelBonuses[1].ToString(),
							"|",
							travelBonuses[2].ToString(),
							"|",
							travelBonuses[3].ToString()
						});
						Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex][0]);
					}
					else
					{
						// State 16 additionally resets field 41 to "-1|0|0" before the member is
						// queued for removal like every other non-zero state.
						if (StateID_New == 16)
						{
							Mainload.Member_now[MemberIndex][41] = "-1|0|0";
						}
						Mainload.QMemberID_Remove.Add(Mainload.Member_now[MemberIndex][0]);
					}
					Mainload.Member_now[MemberIndex][15] = StateID_New.ToString();
					Mainload.Member_now[MemberIndex][18] = StateTime_new.ToString();
					return;
				}
				if (MemberClass == 1)
				{
					// Member_qu rows keep the state id in field 11, the stat string in field 21
					// and the time in field 13.
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_qu[MemberIndex][11])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_qu[MemberIndex][11])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_qu[MemberIndex][11])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					Mainload.Member_qu[MemberIndex][21] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_qu[MemberIndex][21].Split(new char[]
						{
							'|'
						})[6]
					});
					if (StateID_New == 0)
					{
						// Field 11 still holds the old state here, so a member already in state 0
						// is not queued a second time.
						if (Mainload.Member_qu[MemberIndex][11] != "0" && !Mainload.isBuildEdit && !Mainload.isBuildMode && Mainload.SceneID.Split(new char[]
						{
							'|'
						})[0] == "M")
						{
							Mainload.MemQShiJiaCanShow_Now.Add(string.Concat(new string[]
							{
								Mainload.Member_qu[MemberIndex][0],
								"|-1|1|",
								Mainload.Member_qu[MemberIndex][2].Split(new char[]
								{
									'|'
								})[4],
								"|1|",
								Mainload.Member_qu[MemberIndex][1].Split(new char[]
								{
									'|'
								})[1],
								"|-1"
							}));
							Mainload.PLNQCanShowNow++;
							if (Mainload.PLNQCanShowNow > Mainload.MemberQShowNum[0])
							{
								Mainload.PLNQCanShowNow = Mainload.MemberQShowNum[0];
							}
						}
					}
					else if (StateID_New == 12)
					{
						// Entering state 12 records story code "98" for the Member_qu row, while
						// every non-zero state queues the row for removal.
						FormulaData.AddMemberStory(1, -1, MemberIndex, "98", "null", "null");
						Mainload.QMemberID_Remove.Add(Mainload.Member_qu[MemberIndex][0]);
					}
					else
					{
						Mainload.QMemberID_Remove.Add(Mainload.Member_qu[MemberIndex][0]);
					}
					// The new state and time are written only after all the branches have read the
					// old field 11.
					Mainload.Member_qu[MemberIndex][11] = StateID_New.ToString();
					Mainload.Member_qu[MemberIndex][13] = StateTime_new.ToString();
					return;
				}
			}
			else if (ShijiaIndex >= 0)
			{
				if (MemberClass == 0)
				{
					// Member_other rows are addressed by clan and member index. The state id is in
					// field 16, the stats in field 24 and the time in field 18. No coins, removal
					// queue or display queue are touched for these rows.
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][16])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][16])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][16])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					Mainload.Member_other[ShijiaIndex][MemberIndex][24] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
						{
							'|'
						})[6]
					});
					if (StateID_New == 2)
					{
						// For these rows the school or city named in the story is drawn at random
						// with GetRanom(12) rather than read from the row. The tables need at
						// least as many rows as that draw can return.
						FormulaData.AddMemberStory(0, ShijiaIndex, MemberIndex, "88", AllText.Text_AllSchool[TrueRandom.GetRanom(12)][Mainload.SetData[4]], "null");
					}
					else if (StateID_New == 11)
					{
						FormulaData.AddMemberStory(0, ShijiaIndex, MemberIndex, "87", AllText.Text_City[TrueRandom.GetRanom(12)][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[0], "null");
					}
					Mainload.Member_other[ShijiaIndex][MemberIndex][16] = StateID_New.ToString();
					Mainload.Member_other[ShijiaIndex][MemberIndex][18] = StateTime_new.ToString();
					return;
				}
				if (MemberClass == 1)
				{
					// Member_Other_qu rows keep the state id in field 9, the stats in field 18 and
					// the time in field 11, and only state 12 adds a story.
					List<int> oldStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][9])][0]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][9])][2]),
						int.Parse(Mainload.AllMemberState[int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][9])][1])
					};
					List<int> newStateValues = new List<int>
					{
						int.Parse(Mainload.AllMemberState[StateID_New][0]),
						int.Parse(Mainload.AllMemberState[StateID_New][2]),
						int.Parse(Mainload.AllMemberState[StateID_New][1])
					};
					Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18] = string.Concat(new string[]
					{
						(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[0]) + newStateValues[0] - oldStateValues[0]).ToString(),
						"|",
						(float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[1]) + newStateValues[1] - (float)oldStateValues[1]).ToString(),
						"|",
						(int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[2]) + newStateValues[2] - oldStateValues[2]).ToString(),
						"|",
						Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[3],
						"|",
						Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[4],
						"|",
						Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[5],
						"|",
						Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
						{
							'|'
						})[6]
					});
					if (StateID_New == 12)
					{
						FormulaData.AddMemberStory(1, ShijiaIndex, MemberIndex, "98", "null", "null");
					}
					Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][9] = StateID_New.ToString();
					Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][11] = StateTime_new.ToString();
				}
			}
		}
	}

	public static bool IsZhiChiForNewKingShijia(int ShijiaIndex)
	{
		bool result = false;
		// Field 3 of the clan row acts as a percentage threshold. With a value of 35, a
		// GetRanom(100) roll below 35 returns true.
		if ((float)TrueRandom.GetRanom(100) < float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]))
		{
			result = true;
		}
		return result;
	}

	public static List<int> ShijiaIndexCanBuildPlan(string ShopID)
	{
		// The scene id's part 1 is taken as the city index, so this is meant to run while a city
		// scene is loaded.
		string cityId = Mainload.SceneID.Split(new char[]
		{
			'|'
		})[1];
		// Field 12 of the city holds entries of the form shopID@count separated by '|'. Only the
		// first entry whose id matches is read, and an id that is absent leaves the count at 0.
		string[] cityShops = Mainload.CityData_now[int.Parse(cityId)][0][12].Split(new char[]
		{
			'|'
		});
		int shopCount = 0;
		for (int i = 0; i < cityShops.Length; i++)
		{
			if (cityShops[i].Split(new char[]
			{
				'@'
			})[0] == ShopID)
			{
				shopCount = int.Parse(cityShops[i].Split(new char[]
				{
					'@'
				})[1]);
				break;
			}
		}
		List<int> clanIndices = new List<int>();
		for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
		{
			// Only clans whose field 0 is "0" and whose field 5 starts with this city id are
			// candidates.
			if (Mainload.ShiJia_Now[i][0] == "0" && Mainload.ShiJia_Now[i][5].Split(new char[]
			{
				'|'
			})[0] == cityId)
			{
				float chanceRoll = (float)TrueRandom.GetRanom(100);
				// Each existing shop of this type lowers the chance by 10. With field 3 at 20 and
				// 4 shops the chance is 20 + 60 = 80, and above 10 shops it falls below the clan's
				// base value.
				float buildChance = float.Parse(Mainload.ShiJia_Now[i][3]) + (float)((10 - shopCount) * 10);
				if (chanceRoll < buildChance)
				{
					clanIndices.Add(i);
				}
			}
		}
		// The result holds indexes into ShiJia_Now and may be empty. Each candidate clan rolls
		// independently, so several can be returned.
		return clanIndices;
	}

	public static void GetCoinsAutoOutLineMenkeCity(int CityID)
	{
		int firstIncome = 0;
		int secondIncome = 0;
		// The first branch covers a scene that is not "S", or an "S" scene of a different city.
		// The else branch runs only while this very city is the current scene and scales income by
		// elapsed update time.
		if (Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] != "S" || (Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S" && CityID.ToString() != Mainload.SceneID.Split(new char[]
		{
			'|'
		})[1]))
		{
			// A negative part 0 of field 16 is zeroed. Only when part 0 is not negative is a
			// negative part 1 zeroed instead, and parts 2 and 3 are kept in either case.
			if (float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[0]) < 0f)
			{
				Mainload.CityData_now[CityID][0][16] = "0|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[1] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[2] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[3];
			}
			else if (float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[1]) < 0f)
			{
				Mainload.CityData_now[CityID][0][16] = Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[0] + "|0|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[2] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[3];
			}
			float firstPart = float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[0]);
			// Part 0 is capped at twice field 10 and part 1 at half of it. With field 10 at 100,
			// values of 150 and 80 become 150 and 50.
			float firstCap = float.Parse(Mainload.CityData_now[CityID][0][10]) * 2f;
			float secondPart = float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[1]);
			float secondCap = float.Parse(Mainload.CityData_now[CityID][0][10]) * 0.5f;
			if (firstPart > firstCap)
			{
				firstPart = firstCap;
			}
			if (secondPart > secondCap)
			{
				secondPart = secondCap;
			}
			// CeilToInt rounds any positive fraction up to a whole coin. Continuing the example,
			// with a GetRanom(80) draw of 30 the first income is ceil(150 × 100 / 150) = 100.
			firstIncome = Mathf.CeilToInt(firstPart * float.Parse(Mainload.CityData_now[CityID][0][10]) / (float)(TrueRandom.GetRanom(80) + 120));
			// The second income also multiplies by FamilyData[2]. With a value of 3 and a divisor
			// of 250, it is ceil(50 × 100 × 3 / 250) = 60, for a total of 160.
			secondIncome = Mathf.CeilToInt(secondPart * float.Parse(Mainload.CityData_now[CityID][0][10]) * float.Parse(Mainload.FamilyData[2]) / (float)(TrueRandom.GetRanom(80) + 200));
		}
		else
		{
			if (float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[0]) < 0f)
			{
				Mainload.CityData_now[CityID][0][16] = "0|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[1] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[2] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[3];
			}
			else if (float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[1]) < 0f)
			{
				Mainload.CityData_now[CityID][0][16] = Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[0] + "|0|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[2] + "|" + Mainload.CityData_now[CityID][0][16].Split(new char[]
				{
					'|'
				})[3];
			}
			float firstPart = float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[0]);
			float firstCap = float.Parse(Mainload.CityData_now[CityID][0][10]) * 2f;
			float secondPart = float.Parse(Mainload.CityData_now[CityID][0][16].Split(new char[]
			{
				'|'
			})[1]);
			float secondCap = float.Parse(Mainload.CityData_now[CityID][0][10]) * 0.5f;
			if (firstPart > firstCap)
			{
				firstPart = firstCap;
			}
			if (secondPart > secondCap)
			{
				secondPart = secondCap;
			}
			// Both counters are cast to float before dividing, so 30 of 60 gives 0.5 × 0.6 = 0.3
			// rather than an integer 0.
			float timeScale = (float)Mainload.TimeForUpdateLuRenIncity / (float)Mainload.AllTimeUpDateLuRen * 0.6f;
			// When PlayTimeRun[0] is 0 the time scaling is dropped and the full amount is paid.
			if (Mainload.PlayTimeRun[0] == 0)
			{
				timeScale = 1f;
			}
			firstIncome = Mathf.CeilToInt(firstPart * float.Parse(Mainload.CityData_now[CityID][0][10]) * timeScale / (float)(TrueRandom.GetRanom(80) + 120));
			secondIncome = Mathf.CeilToInt(secondPart * float.Parse(Mainload.CityData_now[CityID][0][10]) * float.Parse(Mainload.FamilyData[2]) * timeScale / (float)(TrueRandom.GetRanom(80) + 200));
		}
		// The same summed amount both changes the coins and is logged through Update_GetMoneyMonth
		// under code 1.
		FormulaData.ChangeCoins(firstIncome + secondIncome);
		FormulaData.Update_GetMoneyMonth(1, firstIncome + secondIncome);
	}

	public static int GetCoinsAutoTradeQMem()
	{
		// The amount scales with FamilyData[2]. With FamilyData[2] at 4 and a GetRanom(5) draw of
		// 2, it gives 4 × 7 × 5 = 140.
		return int.Parse(Mainload.FamilyData[2]) * (TrueRandom.GetRanom(5) + 5) * 5;
	}

	public static int MinjuNumMaxPerCity()
	{
		return int.Parse(Mainload.FamilyData[2]);
	}

	public static int ShopNumMaxPerCity()
	{
		int maxShops = 0;
		int num2 = int.Parse(Mainload.FamilyData[2]);
		// Up to 8 the cap equals FamilyData[2], and above 8 only half of the excess counts,
		// rounded down. So 13 gives 8 + floor(5 / 2) = 10.
		if (num2 <= 8)
		{
			maxShops = num2;
		}
		else
		{
			maxShops = 8 + Mathf.FloorToInt((float)(num2 - 8) / 2f);
		}
		return maxShops;
	}

	/// <summary>
	/// The checks here match isHaveHouseMemberNow_ZhuZhai line for line, and neither applies the
	/// age gate of isHaveHouseMemberNow.
	/// </summary>
	public static bool isHaveHouseMemberNowForGuoji(int MemberIndex)
	{
		bool result = true;
		// The house id is part 1 of field 3, and the rank compared is part 1 of field 4. A house
		// id of "null" makes the result false without scanning.
		string houseId = Mainload.Member_now[MemberIndex][3].Split(new char[]
		{
			'|'
		})[1];
		int num = int.Parse(Mainload.Member_now[MemberIndex][4].Split(new char[]
		{
			'|'
		})[1]);
		if (houseId == "null")
		{
			result = false;
		}
		if (result)
		{
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				// Any other Member_now row in the same house whose rank is less than or equal to
				// this one's makes the result false. With ranks 2 and 2, both members get false.
				if (i != MemberIndex && Mainload.Member_now[i][3].Split(new char[]
				{
					'|'
				})[1] == houseId && int.Parse(Mainload.Member_now[i][4].Split(new char[]
				{
					'|'
				})[1]) <= num)
				{
					result = false;
					break;
				}
			}
		}
		if (result)
		{
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				// Any Member_qu row in this house also makes the result false, unless part 9 of
				// its field 2 equals this member's id in field 0.
				if (Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[1] == houseId && Mainload.Member_qu[j][2].Split(new char[]
				{
					'|'
				})[9] != Mainload.Member_now[MemberIndex][0])
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns true only when the member has a house id other than "null", holds the strictly
	/// lowest field 4 part 1 value among Member_now rows in that house, and shares it with no
	/// Member_qu row that is not linked to them.
	/// </summary>
	public static bool isHaveHouseMemberNow_ZhuZhai(int MemberIndex)
	{
		bool result = true;
		string houseId = Mainload.Member_now[MemberIndex][3].Split(new char[]
		{
			'|'
		})[1];
		int num = int.Parse(Mainload.Member_now[MemberIndex][4].Split(new char[]
		{
			'|'
		})[1]);
		if (houseId == "null")
		{
			result = false;
		}
		if (result)
		{
			for (int i = 0; i < Mainload.Member_now.Count; i++)
			{
				if (i != MemberIndex && Mainload.Member_now[i][3].Split(new char[]
				{
					'|'
				})[1] == houseId && int.Parse(Mainload.Member_now[i][4].Split(new char[]
				{
					'|'
				})[1]) <= num)
				{
					result = false;
					break;
				}
			}
		}
		if (result)
		{
			for (int j = 0; j < Mainload.Member_qu.Count; j++)
			{
				if (Mainload.Member_qu[j][4].Split(new char[]
				{
					'|'
				})[1] == houseId && Mainload.Member_qu[j][2].Split(new char[]
				{
					'|'
				})[9] != Mainload.Member_now[MemberIndex][0])
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	public static bool isHaveHouseMemberNow(int MemberIndex)
	{
		bool isHouseHead = true;
		string houseId = Mainload.Member_now[MemberIndex][3].Split(new char[]
		{
			'|'
		})[1];
		int num = int.Parse(Mainload.Member_now[MemberIndex][4].Split(new char[]
		{
			'|'
		})[1]);
		if (houseId == "null")
		{
			isHouseHead = false;
		}
		// The scans run only once field 6 reaches OldFenjie[1]. Below that threshold the result is
		// true for any house id other than "null".
		if (int.Parse(Mainload.Member_now[MemberIndex][6]) >= Mainload.OldFenjie[1])
		{
			if (isHouseHead)
			{
				for (int i = 0; i < Mainload.Member_now.Count; i++)
				{
					if (i != MemberIndex && Mainload.Member_now[i][3].Split(new char[]
					{
						'|'
					})[1] == houseId && int.Parse(Mainload.Member_now[i][4].Split(new char[]
					{
						'|'
					})[1]) <= num)
					{
						isHouseHead = false;
						break;
					}
				}
			}
			if (isHouseHead)
			{
				for (int j = 0; j < Mainload.Member_qu.Count; j++)
				{
					if (Mainload.Member_qu[j][4].Split(new char[]
					{
						'|'
					})[1] == houseId && Mainload.Member_qu[j][2].Split(new char[]
					{
						'|'
					})[9] != Mainload.Member_now[MemberIndex][0])
					{
						isHouseHead = false;
						break;
					}
				}
			}
		}
		return isHouseHead;
	}

	public static float GetAddYiForXiTai(float MenKe_Yi, float XiQu_Yi)
	{
		// MenKe_Yi is scaled against 500, so a MenKe_Yi of 250 returns half of XiQu_Yi and 1000
		// returns double.
		return XiQu_Yi * (MenKe_Yi / 500f);
	}

	public static bool Beida_NoHuanZhai(float Shili_ZhaiZhu, float Shili_ZhaiWu)
	{
		bool result = false;
		float chanceRoll = (float)TrueRandom.GetRanom(100);
		// Each point by which Shili_ZhaiZhu exceeds Shili_ZhaiWu adds 20 to a base of 50. So 3
		// against 2 gives 70, and a difference of -2.5 or less gives 0 or below, which can never
		// pass.
		float successChance = 50f + (Shili_ZhaiZhu - Shili_ZhaiWu) * 20f;
		if (chanceRoll < successChance)
		{
			result = true;
		}
		return result;
	}

	public static List<int> ZhuaDuResult()
	{
		int num = 0;
		// The third value stays 0 unless a GetRanom(100) roll falls below 20. It is then
		// (GetRanom(9) + 2) × 10000, so a draw of 3 gives 50000.
		if (TrueRandom.GetRanom(100) < 20)
		{
			num = (TrueRandom.GetRanom(9) + 2) * 10000;
		}
		// The list always has three entries: a constant 4, GetRanom(3) + 3, and the amount above.
		return new List<int>
		{
			4,
			TrueRandom.GetRanom(3) + 3,
			num
		};
	}
}
