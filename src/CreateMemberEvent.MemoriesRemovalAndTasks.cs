/*
 * Event, memory and task bookkeeping over member records kept in shared static lists on Mainload,
 * where each record is a list of strings and compound fields are split on '|' and then on '@'. A
 * family index selects the list: -1 means Member_now or Member_qu, -2 means Member_King or
 * Member_King_qu, -100 means Member_Hanmen, and 0 or more means Member_other or Member_Other_qu at
 * that index; a member class of 0 or 1 picks between each pair. AddMementForEvent resolves a
 * related member's name and records a story line. RemoveEvent_Rand picks one event entry at random
 * and sends it either to CuiShouDuZhaiEvent or to RemoveMember_Event. RemoveMember_Event deletes
 * the entry, cancels its task, and rolls back the event's stat changes. CreateTaskJiShi builds a
 * task descriptor string for a member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CreateMemberEvent : MonoBehaviour
{
	/// <summary>
	/// Adds a story entry to the member at ShijiaIndex/MemberIndex, naming the related member
	/// MemberID_GuanLian from family ShiJiaIndex_GuanLian. The literal "null" marks "name not found
	/// yet", so each later search runs only while it is still unset.
	/// </summary>
	public static void AddMementForEvent(int MemberClass, int ShijiaIndex, int MemberIndex, int EventID, int ShiJiaIndex_GuanLian, string MemberID_GuanLian)
	{
		// Only event IDs listed in CanAddMementEventID produce a memory, and a negative
		// MemberIndex skips the whole method.
		if (Mainload.CanAddMementEventID.Contains(EventID) && MemberIndex >= 0)
		{
			string memberNameByID = "null";
			// For the player family (-1), active members are searched first and then the Member_qu
			// list. Any negative family index other than -1 or -2 skips every lookup, so no story
			// is added.
			if (ShiJiaIndex_GuanLian == -1)
			{
				for (int i = 0; i < Mainload.Member_now.Count; i++)
				{
					if (MemberID_GuanLian == Mainload.Member_now[i][0])
					{
						// In Member_now the name sits in field 4, but every other list keeps it in
						// field 2; in each case the name is the first '|'-separated part.
						memberNameByID = Mainload.Member_now[i][4].Split(new char[]
						{
							'|'
						})[0];
						break;
					}
				}
				// This fallback runs only when the active list had no matching ID.
				if (memberNameByID == "null")
				{
					for (int j = 0; j < Mainload.Member_qu.Count; j++)
					{
						if (MemberID_GuanLian == Mainload.Member_qu[j][0])
						{
							memberNameByID = Mainload.Member_qu[j][2].Split(new char[]
							{
								'|'
							})[0];
							break;
						}
					}
				}
			}
			else if (ShiJiaIndex_GuanLian == -2)
			{
				// The -2 family follows the same two-step search, first over Member_King and then
				// over Member_King_qu.
				for (int k = 0; k < Mainload.Member_King.Count; k++)
				{
					if (MemberID_GuanLian == Mainload.Member_King[k][0])
					{
						memberNameByID = Mainload.Member_King[k][2].Split(new char[]
						{
							'|'
						})[0];
						break;
					}
				}
				if (memberNameByID == "null")
				{
					for (int l = 0; l < Mainload.Member_King_qu.Count; l++)
					{
						if (MemberID_GuanLian == Mainload.Member_King_qu[l][0])
						{
							memberNameByID = Mainload.Member_King_qu[l][2].Split(new char[]
							{
								'|'
							})[0];
							break;
						}
					}
				}
			}
			else if (ShiJiaIndex_GuanLian >= 0)
			{
				// For another family, ShiJiaIndex_GuanLian is used directly as an index into
				// Member_other and Member_Other_qu, so it must be within the range of both outer
				// lists.
				for (int m = 0; m < Mainload.Member_other[ShiJiaIndex_GuanLian].Count; m++)
				{
					if (MemberID_GuanLian == Mainload.Member_other[ShiJiaIndex_GuanLian][m][0])
					{
						memberNameByID = Mainload.Member_other[ShiJiaIndex_GuanLian][m][2].Split(new char[]
						{
							'|'
						})[0];
						break;
					}
				}
				if (memberNameByID == "null")
				{
					for (int n = 0; n < Mainload.Member_Other_qu[ShiJiaIndex_GuanLian].Count; n++)
					{
						if (MemberID_GuanLian == Mainload.Member_Other_qu[ShiJiaIndex_GuanLian][n][0])
						{
							memberNameByID = Mainload.Member_Other_qu[ShiJiaIndex_GuanLian][n][2].Split(new char[]
							{
								'|'
							})[0];
							break;
						}
					}
				}
			}
			// If no list held the ID, the method returns without recording anything.
			if (memberNameByID != "null")
			{
				// The story gets the event ID as text, the related family's name from
				// GetShijiaName, and the resolved member name.
				FormulaData.AddMemberStory(MemberClass, ShijiaIndex, MemberIndex, EventID.ToString(), FormulaData.GetShijiaName(ShiJiaIndex_GuanLian, false), memberNameByID);
			}
		}
	}

	/// <summary>
	/// Removes one randomly chosen event entry from a member's event field. A "null" field means
	/// the member has no events, and nothing happens. Event fields are 24 in Member_now, 17 in
	/// Member_qu, 12 in Member_King, 14 in Member_King_qu, and 13 or 14 in the other-family lists.
	/// </summary>
	public static void RemoveEvent_Rand(int ShijiaIndex, int MemberClassID, int MemberIndex)
	{
		if (ShijiaIndex == -1)
		{
			if (MemberClassID == 0)
			{
				if (Mainload.Member_now[MemberIndex][24] != "null")
				{
					string[] nowEvents = Mainload.Member_now[MemberIndex][24].Split(new char[]
					{
						'|'
					});
					// The random index is passed on as EventIndex and must address an entry of the
					// same '|'-split that RemoveMember_Event or CuiShouDuZhaiEvent performs again.
					int nowEventIndex = TrueRandom.GetRanom(nowEvents.Length);
					// Column 7 of the event's data row works as a type flag. Type "2" entries go
					// to CuiShouDuZhaiEvent, which does not remove them; every other type is
					// removed.
					if (Mainload.AllMemberEventData[int.Parse(nowEvents[nowEventIndex].Split(new char[]
					{
						'@'
					})[0])][7] == "2")
					{
						CreateMemberEvent.CuiShouDuZhaiEvent(ShijiaIndex, MemberClassID, MemberIndex, nowEventIndex);
					}
					else
					{
						CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, nowEventIndex);
					}
				}
			}
			else if (MemberClassID == 1 && Mainload.Member_qu[MemberIndex][17] != "null")
			{
				string[] quEvents = Mainload.Member_qu[MemberIndex][17].Split(new char[]
				{
					'|'
				});
				int quEventIndex = TrueRandom.GetRanom(quEvents.Length);
				if (Mainload.AllMemberEventData[int.Parse(quEvents[quEventIndex].Split(new char[]
				{
					'@'
				})[0])][7] == "2")
				{
					CreateMemberEvent.CuiShouDuZhaiEvent(ShijiaIndex, MemberClassID, MemberIndex, quEventIndex);
				}
				else
				{
					CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, quEventIndex);
				}
			}
		}
		else if (ShijiaIndex == -2)
		{
			if (MemberClassID == 0)
			{
				// Unlike the player family, king-family members lose an event only when the roll
				// is below 2, and they have no type "2" branch.
				if (Mainload.Member_King[MemberIndex][12] != "null" && TrueRandom.GetRanom(10) < 2)
				{
					string[] kingEvents = Mainload.Member_King[MemberIndex][12].Split(new char[]
					{
						'|'
					});
					int kingEventIndex = TrueRandom.GetRanom(kingEvents.Length);
					CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, kingEventIndex);
				}
			}
			else if (MemberClassID == 1 && Mainload.Member_King_qu[MemberIndex][14] != "null")
			{
				// The threshold rises from 2 to 10 when the second '|'-part of the member's field
				// 2 is "-1", which makes removal far more likely for those members.
				int kingQuChance = 2;
				if (Mainload.Member_King_qu[MemberIndex][2].Split(new char[]
				{
					'|'
				})[1] == "-1")
				{
					kingQuChance = 10;
				}
				if (TrueRandom.GetRanom(10) < kingQuChance)
				{
					string[] kingQuEvents = Mainload.Member_King_qu[MemberIndex][14].Split(new char[]
					{
						'|'
					});
					int kingQuEventIndex = TrueRandom.GetRanom(kingQuEvents.Length);
					CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, kingQuEventIndex);
				}
			}
		}
		else if (ShijiaIndex >= 0)
		{
			if (MemberClassID == 0)
			{
				// For other families there is no extra roll, so an event is removed on every call
				// whenever the field is not "null".
				if (Mainload.Member_other[ShijiaIndex][MemberIndex][13] != "null")
				{
					string[] otherEvents = Mainload.Member_other[ShijiaIndex][MemberIndex][13].Split(new char[]
					{
						'|'
					});
					int otherEventIndex = TrueRandom.GetRanom(otherEvents.Length);
					CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, otherEventIndex);
				}
			}
			else if (MemberClassID == 1 && Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14] != "null")
			{
				string[] otherQuEvents = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14].Split(new char[]
				{
					'|'
				});
				int otherQuEventIndex = TrueRandom.GetRanom(otherQuEvents.Length);
				CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClassID, otherQuEventIndex);
			}
		}
	}

	/// <summary>
	/// Handles a type "2" event for the player family only; every other family index does nothing.
	/// Only an entry whose ID is "62" is acted on. The entry is read as
	/// id@familyIndex@memberID@value and is left in the member's event field.
	/// </summary>
	public static void CuiShouDuZhaiEvent(int ShijiaIndex, int MemberClass, int MemberIndex, int EventIndex)
	{
		if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				string[] debtorEvents = Mainload.Member_now[MemberIndex][24].Split(new char[]
				{
					'|'
				});
				// EventIndex must refer to the same '|'-split of field 24 that the caller used to
				// choose it.
				if (debtorEvents[EventIndex].Split(new char[]
				{
					'@'
				})[0] == "62")
				{
					// debtParts[1] is parsed as an index into Member_other, debtParts[2] is
					// compared against member IDs there, and debtParts[3] is passed through
					// unchanged.
					string[] debtParts = debtorEvents[EventIndex].Split(new char[]
					{
						'@'
					});
					// When the clan head's current decisions include the decision ID in column 5
					// of auto-event 66, the event is resolved at once instead of being queued.
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[66][5]))
					{
						for (int i = 0; i < Mainload.Member_other[int.Parse(debtParts[1])].Count; i++)
						{
							if (Mainload.Member_other[int.Parse(debtParts[1])][i][0] == debtParts[2])
							{
								// This passes the creditor's family and row index, the debtor's
								// class (0) and index, and "0@" plus the stored value. It returns
								// after the first match. If no row matches, the loop ends and
								// nothing is queued.
								CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(66, int.Parse(debtParts[1]), 0, i, -1, 0, MemberIndex, "0@" + debtParts[3]);
								return;
							}
						}
					}
					else
					{
						// Otherwise an event of kind "20" is queued. For example, parts
						// ["62","3","M7","500"] and member ID "P1" produce
						// "66|3@0@M7|-1@0@P1|0@500|0".
						Mainload.Event_now.Add(new List<string>
						{
							"20",
							string.Concat(new string[]
							{
								"66|",
								debtParts[1],
								"@0@",
								debtParts[2],
								"|-1@0@",
								Mainload.Member_now[MemberIndex][0],
								"|0@",
								debtParts[3],
								"|0"
							})
						});
					}
				}
			}
			else if (MemberClass == 1)
			{
				// This branch mirrors the one above for Member_qu, using field 17 and class 1 in
				// both the resolve call and the queued string.
				string[] quDebtorEvents = Mainload.Member_qu[MemberIndex][17].Split(new char[]
				{
					'|'
				});
				if (quDebtorEvents[EventIndex].Split(new char[]
				{
					'@'
				})[0] == "62")
				{
					string[] quDebtParts = quDebtorEvents[EventIndex].Split(new char[]
					{
						'@'
					});
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[66][5]))
					{
						for (int j = 0; j < Mainload.Member_other[int.Parse(quDebtParts[1])].Count; j++)
						{
							if (Mainload.Member_other[int.Parse(quDebtParts[1])][j][0] == quDebtParts[2])
							{
								CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(66, int.Parse(quDebtParts[1]), 0, j, -1, 1, MemberIndex, "0@" + quDebtParts[3]);
								return;
							}
						}
					}
					else
					{
						Mainload.Event_now.Add(new List<string>
						{
							"20",
							string.Concat(new string[]
							{
								"66|",
								quDebtParts[1],
								"@0@",
								quDebtParts[2],
								"|-1@1@",
								Mainload.Member_qu[MemberIndex][0],
								"|0@",
								quDebtParts[3],
								"|0"
							})
						});
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes entry EventIndex from a member's event field and undoes its stat effects. The family
	/// index chooses the list, and -100 selects Member_Hanmen whatever MemberClass is. Within a
	/// family, class 0 uses the main list and any other class uses the "_qu" list.
	/// </summary>
	public static void RemoveMember_Event(int ShijiaIndex, int MemberIndex, int MemberClass, int EventIndex)
	{
		if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				// Entries are '|'-separated, and each one is '@'-separated with the event ID first
				// and a task reference third.
				string[] nowEntries = Mainload.Member_now[MemberIndex][24].Split(new char[]
				{
					'|'
				});
				int nowEventId = int.Parse(nowEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				// The linked task is cancelled first, using "0", the member's own ID (field 0),
				// the entry's third '@'-part and the event ID.
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_now[MemberIndex][0], nowEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], nowEventId.ToString());
				// This rebuilds the field without the removed entry and falls back to "null" when
				// nothing is left, keeping the sentinel that RemoveEvent_Rand checks. For example,
				// "12@a@b|62@c@d|7@e@f" with EventIndex 1 becomes "12@a@b|7@e@f".
				string nowRemaining = "null";
				for (int i = 0; i < nowEntries.Length; i++)
				{
					if (i != EventIndex)
					{
						if (nowRemaining == "null")
						{
							nowRemaining = nowEntries[i];
						}
						else
						{
							nowRemaining = nowRemaining + "|" + nowEntries[i];
						}
					}
				}
				Mainload.Member_now[MemberIndex][24] = nowRemaining;
				// nowRow refers to the same List as the Mainload row, so the assignment at the end
				// writes the new stats straight back into it.
				List<string> nowRow = Mainload.Member_now[MemberIndex];
				int nowStatsField = 31;
				string[] nowStatParts = new string[13];
				// The stats field has seven '|'-parts. Parts 0 to 2 are reduced by the second
				// '|'-part of event data columns 4, 5 and 6, and parts 3 to 6 are copied
				// unchanged.
				nowStatParts[0] = (int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[nowEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				nowStatParts[1] = "|";
				// The second part is parsed as a float. For example, stats "10|2.5|4|a|b|c|d" with
				// deltas 3, 0.5 and 1 become "7|2|3|a|b|c|d".
				nowStatParts[2] = (float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[nowEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				nowStatParts[3] = "|";
				nowStatParts[4] = (int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[nowEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				nowStatParts[5] = "|";
				nowStatParts[6] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[3];
				nowStatParts[7] = "|";
				nowStatParts[8] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[4];
				nowStatParts[9] = "|";
				nowStatParts[10] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[5];
				nowStatParts[11] = "|";
				nowStatParts[12] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[6];
				// The concatenation puts back exactly the seven parts with their separators, and
				// any parts after index 6 are dropped.
				nowRow[nowStatsField] = string.Concat(nowStatParts);
			}
			else
			{
				// This branch mirrors the class 0 branch for Member_qu, with events in field 17
				// and stats in field 21.
				string[] quEntries = Mainload.Member_qu[MemberIndex][17].Split(new char[]
				{
					'|'
				});
				int quEventId = int.Parse(quEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_qu[MemberIndex][0], quEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], quEventId.ToString());
				string quRemaining = "null";
				for (int j = 0; j < quEntries.Length; j++)
				{
					if (j != EventIndex)
					{
						if (quRemaining == "null")
						{
							quRemaining = quEntries[j];
						}
						else
						{
							quRemaining = quRemaining + "|" + quEntries[j];
						}
					}
				}
				Mainload.Member_qu[MemberIndex][17] = quRemaining;
				List<string> quRow = Mainload.Member_qu[MemberIndex];
				int quStatsField = 21;
				string[] quStatParts = new string[13];
				quStatParts[0] = (int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[quEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				quStatParts[1] = "|";
				quStatParts[2] = (float.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[quEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				quStatParts[3] = "|";
				quStatParts[4] = (int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[quEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				quStatParts[5] = "|";
				quStatParts[6] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[3];
				quStatParts[7] = "|";
				quStatParts[8] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[4];
				quStatParts[9] = "|";
				quStatParts[10] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[5];
				quStatParts[11] = "|";
				quStatParts[12] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[6];
				quRow[quStatsField] = string.Concat(quStatParts);
			}
		}
		else if (ShijiaIndex == -2)
		{
			// King-family members keep events in field 12 and stats in field 22. Members of
			// Member_King_qu use fields 14 and 19 below.
			if (MemberClass == 0)
			{
				string[] kingEntries = Mainload.Member_King[MemberIndex][12].Split(new char[]
				{
					'|'
				});
				int kingEventId = int.Parse(kingEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_King[MemberIndex][0], kingEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], kingEventId.ToString());
				string kingRemaining = "null";
				for (int k = 0; k < kingEntries.Length; k++)
				{
					if (k != EventIndex)
					{
						if (kingRemaining == "null")
						{
							kingRemaining = kingEntries[k];
						}
						else
						{
							kingRemaining = kingRemaining + "|" + kingEntries[k];
						}
					}
				}
				Mainload.Member_King[MemberIndex][12] = kingRemaining;
				List<string> kingRow = Mainload.Member_King[MemberIndex];
				int kingStatsField = 22;
				string[] kingStatParts = new string[13];
				kingStatParts[0] = (int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[kingEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingStatParts[1] = "|";
				kingStatParts[2] = (float.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[kingEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingStatParts[3] = "|";
				kingStatParts[4] = (int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[kingEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingStatParts[5] = "|";
				kingStatParts[6] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[3];
				kingStatParts[7] = "|";
				kingStatParts[8] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[4];
				kingStatParts[9] = "|";
				kingStatParts[10] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[5];
				kingStatParts[11] = "|";
				kingStatParts[12] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[6];
				kingRow[kingStatsField] = string.Concat(kingStatParts);
			}
			else
			{
				string[] kingQuEntries = Mainload.Member_King_qu[MemberIndex][14].Split(new char[]
				{
					'|'
				});
				int kingQuEventId = int.Parse(kingQuEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_King_qu[MemberIndex][0], kingQuEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], kingQuEventId.ToString());
				string kingQuRemaining = "null";
				for (int l = 0; l < kingQuEntries.Length; l++)
				{
					if (l != EventIndex)
					{
						if (kingQuRemaining == "null")
						{
							kingQuRemaining = kingQuEntries[l];
						}
						else
						{
							kingQuRemaining = kingQuRemaining + "|" + kingQuEntries[l];
						}
					}
				}
				Mainload.Member_King_qu[MemberIndex][14] = kingQuRemaining;
				List<string> kingQuRow = Mainload.Member_King_qu[MemberIndex];
				int kingQuStatsField = 19;
				string[] kingQuStatParts = new string[13];
				kingQuStatParts[0] = (int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[kingQuEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingQuStatParts[1] = "|";
				kingQuStatParts[2] = (float.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[kingQuEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingQuStatParts[3] = "|";
				kingQuStatParts[4] = (int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[kingQuEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				kingQuStatParts[5] = "|";
				kingQuStatParts[6] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[3];
				kingQuStatParts[7] = "|";
				kingQuStatParts[8] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[4];
				kingQuStatParts[9] = "|";
				kingQuStatParts[10] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[5];
				kingQuStatParts[11] = "|";
				kingQuStatParts[12] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[6];
				kingQuRow[kingQuStatsField] = string.Concat(kingQuStatParts);
			}
		}
		else if (ShijiaIndex == -100)
		{
			// Member_Hanmen records keep events in field 13 and stats in field 23, and this list
			// is only reached through this method.
			string[] hanmenEntries = Mainload.Member_Hanmen[MemberIndex][13].Split(new char[]
			{
				'|'
			});
			int hanmenEventId = int.Parse(hanmenEntries[EventIndex].Split(new char[]
			{
				'@'
			})[0]);
			CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_Hanmen[MemberIndex][0], hanmenEntries[EventIndex].Split(new char[]
			{
				'@'
			})[2], hanmenEventId.ToString());
			string hanmenRemaining = "null";
			for (int m = 0; m < hanmenEntries.Length; m++)
			{
				if (m != EventIndex)
				{
					if (hanmenRemaining == "null")
					{
						hanmenRemaining = hanmenEntries[m];
					}
					else
					{
						hanmenRemaining = hanmenRemaining + "|" + hanmenEntries[m];
					}
				}
			}
			Mainload.Member_Hanmen[MemberIndex][13] = hanmenRemaining;
			List<string> hanmenRow = Mainload.Member_Hanmen[MemberIndex];
			int hanmenStatsField = 23;
			string[] hanmenStatParts = new string[13];
			hanmenStatParts[0] = (int.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[0]) - int.Parse(Mainload.AllMemberEventData[hanmenEventId][4].Split(new char[]
			{
				'|'
			})[1])).ToString();
			hanmenStatParts[1] = "|";
			hanmenStatParts[2] = (float.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[1]) - float.Parse(Mainload.AllMemberEventData[hanmenEventId][5].Split(new char[]
			{
				'|'
			})[1])).ToString();
			hanmenStatParts[3] = "|";
			hanmenStatParts[4] = (int.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[2]) - int.Parse(Mainload.AllMemberEventData[hanmenEventId][6].Split(new char[]
			{
				'|'
			})[1])).ToString();
			hanmenStatParts[5] = "|";
			hanmenStatParts[6] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[3];
			hanmenStatParts[7] = "|";
			hanmenStatParts[8] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[4];
			hanmenStatParts[9] = "|";
			hanmenStatParts[10] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[5];
			hanmenStatParts[11] = "|";
			hanmenStatParts[12] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[6];
			hanmenRow[hanmenStatsField] = string.Concat(hanmenStatParts);
		}
		else if (ShijiaIndex >= 0)
		{
			// Other-family members use fields 13 and 24 in Member_other, and fields 14 and 18 in
			// Member_Other_qu. ShijiaIndex indexes both outer lists.
			if (MemberClass == 0)
			{
				string[] otherEntries = Mainload.Member_other[ShijiaIndex][MemberIndex][13].Split(new char[]
				{
					'|'
				});
				int otherEventId = int.Parse(otherEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_other[ShijiaIndex][MemberIndex][0], otherEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], otherEventId.ToString());
				string otherRemaining = "null";
				for (int n = 0; n < otherEntries.Length; n++)
				{
					if (n != EventIndex)
					{
						if (otherRemaining == "null")
						{
							otherRemaining = otherEntries[n];
						}
						else
						{
							otherRemaining = otherRemaining + "|" + otherEntries[n];
						}
					}
				}
				Mainload.Member_other[ShijiaIndex][MemberIndex][13] = otherRemaining;
				List<string> otherRow = Mainload.Member_other[ShijiaIndex][MemberIndex];
				int otherStatsField = 24;
				string[] otherStatParts = new string[13];
				otherStatParts[0] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[otherEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherStatParts[1] = "|";
				otherStatParts[2] = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[otherEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherStatParts[3] = "|";
				otherStatParts[4] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[otherEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherStatParts[5] = "|";
				otherStatParts[6] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[3];
				otherStatParts[7] = "|";
				otherStatParts[8] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[4];
				otherStatParts[9] = "|";
				otherStatParts[10] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[5];
				otherStatParts[11] = "|";
				otherStatParts[12] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[6];
				otherRow[otherStatsField] = string.Concat(otherStatParts);
			}
			else
			{
				string[] otherQuEntries = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14].Split(new char[]
				{
					'|'
				});
				int otherQuEventId = int.Parse(otherQuEntries[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0], otherQuEntries[EventIndex].Split(new char[]
				{
					'@'
				})[2], otherQuEventId.ToString());
				string otherQuRemaining = "null";
				for (int entryIndex = 0; entryIndex < otherQuEntries.Length; entryIndex++)
				{
					if (entryIndex != EventIndex)
					{
						if (otherQuRemaining == "null")
						{
							otherQuRemaining = otherQuEntries[entryIndex];
						}
						else
						{
							otherQuRemaining = otherQuRemaining + "|" + otherQuEntries[entryIndex];
						}
					}
				}
				Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14] = otherQuRemaining;
				List<string> otherQuRow = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex];
				int otherQuStatsField = 18;
				string[] otherQuStatParts = new string[13];
				otherQuStatParts[0] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[otherQuEventId][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherQuStatParts[1] = "|";
				otherQuStatParts[2] = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[otherQuEventId][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherQuStatParts[3] = "|";
				otherQuStatParts[4] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[otherQuEventId][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				otherQuStatParts[5] = "|";
				otherQuStatParts[6] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[3];
				otherQuStatParts[7] = "|";
				otherQuStatParts[8] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[4];
				otherQuStatParts[9] = "|";
				otherQuStatParts[10] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[5];
				otherQuStatParts[11] = "|";
				otherQuStatParts[12] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[6];
				otherQuRow[otherQuStatsField] = string.Concat(otherQuStatParts);
			}
		}
	}

	/// <summary>
	/// Returns a task descriptor "family@class@index@taskID|target|flag" for the given member. It
	/// tries a pairing task, then tasks 4 and 5, and otherwise always falls back to task 2 or 3, so
	/// the result is never "null".
	/// </summary>
	public static string CreateTaskJiShi(int ShijiaIndex, int MemberClass, int MemberIndex, int TaskID_Can)
	{
		string result = "null";
		bool hasTask = false;
		// The first three tries run only in scenes whose ID begins with "S", and they index
		// Member_other[ShijiaIndex]. They therefore need a non-negative family index.
		if (Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S")
		{
			string ownMemberId = "null";
			if (MemberClass == 0)
			{
				ownMemberId = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
			}
			else if (MemberClass == 1)
			{
				ownMemberId = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
			}
			// The scan starts at a random offset below 3 and steps by 3, so a single call looks at
			// only every third row of the family.
			for (int i = TrueRandom.GetRanom(3); i < Mainload.Member_other[ShijiaIndex].Count; i += 3)
			{
				// A row qualifies when part 9 of its field 2 equals this member's ID, field 3 lies
				// in [OldFenjie[1], OldFenjie[2]), fields 21 and 16 are "0", and part 4 of field 2
				// is "0".
				if (ownMemberId == Mainload.Member_other[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[9] && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[ShijiaIndex][i][21] == "0" && Mainload.Member_other[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[4] == "0" && Mainload.Member_other[ShijiaIndex][i][16] == "0")
				{
					hasTask = true;
					// The task ID here is a random value below 2, and the target is the qualifying
					// row's index, for example "2@0@5@1|8|1".
					result = string.Concat(new string[]
					{
						ShijiaIndex.ToString(),
						"@",
						MemberClass.ToString(),
						"@",
						MemberIndex.ToString(),
						"@",
						TrueRandom.GetRanom(2).ToString(),
						"|",
						i.ToString(),
						"|1"
					});
					break;
				}
			}
		}
		// Only class 0 members get task 4. The 60 percent roll is skipped when TaskID_Can is 4.
		// The second roll must fall below 20 minus field 4, so a field value of 5 allows rolls
		// under 15, and higher values shrink that window.
		if (!hasTask && Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S" && MemberClass == 0 && (TrueRandom.GetRanom(100) < 60 || TaskID_Can == 4) && (float)TrueRandom.GetRanom(50) < 20f - float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][4]))
		{
			hasTask = true;
			result = string.Concat(new object[]
			{
				ShijiaIndex,
				"@",
				MemberClass,
				"@",
				MemberIndex,
				"@4|-1|1"
			});
		}
		// Task 5 uses the same pattern, keyed on field 6 and forced past the 60 percent roll when
		// TaskID_Can is 5. It is only tried if no earlier task was chosen.
		if (!hasTask && Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S" && MemberClass == 0 && (TrueRandom.GetRanom(100) < 60 || TaskID_Can == 5) && (float)TrueRandom.GetRanom(50) < 20f - float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][6]))
		{
			hasTask = true;
			result = string.Concat(new object[]
			{
				ShijiaIndex,
				"@",
				MemberClass,
				"@",
				MemberIndex,
				"@5|-1|1"
			});
		}
		// This fallback runs in any scene and never reads member data, so it is the only path
		// taken outside "S" scenes.
		if (!hasTask)
		{
			// An even split between task 2 and task 3, each with the target -1.
			if (TrueRandom.GetRanom(100) < 50)
			{
				// The final flag is "1" only when a roll below 2000 comes out under 1, and "0"
				// otherwise.
				if (TrueRandom.GetRanom(2000) < 1)
				{
					result = string.Concat(new object[]
					{
						ShijiaIndex,
						"@",
						MemberClass,
						"@",
						MemberIndex,
						"@2|-1|1"
					});
				}
				else
				{
					result = string.Concat(new object[]
					{
						ShijiaIndex,
						"@",
						MemberClass,
						"@",
						MemberIndex,
						"@2|-1|0"
					});
				}
			}
			else if (TrueRandom.GetRanom(2000) < 1)
			{
				result = string.Concat(new object[]
				{
					ShijiaIndex,
					"@",
					MemberClass,
					"@",
					MemberIndex,
					"@3|-1|1"
				});
			}
			else
			{
				result = string.Concat(new object[]
				{
					ShijiaIndex,
					"@",
					MemberClass,
					"@",
					MemberIndex,
					"@3|-1|0"
				});
			}
		}
		// Because result is replaced on every path, its initial "null" never reaches the caller.
		return result;
	}
}
