/*
 * Draws one automatic event for a member of the player's household, the royal house or a rival
 * family, tests it against the live game tables in Mainload, and either settles it at once or
 * queues it for the player. Nearly all data are strings of fields joined by '|' and '@', so every
 * test splits and parses them on the spot. In most branches a fired event goes to
 * ZuZhang_ResolveShiJiaEvent when Mainload.ZuZhangJueCeID_now holds the event's decision id from
 * column 5 of Mainload.AllShiJiaEvent_Auto; otherwise a two-string entry, "20" followed by a
 * payload, is appended to Mainload.Event_now. The payload is the event id, two party fields, an
 * argument block and a trailing 0, joined by '|'. A party is written family@class@name, "null" or,
 * in some branches, a bare number, and a few branches also write into member or city records
 * before queuing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CreateMemberEvent : MonoBehaviour
{
	/// <summary>
	/// Picks one automatic event for a single member and either resolves it at once through the
	/// clan head's standing orders or appends it to Mainload.Event_now. ShijiaIndex -1 is the
	/// player's household, -2 the royal house, and 0 or more a rival family. MemberClass 0 is a
	/// born member and 1 a spouse. memberIndex indexes the list that these two select. At most one
	/// event is produced per call. Each branch returns as soon as it has queued or resolved its
	/// event, except the eventId 51 branch and the final eventId 167 branch.
	/// </summary>
	public static void Create_AutoShijiaEvent(int ShijiaIndex, int MemberClass, int memberIndex)
	{
		// Each house type below replaces this list with its own pool. The later draw gives every
		// list slot the same chance, so an id entered several times is picked proportionally more
		// often.
		List<int> eventPool = new List<int>();
		if (ShijiaIndex == -1)
		{
			// Household pool of 26 distinct ids with one slot each, so each has a 1 in 26 chance
			// of being drawn unless the override below replaces the whole pool.
			eventPool = new List<int>
			{
				7,
				13,
				24,
				28,
				29,
				30,
				43,
				61,
				62,
				63,
				64,
				65,
				67,
				102,
				103,
				121,
				122,
				123,
				124,
				125,
				126,
				127,
				128,
				129,
				130,
				131
			};
			// Smaller households are pushed toward event 7. With 5 members the threshold is (9 -
			// 5) * 5 = 20, so draws 0..19 of 100 force it. With 9 or more members the threshold is
			// 0 or below and the override never happens.
			if (TrueRandom.GetRanom(100) < (9 - Mainload.Member_now.Count) * 5)
			{
				// Replacing the pool instead of adding to it makes the later draw certain to pick
				// 7. Event 7 still runs its own tests, including a second, separate roll, so the
				// override can still end with nothing queued.
				List<int> forcedPool = new List<int>();
				forcedPool.Add(7);
				eventPool = forcedPool;
			}
		}
		else if (ShijiaIndex == -2)
		{
			// Royal pool: 11 ids with one slot each. Ids 2, 40, 79 and 81 need a born member
			// (MemberClass 0) and 166 and 167 need a spouse. 76, 77, 78, 86 and 87 do not look at
			// the drawn member at all.
			List<int> royalPool = new List<int>();
			royalPool.Add(2);
			royalPool.Add(40);
			royalPool.Add(76);
			royalPool.Add(77);
			royalPool.Add(78);
			royalPool.Add(79);
			royalPool.Add(81);
			royalPool.Add(86);
			royalPool.Add(87);
			royalPool.Add(166);
			royalPool.Add(167);
			eventPool = royalPool;
		}
		else if (ShijiaIndex >= 0)
		{
			// The rival pool is weighted by repetition: 68 slots in all. Event 1 fills 20 (about
			// 29%), event 17 fills 10 (about 15%), event 19 fills 6 (about 9%), and each of the 32
			// other ids fills one slot (about 1.5%). Changing a weight means adding or removing
			// Add calls here.
			List<int> rivalPool = new List<int>();
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(1);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(17);
			rivalPool.Add(19);
			rivalPool.Add(19);
			rivalPool.Add(19);
			rivalPool.Add(19);
			rivalPool.Add(19);
			rivalPool.Add(19);
			// Single-slot ids start here. 161, 162 and 163 fire only for a spouse (MemberClass 1),
			// so for a born member they always come to nothing.
			rivalPool.Add(2);
			rivalPool.Add(3);
			rivalPool.Add(4);
			rivalPool.Add(8);
			rivalPool.Add(10);
			rivalPool.Add(11);
			rivalPool.Add(12);
			rivalPool.Add(14);
			rivalPool.Add(15);
			rivalPool.Add(16);
			rivalPool.Add(18);
			rivalPool.Add(21);
			rivalPool.Add(22);
			rivalPool.Add(25);
			rivalPool.Add(26);
			rivalPool.Add(27);
			rivalPool.Add(32);
			rivalPool.Add(33);
			rivalPool.Add(35);
			rivalPool.Add(36);
			rivalPool.Add(37);
			rivalPool.Add(38);
			rivalPool.Add(39);
			rivalPool.Add(47);
			rivalPool.Add(48);
			rivalPool.Add(49);
			rivalPool.Add(50);
			rivalPool.Add(51);
			rivalPool.Add(60);
			rivalPool.Add(161);
			rivalPool.Add(162);
			rivalPool.Add(163);
			eventPool = rivalPool;
		}
		// The pick is uniform over slots, not over distinct ids. One draw is made per call. If the
		// chosen branch's tests fail, control falls to the end of the method and nothing is
		// produced; no other id is tried.
		int pickIndex = TrueRandom.GetRanom(eventPool.Count);
		int eventId = eventPool[pickIndex];
		// Event 1 applies only to a born member of a rival family. For the royal house or a
		// spouse, this branch does nothing.
		if (eventId == 1)
		{
			if (ShijiaIndex >= 0 && MemberClass == 0)
			{
				// Column 3 of the family row and column 15 of the member row are the two scores
				// most branches combine into a chance. Both are stored as text and parsed on each
				// use, so a non-numeric value throws FormatException. Below, "column" means an
				// index into a row list, "field" a '|'-separated piece and "part" an '@'-separated
				// piece.
				float familyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
				float memberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
				float totalValue = familyValue + memberValue;
				// Example: family 20 and member 35 give 55, so draws 0..54 of GetRanom(60) pass
				// (55 in 60). The member score must also be at least 30, the family score above 0,
				// and column 16 exactly "16". A total of 60 or more makes the roll certain.
				if (TrueRandom.GetRanom(60) < totalValue && memberValue >= 30f && familyValue > 0f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16")
				{
					// Unlike every other branch, this one hands the whole outcome to
					// FormulaData.GetGuan_ShijiaEventAuto. It neither checks standing orders nor
					// writes to Event_now itself.
					FormulaData.GetGuan_ShijiaEventAuto(ShijiaIndex, memberIndex);
					return;
				}
			}
		}
		else if (eventId == 2)
		{
			// Event 2 takes a born member of either the royal house or a rival family. The two
			// cases read different tables and apply different tests.
			if ((ShijiaIndex == -2 || ShijiaIndex >= 0) && MemberClass == 0)
			{
				if (ShijiaIndex == -2)
				{
					// Royal rows keep the status tested here in column 15 and the score in column
					// 14. Rival rows use columns 16 and 15 for these.
					if (Mainload.Member_King[memberIndex][15] == "0")
					{
						string kingName = Mainload.Member_King[memberIndex][0];
						float kingValue = float.Parse(Mainload.Member_King[memberIndex][14]);
						// kingValue / 40 is small: a score of 120 gives 3, so only draws 0..2 of
						// 100 pass, and the score must also exceed 80. Further tests: column 8
						// under 50, field 4 of column 2 equal to "1", part 1 of the first field of
						// column 9 not "5", and column 3 at least OldFenjie[2].
						if (kingValue > 80f && TrueRandom.GetRanom(100) < kingValue / 40f && float.Parse(Mainload.Member_King[memberIndex][8]) < 50f && Mainload.Member_King[memberIndex][2].Split(new char[]
						{
							'|'
						})[4] == "1" && Mainload.Member_King[memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[1] != "5" && int.Parse(Mainload.Member_King[memberIndex][3]) >= Mainload.OldFenjie[2])
						{
							// This standing-order test recurs throughout. Column 5 of the event's
							// AllShiJiaEvent_Auto row is its decision id. When ZuZhangJueCeID_now
							// contains it, the event is settled at once by
							// ZuZhang_ResolveShiJiaEvent and never queued for the player.
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[2][5]))
							{
								// The call passes, in order, the event id, the actor's family,
								// class and index, the target's family, class and index, and an
								// argument string. "null" and -1 fill the slots that are not used.
								ZuZhang_ResolveShiJiaEvent(2, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
								return;
							}
							// A queued entry is a two-string list: the tag "20" and the payload.
							// In the royal case the payload reads "2|-2@0@<name>|null|null|0",
							// with no target and no arguments.
							List<List<string>> event_now = Mainload.Event_now;
							List<string> kingEntry = new List<string>();
							kingEntry.Add("20");
							kingEntry.Add(string.Concat(new string[]
							{
								"2|",
								ShijiaIndex.ToString(),
								"@0@",
								kingName,
								"|null|null|0"
							}));
							event_now.Add(kingEntry);
							return;
						}
					}
				}
				else if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16")
				{
					// Rival path: status column 16 may be "0" or "16", and the tests use the
					// family and member scores instead of the royal score.
					string event2Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event2FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event2MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// Example: family 100 and member 80 give 180, which clears the 160 floor and
					// passes on draws 0..179 of 300 (60%). Family column 7 must also exceed 30.
					// The member's first rank field must read "5@n..." with n at least 5, and
					// int.Parse throws if n is not a number.
					if (event2FamilyValue + event2MemberValue > 160f && TrueRandom.GetRanom(300) < event2FamilyValue + event2MemberValue && float.Parse(Mainload.ShiJia_Now[ShijiaIndex][7]) > 30f && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] == "5" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1]) >= 5)
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[2][5]))
						{
							ZuZhang_ResolveShiJiaEvent(2, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
							return;
						}
						List<List<string>> event_now2 = Mainload.Event_now;
						List<string> event2Entry = new List<string>();
						event2Entry.Add("20");
						event2Entry.Add(string.Concat(new string[]
						{
							"2|",
							ShijiaIndex.ToString(),
							"@0@",
							event2Name,
							"|null|null|0"
						}));
						event_now2.Add(event2Entry);
						return;
					}
				}
			}
		}
		else if (eventId == 3)
		{
			// Event 3 needs a born rival member whose column 16 is "16". It then picks a hostile
			// family from the relation list and a target inside that family.
			if (ShijiaIndex >= 0 && MemberClass == 0 && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16")
			{
				string memberName = Mainload.Member_other[ShijiaIndex][memberIndex][0];
				float familyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
				float memberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
				// guan holds the '@' parts of the first '|' field of column 9. The test below
				// reads parts 0 to 2.
				string[] guan = Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					'@'
				});
				// Example: family 40 and member 60 give 100 / 10 = 10, so draws 0..9 pass. guan
				// must start with "5" and continue as 2@3, as 4@n with n at least 7, as 5@2, or as
				// 6 with any part 2. int.Parse(guan[2]) runs only when guan[1] is "4", because of
				// short-circuit evaluation.
				if (TrueRandom.GetRanom(100) < (familyValue + memberValue) / 10f && guan[0] == "5" && ((guan[1] == "2" && guan[2] == "3") || (guan[1] == "4" && int.Parse(guan[2]) >= 7) || (guan[1] == "5" && guan[2] == "2") || guan[1] == "6"))
				{
					// Column 8 of the family row lists relations as "family@value" pairs joined by
					// '|'. One pair is drawn uniformly, and its value must be negative or the
					// branch ends with no event.
					string[] relations = Mainload.ShiJia_Now[ShijiaIndex][8].Split(new char[]
					{
						'|'
					});
					int relationIndex = TrueRandom.GetRanom(relations.Length);
					if (float.Parse(relations[relationIndex].Split(new char[]
					{
						'@'
					})[1]) < 0f)
					{
						int targetShijia = int.Parse(relations[relationIndex].Split(new char[]
						{
							'@'
						})[0]);
						int targetIndex = -1;
						// Only a target of 0 or above (a rival family) or -2 (the royal house)
						// leads anywhere. Any other value ends the branch.
						if (targetShijia >= 0)
						{
							if (Mainload.Member_other[targetShijia].Count > 0)
							{
								// The target is a random member of that family. If their rank does
								// not start with "5", or part 2 is "0", nothing is retried and no
								// event is produced.
								targetIndex = TrueRandom.GetRanom(Mainload.Member_other[targetShijia].Count);
								string[] targetGuan = Mainload.Member_other[targetShijia][targetIndex][9].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								});
								if (targetGuan[0] == "5" && targetGuan[2] != "0")
								{
									// For rival targets eventArg runs from 0 to 11; for royal
									// targets it runs from 0 to 4. It travels as "4@n" both in the
									// direct call and in the payload.
									string eventArg = TrueRandom.GetRanom(12).ToString();
									if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[3][5]))
									{
										ZuZhang_ResolveShiJiaEvent(3, ShijiaIndex, 0, memberIndex, targetShijia, 0, targetIndex, "4@" + eventArg);
										return;
									}
									List<string> eventEntry = new List<string>();
									eventEntry.Add("20");
									// The payload names both sides: "3|<family>@0@<actor>|<target
									// family>@0@<target>|4@<n>|0".
									eventEntry.Add(string.Concat(new string[]
									{
										"3|",
										ShijiaIndex.ToString(),
										"@0@",
										memberName,
										"|",
										targetShijia.ToString(),
										"@0@",
										Mainload.Member_other[targetShijia][targetIndex][0],
										"|4@",
										eventArg,
										"|0"
									}));
									Mainload.Event_now.Add(eventEntry);
									return;
								}
							}
						}
						else if (targetShijia == -2)
						{
							// Draws 0..69 of 100 aim at a born royal member. The rest go to the
							// royal spouse list, whose only test is that it is not empty.
							if (TrueRandom.GetRanom(100) < 70)
							{
								if (Mainload.Member_King.Count > 0)
								{
									targetIndex = TrueRandom.GetRanom(Mainload.Member_King.Count);
									// The royal target needs column 3 at least OldFenjie[1], field
									// 4 of column 2 equal to "1", and part 1 of column 9's first
									// field other than "5". If the drawn member fails, there is no
									// fallback to the spouse list.
									if (int.Parse(Mainload.Member_King[targetIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_King[targetIndex][2].Split(new char[]
									{
										'|'
									})[4] == "1" && Mainload.Member_King[targetIndex][9].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[1] != "5")
									{
										string eventArg = TrueRandom.GetRanom(5).ToString();
										if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[3][5]))
										{
											ZuZhang_ResolveShiJiaEvent(3, ShijiaIndex, 0, memberIndex, targetShijia, 0, targetIndex, "4@" + eventArg);
											return;
										}
										List<string> eventEntry = new List<string>();
										eventEntry.Add("20");
										eventEntry.Add(string.Concat(new string[]
										{
											"3|",
											ShijiaIndex.ToString(),
											"@0@",
											memberName,
											"|",
											targetShijia.ToString(),
											"@0@",
											Mainload.Member_King[targetIndex][0],
											"|4@",
											eventArg,
											"|0"
										}));
										Mainload.Event_now.Add(eventEntry);
										return;
									}
								}
							}
							else if (Mainload.Member_King_qu.Count > 0)
							{
								targetIndex = TrueRandom.GetRanom(Mainload.Member_King_qu.Count);
								string eventArg = TrueRandom.GetRanom(5).ToString();
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[3][5]))
								{
									// Target class 1 selects the spouse list, matching the "@1@"
									// written in the payload below. The royal born case above
									// passes 0.
									ZuZhang_ResolveShiJiaEvent(3, ShijiaIndex, 0, memberIndex, targetShijia, 1, targetIndex, "4@" + eventArg);
									return;
								}
								List<string> eventEntry = new List<string>();
								eventEntry.Add("20");
								eventEntry.Add(string.Concat(new string[]
								{
									"3|",
									ShijiaIndex.ToString(),
									"@0@",
									memberName,
									"|",
									targetShijia.ToString(),
									"@1@",
									Mainload.Member_King_qu[targetIndex][0],
									"|4@",
									eventArg,
									"|0"
								}));
								Mainload.Event_now.Add(eventEntry);
								return;
							}
						}
					}
				}
			}
		}
		else
		{
			if (eventId == 4)
			{
				// Event 4 uses the same two scores with a divisor of 20 and requires a ranked
				// member.
				if (ShijiaIndex >= 0 && MemberClass == 0 && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16")
				{
					string event4Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event4FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event4MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// Example: family 30 and member 50 give 80 / 20 = 4, so 4 draws in 100 pass.
					// The first rank field must start with "5", and its part 2 must not be "0".
					if (TrueRandom.GetRanom(100) < (event4FamilyValue + event4MemberValue) / 20f && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] == "5" && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[2] != "0")
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[4][5]))
						{
							ZuZhang_ResolveShiJiaEvent(4, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
							return;
						}
						List<List<string>> event_now3 = Mainload.Event_now;
						List<string> event4Entry = new List<string>();
						event4Entry.Add("20");
						event4Entry.Add(string.Concat(new string[]
						{
							"4|",
							ShijiaIndex.ToString(),
							"@0@",
							event4Name,
							"|null|null|0"
						}));
						event_now3.Add(event4Entry);
						return;
					}
				}
			}
			else if (eventId == 7)
			{
				// Event 7 uses only household and time data, not the drawn member. It needs
				// FamilyData[2] at least 2 and a roll under (9 - household count) * 10, which is
				// 50 with 4 members and never passes with 9 or more. Time_now[0] must be under 10,
				// and either above 1 or equal to 1 with Time_now[1] above 2.
				if (int.Parse(Mainload.FamilyData[2]) >= 2 && TrueRandom.GetRanom(100) < (9 - Mainload.Member_now.Count) * 10 && (Mainload.Time_now[0] > 1 || (Mainload.Time_now[0] == 1 && Mainload.Time_now[1] > 2)) && Mainload.Time_now[0] < 10)
				{
					// num7 shrinks as the household grows. 3 members give 21 - 9 = 12 or 13. 5
					// members give 6 or 7, which falls under the floor and is replaced by 8, 9 or
					// 10.
					int num7 = TrueRandom.GetRanom(2) + 21 - Mainload.Member_now.Count * 3;
					if (num7 < 8)
					{
						num7 = 8 + TrueRandom.GetRanom(3);
					}
					// The parity of the household count (0 or 1) becomes the first value after
					// "17@" in the argument block.
					int countParity = Mainload.Member_now.Count % 2;
					// traitIndex is a random index into AllText.Text_PinXing, kept as text for the
					// argument string.
					string traitIndex = TrueRandom.GetRanom(AllText.Text_PinXing.Count).ToString();
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
					{
						// Family, member and target are passed as -1 because every detail travels
						// in the argument string "17@<parity>@<num7>@<trait>".
						ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
						{
							"17@",
							countParity.ToString(),
							"@",
							num7.ToString(),
							"@",
							traitIndex
						}));
						return;
					}
					List<List<string>> event_now4 = Mainload.Event_now;
					List<string> event7Entry = new List<string>();
					event7Entry.Add("20");
					// The payload's second field is the bare number 4 instead of a
					// family@class@name actor, and the target is "null".
					event7Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|4|null|17@",
						countParity.ToString(),
						"@",
						num7.ToString(),
						"@",
						traitIndex,
						"|0"
					}));
					event_now4.Add(event7Entry);
					return;
				}
			}
			else if (eventId == 8)
			{
				// Event 8 pairs a born rival member whose column 16 is "0" with a random member of
				// the player's household.
				if (ShijiaIndex >= 0 && MemberClass == 0 && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0")
				{
					string event8Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event8FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event8MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// num11, column 17 of the rival member, sets the bar for the household member:
					// their column 16 must exceed both twice num11 and 40. So num11 = 25 needs
					// more than 50.
					float num11 = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][17]);
					// Negative scores block the event. Scores of zero still allow it, since this
					// branch has no percentage roll of its own.
					if (event8FamilyValue >= 0f && event8MemberValue >= 0f)
					{
						int householdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// The household member also needs column 6 at least OldFenjie[1] and
						// column 15 "0", and the rival member needs column 3 at least
						// OldFenjie[1]. Only one household member is drawn, and a failing pick is
						// not retried.
						if (int.Parse(Mainload.Member_now[householdIndex][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[householdIndex][15] == "0" && float.Parse(Mainload.Member_now[householdIndex][16]) > num11 * 2f && float.Parse(Mainload.Member_now[householdIndex][16]) > 40f && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[4][5]))
							{
								ZuZhang_ResolveShiJiaEvent(8, ShijiaIndex, 0, memberIndex, -1, 0, householdIndex, "null");
								return;
							}
							List<List<string>> event_now5 = Mainload.Event_now;
							List<string> event8Entry = new List<string>();
							event8Entry.Add("20");
							// The target side "-1@0@<name>" names the household member, since
							// family -1 is the player's house.
							event8Entry.Add(string.Concat(new string[]
							{
								"8|",
								ShijiaIndex.ToString(),
								"@0@",
								event8Name,
								"|-1@0@",
								Mainload.Member_now[householdIndex][0],
								"|null|0"
							}));
							event_now5.Add(event8Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 10 || eventId == 11 || eventId == 12)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					// Events 10 to 12 need a Fudi_now row whose column 0 has a first '|' field
					// equal to the first field of the rival family's column 5. The loop stops at
					// the first match.
					bool hasFudiMatch = false;
					string fudiKey = Mainload.ShiJia_Now[ShijiaIndex][5].Split(new char[]
					{
						'|'
					})[0];
					for (int i = 0; i < Mainload.Fudi_now.Count; i++)
					{
						if (Mainload.Fudi_now[i][0].Split(new char[]
						{
							'|'
						})[0] == fudiKey)
						{
							hasFudiMatch = true;
							break;
						}
					}
					if (hasFudiMatch)
					{
						float fudiFamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						float fudiMemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						string fudiMemberName = Mainload.Member_other[ShijiaIndex][memberIndex][0];
						// Example: family 50 and member 30 give 80 / 20 = 4%. The member also
						// needs column 16 "0" and column 3 at least OldFenjie[1].
						if (TrueRandom.GetRanom(100) < (fudiFamilyValue + fudiMemberValue) / 20f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								// The three ids share this code. eventId itself selects the
								// decision id and is written into the payload, so each id keeps
								// its own standing order.
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "null");
								return;
							}
							List<List<string>> event_now6 = Mainload.Event_now;
							List<string> fudiEntry = new List<string>();
							fudiEntry.Add("20");
							fudiEntry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								fudiMemberName,
								"|null|null|0"
							}));
							event_now6.Add(fudiEntry);
							return;
						}
					}
				}
			}
			else if (eventId == 13)
			{
				// The chance in percent equals FamilyData[2], capped at 10. A value of 3 gives 3%,
				// and any value from 10 up gives 10%. The same cap recurs in events 24, 28 and 29,
				// and a cap of 20 in event 61.
				int xiquChance = int.Parse(Mainload.FamilyData[2]);
				if (xiquChance > 10)
				{
					xiquChance = 10;
				}
				if (TrueRandom.GetRanom(100) < xiquChance)
				{
					// A random XiQu index is offered only if no XiQuHave_Now row has that index,
					// as text, in column 0. When it is already owned, no other index is tried.
					int xiquIndex = TrueRandom.GetRanom(Mainload.AllXiQu.Count);
					bool xiquOwned = false;
					for (int j = 0; j < Mainload.XiQuHave_Now.Count; j++)
					{
						if (Mainload.XiQuHave_Now[j][0] == xiquIndex.ToString())
						{
							xiquOwned = true;
							break;
						}
					}
					if (!xiquOwned)
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, "22@" + xiquIndex.ToString());
							return;
						}
						List<List<string>> event_now7 = Mainload.Event_now;
						List<string> event13Entry = new List<string>();
						event13Entry.Add("20");
						// Payload "13|3|null|22@<index>|0": the second field is the bare number 3,
						// not a party.
						event13Entry.Add(eventId.ToString() + "|3|null|22@" + xiquIndex.ToString() + "|0");
						event_now7.Add(event13Entry);
						return;
					}
				}
			}
			else if (eventId == 14)
			{
				// Events 14, 15 and 16 share one shape and differ only in the Time_now[1] window:
				// 1..2 here, 9..10 for 15 and 6..7 for 16, all inclusive. Each also needs the same
				// Fudi_now match as events 10 to 12.
				if (Mainload.Time_now[1] >= 1 && Mainload.Time_now[1] <= 2 && ShijiaIndex >= 0)
				{
					bool event14HasFudi = false;
					string event14FudiKey = Mainload.ShiJia_Now[ShijiaIndex][5].Split(new char[]
					{
						'|'
					})[0];
					for (int k = 0; k < Mainload.Fudi_now.Count; k++)
					{
						if (Mainload.Fudi_now[k][0].Split(new char[]
						{
							'|'
						})[0] == event14FudiKey)
						{
							event14HasFudi = true;
							break;
						}
					}
					if (event14HasFudi)
					{
						// event14Name stays "null" when the member fails the checks. In that case the
						// fire test below skips the event.
						float event14Chance = 0f;
						string event14Name = "null";
						// A born member must have column 16 "0" and column 3 at least
						// OldFenjie[1]. A spouse, meaning any MemberClass other than 0, is read
						// from Member_Other_qu, needs column 9 "0", and adds column 12 instead of
						// column 15.
						if (MemberClass == 0)
						{
							if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
							{
								event14Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
								// The family score counts five times as much as the member's.
								// Family 10 and member 30 give 80, and the fire test below divides
								// by 10 for an 8% chance.
								event14Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
							}
						}
						else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event14Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
							event14Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
						}
						if (event14Name != "null" && TrueRandom.GetRanom(100) < event14Chance / 10f)
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								// MemberClass is passed through so the resolver knows whether
								// memberIndex points into the born list or the spouse list.
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "null");
								return;
							}
							List<List<string>> event_now8 = Mainload.Event_now;
							List<string> event14Entry = new List<string>();
							event14Entry.Add("20");
							event14Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event14Name,
								"|null|null|0"
							}));
							event_now8.Add(event14Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 15)
			{
				// Same as event 14, with the window 9..10 on Time_now[1].
				if (Mainload.Time_now[1] >= 9 && Mainload.Time_now[1] <= 10 && ShijiaIndex >= 0)
				{
					bool event15HasFudi = false;
					string event15FudiKey = Mainload.ShiJia_Now[ShijiaIndex][5].Split(new char[]
					{
						'|'
					})[0];
					for (int l = 0; l < Mainload.Fudi_now.Count; l++)
					{
						if (Mainload.Fudi_now[l][0].Split(new char[]
						{
							'|'
						})[0] == event15FudiKey)
						{
							event15HasFudi = true;
							break;
						}
					}
					if (event15HasFudi)
					{
						float event15Chance = 0f;
						string event15Name = "null";
						if (MemberClass == 0)
						{
							if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
							{
								event15Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
								// Same weighting as event 14: five times the family score plus the
								// member score, divided by 10 in the fire test.
								event15Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
							}
						}
						else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event15Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
							event15Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
						}
						if (event15Name != "null" && TrueRandom.GetRanom(100) < event15Chance / 10f)
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "null");
								return;
							}
							List<List<string>> event_now9 = Mainload.Event_now;
							List<string> event15Entry = new List<string>();
							event15Entry.Add("20");
							event15Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event15Name,
								"|null|null|0"
							}));
							event_now9.Add(event15Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 16)
			{
				// Same as event 14, with the window 6..7 on Time_now[1].
				if (Mainload.Time_now[1] >= 6 && Mainload.Time_now[1] <= 7 && ShijiaIndex >= 0)
				{
					bool event16HasFudi = false;
					string event16FudiKey = Mainload.ShiJia_Now[ShijiaIndex][5].Split(new char[]
					{
						'|'
					})[0];
					for (int m = 0; m < Mainload.Fudi_now.Count; m++)
					{
						if (Mainload.Fudi_now[m][0].Split(new char[]
						{
							'|'
						})[0] == event16FudiKey)
						{
							event16HasFudi = true;
							break;
						}
					}
					if (event16HasFudi)
					{
						float event16Chance = 0f;
						string event16Name = "null";
						if (MemberClass == 0)
						{
							if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
							{
								event16Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
								event16Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
							}
						}
						else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event16Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
							event16Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) * 5f + float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
						}
						if (event16Name != "null" && TrueRandom.GetRanom(100) < event16Chance / 10f)
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "null");
								return;
							}
							List<List<string>> event_now10 = Mainload.Event_now;
							List<string> event16Entry = new List<string>();
							event16Entry.Add("20");
							event16Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event16Name,
								"|null|null|0"
							}));
							event_now10.Add(event16Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 17)
			{
				// Event 17 matches a born rival member with a household member whose field 4 has
				// the opposite value: "1" for the actor in column 2, "0" for the household member
				// in column 4.
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					float event17FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event17MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// This roll is generous. Family 10 and member 20 give 10 * 5 + 20 + 10 = 80,
					// so 80% pass, and a family score of 18 alone makes it certain. Both scores
					// must be non-negative, column 16 must be "0" or "16", and the household must
					// have more than one member.
					if (TrueRandom.GetRanom(100) < event17FamilyValue * 5f + event17MemberValue + 10f && event17FamilyValue >= 0f && event17MemberValue >= 0f && (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16") && Mainload.Member_now.Count > 1)
					{
						string event17Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
						// The actor needs column 3 in [OldFenjie[1], OldFenjie[2]), column 21 "0",
						// and field 4 of column 2 equal to "1".
						if (int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[ShijiaIndex][memberIndex][21] == "0" && Mainload.Member_other[ShijiaIndex][memberIndex][2].Split(new char[]
						{
							'|'
						})[4] == "1")
						{
							List<int> event17Candidates = new List<int>();
							// Only every fourth household member is examined, starting at a random
							// offset of 0..3. With 10 members and offset 2, only indices 2 and 6
							// are tested, and the rest cannot be chosen in this call.
							for (int n = TrueRandom.GetRanom(4); n < Mainload.Member_now.Count; n += 4)
							{
								// A candidate needs column 6 in [OldFenjie[1], OldFenjie[2]),
								// columns 26 and 15 equal to "0", field 4 of column 4 equal to
								// "0", and a first rank part other than "5".
								if (int.Parse(Mainload.Member_now[n][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[n][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[n][26] == "0" && Mainload.Member_now[n][15] == "0" && Mainload.Member_now[n][4].Split(new char[]
								{
									'|'
								})[4] == "0" && Mainload.Member_now[n][12].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] != "5")
								{
									event17Candidates.Add(n);
								}
							}
							if (event17Candidates.Count > 0)
							{
								// One candidate is drawn uniformly from those collected.
								int event17Target = event17Candidates[TrueRandom.GetRanom(event17Candidates.Count)];
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
								{
									// The member index passed here is looked up again from the
									// actor's name through FormulaData.Get_Memberindex instead of
									// using memberIndex. The household target goes in the
									// target-index slot, with target family -1.
									ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event17Name), -1, 0, event17Target, "null");
									return;
								}
								List<List<string>> event_now11 = Mainload.Event_now;
								List<string> event17Entry = new List<string>();
								event17Entry.Add("20");
								event17Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									ShijiaIndex.ToString(),
									"@",
									MemberClass.ToString(),
									"@",
									event17Name,
									"|-1@0@",
									Mainload.Member_now[event17Target][0],
									"|null|0"
								}));
								event_now11.Add(event17Entry);
								return;
							}
						}
					}
				}
			}
			else if (eventId == 18)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					// Event 18 looks inside the same rival family for a member whose field 9 of
					// column 2 holds the actor's name.
					float event18FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event18MemberValue = 0f;
					string event18Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					event18MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// Example: family 20 and member 40 give 60 / 10 = 6%. Column 16 must be "0" or
					// "16", and the player's household must have more than one member.
					if (TrueRandom.GetRanom(100) < (event18FamilyValue + event18MemberValue) / 10f && (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16") && Mainload.Member_now.Count > 1)
					{
						// The scan runs from index 0 and stops at the first qualifying member, so
						// when several match, the one earliest in the list is always chosen.
						for (int event18Target = 0; event18Target < Mainload.Member_other[ShijiaIndex].Count; event18Target++)
						{
							// Besides the name link, the match needs column 3 in [OldFenjie[1],
							// OldFenjie[2]), column 21 "0" and field 4 of column 2 "0".
							if (event18Name == Mainload.Member_other[ShijiaIndex][event18Target][2].Split(new char[]
							{
								'|'
							})[9] && int.Parse(Mainload.Member_other[ShijiaIndex][event18Target][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[ShijiaIndex][event18Target][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[ShijiaIndex][event18Target][21] == "0" && Mainload.Member_other[ShijiaIndex][event18Target][2].Split(new char[]
							{
								'|'
							})[4] == "0")
							{
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
								{
									// The target family equals ShijiaIndex here, since both sides
									// belong to the same house.
									ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event18Name), ShijiaIndex, 0, event18Target, "null");
									return;
								}
								List<List<string>> event_now12 = Mainload.Event_now;
								List<string> event18Entry = new List<string>();
								event18Entry.Add("20");
								event18Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									ShijiaIndex.ToString(),
									"@",
									MemberClass.ToString(),
									"@",
									event18Name,
									"|",
									ShijiaIndex.ToString(),
									"@0@",
									Mainload.Member_other[ShijiaIndex][event18Target][0],
									"|null|0"
								}));
								event_now12.Add(event18Entry);
								return;
							}
						}
					}
				}
			}
			else if (eventId == 19)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					string event19Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					// A random city is drawn first. Whether it takes the city-post path or the
					// sub-area path depends on the first field of that city's row 0, column 0.
					int cityIndex = TrueRandom.GetRanom(Mainload.All_City.Count);
					// event19Rank holds the '@' parts of the actor's first rank field. Its parts 0
					// to 2 decide which posts the actor may take.
					string[] event19Rank = Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					});
					float event19FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event19MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// A first field of "-1" in CityData_now[city][0][0] selects the city-level
					// path. Otherwise the else-branch below tries a sub-area of the same city.
					if (event19FamilyValue >= 0f && event19MemberValue >= 0f && (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16") && Mainload.CityData_now[cityIndex][0][0].Split(new char[]
					{
						'|'
					})[0] == "-1")
					{
						// City posts occupy slots 1 to 4 of row 0. One slot is drawn, and it must
						// hold exactly "-2|null"; no other slot is tried.
						int cityPostSlot = TrueRandom.GetRanom(4) + 1;
						if (Mainload.CityData_now[cityIndex][0][cityPostSlot] == "-2|null")
						{
							if (cityPostSlot == 1)
							{
								// Slot 1 accepts an actor ranked 5@3@0, 5@2@1, 5@2@2 or 5@2@3.
								if (event19Rank[0] == "5" && (event19Rank[1] == "3" && event19Rank[2] == "0" || (event19Rank[1] == "2" && event19Rank[2] == "1") || (event19Rank[1] == "2" && event19Rank[2] == "2") || (event19Rank[1] == "2" && event19Rank[2] == "3")))
								{
									// Household members are sampled with a stride of 3 from a
									// random start of 0..2, so about a third of them are checked.
									// The first one at or above OldFenjie[1] whose rank is 5@4@2
									// lets the event fire.
									for (int firstSlotMember = TrueRandom.GetRanom(3); firstSlotMember < Mainload.Member_now.Count; firstSlotMember += 3)
									{
										if (int.Parse(Mainload.Member_now[firstSlotMember][6]) >= Mainload.OldFenjie[1])
										{
											string[] firstSlotMemberRank = Mainload.Member_now[firstSlotMember][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											});
											if (firstSlotMemberRank[0] == "5" && firstSlotMemberRank[1] == "4" && firstSlotMemberRank[2] == "2")
											{
												if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
												{
													// Argument block "1@5@3@1@<city>@-1". The final -1
													// marks a city post, where the area paths below
													// write an area index.
													ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event19Name), -1, 0, -1, "1@5@3@1@" + cityIndex.ToString() + "@-1");
													return;
												}
												List<List<string>> event_now13 = Mainload.Event_now;
												List<string> firstSlotEntry = new List<string>();
												firstSlotEntry.Add("20");
												firstSlotEntry.Add(string.Concat(new string[]
												{
													eventId.ToString(),
													"|",
													ShijiaIndex.ToString(),
													"@",
													MemberClass.ToString(),
													"@",
													event19Name,
													"|null|1@5@3@1@",
													cityIndex.ToString(),
													"@-1|0"
												}));
												event_now13.Add(firstSlotEntry);
												return;
											}
										}
									}
								}
							}
							else if (event19Rank[0] == "5" && ((event19Rank[1] == "2" && event19Rank[2] == "0") || (event19Rank[1] == "1" && event19Rank[2] == "1")))
							{
								for (int citySlotMember = TrueRandom.GetRanom(3); citySlotMember < Mainload.Member_now.Count; citySlotMember += 3)
								{
									if (int.Parse(Mainload.Member_now[citySlotMember][6]) >= Mainload.OldFenjie[1])
									{
										string[] citySlotMemberRank = Mainload.Member_now[citySlotMember][12].Split(new char[]
										{
											'|'
										})[0].Split(new char[]
										{
											'@'
										});
										// Here the household member may be ranked 5@4@2, or 5@3@1
										// with part 3 equal to this city index.
										if ((citySlotMemberRank[0] == "5" && citySlotMemberRank[1] == "4" && citySlotMemberRank[2] == "2") || (citySlotMemberRank[0] == "5" && citySlotMemberRank[1] == "3" && citySlotMemberRank[2] == "1" && citySlotMemberRank[3] == cityIndex.ToString()))
										{
											if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
											{
												// In this payload, slot 2..4 is encoded as cityPostSlot -
												// 1, giving 1..3.
												ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event19Name), -1, 0, -1, "1@5@2@" + (cityPostSlot - 1).ToString() + "@" + cityIndex.ToString() + "@-1");
												return;
											}
											List<List<string>> event_now14 = Mainload.Event_now;
											List<string> citySlotEntry = new List<string>();
											citySlotEntry.Add("20");
											citySlotEntry.Add(string.Concat(new string[]
											{
												eventId.ToString(),
												"|",
												ShijiaIndex.ToString(),
												"@",
												MemberClass.ToString(),
												"@",
												event19Name,
												"|null|1@5@2@",
												(cityPostSlot - 1).ToString(),
												"@",
												cityIndex.ToString(),
												"@-1|0"
											}));
											event_now14.Add(citySlotEntry);
											return;
										}
									}
								}
							}
						}
					}
					else if (event19FamilyValue >= 0f && event19MemberValue >= 0f && (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16"))
					{
						// Draws a sub-area index in 0..Count-2. Its data sits at areaIndex + 1,
						// because entry 0 is the city itself.
						int areaIndex = TrueRandom.GetRanom(Mainload.CityData_now[cityIndex].Count - 1);
						// The area's column 5 must have "-1" as its first field, the same marker
						// the city path reads from row 0.
						if (Mainload.CityData_now[cityIndex][areaIndex + 1][5].Split(new char[]
						{
							'|'
						})[0] == "-1")
						{
							// Area posts use slots 0..2 of the area row, and the drawn slot must
							// hold "-2|null".
							int areaPostSlot = TrueRandom.GetRanom(3);
							if (Mainload.CityData_now[cityIndex][areaIndex + 1][areaPostSlot] == "-2|null")
							{
								if (areaPostSlot == 0)
								{
									// Slot 0 accepts an actor ranked 5@1@0, 5@0@1 or 5@0@2.
									if (event19Rank[0] == "5" && ((event19Rank[1] == "1" && event19Rank[2] == "0") || (event19Rank[1] == "0" && event19Rank[2] == "1") || (event19Rank[1] == "0" && event19Rank[2] == "2")))
									{
										for (int areaFirstSlotMember = TrueRandom.GetRanom(3); areaFirstSlotMember < Mainload.Member_now.Count; areaFirstSlotMember += 3)
										{
											if (int.Parse(Mainload.Member_now[areaFirstSlotMember][6]) >= Mainload.OldFenjie[1])
											{
												string[] areaFirstSlotMemberRank = Mainload.Member_now[areaFirstSlotMember][12].Split(new char[]
												{
													'|'
												})[0].Split(new char[]
												{
													'@'
												});
												// Household match: 5@4@2, or 5@3@1 with part 3 equal
												// to the city index.
												if ((areaFirstSlotMemberRank[0] == "5" && areaFirstSlotMemberRank[1] == "4" && areaFirstSlotMemberRank[2] == "2") || (areaFirstSlotMemberRank[0] == "5" && areaFirstSlotMemberRank[1] == "3" && areaFirstSlotMemberRank[2] == "1" && areaFirstSlotMemberRank[3] == cityIndex.ToString()))
												{
													if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
													{
														// The argument "1@5@1@1@<city>@<area>" carries the
														// area index without the +1 row offset.
														ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event19Name), -1, 0, -1, "1@5@1@1@" + cityIndex.ToString() + "@" + areaIndex.ToString());
														return;
													}
													List<List<string>> event_now15 = Mainload.Event_now;
													List<string> areaFirstSlotEntry = new List<string>();
													areaFirstSlotEntry.Add("20");
													areaFirstSlotEntry.Add(string.Concat(new string[]
													{
														eventId.ToString(),
														"|",
														ShijiaIndex.ToString(),
														"@",
														MemberClass.ToString(),
														"@",
														event19Name,
														"|null|1@5@1@1@",
														cityIndex.ToString(),
														"@",
														areaIndex.ToString(),
														"|0"
													}));
													event_now15.Add(areaFirstSlotEntry);
													return;
												}
											}
										}
									}
								}
								else if (event19Rank[0] == "5" && event19Rank[1] == "0" && event19Rank[2] == "0")
								{
									for (int areaSlotMember = TrueRandom.GetRanom(3); areaSlotMember < Mainload.Member_now.Count; areaSlotMember += 3)
									{
										if (int.Parse(Mainload.Member_now[areaSlotMember][6]) >= Mainload.OldFenjie[1])
										{
											string[] areaSlotMemberRank = Mainload.Member_now[areaSlotMember][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											});
											// A third household option appears here: 5@1@1 with
											// part 3 equal to the city and part 4 equal to this
											// area.
											if ((areaSlotMemberRank[0] == "5" && areaSlotMemberRank[1] == "4" && areaSlotMemberRank[2] == "2") || (areaSlotMemberRank[0] == "5" && areaSlotMemberRank[1] == "3" && areaSlotMemberRank[2] == "1" && areaSlotMemberRank[3] == cityIndex.ToString()) || (areaSlotMemberRank[0] == "5" && areaSlotMemberRank[1] == "1" && areaSlotMemberRank[2] == "1" && areaSlotMemberRank[3] == cityIndex.ToString() && areaSlotMemberRank[4] == areaIndex.ToString()))
											{
												if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
												{
													// areaPostSlot is written as drawn (1 or 2), while
													// the city path writes its slot minus 1.
													ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, event19Name), -1, 0, -1, string.Concat(new string[]
													{
														"1@5@0@",
														areaPostSlot.ToString(),
														"@",
														cityIndex.ToString(),
														"@",
														areaIndex.ToString()
													}));
													return;
												}
												List<List<string>> event_now16 = Mainload.Event_now;
												List<string> areaSlotEntry = new List<string>();
												areaSlotEntry.Add("20");
												areaSlotEntry.Add(string.Concat(new string[]
												{
													eventId.ToString(),
													"|",
													ShijiaIndex.ToString(),
													"@",
													MemberClass.ToString(),
													"@",
													event19Name,
													"|null|1@5@0@",
													areaPostSlot.ToString(),
													"@",
													cityIndex.ToString(),
													"@",
													areaIndex.ToString(),
													"|0"
												}));
												event_now16.Add(areaSlotEntry);
												return;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (eventId == 21 || eventId == 22)
			{
				// Events 21 and 22 use the same actor rules as event 14, but the chance is the
				// plain sum of the scores divided by 20. Family 40 and member 60 give 5%.
				if (ShijiaIndex >= 0)
				{
					float event21Chance = 0f;
					string event21Name = "null";
					if (MemberClass == 0)
					{
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							event21Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							event21Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) + float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
					{
						event21Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						event21Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) + float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					if (event21Name != "null" && TrueRandom.GetRanom(100) < event21Chance / 20f)
					{
						// The first war in WarEvent_Now whose column 0 equals this family index as
						// text is used. If no war matches, the branch ends with no event.
						for (int warIndex = 0; warIndex < Mainload.WarEvent_Now.Count; warIndex++)
						{
							if (Mainload.WarEvent_Now[warIndex][0] == ShijiaIndex.ToString())
							{
								// Fields 0 and 1 of the war's column 3 are copied verbatim into
								// "18@<first>@<second>@0".
								string warFirstPart = Mainload.WarEvent_Now[warIndex][3].Split(new char[]
								{
									'|'
								})[0];
								string warSecondPart = Mainload.WarEvent_Now[warIndex][3].Split(new char[]
								{
									'|'
								})[1];
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
								{
									ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, string.Concat(new string[]
									{
										"18@",
										warFirstPart,
										"@",
										warSecondPart,
										"@0"
									}));
									return;
								}
								List<List<string>> event_now17 = Mainload.Event_now;
								List<string> event21Entry = new List<string>();
								event21Entry.Add("20");
								event21Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									ShijiaIndex.ToString(),
									"@",
									MemberClass.ToString(),
									"@",
									event21Name,
									"|null|18@",
									warFirstPart,
									"@",
									warSecondPart,
									"@0|0"
								}));
								event_now17.Add(event21Entry);
								return;
							}
						}
					}
				}
			}
			else if (eventId == 24)
			{
				// The chance is capped at 10% as in event 13, and FamilyData[5] must also be
				// positive.
				int event24Chance = int.Parse(Mainload.FamilyData[2]);
				if (event24Chance > 10)
				{
					event24Chance = 10;
				}
				if (TrueRandom.GetRanom(100) < event24Chance && int.Parse(Mainload.FamilyData[5]) > 0)
				{
					// A random prop id from PropIDForHanMen and text20, a value from 80 to 119,
					// form the argument "5@<prop>@1@<text20>".
					int hanMenPropId = Mainload.PropIDForHanMen[TrueRandom.GetRanom(Mainload.PropIDForHanMen.Count)];
					string text20 = (TrueRandom.GetRanom(40) + 80).ToString();
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
					{
						ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
						{
							"5@",
							hanMenPropId.ToString(),
							"@1@",
							text20
						}));
						return;
					}
					List<List<string>> event_now18 = Mainload.Event_now;
					List<string> event24Entry = new List<string>();
					event24Entry.Add("20");
					// The second payload field is the bare number 3 here. Events 28 and 29 write 1
					// in the same place.
					event24Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|3|null|5@",
						hanMenPropId.ToString(),
						"@1@",
						text20,
						"|0"
					}));
					event_now18.Add(event24Entry);
					return;
				}
			}
			else if (eventId == 25)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					// Event 25: the chance is (family + member) / 10, with column 16 "0" and
					// column 3 at least OldFenjie[1]. Family 40 and member 40 give 8%.
					float event25FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event25MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					if (TrueRandom.GetRanom(100) < (event25FamilyValue + event25MemberValue) / 10f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
							return;
						}
						List<List<string>> event_now19 = Mainload.Event_now;
						List<string> event25Entry = new List<string>();
						event25Entry.Add("20");
						event25Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@0@",
							Mainload.Member_other[ShijiaIndex][memberIndex][0],
							"|null|null|0"
						}));
						event_now19.Add(event25Entry);
						return;
					}
				}
			}
			else if (eventId == 26)
			{
				if (ShijiaIndex >= 0)
				{
					string event26Name = "null";
					// The chance starts from the family score, and the member's score is added in
					// either class branch below.
					float event26Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					if (MemberClass == 0)
					{
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							event26Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
						}
						// The member's score is added even when the member fails the checks.
						// event26Name then stays "null" and blocks the event.
						event26Chance += float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					}
					else if (MemberClass == 1)
					{
						if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event26Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						}
						event26Chance += float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// The sum is divided by 40, so family 60 and member 60 give 3%. FamilyData[2]
					// must also be at least column 2 of the rival family row.
					if (event26Name != "null" && TrueRandom.GetRanom(100) < event26Chance / 40f && int.Parse(Mainload.FamilyData[2]) >= int.Parse(Mainload.ShiJia_Now[ShijiaIndex][2]))
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
							return;
						}
						List<List<string>> event_now20 = Mainload.Event_now;
						List<string> event26Entry = new List<string>();
						event26Entry.Add("20");
						event26Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@0@",
							event26Name,
							"|null|null|0"
						}));
						event_now20.Add(event26Entry);
						return;
					}
				}
			}
			else if (eventId == 27)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					float event27FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event27MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// statPair 0, 1 or 2 picks which pair of stats must both reach 20: actor
					// column 4 with household column 7, actor column 5 with column 8, or actor
					// column 7 with column 10.
					string statPair = TrueRandom.GetRanom(3).ToString();
					bool statsQualify = false;
					int event27HouseholdIndex = -1;
					float num40 = 0f;
					float num41 = 0f;
					float num42 = 0f;
					// The household member is drawn once. With an empty household,
					// event27HouseholdIndex stays -1, statsQualify stays false and the event
					// cannot fire.
					if (Mainload.Member_now.Count > 0)
					{
						event27HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// The drawn household member must be at least OldFenjie[0] and have field
						// 15 "0". Otherwise event27HouseholdIndex is reset and the event cannot fire.
						if (int.Parse(Mainload.Member_now[event27HouseholdIndex][6]) < Mainload.OldFenjie[0] || Mainload.Member_now[event27HouseholdIndex][15] != "0")
						{
							event27HouseholdIndex = -1;
						}
						else
						{
							num40 = float.Parse(Mainload.Member_now[event27HouseholdIndex][7]);
							num41 = float.Parse(Mainload.Member_now[event27HouseholdIndex][8]);
							num42 = float.Parse(Mainload.Member_now[event27HouseholdIndex][10]);
						}
					}
					if (event27HouseholdIndex >= 0)
					{
						if (statPair == "0")
						{
							if (float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][4]) >= 20f && num40 >= 20f)
							{
								statsQualify = true;
							}
						}
						else if (statPair == "1")
						{
							if (float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][5]) >= 20f && num41 >= 20f)
							{
								statsQualify = true;
							}
						}
						else if (statPair == "2")
						{
							if (float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][7]) >= 20f && num42 >= 20f)
							{
								statsQualify = true;
							}
						}
					}
					// Example: family 30 and member 50 give 80 / 20 = 4%. This roll is reached
					// only after the stat pair qualified.
					if (statsQualify && TrueRandom.GetRanom(100) < (event27FamilyValue + event27MemberValue) / 20f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							// The chosen stat pair travels as "11@<statPair>", and the household
							// member goes in the target-index slot.
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 0, memberIndex, -1, 0, event27HouseholdIndex, "11@" + statPair);
							return;
						}
						List<List<string>> event_now21 = Mainload.Event_now;
						List<string> event27Entry = new List<string>();
						event27Entry.Add("20");
						event27Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@0@",
							Mainload.Member_other[ShijiaIndex][memberIndex][0],
							"|-1@0@",
							Mainload.Member_now[event27HouseholdIndex][0],
							"|11@",
							statPair,
							"|0"
						}));
						event_now21.Add(event27Entry);
						return;
					}
				}
			}
			else if (eventId == 28)
			{
				// Same pattern as event 24, drawing from PropIDForDanYao.
				int event28Chance = int.Parse(Mainload.FamilyData[2]);
				if (event28Chance > 10)
				{
					event28Chance = 10;
				}
				if (TrueRandom.GetRanom(100) < event28Chance && int.Parse(Mainload.FamilyData[5]) > 0)
				{
					int danYaoPropId = Mainload.PropIDForDanYao[TrueRandom.GetRanom(Mainload.PropIDForDanYao.Count)];
					string text23 = (TrueRandom.GetRanom(40) + 80).ToString();
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
					{
						ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
						{
							"5@",
							danYaoPropId.ToString(),
							"@1@",
							text23
						}));
						return;
					}
					List<List<string>> event_now22 = Mainload.Event_now;
					List<string> event28Entry = new List<string>();
					event28Entry.Add("20");
					event28Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|1|null|5@",
						danYaoPropId.ToString(),
						"@1@",
						text23,
						"|0"
					}));
					event_now22.Add(event28Entry);
					return;
				}
			}
			else if (eventId == 29)
			{
				// Same pattern as event 28, drawing from PropIDForFuZhou.
				int event29Chance = int.Parse(Mainload.FamilyData[2]);
				if (event29Chance > 10)
				{
					event29Chance = 10;
				}
				if (TrueRandom.GetRanom(100) < event29Chance && int.Parse(Mainload.FamilyData[5]) > 0)
				{
					int fuZhouPropId = Mainload.PropIDForFuZhou[TrueRandom.GetRanom(Mainload.PropIDForFuZhou.Count)];
					string text24 = (TrueRandom.GetRanom(40) + 80).ToString();
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
					{
						ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
						{
							"5@",
							fuZhouPropId.ToString(),
							"@1@",
							text24
						}));
						return;
					}
					List<List<string>> event_now23 = Mainload.Event_now;
					List<string> event29Entry = new List<string>();
					event29Entry.Add("20");
					event29Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|1|null|5@",
						fuZhouPropId.ToString(),
						"@1@",
						text24,
						"|0"
					}));
					event_now23.Add(event29Entry);
					return;
				}
			}
			else if (eventId == 30)
			{
				// Event 30 is a 1-in-100 roll for a household born member with column 6 under
				// OldFenjie[1] and column 15 "0".
				if (ShijiaIndex == -1 && MemberClass == 0 && TrueRandom.GetRanom(100) < 1 && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[1] && Mainload.Member_now[memberIndex][15] == "0")
				{
					// The buff id is converted to text so it can be compared with the ids stored
					// in column 23.
					string suanMingBuffId = Mainload.Buff_SuanMing[TrueRandom.GetRanom(Mainload.Buff_SuanMing.Count)].ToString();
					bool buffBlocked = false;
					// Column 23 is either "null" or a '|' list of "id@value" entries. The buff is
					// blocked if its id is already present.
					if (Mainload.Member_now[memberIndex][23] != "null")
					{
						foreach (string buffEntry in Mainload.Member_now[memberIndex][23].Split(new char[]
						{
							'|'
						}))
						{
							if (buffEntry.Split(new char[]
							{
								'@'
							})[0] == suanMingBuffId)
							{
								buffBlocked = true;
								break;
							}
						}
					}
					// Buffs "4" and "5" also depend on field 4 of column 4: "4" is blocked when
					// that field is "0", and "5" when it is "1".
					if (suanMingBuffId == "4" && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[4] == "0")
					{
						buffBlocked = true;
					}
					else if (suanMingBuffId == "5" && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[4] == "1")
					{
						buffBlocked = true;
					}
					if (!buffBlocked)
					{
						// The buff is written before the standing-order check, so it applies
						// whether the event is then resolved or queued. Example: "3@-1" becomes
						// "3@-1|7@-1" when buff 7 is added.
						if (Mainload.Member_now[memberIndex][23] == "null")
						{
							Mainload.Member_now[memberIndex][23] = suanMingBuffId + "@-1";
						}
						else
						{
							Mainload.Member_now[memberIndex][23] = Mainload.Member_now[memberIndex][23] + "|" + suanMingBuffId + "@-1";
						}
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							// The household member goes in the target-index slot, and the argument
							// "15@<buff>" names the buff.
							ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, memberIndex, "15@" + suanMingBuffId);
							return;
						}
						List<List<string>> event_now24 = Mainload.Event_now;
						List<string> event30Entry = new List<string>();
						event30Entry.Add("20");
						// Payload "30|1|-1@0@<name>|15@<buff>|0": the bare 1 comes before the
						// household member, who is the target side.
						event30Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|1|-1@0@",
							Mainload.Member_now[memberIndex][0],
							"|15@",
							suanMingBuffId,
							"|0"
						}));
						event_now24.Add(event30Entry);
						return;
					}
				}
			}
			else if (eventId == 32)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					// The amount runs from 300000 to 600000 in steps of 100000. It is drawn before
					// the roll, whether or not it is used.
					int event32Amount = (TrueRandom.GetRanom(4) + 3) * 100000;
					string event32Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event32FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event32MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// Event 32: the chance is (family + member) / 10, with column 16 "0", no rank
					// starting with "5", and column 3 at least OldFenjie[1].
					if (TrueRandom.GetRanom(100) < (event32FamilyValue + event32MemberValue) / 10f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "0@" + event32Amount.ToString());
							return;
						}
						List<List<string>> event_now25 = Mainload.Event_now;
						List<string> event32Entry = new List<string>();
						event32Entry.Add("20");
						event32Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@",
							MemberClass.ToString(),
							"@",
							event32Name,
							"|null|0@",
							event32Amount.ToString(),
							"|0"
						}));
						event_now25.Add(event32Entry);
						return;
					}
				}
			}
			else if (eventId == 33)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					// Same amount and tests as event 32, but divided by 20, so half the chance.
					int event33Amount = (TrueRandom.GetRanom(4) + 3) * 100000;
					string event33Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event33FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event33MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					if (TrueRandom.GetRanom(100) < (event33FamilyValue + event33MemberValue) / 20f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, "0@" + event33Amount.ToString());
							return;
						}
						List<List<string>> event_now26 = Mainload.Event_now;
						List<string> event33Entry = new List<string>();
						event33Entry.Add("20");
						event33Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@",
							MemberClass.ToString(),
							"@",
							event33Name,
							"|null|0@",
							event33Amount.ToString(),
							"|0"
						}));
						event_now26.Add(event33Entry);
						return;
					}
				}
			}
			else if (eventId == 35)
			{
				if (ShijiaIndex >= 0 && MemberClass == 0)
				{
					string event35Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
					float event35FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					float event35MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
					// Event 35 wants column 16 "16", where event 32 wants "0". Family 30 and
					// member 30 give 6%.
					if (TrueRandom.GetRanom(100) < (event35FamilyValue + event35MemberValue) / 10f && Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_now.Count > 0)
					{
						int event35HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// The random household member needs column 7 at least 30 and column 6 at
						// least OldFenjie[0]. Column 6 is parsed as a float here.
						if (float.Parse(Mainload.Member_now[event35HouseholdIndex][7]) >= 30f && float.Parse(Mainload.Member_now[event35HouseholdIndex][6]) >= Mainload.OldFenjie[0])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, event35HouseholdIndex, "null");
								return;
							}
							List<List<string>> event_now27 = Mainload.Event_now;
							List<string> event35Entry = new List<string>();
							event35Entry.Add("20");
							event35Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event35Name,
								"|-1@0@",
								Mainload.Member_now[event35HouseholdIndex][0],
								"|null|0"
							}));
							event_now27.Add(event35Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 36)
			{
				if (ShijiaIndex >= 0)
				{
					string event36Name = "null";
					float event36FamilyValue = 0f;
					float event36MemberValue = 0f;
					if (MemberClass == 0)
					{
						// A born member qualifies with column 16 "0", column 3 at least
						// OldFenjie[1], and either no rank starting with "5" or a "5" rank whose
						// part 2 is "0".
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] != "5" || (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] == "0")))
						{
							event36Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							event36FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
							event36MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
					{
						event36Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						event36FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						event36MemberValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// The fire test does not check event36Name. A member who failed the checks adds 0
					// to the chance, so the roll never succeeds.
					if (TrueRandom.GetRanom(100) < (event36FamilyValue + event36MemberValue) / 10f && Mainload.Member_now.Count > 0)
					{
						int event36HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// The household member needs column 9 at least 30 and column 6 at least
						// OldFenjie[1]. Only one member is drawn, with no retry.
						if (float.Parse(Mainload.Member_now[event36HouseholdIndex][9]) >= 30f && float.Parse(Mainload.Member_now[event36HouseholdIndex][6]) >= Mainload.OldFenjie[1])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, event36HouseholdIndex, "null");
								return;
							}
							List<List<string>> event_now28 = Mainload.Event_now;
							List<string> event36Entry = new List<string>();
							event36Entry.Add("20");
							event36Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event36Name,
								"|-1@0@",
								Mainload.Member_now[event36HouseholdIndex][0],
								"|null|0"
							}));
							event_now28.Add(event36Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 37)
			{
				if (ShijiaIndex >= 0)
				{
					string event37Name = "null";
					float event37FamilyValue = 0f;
					float event37MemberValue = 0f;
					if (MemberClass == 0)
					{
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							event37Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							event37FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
							event37MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
					{
						event37Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						event37FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						event37MemberValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// Scores left at 0 block this roll the same way as in event 36. The household
					// member is tested on column 10 instead of column 9.
					if (TrueRandom.GetRanom(100) < (event37FamilyValue + event37MemberValue) / 10f && Mainload.Member_now.Count > 0)
					{
						int event37HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						if (float.Parse(Mainload.Member_now[event37HouseholdIndex][10]) >= 30f && float.Parse(Mainload.Member_now[event37HouseholdIndex][6]) >= Mainload.OldFenjie[1])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, event37HouseholdIndex, "null");
								return;
							}
							List<List<string>> event_now29 = Mainload.Event_now;
							List<string> event37Entry = new List<string>();
							event37Entry.Add("20");
							event37Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event37Name,
								"|-1@0@",
								Mainload.Member_now[event37HouseholdIndex][0],
								"|null|0"
							}));
							event_now29.Add(event37Entry);
							return;
						}
					}
				}
			}
			else if (eventId == 38 || eventId == 39)
			{
				if (ShijiaIndex >= 0)
				{
					// propId is the first '|' field of a random entry of PropPrice_Now[0].
					// propCost runs from 300 to 1000 in steps of 100, and text32 from 80 to 119.
					int propId = int.Parse(Mainload.PropPrice_Now[0][TrueRandom.GetRanom(Mainload.PropPrice_Now[0].Count)].Split(new char[]
					{
						'|'
					})[0]);
					int propCost = (TrueRandom.GetRanom(8) + 3) * 100;
					string text32 = (TrueRandom.GetRanom(40) + 80).ToString();
					string propEventName = "null";
					float propEventFamilyValue = 0f;
					float propEventMemberValue = 0f;
					if (MemberClass == 0)
					{
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] != "5" || (Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] == "5" && Mainload.Member_other[ShijiaIndex][memberIndex][9].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[2] == "0")))
						{
							propEventName = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							propEventFamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
							propEventMemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
					{
						propEventName = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						propEventFamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						propEventMemberValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// Event 38 also needs FamilyData[5] at least propCost; event 39 skips that
					// test. Family 40 and member 20 give 6%.
					if (TrueRandom.GetRanom(100) < (propEventFamilyValue + propEventMemberValue) / 10f && ((eventId == 38 && int.Parse(Mainload.FamilyData[5]) >= propCost) || eventId == 39))
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, -1, 0, -1, string.Concat(new string[]
							{
								"5@",
								propId.ToString(),
								"@",
								propCost.ToString(),
								"@",
								text32
							}));
							return;
						}
						List<List<string>> event_now30 = Mainload.Event_now;
						List<string> propEventEntry = new List<string>();
						propEventEntry.Add("20");
						propEventEntry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@",
							MemberClass.ToString(),
							"@",
							propEventName,
							"|null|5@",
							propId.ToString(),
							"@",
							propCost.ToString(),
							"@",
							text32,
							"|0"
						}));
						event_now30.Add(propEventEntry);
						return;
					}
				}
			}
			else if (eventId == 40)
			{
				// Event 40 takes a royal born member with column 15 "0" and column 3 at least
				// OldFenjie[1]. The chance is FamilyData[4] times 20, so 2 gives 40% and 5 or more
				// is certain.
				if (ShijiaIndex == -2 && MemberClass == 0 && TrueRandom.GetRanom(100) < float.Parse(Mainload.FamilyData[4]) * 20f && Mainload.Member_King[memberIndex][15] == "0" && int.Parse(Mainload.Member_King[memberIndex][3]) >= Mainload.OldFenjie[1])
				{
					string event40Name = Mainload.Member_King[memberIndex][0];
					int event40City = TrueRandom.GetRanom(Mainload.All_City.Count);
					int event40Area = -1;
					string[] postHolder = new string[]
					{
						"-2",
						"null"
					};
					// Draws 16..99 (84 in 100) aim at a sub-area, and the rest at the city. The
					// area count is the number of '|' items after the '~' in Text_City for this
					// city, in the SetData[4] column; three items give area 0, 1 or 2.
					if (TrueRandom.GetRanom(100) > 15)
					{
						event40Area = TrueRandom.GetRanom(AllText.Text_City[event40City][Mainload.SetData[4]].Split(new char[]
						{
							'~'
						})[1].Split(new char[]
						{
							'|'
						}).Length);
					}
					if (event40Area == -1)
					{
						if (Mainload.CityData_now[event40City][0][0].Split(new char[]
						{
							'|'
						})[0] == "-1")
						{
							// City posts are slots 1 to 4 of row 0, and area posts are slots 0 to
							// 2 of the area row, as in event 19.
							int event40CitySlot = TrueRandom.GetRanom(4) + 1;
							postHolder = Mainload.CityData_now[event40City][0][event40CitySlot].Split(new char[]
							{
								'|'
							});
						}
					}
					else if (Mainload.CityData_now[event40City][event40Area + 1][5].Split(new char[]
					{
						'|'
					})[0] == "-1")
					{
						int event40AreaSlot = TrueRandom.GetRanom(3);
						postHolder = Mainload.CityData_now[event40City][event40Area + 1][event40AreaSlot].Split(new char[]
						{
							'|'
						});
					}
					// postHolder starts as "-2|null", so when no post-holder was found this check
					// fails and the event is skipped.
					if (int.Parse(postHolder[0]) >= 0)
					{
						// postHolder[0] is the holder's family index and postHolder[1] is their
						// name.
						int holderShijia = int.Parse(postHolder[0]);
						string holderName = postHolder[1];
						// The holder is looked up by name in their family's born list.
						for (int holderIndex = 0; holderIndex < Mainload.Member_other[holderShijia].Count; holderIndex++)
						{
							if (Mainload.Member_other[holderShijia][holderIndex][0] == postHolder[1])
							{
								if (Mainload.Member_other[holderShijia][holderIndex][13] != "null")
								{
									string[] holderEvents = Mainload.Member_other[holderShijia][holderIndex][13].Split(new char[]
									{
										'|'
									});
									// Column 13 lists the holder's events as '|'-joined entries
									// whose '@' part 0 indexes AllMemberEventData. The first entry
									// whose row has column 7 equal to "3" is used.
									for (int holderEventIndex = 0; holderEventIndex < holderEvents.Length; holderEventIndex++)
									{
										if (Mainload.AllMemberEventData[int.Parse(holderEvents[holderEventIndex].Split(new char[]
										{
											'@'
										})[0])][7] == "3")
										{
											if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
											{
												ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, holderShijia, 0, holderIndex, "2@" + holderEvents[holderEventIndex]);
												return;
											}
											List<List<string>> event_now31 = Mainload.Event_now;
											List<string> event40Entry = new List<string>();
											event40Entry.Add("20");
											event40Entry.Add(string.Concat(new string[]
											{
												eventId.ToString(),
												"|",
												ShijiaIndex.ToString(),
												"@",
												MemberClass.ToString(),
												"@",
												event40Name,
												"|",
												holderShijia.ToString(),
												"@0@",
												holderName,
												"|2@",
												holderEvents[holderEventIndex],
												"|0"
											}));
											event_now31.Add(event40Entry);
											return;
										}
									}
								}
								// The method returns once the named holder is found, whether or
								// not a kind-3 event was present, so a later member with the same
								// name is never reached.
								return;
							}
						}
					}
				}
			}
			else if (eventId == 43)
			{
				// Event 43 needs a household spouse, a 30% roll, and a negative first field in
				// column 31 of Member_qu.
				if (ShijiaIndex == -1 && MemberClass == 1 && Mainload.Member_qu.Count > 0 && TrueRandom.GetRanom(100) < 30 && float.Parse(Mainload.Member_qu[memberIndex][31].Split(new char[]
				{
					'|'
				})[0]) < 0f)
				{
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
					{
						ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 1, memberIndex, -1, 0, -1, "null");
						return;
					}
					List<List<string>> event_now32 = Mainload.Event_now;
					List<string> event43Entry = new List<string>();
					event43Entry.Add("20");
					event43Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|-1@1@",
						Mainload.Member_qu[memberIndex][0],
						"|null|null|0"
					}));
					event_now32.Add(event43Entry);
					return;
				}
			}
			else if (eventId == 47)
			{
				if (ShijiaIndex >= 0)
				{
					string event47Name = "null";
					float event47FamilyValue = 0f;
					float event47MemberValue = 0f;
					if (MemberClass == 0)
					{
						// Field 8 of column 2 must be "11" for either class, and a born member may
						// have column 16 "0" or "16".
						if ((Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" || Mainload.Member_other[ShijiaIndex][memberIndex][16] == "16") && (int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[ShijiaIndex][memberIndex][2].Split(new char[]
						{
							'|'
						})[8] == "11"))
						{
							event47Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							event47FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
							event47MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split(new char[]
					{
						'|'
					})[8] == "11")
					{
						event47Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						event47FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						event47MemberValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// Nothing here checks event47Name. A member who failed the checks adds 0 to the
					// chance, so the roll cannot succeed.
					if (TrueRandom.GetRanom(100) < (event47FamilyValue + event47MemberValue) / 20f)
					{
						// As in event 3, a random relation pair must carry a negative value, and
						// only rival targets (family 0 or above) are handled.
						string[] event47Relations = Mainload.ShiJia_Now[ShijiaIndex][8].Split(new char[]
						{
							'|'
						});
						int event47RelationIndex = TrueRandom.GetRanom(event47Relations.Length);
						if (float.Parse(event47Relations[event47RelationIndex].Split(new char[]
						{
							'@'
						})[1]) < 0f)
						{
							int event47TargetShijia = int.Parse(event47Relations[event47RelationIndex].Split(new char[]
							{
								'@'
							})[0]);
							int event47TargetIndex = -1;
							if (event47TargetShijia >= 0 && Mainload.Member_other[event47TargetShijia].Count > 0)
							{
								event47TargetIndex = TrueRandom.GetRanom(Mainload.Member_other[event47TargetShijia].Count);
								// The target needs no rank starting with "5", or a "5" rank with
								// part 2 "0". It also needs column 3 at least OldFenjie[1] and
								// column 16 "0".
								if ((Mainload.Member_other[event47TargetShijia][event47TargetIndex][9].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] != "5" || (Mainload.Member_other[event47TargetShijia][event47TargetIndex][9].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] == "5" && Mainload.Member_other[event47TargetShijia][event47TargetIndex][9].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[2] == "0")) && (int.Parse(Mainload.Member_other[event47TargetShijia][event47TargetIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[event47TargetShijia][event47TargetIndex][16] == "0"))
								{
									if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[47][5]))
									{
										ZuZhang_ResolveShiJiaEvent(47, ShijiaIndex, MemberClass, memberIndex, event47TargetShijia, 0, event47TargetIndex, "null");
										return;
									}
									List<List<string>> event_now33 = Mainload.Event_now;
									List<string> event47Entry = new List<string>();
									event47Entry.Add("20");
									event47Entry.Add(string.Concat(new string[]
									{
										"47|",
										ShijiaIndex.ToString(),
										"@",
										MemberClass.ToString(),
										"@",
										event47Name,
										"|",
										event47TargetShijia.ToString(),
										"@0@",
										Mainload.Member_other[event47TargetShijia][event47TargetIndex][0],
										"|null|0"
									}));
									event_now33.Add(event47Entry);
									return;
								}
							}
						}
					}
				}
			}
			else if (eventId == 48 || eventId == 50 || eventId == 51)
			{
				if (ShijiaIndex >= 0)
				{
					// Events 48, 50 and 51 share one setup. The chance starts with the family
					// score, a qualifying member adds their own, and the sum is divided by 5:
					// family 30 and member 20 give 10%.
					float shijiaValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
					string actorName = "null";
					if (MemberClass == 0)
					{
						if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
						{
							actorName = Mainload.Member_other[ShijiaIndex][memberIndex][0];
							shijiaValue += float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
						}
					}
					else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
					{
						actorName = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
						shijiaValue += float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
					}
					// Column 8 must not be "null", because it is split into relation pairs next.
					if (actorName != "null" && TrueRandom.GetRanom(100) < shijiaValue / 5f && Mainload.ShiJia_Now[ShijiaIndex][8] != "null")
					{
						string[] relations = Mainload.ShiJia_Now[ShijiaIndex][8].Split(new char[]
						{
							'|'
						});
						string[] relation = relations[TrueRandom.GetRanom(relations.Length)].Split(new char[]
						{
							'@'
						});
						int targetShijia = int.Parse(relation[0]);
						float relationValue = float.Parse(relation[1]);
						string[] memberEvents = new string[0];
						// targetClass 0 reads the born list and its event column 13. targetClass 1
						// reads the spouse list and its event column 14.
						int targetClass = TrueRandom.GetRanom(2);
						string targetName = "null";
						int targetIndex = 0;
						if (targetShijia >= 0)
						{
							if (targetClass == 0)
							{
								targetIndex = TrueRandom.GetRanom(Mainload.Member_other[targetShijia].Count);
								if (Mainload.Member_other[targetShijia].Count > 0)
								{
									targetName = Mainload.Member_other[targetShijia][targetIndex][0];
									if (Mainload.Member_other[targetShijia][targetIndex][13] != "null")
									{
										memberEvents = Mainload.Member_other[targetShijia][targetIndex][13].Split(new char[]
										{
											'|'
										});
									}
								}
							}
							else
							{
								targetIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[targetShijia].Count);
								if (Mainload.Member_Other_qu[targetShijia].Count > 0)
								{
									targetName = Mainload.Member_Other_qu[targetShijia][targetIndex][0];
									if (Mainload.Member_Other_qu[targetShijia][targetIndex][14] != "null")
									{
										memberEvents = Mainload.Member_Other_qu[targetShijia][targetIndex][14].Split(new char[]
										{
											'|'
										});
									}
								}
							}
							// Hostile relations serve events 48 and 50. The first target event of
							// kind "0" or "3" (column 7 of its AllMemberEventData row) is used,
							// and the method returns after the loop even when none matched.
							if (relationValue < 0f && (eventId == 48 || eventId == 50))
							{
								for (int eventIndex = 0; eventIndex < memberEvents.Length; eventIndex++)
								{
									string eventKind = Mainload.AllMemberEventData[int.Parse(memberEvents[eventIndex].Split(new char[]
									{
										'@'
									})[0])][7];
									if (eventKind == "0" || eventKind == "3")
									{
										if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
										{
											// The actor index is looked up again from actorName,
											// and the target's family, class and index go in the
											// target slots.
											ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, actorName), targetShijia, targetClass, targetIndex, "2@" + memberEvents[eventIndex]);
											return;
										}
										List<string> eventEntry = new List<string>();
										eventEntry.Add("20");
										eventEntry.Add(string.Concat(new string[]
										{
											eventId.ToString(),
											"|",
											ShijiaIndex.ToString(),
											"@",
											MemberClass.ToString(),
											"@",
											actorName,
											"|",
											targetShijia.ToString(),
											"@",
											targetClass.ToString(),
											"@",
											targetName,
											"|2@",
											memberEvents[eventIndex],
											"|0"
										}));
										Mainload.Event_now.Add(eventEntry);
										return;
									}
								}
								return;
							}
							// A friendly relation serves event 51. The loop does not stop at a
							// match: each kind "4" event of the target yields its own resolution
							// or queue entry, so a target with three such events gives three.
							if (relationValue > 0f && eventId == 51)
							{
								for (int eventIndex = 0; eventIndex < memberEvents.Length; eventIndex++)
								{
									if (Mainload.AllMemberEventData[int.Parse(memberEvents[eventIndex].Split(new char[]
									{
										'@'
									})[0])][7] == "4")
									{
										if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
										{
											ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, actorName), targetShijia, targetClass, targetIndex, "2@" + memberEvents[eventIndex]);
										}
										else
										{
											List<string> eventEntry = new List<string>();
											eventEntry.Add("20");
											eventEntry.Add(string.Concat(new string[]
											{
												eventId.ToString(),
												"|",
												ShijiaIndex.ToString(),
												"@",
												MemberClass.ToString(),
												"@",
												actorName,
												"|",
												targetShijia.ToString(),
												"@",
												targetClass.ToString(),
												"@",
												targetName,
												"|2@",
												memberEvents[eventIndex],
												"|0"
											}));
											Mainload.Event_now.Add(eventEntry);
										}
									}
								}
								return;
							}
						}
					}
				}
			}
			else
			{
				if (eventId == 49)
				{
					if (ShijiaIndex >= 0)
					{
						// Event 49 uses the raw sum with no divisor, so family 20 and member 15
						// give 35%.
						float event49Chance = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
						string event49Name = "null";
						if (MemberClass == 0)
						{
							if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
							{
								event49Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
								event49Chance += float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
							}
						}
						else if (Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event49Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
							event49Chance += float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
						}
						if (event49Name != "null" && TrueRandom.GetRanom(100) < event49Chance)
						{
							// The target is drawn from the actor's own family, as a born member or
							// a spouse with equal odds.
							int event49TargetShijia = ShijiaIndex;
							int event49TargetClass = TrueRandom.GetRanom(2);
							int event49TargetIndex = 0;
							string event49TargetName = "null";
							string[] event49TargetEvents = new string[0];
							float event49TargetValue = 0f;
							string event49TargetStatus = "0";
							if (event49TargetClass == 0)
							{
								if (Mainload.Member_other[event49TargetShijia].Count > 0)
								{
									event49TargetIndex = TrueRandom.GetRanom(Mainload.Member_other[event49TargetShijia].Count);
									event49TargetName = Mainload.Member_other[event49TargetShijia][event49TargetIndex][0];
									if (Mainload.Member_other[event49TargetShijia][event49TargetIndex][13] != "null")
									{
										event49TargetEvents = Mainload.Member_other[event49TargetShijia][event49TargetIndex][13].Split(new char[]
										{
											'|'
										});
									}
									event49TargetValue = float.Parse(Mainload.Member_other[event49TargetShijia][event49TargetIndex][15]);
									event49TargetStatus = Mainload.Member_other[event49TargetShijia][event49TargetIndex][16];
								}
							}
							else if (event49TargetClass == 1 && Mainload.Member_Other_qu[event49TargetShijia].Count > 0)
							{
								event49TargetIndex = TrueRandom.GetRanom(Mainload.Member_Other_qu[event49TargetShijia].Count);
								event49TargetName = Mainload.Member_Other_qu[event49TargetShijia][event49TargetIndex][0];
								if (Mainload.Member_Other_qu[event49TargetShijia][event49TargetIndex][14] != "null")
								{
									event49TargetEvents = Mainload.Member_Other_qu[event49TargetShijia][event49TargetIndex][14].Split(new char[]
									{
										'|'
									});
								}
								event49TargetValue = float.Parse(Mainload.Member_Other_qu[event49TargetShijia][event49TargetIndex][12]);
								event49TargetStatus = Mainload.Member_Other_qu[event49TargetShijia][event49TargetIndex][9];
							}
							// The target needs a score above 5 and status "0" (column 16 for born
							// members, column 9 for spouses), and the family score must be
							// positive. An empty target list leaves the score at 0, so this test
							// fails.
							if (event49TargetValue > 5f && float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]) > 0f && event49TargetStatus == "0")
							{
								// The first target event of kind "1" is used. The method returns
								// after the loop whether or not one was found.
								for (int event49EventIndex = 0; event49EventIndex < event49TargetEvents.Length; event49EventIndex++)
								{
									if (Mainload.AllMemberEventData[int.Parse(event49TargetEvents[event49EventIndex].Split(new char[]
									{
										'@'
									})[0])][7] == "1")
									{
										if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
										{
											ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, MemberClass, memberIndex, event49TargetShijia, event49TargetClass, event49TargetIndex, "2@" + event49TargetEvents[event49EventIndex]);
											return;
										}
										List<List<string>> event_now34 = Mainload.Event_now;
										List<string> event49Entry = new List<string>();
										event49Entry.Add("20");
										event49Entry.Add(string.Concat(new string[]
										{
											eventId.ToString(),
											"|",
											ShijiaIndex.ToString(),
											"@",
											MemberClass.ToString(),
											"@",
											event49Name,
											"|",
											event49TargetShijia.ToString(),
											"@",
											event49TargetClass.ToString(),
											"@",
											event49TargetName,
											"|2@",
											event49TargetEvents[event49EventIndex],
											"|0"
										}));
										event_now34.Add(event49Entry);
										return;
									}
								}
								return;
							}
						}
					}
				}
				else if (eventId == 60)
				{
					if (ShijiaIndex >= 0)
					{
						// Event 60 follows the actor rules of event 36, and scores left at 0 for a
						// failing member make the roll impossible.
						float event60FamilyValue = 0f;
						float event60MemberValue = 0f;
						string event60Name = "null";
						if (MemberClass == 0)
						{
							if (Mainload.Member_other[ShijiaIndex][memberIndex][16] == "0" && int.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][3]) >= Mainload.OldFenjie[1])
							{
								event60Name = Mainload.Member_other[ShijiaIndex][memberIndex][0];
								event60FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
								event60MemberValue = float.Parse(Mainload.Member_other[ShijiaIndex][memberIndex][15]);
							}
						}
						else if (MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0")
						{
							event60Name = Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0];
							event60FamilyValue = float.Parse(Mainload.ShiJia_Now[ShijiaIndex][3]);
							event60MemberValue = float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][12]);
						}
						// Family 40 and member 20 give 3%. This branch queues without a
						// standing-order check, with a fixed quantity of "1" and value of "100".
						if (TrueRandom.GetRanom(100) < (event60FamilyValue + event60MemberValue) / 20f)
						{
							string baoWuPropId = Mainload.PropIDForBaoWu[TrueRandom.GetRanom(Mainload.PropIDForBaoWu.Count)].ToString();
							string text42 = "1";
							string text43 = "100";
							List<List<string>> event_now35 = Mainload.Event_now;
							List<string> event60Entry = new List<string>();
							event60Entry.Add("20");
							event60Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|",
								ShijiaIndex.ToString(),
								"@",
								MemberClass.ToString(),
								"@",
								event60Name,
								"|null|5@",
								baoWuPropId,
								"@",
								text42,
								"@",
								text43,
								"|0"
							}));
							event_now35.Add(event60Entry);
							return;
						}
					}
				}
				else if (eventId == 61)
				{
					// The cap here is 20 instead of 10, so a FamilyData[2] of 35 gives 20%.
					// MenKe_Now must not be empty.
					int event61Chance = int.Parse(Mainload.FamilyData[2]);
					if (event61Chance > 20)
					{
						event61Chance = 20;
					}
					if (Mainload.MenKe_Now.Count > 0 && TrueRandom.GetRanom(100) < event61Chance)
					{
						int retainerIndex = TrueRandom.GetRanom(Mainload.MenKe_Now.Count);
						// Field 2 of the retainer's column 9 holds a name. The event fires only
						// when a randomly drawn household member has that name and field 2 of
						// their column 4 is "0", so large households rarely match.
						string linkedMemberName = Mainload.MenKe_Now[retainerIndex][9].Split(new char[]
						{
							'|'
						})[2];
						string retainerName = Mainload.MenKe_Now[retainerIndex][0];
						if (Mainload.Member_now.Count > 0)
						{
							int event61HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
							if (linkedMemberName == Mainload.Member_now[event61HouseholdIndex][0] && Mainload.Member_now[event61HouseholdIndex][4].Split(new char[]
							{
								'|'
							})[2] == "0")
							{
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
								{
									// Family -100 with the retainer's index marks a MenKe_Now
									// actor for the resolver. The payload writes that side as
									// "-22@0@<retainer>".
									ZuZhang_ResolveShiJiaEvent(eventId, -100, 0, retainerIndex, -1, 0, event61HouseholdIndex, "null");
									return;
								}
								List<List<string>> event_now36 = Mainload.Event_now;
								List<string> event61Entry = new List<string>();
								event61Entry.Add("20");
								event61Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|-22@0@",
									retainerName,
									"|-1@0@",
									linkedMemberName,
									"|null|0"
								}));
								event_now36.Add(event61Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 62)
				{
					if (ShijiaIndex == -1 && MemberClass == 0)
					{
						// Buff "10" or "2" in column 23 raises the chance from 20% to 50%, and the
						// first match ends the scan.
						int event62Bonus = 0;
						if (Mainload.Member_now[memberIndex][23] != "null")
						{
							string[] event62BuffEntries = Mainload.Member_now[memberIndex][23].Split(new char[]
							{
								'|'
							});
							for (int event62BuffIndex = 0; event62BuffIndex < event62BuffEntries.Length; event62BuffIndex++)
							{
								if (event62BuffEntries[event62BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "10" || event62BuffEntries[event62BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "2")
								{
									event62Bonus = 30;
									break;
								}
							}
						}
						// The member needs column 6 in [OldFenjie[1], OldFenjie[2]), field 4 of
						// column 4 "1" and column 15 "0". The Fudi_now row indexed by the first
						// field of column 3 must also have column 2 at least 10.
						if (TrueRandom.GetRanom(100) < 20 + event62Bonus && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[memberIndex][4].Split(new char[]
						{
							'|'
						})[4] == "1" && Mainload.Member_now[memberIndex][15] == "0" && int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[memberIndex][3].Split(new char[]
						{
							'|'
						})[0])][2]) >= 10)
						{
							string event62Name = Mainload.Member_now[memberIndex][0];
							// text47 is 0 or 1 and travels as "17@<text47>@1".
							string text47 = TrueRandom.GetRanom(2).ToString();
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, memberIndex, "17@" + text47 + "@1");
								return;
							}
							List<List<string>> event_now37 = Mainload.Event_now;
							List<string> event62Entry = new List<string>();
							event62Entry.Add("20");
							event62Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|2|-1@0@",
								event62Name,
								"|17@",
								text47,
								"@1|0"
							}));
							event_now37.Add(event62Entry);
							return;
						}
					}
				}
				else if (eventId == 63)
				{
					if (ShijiaIndex == -1 && MemberClass == 0)
					{
						// ageOffset is OldFenjie[0] plus 0..4, and it shifts the allowed column 6
						// window. If OldFenjie[0] were 3, the window [OldFenjie[1], OldFenjie[2])
						// would move up by 3 to 7.
						int ageOffset = TrueRandom.GetRanom(5) + Mainload.OldFenjie[0];
						string text48 = TrueRandom.GetRanom(2).ToString();
						int event63Bonus = 0;
						if (Mainload.Member_now[memberIndex][23] != "null")
						{
							string[] event63BuffEntries = Mainload.Member_now[memberIndex][23].Split(new char[]
							{
								'|'
							});
							for (int event63BuffIndex = 0; event63BuffIndex < event63BuffEntries.Length; event63BuffIndex++)
							{
								if (event63BuffEntries[event63BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "10" || event63BuffEntries[event63BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "2")
								{
									event63Bonus = 30;
									break;
								}
							}
						}
						// The chance is 20% or 50% as in event 62, with the shifted window and
						// field 4 of column 4 equal to "1".
						if (TrueRandom.GetRanom(100) < 20 + event63Bonus && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] + ageOffset && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] + ageOffset && Mainload.Member_now[memberIndex][4].Split(new char[]
						{
							'|'
						})[4] == "1")
						{
							string event63TraitIndex = TrueRandom.GetRanom(AllText.Text_PinXing.Count).ToString();
							string event63Name = Mainload.Member_now[memberIndex][0];
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, memberIndex, string.Concat(new string[]
								{
									"17@",
									text48,
									"@",
									ageOffset.ToString(),
									"@",
									event63TraitIndex
								}));
								return;
							}
							List<List<string>> event_now38 = Mainload.Event_now;
							List<string> event63Entry = new List<string>();
							event63Entry.Add("20");
							event63Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|4|-1@0@",
								event63Name,
								"|17@",
								text48,
								"@",
								ageOffset.ToString(),
								"@",
								event63TraitIndex,
								"|0"
							}));
							event_now38.Add(event63Entry);
							return;
						}
					}
				}
				else if (eventId == 64)
				{
					if (ShijiaIndex == -1 && MemberClass == 0)
					{
						// Buff "10" or "2" adds 30. Buff "0" or "1" forces the bonus to -1000000,
						// so 20 + bonus is negative and the roll can never pass.
						int event64Bonus = 0;
						if (Mainload.Member_now[memberIndex][23] != "null")
						{
							string[] event64BuffEntries = Mainload.Member_now[memberIndex][23].Split(new char[]
							{
								'|'
							});
							bool event64Blocked = false;
							for (int event64BuffIndex = 0; event64BuffIndex < event64BuffEntries.Length; event64BuffIndex++)
							{
								if (event64BuffEntries[event64BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "10" || event64BuffEntries[event64BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "2")
								{
									event64Bonus = 30;
								}
								else if (event64BuffEntries[event64BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "0" || event64BuffEntries[event64BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "1")
								{
									event64Blocked = true;
									break;
								}
							}
							if (event64Blocked)
							{
								event64Bonus = -1000000;
							}
						}
						// Column 6 must lie in the inclusive OldShengYu range, field 4 of column 4
						// must be "0", column 25 "-1", and columns 15 and 26 "0". The Fudi_now
						// column 2 must be above 10, strictly, where event 62 accepts 10.
						if (TrueRandom.GetRanom(100) < 20 + event64Bonus && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldShengYu[0] && int.Parse(Mainload.Member_now[memberIndex][6]) <= Mainload.OldShengYu[1] && Mainload.Member_now[memberIndex][4].Split(new char[]
						{
							'|'
						})[4] == "0" && Mainload.Member_now[memberIndex][15] == "0" && Mainload.Member_now[memberIndex][25] == "-1" && Mainload.Member_now[memberIndex][26] == "0" && int.Parse(Mainload.Fudi_now[int.Parse(Mainload.Member_now[memberIndex][3].Split(new char[]
						{
							'|'
						})[0])][2]) > 10)
						{
							// Column 25 is set to "10" before the standing-order check, so the
							// change holds whether the event is resolved or queued. While column
							// 25 is not "-1", this event cannot fire again for the member.
							Mainload.Member_now[memberIndex][25] = "10";
							string event64Name = Mainload.Member_now[memberIndex][0];
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, memberIndex, "null");
								return;
							}
							List<List<string>> event_now39 = Mainload.Event_now;
							List<string> event64Entry = new List<string>();
							event64Entry.Add("20");
							event64Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|2|-1@0@",
								event64Name,
								"|null|0"
							}));
							event_now39.Add(event64Entry);
							return;
						}
					}
				}
				else if (eventId == 65)
				{
					if (ShijiaIndex == -1 && MemberClass == 0)
					{
						// Only buff "10" raises the chance to 50% here; buff "2" gives no bonus.
						int event65Bonus = 0;
						if (Mainload.Member_now[memberIndex][23] != "null")
						{
							string[] event65BuffEntries = Mainload.Member_now[memberIndex][23].Split(new char[]
							{
								'|'
							});
							for (int event65BuffIndex = 0; event65BuffIndex < event65BuffEntries.Length; event65BuffIndex++)
							{
								if (event65BuffEntries[event65BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "10")
								{
									event65Bonus = 30;
									break;
								}
							}
						}
						if (TrueRandom.GetRanom(100) < 20 + event65Bonus && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[memberIndex][15] == "0" && Mainload.Member_now[memberIndex][26] == "0" && Mainload.Member_now.Count > 1)
						{
							// A random rival family is drawn and, if it has born members, a random
							// one of them.
							int event65TargetShijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
							if (Mainload.Member_other[event65TargetShijia].Count > 0)
							{
								int event65TargetIndex = TrueRandom.GetRanom(Mainload.Member_other[event65TargetShijia].Count);
								// The two sides need different values in field 4 (column 2 for the
								// target, column 4 for the household member). Either the target
								// has "0" there and no rank starting with "5", or the household
								// member has "0" there and no such rank. The target also needs
								// column 3 in [OldFenjie[1], OldFenjie[2]) and columns 16 and 21
								// "0".
								if (Mainload.Member_other[event65TargetShijia][event65TargetIndex][2].Split(new char[]
								{
									'|'
								})[4] != Mainload.Member_now[memberIndex][4].Split(new char[]
								{
									'|'
								})[4] && ((Mainload.Member_other[event65TargetShijia][event65TargetIndex][2].Split(new char[]
								{
									'|'
								})[4] == "0" && Mainload.Member_other[event65TargetShijia][event65TargetIndex][9].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] != "5") || (Mainload.Member_now[memberIndex][4].Split(new char[]
								{
									'|'
								})[4] == "0" && Mainload.Member_now[memberIndex][12].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] != "5")) && (int.Parse(Mainload.Member_other[event65TargetShijia][event65TargetIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[event65TargetShijia][event65TargetIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[event65TargetShijia][event65TargetIndex][16] == "0" && Mainload.Member_other[event65TargetShijia][event65TargetIndex][21] == "0"))
								{
									if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
									{
										ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 0, memberIndex, event65TargetShijia, 0, event65TargetIndex, "null");
										return;
									}
									List<List<string>> event_now40 = Mainload.Event_now;
									List<string> event65Entry = new List<string>();
									event65Entry.Add("20");
									event65Entry.Add(string.Concat(new string[]
									{
										eventId.ToString(),
										"|-1@0@",
										Mainload.Member_now[memberIndex][0],
										"|",
										event65TargetShijia.ToString(),
										"@0@",
										Mainload.Member_other[event65TargetShijia][event65TargetIndex][0],
										"|null|0"
									}));
									event_now40.Add(event65Entry);
									return;
								}
							}
						}
					}
				}
				else if (eventId == 67)
				{
					// The chance is the household count minus 10, so 15 members give 5% and 10 or
					// fewer never pass. The member needs column 11 negative, column 6 at least
					// OldFenjie[1], column 26 not "1" or "3", column 22 "0" and no rank starting
					// with "5".
					if (ShijiaIndex == -1 && MemberClass == 0 && TrueRandom.GetRanom(100) < Mainload.Member_now.Count - 10 && float.Parse(Mainload.Member_now[memberIndex][11]) < 0f && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && Mainload.Member_now[memberIndex][26] != "1" && Mainload.Member_now[memberIndex][26] != "3" && Mainload.Member_now[memberIndex][22] == "0" && Mainload.Member_now[memberIndex][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5")
					{
						if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
						{
							ZuZhang_ResolveShiJiaEvent(eventId, ShijiaIndex, 0, memberIndex, -1, 0, -1, "null");
							return;
						}
						List<List<string>> event_now41 = Mainload.Event_now;
						List<string> event67Entry = new List<string>();
						event67Entry.Add("20");
						event67Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|-1@0@",
							Mainload.Member_now[memberIndex][0],
							"|null|null|0"
						}));
						event_now41.Add(event67Entry);
						return;
					}
				}
				else if (eventId == 76)
				{
					// Events 76, 77, 78 and 87 need at least one war and FamilyData[9] equal to
					// "0".
					if (Mainload.WarEvent_Now.Count > 0 && Mainload.FamilyData[9] == "0")
					{
						int event76WarIndex = TrueRandom.GetRanom(Mainload.WarEvent_Now.Count);
						// The randomly drawn war must have column 0 "-2". The chance is
						// FamilyData[4] percent, and FamilyData[2] must reach 10.
						if (Mainload.WarEvent_Now[event76WarIndex][0] == "-2" && TrueRandom.GetRanom(100) < float.Parse(Mainload.FamilyData[4]) && int.Parse(Mainload.FamilyData[2]) >= 10)
						{
							string liangCaoPropId = Mainload.PropIDLiangCao[TrueRandom.GetRanom(Mainload.PropIDLiangCao.Count)].ToString();
							// The amount runs from 2000 to 9000 in steps of 1000, and the value
							// "100" is fixed.
							string event76Amount = ((TrueRandom.GetRanom(8) + 2) * 1000).ToString();
							string text54 = "100";
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
								{
									"5@",
									liangCaoPropId,
									"@",
									event76Amount,
									"@",
									text54
								}));
								return;
							}
							List<List<string>> event_now42 = Mainload.Event_now;
							List<string> event76Entry = new List<string>();
							event76Entry.Add("20");
							event76Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|0|null|5@",
								liangCaoPropId,
								"@",
								event76Amount,
								"@",
								text54,
								"|0"
							}));
							event_now42.Add(event76Entry);
							return;
						}
					}
				}
				else if (eventId == 77)
				{
					if (Mainload.WarEvent_Now.Count > 0 && Mainload.FamilyData[9] == "0")
					{
						int event77WarIndex = TrueRandom.GetRanom(Mainload.WarEvent_Now.Count);
						if (Mainload.WarEvent_Now[event77WarIndex][0] == "-2")
						{
							bool event77HasRank = false;
							if (Mainload.Member_now.Count > 0)
							{
								// One random household member must be ranked 5@3@1 for
								// event77HasRank to be set.
								int event77HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
								if (Mainload.Member_now[event77HouseholdIndex][12].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[0] == "5" && Mainload.Member_now[event77HouseholdIndex][12].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[1] == "3" && Mainload.Member_now[event77HouseholdIndex][12].Split(new char[]
								{
									'|'
								})[0].Split(new char[]
								{
									'@'
								})[2] == "1")
								{
									event77HasRank = true;
								}
							}
							string event77WarFirstPart = Mainload.WarEvent_Now[event77WarIndex][3].Split(new char[]
							{
								'|'
							})[0];
							string event77WarSecondPart = Mainload.WarEvent_Now[event77WarIndex][3].Split(new char[]
							{
								'|'
							})[1];
							// Each side's strength is the product of two war columns: 4 times 5
							// for the first side, 7 times 8 for the second.
							int firstSideStrength = int.Parse(Mainload.WarEvent_Now[event77WarIndex][4]) * int.Parse(Mainload.WarEvent_Now[event77WarIndex][5]);
							int secondSideStrength = int.Parse(Mainload.WarEvent_Now[event77WarIndex][7]) * int.Parse(Mainload.WarEvent_Now[event77WarIndex][8]);
							if (event77HasRank && firstSideStrength < secondSideStrength)
							{
								// The shortfall is divided by column 5 and rounded up, with a
								// floor of 1000. Example: 3000 * 2 = 6000 against 4500 * 2 = 9000
								// gives 3000 / 2 = 1500. A gap of 1000 would give 500, which is
								// raised to 1000.
								int event77Amount = Mathf.CeilToInt((secondSideStrength - firstSideStrength) / float.Parse(Mainload.WarEvent_Now[event77WarIndex][5]));
								if (event77Amount < 1000)
								{
									event77Amount = 1000;
								}
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
								{
									ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, string.Concat(new string[]
									{
										"18@",
										event77WarFirstPart,
										"@",
										event77WarSecondPart,
										"@",
										event77Amount.ToString()
									}));
									return;
								}
								List<List<string>> event_now43 = Mainload.Event_now;
								List<string> event77Entry = new List<string>();
								event77Entry.Add("20");
								event77Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|0|null|18@",
									event77WarFirstPart,
									"@",
									event77WarSecondPart,
									"@",
									event77Amount.ToString(),
									"|0"
								}));
								event_now43.Add(event77Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 78)
				{
					if (Mainload.WarEvent_Now.Count > 0 && Mainload.FamilyData[9] == "0")
					{
						int event78WarIndex = TrueRandom.GetRanom(Mainload.WarEvent_Now.Count);
						if (Mainload.WarEvent_Now[event78WarIndex][0] == "-2" && TrueRandom.GetRanom(100) < float.Parse(Mainload.FamilyData[4]))
						{
							// The amount is (1..10) * 100 * war column 4, so a column 4 of 3 gives
							// 300 to 3000.
							string event78Amount = ((TrueRandom.GetRanom(10) + 1) * 100 * int.Parse(Mainload.WarEvent_Now[event78WarIndex][4])).ToString();
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, "0@" + event78Amount);
								return;
							}
							List<List<string>> event_now44 = Mainload.Event_now;
							List<string> event78Entry = new List<string>();
							event78Entry.Add("20");
							event78Entry.Add(eventId.ToString() + "|0|null|0@" + event78Amount + "|0");
							event_now44.Add(event78Entry);
							return;
						}
					}
				}
				else if (eventId == 79)
				{
					// Two independent rolls must pass, FamilyData[4] percent and ShiJia_king[2]
					// percent, so values of 20 and 50 give 10% together. The royal member also
					// needs column 3 in [OldFenjie[1], OldFenjie[2]), columns 20 and 15 "0", and
					// part 1 of the first rank field not "5".
					if (ShijiaIndex == -2 && MemberClass == 0 && TrueRandom.GetRanom(100) < float.Parse(Mainload.FamilyData[4]) && TrueRandom.GetRanom(100) < float.Parse(Mainload.ShiJia_king[2]) && Mainload.FamilyData[9] != "1" && int.Parse(Mainload.Member_King[memberIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_King[memberIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_King[memberIndex][20] == "0" && Mainload.Member_King[memberIndex][15] == "0" && Mainload.Member_King[memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1] != "5" && Mainload.Member_now.Count > 0)
					{
						int event79HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// The household member needs column 6 in the same window, column 26 "0",
						// and column 15 "0" or "16". Their field 4 of column 4 must differ from
						// the royal member's field 4 of column 2.
						if (int.Parse(Mainload.Member_now[event79HouseholdIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[event79HouseholdIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[event79HouseholdIndex][26] == "0" && (Mainload.Member_now[event79HouseholdIndex][15] == "0" || Mainload.Member_now[event79HouseholdIndex][15] == "16") && Mainload.Member_now[event79HouseholdIndex][4].Split(new char[]
						{
							'|'
						})[4] != Mainload.Member_King[memberIndex][2].Split(new char[]
						{
							'|'
						})[4])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								// Target family -2 with memberIndex points at the royal member.
								// The household member is named only inside "12@-1@0@<name>".
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -2, 0, memberIndex, "12@-1@0@" + Mainload.Member_now[event79HouseholdIndex][0]);
								return;
							}
							List<List<string>> event_now45 = Mainload.Event_now;
							List<string> event79Entry = new List<string>();
							event79Entry.Add("20");
							event79Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|0|-2@0@",
								Mainload.Member_King[memberIndex][0],
								"|12@-1@0@",
								Mainload.Member_now[event79HouseholdIndex][0],
								"|0"
							}));
							event_now45.Add(event79Entry);
							return;
						}
					}
				}
				else if (eventId == 81)
				{
					// Event 81 needs a royal born member whose first rank field has part 1 equal
					// to "5".
					bool event81RankOk = false;
					if (ShijiaIndex == -2 && MemberClass == 0 && Mainload.Member_King[memberIndex][9].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[1] == "5")
					{
						event81RankOk = true;
					}
					// GetRanom(10) + 9 spans 9 to 18. A FamilyData[4] of 12 passes on draws 0..2
					// (30%); 9 or less never passes, and anything above 18 always does.
					if (event81RankOk && TrueRandom.GetRanom(10) + 9 < float.Parse(Mainload.FamilyData[4]))
					{
						// Kind 0 sets up an attack task (type 53) on a city that can be attacked.
						// Kind 1 fills a capital post (type 54).
						int event81Kind = TrueRandom.GetRanom(2);
						int event81HouseholdIndex = -1;
						int event81TaskType = -1;
						int event81City = 0;
						int event81Area = 0;
						if (event81Kind == 0)
						{
							// Attack tasks need no war in progress, FormulaData.KingJunToWar()
							// returning true, and at least one id in CityID_CanAttack.
							if (Mainload.WarEvent_Now.Count <= 0 && FormulaData.KingJunToWar() && Mainload.CityID_CanAttack.Count > 0)
							{
								int attackCity = Mainload.CityID_CanAttack[TrueRandom.GetRanom(Mainload.CityID_CanAttack.Count)];
								List<int> attackAreas = new List<int>();
								// Sub-areas whose column 5 has a first field other than "-1" are
								// collected as area indices, which are the row number minus 1.
								for (int attackAreaSlot = 1; attackAreaSlot < Mainload.CityData_now[attackCity].Count; attackAreaSlot++)
								{
									if (Mainload.CityData_now[attackCity][attackAreaSlot][5].Split(new char[]
									{
										'|'
									})[0] != "-1")
									{
										attackAreas.Add(attackAreaSlot - 1);
									}
								}
								if (attackAreas.Count > 0)
								{
									int attackArea = attackAreas[TrueRandom.GetRanom(attackAreas.Count)];
									bool areaTaskExists = false;
									// An existing TaskHD_Now row whose column 1 is "<city>|<area>"
									// blocks a second task for the same place.
									for (int areaTaskIndex = 0; areaTaskIndex < Mainload.TaskHD_Now.Count; areaTaskIndex++)
									{
										if (Mainload.TaskHD_Now[areaTaskIndex][1] == attackCity.ToString() + "|" + attackArea.ToString())
										{
											areaTaskExists = true;
											break;
										}
									}
									if (Mainload.CityData_now[attackCity][attackArea + 1][5].Split(new char[]
									{
										'|'
									})[0] != "-1" && !areaTaskExists)
									{
										event81City = attackCity;
										event81Area = attackArea;
										event81TaskType = 53;
										// The officer is the first household member ranked 5@6@1,
										// stepping by 3 from a random start of 0..2. If none is
										// found, event81HouseholdIndex stays -1 and nothing fires,
										// even though the task fields were set.
										for (int areaOfficer = TrueRandom.GetRanom(3); areaOfficer < Mainload.Member_now.Count; areaOfficer += 3)
										{
											if (Mainload.Member_now[areaOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[0] == "5" && Mainload.Member_now[areaOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[1] == "6" && Mainload.Member_now[areaOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[2] == "1")
											{
												event81HouseholdIndex = areaOfficer;
												break;
											}
										}
									}
								}
								else
								{
									// With no eligible area, the city itself is the target, keyed
									// "<city>|-1" in TaskHD_Now.
									bool cityTaskExists = false;
									for (int cityTaskIndex = 0; cityTaskIndex < Mainload.TaskHD_Now.Count; cityTaskIndex++)
									{
										if (Mainload.TaskHD_Now[cityTaskIndex][1] == attackCity.ToString() + "|-1")
										{
											cityTaskExists = true;
											break;
										}
									}
									if (Mainload.CityData_now[attackCity][0][0].Split(new char[]
									{
										'|'
									})[0] != "-1" && !cityTaskExists)
									{
										event81City = attackCity;
										event81Area = -1;
										event81TaskType = 53;
										for (int cityOfficer = TrueRandom.GetRanom(3); cityOfficer < Mainload.Member_now.Count; cityOfficer += 3)
										{
											if (Mainload.Member_now[cityOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[0] == "5" && Mainload.Member_now[cityOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[1] == "6" && Mainload.Member_now[cityOfficer][12].Split(new char[]
											{
												'|'
											})[0].Split(new char[]
											{
												'@'
											})[2] == "1")
											{
												event81HouseholdIndex = cityOfficer;
												break;
											}
										}
									}
								}
							}
						}
						else if (event81Kind == 1)
						{
							// The first "-2|null" entry in row order decides both city and area.
							// The scan stops there whether or not an officer is found later.
							for (int jingChengIndex = 0; jingChengIndex < Mainload.Guan_JingCheng.Count; jingChengIndex++)
							{
								for (int jingChengSlot = 1; jingChengSlot < Mainload.Guan_JingCheng[jingChengIndex].Count; jingChengSlot++)
								{
									if (Mainload.Guan_JingCheng[jingChengIndex][jingChengSlot] == "-2|null")
									{
										// The loop exits by pushing jingChengIndex past the end. The
										// stored city value is offset by 4 from the list index.
										event81City = jingChengIndex + 4;
										event81Area = jingChengSlot;
										jingChengIndex = Mainload.Guan_JingCheng.Count + 1;
										break;
									}
								}
							}
							// Slot 0 of each list is skipped, so event81Area above 0 means a vacancy was
							// found. event81City is always at least 4 after a hit.
							if (event81City > 0 && event81Area > 0)
							{
								// Same officer search as kind 0. The task type is set only when an
								// officer is found.
								for (int capitalOfficer = TrueRandom.GetRanom(3); capitalOfficer < Mainload.Member_now.Count; capitalOfficer += 3)
								{
									if (Mainload.Member_now[capitalOfficer][12].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[0] == "5" && Mainload.Member_now[capitalOfficer][12].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[1] == "6" && Mainload.Member_now[capitalOfficer][12].Split(new char[]
									{
										'|'
									})[0].Split(new char[]
									{
										'@'
									})[2] == "1")
									{
										event81HouseholdIndex = capitalOfficer;
										event81TaskType = 54;
										break;
									}
								}
							}
						}
						// Both a task type and an officer are required, because kind 0 can set the
						// type without finding an officer.
						if (event81TaskType != -1 && event81HouseholdIndex >= 0)
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								// Argument "28@<type>@<city>@<area>", with area -1 for a
								// city-level attack. The object[] overload of string.Concat
								// formats the ints.
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, event81HouseholdIndex, string.Concat(new object[]
								{
									"28@",
									event81TaskType,
									"@",
									event81City,
									"@",
									event81Area
								}));
								return;
							}
							List<List<string>> event_now46 = Mainload.Event_now;
							List<string> event81Entry = new List<string>();
							event81Entry.Add("20");
							event81Entry.Add(string.Concat(new object[]
							{
								eventId,
								"|0|-1@0@",
								Mainload.Member_now[event81HouseholdIndex][0],
								"|28@",
								event81TaskType,
								"@",
								event81City,
								"@",
								event81Area,
								"|0"
							}));
							event_now46.Add(event81Entry);
							return;
						}
					}
				}
				else if (eventId == 86)
				{
					if (Mainload.Member_now.Count > 0 && Mainload.FamilyData[9] == "0")
					{
						// Event 86 needs a household, FamilyData[9] "0", no open tasks, no war,
						// and FamilyData[4] at least 1. A random household member's first rank
						// field must also satisfy FormulaData.is_WuGuan.
						int event86HouseholdIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						if (Mainload.TaskHD_Now.Count <= 0 && Mainload.WarEvent_Now.Count <= 0 && float.Parse(Mainload.FamilyData[4]) >= 1f && FormulaData.is_WuGuan(Mainload.Member_now[event86HouseholdIndex][12].Split(new char[]
						{
							'|'
						})[0]) && Mainload.CityID_CanAttack.Count > 0)
						{
							int event86City = Mainload.CityID_CanAttack[TrueRandom.GetRanom(Mainload.CityID_CanAttack.Count)];
							List<int> event86Areas = new List<int>();
							for (int event86AreaSlot = 1; event86AreaSlot < Mainload.CityData_now[event86City].Count; event86AreaSlot++)
							{
								if (Mainload.CityData_now[event86City][event86AreaSlot][5].Split(new char[]
								{
									'|'
								})[0] != "-1")
								{
									event86Areas.Add(event86AreaSlot - 1);
								}
							}
							// An area is preferred when any exists, needing FamilyData[4] at least
							// 1. With none, the whole city is the target, and FamilyData[4] must
							// be at least 4.
							if (event86Areas.Count > 0)
							{
								int event86Area = event86Areas[TrueRandom.GetRanom(event86Areas.Count)];
								if (Mainload.CityData_now[event86City][event86Area + 1][5].Split(new char[]
								{
									'|'
								})[0] != "-1" && float.Parse(Mainload.FamilyData[4]) >= 1f)
								{
									if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[86][5]))
									{
										// Family -2 is passed with no member or target, so the
										// resolver works only from "7@<city>@<area>".
										ZuZhang_ResolveShiJiaEvent(86, -2, 0, -1, -1, 0, -1, "7@" + event86City.ToString() + "@" + event86Area.ToString());
										return;
									}
									List<List<string>> event_now47 = Mainload.Event_now;
									List<string> event86AreaEntry = new List<string>();
									event86AreaEntry.Add("20");
									event86AreaEntry.Add(string.Concat(new object[]
									{
										"86|0|null|7@",
										event86City,
										"@",
										event86Area,
										"|0"
									}));
									event_now47.Add(event86AreaEntry);
									return;
								}
							}
							else if (Mainload.CityData_now[event86City][0][0].Split(new char[]
							{
								'|'
							})[0] != "-1" && float.Parse(Mainload.FamilyData[4]) >= 4f)
							{
								if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[86][5]))
								{
									ZuZhang_ResolveShiJiaEvent(86, -2, 0, -1, -1, 0, -1, "7@" + event86City.ToString() + "@-1");
									return;
								}
								List<List<string>> event_now48 = Mainload.Event_now;
								List<string> event86CityEntry = new List<string>();
								event86CityEntry.Add("20");
								event86CityEntry.Add(string.Concat(new object[]
								{
									"86|0|null|7@",
									event86City,
									"@-1|0"
								}));
								event_now48.Add(event86CityEntry);
								return;
							}
						}
					}
				}
				else if (eventId == 87)
				{
					if (Mainload.WarEvent_Now.Count > 0 && Mainload.FamilyData[9] == "0")
					{
						int event87WarIndex = TrueRandom.GetRanom(Mainload.WarEvent_Now.Count);
						// The drawn war must have column 0 "-1", a 1% roll must pass, and
						// GetRanom(30) must exceed ShiJia_king[2]. A value of 20 leaves draws
						// 21..29, which is 9 in 30.
						if (Mainload.WarEvent_Now[event87WarIndex][0] == "-1" && TrueRandom.GetRanom(100) < 1 && TrueRandom.GetRanom(30) > float.Parse(Mainload.ShiJia_king[2]))
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, -1, -1, 0, -1, "7@" + Mainload.WarEvent_Now[event87WarIndex][3].Split(new char[]
								{
									'|'
								})[0] + "@" + Mainload.WarEvent_Now[event87WarIndex][3].Split(new char[]
								{
									'|'
								})[0]);
								return;
							}
							List<List<string>> event_now49 = Mainload.Event_now;
							List<string> event87Entry = new List<string>();
							event87Entry.Add("20");
							event87Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|0|null|7@",
								Mainload.WarEvent_Now[event87WarIndex][3].Split(new char[]
								{
									'|'
								})[0],
								"@",
								Mainload.WarEvent_Now[event87WarIndex][3].Split(new char[]
								{
									'|'
								})[1],
								"|0"
							}));
							event_now49.Add(event87Entry);
							return;
						}
					}
				}
				else if (eventId == 102)
				{
					// The chance is ten times the spouse count, so 4 spouses give 40% and 10 or
					// more make it certain.
					if (ShijiaIndex == -1 && MemberClass == 1 && TrueRandom.GetRanom(100) < Mainload.Member_qu.Count * 10)
					{
						int otherSpouseIndex = TrueRandom.GetRanom(Mainload.Member_qu.Count);
						// The other spouse is drawn at random. They must differ from the actor,
						// share field 9 of column 2, and have column 5 at most 30. Both need
						// column 11 "0", and the actor's column 29 must not be "2".
						if (memberIndex != otherSpouseIndex && Mainload.Member_qu[memberIndex][2].Split(new char[]
						{
							'|'
						})[9] == Mainload.Member_qu[otherSpouseIndex][2].Split(new char[]
						{
							'|'
						})[9] && Mainload.Member_qu[memberIndex][29] != "2" && Mainload.Member_qu[memberIndex][11] == "0" && Mainload.Member_qu[otherSpouseIndex][11] == "0" && int.Parse(Mainload.Member_qu[otherSpouseIndex][5]) <= 30)
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 1, memberIndex, -1, 1, otherSpouseIndex, "null");
								return;
							}
							List<List<string>> event_now50 = Mainload.Event_now;
							List<string> event102Entry = new List<string>();
							event102Entry.Add("20");
							event102Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|-1@1@",
								Mainload.Member_qu[memberIndex][0],
								"|-1@1@",
								Mainload.Member_qu[otherSpouseIndex][0],
								"|null|0"
							}));
							event_now50.Add(event102Entry);
							return;
						}
					}
				}
				else if (eventId == 103)
				{
					// Same shape for born members: the chance is ten times the household count,
					// and the partner must differ and share field 1 of column 4.
					if (ShijiaIndex == -1 && MemberClass == 0 && TrueRandom.GetRanom(100) < Mainload.Member_now.Count * 10)
					{
						int otherMemberIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
						// Both need column 15 "0" and column 6 in [OldFenjie[0], OldFenjie[2]).
						if (memberIndex != otherMemberIndex && Mainload.Member_now[memberIndex][4].Split(new char[]
						{
							'|'
						})[1] == Mainload.Member_now[otherMemberIndex][4].Split(new char[]
						{
							'|'
						})[1] && Mainload.Member_now[memberIndex][15] == "0" && Mainload.Member_now[otherMemberIndex][15] == "0" && int.Parse(Mainload.Member_now[otherMemberIndex][6]) < Mainload.OldFenjie[2] && int.Parse(Mainload.Member_now[otherMemberIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[0])
						{
							if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[eventId][5]))
							{
								ZuZhang_ResolveShiJiaEvent(eventId, -1, 0, memberIndex, -1, 0, otherMemberIndex, "null");
								return;
							}
							List<List<string>> event_now51 = Mainload.Event_now;
							List<string> event103Entry = new List<string>();
							event103Entry.Add("20");
							event103Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|-1@0@",
								Mainload.Member_now[memberIndex][0],
								"|-1@0@",
								Mainload.Member_now[otherMemberIndex][0],
								"|null|0"
							}));
							event_now51.Add(event103Entry);
							return;
						}
					}
				}
				else if (eventId == 121)
				{
					// Event 121 queues with no standing-order check. It needs a 10% roll, column 8
					// above 30, column 5 "11", "12" or "14", column 6 in [OldFenjie[1],
					// OldFenjie[2]), no rank starting with "5", and column 15 "0".
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < 10 && float.Parse(Mainload.Member_now[memberIndex][8]) > 30f && Mainload.Member_now[memberIndex][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && (Mainload.Member_now[memberIndex][5] == "11" || Mainload.Member_now[memberIndex][5] == "12" || Mainload.Member_now[memberIndex][5] == "14") && Mainload.Member_now[memberIndex][15] == "0")
					{
						// The amount runs from 10000 to 25000 in steps of 5000.
						int event121Amount = (TrueRandom.GetRanom(4) + 2) * 5000;
						List<List<string>> event_now52 = Mainload.Event_now;
						List<string> event121Entry = new List<string>();
						event121Entry.Add("20");
						event121Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|7|-1@0@",
							Mainload.Member_now[memberIndex][0],
							"|0@",
							event121Amount.ToString(),
							"|0"
						}));
						event_now52.Add(event121Entry);
						return;
					}
				}
				else if (eventId == 122)
				{
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0)
					{
						// The base chance is 5%, raised to 30% by buff "2" or "10".
						int event122Chance = 5;
						if (Mainload.Member_now[memberIndex][23] != "null")
						{
							string[] event122BuffEntries = Mainload.Member_now[memberIndex][23].Split(new char[]
							{
								'|'
							});
							for (int event122BuffIndex = 0; event122BuffIndex < event122BuffEntries.Length; event122BuffIndex++)
							{
								if (event122BuffEntries[event122BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "2" || event122BuffEntries[event122BuffIndex].Split(new char[]
								{
									'@'
								})[0] == "10")
								{
									event122Chance = 30;
									break;
								}
							}
						}
						// Column 5 must not be 2, 4, 5, 9, 10 or 13. The column 6 window and the
						// rank test are the same as in event 121.
						if (int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[memberIndex][12].Split(new char[]
						{
							'|'
						})[0].Split(new char[]
						{
							'@'
						})[0] != "5" && Mainload.Member_now[memberIndex][5] != "2" && Mainload.Member_now[memberIndex][5] != "4" && Mainload.Member_now[memberIndex][5] != "5" && Mainload.Member_now[memberIndex][5] != "9" && Mainload.Member_now[memberIndex][5] != "10" && Mainload.Member_now[memberIndex][5] != "13" && TrueRandom.GetRanom(100) < event122Chance && Mainload.Member_now[memberIndex][15] == "0")
						{
							List<List<string>> event_now53 = Mainload.Event_now;
							List<string> event122Entry = new List<string>();
							event122Entry.Add("20");
							event122Entry.Add(string.Concat(new string[]
							{
								eventId.ToString(),
								"|7|-1@0@",
								Mainload.Member_now[memberIndex][0],
								"|null|0"
							}));
							event_now53.Add(event122Entry);
							return;
						}
					}
				}
				else if (eventId == 123 || eventId == 124)
				{
					// Events 123 and 124 use the lower window [OldFenjie[0], OldFenjie[1]) and
					// exclude the same column 5 values as event 122, with a 10% roll.
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[0] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[1] && TrueRandom.GetRanom(100) < 10 && Mainload.Member_now[memberIndex][5] != "2" && Mainload.Member_now[memberIndex][5] != "4" && Mainload.Member_now[memberIndex][5] != "5" && Mainload.Member_now[memberIndex][5] != "9" && Mainload.Member_now[memberIndex][5] != "10" && Mainload.Member_now[memberIndex][5] != "13" && Mainload.Member_now[memberIndex][15] == "0")
					{
						// The amount runs from 1000 to 2500 in steps of 500.
						int event123Amount = (TrueRandom.GetRanom(4) + 2) * 500;
						List<List<string>> event_now54 = Mainload.Event_now;
						List<string> event123Entry = new List<string>();
						event123Entry.Add("20");
						event123Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|7|-1@0@",
							Mainload.Member_now[memberIndex][0],
							"|0@",
							event123Amount.ToString(),
							"|0"
						}));
						event_now54.Add(event123Entry);
						return;
					}
				}
				else if (eventId == 125)
				{
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < 10 && float.Parse(Mainload.Member_now[memberIndex][8]) > 50f && Mainload.Member_now[memberIndex][15] == "0")
					{
						// Events 125 to 130 draw a random rival family that has born members and a
						// non-negative family score, then one random member. The outside member is
						// written as the actor and the household member as the target.
						int event125Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event125Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event125Shijia][3]) >= 0f)
						{
							int event125MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event125Shijia].Count);
							// The rival member needs column 3 at least OldFenjie[1], column 5
							// under 20, no rank starting with "5", column 16 "0", and a
							// non-negative score.
							if (int.Parse(Mainload.Member_other[event125Shijia][event125MemberIndex][3]) >= Mainload.OldFenjie[1] && float.Parse(Mainload.Member_other[event125Shijia][event125MemberIndex][5]) < 20f && Mainload.Member_other[event125Shijia][event125MemberIndex][9].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[0] != "5" && Mainload.Member_other[event125Shijia][event125MemberIndex][16] == "0" && float.Parse(Mainload.Member_other[event125Shijia][event125MemberIndex][15]) >= 0f)
							{
								List<List<string>> event_now55 = Mainload.Event_now;
								List<string> event125Entry = new List<string>();
								event125Entry.Add("20");
								event125Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event125Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event125Shijia][event125MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now55.Add(event125Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 126)
				{
					// Event 126 has the lightest tests: a 5% roll, column 6 at least OldFenjie[1]
					// with no upper bound, and column 15 "0".
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && TrueRandom.GetRanom(100) < 5 && Mainload.Member_now[memberIndex][15] == "0")
					{
						int event126Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event126Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event126Shijia][3]) >= 0f)
						{
							int event126MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event126Shijia].Count);
							if (int.Parse(Mainload.Member_other[event126Shijia][event126MemberIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[event126Shijia][event126MemberIndex][16] == "0" && float.Parse(Mainload.Member_other[event126Shijia][event126MemberIndex][15]) >= 0f)
							{
								List<List<string>> event_now56 = Mainload.Event_now;
								List<string> event126Entry = new List<string>();
								event126Entry.Add("20");
								event126Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event126Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event126Shijia][event126MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now56.Add(event126Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 127)
				{
					// The chance equals column 8 itself, which must also exceed 50, so a value of
					// 70 gives 70%.
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[memberIndex][8]) && float.Parse(Mainload.Member_now[memberIndex][8]) > 50f && Mainload.Member_now[memberIndex][26] == "0" && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[4] == "1" && Mainload.Member_now[memberIndex][15] == "0")
					{
						int event127Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event127Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event127Shijia][3]) >= 0f)
						{
							int event127MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event127Shijia].Count);
							// The rival member needs column 3 in the window, no rank starting with
							// "5", columns 16 and 21 "0", field 4 of column 2 "0", and a
							// non-negative score. FormulaData.isHaveHouseMemberNow(memberIndex)
							// must also return true.
							if (int.Parse(Mainload.Member_other[event127Shijia][event127MemberIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[event127Shijia][event127MemberIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[event127Shijia][event127MemberIndex][9].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[0] != "5" && Mainload.Member_other[event127Shijia][event127MemberIndex][16] == "0" && Mainload.Member_other[event127Shijia][event127MemberIndex][21] == "0" && Mainload.Member_other[event127Shijia][event127MemberIndex][2].Split(new char[]
							{
								'|'
							})[4] == "0" && float.Parse(Mainload.Member_other[event127Shijia][event127MemberIndex][15]) >= 0f && FormulaData.isHaveHouseMemberNow(memberIndex))
							{
								List<List<string>> event_now57 = Mainload.Event_now;
								List<string> event127Entry = new List<string>();
								event127Entry.Add("20");
								event127Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event127Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event127Shijia][event127MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now57.Add(event127Entry);
								// After queuing, this event counts toward task order 48; event 128
								// does the same.
								FormulaData.TaskOrder_AddNum(48, 1);
								return;
							}
						}
					}
				}
				else if (eventId == 128)
				{
					// Same as event 127, with column 7 in place of column 8.
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < float.Parse(Mainload.Member_now[memberIndex][7]) && float.Parse(Mainload.Member_now[memberIndex][7]) > 50f && Mainload.Member_now[memberIndex][26] == "0" && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[4] == "1" && Mainload.Member_now[memberIndex][15] == "0")
					{
						int event128Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event128Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event128Shijia][3]) >= 0f)
						{
							int event128MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event128Shijia].Count);
							if (int.Parse(Mainload.Member_other[event128Shijia][event128MemberIndex][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[event128Shijia][event128MemberIndex][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[event128Shijia][event128MemberIndex][9].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[0] != "5" && Mainload.Member_other[event128Shijia][event128MemberIndex][16] == "0" && Mainload.Member_other[event128Shijia][event128MemberIndex][21] == "0" && Mainload.Member_other[event128Shijia][event128MemberIndex][2].Split(new char[]
							{
								'|'
							})[4] == "0" && float.Parse(Mainload.Member_other[event128Shijia][event128MemberIndex][15]) >= 0f && FormulaData.isHaveHouseMemberNow(memberIndex))
							{
								List<List<string>> event_now58 = Mainload.Event_now;
								List<string> event128Entry = new List<string>();
								event128Entry.Add("20");
								event128Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event128Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event128Shijia][event128MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now58.Add(event128Entry);
								FormulaData.TaskOrder_AddNum(48, 1);
								return;
							}
						}
					}
				}
				else if (eventId == 129)
				{
					// Draws 0..59 are compared with column 33, so a value of 30 gives 50% and 60
					// or more is certain. Field 6 of column 4 must be "2".
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && Mainload.Member_now[memberIndex][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[6] == "2" && TrueRandom.GetRanom(60) < float.Parse(Mainload.Member_now[memberIndex][33]) && Mainload.Member_now[memberIndex][15] == "0")
					{
						int event129Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event129Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event129Shijia][3]) >= 0f)
						{
							int event129MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event129Shijia].Count);
							// Here the rival member must be at or above OldFenjie[2].
							if (int.Parse(Mainload.Member_other[event129Shijia][event129MemberIndex][3]) >= Mainload.OldFenjie[2] && Mainload.Member_other[event129Shijia][event129MemberIndex][16] == "0" && float.Parse(Mainload.Member_other[event129Shijia][event129MemberIndex][15]) >= 0f)
							{
								List<List<string>> event_now59 = Mainload.Event_now;
								List<string> event129Entry = new List<string>();
								event129Entry.Add("20");
								event129Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event129Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event129Shijia][event129MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now59.Add(event129Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 130)
				{
					// The rival tests are the same as event 125, but with a 5% roll and column 8
					// above 30.
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < 5 && float.Parse(Mainload.Member_now[memberIndex][8]) > 30f && Mainload.Member_now[memberIndex][15] == "0")
					{
						int event130Shijia = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
						if (Mainload.Member_other[event130Shijia].Count > 0 && float.Parse(Mainload.ShiJia_Now[event130Shijia][3]) >= 0f)
						{
							int event130MemberIndex = TrueRandom.GetRanom(Mainload.Member_other[event130Shijia].Count);
							if (int.Parse(Mainload.Member_other[event130Shijia][event130MemberIndex][3]) >= Mainload.OldFenjie[1] && float.Parse(Mainload.Member_other[event130Shijia][event130MemberIndex][5]) < 20f && Mainload.Member_other[event130Shijia][event130MemberIndex][9].Split(new char[]
							{
								'|'
							})[0].Split(new char[]
							{
								'@'
							})[0] != "5" && Mainload.Member_other[event130Shijia][event130MemberIndex][16] == "0" && float.Parse(Mainload.Member_other[event130Shijia][event130MemberIndex][15]) >= 0f)
							{
								List<List<string>> event_now60 = Mainload.Event_now;
								List<string> event130Entry = new List<string>();
								event130Entry.Add("20");
								event130Entry.Add(string.Concat(new string[]
								{
									eventId.ToString(),
									"|",
									event130Shijia.ToString(),
									"@0@",
									Mainload.Member_other[event130Shijia][event130MemberIndex][0],
									"|-1@0@",
									Mainload.Member_now[memberIndex][0],
									"|null|0"
								}));
								event_now60.Add(event130Entry);
								return;
							}
						}
					}
				}
				else if (eventId == 131)
				{
					// Event 131 needs a 5% roll, column 6 in [OldFenjie[1], OldFenjie[2]), field 4
					// of column 4 "1", no rank starting with "5", column 15 "0", and column 5 "3",
					// "5" or "6".
					if (ShijiaIndex == -1 && MemberClass == 0 && Mainload.Member_now.Count > 0 && int.Parse(Mainload.Member_now[memberIndex][6]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_now[memberIndex][6]) < Mainload.OldFenjie[2] && TrueRandom.GetRanom(100) < 5 && Mainload.Member_now[memberIndex][4].Split(new char[]
					{
						'|'
					})[4] == "1" && Mainload.Member_now[memberIndex][12].Split(new char[]
					{
						'|'
					})[0].Split(new char[]
					{
						'@'
					})[0] != "5" && Mainload.Member_now[memberIndex][15] == "0" && (Mainload.Member_now[memberIndex][5] == "3" || Mainload.Member_now[memberIndex][5] == "5" || Mainload.Member_now[memberIndex][5] == "6"))
					{
						int event131ChangedCity = -1;
						int event131ChangedArea = -1;
						if (Mainload.CityID_CanAttack.Count > 0)
						{
							// A random attackable city is drawn. A sub-area whose first field is
							// not "-1" is preferred; otherwise the city itself is used if its own
							// first field is not "-1".
							int event131City = Mainload.CityID_CanAttack[TrueRandom.GetRanom(Mainload.CityID_CanAttack.Count)];
							List<int> event131Areas = new List<int>();
							for (int event131AreaSlot = 1; event131AreaSlot < Mainload.CityData_now[event131City].Count; event131AreaSlot++)
							{
								if (Mainload.CityData_now[event131City][event131AreaSlot][5].Split(new char[]
								{
									'|'
								})[0] != "-1")
								{
									event131Areas.Add(event131AreaSlot - 1);
								}
							}
							if (event131Areas.Count > 0)
							{
								int event131Area = event131Areas[TrueRandom.GetRanom(event131Areas.Count)];
								// The place is changed only when field 3 of its record is under
								// 50. The record is then rebuilt from fields 0 to 2 plus field 3
								// passed through FormulaData.YiBaiNumChange with a value of 30 to
								// 49 and true.
								if (float.Parse(Mainload.CityData_now[event131City][event131Area + 1][5].Split(new char[]
								{
									'|'
								})[3]) < 50f)
								{
									event131ChangedCity = event131City;
									event131ChangedArea = event131Area;
									// This writes directly into CityData_now before any event is
									// queued.
									Mainload.CityData_now[event131City][event131Area + 1][5] = string.Concat(new string[]
									{
										Mainload.CityData_now[event131City][event131Area + 1][5].Split(new char[]
										{
											'|'
										})[0],
										"|",
										Mainload.CityData_now[event131City][event131Area + 1][5].Split(new char[]
										{
											'|'
										})[1],
										"|",
										Mainload.CityData_now[event131City][event131Area + 1][5].Split(new char[]
										{
											'|'
										})[2],
										"|",
										FormulaData.YiBaiNumChange(Mainload.CityData_now[event131City][event131Area + 1][5].Split(new char[]
										{
											'|'
										})[3], (TrueRandom.GetRanom(20) + 30).ToString(), true)
									});
								}
							}
							else if (Mainload.CityData_now[event131City][0][0].Split(new char[]
							{
								'|'
							})[0] != "-1" && float.Parse(Mainload.CityData_now[event131City][0][0].Split(new char[]
							{
								'|'
							})[3]) < 50f)
							{
								event131ChangedCity = event131City;
								event131ChangedArea = -1;
								Mainload.CityData_now[event131City][0][0] = string.Concat(new string[]
								{
									Mainload.CityData_now[event131City][0][0].Split(new char[]
									{
										'|'
									})[0],
									"|",
									Mainload.CityData_now[event131City][0][0].Split(new char[]
									{
										'|'
									})[1],
									"|",
									Mainload.CityData_now[event131City][0][0].Split(new char[]
									{
										'|'
									})[2],
									"|",
									FormulaData.YiBaiNumChange(Mainload.CityData_now[event131City][0][0].Split(new char[]
									{
										'|'
									})[3], (TrueRandom.GetRanom(20) + 30).ToString(), true)
								});
							}
						}
						// event131ChangedCity is set only when a place was actually changed, so the event and
						// the change always go together.
						if (event131ChangedCity != -1)
						{
							List<List<string>> event_now61 = Mainload.Event_now;
							List<string> event131Entry = new List<string>();
							event131Entry.Add("20");
							event131Entry.Add(string.Concat(new object[]
							{
								eventId,
								"|-1@0@",
								Mainload.Member_now[memberIndex][0],
								"|null|33@",
								event131ChangedCity,
								"@",
								event131ChangedArea,
								"|0"
							}));
							event_now61.Add(event131Entry);
							return;
						}
					}
				}
				else if (eventId == 161)
				{
					// Event 161 needs a rival spouse with field 1 of column 2 "-1", column 9 "0"
					// and column 8 under 50. The chance is 90 minus column 8, so 20 gives 70%.
					if (ShijiaIndex >= 0 && MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0" && float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][8]) < 50f && TrueRandom.GetRanom(100) < 90f - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][8]))
					{
						List<List<string>> event_now62 = Mainload.Event_now;
						List<string> event161Entry = new List<string>();
						event161Entry.Add("20");
						// The argument names the family through FormulaData.GetShijiaName, as
						// "10@<name>@0".
						event161Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@1@",
							Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0],
							"|null|10@",
							FormulaData.GetShijiaName(ShijiaIndex, false),
							"@0|0"
						}));
						event_now62.Add(event161Entry);
						return;
					}
				}
				else if (eventId == 162)
				{
					// Same as event 161, with column 16 in place of column 8.
					if (ShijiaIndex >= 0 && MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0" && float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][16]) < 50f && TrueRandom.GetRanom(100) < 90f - float.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][16]))
					{
						List<List<string>> event_now63 = Mainload.Event_now;
						List<string> event162Entry = new List<string>();
						event162Entry.Add("20");
						event162Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@1@",
							Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0],
							"|null|10@",
							FormulaData.GetShijiaName(ShijiaIndex, false),
							"@0|0"
						}));
						event_now63.Add(event162Entry);
						return;
					}
				}
				else if (eventId == 163)
				{
					// The chance equals column 3, which must lie between 30 and OldFenjie[2]
					// inclusive, so 45 gives 45%. Field 4 of column 2 "0", column 13 "-1" and
					// column 23 "null" are also required.
					if (ShijiaIndex >= 0 && MemberClass == 1 && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][2].Split(new char[]
					{
						'|'
					})[4] == "0" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][9] == "0" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][13] == "-1" && Mainload.Member_Other_qu[ShijiaIndex][memberIndex][23] == "null" && TrueRandom.GetRanom(100) < int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][3]) && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][3]) >= 30 && int.Parse(Mainload.Member_Other_qu[ShijiaIndex][memberIndex][3]) <= Mainload.OldFenjie[2])
					{
						List<List<string>> event_now64 = Mainload.Event_now;
						List<string> event163Entry = new List<string>();
						event163Entry.Add("20");
						event163Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@1@",
							Mainload.Member_Other_qu[ShijiaIndex][memberIndex][0],
							"|null|10@",
							FormulaData.GetShijiaName(ShijiaIndex, false),
							"@0|0"
						}));
						event_now64.Add(event163Entry);
						return;
					}
				}
				else if (eventId == 166)
				{
					// Royal-spouse version of event 163, reading Member_King_qu.
					if (ShijiaIndex == -2 && MemberClass == 1 && Mainload.Member_King_qu[memberIndex][13] == "-1" && Mainload.Member_King_qu[memberIndex][2].Split(new char[]
					{
						'|'
					})[1] == "-1" && Mainload.Member_King_qu[memberIndex][2].Split(new char[]
					{
						'|'
					})[4] == "0" && Mainload.Member_King_qu[memberIndex][9] == "0" && Mainload.Member_King_qu[memberIndex][23] == "null" && TrueRandom.GetRanom(100) < int.Parse(Mainload.Member_King_qu[memberIndex][3]) && int.Parse(Mainload.Member_King_qu[memberIndex][3]) >= 30 && int.Parse(Mainload.Member_King_qu[memberIndex][3]) <= Mainload.OldFenjie[2])
					{
						List<List<string>> event_now65 = Mainload.Event_now;
						List<string> event166Entry = new List<string>();
						event166Entry.Add("20");
						event166Entry.Add(string.Concat(new string[]
						{
							eventId.ToString(),
							"|",
							ShijiaIndex.ToString(),
							"@1@",
							Mainload.Member_King_qu[memberIndex][0],
							"|null|10@",
							FormulaData.GetShijiaName(ShijiaIndex, false),
							"@0|0"
						}));
						event_now65.Add(event166Entry);
						return;
					}
				}
				else if (eventId == 167 && ShijiaIndex == -2 && MemberClass == 1 && Mainload.Member_King_qu[memberIndex][2].Split(new char[]
				{
					'|'
				})[1] == "-1" && Mainload.Member_King_qu[memberIndex][9] == "0" && float.Parse(Mainload.Member_King_qu[memberIndex][8]) < 50f && TrueRandom.GetRanom(100) < 90f - float.Parse(Mainload.Member_King_qu[memberIndex][8]))
				{
					// Royal-spouse version of event 161, with all its tests folded into the
					// else-if. It is the last branch, so leaving it ends the method just as a
					// return would.
					List<List<string>> event_now66 = Mainload.Event_now;
					List<string> event167Entry = new List<string>();
					event167Entry.Add("20");
					event167Entry.Add(string.Concat(new string[]
					{
						eventId.ToString(),
						"|",
						ShijiaIndex.ToString(),
						"@1@",
						Mainload.Member_King_qu[memberIndex][0],
						"|null|10@",
						FormulaData.GetShijiaName(ShijiaIndex, false),
						"@0|0"
					}));
					event_now66.Add(event167Entry);
				}
			}
		}
	}
}
