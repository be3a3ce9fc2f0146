/*
 * Each opening lists the royal members from PanelC's five rank lists in a dropdown, and SureBT
 * turns the chosen option back into a Member_King row index for PanelC. PanelA fills those lists
 * before it opens this panel. The lists are joined in a fixed rank order, so dropdown value n
 * stands for MemberIndex_Can[n - 1].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Whom the player backs for the throne: the royal members that PanelA handed to PanelC, by rank,
/// in the AllMember list after the first option, which backs no one. SureBT gives PanelC the pick
/// (MemberIndex_Select, -1 for none) and opens it.
/// </summary>
public class Event_9_PanelB : MonoBehaviour
{
    /// <summary>
    /// Member_King row indexes in dropdown order, one behind the dropdown values because option 0
    /// backs no one.
    /// </summary>
    List<int> MemberIndex_Can;

    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[497][Mainload.SetData[4]];
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[498][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableShow()
    {
        Event_9_PanelC PanelC = transform.parent.Find("PanelC").GetComponent<Event_9_PanelC>();
        MemberIndex_Can = new List<int>();
        MemberIndex_Can.AddRange(PanelC.MemberIndex_HuangZi);
        MemberIndex_Can.AddRange(PanelC.MemberIndex_QinWang);
        MemberIndex_Can.AddRange(PanelC.MemberIndex_Shizi);
        MemberIndex_Can.AddRange(PanelC.MemberIndexGongZhu);
        MemberIndex_Can.AddRange(PanelC.MemberIndexJunZhu);
        Dropdown AllMember = transform.Find("AllMember").GetComponent<Dropdown>();
        // The options are rebuilt from nothing so that names from an earlier opening do not
        // linger.
        AllMember.options = new List<Dropdown.OptionData>();
        Dropdown.OptionData item = new Dropdown.OptionData();
        item.text = AllText.Text_UIA[499][Mainload.SetData[4]];
        AllMember.options.Add(item);
        for (int i = 0; i < MemberIndex_Can.Count; i++)
        {
            Dropdown.OptionData optionData = new Dropdown.OptionData();
            optionData.text = Mainload.Member_King[MemberIndex_Can[i]][2].Split('|')[0];
            AllMember.options.Add(optionData);
        }
        // Starts on option 0 without raising the dropdown's change event.
        AllMember.SetValueWithoutNotify(0);
    }

    void SureBT()
    {
        int Select = transform.Find("AllMember").GetComponent<Dropdown>().value;
        // Value 0 gives -1; value 2 gives MemberIndex_Can[1], the second candidate listed.
        transform.parent.Find("PanelC").GetComponent<Event_9_PanelC>().MemberIndex_Select = Select > 0 ? MemberIndex_Can[Select - 1] : -1;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
