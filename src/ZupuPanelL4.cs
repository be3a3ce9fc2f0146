/*
 * Edits one member's city assignment, following the same flow as the coin panel but with a single
 * dropdown value. On each enable it rebuilds the city list from Mainload.CityData_now and takes
 * isSelected from the parent ZupuPanelL. CityID starts from the first '|' field of FamilyData[0];
 * for a selected member it comes from field 1 of the member's record instead (Member_now 41 or
 * Member_qu 32, chosen by PanelJ's ShowID). CitysSelect accepts only cities marked available and
 * refreshes the confirm label. SureBT writes "4|city|0" or clears the record with "-1|0|0",
 * refreshes the member panel and returns to PanelJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZupuPanelL4 : MonoBehaviour
{
    /// <summary>
    /// True when the record already holds an assignment. CityID_Last is loaded only then and
    /// compared only then.
    /// </summary>
    private bool isSelected;
    private int CityID;
    private int CityID_Last;
    /// <summary>
    /// One-shot flag, reset to -1 on every enable, so the first rejected pick afterwards shows no
    /// tip.
    /// </summary>
    private int InitVule;
    // Start is called before the first frame update
    void Start()
    {
        this.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        InitShow();
        InitSize();
    }
    private void OnEnable()
    {
        // Data loads first, since OnEnableShow reads the isSelected and CityID that OnEnableData
        // sets.
        OnEnableData();
        OnEnableShow();
    }

    //----------------------------------------------菜单按钮-----------------------------------------------------------
    private void InitShow()
    {
        // Uses the same Info template as the coin panel, filled with the text before the first '|'
        // of duty entry 4.
        this.transform.Find("Info").GetComponent<Text>().text = AllText.Text_UIA[1262][Mainload.SetData[4]].Replace("@", AllText.AllMemberZhize[4][Mainload.SetData[4]].Split('|')[0]);
        this.transform.Find("City").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1269][Mainload.SetData[4]];
    }

    private void InitSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            this.transform.Find("Info").GetComponent<Text>().fontSize = 18;
            this.transform.Find("State").GetComponent<Text>().fontSize = 18;
            this.transform.Find("City").Find("Tip").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            this.transform.Find("Info").GetComponent<Text>().fontSize = 16;
            this.transform.Find("State").GetComponent<Text>().fontSize = 16;
            this.transform.Find("City").Find("Tip").GetComponent<Text>().fontSize = 16;
        }
    }

    private void OnEnableData()
    {
        // Option i is city i, so the dropdown value is used directly as CityID and as the index
        // into CityData_now and Text_City.
        this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        for (int i = 0; i < Mainload.CityData_now.Count; i++)
        {
            Dropdown.OptionData op = new Dropdown.OptionData();
            // A city is drawn opaque and can be chosen when the first '|' field of
            // CityData_now[i][0][0] is "-1"; others are dimmed and refused by CitysSelect. The
            // label is the Text_City entry up to the first '~'.
            if (Mainload.CityData_now[i][0][0].Split('|')[0] == "-1")
            {
                op.text = "<color=#ffffffff>" + AllText.Text_City[i][Mainload.SetData[4]].Split('~')[0] + "</color>";
            }
            else
            {
                op.text = "<color=#ffffff88>" + AllText.Text_City[i][Mainload.SetData[4]].Split('~')[0] + "</color>";
            }
            this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().options.Add(op);
        }
        InitVule = -1;
        this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = InitVule;
        isSelected = this.transform.parent.GetComponent<ZupuPanelL>().isSelected;
        // Unselected members start from the first field of FamilyData[0]. Selected members read
        // field 1 of their record, so "4|7|0" loads city 7.
        CityID = int.Parse(Mainload.FamilyData[0].Split('|')[0]);
        if (isSelected)
        {
            if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                CityID = int.Parse(Mainload.Member_now[Mainload.MemberIndex_click][41].Split('|')[1]);
            }
            else
            {
                CityID = int.Parse(Mainload.Member_qu[Mainload.MemberIndex_click][32].Split('|')[1]);
            }
            CityID_Last = CityID;
        }
    }
    private void OnEnableShow()
    {
        if (isSelected)
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1264][Mainload.SetData[4]];
            this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
        }
        else
        {
            this.transform.Find("State").GetComponent<Text>().text = AllText.Text_UIA[1265][Mainload.SetData[4]];
            this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        }
        CityShow();
    }
    private void BTShow()
    {
        if (isSelected)
        {
            // Label 33 means confirming clears the assignment; label 1300 means it will be
            // replaced by the new city.
            if (CityID_Last == CityID)
            {
                this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[33][Mainload.SetData[4]];
            }
            else
            {
                this.transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1300][Mainload.SetData[4]];
            }
        }
    }
    //---------------------------------------------------------------------------------------------------------------
    private void CityShow()
    {
        this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = CityID;
    }
    public void CitysSelect()
    {
        // A refused city puts the dropdown back to the last accepted CityID. After the first
        // refusal since enabling, each refusal shows tip 243.
        if (Mainload.CityData_now[this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value][0][0].Split('|')[0] == "-1")
        {
            CityID = this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value;
        }
        else
        {
            this.transform.Find("City").Find("AllCity").GetComponent<Dropdown>().value = CityID;
            if (InitVule == -1)
            {
                InitVule = 0;
            }
            else
            {
                Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[243][Mainload.SetData[4]] });
            }
        }
        BTShow();
    }

    private void SureBT()
    {
        // Writes the current CityID directly as "4|city|0". Only this branch calls
        // FormulaData.TaskOrder_AddNum(21, 1), and it does so after switching back to PanelJ.
        if (!isSelected)
        {
            if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
            {
                Mainload.Member_now[Mainload.MemberIndex_click][41] = "4" + "|" + CityID.ToString() + "|" + "0";
                this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
            }
            else
            {
                Mainload.Member_qu[Mainload.MemberIndex_click][32] = "4" + "|" + CityID.ToString() + "|" + "0";
                this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
            }
            this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
            this.transform.parent.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
            FormulaData.TaskOrder_AddNum(21, 1);
        }
        else
        {
            // For a selected member, confirming an unchanged city clears the record to "-1|0|0",
            // while a changed city is written as "4|city|0" in its place. Both paths refresh the
            // member panel and close this panel.
            if (CityID_Last == CityID)
            {
                if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "-1|0|0";
                    this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "-1|0|0";
                    this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                this.transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            }
            else
            {
                if (this.transform.parent.parent.Find("PanelJ").GetComponent<ZupuPanelJ>().ShowID == 0)
                {
                    Mainload.Member_now[Mainload.MemberIndex_click][41] = "4" + "|" + CityID.ToString() + "|" + "0";
                    this.transform.parent.parent.Find("PerMemberNowPanel").GetComponent<PerMemberNowPanel>().updateShow();
                }
                else
                {
                    Mainload.Member_qu[Mainload.MemberIndex_click][32] = "4" + "|" + CityID.ToString() + "|" + "0";
                    this.transform.parent.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
                }
                this.transform.parent.parent.Find("PanelJ").gameObject.SetActive(true);
                this.transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            }
        }
    }

}
