/*
 * Drives one row of a member-event list. The row's GameObject name is the index of its event in
 * the member's '|'-separated event field, and the table and member come from the MemberEventPanel
 * five levels up. Start runs initSize, initData and initShow in that order, since initShow needs
 * the fields initData fills, including the other party found across the live and _qu tables. A
 * click either opens PanelB or PanelC on that ancestor, or settles the event by removing it
 * through CreateMemberEvent and having MemberEventPanelA four levels up redraw the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class PerMemberEvent : MonoBehaviour
{
    /// <summary>
    /// Picks the member table: 0 Member_other, 1 Member_Other_qu, 2 Member_now, 3 Member_qu, 4
    /// Member_King, 5 Member_King_qu; even values are the first table of each pair, odd ones the
    /// _qu table.
    /// </summary>
    private int ShowID;
    /// <summary>
    /// Read as the outer list index only for ShowID 0 and 1; initShow also compares it with -2.
    /// </summary>
    private int ShijiaIndex;
    private int MemberIndex;

    /// <summary>
    /// Fields after the '@' split: [0] event id indexing AllMemberEventData and
    /// Text_AllMemberEvent, [1] the other party's group (zero or more, -1 or -2), [2] the id
    /// matched against column 0 of member rows, [3] the value put in for '~' and, for category 2,
    /// the coin cost.
    /// </summary>
    private string[] EventData;
    private string ShijiaName;
    private string MemberName;
    /// <summary>
    /// True when the other party's id is found in either table of its group; false keeps the
    /// Text_UIA[346] default name.
    /// </summary>
    private bool isLive;

    /// <summary>
    /// SexA is the other party's and SexB the listed member's field 4 of their '|'-split info; with
    /// the event id they name the icon prefab.
    /// </summary>
    private string SexA;
    private string SexB;
    private void Start()
    {
        transform.Find("ActBT").GetComponent<Button>().onClick.AddListener(ActBT);
        initSize();
        initData();
        initShow();
    }

    private void initSize()
    {
        // SetData[4] is also the column used for every AllText lookup here; the font is 16 when it
        // is 0 and 15 otherwise.
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 16;
        }else
        {
            transform.Find("Info").GetComponent<Text>().fontSize = 15;
        }
    }

    private void initData()
    {
        isLive = false;
        //传递ShowID
        ShowID = transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().ShowID;
        //传递势家编号
        ShijiaIndex = transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().ShijiaIndex;
        //传递成员编号
        MemberIndex = transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().MemberIndex;
        //获取 EventData
        if(ShowID == 0)
        {
            // The row's name parsed as an int picks one '|' entry; e.g. a row named "2" on a field
            // "a|b|c" takes "c" before the '@' split. The event column differs per table: 13, 14,
            // 24, 17, 12 and 14 for ShowID 0 to 5. Any other ShowID leaves EventData null.
            EventData = Mainload.Member_other[ShijiaIndex][MemberIndex][13].Split('|')[int.Parse(this.name)].Split('@');
            // The listed member's info is in column 2 in every table except Member_now, which uses
            // column 4.
            SexB = Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[4];
        }else if(ShowID == 1)
        {
            EventData = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][14].Split('|')[int.Parse(this.name)].Split('@');
            SexB = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4];
        }else if(ShowID == 2)
        {
            EventData = Mainload.Member_now[MemberIndex][24].Split('|')[int.Parse(this.name)].Split('@');
            SexB = Mainload.Member_now[MemberIndex][4].Split('|')[4];
        }else if(ShowID == 3)
        {
            EventData = Mainload.Member_qu[MemberIndex][17].Split('|')[int.Parse(this.name)].Split('@');
            SexB = Mainload.Member_qu[MemberIndex][2].Split('|')[4];
        }else if(ShowID == 4)
        {
            EventData = Mainload.Member_King[MemberIndex][12].Split('|')[int.Parse(this.name)].Split('@');
            SexB = Mainload.Member_King[MemberIndex][2].Split('|')[4];
        }else if(ShowID == 5)
        {
            EventData = Mainload.Member_King_qu[MemberIndex][14].Split('|')[int.Parse(this.name)].Split('@');
            SexB = Mainload.Member_King_qu[MemberIndex][2].Split('|')[4];
        }
        //获取势家名称
        ShijiaName = FormulaData.GetShijiaName(int.Parse(EventData[1]),false);
        //初始化人物名称
        MemberName = AllText.Text_UIA[346][Mainload.SetData[4]];
        // Stays "0" when no row matches, and then goes into the icon path as is.
        SexA = "0";
        // A group of zero or more names a Member_other list to search; -1 and -2 select the
        // Member_now and Member_King pairs. Any other negative value skips the search and keeps
        // the defaults.
        if (int.Parse(EventData[1]) >= 0)
        {
            //活着 角色在本国
            bool isFind = false;
            // Linear scan by id; the first match wins, and the _qu table is tried only when the
            // live table has none.
            for (int i = 0; i < Mainload.Member_other[int.Parse(EventData[1])].Count; i ++)
            {
                if (EventData[2] == Mainload.Member_other[int.Parse(EventData[1])][i][0])
                {
                    isFind = true;
                    isLive = true;
                    MemberName = Mainload.Member_other[int.Parse(EventData[1])][i][2].Split('|')[0];
                    SexA = Mainload.Member_other[int.Parse(EventData[1])][i][2].Split('|')[4];
                    break;
                }
            }
            //活着 角色在历史
            if (!isFind)
            {
                for (int i = 0; i < Mainload.Member_Other_qu[int.Parse(EventData[1])].Count; i ++)
                {
                    if (EventData[2] == Mainload.Member_Other_qu[int.Parse(EventData[1])][i][0])
                    {
                        // A match in the _qu table still sets isLive, which drives the button
                        // choices in initShow and ActBT.
                        isLive = true;
                        MemberName = Mainload.Member_Other_qu[int.Parse(EventData[1])][i][2].Split('|')[0];
                        SexA = Mainload.Member_Other_qu[int.Parse(EventData[1])][i][2].Split('|')[4];
                        break;
                    }
                }
            }
        }else if(EventData[1] == "-1")
        {
            //活着 角色在本国
            bool isFind = false;
            for (int i = 0; i < Mainload.Member_now.Count; i++)
            {
                if (EventData[2] == Mainload.Member_now[i][0])
                {
                    isFind = true;
                    isLive = true;
                    // Member_now keeps name and sex in column 4, while Member_qu below uses column
                    // 2.
                    MemberName = Mainload.Member_now[i][4].Split('|')[0];
                    SexA = Mainload.Member_now[i][4].Split('|')[4];
                    break;
                }
            }
            //活着 角色在历史
            if (!isFind)
            {
                for (int i = 0; i < Mainload.Member_qu.Count; i++)
                {
                    if (EventData[2] == Mainload.Member_qu[i][0])
                    {
                        isLive = true;
                        MemberName = Mainload.Member_qu[i][2].Split('|')[0];
                        SexA = Mainload.Member_qu[i][2].Split('|')[4];
                        break;
                    }
                }
            }
        }else if (EventData[1] == "-2")
        {
            //活着 角色在本国
            bool isFind = false;
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (EventData[2] == Mainload.Member_King[i][0])
                {
                    isFind = true;
                    isLive = true;
                    MemberName = Mainload.Member_King[i][2].Split('|')[0];
                    SexA = Mainload.Member_King[i][2].Split('|')[4];
                    break;
                }
            }
            //活着 角色在历史
            if (!isFind)
            {
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (EventData[2] == Mainload.Member_King_qu[i][0])
                    {
                        isLive = true;
                        MemberName = Mainload.Member_King_qu[i][2].Split('|')[0];
                        SexA = Mainload.Member_King_qu[i][2].Split('|')[4];
                        break;
                    }
                }
            }
        }
       
    }
    //EventType  0 单方面 1 特殊事件 2 赠金币 3 赠创建额度 4事件 5单方面
    private void initShow()
    {
        // Disabled when ShijiaIndex is -2 and the event's category (column 7 of
        // AllMemberEventData) is "0", or whenever the other party's group is "-2".
        if ((ShijiaIndex == -2 && Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "0") || EventData[1] == "-2")
        {
            transform.Find("ActBT").GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.Find("ActBT").GetComponent<Button>().interactable = true;   
        }
        
        //初始化图片
        GameObject IconShow = Instantiate((GameObject)Resources.Load("AllMemberEventIcon/" + EventData[0] + "_"+SexA+"_"+SexB));
        IconShow.transform.SetParent(transform.Find("IconShow"));
        // SetParent keeps the world transform by default, so scale and position are reset to sit
        // the icon centred at unit scale.
        IconShow.transform.localScale = new Vector3(1f, 1f, 1f);
        IconShow.transform.localPosition = new Vector3(0f, 0f, 0f);
        //初始化文字
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "0")
        {
            //EventType : 0 单方面
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ActBT").gameObject.SetActive(true);
            // Replace swaps every occurrence, so the first call fills each '@' of the template
            // with the event text, and the second only hits '@' marks brought in by that text,
            // putting the house name there.
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1171][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0]).Replace("@", ShijiaName).Replace("$",MemberName);
            transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1173][Mainload.SetData[4]];
            return;
        }
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "3")
        {
            //EventType : 3 赠创建额度
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ActBT").gameObject.SetActive(true);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1171][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0]);
            transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1174][Mainload.SetData[4]];
            return;
        }
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "1")
        {
            //EventType : 1 特殊事件
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ActBT").gameObject.SetActive(true);
            transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1172][Mainload.SetData[4]].Replace("@", AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0]);
            transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1137][Mainload.SetData[4]];
            return;
        }
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "2")
        {
            //EventType : 2 赠金币
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ActBT").gameObject.SetActive(true);
            string TempText = AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0];
            // Upper-cases only the first character with the invariant culture, e.g. "abc" becomes
            // "Abc"; an empty event text would make TempText[0] throw.
            string TempText2 = Char.ToUpper(TempText[0], System.Globalization.CultureInfo.InvariantCulture) + TempText.Substring(1);
            transform.Find("Info").GetComponent<Text>().text = TempText2.Replace("@", ShijiaName).Replace("$", MemberName).Replace("~",EventData[3]);
            // A party not found gets the Text_UIA[433] label, and a click then only removes the
            // event.
            if (isLive)
            {
                transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1175][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
            }
            return;
        }
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "4")
        {
            //EventType : 4 事件
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("ActBT").gameObject.SetActive(true);
            string TempText = AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0];
            string TempText2 = Char.ToUpper(TempText[0], System.Globalization.CultureInfo.InvariantCulture) + TempText.Substring(1);
            transform.Find("Info").GetComponent<Text>().text = TempText2.Replace("@", ShijiaName).Replace("$", MemberName).Replace("~", EventData[3]);
            if (isLive)
            {
                transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[344][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("ActBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[433][Mainload.SetData[4]];
            }
            return;
        }
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "5")
        {
            //EventType : 5 单方面
            transform.Find("TipA").gameObject.SetActive(true);
            string TempText = AllText.Text_AllMemberEvent[int.Parse(EventData[0])][Mainload.SetData[4]].Split('|')[0];
            string TempText2 = Char.ToUpper(TempText[0], System.Globalization.CultureInfo.InvariantCulture) + TempText.Substring(1);
            transform.Find("Info").GetComponent<Text>().text = TempText2.Replace("@", ShijiaName).Replace("$", MemberName);
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[594][Mainload.SetData[4]];
            transform.Find("ActBT").gameObject.SetActive(false);
            return;
        }
        
    }

    /// <summary>
    /// Acts by category; the ifs are separate, but only one can match because the category is a
    /// single value.
    /// </summary>
    private void ActBT()
    {
        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "0")
        {
            // EventIndex and PanelB's ShowID are set before PanelB is activated, so they are in
            // place when it becomes active; the list panel four levels up is then hidden.
            transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().EventIndex = int.Parse(this.name);
            transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<MemberEventPanelB>().ShowID = 0;
            transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }

        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "3")
        {
            transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().EventIndex = int.Parse(this.name);
            // PanelB gets ShowID 0 for category 0, 1 for category 3 and 3 for category 4 with a
            // found party.
            transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<MemberEventPanelB>().ShowID = 1;
            transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }

        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "1")
        {
            transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().EventIndex = int.Parse(this.name);
            transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
            transform.parent.parent.parent.parent.gameObject.SetActive(false);
        }

        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "2")
        {
            if (isLive)
            {
                // The cost is EventData[3]; e.g. a cost of 50 with 80 coins deducts 50 and removes
                // the event, while 40 coins only shows tip 8 and keeps it.
                if(FormulaData.GetCoinsNum() >= int.Parse(EventData[3]))
                {
                    FormulaData.ChangeCoins(-int.Parse(EventData[3]));
                    ChangeEventData();
                    transform.parent.parent.parent.parent.GetComponent<MemberEventPanelA>().UpdateEventShow();
                    // EventData is this row's own split array, so the amount is still readable
                    // after the stored event is removed.
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[255][Mainload.SetData[4]].Replace("@",EventData[3]) });
                    return;
                }else
                {
                    
                    Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[8][Mainload.SetData[4]]});
                    return;
                }
            }
            //EventType : 2 赠金币
            ChangeEventData();
            transform.parent.parent.parent.parent.GetComponent<MemberEventPanelA>().UpdateEventShow();
        }

        if (Mainload.AllMemberEventData[int.Parse(EventData[0])][7] == "4")
        {
            if (isLive)
            {
                transform.parent.parent.parent.parent.parent.GetComponent<MemberEventPanel>().EventIndex = int.Parse(this.name);
                transform.parent.parent.parent.parent.parent.Find("PanelB").GetComponent<MemberEventPanelB>().ShowID = 3;
                transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
                transform.parent.parent.parent.parent.gameObject.SetActive(false);
            }
            else
            {
                //EventType : 4 事件
                ChangeEventData();
                transform.parent.parent.parent.parent.GetComponent<MemberEventPanelA>().UpdateEventShow();
            }
        }
    }

    /// <summary>
    /// Removes this row's event from the table ShowID chose: ShowID 0 and 1 pass ShijiaIndex, 2 and
    /// 3 pass -1, 4 and 5 pass -2, and the third argument is 0 for even and 1 for odd ShowID; e.g.
    /// ShowID 3 calls RemoveMember_Event(-1, MemberIndex, 1, row index), matching the Member_qu
    /// table initData read.
    /// </summary>
    private void ChangeEventData()
    {
        //消除data
        if (ShowID == 0)
        {
            CreateMemberEvent.RemoveMember_Event(ShijiaIndex,MemberIndex, 0, int.Parse(this.name));
        }
        else if (ShowID == 1)
        {
            CreateMemberEvent.RemoveMember_Event(ShijiaIndex, MemberIndex, 1, int.Parse(this.name));
        }
        else if (ShowID == 2)
        {
            CreateMemberEvent.RemoveMember_Event(-1, MemberIndex, 0, int.Parse(this.name));
        }
        else if (ShowID == 3)
        {
            CreateMemberEvent.RemoveMember_Event(-1, MemberIndex, 1, int.Parse(this.name));
        }
        else if (ShowID == 4)
        {
            CreateMemberEvent.RemoveMember_Event(-2, MemberIndex, 0, int.Parse(this.name));
        }
        else if (ShowID == 5)
        {
            CreateMemberEvent.RemoveMember_Event(-2, MemberIndex, 1, int.Parse(this.name));
        }
    }

}
