/*
 * Resolves several family interactions against other clans: removing a pending event, a child's
 * stat gain with a mood loss, reporting a death, a commissioned piece of writing, two marriage
 * contests and a marriage where the host clan takes in a Member_now member. Each method reads '|'
 * and '@' delimited string fields from the shared Mainload tables and makes a TrueRandom roll. On
 * success it writes results back into those tables and queues tips on Mainload.Tip_Show. It
 * returns text from AllText, picked by the language index Mainload.SetData[4]. Clan indexes follow
 * one convention: -1 selects Member_now, -2 the King tables, -100 Member_Hanmen, and 0 or more
 * indexes Member_other and ShiJia_Now. Four methods set Mainload.isTimeGoDay on every path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FormuAct : MonoBehaviour {
	/// <summary>
	/// Works out a pass chance from B's side, then rolls TrueRandom.GetRanom(100) against it. On a
	/// pass it removes matching EventID entries from A's own event field and one matching entry
	/// from the capital event list in KingCityData_now[14]. Returns a two-item list: a "1"/"0" flag
	/// and the message text.
	/// </summary>
	public static List<string> PingXi_Tanhe(int ShijiaIndex_A, int MemberClass_A, int MemberIndexA, int ShijiaIndex_B, int MemberIndex_B, string EventID) {
        string Result = "0";
        string messageText = AllText.Text_JiaoHuJinDu[350][Mainload.SetData[4]];
        // B values other than -1, -100 or 0 and up, such as -2, leave passChance at 0 and
        // memberIdB at "null".
        int passChance = 0;
        // "null" stays in place when A's indexes match no branch, for example -2 with a class
        // other than 0 or 1.
        string memberIdA = "null";
        string memberIdB = "null";
        if (ShijiaIndex_A == -1) {
            memberIdA = Mainload.Member_now[MemberIndexA][0];
        } else if (ShijiaIndex_A == -100) {
            memberIdA = Mainload.Member_Hanmen[MemberIndexA][0];
        } else if (ShijiaIndex_A == -2) {
            if (MemberClass_A == 0) {
                memberIdA = Mainload.Member_King[MemberIndexA][0];
            } else if (MemberClass_A == 1) {
                memberIdA = Mainload.Member_King_qu[MemberIndexA][0];
            }
        } else if (ShijiaIndex_A >= 0) {
            memberIdA = Mainload.Member_other[ShijiaIndex_A][MemberIndexA][0];
        }
        if (ShijiaIndex_B == -1) {
            // When B is in Member_now the chance is set straight to 100.
            passChance = 100;
            memberIdB = Mainload.Member_now[MemberIndex_B][0];
        } else if (ShijiaIndex_B == -100) {
            memberIdB = Mainload.Member_Hanmen[MemberIndex_B][0];
            // B's rank is the second '@' value of the first '|' segment of Member_hanmen field 9;
            // for "x@3|..." rankB is 3.
            int rankB = int.Parse(Mainload.Member_Hanmen[MemberIndex_B][9].Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1]);
            // One Member_now member whose field 12 first segment reads "5@n" with n above rankB
            // sets the chance to 100, and the loop stops at the first such member.
            for (int i = 0; i < Mainload.Member_now.Count; i++) {
                if (Mainload.Member_now[i][12].Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0] == "5" && int.Parse(Mainload.Member_now[i][12].Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[1]) > rankB) {
                    passChance = 100;
                    break;
                }
            }
            // The King_qu bonus is added only when no Member_now member met the rank test above.
            if (passChance == 0) {
                for (int j = 0; j < Mainload.Member_King_qu.Count; j++) {
                    if (Mainload.Member_King_qu[j][2].Split(new char[] {
                        '|'
                    })[1] == "-1") {
                        // Each King_qu row whose field 2 has "-1" as its second '|' part adds ten
                        // times the '@' value in field 18. Two such rows holding 2 and 3 add 50.
                        passChance += int.Parse(Mainload.Member_King_qu[j][18].Split(new char[] {
                            '|'
                        })[0].Split(new char[] {
                            '@'
                        })[1]) * 10;
                    }
                }
            }
        } else if (ShijiaIndex_B >= 0) {
            memberIdB = Mainload.Member_other[ShijiaIndex_B][MemberIndex_B][0];
            // Base chance is 50 times the gap between FamilyData[4] and the clan's field 7, plus
            // twice the clan's field 3. With 3, 2 and 20 this gives 50 + 40 = 90.
            passChance = Mathf.RoundToInt((float.Parse(Mainload.FamilyData[4]) - float.Parse(Mainload.ShiJia_Now[ShijiaIndex_B][7])) * 50f + float.Parse(Mainload.ShiJia_Now[ShijiaIndex_B][3]) * 2f);
            // Same King_qu bonus as in the Member_Hanmen branch, here added on top of the base.
            // One row with value 2 turns 90 into 110.
            for (int k = 0; k < Mainload.Member_King_qu.Count; k++) {
                if (Mainload.Member_King_qu[k][2].Split(new char[] {
                    '|'
                })[1] == "-1") {
                    passChance += int.Parse(Mainload.Member_King_qu[k][18].Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[1]) * 10;
                }
            }
        }
        if (TrueRandom.GetRanom(100) < passChance) {
            messageText = AllText.Text_JiaoHuJinDu[351][Mainload.SetData[4]];
            // Only A in Member_now sets Result to "1". Other A values get their event lists
            // cleaned, but the flag stays "0".
            if (ShijiaIndex_A == -1) {
                Result = "1";
                // Entries are '@' triples of EventID, B's clan index and B's member ID. The list
                // is rebuilt from the entries that are kept, using "null" to mark it empty.
                string[] nowEvents = Mainload.Member_now[MemberIndexA][24].Split(new char[] {
                    '|'
                });
                string nowKept = "null";
                // An entry is kept when any one of its three fields differs, so every duplicate of
                // the matching triple is dropped, not just the first.
                for (int l = 0; l < nowEvents.Length; l++) {
                    if (nowEvents[l].Split(new char[] {
                        '@'
                    })[0] != EventID || nowEvents[l].Split(new char[] {
                        '@'
                    })[1] != ShijiaIndex_B.ToString() || nowEvents[l].Split(new char[] {
                        '@'
                    })[2] != memberIdB) {
                        if (nowKept == "null") {
                            nowKept = nowEvents[l];
                        } else {
                            nowKept = nowKept + "|" + nowEvents[l];
                        }
                    }
                }
                // Writes "null" back when every entry was removed.
                Mainload.Member_now[MemberIndexA][24] = nowKept;
            } else if (ShijiaIndex_A >= 0) {
                // Same filter as above, applied to field 13 of the Member_other row.
                string[] otherEvents = Mainload.Member_other[ShijiaIndex_A][MemberIndexA][13].Split(new char[] {
                    '|'
                });
                string otherKept = "null";
                for (int m = 0; m < otherEvents.Length; m++) {
                    if (otherEvents[m].Split(new char[] {
                        '@'
                    })[0] != EventID || otherEvents[m].Split(new char[] {
                        '@'
                    })[1] != ShijiaIndex_B.ToString() || otherEvents[m].Split(new char[] {
                        '@'
                    })[2] != memberIdB) {
                        if (otherKept == "null") {
                            otherKept = otherEvents[m];
                        } else {
                            otherKept = otherKept + "|" + otherEvents[m];
                        }
                    }
                }
                Mainload.Member_other[ShijiaIndex_A][MemberIndexA][13] = otherKept;
            } else if (ShijiaIndex_A == -2) {
                if (MemberClass_A == 0) {
                    // Same filter applied to field 12 of Member_King.
                    string[] kingEvents = Mainload.Member_King[MemberIndexA][12].Split(new char[] {
                        '|'
                    });
                    string kingKept = "null";
                    for (int n = 0; n < kingEvents.Length; n++) {
                        if (kingEvents[n].Split(new char[] {
                            '@'
                        })[0] != EventID || kingEvents[n].Split(new char[] {
                            '@'
                        })[1] != ShijiaIndex_B.ToString() || kingEvents[n].Split(new char[] {
                            '@'
                        })[2] != memberIdB) {
                            if (kingKept == "null") {
                                kingKept = kingEvents[n];
                            } else {
                                kingKept = kingKept + "|" + kingEvents[n];
                            }
                        }
                    }
                    Mainload.Member_King[MemberIndexA][12] = kingKept;
                } else if (MemberClass_A == 1) {
                    // Same filter applied to field 14 of Member_King_qu.
                    string[] kingQuEvents = Mainload.Member_King_qu[MemberIndexA][14].Split(new char[] {
                        '|'
                    });
                    string kingQuKept = "null";
                    for (int entryIndex = 0; entryIndex < kingQuEvents.Length; entryIndex++) {
                        if (kingQuEvents[entryIndex].Split(new char[] {
                            '@'
                        })[0] != EventID || kingQuEvents[entryIndex].Split(new char[] {
                            '@'
                        })[1] != ShijiaIndex_B.ToString() || kingQuEvents[entryIndex].Split(new char[] {
                            '@'
                        })[2] != memberIdB) {
                            if (kingQuKept == "null") {
                                kingQuKept = kingQuEvents[entryIndex];
                            } else {
                                kingQuKept = kingQuKept + "|" + kingQuEvents[entryIndex];
                            }
                        }
                    }
                    Mainload.Member_King_qu[MemberIndexA][14] = kingQuKept;
                }
            }
            int index = 0;
            string[] capitalEvents = Mainload.KingCityData_now[14].Split(new char[] {
                '|'
            });
            for (int slotIndex = 0; slotIndex < capitalEvents.Length; slotIndex++) {
                // Field 0 split on '~' must give "L" and EventID. '^' fields 3 to 6 must equal A's
                // clan index, memberIdA, B's clan index and memberIdB. The first match wins.
                if (capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[0].Split(new char[] {
                    '~'
                })[0] == "L" && capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[0].Split(new char[] {
                    '~'
                })[1] == EventID && capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[3] == ShijiaIndex_A.ToString() && capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[4] == memberIdA && capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[5] == ShijiaIndex_B.ToString() && capitalEvents[slotIndex].Split(new char[] {
                    '^'
                })[6] == memberIdB) {
                    index = slotIndex;
                    break;
                }
            }
            // The slot index found above is passed to RemoveEventG together with the two -1
            // arguments.
            FormulaData.RemoveEventG(-1, -1, index);
        }
        // Element 0 is the flag and element 1 the message. The message is text 351 on a pass and
        // 350 otherwise.
        List<string> resultItems = new List<string>();
        resultItems.Add(Result);
        resultItems.Add(messageText);
        return resultItems;
    }
	/// <summary>
	/// Raises fields 7 to 10 of one Member_now member by a random multiple of paired factors scaled
	/// by a growth rate. It then lowers field 11 through YiBaiNumChange and queues a tip that
	/// reports the drop.
	/// </summary>
	public static void ChengFa_WanTong(int MemberIndex) {
        // moodDrop is 20 plus a roll of GetRanom(20), and randomFactor is 12 plus a roll of
        // GetRanom(12).
        int moodDrop = TrueRandom.GetRanom(20) + 20;
        float randomFactor = TrueRandom.GetRanom(12) + 12;
        // Growth rate is the ninth '|' part of field 4 divided by 100, so 80 gives 0.8.
        float growthRate = float.Parse(Mainload.Member_now[MemberIndex][4].Split(new char[] {
            '|'
        })[8]) / 100f;
        List<float> factorList = new List<float>();
        // Factor i is field 31 part 3+i plus field 32 part 2+i. The four factors line up in order
        // with fields 7, 8, 9 and 10 below.
        factorList.Add(float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[] {
            '|'
        })[3]) + float.Parse(Mainload.Member_now[MemberIndex][32].Split(new char[] {
            '|'
        })[2]));
        factorList.Add(float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[] {
            '|'
        })[4]) + float.Parse(Mainload.Member_now[MemberIndex][32].Split(new char[] {
            '|'
        })[3]));
        factorList.Add(float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[] {
            '|'
        })[5]) + float.Parse(Mainload.Member_now[MemberIndex][32].Split(new char[] {
            '|'
        })[4]));
        factorList.Add(float.Parse(Mainload.Member_now[MemberIndex][31].Split(new char[] {
            '|'
        })[6]) + float.Parse(Mainload.Member_now[MemberIndex][32].Split(new char[] {
            '|'
        })[5]));
        List<float> growthFactors = factorList;
        // Each field grows by factor × randomFactor × growthRate. With 5, 15 and 0.8 that adds 60.
        Mainload.Member_now[MemberIndex][7] = (float.Parse(Mainload.Member_now[MemberIndex][7]) + growthFactors[0] * randomFactor * growthRate).ToString();
        Mainload.Member_now[MemberIndex][8] = (float.Parse(Mainload.Member_now[MemberIndex][8]) + growthFactors[1] * randomFactor * growthRate).ToString();
        Mainload.Member_now[MemberIndex][9] = (float.Parse(Mainload.Member_now[MemberIndex][9]) + growthFactors[2] * randomFactor * growthRate).ToString();
        Mainload.Member_now[MemberIndex][10] = (float.Parse(Mainload.Member_now[MemberIndex][10]) + growthFactors[3] * randomFactor * growthRate).ToString();
        // The amount subtracted here is the same moodDrop that appears in the tip message below, so the
        // two stay in step.
        Mainload.Member_now[MemberIndex][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], (-moodDrop).ToString(), false);
        // A tip entry is "0" followed by text 214, with '@' replaced by moodDrop.
        List<List<string>> tip_Show = Mainload.Tip_Show;
        List<string> moodTip = new List<string>();
        moodTip.Add("0");
        moodTip.Add(AllText.Text_TipShow[214][Mainload.SetData[4]].Replace("@", moodDrop.ToString()));
        tip_Show.Add(moodTip);
    }

    /// <summary>
    /// Decides whether a death report is filed in a county's case list. The controlling clan's
    /// relation value raises the chance. It always advances the day and returns text 322, whether
    /// or not the report is filed.
    /// </summary>
    public static string BaoGuanForDeadMember(int CityID, int XianID, string MemberID_BaoGuan, string ShijiaIndex_XiongShou, string MemberIDXiongShou) {
        string result = AllText.Text_JiaoHuJinDu[322][Mainload.SetData[4]];
        float reportChance = 0f;
        // The controlling index is the first '|' part of the county row's field 0. Counties live
        // at XianID + 1 in the city's list.
        int controllerIndex = int.Parse(Mainload.CityData_now[CityID][XianID + 1][0].Split(new char[] {
            '|'
        })[0]);
        // A negative controller gives a certain 100. Otherwise the chance is the clan's field 3
        // times 5 plus 60, so 6 gives 90 and 8 gives 100.
        if (controllerIndex < 0) {
            reportChance = 100f;
        } else if (controllerIndex >= 0) {
            reportChance = float.Parse(Mainload.ShiJia_Now[controllerIndex][3]) * 5f + 60f;
        }
        if (TrueRandom.GetRanom(100) < reportChance) {
            // Builds one '~' and '^' entry. CityID and XianID are embedded after the fixed '@'
            // prefix, then a '^' tail holds -1, the reporter's member ID, the killer's clan index
            // and the killer's ID. That is the same '^' slot order PingXi_Tanhe matches in the
            // capital list.
            string caseEntry = string.Concat(new string[] {
                "L~77~5@1@1@",
                CityID.ToString(),
                "@",
                XianID.ToString(),
                "~1^0^6^-1^",
                MemberID_BaoGuan,
                "^",
                ShijiaIndex_XiongShou,
                "^",
                MemberIDXiongShou
            });
            // Field 6 holds "null" when empty. Otherwise the new entry is appended with a '|'
            // separator.
            if (Mainload.CityData_now[CityID][XianID + 1][6] != "null") {
                Mainload.CityData_now[CityID][XianID + 1][6] = Mainload.CityData_now[CityID][XianID + 1][6] + "|" + caseEntry;
            } else {
                Mainload.CityData_now[CityID][XianID + 1][6] = caseEntry;
            }
            // On success the tip is the only signal of filing, because the returned text does not
            // change.
            List<List<string>> tip_Show = Mainload.Tip_Show;
            List<string> reportTip = new List<string>();
            reportTip.Add("0");
            reportTip.Add(AllText.Text_TipShow[60][Mainload.SetData[4]]);
            tip_Show.Add(reportTip);
        }
        Mainload.isTimeGoDay = true;
        return result;
    }
	/// <summary>
	/// Spends stamina from the writer, then rolls GetRanom(50) against the writer's value. On
	/// success it grants CGNum[1], improves the client clan's relation and queues a tip. Returns
	/// text 450 on success and 451 otherwise. Unlike the contest methods, it does not touch
	/// isTimeGoDay.
	/// </summary>
	public static string Dai_Xie_Shi_Ci(string TaskData, int MemberClass_Xie, int memberIndex_Xie) {
        string result = AllText.Text_JiaoHuJinDu[451][Mainload.SetData[4]];
        float literaryValue = 0f;
        // Class 0 uses Member_now fields 30 and 7, and class 1 uses Member_qu fields 20 and 6. Any
        // other class skips the stamina cost and leaves the value at 0.
        if (MemberClass_Xie == 0) {
            Mainload.Member_now[memberIndex_Xie][30] = (int.Parse(Mainload.Member_now[memberIndex_Xie][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            literaryValue = float.Parse(Mainload.Member_now[memberIndex_Xie][7]);
        } else if (MemberClass_Xie == 1) {
            Mainload.Member_qu[memberIndex_Xie][20] = (int.Parse(Mainload.Member_qu[memberIndex_Xie][20]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
            literaryValue = float.Parse(Mainload.Member_qu[memberIndex_Xie][6]);
        }
        if (TrueRandom.GetRanom(50) < literaryValue) {
            // TaskData's first '|' segment carries the client's clan index in '@' field 0 and the
            // client's member index in '@' field 2.
            int clientFamily = int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[0]);
            int clientIndex = int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[2]);
            // The gain is 1 plus GetRanom(2). That same number is both added to CGNum[1] and shown
            // in text 450.
            int cgNumGain = 1 + TrueRandom.GetRanom(2);
            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + cgNumGain).ToString();
            // The relation change returned here is shown in the tip through the '$' placeholder.
            float relationChange = FormulaData.RelaxChangeShiJia(clientIndex, 0.1f, clientFamily, 0);
            string clientName = "null";
            // The client name is looked up only for the King table (-2) or another clan (0 and
            // up); otherwise it stays "null".
            if (clientFamily == -2) {
                clientName = Mainload.Member_King[clientIndex][2].Split(new char[] {
                    '|'
                })[0];
            } else if (clientFamily >= 0) {
                clientName = Mainload.Member_other[clientFamily][clientIndex][2].Split(new char[] {
                    '|'
                })[0];
            }
            List<List<string>> tip_Show = Mainload.Tip_Show;
            List<string> poemTip = new List<string>();
            poemTip.Add("0");
            poemTip.Add(AllText.Text_TipShow[211][Mainload.SetData[4]].Replace("@", clientName).Replace("$", relationChange.ToString()));
            tip_Show.Add(poemTip);
            result = AllText.Text_JiaoHuJinDu[450][Mainload.SetData[4]].Replace("$", cgNumGain.ToString());
        }
        return result;
    }
	/// <summary>
	/// Runs a marriage contest for a Member_now member who is rolled on field 8. Stamina is spent
	/// first on every path. If the host clan or host member relation cannot be read as 0 or above,
	/// the attempt is rejected with text 51. Otherwise it rolls, and on a win marries the member
	/// and raises the family level. Win or loss, it counts task 48.
	/// </summary>
	public static string Bi_Wu_Zhao_Qin_Task(string TaskData, int MemberIndex) {
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        string martialResult = "";
        int martialHostLevel = 0;
        // -1 marks a relation that was not found. It also fails the check below when a found value
        // is negative.
        float martialClanRelation = -1f;
        float martialMemberRelation = -1f;
        // The first '|' segment of TaskData holds clan index, member class and member index in '@'
        // fields 0, 1 and 2. The second segment's '@' field 0 holds the spouse index.
        if (TaskData.Split(new char[] {
            '|'
        })[0].Split(new char[] {
            '@'
        })[0] == "-2") {
            martialClanRelation = float.Parse(Mainload.ShiJia_king[2]);
            // The King clan uses a fixed level of 40 in place of a ShiJia_Now level.
            martialHostLevel = 40;
            if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "0") {
                martialMemberRelation = float.Parse(Mainload.Member_King[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][14]);
            } else if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "1") {
                martialMemberRelation = float.Parse(Mainload.Member_King_qu[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][12]);
            }
        } else if (int.Parse(TaskData.Split(new char[] {
            '|'
        })[0].Split(new char[] {
            '@'
        })[0]) >= 0) {
            martialClanRelation = float.Parse(Mainload.ShiJia_Now[int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[0])][3]);
            martialHostLevel = int.Parse(Mainload.ShiJia_Now[int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[0])][2]);
            if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "0") {
                martialMemberRelation = float.Parse(Mainload.Member_other[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0])][int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][15]);
            } else if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "1") {
                martialMemberRelation = float.Parse(Mainload.Member_Other_qu[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0])][int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][12]);
            }
        }
        if (martialClanRelation >= 0f && martialMemberRelation >= 0f) {
            // The roll range is 5 × level, clamped to 50..140. Level 8 gives 40, raised to 50.
            // Level 20 gives 100. The King clan's 40 gives 200, lowered to 140.
            int martialRollCap = 5 * martialHostLevel;
            if (martialRollCap < 50) {
                martialRollCap = 50;
            } else if (martialRollCap > 140) {
                martialRollCap = 140;
            }
            if (TrueRandom.GetRanom(martialRollCap) < float.Parse(Mainload.Member_now[MemberIndex][8])) {
                // The spouse is taken from the second TaskData segment, not the member index read
                // for the relation check.
                string shijiaName = FormulaData.GetShijiaName(int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0]), false);
                string martialSpouseName = "null";
                if (TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0] == "-2") {
                    // The spouse name is read before MemberMarry_act, so it comes from the King
                    // row as it stood before the marriage call.
                    martialSpouseName = Mainload.Member_King[int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0])][2].Split(new char[] {
                        '|'
                    })[0];
                    FormulaData.MemberMarry_act(-1, MemberIndex, -2, int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0]), 0, "null", 0, false);
                    // Reads the last Member_qu row, field 31 first '|' part. It has to run after
                    // MemberMarry_act, which is the call expected to have added that row.
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split(new char[] {
                        '|'
                    })[0])), -2, 0);
                } else if (int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0]) >= 0) {
                    martialSpouseName = Mainload.Member_other[int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0])][int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0])][2].Split(new char[] {
                        '|'
                    })[0];
                    FormulaData.MemberMarry_act(-1, MemberIndex, int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0]), int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0]), 0, "null", 0, false);
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split(new char[] {
                        '|'
                    })[0])), int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0]), 0);
                }
                martialResult = AllText.Text_JiaoHuJinDu[49][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", martialSpouseName);
                FormulaData.FamilyLvSW(1);
            } else {
                martialResult = AllText.Text_JiaoHuJinDu[50][Mainload.SetData[4]];
            }
            // Counts only attempts that reached the roll; rejected requests do not count.
            FormulaData.TaskOrder_AddNum(48, 1);
        } else {
            martialResult = AllText.Text_JiaoHuJinDu[51][Mainload.SetData[4]];
        }
        Mainload.isTimeGoDay = true;
        return martialResult;
    }
	/// <summary>
	/// Same contest as Bi_Wu_Zhao_Qin_Task, except that the roll is against field 7 and a win or
	/// loss returns text 52 or 53. Any change to one of the two contests likely needs the same
	/// change in the other.
	/// </summary>
	public static string Bi_Wen_Zhao_Qin_Task(string TaskData, int MemberIndex) {
        Mainload.Member_now[MemberIndex][30] = (int.Parse(Mainload.Member_now[MemberIndex][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        string literaryResult = "";
        int literaryHostLevel = 0;
        float literaryClanRelation = -1f;
        float literaryMemberRelation = -1f;
        if (TaskData.Split(new char[] {
            '|'
        })[0].Split(new char[] {
            '@'
        })[0] == "-2") {
            literaryClanRelation = float.Parse(Mainload.ShiJia_king[2]);
            literaryHostLevel = 40;
            if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "0") {
                literaryMemberRelation = float.Parse(Mainload.Member_King[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][14]);
            } else if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "1") {
                literaryMemberRelation = float.Parse(Mainload.Member_King_qu[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][12]);
            }
        } else if (int.Parse(TaskData.Split(new char[] {
            '|'
        })[0].Split(new char[] {
            '@'
        })[0]) >= 0) {
            literaryClanRelation = float.Parse(Mainload.ShiJia_Now[int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[0])][3]);
            literaryHostLevel = int.Parse(Mainload.ShiJia_Now[int.Parse(TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[0])][2]);
            if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "0") {
                literaryMemberRelation = float.Parse(Mainload.Member_other[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0])][int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][15]);
            } else if (TaskData.Split(new char[] {
                '|'
            })[0].Split(new char[] {
                '@'
            })[1] == "1") {
                literaryMemberRelation = float.Parse(Mainload.Member_Other_qu[int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0])][int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[2])][12]);
            }
        }
        if (literaryClanRelation >= 0f && literaryMemberRelation >= 0f) {
            int literaryRollCap = 5 * literaryHostLevel;
            if (literaryRollCap < 50) {
                literaryRollCap = 50;
            } else if (literaryRollCap > 140) {
                literaryRollCap = 140;
            }
            // Same 50..140 roll range as above, compared here with the member's field 7.
            if (TrueRandom.GetRanom(literaryRollCap) < float.Parse(Mainload.Member_now[MemberIndex][7])) {
                string shijiaName = FormulaData.GetShijiaName(int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0]), false);
                string literarySpouseName = "null";
                if (TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0] == "-2") {
                    literarySpouseName = Mainload.Member_King[int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0])][2].Split(new char[] {
                        '|'
                    })[0];
                    FormulaData.MemberMarry_act(-1, MemberIndex, -2, int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0]), 0, "null", 0, false);
                    // Again depends on MemberMarry_act having just added the newest Member_qu row.
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split(new char[] {
                        '|'
                    })[0])), -2, 0);
                } else if (int.Parse(TaskData.Split(new char[] {
                    '|'
                })[0].Split(new char[] {
                    '@'
                })[0]) >= 0) {
                    literarySpouseName = Mainload.Member_other[int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0])][int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0])][2].Split(new char[] {
                        '|'
                    })[0];
                    FormulaData.MemberMarry_act(-1, MemberIndex, int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0]), int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[1].Split(new char[] {
                        '@'
                    })[0]), 0, "null", 0, false);
                    FormulaData.RelaxChangeShiJia(-1, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_qu[Mainload.Member_qu.Count - 1][31].Split(new char[] {
                        '|'
                    })[0])), int.Parse(TaskData.Split(new char[] {
                        '|'
                    })[0].Split(new char[] {
                        '@'
                    })[0]), 0);
                }
                literaryResult = AllText.Text_JiaoHuJinDu[52][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", literarySpouseName);
                FormulaData.FamilyLvSW(1);
            } else {
                literaryResult = AllText.Text_JiaoHuJinDu[53][Mainload.SetData[4]];
            }
            FormulaData.TaskOrder_AddNum(48, 1);
        } else {
            literaryResult = AllText.Text_JiaoHuJinDu[51][Mainload.SetData[4]];
        }
        Mainload.isTimeGoDay = true;
        return literaryResult;
    }
	/// <summary>
	/// Spends MemberIndexB's stamina, then checks both host relations and rolls against B's
	/// combined stats. On success it marries B into clan A's member MemberIndexA and applies the
	/// relation gain. Returns text 40 on success and 39 otherwise, and always advances the day.
	/// </summary>
	public static string Zhao_Zhui_Event(int ShijiaIndex_A, int MemberClassA, int MemberIndexA, int MemberIndexB) {
        Mainload.Member_now[MemberIndexB][30] = (int.Parse(Mainload.Member_now[MemberIndexB][30]) - Mainload.TiliCost[Mainload.TiliCostIndex]).ToString();
        string result = AllText.Text_JiaoHuJinDu[39][Mainload.SetData[4]];
        int familyLevel = 0;
        float familyRelation = -1f;
        float hostRelation = -1f;
        if (ShijiaIndex_A == -2) {
            familyRelation = float.Parse(Mainload.ShiJia_king[2]);
            familyLevel = 40;
            if (MemberClassA == 0) {
                hostRelation = float.Parse(Mainload.Member_King[MemberIndexA][14]);
            } else if (MemberClassA == 1) {
                hostRelation = float.Parse(Mainload.Member_King_qu[MemberIndexA][12]);
            }
        } else if (ShijiaIndex_A >= 0) {
            familyRelation = float.Parse(Mainload.ShiJia_Now[ShijiaIndex_A][3]);
            familyLevel = int.Parse(Mainload.ShiJia_Now[ShijiaIndex_A][2]);
            if (MemberClassA == 0) {
                hostRelation = float.Parse(Mainload.Member_other[ShijiaIndex_A][MemberIndexA][15]);
            } else if (MemberClassA == 1) {
                hostRelation = float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][MemberIndexA][12]);
            }
        }
        // The roll range is 25 × level with no clamp; the King clan's level 40 gives 1000. The
        // score is fields 7 to 10 plus four times field 20. Stats 30, 20, 25 and 15 with a field
        // 20 of 5 score 110 against a range of 100 for level 4. The roll happens only when both
        // relations are 0 or above.
        if (familyRelation >= 0f && hostRelation >= 0f && TrueRandom.GetRanom(25 * familyLevel) < float.Parse(Mainload.Member_now[MemberIndexB][7]) + float.Parse(Mainload.Member_now[MemberIndexB][8]) + float.Parse(Mainload.Member_now[MemberIndexB][9]) + float.Parse(Mainload.Member_now[MemberIndexB][10]) + float.Parse(Mainload.Member_now[MemberIndexB][20]) * 4f) {
            string shijiaName = FormulaData.GetShijiaName(ShijiaIndex_A, false);
            string hostName = "null";
            if (ShijiaIndex_A == -2) {
                hostName = Mainload.Member_King[MemberIndexA][2].Split(new char[] {
                    '|'
                })[0];
                // Here the host is passed first and B is passed as clan -1, the reverse of the
                // contest methods.
                FormulaData.MemberMarry_act(-2, MemberIndexA, -1, MemberIndexB, 0, "null", 0, false);
                // Reads the last Member_King_qu row's field 21. That row is assumed to be the one
                // the marriage call just added.
                FormulaData.RelaxChangeShiJia(MemberIndexA, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_King_qu[Mainload.Member_King_qu.Count - 1][21].Split(new char[] {
                    '|'
                })[0])), -2, 0);
            } else if (ShijiaIndex_A >= 0) {
                hostName = Mainload.Member_other[ShijiaIndex_A][MemberIndexA][2].Split(new char[] {
                    '|'
                })[0];
                FormulaData.MemberMarry_act(ShijiaIndex_A, MemberIndexA, -1, MemberIndexB, 0, "null", 0, false);
                // For other clans the last row of that clan's Member_Other_qu list is read, using
                // field 20.
                FormulaData.RelaxChangeShiJia(MemberIndexA, FormulaData.ShijiaRelaxAdd_ForRelaxFuqi(float.Parse(Mainload.Member_Other_qu[ShijiaIndex_A][Mainload.Member_Other_qu[ShijiaIndex_A].Count - 1][20].Split(new char[] {
                    '|'
                })[0])), ShijiaIndex_A, 0);
            }
            result = AllText.Text_JiaoHuJinDu[40][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", hostName);
            // The family level gain comes from AllShiJiaEvent_Auto[18][0], not the fixed 1 used by
            // the contests.
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[18][0]));
        }
        Mainload.isTimeGoDay = true;
        return result;
    }
}
