/*
 * Runs random events between members of different clans, with all state kept in Mainload lists of
 * '|' and '@' delimited strings that are edited in place. AutoUpdateMemberEvent rolls once per
 * member and then does one of three things. It can hand the member a new event caused by another
 * clan's member, through CreatEvent_Shijia and then AddMemberEvent. It can let another clan's
 * member act on an event the member already holds, through ActHaveEvent_Shijia. Or it can drop an
 * event through RemoveEvent_Rand. ShijiaIndex -1 means the player's own lists, values 0 and up
 * index other clans, and MemberClass picks the list within a clan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CreateMemberEvent : MonoBehaviour
{
	public static void AutoUpdateMemberEvent(int ShijiaIndex, int MemberClass, int MemberIndex)
	{
		// The roll picks a branch, then a second percent roll gates it. The chance is 30 for a
		// member of the -1 clan and 25 for any other clan.
		int eventRoll = TrueRandom.GetRanom(3);
		int chance;
		if (ShijiaIndex == -1)
		{
			chance = 30;
		}
		else
		{
			chance = 25;
		}
		// A failed gate here does not return. For example, roll 0 followed by a percent roll of 40
		// skips this branch and still gets the 20 percent RemoveEvent_Rand check at the end.
		if (eventRoll == 0 && TrueRandom.GetRanom(100) < chance)
		{
			CreateMemberEvent.CreatEvent_Shijia(ShijiaIndex, MemberClass, MemberIndex, 0);
			return;
		}
		if (eventRoll == 1 && TrueRandom.GetRanom(100) < 20)
		{
			CreateMemberEvent.ActHaveEvent_Shijia(ShijiaIndex, MemberClass, MemberIndex);
			return;
		}
		if (TrueRandom.GetRanom(100) < 20)
		{
			CreateMemberEvent.RemoveEvent_Rand(ShijiaIndex, MemberClass, MemberIndex);
		}
	}

	public static void ActHaveEvent_Shijia(int ShijiaIndex, int MemberClass, int MemberIndex)
	{
		string memberEvents = "null";
		// The other clan index may come out equal to the member's own clan, which ends the call
		// with no effect.
		int otherShijiaIndex = TrueRandom.GetRanom(TrueRandom.GetRanom(Mainload.ShiJia_Now.Count));
		if (otherShijiaIndex == ShijiaIndex)
		{
			return;
		}
		// Relation stays 0 when no value is found, and 0 blocks both actions in the loop below
		// because they need it strictly below or above zero.
		float relation = 0f;
		if (ShijiaIndex == -1)
		{
			// For the -1 clan the relation is read from field 3 of the other clan's row, unless
			// that row's field 0 is "0".
			if (Mainload.ShiJia_Now[otherShijiaIndex][0] != "0")
			{
				relation = float.Parse(Mainload.ShiJia_Now[otherShijiaIndex][3]);
			}
		}
		else if (ShijiaIndex >= 0)
		{
			// Field 8 of another clan holds "clanIndex@value" pairs, and the first pair whose
			// index matches is used.
			string[] relations = Mainload.ShiJia_Now[ShijiaIndex][8].Split(new char[]
			{
				'|'
			});
			for (int i = 0; i < relations.Length; i++)
			{
				if (relations[i].Split(new char[]
				{
					'@'
				})[0] == otherShijiaIndex.ToString())
				{
					relation = float.Parse(relations[i].Split(new char[]
					{
						'@'
					})[1]);
					break;
				}
			}
		}
		if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				memberEvents = Mainload.Member_now[MemberIndex][24];
				string memberName = Mainload.Member_now[MemberIndex][0];
			}
			else if (MemberClass == 1)
			{
				memberEvents = Mainload.Member_qu[MemberIndex][17];
				string memberName = Mainload.Member_qu[MemberIndex][0];
			}
		}
		else if (ShijiaIndex >= 0)
		{
			if (MemberClass == 0)
			{
				memberEvents = Mainload.Member_other[ShijiaIndex][MemberIndex][13];
				string memberName = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
			}
			else if (MemberClass == 1)
			{
				memberEvents = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14];
				string memberName = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
			}
		}
		// A clan with no members has nobody to act, so the call stops here.
		if (Mainload.Member_other[otherShijiaIndex].Count <= 0)
		{
			return;
		}
		int otherMemberIndex = TrueRandom.GetRanom(Mainload.Member_other[otherShijiaIndex].Count);
		// This role check uses fields 3, 2, 9 and 16 of the other member. Role 1 is set here, but
		// the loop below only acts on roles 2 and 3, so role 1 ends with no change.
		int otherMemberRole = 0;
		if (int.Parse(Mainload.Member_other[otherShijiaIndex][otherMemberIndex][3]) >= Mainload.OldFenjie[1] && Mainload.Member_other[otherShijiaIndex][otherMemberIndex][16] == "0")
		{
			otherMemberRole = 1;
		}
		else
		{
			if (Mainload.Member_other[otherShijiaIndex][otherMemberIndex][9].Split(new char[]
			{
				'|'
			})[0].Split(new char[]
			{
				'@'
			})[0] == "5" && (Mainload.Member_other[otherShijiaIndex][otherMemberIndex][16] == "0" || Mainload.Member_other[otherShijiaIndex][otherMemberIndex][16] == "16"))
			{
				otherMemberRole = 2;
			}
			else if (Mainload.Member_other[otherShijiaIndex][otherMemberIndex][2].Split(new char[]
			{
				'|'
			})[6] == "2" && Mainload.Member_other[otherShijiaIndex][otherMemberIndex][16] == "0")
			{
				otherMemberRole = 3;
			}
		}
		if (otherMemberRole == 0)
		{
			return;
		}
		// "null" is the empty marker of an event list, and it is also the starting value when
		// MemberClass is neither 0 nor 1.
		if (memberEvents == "null")
		{
			return;
		}
		string otherShijiaName = FormulaData.GetShijiaName(otherShijiaIndex, false);
		string otherMemberName = Mainload.Member_other[otherShijiaIndex][otherMemberIndex][2].Split(new char[]
		{
			'|'
		})[0];
		string otherMemberKey = Mainload.Member_other[otherShijiaIndex][otherMemberIndex][0];
		string ownShijiaName = FormulaData.GetShijiaName(ShijiaIndex, false);
		if (ShijiaIndex >= 0)
		{
			if (MemberClass == 0)
			{
				string ownMemberName = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split(new char[]
				{
					'|'
				})[0];
			}
			else if (MemberClass == 1)
			{
				string ownMemberName = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split(new char[]
				{
					'|'
				})[0];
			}
		}
		else if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				string ownMemberName = Mainload.Member_now[MemberIndex][4].Split(new char[]
				{
					'|'
				})[0];
			}
			else if (MemberClass == 1)
			{
				string ownMemberName = Mainload.Member_qu[MemberIndex][2].Split(new char[]
				{
					'|'
				})[0];
			}
		}
		string[] eventEntries = memberEvents.Split(new char[]
		{
			'|'
		});
		// At most one event is acted on: the first entry that matches returns. An event of kind
		// "3" with negative relation but role other than 2 falls through to the next entry.
		for (int j = 0; j < eventEntries.Length; j++)
		{
			if (Mainload.AllMemberEventData[int.Parse(eventEntries[j].Split(new char[]
			{
				'@'
			})[0])][7] == "3" && relation < 0f)
			{
				if (otherMemberRole == 2)
				{
					// The event at position j is removed first, and its id is read from the local
					// split copy, which still holds the original entry.
					CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClass, j);
					CreateMemberEvent.AddEvent_TanHe(eventEntries[j].Split(new char[]
					{
						'@'
					})[0], ShijiaIndex, MemberClass, MemberIndex, otherShijiaIndex, otherMemberKey);
					return;
				}
			}
			else if (Mainload.AllMemberEventData[int.Parse(eventEntries[j].Split(new char[]
			{
				'@'
			})[0])][7] == "1" && relation > 0f && otherMemberRole == 3)
			{
				CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, MemberClass, j);
				// The tip text fills the placeholders in UI text 1207 with the other clan, the
				// other member, the member's own clan and the first '|' part of the event's
				// localized text.
				string tipText = AllText.Text_UIA[1207][Mainload.SetData[4]].Replace("@", otherShijiaName).Replace("$", otherMemberName).Replace("~", ownShijiaName).Replace("?", AllText.Text_AllMemberEvent[int.Parse(eventEntries[j].Split(new char[]
				{
					'@'
				})[0])][Mainload.SetData[4]].Split(new char[]
				{
					'|'
				})[0]);
				List<List<string>> eventTips = Mainload.Event_Tip;
				// Each tip is a four-field row with the message text in position 2.
				List<string> tip = new List<string>();
				tip.Add("0");
				tip.Add("null");
				tip.Add(tipText);
				tip.Add("0");
				eventTips.Add(tip);
				return;
			}
		}
	}

	/// <summary>
	/// Gives the member an event of kind EventKind (AllMemberEventData field 7) that a random
	/// member of a random other clan caused; kind 0 is a one-sided wrong the member can answer.
	/// </summary>
	public static void CreatEvent_Shijia(int ShijiaIndex, int MemberClass, int MemberIndex, int EventKind)
	{
		int otherShijiaIndex = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
		// A random other clan is drawn, and the call gives up if that clan is the member's own
		// clan or has no members.
		if (otherShijiaIndex == ShijiaIndex || Mainload.Member_other[otherShijiaIndex].Count <= 0)
		{
			return;
		}
		// The candidates are the indexes of every AllMemberEventData row whose field 7 equals
		// EventKind. When no row matches, no event is given.
		List<int> eventIds = new List<int>();
		for (int i = 0; i < Mainload.AllMemberEventData.Count; i++)
		{
			if (Mainload.AllMemberEventData[i][7] == EventKind.ToString())
			{
				eventIds.Add(i);
			}
		}
		if (eventIds.Count <= 0)
		{
			return;
		}
		string otherMemberID = Mainload.Member_other[otherShijiaIndex][TrueRandom.GetRanom(Mainload.Member_other[otherShijiaIndex].Count)][0];
		// The amount part is always 0 here, and isYZ is passed as false.
		CreateMemberEvent.AddMemberEvent(eventIds[TrueRandom.GetRanom(eventIds.Count)].ToString() + "@" + otherShijiaIndex.ToString() + "@" + otherMemberID + "@0@1", ShijiaIndex, MemberClass, MemberIndex, otherShijiaIndex, otherMemberID, false, true);
	}

	/// <summary>
	/// Adds EventData, "eventId@clan@memberId@amount@1" naming the other party, to the member's
	/// '|' event list ("null" when empty) and adds the event's lasting changes (second parts of
	/// AllMemberEventData fields 4 to 6) to stat slots 0 to 2: the reverse of RemoveMember_Event,
	/// on the same lists and fields. With isAddMement the member's story records it as well.
	/// Returns false, adding nothing, when the member already holds this same event. isYZ is the
	/// callers' own roll, which picks their text; it changes nothing here.
	/// </summary>
	public static bool AddMemberEvent(string EventData, int ShijiaIndex, int MemberClass, int MemberIndex, int ShijiaIndex_GuanLian, string MemberID_GuanLian = "null", bool isYZ = false, bool isAddMement = true)
	{
		List<string> member = null;
		int eventField = 0;
		int dataField = 0;
		// The class AddMemberStory files the member under; the -100 list keeps no story.
		int storyClass = -1;
		// Each list keeps its event field and stat field at different positions. For example,
		// Member_now uses fields 24 and 31, and Member_qu uses fields 17 and 21. Any MemberClass
		// other than 0 selects the second list.
		if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				member = Mainload.Member_now[MemberIndex];
				eventField = 24;
				dataField = 31;
				storyClass = 0;
			}
			else
			{
				member = Mainload.Member_qu[MemberIndex];
				eventField = 17;
				dataField = 21;
				storyClass = 1;
			}
		}
		else if (ShijiaIndex == -2)
		{
			if (MemberClass == 0)
			{
				member = Mainload.Member_King[MemberIndex];
				eventField = 12;
				dataField = 22;
				storyClass = 4;
			}
			else
			{
				member = Mainload.Member_King_qu[MemberIndex];
				eventField = 14;
				dataField = 19;
				storyClass = 5;
			}
		}
		else if (ShijiaIndex == -100)
		{
			member = Mainload.Member_Hanmen[MemberIndex];
			eventField = 13;
			dataField = 23;
		}
		else if (ShijiaIndex >= 0)
		{
			if (MemberClass == 0)
			{
				member = Mainload.Member_other[ShijiaIndex][MemberIndex];
				eventField = 13;
				dataField = 24;
				storyClass = 2;
			}
			else
			{
				member = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex];
				eventField = 14;
				dataField = 18;
				storyClass = 3;
			}
		}
		// An unknown negative ShijiaIndex leaves member null and returns false. The duplicate test
		// needs an exact match of the whole entry string.
		if (member == null || Array.IndexOf(member[eventField].Split('|'), EventData) >= 0)
		{
			return false;
		}
		if (member[eventField] == "null")
		{
			member[eventField] = EventData;
		}
		else
		{
			member[eventField] = member[eventField] + "|" + EventData;
		}
		int eventId = int.Parse(EventData.Split('@')[0]);
		string[] stats = member[dataField].Split('|');
		// Worked example: stats "10|2.5|3" with event fields 4 to 6 of "a|5", "b|0.5" and "c|-1"
		// become "15|3|2". Slot 1 is parsed as a float and the other two slots as ints.
		stats[0] = (int.Parse(stats[0]) + int.Parse(Mainload.AllMemberEventData[eventId][4].Split('|')[1])).ToString();
		stats[1] = (float.Parse(stats[1]) + float.Parse(Mainload.AllMemberEventData[eventId][5].Split('|')[1])).ToString();
		stats[2] = (int.Parse(stats[2]) + int.Parse(Mainload.AllMemberEventData[eventId][6].Split('|')[1])).ToString();
		member[dataField] = string.Join("|", stats);
		// The -100 list never gets a story entry, because its storyClass stays -1.
		if (isAddMement && storyClass >= 0)
		{
			CreateMemberEvent.AddMementForEvent(storyClass, ShijiaIndex, MemberIndex, eventId, ShijiaIndex_GuanLian, MemberID_GuanLian);
		}
		return true;
	}
}
