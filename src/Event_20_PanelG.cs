/*
 * Lets the player move members of Mainload.Member_now between a candidate row and a selected row,
 * capped at FormulaData.MaxNumXuanXiuKing(), and then hands the selection to PanelH. Each time the
 * panel is enabled, OnEnableData rebuilds both lists and OnEnableShow redraws them.
 * UpdateMemberShow destroys and re-creates every PerMemberBT button after each change. The public
 * AddMemberBT and RemoveMemberBT move one Member_now index between the lists. SureBT passes the
 * selected list to PanelH and hides PanelA and this panel, while CloseBT returns to PanelA's
 * selection buttons.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;



public class Event_20_PanelG : MonoBehaviour
{

    /// <summary>
    /// Holds indices into Mainload.Member_now, not member IDs, and is reallocated on every enable.
    /// </summary>
    private List<int> MemberIndex_Canselect;

    /// <summary>
    /// OnEnableData allocates a new list on each enable, so the list already handed to PanelH is
    /// not cleared when this panel is reopened.
    /// </summary>
    private List<int> MemberIndex_selected;

    private int MaxNum_Member;


    private GameObject PerMemberA;
    private void Awake()
    {

        // Awake runs before the first OnEnable, so the prefab is loaded before UpdateMemberShow
        // first instantiates it.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {

        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);

        initShow();
        initSize();
    }

    void OnEnable()
    {
        // Data must come first because UpdateMemberShow reads both lists and MaxNum_Member.
        OnEnableData();
        OnEnableShow();
    }
    private void initShow()
    {

        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[334][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[331][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[335][Mainload.SetData[4]];
    }


    private void initSize()
    {
        // Mainload.SetData[4] also picks the text variant in initShow, and here only the value 0
        // gets the larger font.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipC").GetComponent<Text>().fontSize = 18;


            return;
        }
        transform.Find("TipC").GetComponent<Text>().fontSize = 16;
    }

    private void OnEnableData()
    {

        MaxNum_Member = FormulaData.MaxNumXuanXiuKing();
        MemberIndex_Canselect = new List<int>();
        MemberIndex_selected = new List<int>();
        for (int i = 0; i < Mainload.Member_now.Count; i++)
        {
            // A member is a candidate only if field 6 parses to a value in [OldFenjie[1],
            // OldFenjie[2]), the fifth '|' part of field 4 is "0", fields 26 and 15 are "0", and
            // field 12 does not start with "5". PanelK writes "5@…" into field 12, so members
            // chosen there are excluded here. int.Parse throws if field 6 is not numeric.
            if ((int.Parse(Mainload.Member_now[i][6]) >= Mainload.OldFenjie[1])
                && (int.Parse(Mainload.Member_now[i][6]) < Mainload.OldFenjie[2])
                && (Mainload.Member_now[i][4].Split('|')[4] == "0")
                && (Mainload.Member_now[i][26] == "0")
                && (Mainload.Member_now[i][15] == "0")
                && (Mainload.Member_now[i][12].Split('|')[0].Split('@')[0] != "5"))
            {
                MemberIndex_Canselect.Add(i);
            }
        }


    }

    private void OnEnableShow()
    {

        UpdateMemberShow();
    }

    private void UpdateMemberShow()
    {
        // In the TipB text, "@" becomes the selected count and "$" becomes the cap, for example
        // "2" and "5".
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[336][Mainload.SetData[4]].Replace("@", MemberIndex_selected.Count.ToString()).Replace("$", MaxNum_Member.ToString());



        // Destroy takes effect only at the end of the frame, so childCount and GetChild(i) stay
        // stable during the loop and every old button is removed.
        for (int i = 0; i < transform.Find("AllCanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        for (int i = 0; i < transform.Find("AllSelected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllSelected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }




        // The row width is 60 + 90 per button, so 3 candidates give 330. This leaves room for the
        // last button, which sits at x = 50 + 90·2 = 230.
        transform.Find("AllCanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 60 + 90 * MemberIndex_Canselect.Count);
        transform.Find("AllSelected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 60 + 90 * MemberIndex_selected.Count);

        for (int i = 0; i < MemberIndex_Canselect.Count; i++)
        {
            GameObject a = Instantiate(PerMemberA);
            // Each button is named with its Member_now index as a string. ShowId 64 marks buttons
            // in the candidate row and 65 those in the selected row.
            a.name = MemberIndex_Canselect[i].ToString();
            a.transform.GetComponent<PerMemberBT>().ShowId = 64;
            a.transform.SetParent(transform.Find("AllCanSelect").Find("Viewport").Find("Content"));
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(50 + 90 * i, -65, 0);
        }
        for (int i = 0; i < MemberIndex_selected.Count; i++)
        {
            GameObject a = Instantiate(PerMemberA);
            a.name = MemberIndex_selected[i].ToString();
            a.transform.GetComponent<PerMemberBT>().ShowId = 65;
            a.transform.SetParent(transform.Find("AllSelected").Find("Viewport").Find("Content"));
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(50 + 90 * i, -65, 0);
        }

    }


    public void AddMemberBT(int memberIndex)
    {
        // When the cap is reached, nothing moves and tip 40 is queued with the flag "1".
        if (MemberIndex_selected.Count < MaxNum_Member)
        {
            // Only the first matching entry is removed from the candidates.
            for (int i = 0; i < MemberIndex_Canselect.Count; i++)
            {
                if (memberIndex == MemberIndex_Canselect[i])
                {
                    MemberIndex_Canselect.RemoveAt(i);
                    break;
                }
            }
            MemberIndex_selected.Add(memberIndex);
            UpdateMemberShow();
            Mainload.MemberNowIndex_Enter = -1;
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[40][Mainload.SetData[4]] });
        }
    }
    public void RemoveMemberBT(int memberIndex)
    {
        for (int i = 0; i < MemberIndex_selected.Count; i++)
        {
            if (memberIndex == MemberIndex_selected[i])
            {
                MemberIndex_selected.RemoveAt(i);
                break;
            }
        }
        // Removed members are appended to the end of the candidates, so that row no longer follows
        // Member_now order.
        MemberIndex_Canselect.Add(memberIndex);
        UpdateMemberShow();
        Mainload.MemberNowIndex_Enter = -1;
    }

    private void SureBT()
    {
        // At least one member must be selected, or tip 59 is shown and the panel stays open.
        if (MemberIndex_selected.Count > 0)
        {
            // The list reference is assigned before PanelH is activated. PanelH reads it later, in
            // EndShow.
            transform.parent.Find("PanelH").GetComponent<Event_20_PanelH>().MemberIndex_selected = MemberIndex_selected;
            transform.parent.Find("PanelH").gameObject.SetActive(true);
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
        // The selection is not kept, because the next enable rebuilds both lists.
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();
        gameObject.SetActive(false);
    }

}
