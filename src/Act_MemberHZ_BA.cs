/*
 * Drives an action menu for one person record, picked by MemberClassID (0 reads
 * Mainload.Member_King, other values read Mainload.Member_King_qu) and MemberIndex. Each time its
 * GameObject is enabled, it relabels the SelectA–SelectJ buttons and decides which respond, using
 * '|'- and '@'-delimited string fields of that record, so both fields must be set before
 * activation. Each button handler then either passes the class and index to a sibling panel under
 * the same parent and hides itself, or edits the shared Mainload lists in place. Handlers that
 * edit data queue a Tip_Show message, refresh member panels under the grandparent and close the
 * parent. Many rewrite a status code as one whole string, often carrying element 2 over, and move
 * field 8 by a random amount clamped to -100..100.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects children named CloseBT, TipA, SelectA–SelectH and SelectJ, each Select button with a
/// child named Text. transform.Find returns null for a missing name, and the chained GetComponent
/// call then throws.
/// </summary>
public class Act_MemberHZ_BA : MonoBehaviour
{
    /// <summary>
    /// Selects the list every handler reads: 0 means Mainload.Member_King. Most branches treat any
    /// other value like 1 and use Mainload.Member_King_qu, while SelectJBT does nothing unless it
    /// is exactly 0 or 1.
    /// </summary>
    public int MemberClassID = 0;//0是王族，1是官员
    /// <summary>
    /// Row index into the list that MemberClassID selects. It is not range-checked, so an index at
    /// or past that list's Count throws as soon as OnEnable reads the row.
    /// </summary>
    public int MemberIndex = 0;
   
    /// <summary>
    /// Listeners are registered only once. Unity calls OnEnable before Start on the first
    /// activation, so labels and interactable flags are already set when InitShow fills TipA.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => CloseBT());
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(() => SelectABT());
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(() => SelectBBT());
        transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(() => SelectCBT());
        transform.Find("SelectD").GetComponent<Button>().onClick.AddListener(() => SelectDBT());
        transform.Find("SelectE").GetComponent<Button>().onClick.AddListener(() => SelectEBT());
        transform.Find("SelectF").GetComponent<Button>().onClick.AddListener(() => SelectFBT());
        transform.Find("SelectG").GetComponent<Button>().onClick.AddListener(() => SelectGBT());
        transform.Find("SelectH").GetComponent<Button>().onClick.AddListener(() => SelectHBT());
        transform.Find("SelectJ").GetComponent<Button>().onClick.AddListener(() => SelectJBT());
        InitShow();
    }
    /// <summary>
    /// Runs on every activation, so labels and button states are rebuilt from current Mainload data
    /// each time the menu reopens. Labels are written first, then CanClickShow decides which
    /// buttons respond.
    /// </summary>
    private void OnEnable()
    {
        OnEnableShow();
        CanClickShow();
    }
    /// <summary>
    /// Fixed header text from row 1006 of AllText.Text_UIA, with the column picked by
    /// Mainload.SetData[4], the same column used by every label in this class.
    /// </summary>
    private void InitShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1006][Mainload.SetData[4]];
    }
    /// <summary>
    /// Picks one text row per button, several of them from status codes stored as strings. For
    /// field 9, the code keeps the part before the first '|' and splits it on '@', so
    /// "6@4@1@-1@-1|0" gives element 1 = "4" and element 2 = "1".
    /// </summary>
    private void OnEnableShow()
    {
        if (MemberClassID == 0)
        {
            transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1502][Mainload.SetData[4]];
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1016][Mainload.SetData[4]];
            // Code 4@1 in field 9 selects row 1504 for SelectC and row 1767 or 1769 for SelectJ.
            // Every other code falls to the else branch.
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4" && Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[2] == "1")//是否嫁给自己
            {
                transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1504][Mainload.SetData[4]];
                // Field 29 is compared with the whole literal "-2|null". Any other content,
                // including a different suffix after '|', picks row 1769.
                if (Mainload.Member_King[MemberIndex][29] == "-2|null")
                {
                    transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1767][Mainload.SetData[4]];
                }
                else
                {
                    transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1769][Mainload.SetData[4]];
                }
            }//是不是婚配
            else
            {
                transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1503][Mainload.SetData[4]];
                // Code 4@0, or any code whose element 1 is 3, picks SelectJ's text from field 29
                // as above, using rows 1768 and 1770. All remaining codes show 1768 whatever field
                // 29 holds.
                if ((Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4"&& Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[2] == "0")|| Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "3")//玩家被恋人表白或者被玩家选中
                {
                    if (Mainload.Member_King[MemberIndex][29] == "-2|null")
                    {
                        transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1768][Mainload.SetData[4]];
                    }
                    else
                    {
                        transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1770][Mainload.SetData[4]];
                    }
                }
                else
                {
                    transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1768][Mainload.SetData[4]];
                }
            }//不是婚配
            transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1505][Mainload.SetData[4]];
            // Only the part of field 10 before the first '|' is compared, so "4|3" counts as 4 and
            // shows row 1507.
            if (Mainload.Member_King[MemberIndex][10].Split('|')[0] != "4")
            {
                transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1506][Mainload.SetData[4]];
            }
            else
            {
                transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1507][Mainload.SetData[4]];
            }
            transform.Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1508][Mainload.SetData[4]];
            // A field 15 of "25" switches SelectG to row 1532. SelectGBT tests the same value to
            // choose its branch, so the label and the action stay in step.
            if (Mainload.Member_King[MemberIndex][15] == "25")
            {
                transform.Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1532][Mainload.SetData[4]];//复活
            }
            else
            {
                transform.Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1509][Mainload.SetData[4]];//惩罚
            }
            transform.Find("SelectH").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1747][Mainload.SetData[4]];//封才
        }
        else
        {
            // For Member_King_qu, the status code is in field 18 rather than field 9 and is parsed
            // the same way. Element 1 = "5" swaps SelectA to row 1512.
            if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "5")
            {
                transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1512][Mainload.SetData[4]];
            }//通奸中
            else
            {
                transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1511][Mainload.SetData[4]];
            }
            // Row 1772 appears only when element 1 is "8" and field 26 is something other than the
            // literal "null". SelectJBT uses the same field-26 test.
            if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "8")//是否与他外遇
            {
                if (Mainload.Member_King_qu[MemberIndex][26] == "null")
                {
                    transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1771][Mainload.SetData[4]];
                }
                else
                {
                    transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1772][Mainload.SetData[4]];
                }
            }
            else
            {
                transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1771][Mainload.SetData[4]];
            }
            transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1440][Mainload.SetData[4]];//婚配
            transform.Find("SelectC").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1786][Mainload.SetData[4]];//和好
            transform.Find("SelectD").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1505][Mainload.SetData[4]];
            transform.Find("SelectE").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1506][Mainload.SetData[4]];
            transform.Find("SelectF").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1508][Mainload.SetData[4]];
            transform.Find("SelectG").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1510][Mainload.SetData[4]];
            transform.Find("SelectH").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1747][Mainload.SetData[4]];//封才
        }
    }
    /// <summary>
    /// Sets interactable on every Select button. A non-interactable Unity Button ignores clicks, so
    /// these rules act as the preconditions the handlers rely on.
    /// </summary>
    private void CanClickShow()
    {
        if (MemberClassID == 0)
        {
            // && binds tighter than ||, so this reads: (element 4 of field 2 is "0" and field 20
            // is "0" and field 9's code is not 6@4@1@-1@-1 and field 10's code is not 4), or
            // element 4 is "1". With "1", the other three checks are skipped.
            if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0"
                && Mainload.Member_King[MemberIndex][20] == "0"
                && Mainload.Member_King[MemberIndex][9].Split('|')[0] != "6@4@1@-1@-1"
                && Mainload.Member_King[MemberIndex][10].Split('|')[0] != "4" || Mainload.Member_King[MemberIndex][2].Split('|')[4] == "1")
            {
                // Field 3 goes through int.Parse, which throws on a non-numeric string, and must
                // reach Mainload.OldFenjie[1]. The same threshold gates SelectB here, and
                // SelectDBT and SelectEBT check it again when clicked.
                if (int.Parse(Mainload.Member_King[MemberIndex][3]) >= Mainload.OldFenjie[1])
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = true;
                }
                else
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                transform.Find("SelectA").GetComponent<Button>().interactable = false;
            }
            // SelectB needs element 4 of field 2 to be "0" and the same field-3 threshold. With
            // "1" it stays disabled whatever field 3 holds.
            if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0"
               && int.Parse(Mainload.Member_King[MemberIndex][3]) >= Mainload.OldFenjie[1])
            {
                transform.Find("SelectB").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectB").GetComponent<Button>().interactable = false;
            }
            // SelectC and SelectJ share one rule: element 1 of field 9's code must be 3 or 4.
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "3"
                || Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4")
            {
                transform.Find("SelectC").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectC").GetComponent<Button>().interactable = false;
            }
            // SelectD responds only while field 15 is exactly "0", so the value "25", which also
            // flips SelectG's label, disables it.
            if (Mainload.Member_King[MemberIndex][15] == "0")
            {
                transform.Find("SelectD").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectD").GetComponent<Button>().interactable = false;
            }
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4"
                || Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "3")
            {
                transform.Find("SelectJ").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectJ").GetComponent<Button>().interactable = false;
            }
            // E through H are always enabled for class 0. SelectDBT and SelectEBT repeat some
            // checks themselves and show a tip instead of acting.
            transform.Find("SelectE").GetComponent<Button>().interactable = true;
            transform.Find("SelectF").GetComponent<Button>().interactable = true;
            transform.Find("SelectG").GetComponent<Button>().interactable = true;
            transform.Find("SelectH").GetComponent<Button>().interactable = true;
        }
        else
        {
            // Codes 5 and 8 enable SelectA, whose handler acts on exactly those two codes, and
            // they block SelectB.
            if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "5"
               || Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "8")
            {
                transform.Find("SelectA").GetComponent<Button>().interactable = true;
                transform.Find("SelectB").GetComponent<Button>().interactable = false;
            }//和好
            else
            {
                transform.Find("SelectA").GetComponent<Button>().interactable = false;
                // Evaluated as (element 1 ≤ 4 and element 2 ≠ "1") or element 1 is 5, 7 or 8.
                // int.Parse throws if element 1 is not numeric. Example: "1@3@0@-1@-1|0" gives 3 ≤
                // 4 with element 2 "0", so SelectB is disabled.
                if (int.Parse(Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1]) <= 4
                    && Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[2] != "1"
                    || Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "5"
                    ||Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "7"
                    ||Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "8")
                {
                    transform.Find("SelectB").GetComponent<Button>().interactable = false;
                }
                else
                {
                    // Element 9 of field 2 is the key that SelectABT and SelectBBT match against
                    // field 0 of Member_King rows. Here it groups the Member_King_qu rows that
                    // share it.
                    string JiGX = Mainload.Member_King_qu[MemberIndex][2].Split('|')[9];
                    bool Hunpei = false;
                    // Scans every other row with the same key. The first row whose code passes the
                    // same test as above sets Hunpei and stops the loop, which disables SelectB.
                    // If no row passes, SelectB is enabled.
                    for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                    {
                        if (JiGX == Mainload.Member_King_qu[i][2].Split('|')[9] && i != MemberIndex)
                        {
                            if (int.Parse(Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1]) <= 4
                                    && Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] != "1" || Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "7")
                            {
                                Hunpei = true;
                                break;
                            }
                        }
                    }
                    if (Hunpei)
                    {
                        transform.Find("SelectB").GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        transform.Find("SelectB").GetComponent<Button>().interactable = true;
                    }
                }
            }
            // For Member_King_qu, the SelectD test reads field 9, not field 15 as it does for
            // Member_King.
            if (Mainload.Member_King_qu[MemberIndex][9] == "0")
            {
                transform.Find("SelectD").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectD").GetComponent<Button>().interactable = false;
            }
            // SelectJ is usable only with code 8, the same case in which OnEnableShow chooses
            // between rows 1771 and 1772.
            if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "8")
            {
                transform.Find("SelectJ").GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.Find("SelectJ").GetComponent<Button>().interactable = false;
            }

            // Stays false unless every step below succeeds, so SelectC is disabled by default for
            // class 1.
            bool HJCanCange=false;
            // The search runs only when element 1 of field 2 is "-1".
            if (Mainload.Member_King_qu[MemberIndex][2].Split('|')[1] == "-1")
            {
                // Only the first Member_King row whose field-9 code is exactly 6@5@0@-1@-1 is
                // examined. Every path inside the if leaves the loop, so later rows with that code
                // are never checked.
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][9].Split('|')[0] == "6@5@0@-1@-1")
                    {
                        // If that row's field 3 reaches OldFenjie[1], the search ends with
                        // HJCanCange still false.
                        if (int.Parse(Mainload.Member_King[i][3]) >= Mainload.OldFenjie[1])
                        {
                            break;
                        }
                        // Field 23 of this row is split on '|', and an element equal to the
                        // Member_King row's field 0 enables SelectC. Example: field 23 "12|40"
                        // with field 0 "40" gives true.
                        var PersonQ = Mainload.Member_King_qu[MemberIndex][23].Split('|');
                        foreach (var id in PersonQ)
                        {
                            if (id == Mainload.Member_King[i][0])
                            {
                                HJCanCange = true;
                                // goto leaves both loops at once and jumps straight to the
                                // assignment at TiaoChu.
                                goto TiaoChu;
                            }
                        }
                        break;
                    }
                }
            }
            TiaoChu:
            transform.Find("SelectC").GetComponent<Button>().interactable = HJCanCange;

            // SelectE is never enabled for class 1. This keeps SelectEBT, which always reads
            // Member_King, from running with a Member_King_qu index.
            transform.Find("SelectE").GetComponent<Button>().interactable = false;
            transform.Find("SelectF").GetComponent<Button>().interactable = true;
            transform.Find("SelectG").GetComponent<Button>().interactable = true;
            transform.Find("SelectH").GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// For class 0, hands the row to PanelB with ShowID 0. For class 1, acts on field-18 codes 5
    /// and 8 directly. Any other code is left unchanged, but the panels are still refreshed and the
    /// parent is closed.
    /// </summary>
    private void SelectABT()
    {
        if (MemberClassID == 0)
        {//与玩家通奸
            // ShowID, SexID and MemberIndex_king are all assigned on PanelB before it is activated
            // and this menu is hidden.
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().ShowID = 0;
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().SexID = Mainload.Member_King[MemberIndex][2].Split('|')[4];
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().MemberIndex_king = MemberIndex;
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {//与官员通奸
            // Code 5: the row's field 8 drops, the relation call gets a negative amount, and the
            // code becomes 8 with element 2 kept.
            if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "5")//通奸中和好
            {
                // Field 8 minus (GetRanom(50) + 30), floored, stored back as a string, then
                // clamped below at -100. Example: if GetRanom(50) returns 20, "10" becomes "-40",
                // and from "-90" the result -140 is raised to "-100".
                Mainload.Member_King_qu[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                if (float.Parse(Mainload.Member_King_qu[MemberIndex][8]) < -100)
                {
                    Mainload.Member_King_qu[MemberIndex][8] = "-100";
                }
                // Passes -2, element 1 of field 2 and -(GetRanom(2) + 1). The code-8 branch below
                // passes the positive amount for this row.
                FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), -(TrueRandom.GetRanom(2) + 1));
                // Rebuilds field 18 as a whole: element 0 becomes 1, elements 3 and 4 reset to -1,
                // and the suffix after '|' becomes 0. For example, "1@5@2@-1@-1|0" becomes
                // "1@8@2@-1@-1|0".
                Mainload.Member_King_qu[MemberIndex][18] = "1@8@" + Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[335][Mainload.SetData[4]] });
            }
            else if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "8")//外遇中和好
            {
                // Code 8: the first row holding code 5 is moved to code 8, with the same field-8
                // drop and negative adjustment. This row is then moved to 5, so the two rows swap
                // codes. This row cannot match the scan because it still holds 8 while it runs.
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[1] == "5")
                    {
                        Mainload.Member_King_qu[i][18] = "1@8@" + Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                        Mainload.Member_King_qu[i][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[i][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                        if (float.Parse(Mainload.Member_King_qu[i][8]) < -100)
                        {
                            Mainload.Member_King_qu[i][8] = "-100";
                        }
                        FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[i][2].Split('|')[1]), -(TrueRandom.GetRanom(2) + 1));
                        break;
                    }
                }
                // The first Member_King row whose field 0 equals this row's key has field 20
                // changed: "0" becomes "1", and "2", "4", "5" or "6" become "3". Any other value,
                // including "1" and "3", is left as it is.
                string JiGX = Mainload.Member_King_qu[MemberIndex][2].Split('|')[9];
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (JiGX == Mainload.Member_King[i][0])
                    {
                        if (Mainload.Member_King[i][20] == "0")
                        {
                            Mainload.Member_King[i][20] = "1";
                        }
                        else if (Mainload.Member_King[i][20] == "2"
                                    || Mainload.Member_King[i][20] == "4"
                                    || Mainload.Member_King[i][20] == "5"
                                    || Mainload.Member_King[i][20] == "6")
                        {
                            Mainload.Member_King[i][20] = "3";
                        }
                        break;
                    }
                }
                // The reverse of the code-5 branch: field 8 rises by GetRanom(50) + 30 and is
                // capped at 100.
                Mainload.Member_King_qu[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex][8]) + (TrueRandom.GetRanom(50) + 30)).ToString();
                if (float.Parse(Mainload.Member_King_qu[MemberIndex][8]) > 100)
                {
                    Mainload.Member_King_qu[MemberIndex][8] = "100";
                }
                FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), (TrueRandom.GetRanom(2) + 1));
                Mainload.Member_King_qu[MemberIndex][18] = "1@5@" + Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[334][Mainload.SetData[4]] });
            }
            // ActPosi on the parent's Act_MemberHZ_B decides whether the grandparent's PanelH also
            // gets UpdateShow. PerMemberKingQuPanel is refreshed in both cases.
            if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
            }
            transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
            transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// For class 0, opens PanelB as SelectABT does, but with ShowID 1. For class 1, rewrites fields
    /// 18 and 8 of the row and closes the parent.
    /// </summary>
    private void SelectBBT()
    {
        if (MemberClassID == 0)
        {
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().ShowID = 1;
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().SexID = Mainload.Member_King[MemberIndex][2].Split('|')[4];
            transform.parent.Find("PanelB").GetComponent<Act_MemberHZ_BB>().MemberIndex_king = MemberIndex;
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            // Finds the first Member_King row whose field 0 equals this row's key. That row's
            // field 20 is set to "3" unconditionally, and IsPersonZhaodai records whether its
            // field-9 code is 4@1.
            string JiGX = Mainload.Member_King_qu[MemberIndex][2].Split('|')[9];
            bool IsPersonZhaodai = false;
            for (int i = 0; i < Mainload.Member_King.Count; i++)
            {
                if (JiGX == Mainload.Member_King[i][0])
                {
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4"
                        && Mainload.Member_King[i][9].Split('|')[0].Split('@')[2] == "1")
                    {
                        IsPersonZhaodai = true;
                    }
                    Mainload.Member_King[i][20] = "3";
                    break;
                }
            }
            // With IsPersonZhaodai set, element 1 is kept and element 2 is forced to 2. Otherwise
            // code 6 becomes 7 with element 2 kept, and any other code keeps element 1 with
            // element 2 forced to 0. Example: "1@6@1@-1@-1|0" becomes "1@7@1@-1@-1|0".
            if (IsPersonZhaodai)
            {
                Mainload.Member_King_qu[MemberIndex][18] = "1@" + Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] + "@2@-1@-1|0";
            }
            else
            {
                if (Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] == "6")
                {
                    Mainload.Member_King_qu[MemberIndex][18] = "1@7@" + Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[2] + "@-1@-1|0";
                }
                else
                {
                    Mainload.Member_King_qu[MemberIndex][18] = "1@" + Mainload.Member_King_qu[MemberIndex][18].Split('|')[0].Split('@')[1] + "@0@-1@-1|0";
                }
            }

            // Field 8 rises by GetRanom(50) + 30, capped at 100, and the relation call gets the
            // positive amount, as in SelectABT's code-8 branch.
            Mainload.Member_King_qu[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King_qu[MemberIndex][8]) + (TrueRandom.GetRanom(50) + 30)).ToString();
            if (float.Parse(Mainload.Member_King_qu[MemberIndex][8]) > 100)
            {
                Mainload.Member_King_qu[MemberIndex][8] = "100";
            }
            FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), (TrueRandom.GetRanom(2) + 1));
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[306][Mainload.SetData[4]] });

            // Only PerMemberKingQuPanel is refreshed here; the grandparent's PanelH is not
            // updated, whatever ActPosi holds.
            transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
            transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// For class 0, moves the 4@1 field-9 code: if this row holds it, the row gives it up;
    /// otherwise the row takes it from whichever row held it. For class 1, only opens
    /// Act_MemberHD_B.
    /// </summary>
    private void SelectCBT()
    {
        if (MemberClassID == 0)
        {
            // Giving the code up: field 9 becomes 6@3@0 when element 4 of field 2 is "0", and
            // 6@4@0 otherwise. Every Member_King_qu row keyed to this row's field 0 is then reset.
            if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4"
                   && Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[2] == "1")
            {
                if (Mainload.Member_King[MemberIndex][2].Split('|')[4] == "0")
                {
                    Mainload.Member_King[MemberIndex][9] = "6@3@0@-1@-1|0";
                }
                else
                {
                    Mainload.Member_King[MemberIndex][9] = "6@4@0@-1@-1|0";
                }

                // Every matching row is updated, with no break. The new element 1 is 4 when the
                // row's own element 4 of field 2 is "0", and 3 otherwise. The new element 2 is 0
                // if it was "2", and 1 otherwise. Example: element 4 "1" with "1@4@2@-1@-1|0"
                // becomes "1@3@0@-1@-1|0".
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0])
                    {
                        if (Mainload.Member_King_qu[i][2].Split('|')[4] == "0")
                        {
                            if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "2")
                            {
                                Mainload.Member_King_qu[i][18] = "1@4@0@-1@-1|0";
                            }
                            else
                            {
                                Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
                            }
                        }
                        else
                        {
                            if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "2")
                            {
                                Mainload.Member_King_qu[i][18] = "1@3@0@-1@-1|0";
                            }
                            else
                            {
                                Mainload.Member_King_qu[i][18] = "1@3@1@-1@-1|0";
                            }
                        }
                    }
                }

                // Field 8 falls by GetRanom(50) + 30, floored, then clamped at -100.
                Mainload.Member_King[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();

                if (float.Parse(Mainload.Member_King[MemberIndex][8]) < -100)
                {
                    Mainload.Member_King[MemberIndex][8] = "-100";
                }
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[333][Mainload.SetData[4]] });
            }
            else
            {
                // Taking the code: the first other row holding 4@1 is demoted by the same rules as
                // above, and the loop stops. If at most one row held 4@1 before, this leaves this
                // row as its only holder.
                for (int i = 0; i < Mainload.Member_King.Count; i++)
                {
                    if (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1] == "4"
                        && Mainload.Member_King[i][9].Split('|')[0].Split('@')[2] == "1")
                    {
                        if (Mainload.Member_King[i][2].Split('|')[4] == "0")
                        {
                            Mainload.Member_King[i][9] = "6@3@0@-1@-1|0";
                        }
                        else
                        {
                            Mainload.Member_King[i][9] = "6@4@0@-1@-1|0";
                        }

                        for (int j = 0; j < Mainload.Member_King_qu.Count; j++)
                        {
                            if (Mainload.Member_King_qu[j][2].Split('|')[9] == Mainload.Member_King[i][0])
                            {
                                if (Mainload.Member_King_qu[j][2].Split('|')[4] == "0")
                                {
                                    if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[2] == "2")
                                    {
                                        Mainload.Member_King_qu[j][18] = "1@4@0@-1@-1|0";
                                    }
                                    else
                                    {
                                        Mainload.Member_King_qu[j][18] = "1@4@1@-1@-1|0";
                                    }
                                }
                                else
                                {
                                    if (Mainload.Member_King_qu[j][18].Split('|')[0].Split('@')[2] == "2")
                                    {
                                        Mainload.Member_King_qu[j][18] = "1@3@0@-1@-1|0";
                                    }
                                    else
                                    {
                                        Mainload.Member_King_qu[j][18] = "1@3@1@-1@-1|0";
                                    }
                                }
                            }
                        }
                        break;
                    }

                }
                // Set after the demotion loop. Setting it before would let that loop find and
                // demote this row.
                Mainload.Member_King[MemberIndex][9] = "6@4@1@-1@-1|0";

                // FanWang_Rem is given this row's index after field 9 is updated. SelectEBT's
                // removal paths call it too.
                FormulaData.FanWang_Rem(MemberIndex);

                Mainload.Member_King[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) + (TrueRandom.GetRanom(50) + 30)).ToString();

                if (float.Parse(Mainload.Member_King[MemberIndex][8]) > 100)
                {
                    Mainload.Member_King[MemberIndex][8] = "100";
                }

                // Keyed Member_King_qu rows now get code 4: element 2 "0" becomes 2, and anything
                // else becomes 1. For example, "1@3@0@-1@-1|0" turns into "1@4@2@-1@-1|0".
                for (int i = 0; i < Mainload.Member_King_qu.Count; i++)
                {
                    if (Mainload.Member_King_qu[i][2].Split('|')[9] == Mainload.Member_King[MemberIndex][0])
                    {
                        if (Mainload.Member_King_qu[i][18].Split('|')[0].Split('@')[2] == "0")
                        {
                            Mainload.Member_King_qu[i][18] = "1@4@2@-1@-1|0";
                        }
                        else
                        {
                            Mainload.Member_King_qu[i][18] = "1@4@1@-1@-1|0";
                        }
                    }
                }
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[332][Mainload.SetData[4]] });
                // CostKing_FromGuoKu(3, 2000000) is charged only on this taking branch, after all
                // the data changes.
                FormulaData.CostKing_FromGuoKu(3, 2000000);
            }

            transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Class 1 passes no index. Act_MemberHD_B is found under the grandparent and shown
            // while the parent closes.
            transform.parent.parent.Find("Act_MemberHD_B").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// For class 0, a field 3 below OldFenjie[1] blocks the action with tip 358, even if SelectD is
    /// enabled. Class 1 always goes on to PanelE.
    /// </summary>
    private void SelectDBT()
    {
        bool CanCh = true;
        if (MemberClassID == 0 && int.Parse(Mainload.Member_King[MemberIndex][3]) < Mainload.OldFenjie[1])
        {
            CanCh = false;
        }
        if (CanCh)
        {
            // PanelE gets the class as well as the index, since the same index could point into
            // either list.
            transform.parent.Find("PanelE").GetComponent<Act_MemberHZ_BE>().MemberClass = MemberClassID;
            transform.parent.Find("PanelE").GetComponent<Act_MemberHZ_BE>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelE").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[358][Mainload.SetData[4]] });
        }
    }
    /// <summary>
    /// Always reads Member_King. Checks run in order: code 4@1 shows tip 354, a field 3 below
    /// OldFenjie[1] shows tip 358, and otherwise field 10 chooses between PanelD and the removal
    /// logic.
    /// </summary>
    private void SelectEBT()
    {
        if (Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[1] == "4"
                    && Mainload.Member_King[MemberIndex][9].Split('|')[0].Split('@')[2] == "1")
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[354][Mainload.SetData[4]] });
        }
        else if (int.Parse(Mainload.Member_King[MemberIndex][3]) < Mainload.OldFenjie[1])
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[358][Mainload.SetData[4]] });
        }
        else
        {
            // A field-10 code other than 4 opens PanelD with this index.
            if (Mainload.Member_King[MemberIndex][10].Split('|')[0] != "4")
            {
                transform.parent.Find("PanelD").GetComponent<Act_MemberHZ_BD>().MemberKingIndex = MemberIndex;
                transform.parent.Find("PanelD").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                // Field 5, parsed as a float, must be at least 50. Otherwise the row goes straight
                // to the removal path in the last else.
                if (float.Parse(Mainload.Member_King[MemberIndex][5]) >= 50 && int.Parse(Mainload.Member_King[MemberIndex][3]) >= Mainload.OldFenjie[1])
                {
                    // Element 1 of field 10 indexes Mainload.WangGData_now; for example, "4|3"
                    // reads row 3.
                    int WangGInd = int.Parse(Mainload.Member_King[MemberIndex][10].Split('|')[1]);
                    // If field 5 of that row is 3000 or more, an event of type "20" is queued
                    // instead of removing, and both panel-open flags are cleared. The value and
                    // the index are embedded, so "4|3" with "3500" gives "134|2|null|34@3500@3|0".
                    if (int.Parse(Mainload.WangGData_now[WangGInd][5]) >= 3000)
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "134|2|null|34@" + Mainload.WangGData_now[WangGInd][5] + "@" + WangGInd + "|0" });
                        Mainload.isKingMemberPanelOpen = false;
                        Mainload.isKingPostMeetPanelOpen = false;
                    }
                    else
                    {
                        // Removal path: FanWang_Rem, field 8 down by GetRanom(50) + 30 with a
                        // floor of -100, tip 355 flagged "1", then refresh and close. The else
                        // branch below repeats the same steps.
                        FormulaData.FanWang_Rem(MemberIndex);
                        Mainload.Member_King[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                        if (float.Parse(Mainload.Member_King[MemberIndex][8]) < -100)
                        {
                            Mainload.Member_King[MemberIndex][8] = "-100";
                        }
                        Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[355][Mainload.SetData[4]] });
                        transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                        transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    FormulaData.FanWang_Rem(MemberIndex);
                    Mainload.Member_King[MemberIndex][8] = Mathf.FloorToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                    if (float.Parse(Mainload.Member_King[MemberIndex][8]) < -100)
                    {
                        Mainload.Member_King[MemberIndex][8] = "-100";
                    }
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[355][Mainload.SetData[4]] });
                    transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                    transform.parent.gameObject.SetActive(false);
                }

            }
        }
    }
    /// <summary>
    /// Every path either queues an event or calls a death routine, then closes by one of two routes
    /// chosen by ActPosi.
    /// </summary>
    private void SelectFBT()
    {
        if (MemberClassID == 0)
        {
            // A field-10 code of 4 may lead to an event; any other code goes straight to
            // Member_King_Dead.
            if (Mainload.Member_King[MemberIndex][10].Split('|')[0] == "4")
            {
                int WangGInd = int.Parse(Mainload.Member_King[MemberIndex][10].Split('|')[1]);
                // The event path needs field 3 at or above OldFenjie[1], and a positive field 5 in
                // the WangGData_now row named by element 1 of field 10.
                if (int.Parse(Mainload.Member_King[MemberIndex][3]) >= Mainload.OldFenjie[1]
                    && int.Parse(Mainload.WangGData_now[WangGInd][5]) > 0)
                {
                    // A result equal to the string "null" falls back to Member_King_Dead. Any
                    // other result is embedded as the second '|' field of the event text.
                    string memberindex = FormulaData.MemberZhuDongAutoEvent();
                    if (memberindex != "null")
                    {
                        Mainload.Event_now.Add(new List<string>() { "20", "134|" + memberindex + "|null|34@"
                                        + Mainload.WangGData_now[WangGInd][5] + "@" + WangGInd + "|0" });
                        Mainload.isKingMemberPanelOpen = false;
                        Mainload.isKingPostMeetPanelOpen = false;
                    }
                    else
                    {
                        FormulaData.Member_King_Dead(MemberIndex);
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
                        // ActPosi 0 refreshes PanelH and hides PerMemberKingPanel and the parent.
                        // Any other value only clears isKingPostMeetPanelOpen, leaving this
                        // object's panels active.
                        if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
                        {
                            transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
                            transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
                            transform.parent.gameObject.SetActive(false);
                        }
                        else
                        {
                            Mainload.isKingPostMeetPanelOpen = false;
                        }
                    }
                }
                else
                {
                    FormulaData.Member_King_Dead(MemberIndex);
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
                    if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
                    {
                        transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
                        transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
                        transform.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        Mainload.isKingPostMeetPanelOpen = false;
                    }
                }

            }
            else
            {
                FormulaData.Member_King_Dead(MemberIndex);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
                if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
                {
                    transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
                    transform.parent.parent.Find("PerMemberKingPanel").gameObject.SetActive(false);
                    transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    Mainload.isKingPostMeetPanelOpen = false;
                }
            }
        }
        else
        {
            // Reads element 1 of field 2 before Member_KingQu_Dead is called on the same index.
            // The amount passed is -(GetRanom(4) + 2).
            FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), -(TrueRandom.GetRanom(4) + 2));
            FormulaData.Member_KingQu_Dead(MemberIndex);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[331][Mainload.SetData[4]] });
            if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
                transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
                transform.parent.gameObject.SetActive(false);
            }
            else
            {
                Mainload.isKingPostMeetPanelOpen = false;
            }
        }
    }
    /// <summary>
    /// For class 0, switches on field 15. "25" raises field 8 and calls MemberDataChangeForState
    /// with 0; anything else sets field 28 to "6", lowers field 8 and passes 25. Class 1 calls
    /// Member_BeiXiu instead.
    /// </summary>
    private void SelectGBT()
    {
        if (MemberClassID == 0)
        {
            if (Mainload.Member_King[MemberIndex][15] == "25")
            {
                // Field 8 rises by GetRanom(50) + 30, rounded up with CeilToInt and capped at 100.
                Mainload.Member_King[MemberIndex][8] = Mathf.CeilToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) + (TrueRandom.GetRanom(50) + 30)).ToString();
                if (float.Parse(Mainload.Member_King[MemberIndex][8]) > 100)
                {
                    Mainload.Member_King[MemberIndex][8] = "100";
                }
                FormulaData.MemberDataChangeForState(0, 1, -2, 0, MemberIndex);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[329][Mainload.SetData[4]] });
                transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                transform.parent.gameObject.SetActive(false);
            }
            else
            {
                // Field 28 is written only in this branch, before the field-8 change and the state
                // call.
                Mainload.Member_King[MemberIndex][28] = "6";
                Mainload.Member_King[MemberIndex][8] = Mathf.CeilToInt(float.Parse(Mainload.Member_King[MemberIndex][8]) - (TrueRandom.GetRanom(50) + 30)).ToString();
                if (float.Parse(Mainload.Member_King[MemberIndex][8]) < -100)
                {
                    Mainload.Member_King[MemberIndex][8] = "-100";
                }
                // The first argument 25 equals the field-15 value that OnEnableShow and this
                // method test. The other branch passes 0, the value SelectD requires.
                FormulaData.MemberDataChangeForState(25, 1, -2, 0, MemberIndex);
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[328][Mainload.SetData[4]] });
                transform.parent.parent.Find("PerMemberKingPanel").GetComponent<PerMemberKingPanel>().updateAll();
                transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            // The relation call reads the row before Member_BeiXiu is called on it. Closing
            // follows the same ActPosi rule as SelectFBT.
            FormulaData.RelaxChange_OnLyShiJia(-2, int.Parse(Mainload.Member_King_qu[MemberIndex][2].Split('|')[1]), -(TrueRandom.GetRanom(2) + 1));
            FormuAct.Member_BeiXiu(-2, MemberIndex,false,true);
            Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[330][Mainload.SetData[4]] });
            if (transform.parent.GetComponent<Act_MemberHZ_B>().ActPosi == 0)
            {
                transform.parent.parent.Find("PanelH").GetComponent<KingMemberPanelH>().UpdateShow();
                transform.parent.parent.Find("PerMemberKingQuPanel").gameObject.SetActive(false);
                transform.parent.gameObject.SetActive(false);
            }
            else
            {
                Mainload.isKingPostMeetPanelOpen = false;
            }
        }
    }
    /// <summary>
    /// Same for both classes: PanelG gets the class and index, then replaces this menu.
    /// </summary>
    private void SelectHBT()
    {
        transform.parent.Find("PanelG").GetComponent<Act_MemberHZ_BG>().MemberClass = MemberClassID;
        transform.parent.Find("PanelG").GetComponent<Act_MemberHZ_BG>().MemberIndex = MemberIndex;
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// This PanelH sits under the parent and carries Act_MemberHZ_BH; it is not the grandparent's
    /// PanelH used for KingMemberPanelH.
    /// </summary>
    private void SelectJBT()
    {
        if (MemberClassID == 0)
        {
            transform.parent.Find("PanelH").GetComponent<Act_MemberHZ_BH>().MemberIndex = MemberIndex;
            transform.parent.Find("PanelH").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else if (MemberClassID == 1)
        {
            // Class 1 opens PanelJ while field 26 is the literal "null". Otherwise it clears field
            // 26 in place and keeps this menu open.
            if (Mainload.Member_King_qu[MemberIndex][26] == "null")
            {
                transform.parent.Find("PanelJ").GetComponent<Act_MemberHZ_BJ>().MemberIndex = MemberIndex;
                transform.parent.Find("PanelJ").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                // Field 8 falls by GetRanom(50) + 30, rounded up, with a floor of -100, before
                // field 26 is reset to "null".
                Mainload.Member_King_qu[MemberIndex][8] = Mathf.CeilToInt(float.Parse(Mainload.Member_King_qu[MemberIndex][8])
                                                                - (TrueRandom.GetRanom(50) + 30)).ToString();
                if (float.Parse(Mainload.Member_King_qu[MemberIndex][8]) < -100)
                {
                    Mainload.Member_King_qu[MemberIndex][8] = "-100";
                }
                Mainload.Member_King_qu[MemberIndex][26] = "null";
                // The menu stays open, so OnEnable does not rerun, and the label is rewritten here
                // to row 1771, what OnEnableShow shows for a "null" field 26. SelectJ stays
                // interactable, so the next click opens PanelJ.
                transform.Find("SelectJ").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1771][Mainload.SetData[4]];
                transform.parent.parent.Find("PerMemberKingQuPanel").GetComponent<PerMemberKingQuPanel>().updateAll();
                // Every '@' in tip 392 is replaced with element 0 of field 2.
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[392][Mainload.SetData[4]]
                .Replace("@", Mainload.Member_King_qu[MemberIndex][2].Split('|')[0])});

                // AddMemberStory(5, -2, MemberIndex, "104", "null", "null") runs last, after the
                // data and display updates.
                FormulaData.AddMemberStory(5, -2, MemberIndex, "104", "null", "null");
            }
        }
    }

    /// <summary>
    /// Hides the parent rather than only this menu, which also deactivates every sibling panel
    /// under it. When the parent is reactivated, OnEnable runs again if this object is still active
    /// itself.
    /// </summary>
    private void CloseBT()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
