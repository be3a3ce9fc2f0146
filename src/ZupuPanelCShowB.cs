/*
 * Lists owned props of class "23" for the clicked member and applies one at a time. OnEnable reads
 * SexID and OldNow for ShowID 0 or 1, then rebuilds the grid, offering props 75, 282 and 283 only
 * under an extra condition. SelectBT edits the member in Mainload.Member_now or Mainload.Member_qu
 * and raises a per-member counter that scales down later gains to one packed piece. It then
 * applies per-id effects, removes one unit from Mainload.Prop_have, adds one to
 * Mainload.FamilyData[5] and closes the parent panel. Both ShowID branches do the same work on
 * different field positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelCShowB : MonoBehaviour
{
    /// <summary>
    /// Number of items placed so far in this rebuild. It drives each item's grid position and the
    /// final content height.
    /// </summary>
    private int AddNum;
    string SexID;
    int OldNow;
    // Start is called before the first frame update
    void Start()
    {
        InitShow();
    }

    /// <summary>
    /// OnEnable runs each time the tab is shown, and before Start on the first activation. The
    /// member values are therefore reloaded before the grid is rebuilt.
    /// </summary>
    void OnEnable()
    {
        updateData();
        OnEnableShow();
    }

    void InitShow()
    {
        GetComponent<Transform>().Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[755][Mainload.SetData[4]];
    }

    void updateData()
    {
        if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 0)
        {
            // Member_now keeps the packed string in field 4 and OldNow in field 6. Member_qu uses
            // fields 2 and 5 for the same values, with SexID at piece 4 in both.
            SexID = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|')[4];
            OldNow = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][6]);
        }
        else if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 1)
        {
            SexID = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[4];
            OldNow = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][5]);
        }
    }

    void OnEnableShow()
    {
        for (int i = 0; i < GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        AddNum = 0;

        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            // Only props whose AllPropdata class is "23" are listed. Positions come from AddNum
            // rather than i, so skipped props leave no gaps in the grid.
            if (Mainload.AllPropdata[int.Parse(Mainload.Prop_have[i][0])][1] == "23")
            {
                // Props 75, 282 and 283 pass only when SexID is "0" and OldNow is at least
                // Mainload.OldFenjie[1]. Every other class "23" prop passes unconditionally.
                if (((Mainload.Prop_have[i][0] == "75" || Mainload.Prop_have[i][0] == "282" || Mainload.Prop_have[i][0] == "283") && SexID == "0" && OldNow >= Mainload.OldFenjie[1]) || Mainload.Prop_have[i][0] != "75" && Mainload.Prop_have[i][0] != "282" && Mainload.Prop_have[i][0] != "283")
                {
                    GameObject go = Instantiate((GameObject)Resources.Load("AllProp/" + Mainload.Prop_have[i][0]));
                    go.name = Mainload.Prop_have[i][0];
                    go.transform.GetComponent<PerProp>().ShowId = 28;
                    go.transform.GetComponent<PerProp>().PriceInit = "1";
                    go.transform.Find("Num").GetComponent<Text>().text = Mainload.Prop_have[i][1];
                    go.transform.SetParent(GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content"));
                    go.transform.localScale = new Vector3(1, 1, 1);
                    // The grid has five columns 72 apart starting at 45, with rows 65 apart. The
                    // sixth shown item (AddNum 5) sits at x = 45, y = -105.
                    go.transform.localPosition = new Vector3(45 + 72 * (AddNum % 5), (-40 - 65 * Mathf.FloorToInt(AddNum / 5f)), 0);
                    AddNum++;
                }
            }
        }
        // Height is set after the loop because the item count is only known then. For example, 11
        // shown items give ceil(2.2) = 3 rows, so the height is 40 + 195 = 235.
        GetComponent<Transform>().Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 65 * Mathf.CeilToInt(AddNum / 5f));
    }

    /// <summary>
    /// Id_Index is both the AllPropdata row and the id string matched in Prop_have. ShowID picks
    /// which member list and which field positions are edited.
    /// </summary>
    public void SelectBT(int Id_Index)
    {
        if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 0)
        {
            // The counter in field 35 is raised before the age step below divides by it, so the
            // first use divides by 1.
            Mainload.Member_now[Mainload.MemberIndex_click][35] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][35]) + 1).ToString();
            int oldHealth = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]);
            // Pieces 4, 5 and 6 of AllPropdata column 2 go to FormulaData.YiBaiNumChange for
            // fields 21, 11 and 20. The old field 21 value is kept to test the threshold
            // afterwards.
            Mainload.Member_now[Mainload.MemberIndex_click][21] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][21], Mainload.AllPropdata[Id_Index][2].Split('|')[4], false);
            Mainload.Member_now[Mainload.MemberIndex_click][11] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][11], Mainload.AllPropdata[Id_Index][2].Split('|')[5], false);
            Mainload.Member_now[Mainload.MemberIndex_click][20] = FormulaData.YiBaiNumChange(Mainload.Member_now[Mainload.MemberIndex_click][20], Mainload.AllPropdata[Id_Index][2].Split('|')[6], true);
            // MemberNumWillDead is lowered only when field 21 moves from at or below
            // Mainload.HealthWarnNum to above it. A change that stays on one side of the threshold
            // leaves it alone.
            if (oldHealth <= Mainload.HealthWarnNum && int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][21]) > Mainload.HealthWarnNum)
            {
                Mainload.MemberNumWillDead--;
            }
            string[] savenow_1 = Mainload.Member_now[Mainload.MemberIndex_click][4].Split('|');
            // Adds piece 8 of the prop data divided by the counter, floored, and caps the result
            // at 143. For example, with piece 8 = 10 and the counter now 2, floor(10 * 0.5) = 5 is
            // added.
            string nowAge = (int.Parse(savenow_1[5]) + Mathf.FloorToInt(float.Parse(Mainload.AllPropdata[Id_Index][2].Split('|')[8]) * (1f / float.Parse(Mainload.Member_now[Mainload.MemberIndex_click][35])))).ToString();
            if (int.Parse(nowAge) > 143)
            {
                nowAge = "143";
            }
            // The Member_now packed string is rebuilt from pieces 0 to 9 with only piece 5
            // replaced.
            Mainload.Member_now[Mainload.MemberIndex_click][4] = savenow_1[0] + "|" + savenow_1[1] + "|" + savenow_1[2] + "|" + savenow_1[3] + "|" + savenow_1[4] + "|" + nowAge + "|" + savenow_1[6] + "|" + savenow_1[7] + "|" + savenow_1[8] + "|" + savenow_1[9];

            if (Id_Index == 75)
            {
                // Field 25 becomes "10" only if it is still "-1" and the TrueRandom.GetRanom(100)
                // roll is below the FormulaData.Rand_HuaiYun result times 100.
                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(-1, 0, Mainload.MemberIndex_click, true) * 100 && Mainload.Member_now[Mainload.MemberIndex_click][25] == "-1")
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][25] = "10";
                }
            }
            else if (Id_Index == 282)
            {
                // Prop 282 resets field 25 to "-1" unconditionally, and prop 283 adds 36 to field
                // 34.
                Mainload.Member_now[Mainload.MemberIndex_click][25] = "-1";
            }
            else if (Id_Index == 283)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][34] = (int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][34]) + 36).ToString();
            }
            else if (Id_Index == 285)
            {
                // Drops every '|'-separated entry of field 23 whose part before '@' is "19" and
                // queues one tip per dropped entry. "null" is the starting marker, so if all
                // entries are dropped the field becomes the string "null".
                string[] allJiCanStr = Mainload.Member_now[Mainload.MemberIndex_click][23].Split('|');
                string nowStr = "null";
                for (int i = 0; i < allJiCanStr.Length; i++)
                {
                    if (allJiCanStr[i].Split('@')[0] != "19")
                    {
                        if (nowStr == "null")
                        {
                            nowStr = allJiCanStr[i];
                        }
                        else
                        {
                            nowStr += "|" + allJiCanStr[i];
                        }
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[400][Mainload.SetData[4]] });
                    }
                }
                Mainload.Member_now[Mainload.MemberIndex_click][23] = nowStr;
            }

            // Turning PerMemberNowPanel off and on fires its OnDisable and OnEnable, so its
            // enable-time code runs again with the edited member.
            GetComponent<Transform>().parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(false);
            GetComponent<Transform>().parent.parent.Find("PerMemberNowPanel").gameObject.SetActive(true);
        }
        else if (GetComponent<Transform>().parent.GetComponent<ZupuPanelC>().ShowID == 1)
        {
            // Same steps as the Member_now branch, using Member_qu positions: counter 25; fields
            // 16, 10 and 15; packed field 2; fields 18 and 24; and list field 27.
            Mainload.Member_qu[Mainload.MemberIndex_click][25] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][25]) + 1).ToString();
            int oldHealth = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]);
            Mainload.Member_qu[Mainload.MemberIndex_click][16] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][16], Mainload.AllPropdata[Id_Index][2].Split('|')[4], false);
            Mainload.Member_qu[Mainload.MemberIndex_click][10] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][10], Mainload.AllPropdata[Id_Index][2].Split('|')[5], false);
            Mainload.Member_qu[Mainload.MemberIndex_click][15] = FormulaData.YiBaiNumChange(Mainload.Member_qu[Mainload.MemberIndex_click][15], Mainload.AllPropdata[Id_Index][2].Split('|')[6], true);
            if (oldHealth <= Mainload.HealthWarnNum && int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][16]) > Mainload.HealthWarnNum)
            {
                Mainload.MemberNumWillDead--;
            }
            string[] savenow_1 = Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|');
            string nowAge = (int.Parse(savenow_1[5]) + Mathf.FloorToInt(float.Parse(Mainload.AllPropdata[Id_Index][2].Split('|')[8]) * (1f / float.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][25])))).ToString();
            if (int.Parse(nowAge) > 143)
            {
                nowAge = "143";
            }
            // The Member_qu packed string has twelve pieces, so all of them are copied back with
            // piece 5 replaced.
            Mainload.Member_qu[Mainload.MemberIndex_click][2] = savenow_1[0] + "|" + savenow_1[1] + "|" + savenow_1[2] + "|" + savenow_1[3] + "|" + savenow_1[4] + "|" + nowAge + "|" + savenow_1[6] + "|" + savenow_1[7] + "|" + savenow_1[8] + "|" + savenow_1[9] + "|" + savenow_1[10] + "|" + savenow_1[11];

            if (Id_Index == 75)
            {
                if (TrueRandom.GetRanom(100) < FormulaData.Rand_HuaiYun(-1, 1, Mainload.MemberIndex_click, true) * 100 && Mainload.Member_qu[Mainload.MemberIndex_click][18] == "-1")
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][18] = "10";
                }
            }
            else if (Id_Index == 282)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][18] = "-1";
            }
            else if (Id_Index == 283)
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][24] = (int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][24]) + 36).ToString();
            }
            else if (Id_Index == 285)
            {
                string[] allJiCanStr = Mainload.Member_qu[Mainload.MemberIndex_click][27].Split('|');
                string nowStr = "null";
                for (int i = 0; i < allJiCanStr.Length; i++)
                {
                    if (allJiCanStr[i].Split('@')[0] != "19")
                    {
                        if (nowStr == "null")
                        {
                            nowStr = allJiCanStr[i];
                        }
                        else
                        {
                            nowStr += "|" + allJiCanStr[i];
                        }
                    }
                    else
                    {
                        Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[400][Mainload.SetData[4]] });
                    }
                }
                Mainload.Member_qu[Mainload.MemberIndex_click][27] = nowStr;
            }

            GetComponent<Transform>().parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(false);
            GetComponent<Transform>().parent.parent.Find("PerMemberQuPanel").gameObject.SetActive(true);
        }

        // Consumes one unit of the used prop. Breaking right after a RemoveAt means no index past
        // it is visited.
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {
            if (Mainload.Prop_have[i][0] == Id_Index.ToString())
            {
                Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - 1).ToString();
                if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                {
                    Mainload.Prop_have.RemoveAt(i);
                }
                break;
            }
        }
        Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + 1).ToString();

        // Closes the parent tab panel after one use. When it is shown again, OnEnable rebuilds the
        // grid from the updated inventory.
        GetComponent<Transform>().parent.gameObject.SetActive(false);
    }
}
