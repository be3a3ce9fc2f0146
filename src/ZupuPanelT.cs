/*
 * Confirms a change that links the Member_qu row at Mainload.MemberIndex_click with the Member_now
 * row at MemberIndex_PeiOu, which must be set before SureBT is pressed. Enabling shows a message
 * with the Member_qu member's name in place of @. Confirming updates fields on both rows,
 * refreshes PerMemberQuPanel and queues a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelT : MonoBehaviour
{
    public int MemberIndex_PeiOu;
    void Start()
    {
        gameObject.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        gameObject.transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initShow();
    }

    void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1442][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }
    void OnEnableShow()
    {
        transform.Find("Info").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1441][Mainload.SetData[4]].Replace("@", Mainload.Member_qu[Mainload.MemberIndex_click][2].Split('|')[0]);
    }
    void SureBT()
    {
        // Field 26 moves from "0" to "1", and from "2", "4", "5" or "6" to "3"; any other value
        // stays. Field 39 is parsed and lowered by one, so a non-numeric value throws.
        if (Mainload.Member_now[MemberIndex_PeiOu][26] == "0") Mainload.Member_now[MemberIndex_PeiOu][26] = "1";
        else if (Mainload.Member_now[MemberIndex_PeiOu][26] == "2" || Mainload.Member_now[MemberIndex_PeiOu][26] == "4" || Mainload.Member_now[MemberIndex_PeiOu][26] == "5" || Mainload.Member_now[MemberIndex_PeiOu][26] == "6") Mainload.Member_now[MemberIndex_PeiOu][26] = "3";
        Mainload.Member_qu[Mainload.MemberIndex_click][29] = "0";
        Mainload.Member_now[MemberIndex_PeiOu][39] = (int.Parse(Mainload.Member_now[MemberIndex_PeiOu][39]) - 1).ToString();
        // The data changes come first so that updateShow draws the new values.
        transform.parent.Find("PerMemberQuPanel").GetComponent<PerMemberQuPanel>().updateShow();
        Mainload.Tip_Show.Add(new List<string> () { "0", AllText.Text_TipShow[306][Mainload.SetData[4]]});
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
