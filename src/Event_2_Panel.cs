using UnityEngine;

/// <summary>
/// Hosts the steps of a death in Member_now (event kind 2): PanelA the dead member, PanelC the
/// succession choice, PanelB the heir, PanelD the vacant duties (Event_6_PanelD), and the member
/// info panel that follows the hovered member of PanelC's list. Each opening shows PanelA alone.
/// </summary>
public class Event_2_Panel : MonoBehaviour
{
    int MemberNowIndex_Enter_Last;

    void OnEnable()
    {
        Mainload.MemberNowIndex_Enter = -1;
        MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (Mainload.MemberNowIndex_Enter != -1)
        {
            // A new position or index turns the panel off and on, so its OnEnable runs for the new member.
            if (transform.Find("MemberNowInfoPanel").position != Mainload.MemberNowInfoPanelPosi || MemberNowIndex_Enter_Last != Mainload.MemberNowIndex_Enter)
            {
                MemberNowIndex_Enter_Last = Mainload.MemberNowIndex_Enter;
                transform.Find("MemberNowInfoPanel").position = Mainload.MemberNowInfoPanelPosi;
                transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
            }
            transform.Find("MemberNowInfoPanel").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("MemberNowInfoPanel").gameObject.SetActive(false);
        }
    }
}
