/*
 * Static helpers that read and rewrite the shared game state held in Mainload's lists of string
 * rows, whose fields are packed with '|', '@' and '~' separators and parsed on each access. Most
 * methods combine calls to TrueRandom.GetRanom with threshold checks, then edit member, city, fief
 * and war rows in place and queue follow-up records on Mainload.Event_now or
 * Mainload.AchDataUpdate. One group covers rebel seats. It can mark a seat as lost, retreat a war
 * event, launch an automatic attack, or raise unrest events, and it picks an event id in
 * AddPanJunEvent that PanJunEventEffect maps to a three-number effect. The war-event checks all
 * match field 3 of a WarEvent_Now row against "CityID|XianID", which AutoWar_PanJun writes when it
 * creates one. Other helpers sort MenKe_Now indexes, compare per-share ratios, record spending,
 * and turn InputField text into an int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Returns GetRanom(250) shifted up by 100, already converted to text.
    /// </summary>
    public static string LiuMinNum_Shan()
    {
        return (TrueRandom.GetRanom(250) + 100).ToString();
    }

    /// <summary>
    /// Linear cost: 3 gives 15,000,000. The product is an int, so a Time_XunXing above 429 goes
    /// past int's range.
    /// </summary>
    public static int KingXunXing_Cost(int Time_XunXing)
    {
        return Time_XunXing * 5000000;
    }

    public static void KingHD_DownYourClan(float HaoGan_KingHD)
    {
        // The whole roll only runs while FamilyData[9] is "0".
        if (Mainload.FamilyData[9] == "0")
        {
            // The chance starts from FamilyData[4], less 10 and less 0.3 per point of a
            // non-negative HaoGan_KingHD. It is then quartered and capped at 7. Example:
            // FamilyData[4] = 50 and HaoGan 20 give 50 - 6 - 10 = 34, then 8.5, capped to 7.
            float demoteChance = 0f;
            if (HaoGan_KingHD >= 0)
            {
                demoteChance = float.Parse(Mainload.FamilyData[4]) - HaoGan_KingHD * 0.3f - 10f;
            }
            else
            {
                // A negative HaoGan_KingHD adds nothing, so it cannot raise the chance above what
                // a zero value gives.
                demoteChance = float.Parse(Mainload.FamilyData[4]) - 10f;
            }            
            demoteChance = demoteChance * 0.25f;
            if (demoteChance > 7f)
            {
                demoteChance = 7f;
            }
            if (TrueRandom.GetRanom(100) < demoteChance)
            {
                // The member is picked before the count check, so the index comes from GetRanom
                // over the current count.
                int memberIndex = TrueRandom.GetRanom(Mainload.Member_now.Count);
                if (Mainload.Member_now.Count > 0)
                {
                    // Only a member whose first field-12 segment reads "5@...", whose third '@'
                    // part is not "0", and whose field 15 is "16" is affected. Any other pick ends
                    // the call with no change.
                    if (Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[memberIndex][15] == "16")
                    {
                        // Parts 3 and 4 choose the place text. With both set, it is the '|' entry
                        // at part 4 of the text after '~'. With only part 3 set, it is the text
                        // before '~'. Otherwise the literal "null" stays.
                        string placeName = "null";
                        if (Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[3] != "-1" && Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[4] != "-1")
                        {
                            placeName = AllText.Text_City[int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[1].Split('|')[int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[4])];
                        }
                        else if (Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[3] != "-1" && Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[4] == "-1")
                        {
                            placeName = AllText.Text_City[int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[3])][Mainload.SetData[4]].Split('~')[0];
                        }
                        // The title is built from the current office before field 12 is
                        // overwritten below, so the queued event names the office being lost.
                        string officeTitle = AllText.Text_AllShenFen[5][int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[1])][Mainload.SetData[4]].Split('|')[int.Parse(Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@')[2])].Replace("@", placeName);
                        Mainload.Event_now.Add(new List<string>
                        {
                            "20",
                            "177|" + "-1" + "@" + "0" + "@" + Mainload.Member_now[memberIndex][0] + "|null|10@" + officeTitle + "@0|0"
                        });
                        bool isMilitary = false;
                        isMilitary = FormulaData.is_WuGuan(Mainload.Member_now[memberIndex][12].Split('|')[0]);
                        string[] officeParts = Mainload.Member_now[memberIndex][12].Split('|')[0].Split('@');
                        
                        // One step below the current part-1 rank. A rank of 0 gives -1, which
                        // leads to the full reset further down.
                        int Guanzhi = int.Parse(officeParts[1]) - 1;
                        // GuanZhi_Null gets the old office parts, so it must run before field 12
                        // is rewritten.
                        FormulaData.GuanZhi_Null(int.Parse(officeParts[1]), int.Parse(officeParts[2]), int.Parse(officeParts[3]), int.Parse(officeParts[4]), Mainload.Member_now[memberIndex][4].Split('|')[0], 1, memberIndex);
                        if (Guanzhi >= 0)
                        {
                            if (isMilitary)
                            {
                                // The is_WuGuan branch always lands on the fixed office
                                // "5@2@4@-1@-1|0", whatever the old rank was.
                                Mainload.Member_now[memberIndex][12] = "5@" + "2" + "@" + "4" + "@" + "-1" + "@" + "-1" + "|" + "0";
                            }
                            else
                            {
                                // Otherwise the member keeps group 5 at rank part1 - 1, index 0,
                                // with no place (-1, -1).
                                Mainload.Member_now[memberIndex][12] = "5@" + "" + Guanzhi.ToString() + "@" + "0" + "@" + "-1" + "@" + "-1" + "|" + "0";
                            }
                        }
                        else
                        {
                            Mainload.Member_now[memberIndex][12] = "0@0@0@-1@-1|0";
                        }
                        // Field 11 is lowered through YiBaiNumChange by 30 plus GetRanom(30).
                        Mainload.Member_now[memberIndex][11] = YiBaiNumChange(Mainload.Member_now[memberIndex][11], (-TrueRandom.GetRanom(30) - 30).ToString(), false);
                        MemberDataChangeForState(0, 1, -1, 0, memberIndex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns indexes into MenKe_Now, not rows, ordered by the chosen column from largest to
    /// smallest. ShaiXuanID 0–5 pick columns 4, 5, 6, 7, 15 and 13 over all rows. ShaiXuanID 6 and
    /// up sort column 16 and keep only rows whose field 2 '|' part 6 equals ShaiXuanID - 5. A
    /// negative ShaiXuanID falls through to column 0 unfiltered.
    /// </summary>
    public static List<int> GetMenkeOrder(int ShaiXuanID)
    {
        int sortColumn = 0;
        int typeFilter = 0;
        if (ShaiXuanID == 0)
        {
            typeFilter = 0;
            sortColumn = 4;
        }
        else if (ShaiXuanID == 1)
        {
            typeFilter = 0;
            sortColumn = 5;
        }
        else if (ShaiXuanID == 2)
        {
            typeFilter = 0;
            sortColumn = 6;
        }
        else if (ShaiXuanID == 3)
        {
            typeFilter = 0;
            sortColumn = 7;
        }
        else if (ShaiXuanID == 4)
        {
            typeFilter = 0;
            sortColumn = 15;
        }
        else if (ShaiXuanID == 5)
        {
            typeFilter = 0;
            sortColumn = 13;
        }
        else if (ShaiXuanID >= 6)
        {
            typeFilter = ShaiXuanID - 5;
            sortColumn = 16;
        }        
        // Insertion sort. Each row goes before the first kept row with a strictly smaller value,
        // so ties keep their list order. Example: values 3, 7, 7, 1 give [0], then [1,0], then
        // [1,2,0], then [1,2,0,3].
        List<int> sortedIndexes = new List<int>();
        if (typeFilter == 0)
        {
            for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
            {
                bool isPlaced = false;
                for (int j = 0; j < sortedIndexes.Count; j++)
                {
                    if (float.Parse(Mainload.MenKe_Now[i][sortColumn]) > float.Parse(Mainload.MenKe_Now[sortedIndexes[j]][sortColumn]))
                    {
                        sortedIndexes.Insert(j, i);
                        isPlaced = true;
                        break;
                    }
                }
                if (!isPlaced)
                {
                    sortedIndexes.Add(i);
                }
            }
        }
        else
        {
            for (int k = 0; k < Mainload.MenKe_Now.Count; k++)
            {
                bool isTypePlaced = false;
                for (int l = 0; l < sortedIndexes.Count; l++)
                {
                    // Both rows are checked against the type. Kept rows have already passed that
                    // test, so in practice only the value comparison decides the position.
                    if (Mainload.MenKe_Now[k][2].Split('|')[6] == typeFilter.ToString() && Mainload.MenKe_Now[sortedIndexes[l]][2].Split('|')[6] == typeFilter.ToString() && float.Parse(Mainload.MenKe_Now[k][sortColumn]) > float.Parse(Mainload.MenKe_Now[sortedIndexes[l]][sortColumn]))
                    {
                        sortedIndexes.Insert(l, k);
                        isTypePlaced = true;
                        break;
                    }
                }
                
                // A row of another type is never added. The filtered list can be shorter than
                // MenKe_Now, or empty.
                if (!isTypePlaced && Mainload.MenKe_Now[k][2].Split('|')[6] == typeFilter.ToString())
                {
                    sortedIndexes.Add(k);
                }
            }
        }
        return sortedIndexes;
    }

    /// <summary>
    /// Divides each of the three '|' amounts in NumData by its share in BiliData. ShowID 0 returns
    /// the index with the lowest ratio. ShowID 1 returns the highest ratio among positive amounts.
    /// Any other ShowID returns 0.
    /// </summary>
    public static int NongHuComeClass(string BiliData, string NumData, int ShowID)
    {
        int result = 0;
        string[] amounts = NumData.Split('|');
        string[] shares = BiliData.Split('|');
        // A share written as "0" leaves its ratio at 10,000,000, so that slot loses the
        // lowest-ratio pick. It wins the highest-ratio pick as long as its amount is positive.
        float firstRatio = 10000000f;
        float secondRatio = 10000000f;
        float thirdRatio = 10000000f;
        if (shares[0] != "0")
        {
            firstRatio = float.Parse(amounts[0]) / float.Parse(shares[0]);
        }
        if (shares[1] != "0")
        {
            secondRatio = float.Parse(amounts[1]) / float.Parse(shares[1]);
        }
        if (shares[2] != "0")
        {
            thirdRatio = float.Parse(amounts[2]) / float.Parse(shares[2]);
        }
        if (ShowID == 0)
        {
            // The tests run in index order with <=, so on ties the lower index wins.
            if (firstRatio <= secondRatio && firstRatio <= thirdRatio)
            {
                result = 0;
            }
            else if (secondRatio <= firstRatio && secondRatio <= thirdRatio)
            {
                result = 1;
            }
            else if (thirdRatio <= firstRatio && thirdRatio <= secondRatio)
            {
                result = 2;
            }
        }
        else if (ShowID == 1)
        {
            // Example: amounts "30|10|0" with shares "3|1|0" give ratios 10, 10 and 10,000,000.
            // Slot 2 has the top ratio but a zero amount, so none of these three pass. The
            // fallback below then returns 0.
            if (firstRatio >= secondRatio && firstRatio >= thirdRatio && float.Parse(amounts[0]) > 0f)
            {
                result = 0;
            }
            else if (secondRatio >= firstRatio && secondRatio >= thirdRatio && float.Parse(amounts[1]) > 0f)
            {
                result = 1;
            }
            else if (thirdRatio >= firstRatio && thirdRatio >= secondRatio && float.Parse(amounts[2]) > 0f)
            {
                result = 2;
            }
            else if (float.Parse(amounts[0]) > 0f)
            {
                result = 0;
            }
            else if (float.Parse(amounts[1]) > 0f)
            {
                result = 1;
            }
            else if (float.Parse(amounts[2]) > 0f)
            {
                result = 2;
            }
        }
        return result;
    }

    public static void CostKing_FromGuoKu(int CostIndex, int CostNum)
    {
        // The deduction always happens, parsed as a long, even when CostIndex cannot be recorded
        // below.
        Mainload.KingCityData_now[13] = (long.Parse(Mainload.KingCityData_now[13]) - CostNum).ToString();
        if (CostIndex < Mainload.Cost_King.Count)
        {
            Mainload.Cost_King[CostIndex] += CostNum;
        }
        else if (CostIndex == 8 && CostIndex >= Mainload.Cost_King.Count)
        {
            Mainload.Cost_King.Add(CostNum);
        }
    }

    /// <summary>
    /// GuanData is "group|person". Group -1 reads field 27 of Member_now, group -100 reads field 22
    /// of Member_Hanmen, and a group of 0 or more reads field 22 of that Member_other list. A
    /// person not found, or any other negative group, gives 0.
    /// </summary>
    public static float GetJiMouNum_Guan(string GuanData)
    {
        float result = 0f;
        int groupIndex = int.Parse(GuanData.Split('|')[0]);
        string person = GuanData.Split('|')[1];
        int personIndex = FormulaData.Get_Memberindex(groupIndex, 0, person);
        if (personIndex >= 0)
        {
            if (groupIndex == -1)
            {
                result = float.Parse(Mainload.Member_now[personIndex][27]);
            }
            else if (groupIndex == -100)
            {
                result = float.Parse(Mainload.Member_Hanmen[personIndex][22]);
            }
            else if (groupIndex >= 0)
            {
                result = float.Parse(Mainload.Member_other[groupIndex][personIndex][22]);
            }
        }
        return result;
    }

    public static void BeKing_Rewards(int RandNum, int ActID)
    {
        // The whole reward is one roll against RandNum out of GetRanom(100).
        if (TrueRandom.GetRanom(100) < RandNum)
        {
            int fiefsHeld = 0;
            bool hasFreeFief = false;
            // Index 0 of Fengdi_now is skipped. Fief i pairs with CityData_now[i - 1], so the two
            // lists are offset by one. A free fief is one marked "0" whose city row has field 15
            // not equal to "0".
            for (int i = 1; i < Mainload.Fengdi_now.Count; i++)
            {
                if (Mainload.Fengdi_now[i][0] == "1")
                {
                    fiefsHeld++;
                }
                else if (Mainload.Fengdi_now[i][0] == "0" && Mainload.CityData_now[i - 1][0][15] != "0")
                {
                    hasFreeFief = true;
                }
            }
            bool isPromoted = false;
            if (ActID == 0)
            {
                // ActID 0 raises an existing rank only when three or more fiefs are held or none
                // is free. Otherwise it goes straight to granting a new fief below.
                if (fiefsHeld >= 3 || !hasFreeFief)
                {
                    for (int k = 0; k < Mainload.Member_now.Count; k++)
                    {
                        // Only the first member with rank 1 or 2 in field 14 is raised, by one.
                        // The fief id after '|' is kept.
                        if (Mainload.Member_now[k][14].Split('|')[0] == "1" || Mainload.Member_now[k][14].Split('|')[0] == "2")
                        {
                            isPromoted = true;
                            List<string> promotedRow = Mainload.Member_now[k];
                            int index = 14;
                            int newRank = int.Parse(Mainload.Member_now[k][14].Split('|')[0]) + 1;
                            promotedRow[index] = newRank.ToString() + "|" + Mainload.Member_now[k][14].Split('|')[1];
                            // This reads the rank just written, so reaching 2 queues achievement
                            // 20 and reaching 3 queues achievement 21.
                            if (Mainload.Member_now[k][14].Split('|')[0] == "2")
                            {
                                Mainload.AchDataUpdate.Add(new List<int>
                                {
                                    20,
                                    1
                                });
                            }
                            else if (Mainload.Member_now[k][14].Split('|')[0] == "3")
                            {
                                Mainload.AchDataUpdate.Add(new List<int>
                                {
                                    21,
                                    1
                                });
                            }
                            // The title text comes from the new rank, with "@" replaced by the
                            // fief's name text.
                            string newTitle = AllText.Text_AllJueWei[int.Parse(Mainload.Member_now[k][14].Split('|')[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(Mainload.Member_now[k][14].Split('|')[1])][Mainload.SetData[4]]);
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "155|" + "0" + "|" + "-1" + "@" + "0" + "@" + Mainload.Member_now[k][0] + "|10@" + newTitle + "@null" + "|0"
                            });
                            break;
                        }
                    }
                }
            }
            else if (ActID == 1)
            {
                // ActID 1 always tries the same single promotion, with no check on fiefs held.
                for (int l = 0; l < Mainload.Member_now.Count; l++)
                {
                    if (Mainload.Member_now[l][14].Split('|')[0] == "1" || Mainload.Member_now[l][14].Split('|')[0] == "2")
                    {
                        isPromoted = true;
                        List<string> raisedRow = Mainload.Member_now[l];
                        int index2 = 14;
                        int raisedRank = int.Parse(Mainload.Member_now[l][14].Split('|')[0]) + 1;
                        raisedRow[index2] = raisedRank.ToString() + "|" + Mainload.Member_now[l][14].Split('|')[1];
                        if (Mainload.Member_now[l][14].Split('|')[0] == "2")
                        {
                            Mainload.AchDataUpdate.Add(new List<int>
                            {
                                20,
                                1
                            });
                        }
                        else if (Mainload.Member_now[l][14].Split('|')[0] == "3")
                        {
                            Mainload.AchDataUpdate.Add(new List<int>
                            {
                                21,
                                1
                            });
                        }
                        string raisedTitle = AllText.Text_AllJueWei[int.Parse(Mainload.Member_now[l][14].Split('|')[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(Mainload.Member_now[l][14].Split('|')[1])][Mainload.SetData[4]]);
                        Mainload.Event_now.Add(new List<string>
                        {
                            "20",
                            "155|" + "0" + "|" + "-1" + "@" + "0" + "@" + Mainload.Member_now[l][0] + "|10@" + raisedTitle + "@null" + "|0",
                        });
                        break;
                    }
                }
            }
            // A grant happens only when nobody was raised and fewer than three fiefs are held. So
            // ActID 1 with three or more fiefs and no one to raise gives nothing.
            if (!isPromoted && fiefsHeld < 3)
            {
                // "0" means none found. Fief 0 is never a candidate because the scan starts at 1.
                string freeFiefId = "0";
                for (int fiefIndex = 1; fiefIndex < Mainload.Fengdi_now.Count; fiefIndex++)
                {
                    if (Mainload.Fengdi_now[fiefIndex][0] == "0" && Mainload.CityData_now[fiefIndex - 1][0][15] != "0")
                    {
                        freeFiefId = fiefIndex.ToString();
                        break;
                    }
                }
                if (freeFiefId != "0")
                {
                    for (int m = 0; m < Mainload.Member_now.Count; m++)
                    {
                        // The first member with no rank ("0|0") and field 6 at least OldFenjie[1]
                        // takes the lowest-index free fief. The fief is marked held, achievement
                        // 19 and event 156 are queued, and the method returns.
                        if (Mainload.Member_now[m][14] == "0|0" && int.Parse(Mainload.Member_now[m][6]) >= Mainload.OldFenjie[1])
                        {
                            Mainload.Fengdi_now[int.Parse(freeFiefId)][0] = "1";
                            Mainload.Member_now[m][14] = "1|" + freeFiefId;
                            Mainload.AchDataUpdate.Add(new List<int>
                            {
                                19,
                                1
                            });
                            string grantedTitle = AllText.Text_AllJueWei[int.Parse(Mainload.Member_now[m][14].Split('|')[0])][Mainload.SetData[4]].Replace("@", AllText.Text_AllFengdi[int.Parse(Mainload.Member_now[m][14].Split('|')[1])][Mainload.SetData[4]]);
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "156|" + "0" + "|" + "-1" + "@" + "0" + "@" + Mainload.Member_now[m][0] + "|10@" + grantedTitle + "@null" + "|0"
                            });
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks for any war event whose field 3 is "CityID|XianID". For example, city 4's own seat is
    /// matched as "4|-1".
    /// </summary>
    public static bool HaveWar_CityXian(int CityID, int XianID)
    {
        bool result = false;
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
            {
                result = true;
                break;
            }
        }
        return result;
    }

    public static void LostCity_PanJun(int CityID, int XianID, string EnemyID, string EnemyNum)
    {
        // XianID -1 means the city's own seat, stored in field 0 of row 0. County XianID lives in
        // field 5 of row XianID + 1.
        if (XianID == -1)
        {
            // The seat becomes "holder|troops|third|0". The third value is 70 plus GetRanom(30),
            // and the war methods read it as morale.
            Mainload.CityData_now[CityID][0][0] = EnemyID + "|" + EnemyNum + "|" + (TrueRandom.GetRanom(30) + 70).ToString() + "|0";
            FormulaData.CityXian_LunXian(CityID, XianID);
            return;
        }
        Mainload.CityData_now[CityID][XianID + 1][5] = EnemyID + "|" + EnemyNum + "|" + (TrueRandom.GetRanom(30) + 70).ToString() + "|0";
        FormulaData.CityXian_LunXian(CityID, XianID);
    }

    public static void AutoCheTui_PanJun(string CityIDXianID)
    {
        for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
        {
            if (Mainload.WarEvent_Now[i][0] == CityIDXianID)
            {
                Mainload.WarEvent_Now[i][0] = Mainload.WarEvent_Now[i][0] + "@1";
                return;
            }
        }
    }

    /// <summary>
    /// May start an automatic attack from seat XianID_Enemy of the same city against seat
    /// XianID_Our. It reads both seats' "holder|troops|morale|..." strings and, when it fires,
    /// moves part of the enemy's troops into a new war event.
    /// </summary>
    public static void AutoWar_PanJun(int CityID, int XianID_Our, int XianID_Enemy)
    {
        int ourTroops = 0;
        int ourMorale = 0;
        if (XianID_Our == -1)
        {
            ourTroops = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            ourMorale = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
        }
        else
        {
            ourTroops = int.Parse(Mainload.CityData_now[CityID][XianID_Our + 1][5].Split('|')[1]);
            ourMorale = int.Parse(Mainload.CityData_now[CityID][XianID_Our + 1][5].Split('|')[2]);
        }
        // The chance falls as our troops grow: 100 troops give ceil(1000 / 50) = 20, and 1100 or
        // more gives a threshold of 0 or below. The call also needs more than six ShiJia_Now
        // entries, and the city must not be the one in XunXing_King[0].
        if (TrueRandom.GetRanom(100) < Mathf.CeilToInt((float)(1100 - ourTroops) / 50f) && Mainload.ShiJia_Now.Count > 6)
        {
            if (Mainload.XunXing_King[0] != CityID.ToString())
            {
                int enemyTroops = 0;
                int enemyMorale = 0;
                string enemyHolderId = "0";
                if (XianID_Enemy == -1)
                {
                    enemyTroops = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
                    enemyMorale = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
                    enemyHolderId = Mainload.CityData_now[CityID][0][0].Split('|')[0];
                }
                else
                {
                    enemyTroops = int.Parse(Mainload.CityData_now[CityID][XianID_Enemy + 1][5].Split('|')[1]);
                    enemyMorale = int.Parse(Mainload.CityData_now[CityID][XianID_Enemy + 1][5].Split('|')[2]);
                    enemyHolderId = Mainload.CityData_now[CityID][XianID_Enemy + 1][5].Split('|')[0];
                }
                // An attack needs our troops × morale to be below a quarter of the enemy's and the
                // enemy to hold at least 2500 troops. Example: 400 × 60 = 24,000 against 3000 × 80
                // = 240,000, whose quarter is 60,000, so it attacks.
                if ((float)(ourTroops * ourMorale) < (float)(enemyTroops * enemyMorale) * 0.25f && enemyTroops >= 2500)
                {
                    bool noWarYet = true;
                    for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
                    {
                        // Either seat already being in a war blocks a new one.
                        if (Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID_Enemy.ToString() || Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID_Our.ToString())
                        {
                            noWarYet = false;
                            break;
                        }
                    }
                    if (noWarYet)
                    {
                        // Between 20% and 35% of the enemy's troops are sent, given GetRanom(16)
                        // below 16. Example: 3000 at 25% sends 750, leaving 2250 on the seat. The
                        // fourth field of the seat string is kept.
                        int sentTroops = Mathf.RoundToInt((float)enemyTroops * (float)(20 + TrueRandom.GetRanom(16)) * 0.01f);
                        if (XianID_Enemy == -1)
                        {
                            Mainload.CityData_now[CityID][0][0] = string.Concat(new string[]
                            {
                                enemyHolderId,
                                "|",
                                (enemyTroops - sentTroops).ToString(),
                                "|",
                                enemyMorale.ToString(),
                                "|",
                                Mainload.CityData_now[CityID][0][0].Split('|')[3]
                            });
                        }
                        else
                        {
                            Mainload.CityData_now[CityID][XianID_Enemy + 1][5] = string.Concat(new string[]
                            {
                                enemyHolderId,
                                "|",
                                (enemyTroops - sentTroops).ToString(),
                                "|",
                                enemyMorale.ToString(),
                                "|",
                                Mainload.CityData_now[CityID][XianID_Enemy + 1][5].Split('|')[3]
                            });
                        }
                        // Field 3 "CityID|XianID_Our" is the key that HaveWar_CityXian and the
                        // duplicate checks match. Field 0 carries "-4@CityID@XianID_Enemy".
                        Mainload.WarEvent_Now.Add(new List<string>
                        {
                            "-4" + "@" + CityID.ToString() + "@" + XianID_Enemy.ToString(),
                            "null",
                            "1",
                            CityID.ToString() + "|" + XianID_Our.ToString(),
                            ourTroops.ToString(),
                            ourMorale.ToString(),
                            "0" + "|" + enemyHolderId,
                            sentTroops.ToString(),
                            enemyMorale.ToString(),
                            "99999900|99999900|99999900",
                            "0",
                            "null",
                            (TrueRandom.GetRanom(12) + 24).ToString(),
                            "0"
                        });
                        // The follow-up event 144 is queued only when MemberZhuDongAutoEvent
                        // returns something other than "null".
                        string eventMemberId = FormulaData.MemberZhuDongAutoEvent();
                        if (eventMemberId != "null")
                        {
                            Mainload.Event_now.Add(new List<string>
                            {
                                "20",
                                "144|" + eventMemberId + "|" + "null" + "|" + "7" + "@" + CityID.ToString() + "@" + XianID_Our.ToString() + "|0"
                            });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads a seat's grievance, morale, troops and population, using row 0 fields 8, 0 and 7 for
    /// the city seat, or row XianID + 1 fields 4, 5 and 3 for a county. It then queues at most one
    /// event: 145 for unrest or 146 for low morale.
    /// </summary>
    public static void AutoAI_PanJun(int CityID, int XianID)
    {
        float grievance = 0f;
        float seatMorale = 100f;
        int seatTroops = 0;
        int population = 0;
        if (XianID == -1)
        {
            grievance = float.Parse(Mainload.CityData_now[CityID][0][8]);
            seatMorale = float.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[2]);
            seatTroops = int.Parse(Mainload.CityData_now[CityID][0][0].Split('|')[1]);
            population = int.Parse(Mainload.CityData_now[CityID][0][7]);
        }
        else
        {
            grievance = float.Parse(Mainload.CityData_now[CityID][XianID + 1][4]);
            seatMorale = float.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[2]);
            seatTroops = int.Parse(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[1]);
            population = int.Parse(Mainload.CityData_now[CityID][XianID + 1][3]);
        }
        // Unrest needs more than four people per soldier, e.g. 5000 against 1000 troops. Grievance
        // 90 or more gets a 5-in-100 roll. At 100 or more a missed first roll gets a second
        // 10-in-100 roll.
        if (population > seatTroops * 4 && ((grievance >= 90f && TrueRandom.GetRanom(100) < 5) || (grievance >= 100f && TrueRandom.GetRanom(100) < 10)))
        {
            bool noWarOnSeat = true;
            for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
            {
                if (Mainload.WarEvent_Now[i][3] == CityID.ToString() + "|" + XianID.ToString())
                {
                    noWarOnSeat = false;
                    break;
                }
            }
            // A seat already at war ends the call here and does not try the low-morale branch.
            if (!noWarOnSeat)
            {
                return;
            }
            string attackEventMemberId = FormulaData.MemberZhuDongAutoEvent();
            if (attackEventMemberId != "null")
            {
                Mainload.Event_now.Add(new List<string>
                {
                    "20",
                    "145|" + attackEventMemberId + "|null" + "|" + "7" + "@" + CityID.ToString() + "@" + XianID.ToString() + "|0"
                });
            }
        }
        else if ((seatMorale <= 10f && TrueRandom.GetRanom(100) < 5) || seatMorale <= 0)
        {
            bool seatHasNoWar = true;
            for (int k = 0; k < Mainload.WarEvent_Now.Count; k++)
            {
                if (Mainload.WarEvent_Now[k][3] == CityID.ToString() + "|" + XianID.ToString())
                {
                    seatHasNoWar = false;
                    break;
                }
            }
            if (seatHasNoWar)
            {
                string lowMoraleEventMemberId = FormulaData.MemberZhuDongAutoEvent();
                if (lowMoraleEventMemberId != "null")
                {
                    Mainload.Event_now.Add(new List<string>
                    {
                        "20",
                        "146|" + lowMoraleEventMemberId + "|null" + "|" + "7" + "@" + CityID.ToString() + "@" + XianID.ToString() + "|0"
                    });
                }
            }
        }
    }

    /// <summary>
    /// Returns "-1" unless a 20-in-100 roll succeeds, or a 70-in-100 roll when isInit is true.
    /// Otherwise it returns an event id from 0 to 18 as text. Those ids are the ones
    /// PanJunEventEffect has cases for.
    /// </summary>
    public static string AddPanJunEvent(int CityID, bool isInit)
    {
        string result = "-1";
        int eventChance = 20;
        if (isInit)
        {
            eventChance = 70;
        }
        if (TrueRandom.GetRanom(100) < eventChance)
        {
            List<int> firstPool = new List<int>
            {
                0,1,2,3,4,5,6,7,8,9,10,13,14,15,16,17
            };
            // Ids 7 and 8 appear in both pools, and 18 is listed twice, so it is drawn twice as
            // often as the other ids in this pool.
            List<int> secondPoolItems = new List<int>();            
            secondPoolItems.Add(7);
            secondPoolItems.Add(8);
            secondPoolItems.Add(11);
            secondPoolItems.Add(12);
            secondPoolItems.Add(18);
            secondPoolItems.Add(18);
            List<int> secondPool = secondPoolItems;
            int seatsHeld = 0;
            int seatCount = 0;
            if (isInit)
            {
                // At init the seat share counts as 1 of 1, so the first-pool threshold is 90.
                seatsHeld = 1;
                seatCount = 1;
            }
            else
            {
                // Every row counts as a seat: row 0 by field 0 and the rest by field 5. A seat
                // counts as held when its holder is not "-1".
                seatCount = Mainload.CityData_now[CityID].Count;
                for (int i = 0; i < Mainload.CityData_now[CityID].Count; i++)
                {
                    if (i == 0)
                    {
                        if (Mainload.CityData_now[CityID][i][0].Split('|')[0] != "-1")
                        {
                            seatsHeld++;
                        }
                    }
                    else if (Mainload.CityData_now[CityID][i][5].Split('|')[0] != "-1")
                    {
                        seatsHeld++;
                    }
                }
            }
            // Threshold is the held percentage minus 10. Example: 3 of 4 seats held gives 75 - 10
            // = 65.
            if (TrueRandom.GetRanom(100) < (float)seatsHeld * 100f / (float)seatCount - 10f)
            {
                result = firstPool[TrueRandom.GetRanom(firstPool.Count)].ToString();
            }
            else
            {
                result = secondPool[TrueRandom.GetRanom(secondPool.Count)].ToString();
            }
        }
        return result;
    }

    /// <summary>
    /// Maps an event id to a list of three ints. Any id outside 0–18 gets the default 1, 10, 10.
    /// Each call builds a new list, so a caller changing it does not change later results.
    /// </summary>
    public static List<int> PanJunEventEffect(int EventID)
    {
        List<int> defaultEffect = new List<int>();
        defaultEffect.Add(1);
        defaultEffect.Add(10);
        defaultEffect.Add(10);
        List<int> result = defaultEffect;
        // Several ids share the same triple: 0, 2 and 4 all give 1, 13, 7, and 5, 15 and 17 all
        // give 0, 10, 7.
        switch (EventID)
        {
            case 0:
                result = new List<int>
                {
                    1,
                    13,
                    7
                };
                break;
            case 1:
                result = new List<int>
                {
                    1,
                    13,
                    8
                };
                break;
            case 2:
                result = new List<int>
                {
                    1,
                    13,
                    7
                };
                break;
            case 3:
                result = new List<int>
                {
                    1,
                    13,
                    8
                };
                break;
            case 4:
                result = new List<int>
                {
                    1,
                    13,
                    7
                };
                break;
            case 5:
                result = new List<int>
                {
                    0,
                    10,
                    7
                };
                break;
            case 6:
                result = new List<int>
                {
                    1,
                    9,
                    14
                };
                break;
            case 7:
                result = new List<int>
                {
                    2,
                    10,
                    13
                };
                break;
            case 8:
                result = new List<int>
                {
                    2,
                    10,
                    12
                };
                break;
            case 9:
                result = new List<int>
                {
                    1,
                    10,
                    8
                };
                break;
            case 10:
                result = new List<int>
                {
                    0,
                    10,
                    8
                };
                break;
            case 11:
                result = new List<int>
                {
                    2,
                    10,
                    12
                };
                break;
            case 12:
                result = new List<int>
                {
                    2,
                    10,
                    13
                };
                break;
            case 13:
                result = new List<int>
                {
                    1,
                    13,
                    10
                };
                break;
            case 14:
                result = new List<int>
                {
                    1,
                    10,
                    8
                };
                break;
            case 15:
                result = new List<int>
                {
                    0,
                    10,
                    7
                };
                break;
            case 16:
                result = new List<int>
                {
                    1,
                    10,
                    8
                };
                break;
            case 17:
                result = new List<int>
                {
                    0,
                    10,
                    7
                };
                break;
            case 18:
                result = new List<int>
                {
                    2,
                    7,
                    15
                };
                break;
        }
        return result;
    }

    /// <summary>
    /// An amount typed into an InputField. Text that is not an int counts as -1 when it starts with
    /// "-" (a lone "-"), else as int.MaxValue (digits past int's range), so the handler's own below-0
    /// or above-the-cap branch takes it.
    /// </summary>
    public static int InputNum(string text)
    {
        int num;
        // Leading or trailing spaces around digits still parse. An empty text fails and becomes
        // int.MaxValue. A null text also fails, and then throws at StartsWith.
        if (!int.TryParse(text, out num))
        {
            num = text.StartsWith("-") ? -1 : int.MaxValue;
        }
        return num;
    }
}
