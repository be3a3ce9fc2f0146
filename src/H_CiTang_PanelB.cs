/*
 * Places unplaced members into the building chosen by Mainload.BuildIndex_click and takes them out
 * again. Each enable splits Mainload.Member_Ci into members marked "null" (selectable) and members
 * already in this building, ignoring those placed elsewhere, and reads the capacity. Each add or
 * remove updates the member record and FamilyData[3], redraws the selectable grid, then has the
 * sibling PanelA redraw its placed grid.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class H_CiTang_PanelB : MonoBehaviour
{
    /// <summary>
    /// Indices into Mainload.Member_Ci; these are the only members drawn in this panel's grid.
    /// </summary>
    private List<int> PaiWeiIndex_CanSelect;
    private List<int> PaiWeiIndex_Selected;
    /// <summary>
    /// Capacity from PaiNumForCiTang, read once per enable.
    /// </summary>
    private int Num_selected_max;
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[718][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        Num_selected_max = FormulaData.PaiNumForCiTang(Mainload.BuildIndex_click);
        PaiWeiIndex_CanSelect = new List<int> { };
        PaiWeiIndex_Selected = new List<int> { };
        for (int i = 0; i < Mainload.Member_Ci.Count; i++)
        {
            if (Mainload.Member_Ci[i][1] == "null")
            {
                PaiWeiIndex_CanSelect.Add(i);
            }
            else if (Mainload.Member_Ci[i][1] == Mainload.BuildInto_m[Mainload.BuildIndex_click][0])
            {
                PaiWeiIndex_Selected.Add(i);
            }
        }
    }

    void OnEnableShow()
    {
        updatePaiweiShow();
    }

    void updatePaiweiShow()
    {
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Same sizing as PanelA: 5 candidates need two rows, 90 + 170 * 2 = 430.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 90 + 170 * Mathf.CeilToInt(PaiWeiIndex_CanSelect.Count / 3f));
        for (int i = 0; i < PaiWeiIndex_CanSelect.Count; i++)
        {
            string Url = "-1";
            if (Mainload.Member_Ci[PaiWeiIndex_CanSelect[i]][0].Split('~')[5].Split('@')[0] == "1" || Mainload.Member_Ci[PaiWeiIndex_CanSelect[i]][0].Split('~')[5].Split('@')[0] == "5")
            {
                Url = Mainload.Member_Ci[PaiWeiIndex_CanSelect[i]][0].Split('~')[5].Split('@')[1];
            }

            GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load("AllPaiWei/" + Url));
            // The name carries the Member_Ci index; ShowID is 1 here, where PanelA sets 0.
            go.name = PaiWeiIndex_CanSelect[i].ToString();
            go.transform.GetComponent<PerPaiWeiBT>().ShowID = 1;

            go.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.transform.localPosition = new Vector3(70 + 120 * (i % 3), -90 - 170 * Mathf.FloorToInt(i / 3f), 0f);
        }
        transform.parent.Find("PanelA").GetComponent<H_CiTang_PanelA>().ActPaiweiShow();
    }

    public void AddPaiWeiBT(int PaiWeiIndex)
    {
        // Full once the selected count reaches the capacity; then only the tip with entry 83 is
        // shown.
        if (PaiWeiIndex_Selected.Count < Num_selected_max)
        {
            for (int i = 0; i < PaiWeiIndex_CanSelect.Count; i++)
            {
                if (PaiWeiIndex == PaiWeiIndex_CanSelect[i])
                {
                    PaiWeiIndex_CanSelect.RemoveAt(i);
                    break;
                }
            }
            PaiWeiIndex_Selected.Add(PaiWeiIndex);
            // Writing the building key into field 1 is what makes PanelA count and draw the member
            // as placed.
            Mainload.Member_Ci[PaiWeiIndex][1] = Mainload.BuildInto_m[Mainload.BuildIndex_click][0];
            // The member's AddSW_MemberCi value is added to FamilyData[3]; removal subtracts the
            // same value.
            Mainload.FamilyData[3] = (int.Parse(Mainload.FamilyData[3]) + FormulaData.AddSW_MemberCi(PaiWeiIndex)).ToString();
            updatePaiweiShow();
            // Resets the hover index so the parent H_CiTang_Panel hides the info panel on its next
            // Update.
            Mainload.MemberCiIndex_Enter = -1;
            FormulaData.TaskOrder_AddNum(75, 1);
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[230][Mainload.SetData[4]].Replace("@", "+" + FormulaData.AddSW_MemberCi(PaiWeiIndex).ToString()) });
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[83][Mainload.SetData[4]] });
        }
    }

    public void RemovePaiWeiBT(int PaiWeiIndex)
    {
        for (int i = 0; i < PaiWeiIndex_Selected.Count; i++)
        {
            if (PaiWeiIndex == PaiWeiIndex_Selected[i])
            {
                PaiWeiIndex_Selected.RemoveAt(i);
                break;
            }
        }
        // The returned member goes to the end of the list, so it reappears last in the selectable
        // grid.
        PaiWeiIndex_CanSelect.Add(PaiWeiIndex);
        Mainload.Member_Ci[PaiWeiIndex][1] = "null";
        Mainload.FamilyData[3] = (float.Parse(Mainload.FamilyData[3]) - FormulaData.AddSW_MemberCi(PaiWeiIndex)).ToString();
        updatePaiweiShow();
        Mainload.MemberCiIndex_Enter = -1;
        Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[230][Mainload.SetData[4]].Replace("@", "-" + FormulaData.AddSW_MemberCi(PaiWeiIndex).ToString()) });
    }

    void CloseBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
