/*
 * Applies the outcome of choice C for the event shown on this panel, which sits at the head of
 * Mainload.Event_now. SelectC first splits on the string EventState, which must be "0" or "1". It
 * then splits on ShijiaEventID, reading per-event parameters from
 * Mainload.AllShiJiaEvent_Auto[ShijiaEventID] and per-instance arguments from the '@'-separated
 * Event_Data string. Branches edit the shared Mainload tables through FormulaData helpers and may
 * append tips to Mainload.Tip_Show or follow-up events to Mainload.Event_now. Most branches end by
 * hiding the panel and dequeuing index 0, while a few open a sibling panel and leave the event at
 * the head of the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//偶遇事件 A面板
public partial class Event_20_PanelA : MonoBehaviour {
    //选择事件C
    private void SelectC()
    {
        // EventState is compared as a string and only "0" and "1" have branches. Any other value,
        // or an ID not listed under the matching state, changes nothing: the panel stays open and
        // the queue is untouched.
        if (EventState == "0")
        {
            // Events in this list only adjust relations, using the second '|' field of column 1 in
            // the event's AllShiJiaEvent_Auto row. ID 60 appears here and again under state "1",
            // where its delta is computed differently.
            if (ShijiaEventID == 0 || ShijiaEventID == 1 || ShijiaEventID == 2 || ShijiaEventID == 3 || ShijiaEventID == 4 || ShijiaEventID == 6 || ShijiaEventID == 8 || ShijiaEventID == 10 || ShijiaEventID == 11 || ShijiaEventID == 12 ||
                ShijiaEventID == 14 || ShijiaEventID == 15 || ShijiaEventID == 16 || ShijiaEventID == 17 || ShijiaEventID == 18 || ShijiaEventID == 19 || ShijiaEventID == 20 || ShijiaEventID == 21 || ShijiaEventID == 22 ||
                ShijiaEventID == 25 || ShijiaEventID == 26 || ShijiaEventID == 27 || ShijiaEventID == 32 || ShijiaEventID == 33 || ShijiaEventID == 34 || ShijiaEventID == 35 || ShijiaEventID == 36 || ShijiaEventID == 37 ||
                ShijiaEventID == 38 || ShijiaEventID == 39 || ShijiaEventID == 40 || ShijiaEventID == 47 || ShijiaEventID == 48 || ShijiaEventID == 49 || ShijiaEventID == 50 || ShijiaEventID == 51 || ShijiaEventID == 52 ||
                ShijiaEventID == 54 || ShijiaEventID == 60 || ShijiaEventID == 119 || ShijiaEventID == 120)
            {
                // Only event 0 during a first game advances Mainload.PreOrderIndex. It does so
                // before the relation change, once for each press of C.
                if (ShijiaEventID == 0 && Mainload.isFirstGame)
                {
                    Mainload.PreOrderIndex += 1;
                }
                // The member is identified by MemberIndex_ZhuDong plus the two numbers parsed from
                // Member_ZhuDong[0] and [1], which RelaxChangeShiJia takes alongside the delta.
                // For a row whose column 1 is "2|-3.5", the delta passed is -3.5, and the returned
                // float is what the tip reports.
                float NumDX = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[1]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
                // The tip is queued only for a drop; a zero or positive change closes silently.
                if (NumDX < 0)
                {
                    // The Text_TipShow row's column is picked by Mainload.SetData[4]. "@" becomes
                    // the member name and "$" the signed change, so -3.5 appears with its minus
                    // sign.
                    Mainload.Tip_Show.Add(new List<string>() {"1",AllText.Text_TipShow[211][Mainload.SetData[4]].Replace("@",MemberName_ZhuDong).Replace("$",NumDX.ToString())});
                }
                // The closing four steps recur in most branches: clear Mainload.isShowPanel, hide
                // the "Back" child of the grandparent, drop the handled event at index 0 of
                // Event_now, then hide the parent object that holds this panel.
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                // RemoveAt(0) relies on the answered event still being first in Event_now.
                // Follow-up events added earlier in a branch are appended at the end, so they
                // survive this removal.
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 155 || ShijiaEventID == 156 || ShijiaEventID == 185 || ShijiaEventID == 186 || ShijiaEventID == 191)
            {
                // Column 0 of the event row is parsed as an int and passed to FamilyLvSW, with no
                // tip.
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 121 || ShijiaEventID == 122 || ShijiaEventID == 123 || ShijiaEventID == 124)
            {
                // Field 16 of the BeiDong member in Member_now is moved by "-1" through
                // YiBaiNumChange with its third argument true. The tip hard-codes "1" as the
                // amount instead of reading the changed value.
                Mainload.Member_now[MemberIndex_BeiDong][16] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_BeiDong][16],"-1",true);
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[113][Mainload.SetData[4]].Replace("@", MemberName_BeiDong).Replace("$", "1") });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 125 || ShijiaEventID == 126 || ShijiaEventID == 127 || ShijiaEventID == 128 || ShijiaEventID == 129 || ShijiaEventID == 130 || ShijiaEventID == 131)
            {
                // Unlike the first group, this group reads the first '|' field of column 1 and
                // reports only a rise, through tip 221.
                float NumDX = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
                if (NumDX > 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() {"1", AllText.Text_TipShow[221][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", NumDX.ToString()) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 145 || ShijiaEventID == 146)
            {
                // Event_Data field 1 is a CityData_now index and field 2 a county slot. A value of
                // -1 selects row 0 of that city; any other value selects row field2 + 1, so county
                // 0 lives in row 1.
                int CityID1X = int.Parse(Event_Data.Split('@')[1]);
                int xianCityInt1X = int.Parse(Event_Data.Split('@')[2]);

                if (xianCityInt1X != -1)
                {
                    // NewShijiaData runs only in the county branch, before that row is rewritten.
                    FormulaData.NewShijiaData(CityID1X, xianCityInt1X,false);
                    // The new slot text is random: if GetRanom(100) draws 30 and GetRanom(40)
                    // draws 10, the slot becomes "-1|80|70|0".
                    Mainload.CityData_now[CityID1X][xianCityInt1X + 1][5] = "-1|" + (TrueRandom.GetRanom(100) + 50) + "|" + (TrueRandom.GetRanom(40) + 60) + "|0";
                    Mainload.CityData_now[CityID1X][xianCityInt1X + 1][4] = (TrueRandom.GetRanom(30) + 20).ToString();
                    // The existing number in slot 3 is scaled by (draw + 7) / 10 and rounded up. A
                    // stored "205" with a draw of 0 gives 205 * 0.7 = 143.5, which is stored as
                    // "144".
                    Mainload.CityData_now[CityID1X][xianCityInt1X + 1][3] = (Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID1X][xianCityInt1X + 1][3]) * ((TrueRandom.GetRanom(3) + 7) / 10f))).ToString();
                    Mainload.CityData_now[CityID1X][xianCityInt1X + 1][7] = "0";
                }
                else
                {
                    // Row 0 gets the same recipe in different slots (0, 8, 7 and 9 instead of 5,
                    // 4, 3 and 7). Its middle number is GetRanom(200) + 100 instead of
                    // GetRanom(100) + 50.
                    Mainload.CityData_now[CityID1X][0][0] = "-1|" + (TrueRandom.GetRanom(200) + 100) + "|" + (TrueRandom.GetRanom(40) + 60) + "|0";
                    Mainload.CityData_now[CityID1X][0][8] = (TrueRandom.GetRanom(30) + 20).ToString();
                    Mainload.CityData_now[CityID1X][0][7] = (Mathf.CeilToInt(float.Parse(Mainload.CityData_now[CityID1X][0][7]) * ((TrueRandom.GetRanom(3) + 7) / 10f))).ToString();
                    Mainload.CityData_now[CityID1X][0][9] = "0";
                }
                // isCityAllBack runs for the city after either branch has rewritten its row.
                FormulaData.isCityAllBack(CityID1X);
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 76 || ShijiaEventID == 77 || ShijiaEventID == 78 || ShijiaEventID == 79 || ShijiaEventID == 81 || ShijiaEventID == 97)
            {
                // The relation target is the first Member_King entry whose field 9, first '|'
                // part, has "5" as its second '@' field. When no entry matches, indexS reaches
                // RelaxChangeShiJia as -1.
                int indexS = -1;
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "5")
                    {
                        indexS = i;
                        break;
                    }
                }
                // The fixed pair (-2, 0) replaces the ZhuDong numbers used above, so the change is
                // applied to a Member_King entry.
                float numDX = FormulaData.RelaxChangeShiJia(indexS, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[1]), -2, 0);
                if (numDX < 0)
                {
                    // Tip 55 takes a single placeholder, the change itself, and, as in the first
                    // group, appears only for a drop.
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[55][Mainload.SetData[4]].Replace("@", numDX.ToString()) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 5 || ShijiaEventID == 7 || ShijiaEventID == 9 || ShijiaEventID == 13 || ShijiaEventID == 23 || ShijiaEventID == 24 || ShijiaEventID == 28 || ShijiaEventID == 29 || ShijiaEventID == 30 || ShijiaEventID == 31 ||
                ShijiaEventID == 41 || ShijiaEventID == 43 || ShijiaEventID == 45 || ShijiaEventID == 46 || ShijiaEventID == 56 || ShijiaEventID == 57 || ShijiaEventID == 61 || ShijiaEventID == 62 || ShijiaEventID == 63 || ShijiaEventID == 65 ||
                ShijiaEventID == 67 || ShijiaEventID == 68 || ShijiaEventID == 69 || ShijiaEventID == 74 || ShijiaEventID == 75 || ShijiaEventID == 82 || ShijiaEventID == 83 || ShijiaEventID == 85 || ShijiaEventID == 99 || ShijiaEventID == 100 ||
                ShijiaEventID == 101 || ShijiaEventID == 104 || ShijiaEventID == 107 || ShijiaEventID == 108 || ShijiaEventID == 109 || ShijiaEventID == 110 || ShijiaEventID == 111 || ShijiaEventID == 113 || ShijiaEventID == 116 || ShijiaEventID == 118 ||
                ShijiaEventID == 135 || ShijiaEventID == 136 || ShijiaEventID == 137 || ShijiaEventID == 138 || ShijiaEventID == 139 || ShijiaEventID == 141 || ShijiaEventID == 142 || ShijiaEventID == 144 || ShijiaEventID == 147 || ShijiaEventID == 148 ||
                ShijiaEventID == 149 || ShijiaEventID == 150 || ShijiaEventID == 151 || ShijiaEventID == 152 || ShijiaEventID == 153 || ShijiaEventID == 154 || ShijiaEventID == 157 || ShijiaEventID == 158 || ShijiaEventID == 159 || ShijiaEventID == 161 ||
                ShijiaEventID == 162 || ShijiaEventID == 163 || ShijiaEventID == 164 || ShijiaEventID == 166 || ShijiaEventID == 167 || ShijiaEventID == 168 || ShijiaEventID == 169 || ShijiaEventID == 170 || ShijiaEventID == 171 || ShijiaEventID == 174 ||
                ShijiaEventID == 175 || ShijiaEventID == 176 || ShijiaEventID == 177 || ShijiaEventID == 178 || ShijiaEventID == 179 || ShijiaEventID == 181 || ShijiaEventID == 188 || ShijiaEventID == 189 || ShijiaEventID == 190)
            {
                // Every ID in this list has no effect under choice C beyond closing the panel and
                // dequeuing the event. IDs 188 and 189, which the 187 branch queues, are among
                // them.
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 140)
            {
                // Scans Member_King for another member sharing the BeiDong member's field 2 part 9
                // value; field 0 is compared so the BeiDong member itself is excluded. The
                // candidate must also pass the filters on fields 10, 9 and 2, and its field 3 must
                // be at least Mainload.OldFenjie[1].
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex_BeiDong][2].Split('|')[9] && Mainload.Member_King[i][0] != Mainload.Member_King[MemberIndex_BeiDong][0] && Mainload.Member_King[i][10].Split('|')[0] != "4" &&
                       Mainload.Member_King[i][9].Split('|')[0] != "6@5@0@-1@-1" && Mainload.Member_King[i][9].Split('|')[0] != "6@4@1@-1@-1" && Mainload.Member_King[i][2].Split('|')[8] != "8" && Mainload.Member_King[i][2].Split('|')[8] != "9" && Mainload.Member_King[i][2].Split('|')[8] != "10" &&
                       Mainload.Member_King[i][2].Split('|')[4] == "1" && int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1])
                    {
                        // Only the first qualifying member gets a follow-up: a "20" entry whose
                        // payload starts with 187, names that member after "-2@0@" and carries the
                        // BeiDong member's field 10 second part after "34@0@". If none qualifies,
                        // nothing is queued.
                        Mainload.Event_now.Add(new List<string>() { "20", "187|2|-2@0@" + Mainload.Member_King[i][0] + "|34@0@" + Mainload.Member_King[MemberIndex_BeiDong][10].Split('|')[1] + "|0" });
                        break;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 187)
            {
                // Event_Data field 2 indexes WangGData_now, and its column 0 is resolved to a
                // Member_King index through Get_Memberindex(-2, 0, ...). That holder is compared
                // with the BeiDong member, and nothing changes unless both indices are found.
                int indexT = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[int.Parse(Event_Data.Split('@')[2])][0]);
                int indexTT = MemberIndex_BeiDong;
                if (indexT >= 0 && indexTT >= 0)
                {
                    // The two field-9 second parts are compared as floats. The holder loses only
                    // when its value is strictly lower, so a tie goes to the else branch.
                    if (float.Parse(Mainload.Member_King[indexT][9].Split('|')[1]) < float.Parse(Mainload.Member_King[indexTT][9].Split('|')[1]))
                    {
                        // Both amounts are GetRanom(30) + 40 with opposite signs, drawn
                        // separately. For example, a draw of 12 takes 52 from the holder's field
                        // 8, while the challenger's gain comes from its own draw.
                        Mainload.Member_King[indexT][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexT][8], (-(TrueRandom.GetRanom(30) + 40)).ToString(),false);
                        Mainload.Member_King[indexTT][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexTT][8], (TrueRandom.GetRanom(30) + 40).ToString(), false);
                        // FanWang_Rem for the old holder runs before FanWang_Add places the
                        // BeiDong member on the same WangGData_now index. Event 188 is then queued
                        // with that index.
                        FormulaData.FanWang_Rem(indexT);
                        FormulaData.FanWang_Add(int.Parse(Event_Data.Split('@')[2]), indexTT,false);
                        Mainload.Event_now.Add(new List<string>() { "20", "188|2|-2@0@" + Mainload.Member_King[indexTT][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });
                    }
                    else
                    {
                        // On failure only the challenger loses field-8 value, and event 189 is
                        // queued instead.
                        Mainload.Member_King[indexTT][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexTT][8], (-(TrueRandom.GetRanom(30) + 40)).ToString(), false);
                        Mainload.Event_now.Add(new List<string>() { "20", "189|2|-2@0@" + Mainload.Member_King[indexTT][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 182)
            {
                // Event 182 replaces both Member_other and Member_Other_qu for the city in
                // Event_Data field 1 with new empty lists, discarding their contents. It then
                // fills the city through New_MemberOther.
                int CityID1X = int.Parse(Event_Data.Split('@')[1]);
                int YeNum = 2;
                Mainload.Member_other[CityID1X] = new List<List<string>>();
                Mainload.Member_Other_qu[CityID1X] = new List<List<string>>();
                // YeNum fixes the count at two. The first call passes GetRanom(10) + 61 and flag
                // "1", the second GetRanom(20) + 45 and flag "0".
                for (int i = 0; i < YeNum; i++)
                {
                    if (i == 0)
                    {
                        FormulaData.New_MemberOther(CityID1X, TrueRandom.GetRanom(10) + 61, "null", "null", "1", true);
                    }
                    else
                    {
                        FormulaData.New_MemberOther(CityID1X, TrueRandom.GetRanom(20) + 45, "null", "null", "0", true);
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 84)
            {
                // BeKing_Rewards receives the constants 100 and 0, with no tip.
                FormulaData.BeKing_Rewards(100, 0);
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 112)
            {
                // AutoMarryCome works from the ZhuDong member index alone.
                FormulaData.AutoMarryCome(MemberIndex_ZhuDong);
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 143)
            {
                // This branch reads the city from Event_Data field 2, where the 55 and 71 branches
                // use field 1.
                int CityID1X = int.Parse(Event_Data.Split('@')[2]);
                int itTmeSW = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[CityID1X][0]);
                if (itTmeSW >= 0)
                {
                    // The delta is -0.4 minus a tenth of GetRanom(7), so a draw of 3 gives about
                    // -0.7.
                    float noHuaNum = FormulaData.RelaxChangeShiJia(itTmeSW, -0.4f - TrueRandom.GetRanom(7) * 0.1f, -2, 0);
                    // The tip is shown whenever a holder is found, whatever the sign, and names
                    // the Text_FanWang entry for the city instead of a member.
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[211][Mainload.SetData[4]].Replace("@", AllText.Text_FanWang[CityID1X][Mainload.SetData[4]]).Replace("$", noHuaNum.ToString()) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 105)
            {
                // Finds the first Member_King_qu entry whose field 2 part 9 equals
                // Member_BeiDong[2]; only that entry is changed.
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][2].Split('|')[9] == Member_BeiDong[2])
                    {
                        // The third '@' value of field 18 decides the replacement: "0" yields
                        // "1@4@2@-1@-1|0" and anything else yields "1@4@1@-1@-1|0".
                        if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0")
                        {
                            Mainload.Member_King_qu[i][18] = "1@4@2@-1@-1|0";
                            break;
                        }
                        Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
                        
                        break;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 70)
            {
                // isRefuseS starts true and is cleared by four pairs of Event_Data fields 2 and 3:
                // (0,3), (1,2), (2,4) and (3,2).
                bool isRefuseS = true;
                // In the last group && binds tighter than ||, so field 3 equal to "0" clears the
                // flag on its own, whatever field 2 holds.
                if ((Event_Data.Split('@')[2] == "0" && Event_Data.Split('@')[3] == "3") || (Event_Data.Split('@')[2] == "1" && Event_Data.Split('@')[3] == "2") || (Event_Data.Split('@')[2] == "2" && Event_Data.Split('@')[3] == "4") || (Event_Data.Split('@')[2] == "3" && Event_Data.Split('@')[3] == "2" || Event_Data.Split('@')[3] == "0"))
                {
                    isRefuseS = false;
                }
                if(isRefuseS)
                {
                    // The key joins Member_ZhuDong[2] with Event_Data fields 1 to 5, giving text
                    // such as "<id>|5@0@2@7@1". The 93 branch looks up keys of this shape before
                    // giving a post to a member.
                    string strRefuseS = Member_ZhuDong[2] + "|" + Event_Data.Split('@')[1] + "@" + Event_Data.Split('@')[2] + "@" + Event_Data.Split('@')[3] + "@" + Event_Data.Split('@')[4] + "@" + Event_Data.Split('@')[5];
                    // The Contains check keeps a single copy of each key in RefuseRenMingData.
                    if(!Mainload.RefuseRenMingData.Contains(strRefuseS))
                    {
                        Mainload.RefuseRenMingData.Add(strRefuseS);
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 44)
            {
                // Removing by index shifts every later Member_now entry down by one, so
                // MemberIndex_ZhuDong afterwards points at whichever member followed, if any.
                Mainload.Member_now.RemoveAt(MemberIndex_ZhuDong);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[223][Mainload.SetData[4]]});
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 53)
            {
                // Event 53 only queues tip 212 and changes no data.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[212][Mainload.SetData[4]] });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 55 || ShijiaEventID == 132)
            {
                int CityID1X = int.Parse(Event_Data.Split('@')[1]);
                // Event 132 first lowers field 14 of the WangGData_now holder for this city by
                // GetRanom(10) + 10 through YiBaiNumChange; event 55 skips this step.
                if (ShijiaEventID == 132)
                {
                    float NumX = TrueRandom.GetRanom(10) + 10;
                    int indexT = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[CityID1X][0]);
                    if (indexT >= 0)
                    {
                        Mainload.Member_King[indexT][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexT][14], (-NumX).ToString(), true);
                    }
                }
                // Both strings start as the literal "null". If neither city slot 1 nor slot 2 has
                // "-1" before its '|', the search compares ids against "null", and without a match
                // the tip shows "null".
                string WeiShuName = "null";
                string MemberName1X = "null";
                // Slot 1 is checked before slot 2, so when both start with "-1" the id in slot 1
                // is used.
                if (Mainload.CityData_now[CityID1X][0][1].Split('|')[0] == "-1")
                {
                    WeiShuName = Mainload.CityData_now[CityID1X][0][1].Split('|')[1];
                }
                else if (Mainload.CityData_now[CityID1X][0][2].Split('|')[0] == "-1")
                {
                    WeiShuName = Mainload.CityData_now[CityID1X][0][2].Split('|')[1];
                }
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][0] == WeiShuName)
                    {
                        MemberName1X = Mainload.Member_now[i][4].Split('|')[0];
                        // Field 12 keeps its first '|' part and loses 1000 from the second. For
                        // example, "x|2500" becomes "x|1500", and the number may go below zero.
                        Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) - 1000);
                        break;
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[246][Mainload.SetData[4]].Replace("@", MemberName1X) });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 58)
            {
                // Runs a city-wide death pass. A Member_now entry with field 15 "0" whose field 3
                // first part equals Event_Data field 1 dies only if GetRanom(150) exceeds its
                // field 8 and a separate GetRanom(100) is below 10. With field 8 at 120, the first
                // draw must exceed 120.
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][3].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_now[i][8]) && TrueRandom.GetRanom(100) < 10)
                    {
                        FormulaData.Member_now_Dead(i, "8", 0, "null");
                    }
                    
                }
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    // Member_qu entries go through the same three tests using fields 11, 4 and 7.
                    if (Mainload.Member_qu[i][11] == "0" && Mainload.Member_qu[i][4].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_qu[i][7]) && TrueRandom.GetRanom(100) < 10)
                    {
                        FormulaData.Member_qu_Dead(i, "8", 0, "null");
                        // The i-- makes the loop look at slot i again, so the entry that moves
                        // into it after a removal is still checked.
                        i--;
                    }
                    
                }
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    // MenKe_Now entries take part only when field 10 is "0", "21", "22", "23" or
                    // "24". They must then match the city in field 9, and field 5 takes the role
                    // of field 8.
                    if (Mainload.MenKe_Now[i][10] == "0" || Mainload.MenKe_Now[i][10] == "21" || Mainload.MenKe_Now[i][10] == "22" || Mainload.MenKe_Now[i][10] == "23" || Mainload.MenKe_Now[i][10] == "24")
                    {
                        if (Mainload.MenKe_Now[i][9].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.MenKe_Now[i][5]) && TrueRandom.GetRanom(100) < 10)
                        {
                            FormulaData.MenKe_Dead(i);
                            i--;
                        }
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 64)
            {
                // Event 64 needs a prop with id "282" in Prop_have; the first matching row is
                // used.
                int itIndex64X = -1;
                for (int i = 0; i < Mainload.Prop_have.Count; i++)
                {
                    if (Mainload.Prop_have[i][0] == "282")
                    {
                        itIndex64X = i;
                        break;
                    }
                }
                if (itIndex64X >= 0)
                {
                    // The count in column 1 drops by one, and the row is removed once the count
                    // reaches zero or less, so a count of "1" removes the row.
                    Mainload.Prop_have[itIndex64X][1] = (int.Parse(Mainload.Prop_have[itIndex64X][1]) - 1).ToString();
                    if (int.Parse(Mainload.Prop_have[itIndex64X][1]) <= 0)
                    {
                        Mainload.Prop_have.RemoveAt(itIndex64X);
                    }
                    Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();
                    Mainload.Member_now[MemberIndex_BeiDong][25] = "-1";
                    // Field 21 loses GetRanom(20) + 20. With field 21 at "30" and a loss of 35 it
                    // becomes "-5", and the member dies with code "1" after the tip is queued.
                    int ShenmY = TrueRandom.GetRanom(20) + 20;
                    Mainload.Member_now[MemberIndex_BeiDong][21] = (int.Parse(Mainload.Member_now[MemberIndex_BeiDong][21]) - ShenmY).ToString();
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[216][Mainload.SetData[4]].Replace("@", MemberName_BeiDong).Replace("$", ShenmY.ToString()) });
                    if (int.Parse(Mainload.Member_now[MemberIndex_BeiDong][21]) <= 0)
                    {
                        FormulaData.Member_now_Dead(MemberIndex_BeiDong, "1", 0, "null");
                    }
                    Mainload.isShowPanel = false;
                    transform.parent.parent.Find("Back").gameObject.SetActive(false);
                    Mainload.Event_now.RemoveAt(0);
                    transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    // Without the prop only tip 302 is queued. The panel stays open and the event
                    // stays at the head of Event_now, so C can be pressed again.
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[302][Mainload.SetData[4]] });
                }
            }
            else if (ShijiaEventID == 66)
            {
                // Beida_NoHuanZhai is given column 7 of the ShiJia_Now row at Member_ZhuDong[0],
                // together with FamilyData[4]. Only a true result adds the member event and tip
                // 56, but the panel closes either way.
                if (FormulaData.Beida_NoHuanZhai(float.Parse(Mainload.ShiJia_Now[int.Parse(Member_ZhuDong[0])][7]), float.Parse(Mainload.FamilyData[4])))
                {
                    // The event string starts with "47@" and carries Member_ZhuDong[0] and [2],
                    // and the remaining arguments place it on the BeiDong member.
                    CreateMemberEvent.AddMemberEvent("47@" + Member_ZhuDong[0] + "@" + Member_ZhuDong[2] + "@0@1", -1, int.Parse(Member_BeiDong[1]), MemberIndex_BeiDong, int.Parse(Member_ZhuDong[0]), Member_ZhuDong[2],false,true);
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[56][Mainload.SetData[4]].Replace("@",MemberName_BeiDong) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 71 || ShijiaEventID == 133)
            {
                // Events 71 and 133 repeat the 55 and 132 logic with a county. A field 2 of -1
                // reads city row 0, slot 1 then slot 2; otherwise it reads row field2 + 1, slot 0
                // then slot 1.
                int CityID1X = int.Parse(Event_Data.Split('@')[1]);
                int xianCityInt1X = int.Parse(Event_Data.Split('@')[2]);
                string WeiShuName = "null";
                string MemberName1X = "null";
                if (ShijiaEventID == 133)
                {
                    float NumX = TrueRandom.GetRanom(10) + 10;
                    int indexT = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[CityID1X][0]);
                    if (indexT >= 0)
                    {
                        Mainload.Member_King[indexT][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexT][14], (-NumX).ToString(), true);
                    }
                }
                    
                if (xianCityInt1X == -1)
                {
                    if (Mainload.CityData_now[CityID1X][0][1].Split('|')[0] == "-1")
                    {
                        WeiShuName = Mainload.CityData_now[CityID1X][0][1].Split('|')[1];
                    }
                    else if (Mainload.CityData_now[CityID1X][0][2].Split('|')[0] == "-1")
                    {
                        WeiShuName = Mainload.CityData_now[CityID1X][0][2].Split('|')[1];
                    }
                }
                else
                {
                    if (Mainload.CityData_now[CityID1X][xianCityInt1X + 1][0].Split('|')[0] == "-1")
                    {
                        WeiShuName = Mainload.CityData_now[CityID1X][xianCityInt1X + 1][0].Split('|')[1];
                    }
                    else if (Mainload.CityData_now[CityID1X][xianCityInt1X + 1][1].Split('|')[0] == "-1")
                    {
                        WeiShuName = Mainload.CityData_now[CityID1X][xianCityInt1X + 1][1].Split('|')[1];
                    }
                }

                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][0] == WeiShuName)
                    {
                        MemberName1X = Mainload.Member_now[i][4].Split('|')[0];
                        // The penalty here is 500 instead of the 1000 used by events 55, 132 and
                        // 94.
                        Mainload.Member_now[i][12] = Mainload.Member_now[i][12].Split('|')[0] + "|" + (int.Parse(Mainload.Member_now[i][12].Split('|')[1]) - 500);
                        break;
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[246][Mainload.SetData[4]].Replace("@", MemberName1X) });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 73)
            {
                // Event 73 shows the PanelChengFa sibling and calls ShadeSelectBT. The event is
                // not dequeued and this panel stays active.
                transform.parent.Find("PanelChengFa").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 72 || ShijiaEventID == 102 || ShijiaEventID == 103 || ShijiaEventID == 173)
            {
                // Member_ZhuDong[0] and [1] pick the table: "-1"/"0" selects Member_now field 11,
                // "-1"/"1" selects Member_qu field 10, "-2"/"0" selects Member_King field 8, and
                // "-2"/"1" selects Member_King_qu field 8. Any other pair changes nothing, but the
                // tip below is still queued.
                if (Member_ZhuDong[0] == "-1")
                {
                    if (Member_ZhuDong[1] == "0")
                    {
                        // Column 3 of the event row is passed through as text, such as "-20", and
                        // the same text fills "$" in tip 155.
                        Mainload.Member_now[MemberIndex_ZhuDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ZhuDong][11], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
                    }
                    else if (Member_ZhuDong[1] == "1")
                    {
                        Mainload.Member_qu[MemberIndex_ZhuDong][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex_ZhuDong][10], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
                    }
                }
                else if (Member_ZhuDong[0] == "-2")
                {
                    if (Member_ZhuDong[1] == "0")
                    {
                        Mainload.Member_King[MemberIndex_ZhuDong][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndex_ZhuDong][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
                    }
                    else if (Member_ZhuDong[1] == "1")
                    {
                        Mainload.Member_King_qu[MemberIndex_ZhuDong][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndex_ZhuDong][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[155][Mainload.SetData[4]].Replace("@",MemberName_ZhuDong).Replace("$",Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3]) });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 80)
            {
                // Event 80 adds 1 to task order 72 and passes column 0 to FamilyLvSW. The tip with
                // that number appears only when it is above zero.
                FormulaData.TaskOrder_AddNum(72,1);
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));
                if (int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) > 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[117][Mainload.SetData[4]].Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0])});
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 59 || ShijiaEventID == 86 || ShijiaEventID == 87 || ShijiaEventID == 172)
            {
                int indexS = -1;
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    // Here the Member_King search needs "6" and "5" in the first two '@' fields of
                    // field 9's first part, while the 76 group tests only the second field. If
                    // nothing matches, -1 is passed on.
                    string[] NumtEM = Mainload.Member_King[i][9].Split('|')[0].Split('@');
                    if (NumtEM[0] == "6" && NumtEM[1] == "5")
                    {
                        indexS = i;
                        break;
                    }
                }
                float numDX = FormulaData.RelaxChangeShiJia(indexS, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[1]), -2, 0);
                if (numDX < 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[55][Mainload.SetData[4]].Replace("@", numDX.ToString()) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if(ShijiaEventID == 88)
            {
                // Events 88 to 92 differ only in the digit after "D~", which runs from 2 to 6.
                // Event_Data fields 1 to 3 give the city, the county and the number placed after
                // the first '^'.
                int cityID = int.Parse(Event_Data.Split('@')[1]);
                int xian = int.Parse(Event_Data.Split('@')[2]);
                int weiID = int.Parse(Event_Data.Split('@')[3]);
                string msW = "D~2^" + weiID.ToString() + "^1^0^null^0^null";
                // A county of -1 writes slot 6 of city row 0; any other value writes slot 6 of row
                // county + 1. The literal "null" marks an empty slot, otherwise the entry is
                // appended after a '|'. With weiID 7, an empty slot becomes
                // "D~2^7^1^0^null^0^null".
                if (xian == -1)
                {
                    if (Mainload.CityData_now[cityID][0][6] == "null")
                    {
                        Mainload.CityData_now[cityID][0][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][0][6] = Mainload.CityData_now[cityID][0][6] + "|" + msW;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[cityID][xian + 1][6] == "null")
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = Mainload.CityData_now[cityID][xian + 1][6] + "|" + msW;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 89)
            {
                int cityID = int.Parse(Event_Data.Split('@')[1]);
                int xian = int.Parse(Event_Data.Split('@')[2]);
                int weiID = int.Parse(Event_Data.Split('@')[3]);
                string msW = "D~3^" + weiID.ToString() + "^1^0^null^0^null";
                if (xian == -1)
                {
                    if (Mainload.CityData_now[cityID][0][6] == "null")
                    {
                        Mainload.CityData_now[cityID][0][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][0][6] = Mainload.CityData_now[cityID][0][6] + "|" + msW;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[cityID][xian + 1][6] == "null")
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = Mainload.CityData_now[cityID][xian + 1][6] + "|" + msW;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 90)
            {
                int cityID = int.Parse(Event_Data.Split('@')[1]);
                int xian = int.Parse(Event_Data.Split('@')[2]);
                int weiID = int.Parse(Event_Data.Split('@')[3]);
                string msW = "D~4^" + weiID.ToString() + "^1^0^null^0^null";
                if (xian == -1)
                {
                    if (Mainload.CityData_now[cityID][0][6] == "null")
                    {
                        Mainload.CityData_now[cityID][0][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][0][6] = Mainload.CityData_now[cityID][0][6] + "|" + msW;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[cityID][xian + 1][6] == "null")
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = Mainload.CityData_now[cityID][xian + 1][6] + "|" + msW;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 91)
            {
                int cityID = int.Parse(Event_Data.Split('@')[1]);
                int xian = int.Parse(Event_Data.Split('@')[2]);
                int weiID = int.Parse(Event_Data.Split('@')[3]);
                string msW = "D~5^" + weiID.ToString() + "^1^0^null^0^null";
                if (xian == -1)
                {
                    if (Mainload.CityData_now[cityID][0][6] == "null")
                    {
                        Mainload.CityData_now[cityID][0][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][0][6] = Mainload.CityData_now[cityID][0][6] + "|" + msW;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[cityID][xian + 1][6] == "null")
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = Mainload.CityData_now[cityID][xian + 1][6] + "|" + msW;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 92)
            {
                int cityID = int.Parse(Event_Data.Split('@')[1]);
                int xian = int.Parse(Event_Data.Split('@')[2]);
                int weiID = int.Parse(Event_Data.Split('@')[3]);
                string msW = "D~6^" + weiID.ToString() + "^1^0^null^0^null";
                if (xian == -1)
                {
                    if (Mainload.CityData_now[cityID][0][6] == "null")
                    {
                        Mainload.CityData_now[cityID][0][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][0][6] = Mainload.CityData_now[cityID][0][6] + "|" + msW;
                    }
                }
                else
                {
                    if (Mainload.CityData_now[cityID][xian + 1][6] == "null")
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = msW;
                    }
                    else
                    {
                        Mainload.CityData_now[cityID][xian + 1][6] = Mainload.CityData_now[cityID][xian + 1][6] + "|" + msW;
                    }
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 93)
            {
                // Event 93 acts only when Event_Data field 2 is "0". cityID is parsed from that
                // same field, so inside this branch it is 0; county, post and the last number come
                // from fields 3, 4 and 5.
                if (Event_Data.Split('@')[2] == "0")
                {
                    int cityID = int.Parse(Event_Data.Split('@')[2]);
                    int xianIndex = int.Parse(Event_Data.Split('@')[3]);
                    int weiIndex = int.Parse(Event_Data.Split('@')[4]);
                    int shenSY = int.Parse(Event_Data.Split('@')[5]);
                    int shijMY = -1;
                    // shijMY is the first Member_now entry whose field 12 first part is exactly
                    // "5@0@0@-1@-1", or -1 if there is none.
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (Mainload.Member_now[i][12].Split('|')[0] == "5@0@0@-1@-1")
                        {
                            shijMY = i;
                            break;
                        }
                    }
                    // isC records whether the post has been placed. Up to four attempts run in
                    // order, and each later attempt runs only while isC is still false.
                    bool isC = false;
                    // In the first attempt, the post goes to that member only if a GetRanom(100)
                    // draw is below 60, shijMY was found and no matching refusal key exists.
                    if (TrueRandom.GetRanom(100) < 60 && shijMY >= 0 && !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[shijMY][0] + "|5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString()))
                    {
                        // If ZuZhangJueCeID_now holds column 5 of event 70's row, event 70 is
                        // resolved at once by ZuZhang_ResolveShiJiaEvent. Otherwise an event 70
                        // entry with the same "1@5@..." data is appended to Event_now.
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, shijMY, -1, 0, -1, "1@5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString());
                        }
                        else
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", "70|-1@0@" + Mainload.Member_now[shijMY][0] + "|null|1@5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString() + "|0" });
                        }
                        isC = true;
                    }
                    if(!isC)
                    {
                        // The second attempt picks one ShiJia_Now row at random and proceeds only
                        // when its column 0 is "0"; no other row is tried.
                        int ffff = TrueRandom.GetRanom(Mainload.ShiJia_Now.Count);
                        if(Mainload.ShiJia_Now[ffff][0]=="0")
                        {
                            // The scan starts at 0 or 1 and steps by 2, so it checks every other
                            // Member_other entry of that row. It takes the first entry whose field
                            // 9 first part is "5@0@0@-1@-1".
                            for (int j = TrueRandom.GetRanom(2); j < Mainload.Member_other[ffff].Count; j += 2)
                            {
                                if (Mainload.Member_other[ffff][j][9].Split('|')[0] == "5@0@0@-1@-1")
                                {
                                    // Two nested draws below 80 decide the buff: 11 when both
                                    // pass, 14 when only the first passes, none otherwise. For a
                                    // uniform 0 to 99 draw that is 64, 16 and 20 percent.
                                    // GuanZhi_Get then grants the post, and ShijiaOtherLvSW
                                    // applies the number in AllShenFenData[5][cityID][1].
                                    if (TrueRandom.GetRanom(100) < 80)
                                    {
                                        if (TrueRandom.GetRanom(100) < 80)
                                        {
                                            FormulaData.CreatMemberBuff_HouTian(ffff, 0, j, 11);
                                        }
                                        else
                                        {
                                            FormulaData.CreatMemberBuff_HouTian(ffff, 0, j, 14);
                                        }
                                    }
                                    FormulaData.GuanZhi_Get(cityID, xianIndex, weiIndex, shenSY, ffff, j, true);
                                    FormulaData.ShijiaOtherLvSW(int.Parse(Mainload.AllShenFenData[5][cityID][1]), ffff);
                                    isC = true;
                                    break;
                                }
                            }
                        }
                        
                    }
                    // The third attempt repeats the first without the draw below 60. A found
                    // member without a refusal key therefore still gets the post when the random
                    // row had no candidate.
                    if(!isC && shijMY >= 0 && !Mainload.RefuseRenMingData.Contains(Mainload.Member_now[shijMY][0] + "|5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString()))
                    {
                        if (Mainload.ZuZhangJueCeID_now.Contains(Mainload.AllShiJiaEvent_Auto[70][5]))
                        {
                            CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(70, -1, 0, shijMY, -1, 0, -1, "1@5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString());
                        }
                        else
                        {
                            Mainload.Event_now.Add(new List<string>() { "20", "70|-1@0@" + Mainload.Member_now[shijMY][0] + "|null|1@5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex.ToString() + "@" + shenSY.ToString() + "|0" });
                        }
                        isC = true;
                    }
                    if (!isC)
                    {
                        // The fourth attempt creates a new member. Its id is "M" plus IdIndex[0],
                        // read before the counter advances, so IdIndex[0] = 12 yields "M12" and
                        // leaves 13 for the next one.
                        string pshj = "M" + Mainload.IdIndex[0];
                        Mainload.IdIndex[0] += 1;
                        // CityData_now is indexed here by weiIndex, then shenSY + 1, then
                        // xianIndex, and the slot receives "-100|" plus the new id.
                        Mainload.CityData_now[weiIndex][shenSY + 1][xianIndex] = "-100|" + pshj;
                        string oneS = pshj;
                        string TwoS = "5@" + cityID.ToString() + "@" + xianIndex.ToString() + "@" + weiIndex + "@" + shenSY + "|0";
                        string tSw = "6";
                        string threeS = "1";
                        string fourS = (45 + TrueRandom.GetRanom(20)).ToString();
                        // MemberHanMenAdd receives the new id, the "5@...|0" post string built
                        // from the same four numbers, "6", "1" and GetRanom(20) + 45.
                        FormulaData.MemberHanMenAdd(oneS, TwoS, tSw, threeS, fourS);
                        // The message fills "|" with the -100 family name and "~" with the first
                        // part of field 2 of the last Member_Hanmen entry. "^" gets the post name
                        // for county xianIndex, whose own "@" becomes entry shenSY of
                        // Text_City[weiIndex]. The message therefore relies on MemberHanMenAdd
                        // having appended that entry last.
                        string sssw = AllText.Text_JiaoHuJinDu[378][Mainload.SetData[4]].Replace("|",FormulaData.GetShijiaName(-100,false)).Replace("~", Mainload.Member_Hanmen[Mainload.Member_Hanmen.Count - 1][2].Split('|')[0]).Replace("^", AllText.Text_AllShenFen[5][cityID][Mainload.SetData[4]].Split('|')[xianIndex].Replace("@",AllText.Text_City[weiIndex][Mainload.SetData[4]].Split('~')[1].Split('|')[shenSY]));
                        Mainload.Event_Tip.Add(new List<string> { "0", "null", sssw, "0" });
                    }

                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 94)
            {
                // Event 94 applies the 1000 penalty directly to the member whose id is
                // Member_ZhuDong[2], with no city lookup.
                string memX = Member_ZhuDong[2];
                string pmX = "null";
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][0] == memX)
                    {
                        pmX = Mainload.Member_now[i][4].Split('|')[0];
                        Mainload.Member_now[i][12] =  Mainload.Member_now[i][12].Split('|')[0] + "|" +( int.Parse( Mainload.Member_now[i][12].Split('|')[1]) - 1000);
                        break;
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[246][Mainload.SetData[4]].Replace("@", pmX) });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 95)
            {
                // Events 95, 42, 96 and 106 only close the panel and dequeue.
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 42 || ShijiaEventID == 96 || ShijiaEventID == 106)
            {
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 98)
            {
                // Event_Data fields 1, 2 and 3 go to PanelY's EventIndex, CityID and XianID, in
                // that order, so field 3 becomes XianID.
                int MemmberIndexX = int.Parse(Event_Data.Split('@')[1]);
                int CityIDX = int.Parse(Event_Data.Split('@')[2]);
                int WeiIndexX = int.Parse(Event_Data.Split('@')[3]);
                transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().CityID = CityIDX;
                transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().XianID = WeiIndexX;
                transform.parent.Find("PanelY").GetComponent<Event_20_PanelY>().EventIndex = MemmberIndexX;
                transform.parent.Find("PanelY").gameObject.SetActive(true);
                // Only this panel is hidden. The parent, the Back object and the queued event stay
                // as they are while PanelY is shown.
                gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 114)
            {
                // JieFengShiJia is -1 for no helper, -2 for the KingCityData_now entry, or else a
                // ShiJia_Now index. Strength is the product of the two '|' parts of column 11, or
                // of KingCityData_now[0], so "3|40" counts as 120.
                int JieFengShiJia = -1;
                // The -2 helper is tried first. It is chosen only when FamilyData[9] is "1", a
                // GetRanom(10) draw is below 6 and its product is strictly higher than the
                // target's.
                if (Mainload.FamilyData[9] == "1" && TrueRandom.GetRanom(10) < 6 && float.Parse(Mainload.KingCityData_now[0].Split('|')[0]) * float.Parse(Mainload.KingCityData_now[0].Split('|')[1]) > float.Parse(Mainload.ShiJia_Now[int.Parse(Member_BeiDong[0])][11].Split('|')[0]) * float.Parse(Mainload.ShiJia_Now[int.Parse(Member_BeiDong[0])][11].Split('|')[1]))
                {
                    JieFengShiJia = -2;
                }
                if (JieFengShiJia == -1)
                {
                    // Otherwise the first ShiJia_Now row that passes GetRanom(150) < column 3 and
                    // has a strictly higher product is chosen. Because the comparison is strict,
                    // the target row itself can never be picked.
                    for (int i = 0; i < Mainload.ShiJia_Now.Count; i++)
                    {
                        if (TrueRandom.GetRanom(150) < float.Parse(Mainload.ShiJia_Now[i][3]) && float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[0]) * float.Parse(Mainload.ShiJia_Now[i][11].Split('|')[1]) > float.Parse(Mainload.ShiJia_Now[int.Parse(Member_BeiDong[0])][11].Split('|')[0]) * float.Parse(Mainload.ShiJia_Now[int.Parse(Member_BeiDong[0])][11].Split('|')[1]))
                        {
                            JieFengShiJia = i;
                            break;
                        }
                    }
                }
                if (JieFengShiJia >= 0 || JieFengShiJia == -2)
                {
                    // With a helper, the target's relation with it falls by GetRanom(5) + 5 and
                    // PanelRS receives both indices. The event stays queued and only this panel is
                    // hidden.
                    FormulaData.RelaxChange_OnLyShiJia(int.Parse(Member_BeiDong[0]), JieFengShiJia, -(TrueRandom.GetRanom(5) + 5));
                    transform.parent.Find("PanelRS").GetComponent<Event_20_PanelRS>().ShijiaIndex_Enemy = int.Parse(Member_BeiDong[0]);
                    transform.parent.Find("PanelRS").GetComponent<Event_20_PanelRS>().ShijiaIndex_Help = JieFengShiJia;
                    transform.parent.Find("PanelRS").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    // Without a helper, the death pass runs for the city in Event_Data field 2
                    // with a draw below 20 instead of 10. Tip 345 and the normal close follow.
                    for (int i = 0; i < Mainload.Member_now.Count; i++)
                    {
                        if (Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][3].Split('|')[0] == Event_Data.Split('@')[2] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_now[i][8]) && TrueRandom.GetRanom(100) < 20)
                        {
                            FormulaData.Member_now_Dead(i, "8", 0, "null");
                        }

                    }
                    for (int i = 0; i < Mainload.Member_qu.Count; i++)
                    {
                        if (Mainload.Member_qu[i][11] == "0" && Mainload.Member_qu[i][4].Split('|')[0] == Event_Data.Split('@')[2] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_qu[i][7]) && TrueRandom.GetRanom(100) < 20)
                        {
                            FormulaData.Member_qu_Dead(i, "8", 0, "null");
                            i--;
                        }

                    }
                    for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                    {
                        if (Mainload.MenKe_Now[i][10] == "0" || Mainload.MenKe_Now[i][10] == "21" || Mainload.MenKe_Now[i][10] == "22" || Mainload.MenKe_Now[i][10] == "23" || Mainload.MenKe_Now[i][10] == "24")
                        {
                            if (Mainload.MenKe_Now[i][9].Split('|')[0] == Event_Data.Split('@')[2] && TrueRandom.GetRanom(150) > float.Parse(Mainload.MenKe_Now[i][5]) && TrueRandom.GetRanom(100) < 20)
                            {
                                FormulaData.MenKe_Dead(i);
                                i--;
                            }
                        }
                    }
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[345][Mainload.SetData[4]]  });
                    Mainload.isShowPanel = false;
                    transform.parent.parent.Find("Back").gameObject.SetActive(false);
                    Mainload.Event_now.RemoveAt(0);
                    transform.parent.gameObject.SetActive(false);
                }
            }
            else if (ShijiaEventID == 115 || ShijiaEventID == 180)
            {
                // HuoPin_Other receives the BeiDong ShiJia_Now index and Event_Data fields 1 and
                // 2, and its returned text is queued as the tip.
                string noHuaS = FormulaData.HuoPin_Other(int.Parse(Member_BeiDong[0]), int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2]), 0);
                Mainload.Tip_Show.Add(new List<string>() { "0", noHuaS });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 117)
            {
                // Event 117 runs the same death pass as event 58, with a draw below 10 and the
                // city in Event_Data field 1, and then also queues tip 345.
                for (int i = 0; i < Mainload.Member_now.Count; i++)
                {
                    if (Mainload.Member_now[i][15] == "0" && Mainload.Member_now[i][3].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_now[i][8]) && TrueRandom.GetRanom(100) < 10)
                    {
                        FormulaData.Member_now_Dead(i, "8", 0, "null");
                    }

                }
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if (Mainload.Member_qu[i][11] == "0" && Mainload.Member_qu[i][4].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.Member_qu[i][7]) && TrueRandom.GetRanom(100) < 10)
                    {
                        FormulaData.Member_qu_Dead(i, "8", 0, "null");
                        i--;
                    }

                }
                for (int i = 0; i < Mainload.MenKe_Now.Count; i++)
                {
                    if (Mainload.MenKe_Now[i][10] == "0" || Mainload.MenKe_Now[i][10] == "21" || Mainload.MenKe_Now[i][10] == "22" || Mainload.MenKe_Now[i][10] == "23" || Mainload.MenKe_Now[i][10] == "24")
                    {
                        if (Mainload.MenKe_Now[i][9].Split('|')[0] == Event_Data.Split('@')[1] && TrueRandom.GetRanom(150) > float.Parse(Mainload.MenKe_Now[i][5]) && TrueRandom.GetRanom(100) < 10)
                        {
                            FormulaData.MenKe_Dead(i);
                            i--;
                        }
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[345][Mainload.SetData[4]] });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 134)
            {
                // ZaoFan_FanWang is given Event_Data field 2, and its returned text becomes the
                // tip.
                string noHuaS = FormulaData.ZaoFan_FanWang(int.Parse(Event_Data.Split('@')[2]), 0);
                Mainload.Tip_Show.Add(new List<string>() { "0", noHuaS });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 160)
            {
                // Event 160 removes the ZhuDong member through Member_now_Delete, while event 44
                // calls RemoveAt directly.
                FormulaData.Member_now_Delete(MemberIndex_ZhuDong, false);
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 165)
            {
                // Field 11 of the ZhuDong member loses GetRanom(50) + 50, for example 73 on a draw
                // of 23. Member_ZhuDong is not checked here, so the index is always read as a
                // Member_now index.
                Mainload.Member_now[MemberIndex_ZhuDong][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex_ZhuDong][11], (-(TrueRandom.GetRanom(50) + 50)).ToString(), false);
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if(ShijiaEventID==183|| ShijiaEventID==184)
            {
                // NumD stays 0 unless a Member_King entry's field 9 first part is exactly
                // "6@5@0@-1@-1". The tip is queued either way with one decimal place, so -3.04
                // shows as "-3.0" and a missing member as "0.0".
                float NumD = 0;
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if(Mainload.Member_King[i][9].Split('|')[0]== "6@5@0@-1@-1")
                    {
                        NumD = FormulaData.RelaxChangeShiJia(i, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[1]), -2, 0);
                        break;
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[55][Mainload.SetData[4]].Replace("@", NumD.ToString("f1")) });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (EventState == "1")
        {
            // In state "1" this group applies the first '|' field of column 1 as the relation
            // delta, ignores the returned value and passes column 0 to FamilyLvSW.
            if (ShijiaEventID == 47 || ShijiaEventID == 48 || ShijiaEventID == 49 || ShijiaEventID == 50 || ShijiaEventID == 51 || ShijiaEventID == 75 || ShijiaEventID == 76 || ShijiaEventID == 78 || ShijiaEventID == 86 || ShijiaEventID == 87)
            {
                FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, float.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
                FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));
                if (ShijiaEventID == 47 || ShijiaEventID == 49 || ShijiaEventID == 51)
                {
                    // Events 47, 49 and 51 also add the second '|' field of column 2 to CGNum[1].
                    // With CGNum[1] at "100" and column 2 "x|25", it becomes "125", and tip 229
                    // shows all three amounts.
                    Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) + int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][2].Split('|')[1])).ToString();
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[229][Mainload.SetData[4]].Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]).Replace("@", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]).Replace("^",Mainload.AllShiJiaEvent_Auto[ShijiaEventID][2].Split('|')[1])});
                }
                else if (ShijiaEventID == 48 || ShijiaEventID == 50 || ShijiaEventID == 76 || ShijiaEventID == 78 || ShijiaEventID == 86 || ShijiaEventID == 87)
                {
                    // Events 48, 50, 76, 78, 86 and 87 get tip 228 with two amounts. Event 75
                    // falls through both checks and closes without a tip.
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[228][Mainload.SetData[4]].Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]).Replace("@",Mainload.AllShiJiaEvent_Auto[ShijiaEventID][1].Split('|')[0]) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 60)
            {
                // In state "1", event 60 takes its delta from NoHuaPropForRelax on Event_Data
                // fields 1 and 2 instead of the event row, and then reports only a drop.
                float numDX = FormulaData.RelaxChangeShiJia(MemberIndex_ZhuDong, FormulaData.NoHuaPropForRelax(int.Parse(Event_Data.Split('@')[1]), int.Parse(Event_Data.Split('@')[2])), int.Parse(Member_ZhuDong[0]), int.Parse(Member_ZhuDong[1]));
                if (numDX < 0)
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[211][Mainload.SetData[4]].Replace("@", MemberName_ZhuDong).Replace("$", numDX.ToString()) });
                }
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
        }
        
        
    }
}
