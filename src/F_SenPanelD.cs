/*
 * Lets the player choose which eligible family members go along, up to a cap computed from MianJi,
 * then hands the chosen indices to the sibling PanelE. On each enable, OnEnableData rebuilds the
 * candidate pool from Mainload.Member_now, clears the picks and opens the first tab. SelectA and
 * SelectB set is_CitySame, and MemberShow uses it to filter candidates by whether their city
 * matches the current scene's fief city. AddBT and RemoveBT move indices between the two lists and
 * redraw through MemberShow; SureBT moves on to PanelE and CloseBT goes back to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class F_SenPanelD : MonoBehaviour
{
    public int MianJi;

    private GameObject PerMemberA;

    /// <summary>
    /// Both lists hold indices into Mainload.Member_now, not copies of its rows; AddBT and RemoveBT
    /// move an index from one list to the other.
    /// </summary>
    private List<int> Member_CanSelect;
    private List<int> Member_Selected;

    private int ShoulieRenNum_Max;
    private bool is_CitySame;
    private string ComeToCityID;


    private void Awake()
    {
        // Awake runs before OnEnable, so the prefab is already loaded when OnEnable calls SelectA
        // and MemberShow instantiates it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    private void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectA);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectB);

        // The label texts are set only once; SetData[4] selects which column of each AllText row
        // is used, here and in the other panels.
        initShow();
    }

    private void OnEnable()
    {
        OnEnableData();
        // Every enable opens the first tab, which also redraws both grids with no members picked.
        SelectA();
    }

    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[640][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[641][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[265][Mainload.SetData[4]];
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[266][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        Member_CanSelect = new List<int>();
        Member_Selected = new List<int>();
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // The pool holds members whose field 6 is at least OldFenjie[0] and whose field 15 is
            // "0" or "16". MemberShow narrows it further for each tab.
            if (int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[0] && (Mainload.Member_now[i][15] == "0" || Mainload.Member_now[i][15] == "16"))
            {
                Member_CanSelect.Add(i);
            }
        }

        //计算允许携带人数
        ShoulieRenNum_Max = FormulaData.GetShoulieRenNum(MianJi);
        // ComeToCityID is field 0 of the fief whose index is the second '|' part of SceneID;
        // MemberShow compares each member's city against it.
        ComeToCityID = Mainload.AllFengDiData[int.Parse(Mainload.SceneID.Split('|')[1])][0];
    }

    private void MemberShow()
    {
        // In the template, @ becomes the number of picks and $ becomes the cap, for example "2"
        // and "5".
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[642][Mainload.SetData[4]].Replace("@", Member_Selected.Count.ToString()).Replace("$", ShoulieRenNum_Max.ToString());

        // Destroy is deferred to the end of the frame, so childCount and the child indices stay
        // fixed while this loop runs.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int num_CanSelect = 0;
        for (int i = 0; i < Member_CanSelect.Count; i++)
        {
            // The first two cases belong to tab A (is_CitySame) and the last two to tab B. When
            // field 15 is "0", the city is field 0 of the Fudi_now entry indexed by the first '|'
            // part of field 3. When field 15 is "16", the city is element 3 of the '@'-split first
            // '|' part of field 12, and element 0 must also be "5" and element 2 must not be "0".
            // Tab A keeps members whose city equals ComeToCityID; tab B keeps those whose city
            // differs.
            if ((is_CitySame && ComeToCityID == Mainload.Fudi_now[int.Parse(Mainload.Member_now[Member_CanSelect[i]][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[Member_CanSelect[i]][15] == "0")
                || (is_CitySame && ComeToCityID == Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[Member_CanSelect[i]][15] == "16")
                || (!is_CitySame && ComeToCityID != Mainload.Fudi_now[int.Parse(Mainload.Member_now[Member_CanSelect[i]][3].Split('|')[0])][0].Split('|')[0] && Mainload.Member_now[Member_CanSelect[i]][15] == "0")
                || (!is_CitySame && ComeToCityID != Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[3] && Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[0] == "5" && Mainload.Member_now[Member_CanSelect[i]][12].Split('|')[0].Split('@')[2] != "0" && Mainload.Member_now[Member_CanSelect[i]][15] == "16")
                )
            {
                GameObject p = Instantiate(PerMemberA);
                p.name = Member_CanSelect[i].ToString();
                p.transform.GetComponent<PerMemberBT>().ShowId = 45;
                p.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
                p.transform.localScale = new Vector3(1f, 1f, 1f);
                // Four columns 87 apart starting at x 47, and rows 115 apart starting at y -60.
                // The sixth shown member (num_CanSelect 5) lands in column 1, row 1, at (134,
                // -175). Hidden members leave no gaps because only shown ones are counted.
                p.transform.localPosition = new Vector3(47 + 87 * (num_CanSelect % 4), -60 - 115 * Mathf.FloorToInt((float)num_CanSelect / 4), 0f);

                num_CanSelect++;
            }
        }
        // Height grows with each started row of four: 5 shown members give 60 + 115 * 2 = 290.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt((float)num_CanSelect / 4));


        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt((float)Member_Selected.Count / 4));
        // Picked members appear on both tabs without the city filter, and use ShowId 46 instead of
        // 45.
        for (int i = 0; i < Member_Selected.Count; i++)
        {
            GameObject p = Instantiate(PerMemberA);
            p.name = Member_Selected[i].ToString();
            p.transform.GetComponent<PerMemberBT>().ShowId = 46;
            p.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            p.transform.localScale = new Vector3(1f, 1f, 1f);
            p.transform.localPosition = new Vector3(47 + 87 * (i % 4), -60 - 115 * Mathf.FloorToInt((float)i / 4), 0f);
        }
    }

    private void SelectA()
    {
        is_CitySame = true;
        // The tab choice is also recorded in shared state: 0 here and 1 in SelectB.
        Mainload.TiliCostIndex = 0;

        transform.Find("SelectA").GetComponent<Button>().interactable = false;
        transform.Find("SelectB").GetComponent<Button>().interactable = true;
        MemberShow();


    }

    private void SelectB()
    {
        is_CitySame = false;
        Mainload.TiliCostIndex = 1;

        transform.Find("SelectA").GetComponent<Button>().interactable = true;
        transform.Find("SelectB").GetComponent<Button>().interactable = false;
        MemberShow();
    }

    public void AddBT(int memberIndex)
    {
        // Past the cap, nothing moves and tip 15 is queued on Mainload.Tip_Show instead.
        if (Member_Selected.Count < ShoulieRenNum_Max)
        {
            for (int i = 0; i < Member_CanSelect.Count; i++)
            {
                if (memberIndex == Member_CanSelect[i])
                {
                    Member_CanSelect.RemoveAt(i);
                    break;
                }
            }
            Member_Selected.Add(memberIndex);

            MemberShow();
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[15][Mainload.SetData[4]] });
        }
    }

    public void RemoveBT(int memberIndex)
    {
        for (int i = 0; i < Member_Selected.Count; i++)
        {
            if (memberIndex == Member_Selected[i])
            {
                Member_Selected.RemoveAt(i);
                break;
            }
        }
        // A returned index goes to the end of the pool, so after a removal the candidate order can
        // differ from the order OnEnableData built.
        Member_CanSelect.Add(memberIndex);
        MemberShow();
    }

    private void SureBT()
    {
        // At least one member must be picked; otherwise tip 59 is queued and the panel stays open.
        if (Member_Selected.Count > 0)
        {
            // The list is handed over before PanelE is activated, because PanelE's OnEnable reads
            // Member_Selected immediately; PanelE gets this same List object.
            transform.parent.Find("PanelE").GetComponent<F_SenPanelE>().Member_Selected = Member_Selected;
            transform.parent.Find("PanelE").gameObject.SetActive(true);

            transform.parent.Find("PanelA").gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[59][Mainload.SetData[4]] });
        }
    }

    private void CloseBT()
    {
        // Picks are not kept; the next enable rebuilds both lists in OnEnableData.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
