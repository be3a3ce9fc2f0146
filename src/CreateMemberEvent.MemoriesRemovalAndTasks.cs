using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CreateMemberEvent : MonoBehaviour
{
	/// <summary>
	/// Adds a story memory for EventID to the member, naming the related person. It runs only when
	/// EventID is in CanAddMementEventID and MemberIndex is non-negative.
	/// </summary>
	public static void AddMementForEvent(int MemberClass, int ShijiaIndex, int MemberIndex, int EventID, int ShiJiaIndex_GuanLian, string MemberID_GuanLian)
	{
		if (Mainload.CanAddMementEventID.Contains(EventID) && MemberIndex >= 0)
		{
			string memberNameByID = "null";
			// Related family -1 searches Member_now first and then Member_qu. -2 searches
			// Member_King, then Member_King_qu. Any index of 0 or more searches that family's
			// Member_other, then Member_Other_qu.
			if (ShiJiaIndex_GuanLian == -1)
			{
				for (int i = 0; i < Mainload.Member_now.Count; i++)
				{
					if (MemberID_GuanLian == Mainload.Member_now[i][0])
					{
						// Member_now keeps the name in field 4; every other table keeps it in
						// field 2. In each case the name is the part before the first '|'.
						memberNameByID = Mainload.Member_now[i][4].Split(new char[]
						{
							'|'
						})[0];
						break;
					}
				}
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
			// The string "null" also means "not found", so an unmatched ID or an index below -2
			// adds no story. A person literally named "null" is treated the same way.
			if (memberNameByID != "null")
			{
				FormulaData.AddMemberStory(MemberClass, ShijiaIndex, MemberIndex, EventID.ToString(), FormulaData.GetShijiaName(ShiJiaIndex_GuanLian, false), memberNameByID);
			}
		}
	}

	/// <summary>
	/// Picks one random event from a member's list and clears it. It does nothing when the list is
	/// "null". Only the player's own family (-1) sends events whose data field 7 is "2" to the
	/// debt-collection handler; every other case removes the event directly.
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
					int nowEventIndex = TrueRandom.GetRanom(nowEvents.Length);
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
				// King head members clear an event only 20% of the time.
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
				// King secondary members clear an event 20% of the time, or always when field 2's
				// sub-field 1 is "-1".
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
	/// Handles a debt-collection event for the player's family. Only event 62 is acted on, and
	/// other IDs do nothing. Its '@' parts are the event ID, creditor family index, creditor member
	/// ID and amount.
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
				if (debtorEvents[EventIndex].Split(new char[]
				{
					'@'
				})[0] == "62")
				{
					string[] debtParts = debtorEvents[EventIndex].Split(new char[]
					{
						'@'
					});
					// If the clan head's current decisions include shijia event 66's decision ID,
					// event 66 is resolved at once against the creditor. Otherwise it is queued in
					// Event_now for the player.
					if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[66][5]))
					{
						for (int i = 0; i < Mainload.Member_other[int.Parse(debtParts[1])].Count; i++)
						{
							if (Mainload.Member_other[int.Parse(debtParts[1])][i][0] == debtParts[2])
							{
								// Returns after the first ID match. If the creditor ID is no
								// longer in Member_other, nothing is resolved and nothing is
								// queued.
								CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(66, int.Parse(debtParts[1]), 0, i, -1, 0, MemberIndex, "0@" + debtParts[3]);
								return;
							}
						}
					}
					else
					{
						// Queued entry type "20" holds event 66's argument block: creditor
						// "family@0@id", debtor "-1@class@id", amount "0@amount", and a trailing
						// "0". The debtor's class is 0 here and 1 in the Member_qu branch.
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
	/// Removes one event by its position in the member's '|' list and undoes its stat changes. The
	/// list field and stats field differ by group: Member_now uses 24 and 31, Member_qu 17 and 21,
	/// Member_King 12 and 22, Member_King_qu 14 and 19, Member_Hanmen 13 and 23, Member_other 13
	/// and 24, and Member_Other_qu 14 and 18.
	/// </summary>
	public static void RemoveMember_Event(int ShijiaIndex, int MemberIndex, int MemberClass, int EventIndex)
	{
		if (ShijiaIndex == -1)
		{
			if (MemberClass == 0)
			{
				string[] array = Mainload.Member_now[MemberIndex][24].Split(new char[]
				{
					'|'
				});
				int num = int.Parse(array[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				// Any pending delayed task tied to this event is removed before the event string
				// is rewritten. Its third '@' field is passed as the related key, so every stored
				// event must have at least three '@' parts.
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_now[MemberIndex][0], array[EventIndex].Split(new char[]
				{
					'@'
				})[2], num.ToString());
				// Rebuilds the '|' list without EventIndex. When the removed event was the only
				// one, the loop adds nothing and the field reverts to "null", the marker that
				// RemoveEvent_Rand checks for.
				string text = "null";
				for (int i = 0; i < array.Length; i++)
				{
					if (i != EventIndex)
					{
						if (text == "null")
						{
							text = array[i];
						}
						else
						{
							text = text + "|" + array[i];
						}
					}
				}
				Mainload.Member_now[MemberIndex][24] = text;
				List<string> list = Mainload.Member_now[MemberIndex];
				int index = 31;
				string[] array2 = new string[13];
				// Reverses the event's stat effect. Its field 4, 5 and 6 second sub-fields are
				// subtracted from stat slots 0, 1 (float) and 2 of field 31, and slots 3 to 6 are
				// copied unchanged. Example: stats "50|3.5|20|..." and deltas 10, 0.5 and 5 give
				// "40|3|15|...".
				array2[0] = (int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array2[1] = "|";
				// float.Parse and float.ToString follow the current culture, so saved decimals
				// must use that culture's separator.
				array2[2] = (float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array2[3] = "|";
				array2[4] = (int.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array2[5] = "|";
				array2[6] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[3];
				array2[7] = "|";
				array2[8] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[4];
				array2[9] = "|";
				array2[10] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[5];
				array2[11] = "|";
				array2[12] = Mainload.Member_now[MemberIndex][31].Split(new char[]
				{
					'|'
				})[6];
				list[index] = string.Concat(array2);
			}
			else
			{
				string[] array3 = Mainload.Member_qu[MemberIndex][17].Split(new char[]
				{
					'|'
				});
				int num2 = int.Parse(array3[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_qu[MemberIndex][0], array3[EventIndex].Split(new char[]
				{
					'@'
				})[2], num2.ToString());
				string text2 = "null";
				for (int j = 0; j < array3.Length; j++)
				{
					if (j != EventIndex)
					{
						if (text2 == "null")
						{
							text2 = array3[j];
						}
						else
						{
							text2 = text2 + "|" + array3[j];
						}
					}
				}
				Mainload.Member_qu[MemberIndex][17] = text2;
				List<string> list2 = Mainload.Member_qu[MemberIndex];
				int index2 = 21;
				string[] array4 = new string[13];
				array4[0] = (int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num2][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array4[1] = "|";
				array4[2] = (float.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num2][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array4[3] = "|";
				array4[4] = (int.Parse(Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num2][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array4[5] = "|";
				array4[6] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[3];
				array4[7] = "|";
				array4[8] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[4];
				array4[9] = "|";
				array4[10] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[5];
				array4[11] = "|";
				array4[12] = Mainload.Member_qu[MemberIndex][21].Split(new char[]
				{
					'|'
				})[6];
				list2[index2] = string.Concat(array4);
			}
		}
		else if (ShijiaIndex == -2)
		{
			if (MemberClass == 0)
			{
				string[] array5 = Mainload.Member_King[MemberIndex][12].Split(new char[]
				{
					'|'
				});
				int num3 = int.Parse(array5[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_King[MemberIndex][0], array5[EventIndex].Split(new char[]
				{
					'@'
				})[2], num3.ToString());
				string text3 = "null";
				for (int k = 0; k < array5.Length; k++)
				{
					if (k != EventIndex)
					{
						if (text3 == "null")
						{
							text3 = array5[k];
						}
						else
						{
							text3 = text3 + "|" + array5[k];
						}
					}
				}
				Mainload.Member_King[MemberIndex][12] = text3;
				List<string> list3 = Mainload.Member_King[MemberIndex];
				int index3 = 22;
				string[] array6 = new string[13];
				array6[0] = (int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num3][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array6[1] = "|";
				array6[2] = (float.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num3][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array6[3] = "|";
				array6[4] = (int.Parse(Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num3][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array6[5] = "|";
				array6[6] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[3];
				array6[7] = "|";
				array6[8] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[4];
				array6[9] = "|";
				array6[10] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[5];
				array6[11] = "|";
				array6[12] = Mainload.Member_King[MemberIndex][22].Split(new char[]
				{
					'|'
				})[6];
				list3[index3] = string.Concat(array6);
			}
			else
			{
				string[] array7 = Mainload.Member_King_qu[MemberIndex][14].Split(new char[]
				{
					'|'
				});
				int num4 = int.Parse(array7[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_King_qu[MemberIndex][0], array7[EventIndex].Split(new char[]
				{
					'@'
				})[2], num4.ToString());
				string text4 = "null";
				for (int l = 0; l < array7.Length; l++)
				{
					if (l != EventIndex)
					{
						if (text4 == "null")
						{
							text4 = array7[l];
						}
						else
						{
							text4 = text4 + "|" + array7[l];
						}
					}
				}
				Mainload.Member_King_qu[MemberIndex][14] = text4;
				List<string> list4 = Mainload.Member_King_qu[MemberIndex];
				int index4 = 19;
				string[] array8 = new string[13];
				array8[0] = (int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num4][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array8[1] = "|";
				array8[2] = (float.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num4][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array8[3] = "|";
				array8[4] = (int.Parse(Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num4][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array8[5] = "|";
				array8[6] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[3];
				array8[7] = "|";
				array8[8] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[4];
				array8[9] = "|";
				array8[10] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[5];
				array8[11] = "|";
				array8[12] = Mainload.Member_King_qu[MemberIndex][19].Split(new char[]
				{
					'|'
				})[6];
				list4[index4] = string.Concat(array8);
			}
		}
		else if (ShijiaIndex == -100)
		{
			string[] array9 = Mainload.Member_Hanmen[MemberIndex][13].Split(new char[]
			{
				'|'
			});
			int num5 = int.Parse(array9[EventIndex].Split(new char[]
			{
				'@'
			})[0]);
			CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_Hanmen[MemberIndex][0], array9[EventIndex].Split(new char[]
			{
				'@'
			})[2], num5.ToString());
			string text5 = "null";
			for (int m = 0; m < array9.Length; m++)
			{
				if (m != EventIndex)
				{
					if (text5 == "null")
					{
						text5 = array9[m];
					}
					else
					{
						text5 = text5 + "|" + array9[m];
					}
				}
			}
			Mainload.Member_Hanmen[MemberIndex][13] = text5;
			List<string> list5 = Mainload.Member_Hanmen[MemberIndex];
			int index5 = 23;
			string[] array10 = new string[13];
			array10[0] = (int.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[0]) - int.Parse(Mainload.AllMemberEventData[num5][4].Split(new char[]
			{
				'|'
			})[1])).ToString();
			array10[1] = "|";
			array10[2] = (float.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[1]) - float.Parse(Mainload.AllMemberEventData[num5][5].Split(new char[]
			{
				'|'
			})[1])).ToString();
			array10[3] = "|";
			array10[4] = (int.Parse(Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[2]) - int.Parse(Mainload.AllMemberEventData[num5][6].Split(new char[]
			{
				'|'
			})[1])).ToString();
			array10[5] = "|";
			array10[6] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[3];
			array10[7] = "|";
			array10[8] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[4];
			array10[9] = "|";
			array10[10] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[5];
			array10[11] = "|";
			array10[12] = Mainload.Member_Hanmen[MemberIndex][23].Split(new char[]
			{
				'|'
			})[6];
			list5[index5] = string.Concat(array10);
		}
		else if (ShijiaIndex >= 0)
		{
			if (MemberClass == 0)
			{
				string[] array11 = Mainload.Member_other[ShijiaIndex][MemberIndex][13].Split(new char[]
				{
					'|'
				});
				int num6 = int.Parse(array11[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_other[ShijiaIndex][MemberIndex][0], array11[EventIndex].Split(new char[]
				{
					'@'
				})[2], num6.ToString());
				string text6 = "null";
				for (int n = 0; n < array11.Length; n++)
				{
					if (n != EventIndex)
					{
						if (text6 == "null")
						{
							text6 = array11[n];
						}
						else
						{
							text6 = text6 + "|" + array11[n];
						}
					}
				}
				Mainload.Member_other[ShijiaIndex][MemberIndex][13] = text6;
				List<string> list6 = Mainload.Member_other[ShijiaIndex][MemberIndex];
				int index6 = 24;
				string[] array12 = new string[13];
				array12[0] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num6][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array12[1] = "|";
				array12[2] = (float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num6][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array12[3] = "|";
				array12[4] = (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num6][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array12[5] = "|";
				array12[6] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[3];
				array12[7] = "|";
				array12[8] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[4];
				array12[9] = "|";
				array12[10] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[5];
				array12[11] = "|";
				array12[12] = Mainload.Member_other[ShijiaIndex][MemberIndex][24].Split(new char[]
				{
					'|'
				})[6];
				list6[index6] = string.Concat(array12);
			}
			else
			{
				string[] array13 = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14].Split(new char[]
				{
					'|'
				});
				int num7 = int.Parse(array13[EventIndex].Split(new char[]
				{
					'@'
				})[0]);
				CreateMemberEvent.AutoDeleteTask_Yanshi("0", Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0], array13[EventIndex].Split(new char[]
				{
					'@'
				})[2], num7.ToString());
				string text7 = "null";
				for (int num8 = 0; num8 < array13.Length; num8++)
				{
					if (num8 != EventIndex)
					{
						if (text7 == "null")
						{
							text7 = array13[num8];
						}
						else
						{
							text7 = text7 + "|" + array13[num8];
						}
					}
				}
				Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14] = text7;
				List<string> list7 = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex];
				int index7 = 18;
				string[] array14 = new string[13];
				array14[0] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[0]) - int.Parse(Mainload.AllMemberEventData[num7][4].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array14[1] = "|";
				array14[2] = (float.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[1]) - float.Parse(Mainload.AllMemberEventData[num7][5].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array14[3] = "|";
				array14[4] = (int.Parse(Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[2]) - int.Parse(Mainload.AllMemberEventData[num7][6].Split(new char[]
				{
					'|'
				})[1])).ToString();
				array14[5] = "|";
				array14[6] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[3];
				array14[7] = "|";
				array14[8] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[4];
				array14[9] = "|";
				array14[10] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[5];
				array14[11] = "|";
				array14[12] = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][18].Split(new char[]
				{
					'|'
				})[6];
				list7[index7] = string.Concat(array14);
			}
		}
	}

	/// <summary>
	/// Picks one task for a member of the other family ShijiaIndex and returns it as an encoded
	/// string. MemberClass 0 reads Member_other and 1 reads Member_Other_qu. Other class values
	/// leave the scan's target ID as "null".
	/// </summary>
	public static string CreateTaskJiShi(int ShijiaIndex, int MemberClass, int MemberIndex, int TaskID_Can)
	{
		string result = "null";
		bool flag = false;
		if (Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S")
		{
			string text = "null";
			if (MemberClass == 0)
			{
				text = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
			}
			else if (MemberClass == 1)
			{
				text = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
			}
			// Starts at a random offset of 0 to 2 and steps by 3, so only about a third of this
			// family's members are checked, and which third changes per call; the first match
			// wins.
			for (int i = TrueRandom.GetRanom(3); i < Mainload.Member_other[ShijiaIndex].Count; i += 3)
			{
				// A candidate must have field 2's ninth sub-field equal to this member's ID, an
				// age in [OldFenjie[1], OldFenjie[2]), field 21 and field 16 equal to "0", and
				// field 2's fourth sub-field equal to "0".
				if (text == Mainload.Member_other[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[9] && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) >= Mainload.OldFenjie[1] && int.Parse(Mainload.Member_other[ShijiaIndex][i][3]) < Mainload.OldFenjie[2] && Mainload.Member_other[ShijiaIndex][i][21] == "0" && Mainload.Member_other[ShijiaIndex][i][2].Split(new char[]
				{
					'|'
				})[4] == "0" && Mainload.Member_other[ShijiaIndex][i][16] == "0")
				{
					flag = true;
					// Result shape is "family@class@member@task|target|flag"; here the task is a
					// random 0 or 1, and the target is the matched member's index in Member_other,
					// not their ID.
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
		// Only a head member in an "S" scene gets task 4. TaskID_Can == 4 skips the 60% roll but
		// not the stat roll. With field 4 at 5, the chance is (20-5)/50 = 30%; at 20 or above it
		// can never pass.
		if (!flag && Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S" && MemberClass == 0 && (TrueRandom.GetRanom(100) < 60 || TaskID_Can == 4) && (float)TrueRandom.GetRanom(50) < 20f - float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][4]))
		{
			flag = true;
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
		// Same gate as task 4, but it reads field 6. It runs only if neither the scan nor task 4
		// set a result.
		if (!flag && Mainload.SceneID.Split(new char[]
		{
			'|'
		})[0] == "S" && MemberClass == 0 && (TrueRandom.GetRanom(100) < 60 || TaskID_Can == 5) && (float)TrueRandom.GetRanom(50) < 20f - float.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][6]))
		{
			flag = true;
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
		// Fallback: task 2 or 3 with even odds, each with a 1-in-2000 chance of flag "1" instead
		// of "0". A result is always produced here, so this method never returns "null".
		if (!flag)
		{
			if (TrueRandom.GetRanom(100) < 50)
			{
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
		return result;
	}
}
