/*
 * Drives a choice panel for a punishment event aimed at one member, the event at the head of
 * Mainload.Event_now. Each time the panel is enabled it parses that event's payload into a side
 * (-1 or -2), a member class (0 or 1) and a row index, then relabels and shows ShowA for side -1
 * or ShowB for side -2. A completed choice changes the member's row in the global table for that
 * side and class, queues a tip, removes the head event and hides this panel, its parent and the
 * Back overlay. CloseBT hides only this panel and leaves the event queued.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Steamworks;

public class Event_20_PanelChengFa : MonoBehaviour
{
	/// <summary>
	/// Side read from the payload: -1 shows ShowA and works on Member_now or Member_qu, -2 shows
	/// ShowB and works on Member_King or Member_King_qu.
	/// </summary>
	private int ShijiaIndex;
    /// <summary>
    /// 0 or 1; together with ShijiaIndex it picks which of the two tables MemberIndex points into.
    /// </summary>
    private int MemberClass;
    /// <summary>
    /// Row index into the table picked by ShijiaIndex and MemberClass, resolved by
    /// FormulaData.Get_Memberindex from the key in the payload.
    /// </summary>
    private int MemberIndex;
    /// <summary>
    /// First payload field; 73 moves the member reference from field 2 to field 1, and the value
    /// also indexes Mainload.AllShiJiaEvent_Auto in SelectBT_E and SelectBT_F.
    /// </summary>
    private int ShijiaEventID;

    /// <summary>
    /// The same handlers serve both ShowA and ShowB and branch on ShijiaIndex; ShowA has no F
    /// button, so SelectBT_F is reachable only from ShowB.
    /// </summary>
    void Start()//事件加载
    {
        //事件绑定
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("ShowA").Find("SelectBT_A").GetComponent<Button>().onClick.AddListener(SelectBT_A);
        transform.Find("ShowA").Find("SelectBT_B").GetComponent<Button>().onClick.AddListener(SelectBT_B);
        transform.Find("ShowA").Find("SelectBT_C").GetComponent<Button>().onClick.AddListener(SelectBT_C);
        transform.Find("ShowA").Find("SelectBT_D").GetComponent<Button>().onClick.AddListener(SelectBT_D);
        transform.Find("ShowA").Find("SelectBT_E").GetComponent<Button>().onClick.AddListener(SelectBT_E);
        transform.Find("ShowB").Find("SelectBT_A").GetComponent<Button>().onClick.AddListener(SelectBT_A);
        transform.Find("ShowB").Find("SelectBT_B").GetComponent<Button>().onClick.AddListener(SelectBT_B);
        transform.Find("ShowB").Find("SelectBT_C").GetComponent<Button>().onClick.AddListener(SelectBT_C);
        transform.Find("ShowB").Find("SelectBT_D").GetComponent<Button>().onClick.AddListener(SelectBT_D);
        transform.Find("ShowB").Find("SelectBT_E").GetComponent<Button>().onClick.AddListener(SelectBT_E);
		transform.Find("ShowB").Find("SelectBT_F").GetComponent<Button>().onClick.AddListener(SelectBT_F);
		// Unity runs the first OnEnable before Start, so OnEnableShow has already written the
		// member-dependent labels; InitShow fills only the fixed ones, and the two sets never
		// overlap.
		InitShow();
    }
    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    private void InitShow()
    {
        // Mainload.SetData[4] selects the column of every AllText row used in this class.
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1803][Mainload.SetData[4]];
        // Only the text before the first '|' is shown; the indexes 0, 2 and 5 used for buttons B,
        // C and D are the same values those buttons pass to Member_ChuFa.
        transform.Find("ShowA").Find("SelectBT_B").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("ShowA").Find("SelectBT_C").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("ShowA").Find("SelectBT_D").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split('|')[0];
        transform.Find("ShowA").Find("SelectBT_E").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1804][Mainload.SetData[4]];
        transform.Find("ShowB").Find("SelectBT_B").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[0][Mainload.SetData[4]].Split('|')[0];
        transform.Find("ShowB").Find("SelectBT_C").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[2][Mainload.SetData[4]].Split('|')[0];
        transform.Find("ShowB").Find("SelectBT_D").Find("Text").GetComponent<Text>().text = AllText.Text_AllZeFa[5][Mainload.SetData[4]].Split('|')[0];
		transform.Find("ShowB").Find("SelectBT_F").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1804][Mainload.SetData[4]];			
	}
    private void OnEnableData()
    {
        // Example: a payload "X|Y|-1@0@K" with X other than 73 gives ShijiaIndex -1, MemberClass 0
        // and K resolved to MemberIndex; with X = 73 the reference is read from the second field
        // instead.
        ShijiaEventID =int.Parse(Mainload.Event_now[0][1].Split('|')[0]);
        if (ShijiaEventID ==73)
        {
            string[] memberRef = Mainload.Event_now[0][1].Split('|')[1].Split('@');
            ShijiaIndex = int.Parse(memberRef[0]);
            MemberClass = int.Parse(memberRef[1]);
            MemberIndex = FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, memberRef[2]);
        }
        else
        {
            string[] memberRef = Mainload.Event_now[0][1].Split('|')[2].Split('@');
            ShijiaIndex = int.Parse(memberRef[0]);
            MemberClass = int.Parse(memberRef[1]);
            MemberIndex = FormulaData.Get_Memberindex(ShijiaIndex, MemberClass, memberRef[2]);
        }
    }
    private void OnEnableShow()
    {
        // Labels of button A on both panels and button E on ShowB depend on the class; any other
        // class leaves their earlier text.
        if (MemberClass == 0)
        {
            transform.Find("ShowA").Find("SelectBT_A").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1805][Mainload.SetData[4]];
            transform.Find("ShowB").Find("SelectBT_A").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1508][Mainload.SetData[4]];
            transform.Find("ShowB").Find("SelectBT_E").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1509][Mainload.SetData[4]];
        }
        else if (MemberClass == 1)
        {
            transform.Find("ShowA").Find("SelectBT_A").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1806][Mainload.SetData[4]];
            transform.Find("ShowB").Find("SelectBT_A").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1508][Mainload.SetData[4]];
            transform.Find("ShowB").Find("SelectBT_E").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1510][Mainload.SetData[4]];
        }
        // A side other than -1 or -2 leaves both panels in whatever active state they already had.
        if (ShijiaIndex == -1)
        {
            transform.Find("ShowA").gameObject.SetActive(true);
            transform.Find("ShowB").gameObject.SetActive(false);
        }
        if (ShijiaIndex == -2)
        {
            transform.Find("ShowA").gameObject.SetActive(false);
            transform.Find("ShowB").gameObject.SetActive(true);
        }
    }
    private void SelectBT_A()
    {
        if (ShijiaIndex == -1)
        {
            if (MemberClass == 0)
            {
                // Side -1, class 0: the member is deleted from Member_now outright.
                FormulaData.Member_now_Delete(MemberIndex, false);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[402][Mainload.SetData[4]] });
                Mainload.isShowPanel = false;
                transform.parent.parent.Find("Back").gameObject.SetActive(false);
                Mainload.Event_now.RemoveAt(0);
                transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            else if (MemberClass == 1)
            {
                // If the second '|' field of Member_qu[MemberIndex][2] is "-2", the choice is
                // refused: a type "1" tip is queued and the panel and head event stay as they are.
                if (Mainload.Member_qu[MemberIndex][2].Split('|')[1] != "-2")
                {
                    FormuAct.Member_BeiXiu(-1,MemberIndex,false,true);
                    FormulaData.ShijiaOut_Update(-1);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[330][Mainload.SetData[4]] });
                    Mainload.isShowPanel = false;
                    transform.parent.parent.Find("Back").gameObject.SetActive(false);
                    Mainload.Event_now.RemoveAt(0);
                    transform.parent.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[175][Mainload.SetData[4]] });
                }
            }
        }
        else if (ShijiaIndex==-2)
        {
            if (MemberClass == 0)
            {
                //正式成员
                if(Mainload.Member_King[MemberIndex][10].Split('|')[0]=="4")
                {
                    //起源成员 现阶段可以换派系 重置实力
                    int QuIndex = int.Parse(Mainload.Member_King[MemberIndex][10].Split('|')[1]);
                    // Both conditions must hold: field 3 at least OldFenjie[1] and a positive
                    // WangGData_now[QuIndex][5]; otherwise the member dies like any member whose
                    // field 10 does not start with "4".
                    if (int.Parse(Mainload.Member_King[MemberIndex][3])>= Mainload.OldFenjie[1]&&int.Parse(Mainload.WangGData_now[QuIndex][5])>0)
                    {
                        // The new event is appended to the end of Event_now with no tip, so it
                        // runs after any events already queued; the current event is still removed
                        // below.
                        Mainload.Event_now.Add(new List<string>() { "20", "134|2|null|34@"+ Mainload.WangGData_now[QuIndex][5]+"@"+ QuIndex.ToString()+"|0" });//触发换派事件
                    }
                    else
                    {
                        FormulaData.Member_King_Dead(MemberIndex);//成员死亡
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
                    }
                }
                else
                {
                    FormulaData.Member_King_Dead(MemberIndex);//成员死亡
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
                }
            }
            else
            {
                // RelaxChange_OnLyShiJia gets side -2, the integer in the second '|' field of
                // Member_King_qu[MemberIndex][2], and the negative amount -(GetRanom(4)+2) before
                // the member is removed.
                FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), -(TrueRandom.GetRanom(4) + 2));
                FormulaData.Member_KingQu_Dead(MemberIndex);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
            }
            // Shared close for every side -2 branch: clear isShowPanel, hide Back, drop the head
            // event, then hide the parent and this panel.
            Mainload.isShowPanel = false;
            transform.parent.parent.Find("Back").gameObject.SetActive(false);
            Mainload.Event_now.RemoveAt(0);
            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
    private void SelectBT_B()
    {
        if (ShijiaIndex == -1)
        {
            // The fifth argument 0 matches the label taken from Text_AllZeFa[0]; both branches
            // make the same call, and a side outside -1/-2 skips it but still closes.
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 0,false,false);
        }
        else if (ShijiaIndex == -2)
        {
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 0, false, false);
        }
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[403][Mainload.SetData[4]] });
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectBT_C()
    {
        if (ShijiaIndex == -1)
        {
            // Same as SelectBT_B with 2, matching the label from Text_AllZeFa[2].
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 2, false, false);
        }
        else if (ShijiaIndex == -2)
        {
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 2, false, false);
        }
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[403][Mainload.SetData[4]] });
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectBT_D()
    {
        if (ShijiaIndex == -1)
        {
            // Same as SelectBT_B with 5, matching the label from Text_AllZeFa[5].
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 5, false, false);
        }
        else if (ShijiaIndex == -2)
        {
            FormulaData.Member_ChuFa(MemberClass, ShijiaIndex, MemberIndex, -1, 5, false, false);
        }
        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[403][Mainload.SetData[4]] });
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectBT_E()
    {
        if (ShijiaIndex == -1)
        {
            // Stays "null" for a class other than 0 or 1, and that text is put into the tip.
            string MemberName = "null";
            if (MemberClass == 0)
            {
                MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
              // Column 3 of this event's AllShiJiaEvent_Auto row is both the amount given to
              // YiBaiNumChange and the text put in for "$" in the tip.
              Mainload.Member_now[MemberIndex][11]=FormulaData.YiBaiNumChange(Mainload.Member_now[MemberIndex][11], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3],false);
            }
            else if (MemberClass == 1)
            {
                MemberName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
                Mainload.Member_qu[MemberIndex][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[MemberIndex][10], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
            }
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[155][Mainload.SetData[4]].Replace("@", MemberName).Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3]) });
        }
        else if (ShijiaIndex == -2)
        {
            if (MemberClass == 0)
            {
                // Side -2, class 0: field 28 is set to "6" before field 8 is lowered by
                // GetRanom(50)+30 and rounded up.
                Mainload.Member_King[MemberIndex][28] = "6";            
                //对正式成员 发生事故
                Mainload.Member_King[MemberIndex][8] = Mathf.CeilToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();//事故 心象立场变动
                // Clamp at -100, e.g. "-90" minus 40 gives -130 and is stored as "-100", while
                // "20" minus 40 stays "-20".
                if (float.Parse(Mainload.Member_King[MemberIndex][8])<-100)
                {
                    Mainload.Member_King[MemberIndex][8] = "-100";
                }
                //实力下降
                FormulaData.MemberDataChangeForState(25, 1, -2, 0, MemberIndex);
                Mainload.Tip_Show.Add(new List<string>() { "0",AllText.Text_TipShow[328][Mainload.SetData[4]] });
            }
            else
            {
                //对起源成员 发生搜集事故
                FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), -(TrueRandom.GetRanom(2) + 1));
                // After a smaller negative amount, -(GetRanom(2)+1), Member_BeiXiu runs for side
                // -2 and the same tip 330 as side -1 class 1 in SelectBT_A is shown.
                FormuAct.Member_BeiXiu(-2, MemberIndex, false, true);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[330][Mainload.SetData[4]] });//脱离
            }
        }
        Mainload.isShowPanel = false;
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void SelectBT_F()
	{		
		// No side check here: F exists only on ShowB, so it always works on the side -2 tables
		// Member_King and Member_King_qu.
		string MemberName = "null";
		if (MemberClass == 0)
		{
			MemberName = Mainload.Member_King[MemberIndex][2].Split('|')[0];
			// Same change as SelectBT_E's side -1 branch, but on field 8 and with the name read
			// from field 2.
			Mainload.Member_King[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_King[MemberIndex][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3],false);
		}
		else if (MemberClass == 1)
		{
			MemberName = Mainload.Member_King_qu[MemberIndex][2].Split('|')[0];
			Mainload.Member_King_qu[MemberIndex][8] = FormulaData.YiBaiNumChange(Mainload.Member_King_qu[MemberIndex][8], Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3], false);
		}
		Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[155][Mainload.SetData[4]].Replace("@", MemberName).Replace("$", Mainload.AllShiJiaEvent_Auto[ShijiaEventID][3]) });
		Mainload.isShowPanel = false;
		transform.parent.parent.Find("Back").gameObject.SetActive(false);
		Mainload.Event_now.RemoveAt(0);
		transform.parent.gameObject.SetActive(false);
		gameObject.SetActive(false);
    }
    /// <summary>
    /// Neither removes the event nor clears isShowPanel, so the event stays at the head of
    /// Event_now and is parsed again the next time this panel is enabled.
    /// </summary>
    private void CloseBT()
    {
		// Restores the select buttons on the sibling PanelA before hiding this panel.
		transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
		gameObject.SetActive(false);
    }
}
