/*
 * Builds an event panel's content and handles its first choice button. OnEnableShow sets the name
 * line and clears the "MemShow" holder. It then adds a portrait chosen by liHuiBigShowID and fills
 * the info text and up to three option buttons from localized event text picked by ShijiaEventID,
 * the language slot Mainload.SetData[4] and EventState. SelectA branches on ShijiaEventID. Some
 * events set fields on a sibling panel before activating it and then call ShadeSelectBT. Others
 * change the shared Mainload lists and close the event by removing the first Mainload.Event_now
 * entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Event_20_PanelA : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the visible panel from the fields already set on this component, so those fields
    /// must be filled before it runs.
    /// </summary>
    private void OnEnableShow()
    {
        // The non-short-circuit | evaluates both comparisons but gives the same result as ||. Only
        // -4 and non-negative IDs replace "@" in the name with ShijiaName_ZhuDong; every other
        // negative ID shows MemberName_ZhuDong as is.
        if (liHuiBigShowID == -4 | liHuiBigShowID >= 0)
        {
            transform.Find("Name").GetComponent<Text>().text = MemberName_ZhuDong.Replace("@", ShijiaName_ZhuDong);
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().text = MemberName_ZhuDong;
        }
        // Unity's Destroy is deferred until the end of the frame, so childCount stays fixed during
        // the loop and each index reaches a distinct child; the old children still exist when the
        // new portrait is added below.
        for (int i = 0; i < transform.Find("MemShow").childCount; i++)
        {
            Destroy(transform.Find("MemShow").GetChild(i).gameObject);
        }
        // The fixed negative IDs map to the prefabs under AllLooks/Others in this order: -1→0,
        // -2→1, -3→2, -5→3, -6→4, -7→5. For example, -5 loads "AllLooks/Others/3".
        if (liHuiBigShowID == -1)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/0"));
            // SetParent keeps the world position by default, so the local scale and position are
            // reset afterwards to sit the portrait at the holder's origin.
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -2)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/1"));
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -3)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/2"));
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -5)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/3"));
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -6)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/4"));
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -7)
        {
            GameObject newItemA = Instantiate((GameObject)Resources.Load("AllLooks/Others/5"));
            newItemA.transform.SetParent(transform.Find("MemShow"));
            newItemA.transform.localScale = new Vector3(1, 1, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (liHuiBigShowID == -4)
        {
            // ID -4 builds the portrait through LiHuiShow. It uses fields 1 and 3 of Event_Data
            // split on '@' and the first four '|' fields of LiHuiID_CreatNow, so both strings need
            // at least that many fields or the indexing throws.
            LiHuiShow(Event_Data.Split('@')[1], LiHuiID_CreatNow.Split('|')[0], LiHuiID_CreatNow.Split('|')[1], LiHuiID_CreatNow.Split('|')[2], Event_Data.Split('@')[3], LiHuiID_CreatNow.Split('|')[3]);
        }
        else
        {
            // This branch handles every non-negative ID and any negative ID not listed above, such
            // as -8. It clones PerLiHuiA and configures its PerLiHuiBig before parenting.
            GameObject newItemA = Instantiate(PerLiHuiA);
            newItemA.name = MemberIndex_ZhuDong.ToString();
            // Member_ZhuDong[0] must parse as an int. Only ShowID 7 also reads a cityID from
            // Member_ZhuDong[1].
            newItemA.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = int.Parse(Member_ZhuDong[0]);
            if (liHuiBigShowID == 7)
            {
                newItemA.transform.GetComponent<PerLiHuiBig>().cityID = int.Parse(Member_ZhuDong[1]);
            }
            newItemA.transform.GetComponent<PerLiHuiBig>().ShowID = liHuiBigShowID;
            newItemA.transform.GetComponent<PerLiHuiBig>().HanMenData = HanMenData;
            newItemA.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
            newItemA.transform.SetParent(transform.Find("MemShow"));
            // This portrait is drawn at 1.5 scale, unlike the 1.0 scale of the fixed prefabs.
            newItemA.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            newItemA.transform.localPosition = new Vector3(0, 0, 0);
        }
        // State "0" takes the info text from '|' field 2 and the options from field 4; state "1"
        // uses fields 3 and 5. Any other state leaves Info and the buttons as they were. In the
        // info text, "@", "$", "^" and "~" are replaced in that order by the passive side's house
        // name, member name, Event_InfoA and Event_InfoB.
        if (EventState == "0")
        {
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[2].Replace("@", ShijiaName_BeiDong).Replace("$", MemberName_BeiDong).Replace("^", Event_InfoA).Replace("~", Event_InfoB);
            // The options field is split on '~' into three labels for buttons A, B and C, and a
            // label of "null" hides its button. For example, "Accept~null~Refuse" shows A and C
            // and hides B. The field must hold at least two '~' separators.
            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[0] != "null")
            {
                transform.Find("SelectA").gameObject.SetActive(true);
                transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[0];
            }
            else
            {
                transform.Find("SelectA").gameObject.SetActive(false);
            }

            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[1] != "null")
            {
                transform.Find("SelectB").gameObject.SetActive(true);
                transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[1];
            }
            else
            {
                transform.Find("SelectB").gameObject.SetActive(false);
            }

            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[2] != "null")
            {
                transform.Find("SelectC").gameObject.SetActive(true);
                transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[4].Split('~')[2];
            }
            else
            {
                transform.Find("SelectC").gameObject.SetActive(false);
            }
        }
        else if (EventState == "1")
        {
            // Same layout as state "0", but with the second pair of text fields: info from field
            // 3, options from field 5.
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[3].Replace("@", ShijiaName_BeiDong).Replace("$", MemberName_BeiDong).Replace("^", Event_InfoA).Replace("~", Event_InfoB);
            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[0] != "null")
            {
                transform.Find("SelectA").gameObject.SetActive(true);
                transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[0];
            }
            else
            {
                transform.Find("SelectA").gameObject.SetActive(false);
            }

            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[1] != "null")
            {
                transform.Find("SelectB").gameObject.SetActive(true);
                transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[1];
            }
            else
            {
                transform.Find("SelectB").gameObject.SetActive(false);
            }

            if (AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[2] != "null")
            {
                transform.Find("SelectC").gameObject.SetActive(true);
                transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_AllShijiaEvent_Auto[ShijiaEventID][Mainload.SetData[4]].Split('|')[5].Split('~')[2];
            }
            else
            {
                transform.Find("SelectC").gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Acts only when EventState is "0" and ShijiaEventID matches a branch below; otherwise the
    /// click does nothing. Branches that open a sibling panel leave Event_now untouched, while
    /// closing branches remove Event_now[0], so the event shown is assumed to be the first queued
    /// entry.
    /// </summary>
    private void SelectA()
    {
        if (EventState == "0")
        {
            // Event 7 opens PanelGH with a fixed DaiNum of 1 and passes field 1 of Event_Data as
            // SexID.
            if (ShijiaEventID == 7)
            {
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().OldName = MemberName_ZhuDong;
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().DaiNum = 1;
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().SexID = Event_Data.Split('@')[1];
                transform.parent.Find("PanelGH").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 63)
            {
                // DaiNum stays -1 when Get_Memberindex finds no member (negative index). Otherwise
                // it is one more than the second '|' part of that member's column 4; for example,
                // "x|3" gives 4.
                int DaiNum = -1;
                int MemberIndex = FormulaData.Get_Memberindex(-1, 0, Member_BeiDong[2]);
                if (MemberIndex >= 0)
                {
                    DaiNum = int.Parse(Mainload.Member_now[MemberIndex][4].Split('|')[1]) + 1;
                }
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().OldName = MemberName_ZhuDong;
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().DaiNum = DaiNum;
                transform.parent.Find("PanelGH").GetComponent<Event_20_PanelGH>().SexID = Event_Data.Split('@')[1];
                transform.parent.Find("PanelGH").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 32)
            {
                // Queues a delayed task built from fields 1 and 3 of the current event's data
                // string plus the constants "6" and "1". The four close steps that follow recur in
                // other branches: clear isShowPanel, hide "Back", drop Event_now[0] and hide the
                // parent panel.
                Mainload.TaskYanShi_Now.Add(new List<string>() { "32", Mainload.Event_now[0][1].Split('|')[1], Mainload.Event_now[0][1].Split('|')[3], "6", "1" });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 33)
            {
                // The two rolls are passed to Member_ChuFa as a city value and a count. Its
                // returned message has its color tags stripped before it is queued as a tip.
                int cityIDnumA = TrueRandom.GetRanom(8);
                int ZixunNum = TrueRandom.GetRanom(6);
                string xiaoxi = FormulaData.Member_ChuFa(int.Parse(Member_ZhuDong[1]), int.Parse(Member_ZhuDong[0]), MemberIndex_ZhuDong, cityIDnumA, ZixunNum, true, true);
                Mainload.Tip_Show.Add(new List<string>() { "0", xiaoxi.Replace("<color=#31211Dff>", "").Replace("</color>", "") });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 40)
            {
                // Event 40 has no effect beyond closing the event.
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 76)
            {
                // The TaskHD entry stores the event ID, Event_Data fields 1 and 2 joined by '|',
                // and column 4 of this event's row in AllShiJiaEvent_Auto.
                Mainload.TaskHD_Now.Add(new List<string>() { ShijiaEventID.ToString(), Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4] });

                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 78)
            {
                // Same as event 76, but only Event_Data field 1 is stored.
                Mainload.TaskHD_Now.Add(new List<string>() { ShijiaEventID.ToString(), Event_Data.Split('@')[1], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][4] });

                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
            else if (ShijiaEventID == 104 || ShijiaEventID == 139 || ShijiaEventID == 144)
            {
                // IsHave starts true and only the first war entry whose column 3 equals
                // "field1|field2" is checked, because of the break. If that entry's column 13 is
                // "0", PanelB opens. If it is anything else or no entry matches, tip 352 is shown
                // and the panel stays open.
                bool IsHave = true;
                for (int i = 0; i < Mainload.WarEvent_Now.Count; i++)
                {
                    if (Mainload.WarEvent_Now[i][3] == Event_Data.Split('@')[1] + "|" + Event_Data.Split('@')[2])
                    {
                        if (Mainload.WarEvent_Now[i][13] == "0")
                        {
                            IsHave = false;
                        }
                        break;
                    }
                }
                if (IsHave == false)
                {
                    transform.parent.Find("PanelB").GetComponent<Event_20_PanelB>().ShiajiaEventID = ShijiaEventID;
                    transform.parent.Find("PanelB").gameObject.SetActive(true);
                    ShadeSelectBT();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[352][Mainload.SetData[4]] });
                }
            }
            else if (ShijiaEventID == 112)
            {
                // PanelYZ opens only when the active member's column 26 is "0"; otherwise tip 394
                // is shown and the panel stays open.
                if (Mainload.Member_now[MemberIndex_ZhuDong][26] == "0")
                {
                    transform.parent.Find("PanelYZ").gameObject.SetActive(true);
                    ShadeSelectBT();
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[394][Mainload.SetData[4]] });
                }
            }
            else if (ShijiaEventID == 114)
            {
                // PanelPQ gets the passive member's house index and Event_Data field 2 before it
                // is activated, so it has them when it enables.
                transform.parent.Find("PanelPQ").GetComponent<Event_20_PanelPQ>().ShijiaIndex_Attack = int.Parse(Member_BeiDong[0]);
                transform.parent.Find("PanelPQ").GetComponent<Event_20_PanelPQ>().FudiID = Event_Data.Split('@')[2];
                transform.parent.Find("PanelPQ").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 115 || ShijiaEventID == 180)
            {
                // Events 115 and 180 open PanelST in mode 0, with Event_Data field 1 as EnemyNum,
                // the passive member's house as side A and Event_Data field 2 as side B.
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShowID = 0;
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().EnemyNum = int.Parse(Event_Data.Split('@')[1]);
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexA = int.Parse(Member_BeiDong[0]);
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexB = int.Parse(Event_Data.Split('@')[2]);
                transform.parent.Find("PanelST").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 134)
            {
                // Event 134 uses mode 4, takes side A from Event_Data field 2 and sets side B to
                // the fixed -2.
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShowID = 4;
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().EnemyNum = int.Parse(Event_Data.Split('@')[1]);
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexA = int.Parse(Event_Data.Split('@')[2]);
                transform.parent.Find("PanelST").GetComponent<Event_20_PanelST>().ShijiaIndexB = -2;
                transform.parent.Find("PanelST").gameObject.SetActive(true);
                ShadeSelectBT();
            }
            else if (ShijiaEventID == 187)
            {
                // indexA is looked up from column 0 of the WangGData_now row given by Event_Data
                // field 2, and indexB is the passive member's index. Both are used as rows of
                // Member_King. When either is negative, nothing changes and the event simply
                // closes.
                int indexA = FormulaData.Get_Memberindex(-2, 0, Mainload.WangGData_now[int.Parse(Event_Data.Split('@')[2])][0]);
                int indexB = MemberIndex_BeiDong;
                if (indexA >= 0 && indexB >= 0)
                {
                    // Num is the negated roll minus 10 and lv is the roll plus 10. With a roll of
                    // 5, column 14 of indexA moves by -15 and that of indexB by 15.
                    string Num = (-TrueRandom.GetRanom(20) - 10).ToString();
                    string lv = (TrueRandom.GetRanom(20) + 10).ToString();
                    Mainload.Member_King[indexA][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexA][14], Num, true);
                    Mainload.Member_King[indexB][14] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexB][14], lv, true);
                    // The two rows are compared on the second '|' part of column 9. If indexA's
                    // value is lower, indexA loses column 8 and indexB gains it, indexA's FanWang
                    // entry is replaced by indexB's, and follow-up event 188 plus tip 23 are
                    // queued. Otherwise only indexB loses column 8 and event 189 is queued.
                    if (float.Parse(Mainload.Member_King[indexA][9].Split('|')[1]) < float.Parse(Mainload.Member_King[indexB][9].Split('|')[1]))
                    {
                        Mainload.Member_King[indexA][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexA][8], (-TrueRandom.GetRanom(30) - 40).ToString(), false);
                        Mainload.Member_King[indexB][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexB][8], (TrueRandom.GetRanom(30) + 40).ToString(), false);
                        FormulaData.FanWang_Rem(indexA);
                        FormulaData.FanWang_Add(int.Parse(Event_Data.Split('@')[2]), indexB, false);
                        // The queued event data has the form "188|2|-2@0@<member
                        // id>|34@0@<Event_Data field 2>|0". It is added to the end of Event_now,
                        // so it comes after the current entry, which is removed below.
                        Mainload.Event_now.Add(new List<string>() { "20", "188|2|-2@0@" + Mainload.Member_King[indexB][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });
                        // Tip 23 replaces "@" with the first '|' part of indexB's column 2 and "$"
                        // with the lv amount.
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[23][Mainload.SetData[4]].Replace("@", Mainload.Member_King[indexB][2].Split('|')[0]).Replace("$", lv) });
                    }
                    else
                    {
                        Mainload.Member_King[indexB][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[indexB][8], (-TrueRandom.GetRanom(30) - 40).ToString(), false);
                        Mainload.Event_now.Add(new List<string>() { "20", "189|2|-2@0@" + Mainload.Member_King[indexB][0] + "|34@0@" + Event_Data.Split('@')[2] + "|0" });
                    }


                }
                // These close steps run whether or not both member indexes were found.
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
            }
        }

    }
}
